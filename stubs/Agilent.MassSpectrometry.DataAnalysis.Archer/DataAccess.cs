// Stands in for the older data-system .d reader (Archer DataAccess): the sample is read by the managed .d reader (065).
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Archer
{
    public class DataAccess : QuantDataAccess
    {
        public DataAccess()
            : base((INumericFormat)null)
        {
        }
    }
}
