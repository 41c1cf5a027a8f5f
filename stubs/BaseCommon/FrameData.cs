// Stands in for the data-system data of one ion-mobility frame (plain stand-in; shared BaseCommon assembly): the
// caller fills it; FinalizeForStorage numbers its scans.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.IMS
{
    public class FrameData
    {
        public FrameData()
        {
            FrameSpecYArrayList = new List<byte[]>();
            FrameSpecScanRecList = new List<ImsFrameScanRec>();
            TfsScanRecord = new ImsFrameScanRec();
            FrameBinRecord = new FrameDataFrameRecord();
            XStartDeltaArray = new double[2];
        }

        public IImsFrameMethod FrameMethod { get; set; }
        public FrameDataFrameRecord FrameBinRecord { get; set; }
        public ImsFrameScanRec TfsScanRecord { get; set; }
        public List<Array> CentroidTfsSpecArrays { get; set; }
        public byte[] ProfileTfsSpecYArray { get; set; }
        public int ProfileTfsSpecFirstBin { get; set; }
        public CompressionScheme TfsSpecYArrayCompression { get; set; }
        public double[] XStartDeltaArray { get; set; }
        public List<byte[]> FrameSpecYArrayList { get; set; }
        public CompressionScheme FrameSpecYArrayCompression { get; set; }
        public List<ImsFrameScanRec> FrameSpecScanRecList { get; set; }
        public bool IsFinalizedForStorage { get; private set; }

        public int FrameScanCount { get { return FrameSpecScanRecList.Count + 1; } }

        public int FrameSpectrumCount { get { return FrameSpecYArrayList.Count; } }

        public void FinalizeForStorage(ref int nextScanId, Agilent.MassSpectrometry.ITofCal defaultCalibration)
        {
            TfsScanRecord.ScanId = nextScanId++;
            foreach (ImsFrameScanRec rec in FrameSpecScanRecList)
                rec.ScanId = nextScanId++;
            IsFinalizedForStorage = true;
        }

        public bool ValidateForStorage(out string errorMessage)
        {
            errorMessage = FrameMethod == null ? "The frame has no frame method." :
                FrameSpecYArrayList.Count != FrameSpecScanRecList.Count ? "Frame spectra and scan records differ in number." : string.Empty;
            return errorMessage.Length == 0;
        }
    }
}
