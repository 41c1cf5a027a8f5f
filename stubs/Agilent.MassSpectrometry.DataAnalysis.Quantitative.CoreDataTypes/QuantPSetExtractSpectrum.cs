// Stands in for the Quant core data type QuantPSetExtractSpectrum: a spectrum extraction parameter set with the
// Quant settings the MS data access (027) fills in.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    [Serializable]
    public class QuantPSetExtractSpectrum : PSetExtractSpectrum
    {
        public QuantPSetExtractSpectrum()
        {
            SaturationThreshold = 1.0f;
        }

        public bool NeedTitle { get; set; }
        public string CompoundName { get; set; }
        public float NoiseThreshold { get; set; }
        /// <summary>Fraction of the detector's saturation above which a scan is left out (1 keeps all).</summary>
        public float SaturationThreshold { get; set; }
        public List<DoubleRange> SaturationTrackingMzRanges { get; set; }
        public List<DoubleRange> MzRanges { get; set; }
    }
}
