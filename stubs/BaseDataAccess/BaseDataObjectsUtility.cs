// Stands in for the data-system helper BaseDataObjectsUtility (BaseDataAccess): how the X values of a spectrum read
// from a file are sampled and how certain they are. Rules of this stand-in: peak (centroid) data, forced
// centroids and ICP data are discontinuous sticks; profile data keeps the sampling its format names (else
// continuous). The X uncertainty is one over the nominal mass resolution where the file gives one.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class BaseDataObjectsUtility
    {
        public static XSamplingType GetSpectrumXSamplingType(MSStorageMode storageMode, XSamplingType formatXSamplingType,
            DataValueType xValueType, MSOverallScanRecordInfo overallRecordInfo, bool forceCentroid, bool isICPDataFile)
        {
            if (isICPDataFile || forceCentroid || storageMode == MSStorageMode.PeakDetectedSpectrum)
                return XSamplingType.Discontinuous;
            if (formatXSamplingType != XSamplingType.Unspecified)
                return formatXSamplingType;
            return XSamplingType.Continuous;
        }

        public static void GetSpectrumXUncertainty(MSStorageMode storageMode, MSOverallScanRecordInfo overallRecordInfo,
            WtcCalibration calibration, DataValueType xValueType, bool forceCentroid, int nominalMassResolution,
            ref double xUncertainty, ref UncertaintyType uncertaintyType)
        {
            if (nominalMassResolution > 0)
            {
                xUncertainty = 1.0 / nominalMassResolution;
                uncertaintyType = UncertaintyType.Absolute;
            }
            else
            {
                xUncertainty = 0.0;
                uncertaintyType = UncertaintyType.None;
            }
        }
    }
}
