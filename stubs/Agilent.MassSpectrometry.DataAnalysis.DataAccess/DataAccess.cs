// Stands in for the data-system raw-data reader class DataAccess: the repo's own .d reader (065
// QuantDataAccess, scan data of AcqData) under the name and constructor the sample analysis calls.
// A .d folder that holds a DATA.MS (and no AcqData) is read through 059's MSDChemDataMSFile: its
// total ion chromatogram; it reports no MS scan information, so extracted ions are not offered.
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.MSDChem;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class DataAccess : QuantDataAccess, IDataAccess, IReadChromatogram
    {
        private MSDChemDataMSFile _dataMs;

        /// <param name="optimizeFileHandling">Kept for the callers; the reader has one mode.</param>
        public DataAccess(bool optimizeFileHandling) : base(null)
        {
        }

        public new bool OpenDataFile(string dataDir, bool bOptimizeFileHandling)
        {
            string dataMs = Directory.Exists(dataDir) && !Directory.Exists(Path.Combine(dataDir, "AcqData"))
                ? Directory.GetFiles(dataDir).FirstOrDefault(f => Path.GetFileName(f).ToLowerInvariant() == "data.ms")
                : null;
            if (dataMs == null) return base.OpenDataFile(dataDir, bOptimizeFileHandling);
            _dataMs = new MSDChemDataMSFile();
            return _dataMs.OpenRead(dataMs);
        }

        public new IBDAFileInformation FileInformation =>
            _dataMs != null ? DeviceConfigInfo.GetDeviceConfigInformation() : base.FileInformation;

        public new IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet)
        {
            if (_dataMs == null) return base.ReadChromatogram(extractParamSet);
            if (extractParamSet.ChromatogramType != ChromType.TotalIon) return new IChromatogram[0];
            _dataMs.GetTotalIonByTime(0, 0, out var times, out var intensities);
            var store = new FXArrayStore { XArray = times.ToArray(), YArray = intensities.Select(y => (float) y).ToArray() };
            return new IChromatogram[] { new MSChromatogram { XYStore = store } };
        }

        public new IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet) =>
            _dataMs == null ? base.ReadChromatogram(extractParamSet, excludeParamSet) : ReadChromatogram(extractParamSet);
    }
}
