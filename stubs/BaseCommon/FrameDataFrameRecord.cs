// Stands in for the data-system frame record made from a frame bin record (plain stand-in; shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis.IMS
{
    public class FrameDataFrameRecord : IImsFrameRecord
    {
        public FrameDataFrameRecord()
        {
        }

        public FrameDataFrameRecord(IImsFrameBinRecord record)
        {
            FrameId = record.FrameId;
            MassCalOffset = record.MassCalOffset;
            ActualsOffset = record.ActualsOffset;
        }

        public int FrameId { get; set; }
        public long MassCalOffset { get; set; }
        public long ActualsOffset { get; set; }
    }
}
