// Stands in for the Quant configuration assembly's grid settings: table captions and the columns hidden per instrument.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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
    
        private const string Group = "Quant";
        private const string Section = "Grid";

        private static string Get(string setting, string defaultValue)
        {
            return AppLogicConfiguration.GetLocalValue(Group, Section, setting, defaultValue);
        }

        private static bool Get(string setting, bool defaultValue)
        {
            return AppLogicConfiguration.GetLocalValue(Group, Section, setting, defaultValue);
        }

        private static int Get(string setting, int defaultValue)
        {
            return (int)AppLogicConfiguration.GetLocalValue(Group, Section, setting, (long)defaultValue);
        }

        /// <summary>A colour of the active colour scheme, else of the local setting.</summary>
        private static Color GetColor(string setting)
        {
            string name = ColorSchemeSet.GetActiveColor(setting) ?? Get(setting, string.Empty);
            return string.IsNullOrEmpty(name) ? Color.Empty : ColorTranslator.FromHtml(name);
        }

        /// <summary>Header captions wrap (setting HeaderWrapText, default on).</summary>
        public static bool HeaderWrapText
        {
            get { return Get("HeaderWrapText", true); }
        }

        /// <summary>Cell padding in pixels; negative keeps the grid's own (setting CellPadding).</summary>
        public static int CellPadding
        {
            get { return Get("CellPadding", -1); }
        }

        /// <summary>The name of the header style, or null for the default (setting HeaderStyle).</summary>
        public static string HeaderStyle
        {
            get { string style = Get("HeaderStyle", string.Empty); return style.Length == 0 ? null : style; }
        }

        // Colours (HTML names or #rrggbb); Color.Empty when not set.
        public static Color BackColor { get { return GetColor("BackColor"); } }

        public static Color HeaderBackColor { get { return GetColor("HeaderBackColor"); } }

        public static Color HeaderForeColor { get { return GetColor("HeaderForeColor"); } }

        public static Color CellBackColor { get { return GetColor("CellBackColor"); } }

        public static Color CellForeColor { get { return GetColor("CellForeColor"); } }

        public static Color BorderColor { get { return GetColor("BorderColor"); } }

        /// <summary>The grid font size at 100 percent: the default control font's.</summary>
        public static float DefaultFontSize
        {
            get { return System.Windows.Forms.Control.DefaultFont.Size; }
        }

        /// <summary>The grid font size in percent before the user changes it.</summary>
        public static float DefaultFontSizePercent
        {
            get { return 100f; }
        }

        /// <summary>The grid font size in percent chosen by the user (kept for this session).</summary>
        public static float FontSizePercent
        {
            get { return UIConfiguration.GetUserValue(Group, Section, "FontSizePercent", 100f); }
            set { UIConfiguration.SetUserValue(Group, Section, "FontSizePercent", value); }
        }

        /// <summary>A column's tooltip (setting Tooltip_Band.Column), or null.</summary>
        public static string GetColumnTooltipText(string sectionName, string bandName, string columnName, InstrumentType instrumentType)
        {
            string text = Get("Tooltip_" + bandName + "." + columnName, string.Empty);
            return text.Length == 0 ? null : text;
        }

        /// <summary>A column's caption (setting Caption_Band.Column), else its name split into words.</summary>
        public static string GetColumnCaption(string sectionName, string bandName, string columnName, InstrumentType instrumentType)
        {
            string caption = Get("Caption_" + bandName + "." + columnName, string.Empty);
            return caption.Length != 0 ? caption : Regex.Replace(columnName, "(?<=[a-z])(?=[A-Z])", " ");
        }

        /// <summary>The visible columns of a band in order: the user's choice of this session, else the defaults.</summary>
        public static string[] GetVisibleColumns(string sectionName, string bandName, bool a, string[] defaultColumns)
        {
            string columns = UIConfiguration.GetUserValue(Group, sectionName, "VisibleColumns_" + bandName, null);
            return columns == null ? defaultColumns : columns.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static void SetVisibleColumns(string sectionName, string bandName, IEnumerable<string> columns)
        {
            UIConfiguration.SetUserValue(Group, sectionName, "VisibleColumns_" + bandName, string.Join(";", columns));
        }

        /// <summary>The action of a column's cells (setting Action_Band.Column, such as a URL format), or null.</summary>
        public static string GetColumnAction(string bandName, string columnName)
        {
            string action = Get("Action_" + bandName + "." + columnName, string.Empty);
            return action.Length == 0 ? null : action;
        }

        /// <summary>The sample types offered in the sample table (setting SampleTypes, ';'-separated).</summary>
        public static string[] GetAvailableSampleTypes()
        {
            return Get("SampleTypes", "Sample;Blank;Calibration;QC;CC;DoubleBlank;MatrixBlank;Matrix;MatrixDup;TuneCheck;ResponseCheck").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static bool IsSampleTypeHidden(string sampleType)
        {
            return (";" + Get("HiddenSampleTypes", string.Empty) + ";").Contains(";" + sampleType + ";");
        }

        public static string GetSampleTypeCaption(string sampleType, string applicationType)
        {
            return Get("SampleTypeCaption_" + sampleType, sampleType);
        }

        /// <summary>The scan types of an instrument: every ScanType value.</summary>
        public static ScanType[] GetScanTypes(InstrumentType instrumentType)
        {
            return (ScanType[])Enum.GetValues(typeof(ScanType));
        }

        public static string GetScanTypeCaption(InstrumentType instrumentType, ScanType scanType)
        {
            return Get("ScanTypeCaption_" + scanType, scanType.ToString());
        }
    }

    /// <summary>A named set of grid colours (HTML names or #rrggbb; empty: the grid's own); raises ColorSchemeChanged when activated.</summary>
    public class ColorScheme
    {
        public static event EventHandler ColorSchemeChanged;

        public string Name { get; set; }

        public string BackColor { get; set; }

        public string HeaderBackColor { get; set; }

        public string HeaderForeColor { get; set; }

        public string CellBackColor { get; set; }

        public string CellForeColor { get; set; }

        public string BorderColor { get; set; }

        /// <summary>This scheme is the one the user chose in this session, or the set's default when none was chosen.</summary>
        public bool IsActive()
        {
            return Name == ColorSchemeSet.ActiveName;
        }

        public void Activate()
        {
            ColorSchemeSet.ActiveName = Name;
            ColorSchemeChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
