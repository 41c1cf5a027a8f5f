// Stands in for the data-system separation technique of an acquisition, kept in Contents.xml (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum SeparationTechnique
    {
        Unspecified = 0,
        None = 1,
        GC = 2,
        LC = 3,
        CE = 4,
        GasChromatography = GC,
        LiquidChromatography = LC,
        CapillaryElectrophoresis = CE,
        Unknown = Unspecified,
        // Any chromatographic separation, as the indexed-data converter (052) names it.
        Chromatography = 5,
    }
}
