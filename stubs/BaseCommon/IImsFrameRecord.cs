// Stands in for the data-system frame record the frame file writer stores (plain stand-in; shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis.IMS
{
    public interface IImsFrameRecord : IImsFrameBinRecord
    {
    }
}
