// Stands in for the data-system "RTE" integrator parameter set (IPSetRTEIntegrator of 024).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetRTEIntegrator : PSetStandIn, IPSetRTEIntegrator
    {
        public PSetRTEIntegrator() { SetToDefault(); }

        public PSetRTEIntegrator(PSetRTEIntegrator source)
        {
            StartThreshold = source.StartThreshold; StopThreshold = source.StopThreshold; BaselineReset = source.BaselineReset;
            BaselineValley = source.BaselineValley; DataPointSampling = source.DataPointSampling; DetectionFiltering = source.DetectionFiltering;
            PeakLocation = source.PeakLocation; BaselinePreference = source.BaselinePreference; Smoothing = source.Smoothing;
        }

        public double StartThreshold { get; set; }
        public double StopThreshold { get; set; }
        public long BaselineReset { get; set; }
        public double BaselineValley { get; set; }
        public long DataPointSampling { get; set; }
        public DetectionFilteringType DetectionFiltering { get; set; }
        public PeakLocationType PeakLocation { get; set; }
        public BaselinePreferenceType BaselinePreference { get; set; }
        public bool Smoothing { get; set; }
        public IPSetRTEIntegrator Clone() { return new PSetRTEIntegrator(this); }
        public bool Equals(IPSetRTEIntegrator other) { return ReferenceEquals(this, other); }

        public override void SetToDefault()
        {
            StartThreshold = 0.2; StopThreshold = 0.0; BaselineReset = 5; BaselineValley = 100.0; DataPointSampling = 1;
            DetectionFiltering = DetectionFilteringType.SevenPoint; PeakLocation = PeakLocationType.Top;
            BaselinePreference = BaselinePreferenceType.BaselineDrop; Smoothing = false;
        }
    }

    /// <summary>Parameters of one manually drawn peak.</summary>
    [Serializable]
    public class PSetManualIntegration : PSetStandIn, IPSetManualIntegration
    {
        public PSetManualIntegration() { SetToDefault(); }
        public double Baseline1X { get; set; }
        public double Baseline1Y { get; set; }
        public double Baseline2X { get; set; }
        public double Baseline2Y { get; set; }
        public bool TestForBadBaselines { get; set; }
        public override void SetToDefault() { Baseline1X = Baseline1Y = Baseline2X = Baseline2Y = 0; TestForBadBaselines = false; }
    }
}
