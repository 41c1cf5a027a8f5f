// Stands in for the data-system spectral deconvolution engine (AMDIS-style component perception) that
// 013's Deconvolutor drives: its parameter sets and the ChromData run. The engine is not rebuilt here;
// a run announces no steps and yields no components.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class PSetMSPeakFilter
    {
        public long MaximumPeakCount { get; set; }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.AMDIS
{
    public enum PeakShapeFilterEnum { NO_FILTERING, FILTER_BY_SHAPE }

    public enum MzDeltaUnits { MzUnits, Ppm }

    public struct DoubleRangeD
    {
        public double Min;
        public double Max;
    }

    public class QualCoreAlgoFactory
    {
        public QualCoreAlgoFactory(bool useDefaults) { }

        public PSetChromPeakFilter PSetChromPeakFilterForAgile { get; set; }
        public PSetMSPeakFilter PSetMSPeakFilterForAgile { get; set; }
        public PSetTimeRangeCollection PSetTimeRangeRestriction { get; set; }
        public double[] TimeSegStartPointsForAgile { get; set; }
    }

    public class ComponentPerceptionParams
    {
        public ComponentPerceptionParams(SeparationTechnique technique) { }

        public double WindowSizeFactor { get; set; }
        public double RetentionTimeBinSize { get; set; }
        public double ChromRangeLow { get; set; }
        public double ChromRangeHigh { get; set; }
        public PeakShapeFilterEnum PeakShapeFilter { get; set; }
        public double EICPeakThreshold { get; set; }
        public double ChromPeakThreshold { get; set; }
        public double ChromSNRThreshold { get; set; }
        public bool ApplySmoothing { get; set; }
        public int SmoothingGaussianWidth { get; set; }
        public double AreaFilterAbsolute { get; set; }
        public double AreaFilterRelative { get; set; }
        public double HeightFilterAbsolute { get; set; }
        public double HeightFilterRelative { get; set; }
        public double EICSNRThreshold { get; set; }
        public bool HighSensitivityMode { get; set; }
        public int MaxSpectrumPeaksPerChromPeak { get; set; }
        public double SpectrumPeakThreshold { get; set; }
        public bool UseAutoScale { get; set; }
        public double[] AutoScaleWSFArray { get; set; }
        public bool UseFeatures { get; set; }
        public bool UseFullComponentRange { get; set; }
        public bool UseL2Norm { get; set; }
        public bool UseIntegerMzValues { get; set; }
        public MzDeltaUnits MzDeltaUnits { get; set; }
        public double LeftMZDelta { get; set; }
        public double RightMZDelta { get; set; }
        public double[] ExcludedMZs { get; set; }
        public DoubleRangeD[] ExcludedMzRanges { get; set; }
        public double[] MzValues { get; set; }
        public bool RemoveOverlap { get; set; }
        public bool UseLargestPeakShape { get; set; }
        public double ModelShapePercentile { get; set; }
        public double PeakShapeDiffMultiplier { get; set; }
        public double PeakShapeDiffThreshold { get; set; }
        public bool RefineComponents { get; set; }
        public double ComponentShapeQualityFilter { get; set; }
        public bool Deskew { get; set; }
        public bool QuietMode { get; set; }
        public TaskScheduler TaskScheduler { get; set; }
    }

    public class PeakShape
    {
        public double InterpolatedRT { get; set; }
        public double MaxY { get; set; }
        public double[] XArray { get; set; } = new double[0];
        public double[] YArray { get; set; } = new double[0];
        public double XStart { get; set; }
        public double XEnd { get; set; }
    }

    public class ComponentSpectrum
    {
        public double[] MZValues { get; set; } = new double[0];
        public double[] Abundances { get; set; } = new double[0];
        public ComponentPeak BasePeak { get; set; } = new ComponentPeak();
        public SpectrumPeak[] SpectrumPeaks { get; set; }
    }

    public class ComponentPeak
    {
        public double FullWidthAtHalfMaximum { get; set; }
        public IonPeak IonPeak { get; set; } = new IonPeak();
    }

    /// <summary>A centroid of a component spectrum.</summary>
    public class SpectrumPeak
    {
        public double MZ { get; set; }
        public double Abundance { get; set; }
    }

    /// <summary>The ion chromatogram peak a component peak was perceived from, and the chromatogram region it lies in.</summary>
    public class IonPeak
    {
        public double RetentionTime { get; set; }
        public IonPolarity Polarity { get; set; }
        public MSScanType ScanType { get; set; }
        public double MzOfInterest { get; set; }
        public double SignalToNoise { get; set; }
        public ChromRegion ChromRegion { get; set; }
    }

    public class ChromRegion
    {
        public ChromData ChromData { get; set; }
    }

    public class Component
    {
        public PeakShape PeakShape { get; set; } = new PeakShape();
        public ComponentSpectrum Spectrum { get; set; } = new ComponentSpectrum();
        public ComponentPeak SharpestPeak { get; set; } = new ComponentPeak();
        public double ComponentArea { get; set; }
        public bool IsAccurateMass { get; set; }
    }

    public class DeconvolutionStartingArgs : EventArgs
    {
        public int NumSteps { get; set; }
    }

    public class DeconvolutionStepDoneArgs : EventArgs
    {
        public int Step { get; set; }
        public double MZ { get; set; }
    }

    public class ChromData
    {
        public ChromData(IDataAccess dataAccess, QualCoreAlgoFactory factory)
        {
            DataAccess = dataAccess;
        }

        public IDataAccess DataAccess { get; }

        public event EventHandler<DeconvolutionStartingArgs> DeconvolutionStarting;
        public event EventHandler DeconvolutionCancelled;
        public event EventHandler<DeconvolutionStepDoneArgs> DeconvolutionStepDone;

        /// <summary>The engine is absent: no steps are run and no components found.</summary>
        public List<Component> RunDeconvolution(ComponentPerceptionParams parameters)
        {
            DeconvolutionStarting?.Invoke(this, new DeconvolutionStartingArgs { NumSteps = 0 });
            return new List<Component>();
        }
    }
}
