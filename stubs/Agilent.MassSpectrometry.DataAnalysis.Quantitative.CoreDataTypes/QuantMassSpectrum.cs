// Stands in for the Quant core data type QuantMassSpectrum: the mass spectrum the Quant data access hands out.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    [Serializable]
    public class QuantMassSpectrum : MassSpectrum
    {
    }
}
