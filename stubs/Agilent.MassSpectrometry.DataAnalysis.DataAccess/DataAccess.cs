// Stands in for the data-system raw-data reader class DataAccess: the repo's own .d reader (065
// QuantDataAccess, scan data of AcqData) under the name and constructor the sample analysis calls.
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class DataAccess : QuantDataAccess
    {
        /// <param name="optimizeFileHandling">Kept for the callers; the reader has one mode.</param>
        public DataAccess(bool optimizeFileHandling) : base(null)
        {
        }
    }
}
