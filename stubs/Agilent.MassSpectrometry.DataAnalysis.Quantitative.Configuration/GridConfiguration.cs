// Stands in for the Quant configuration assembly's grid settings: table captions and the columns hidden per instrument.
using System.Text.RegularExpressions;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    public static class GridConfiguration
    {
        /// <summary>The caption of a table (or relation) in a pane: its name without the relation prefix, split into
        /// words ("FK_Batch_TargetCompound" gives "Target Compound").</summary>
        public static string GetTableCaption(string sectionName, string tableName)
        {
            string name = tableName ?? string.Empty;
            if (name.StartsWith("FK_"))
            {
                name = name.Substring(name.LastIndexOf('_') + 1);
            }
            return Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
        }

        /// <summary>A column is hidden when the local setting HiddenColumns_(instrument) lists "Table.Column" (';'-separated).</summary>
        public static bool IsColumnHidden(string tableName, string columnName, InstrumentType instrumentType)
        {
            string hidden = AppLogicConfiguration.GetLocalValue("Quant", "Grid", "HiddenColumns_" + instrumentType, string.Empty);
            return (";" + hidden + ";").Contains(";" + tableName + "." + columnName + ";");
        }
    }
}
