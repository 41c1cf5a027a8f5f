// Stands in for the Quant core data type QuantChromatogram: a non-MS (UV/DAD, analog) chromatogram of the Quant data access.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    [Serializable]
    public class QuantChromatogram : MSChromatogram
    {
    }
}
