// Stands in for the older data-system .d reader (Archer DataAccess): the sample is read by the managed .d reader (065).
// The older reader takes no number formats, so titles use the plain number format.
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Archer
{
    public class DataAccess : QuantDataAccess
    {
        private class PlainNumberFormat : INumericFormat
        {
            public bool Contains(string columnName) { return false; }
            public INumericCustomFormat GetFormat(string columnName) { return null; }
        }

        public DataAccess()
            : base(new PlainNumberFormat())
        {
        }
    }
}
