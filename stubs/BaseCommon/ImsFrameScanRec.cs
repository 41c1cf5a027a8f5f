// Stands in for the data-system scan record of one ion-mobility frame spectrum (plain stand-in; shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis.IMS
{
    public class ImsFrameScanRec
    {
        public ImsFrameScanRec()
        {
        }

        public ImsFrameScanRec(IMsScanBinRecord record)
        {
            ScanId = record.ScanId;
            Tic = record.Tic;
        }

        public int ScanId { get; set; }
        public int FrameId { get; set; }
        public double Tic { get; set; }
        public double BaseAbund { get; set; }
        public int BaseMsBin { get; set; }
        public int DetectorGain { get; set; }
        public int ImsDriftBin { get; set; }
        public int FirstNonzeroMsBin { get; set; }
        public int LastNonzeroMsBin { get; set; }
        public double TfsBasePeakAbund { get; set; }
        public double TfsBasePeakMz { get; set; }
        public int MsPeakByteCount { get; set; }
        public long MsPeakOffset { get; set; }
        public int MsPeakPointCount { get; set; }
        public short MsPeakSpecFmtId { get; set; }
        public double MsPeakMinX { get; set; }
        public double MsPeakMaxX { get; set; }
        public int MsProfByteCount { get; set; }
        public int MsProfFullByteCount { get; set; }
        public long MsProfOffset { get; set; }
        public int MsProfPointCount { get; set; }
        public int MsProfNzPointCount { get; set; }
        public short MsProfSpecFmtId { get; set; }
    }
}
