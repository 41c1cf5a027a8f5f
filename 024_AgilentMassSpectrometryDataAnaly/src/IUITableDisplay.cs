using System;
using System.Data;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUITableDisplay.
    /// </summary>
    public interface IUITableDisplay
    {
        /// <summary>
        /// Hold the stream assoiciated with the layout of the display canvas.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        MemoryStream TableLayout { get; set; }

        /// <summary>
        /// Stores the showHiddenItems property (True/False) for the DATable control.
        /// </summary>
        bool ShowHiddenItems { get; set; }

        /// <summary>
        /// Stores the auto fit header property (True/False) for the DATable control.
        /// </summary>
        bool AutoFitHeaders { get; set; }

        /// <summary>
        /// Stores the auto size columns property (True/False) for the DATable control.
        /// </summary>
        bool AutoSizeColumns { get; set; }

        /// <summary>
        /// Gets/Sets the ParameterSet[] used to view row hierachical data in nested DATable and DATile windows.
        /// Assumes ParameterSet[0] is used as DataTable pset and the rest are used as DataTile pset in order.
        /// </summary>
        /// <returns>Array of ParameterSet</returns>
        ParameterSet[] ParameterSets { get; set; }

        /// <summary>
        /// Stores the showHiddenItems property (True/False) for the DATable control for column settings.
        /// </summary>
        bool AutoShowColumns { get; set; }

        /// <summary>
        /// Shows or hides the column with check mark.
        /// </summary>
        bool ShowCheckMarkStatusColumn { get; set; }

        /// <summary>
        /// Gets a value inidicating whether table display is able to increment to next nested level.
        /// </summary>
        bool CanAddColumnRegion { get; }

        /// <summary>
        /// Gets a value inidicating whether table display can decrement to next bottom table region.
        /// </summary>
        bool CanRemoveColumnRegion { get; }

        /// <summary>
        /// Show specified columns in the given level.
        /// </summary> 
        void ShowColumns(int level, string[] columns);

        /// <summary>
        /// Show all columns in the given level.
        /// </summary>
        void ShowAllColumns(int level);

        /// <summary>
        /// Retrieves the  current setting values of the visible columns for the DATable object.
        /// </summary>
        /// <returns>Array of column names</returns>
        [Obsolete("Remove once Print and Export are implemented within DATable")] 
        string[] VisibleColumns();

        /// <summary>
        /// Retrieves the  current setting values of the sorted columns for the DATable object.
        /// </summary>
        [Obsolete("Remove once Print and Export are implemented within DATable")] 
        SortedTableColumns[] SortedColumns();

        /// <summary>
        /// Sort the columns in ascending order.
        /// </summary>
        /// <param name="level">level of columns to sort</param> 
        /// <param name="column">column to sort</param>
        void ColumnSortAscending(int level, string column);

        /// <summary>
        /// Sort the columns in descending order.
        /// </summary>
        /// <param name="level">level of columns to sort</param> 
        /// <param name="columns">list of (comma delimited) columns to sort</param>
        void ColumnSortDescending(int level, string columns);

        /// <summary>
        /// Unsort all columns sort status.
        /// </summary>
        /// <param name="level">level of columns to sort</param> 
        void UnsortAllColumns(int level);

        /// <summary>
        /// Hide specified columns.
        /// </summary> 
        void HideColumns(int level, string[] columns);

        /// <summary>
        /// Hide all columns in a given category.
        /// </summary> 
        void HideColumnsByCategory(string category, bool isVisible);

        /// <summary>
        /// Hid all the columns that have no data.
        /// </summary>
        void HideEmptyColumns();

        /// <summary>
        /// indicates whether the table displays has ever been filled with data
        /// </summary>
        bool HasEverHadData();

        /// <summary>
        /// Copy the selected rows into the clipboard.
        /// </summary>
        void CopySelectedToClipboard();

        /// <summary>
        /// Copy the given columns of the selected rows into clipboard.
        /// </summary>
        /// <remarks> 
        /// When pasting into excel data will be separed by rows.
        /// </remarks>
        void CopyColumnsToClipboard(int level, string[] columns, bool useNewlineSeparator);

        /// <summary>
        /// Prints a table report.
        /// </summary>
        /// <param name="psetReportOptions">parameter set window options</param>
        /// <param name="psetReportCommand">parameter set report command</param>
        void Print(IPSetWindowReportOptions psetReportOptions, IPSetReportCommand psetReportCommand);

        /// <summary>
        /// export a table report.
        /// </summary>
        /// <param name="psetReportCommand">parameter set report command</param>
        void Export(IPSetReportCommand psetReportCommand);

        /// <summary>
        /// Indicate whether current results are filtered
        /// </summary>
        bool IsFilterApplied(int level);

        /// <summary>
        /// Remove all the active filtering
        /// </summary>
        void ClearAllFilters(int level);

        /// <summary>
        /// Increment the DATable to include an additional column region.
        /// </summary>
        /// <param name="columnHeader">sets the initial region to show (or insert into)</param>
        void AddColumnRegion(int level, string columnHeader);

        /// <summary>
        /// Decrements the DATable by one bottom region of column spec.
        /// </summary>
        /// <param name="index">index of the column region to be removed</param>
        void RemoveColumnRegion(int index);
    }
}
