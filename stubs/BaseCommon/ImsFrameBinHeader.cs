// Stands in for the data-system header of the ion-mobility frame file (plain stand-in; shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis.IMS
{
    public class ImsFrameBinHeader
    {
        public int FileVersion { get; set; }
    }
}
