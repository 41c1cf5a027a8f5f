// Stands in for the data-system message list of the data-access module (BaseDataAccess): the user messages
// that its readers raise. Members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum BaseDataAccessMessages
    {
        [MessageType(UserMessageType.Error)]
        CompatibleBackgroundSpectrumNotFound = 1
    }
}
