namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces
{
    /// <summary>The unit of a signal's time axis.</summary>
    public enum TimeUnitType
    {
        Unknown = 0,
        Milliseconds,
        Seconds,
        Minutes,
        Hours
    }
}
