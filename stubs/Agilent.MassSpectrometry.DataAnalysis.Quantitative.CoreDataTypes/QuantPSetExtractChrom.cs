// Stands in for the Quant core data type QuantPSetExtractChrom: a chromatogram extraction parameter set with the
// Quant settings the MS data access (027) fills in.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    [Serializable]
    public class QuantPSetExtractChrom : PSetExtractChrom
    {
        public bool NeedTitle { get; set; }
        public bool Smoothing { get; set; }
        public string CompoundName { get; set; }
        public string IntegratorName { get; set; }
        public string NoiseType { get; set; }
        public double NoiseMultiplier { get; set; }
    }
}
