using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace GCMSTranslator
{
    /// <summary>
    /// The data-system .D reader the DataReader opens runs with: the quantitation data access
    /// (QuantDataAccess), which reads a .D's MS scans, chromatograms and sample information.
    /// </summary>
    internal class DataAccess : QuantDataAccess
    {
        internal DataAccess(bool optimizeFileHandling) : base(null)
        {
        }
    }
}
