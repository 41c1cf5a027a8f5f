// Stands in for the Quant configuration assembly's method-table settings: column captions and the species lists.
using System.Text.RegularExpressions;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    public static class MethodTableConfiguration
    {
        private const string Section = "MethodTable";

        /// <summary>The caption of a method-table column: its name split into words ("CompoundName" gives "Compound Name").</summary>
        public static string GetColumnCaption(string tableName, string columnName, InstrumentType instrumentType)
        {
            return Regex.Replace(columnName ?? string.Empty, "(?<=[a-z])(?=[A-Z])", " ");
        }

        /// <summary>The species offered in the species chooser, joined by ';' (empty: the default list).</summary>
        public static string AvailableSpecies
        {
            get { return UIConfiguration.GetUserValue("UI", Section, "AvailableSpecies", string.Empty); }
            set { UIConfiguration.SetUserValue("UI", Section, "AvailableSpecies", value); }
        }

        /// <summary>The species chosen, joined by ';'.</summary>
        public static string UsedSpecies
        {
            get { return UIConfiguration.GetUserValue("UI", Section, "UsedSpecies", string.Empty); }
            set { UIConfiguration.SetUserValue("UI", Section, "UsedSpecies", value); }
        }
    }
}
