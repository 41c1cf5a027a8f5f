// Stands in for the Quant core data type QuantMSChromatogram: an MS chromatogram (TIC, EIC, MRM) of the Quant data access.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    [Serializable]
    public class QuantMSChromatogram : MSChromatogram
    {
    }
}
