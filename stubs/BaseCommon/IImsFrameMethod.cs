// Stands in for the data-system ion-mobility frame method (plain stand-in; shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis.IMS
{
    public interface IImsFrameMethod
    {
        int FrameMethId { get; }
        short TfsStorageMode { get; }
        short TfsPeakFmtId { get; }
        short TfsProfileFmtId { get; }
        int FrameSpecFmtId { get; }
        int NumActuals { get; }
        bool Validate(out string failMessage);
        IImsFrameMethod Clone();
    }
}
