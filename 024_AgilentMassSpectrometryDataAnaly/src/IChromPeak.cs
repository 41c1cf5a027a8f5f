/*
 * Declares a chromatographic peak that extends IPeak with start, end, baseline, area, width and
 * quality measures, plus a peak list that is also an IResult.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IChromPeak :  IPeak
    {
        /// <summary>
        /// Takes both the previous and the new delay value; the interface leaves it to the
        /// implementation which stored values change.
        /// </summary>
        void AdjustPeakDelay(double oldDelay, double newDelay);
        /// <summary>The unit and precision the peak's values of this type are held in.</summary>
        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
        double Area { get; set; }
        double AreaPercent { get; set; }
        double AreaSumPercent { get; set; }
        double BasePeakMz { get; set; }
        double[] BaselineCoefficients { get; set; }
        bool BaselineIsLinear { get; }
        string BaselineType { get; }
        /// <summary>
        /// Gives the baseline at any x, whereas StartBaselineY and EndBaselineY are read-only
        /// values at the two ends.
        /// </summary>
        double BaselineYAtX(double x);
        double CapacityFactor { get; set; }
        string CompoundName { get; set; }
        int CompoundNumber { get; set; }
        double EndBaselineY { get; }
        double EndX { get; set; }
        double EndY { get; set; }
        double NormalizedHeightPct { get; set; }
        string Notes { get; set; }
        PeakFlags PeakType { get; set; }
        double Plates { get; set; }
        double PlatesPerMeter { get; set; }
        double Resolution { get; set; }
        double SignalToNoise { get; set; }
        double StartBaselineY { get; }
        double StartX { get; set; }
        double StartY { get; set; }
        double Symmetry { get; set; }
        double TailingFactor { get; set; }
        double Width { get; set; }
        /// <summary>
        /// Has no setter, unlike Width, which can be set.
        /// </summary>
        double WidthInMinutes { get; }

        double FullWidthAtHalfMaximum { get; set; }
    }


    /// <summary>
    /// AreaSum and MaxArea are read-only values on the list itself.
    /// </summary>
    public interface IChromPeakList : IPeakList, IResult
    {
        double AreaSum { get; }
        double MaxArea { get; }
    }
}
