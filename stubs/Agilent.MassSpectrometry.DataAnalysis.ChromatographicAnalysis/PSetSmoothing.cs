// Stands in for the chromatographic-analysis smoothing parameter set: filter, width in points and Gaussian width.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetSmoothing : IPSetSmoothing
    {
        public SmoothingFunctionType SmoothingFunction { get; set; }
        public int FunctionWidth { get; set; }
        public double GaussianWidth { get; set; }
    }
}
