// Stands in for the data-system base type MSScanTypeUtils (shared BaseCommon assembly); members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class MSScanTypeUtils
    {
        /// <summary>Scan-type code of multiple-reaction monitoring, as stored in scan records.</summary>
        public const int MRM = (int)MSScanType.MultipleReaction;
    }
}
