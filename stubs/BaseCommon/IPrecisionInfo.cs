// Stands in for the data-system base contract of a display precision (kind and digits) (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPrecisionInfo
    {
        DisplayPrecisionType PrecisionType { get; set; }

        long Digits { get; set; }

        IPrecisionInfo Clone();

        bool Equals(IPrecisionInfo other);
    }
}
