// Stands in for the data-system record of one ion-mobility frame in the frame file (plain stand-in; shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis.IMS
{
    public interface IImsFrameBinRecord
    {
        int FrameId { get; }
        long MassCalOffset { get; set; }
        long ActualsOffset { get; set; }
    }
}
