// Stands in for the data-system message severity (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum UserMessageType
    {
        Information,
        Warning,
        Error,
    }
}
