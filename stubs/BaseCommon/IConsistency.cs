// Stands in for the data-system base contract of an object that tracks whether it changed since it was last made consistent (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IConsistency
    {
        bool CheckingSuspended { get; set; }

        bool HasChanged { get; }

        void MakeConsistent();
    }
}
