/*
 * Exports a grid to an Excel 2007 workbook at the path given to the constructor, using the
 * Infragistics exporter and handling its events. Before the export starts, it collects the rows
 * that hold the active row, the active cell or any selected cell. In selected-cell-rows mode, the
 * row handler keeps those rows along with the selected rows. Each header's text orientation is
 * cleared while that header is written and restored afterwards. The worksheet paper size is chosen
 * from the current culture. The grid's Exporting flag is set for the whole call and cleared in the
 * finally block, even when the export throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Shared;
using UltraExcel = Infragistics.Documents.Excel;
using Agilent.MassHunter.Quantitative.UIModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
	#region GridExcelExporter

	#region SEE ALSO comments

	/// <summary>
	/// Grid exporter implementation that produces an Excel file.
	/// </summary>
	/// <seealso cref="Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid.GridExporter"/>

	#endregion

	public class GridExcelExporter : GridExporter
	{
		/// <summary>
		/// Destination path, passed unchanged to UltraGridExcelExporter.Export, which writes the
		/// workbook there.
		/// </summary>
		private string m_file;

		public GridExcelExporter (string file)
		{
			m_file = file;
		}

        /// <summary>
        /// Counts the columns in the band whose Hidden flag is false, and returns 0 for a null
        /// band. For example, three columns with one hidden gives 2.
        /// </summary>
        static int GetVisibleColumnCount(UltraGridBand band)
        {
            if (band == null)
            {
                return 0;
            }

            int count = 0;

            foreach (UltraGridColumn column in band.Columns)
            {
                if (!column.Hidden)
                {
                    count++;
                }
            }

            return count;
        }

        public override bool Export(IGridControl grid, GridExportMode mode)
        {
            // A null grid returns false before the Exporting flag is touched. Any other failure
            // propagates as an exception after the finally block resets the flag.
            if (grid == null)
                return false;
#region RM5.0.0.885
            Dictionary<HeaderBase, TextOrientationInfo> dict;
            HashSet<Infragistics.Win.UltraWinGrid.UltraGridRow> selectedCellRows;
#endregion
            try
            {
                grid.Exporting = true;

                using (UltraGridExcelExporter ultraGridExcelExporter = new UltraGridExcelExporter())
                {
                    #region RM5.0.0.885
                    // Rows that count as selected through the active row, the active cell or a
                    // selected cell, even when the row itself is not selected. The set is filled
                    // before the export, while the grid's current selection is still intact.
                    selectedCellRows = new HashSet<UltraGridRow>();
                    if (grid.UltraGrid.ActiveRow != null)
                    {
                        selectedCellRows.Add(grid.UltraGrid.ActiveRow);
                    }
                    if (grid.UltraGrid.ActiveCell != null && !selectedCellRows.Contains(grid.UltraGrid.ActiveCell.Row))
                        selectedCellRows.Add(grid.UltraGrid.ActiveCell.Row);
                    foreach (UltraGridCell cell in grid.UltraGrid.Selected.Cells)
                    {
                        if (!selectedCellRows.Contains(cell.Row))
                            selectedCellRows.Add(cell.Row);
                    }
                    #endregion RM5.0.0.885
                    #region Save/restore original header text orientation during export

                    // Holds each header's original orientation only between its
                    // HeaderCellExporting and HeaderCellExported events.
                    dict = new Dictionary<HeaderBase, TextOrientationInfo> ();

                    // Saves a non-null orientation, then clears it so the header cell is exported
                    // without the grid's rotated text.
                    ultraGridExcelExporter.HeaderCellExporting += delegate(object s, HeaderCellExportingEventArgs e)
                                                                  {
                                                                      if (e.GridHeader.TextOrientation != null)
                                                                          dict[e.GridHeader] = e.GridHeader.TextOrientation;
                                                                      e.GridHeader.TextOrientation = null;
                                                                  };

                    // Only headers that were saved get their orientation back, so headers that had
                    // none stay null. Removing each entry empties the dictionary as headers
                    // finish.
                    ultraGridExcelExporter.HeaderCellExported +=
                        delegate(object s, HeaderCellExportedEventArgs e)
                                                                {
                                                                    if (dict.ContainsKey (e.GridHeader))
                                                                    {
                                                                        e.GridHeader.TextOrientation = dict[e.GridHeader];
                                                                        dict.Remove (e.GridHeader);
                                                                    }
                                                                };

                    #endregion

                    #region Export selected rows if mode tells us to

                    ultraGridExcelExporter.InitializeRow +=
                        delegate(object s, ExcelExportInitializeRowEventArgs e)
                                                            {
#region RM4.4.0.0.304
                        // Maps the exported print row back to the grid's own row, because Selected
                        // and the collected set both refer to grid rows.
                        UltraGridRow row = grid.UltraGrid.GetRowFromPrintRow(e.Row);
                        switch (mode)
                        {
                            case GridExportMode.All:
                                // Do nothing; include everything
                                break;
                            // A row survives if it is selected or is in the collected set. For
                            // example, with one selected cell in row 5 and no active row or cell,
                            // only row 5 is exported. Any mode not listed here exports every row.
                            case GridExportMode.SelectedCellRows:
                                if (!(row.Selected || selectedCellRows.Contains(row)))
                                    e.SkipRow = true;
                                break;
                        }
#endregion
                        };

                    #endregion

                    #region Set paper size

                    ultraGridExcelExporter.BeginExport +=
                        delegate(object s, BeginExportEventArgs e)
                                                            {
                        #region Set paper size

                                                                // A4 is the default, and Letter is used only when
                                                                // the culture name equals en-US ignoring case. Other
                                                                // cultures, en-GB for example, keep A4.
                                                                UltraExcel.PaperSize paperSize = UltraExcel.PaperSize.A4;
                                                                string cultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
                                                                if (string.Compare(cultureName, "en-us", StringComparison.OrdinalIgnoreCase) == 0)
                                                                    paperSize = UltraExcel.PaperSize.Letter;
                                                                e.CurrentWorksheet.PrintOptions.PaperSize = paperSize;
                        #endregion
                                                            };

                    #endregion

                    // Run the export
                    ultraGridExcelExporter.Export (grid.UltraGrid, m_file, UltraExcel.WorkbookFormat.Excel2007);
                    
                }
                // Reached only when Export returns without throwing.
                return true;
            }
            finally
            {
                // Cleared on both success and failure, so the grid never stays stuck in export
                // mode.
                grid.Exporting = false;
            }
        }
    }

    #endregion
}
