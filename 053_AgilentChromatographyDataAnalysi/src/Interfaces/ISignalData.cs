/*
 * Declares a signal as parallel XValues and SignalValues arrays, an indexer over the samples,
 * min/max bounds on both axes, a current index, and the axis units.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces
{
    /// <summary>A detector signal: its samples, their times and units.</summary>
    public interface ISignalData
    {
        double SignalValue { get; }
        double XValue { get; }
        int LeftIndex { get; }
        int Count { get; }
        TimeUnitType XUnitType { get; set; }
        string XUnits { get; set; }
        string YUnits { get; set; }
        double SignalMin { get; }
        double SignalMax { get; }
        double XMin { get; }
        double XMax { get; }
        double this[int Index] { get; set; }
        double[] SignalValues { get; set; }
        double[] XValues { get; set; }
    }
}
