// Stands in for the BaseDataAccess raw-data reader type IBDAMSScanTypeInformation (shared BaseCommon assembly); members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>What a sample holds for one MS scan type: its polarities and SIM/MRM ions.</summary>
    public interface IBDAMSScanTypeInformation
    {
        IonPolarity IonPolarities { get; }
        MSScanType MSScanType { get; }
        double[] MzOfInterest { get; }
        IBDAMSScanTypeInformation Clone();
        bool Contains(double mzOfInterest);
    }
}
