// Stands in for the TOF feature data access: the feature finder is absent, so the sample's raw scans are read
// through the indexed-data reader, which hands on to the .d reader (065).
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData;

namespace Agilent.MassSpectrometry.DataAnalysis.FeatureDataAccess
{
    public class TofFeatureDataAccess : IndexedDataAccess
    {
        private TofFeatureDataAccess(string sampleDataPath, INumericFormat numberFormat)
            : base(sampleDataPath, true, numberFormat)
        {
        }

        public static TofFeatureDataAccess GetInstance(string sampleDataPath, INumericFormat numberFormat)
        {
            return new TofFeatureDataAccess(sampleDataPath, numberFormat);
        }
    }
}
