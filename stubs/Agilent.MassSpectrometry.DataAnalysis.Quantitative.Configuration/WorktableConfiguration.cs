// Stands in for the Quant configuration assembly's worktable settings: column captions.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    public static class WorktableConfiguration
    {
        /// <summary>The caption of a worktable column: its name split into words, as in the method table.</summary>
        public static string GetColumnCaption(string tableName, string columnName, InstrumentType instrumentType)
        {
            return MethodTableConfiguration.GetColumnCaption(tableName, columnName, instrumentType);
        }
    }
}
