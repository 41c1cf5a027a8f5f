/*
 * Turns the grid's IUltraGridExporter callbacks into a nested sequence of begin-document,
 * begin-band, row, end-band and end-document calls for subclasses. Export stores the grid and
 * mode, sets the Exporting flag, and lets the grid drive BeginExport, then ProcessRow for each
 * row, then EndExport. A stack holding the latest row at each open nesting level decides when
 * bands open and close. Its count is the Depth that subclasses use. Rows are skipped when they or
 * an ancestor are filtered out, when they are group-by rows, or in selected-cell-rows mode when
 * they are neither selected, active, nor holding the active cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassHunter.Quantitative.UIModel;
#pragma warning disable 1591    // getting rid of xml comments warnings for now
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    #region GridTextExporterBase

    #region SEE ALSO comments

    /// <summary>
    /// Base class for grid text exporters that output plain text.
    /// </summary>
    /// <seealso cref="Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid.GridExporter"/>

    #endregion

    public class GridTextExporterBase : GridExporter, IUltraGridExporter
    {
        #region Constructor / Destructor

        /// <summary>
        /// Protected, so only subclasses create instances. The mode stays All until Export replaces
        /// it.
        /// </summary>
        protected GridTextExporterBase()
        {
            m_rowStack = new List<UltraGridRow>();
            m_mode = GridExportMode.All;
        }

        #endregion

        #region GridExporter Overrides

        public override bool Export(IGridControl grid, GridExportMode mode)
        {
            if (grid == null)
                return false;

            try
            {
                // Both fields must be set before grid.UltraGrid.Export runs, because ProcessRow
                // reads them during that call.
                m_grid = grid.UltraGrid;
                m_mode = mode;
                grid.Exporting = true;
                grid.UltraGrid.Export(this);
                return true;
            }
            finally
            {
                grid.Exporting = false;
            }

        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Number of open nesting levels: 0 before the first row, 1 inside a top-level band, 2
        /// inside its child band.
        /// </summary>
        protected int Depth
        {
            get { return m_rowStack.Count; }
        }

        protected virtual void OnBeginDocument()
        {
        }

        protected virtual void OnEndDocument()
        {
        }

        protected virtual void OnBeginBand(UltraGridBand band)
        {
        }

        protected virtual void OnEndBand(UltraGridBand band)
        {
        }

        protected virtual void OnRow(UltraGridRow row)
        {
        }

        /// <summary>
        /// Returns true when the row must be skipped, checking the row and every ancestor through
        /// ParentRow.
        /// </summary>
        private bool IsFilteredOut(UltraGridRow row)
        {
            // check if any parent rows are filtered out
            for (UltraGridRow temp = row; null != temp; temp = temp.ParentRow)
            {
                if (temp.IsFilteredOut)
                    return true;
            }
            switch (m_mode)
            {
                case GridExportMode.SelectedCellRows:
                    {
			            // The row is kept only if its grid row is selected, holds the active cell,
			            // or is the active row.
			            UltraGridRow printRow = m_grid.GetRowFromPrintRow(row);
			            if (!printRow.Selected)
			            {
			                bool isFilteredOut = true;
			                if (m_grid.ActiveCell != null && printRow == m_grid.ActiveCell.Row)
			                    isFilteredOut = false;
			                else if (m_grid.ActiveRow != null && printRow == m_grid.ActiveRow)
			                    isFilteredOut = false;

                            return isFilteredOut;
			            }
			            break;
			        }

                case GridExportMode.All:
                default:
                    break;
            }
            return false;
        }

        #endregion

        #region IUltraGridExporter Members

        /// <summary>
        /// Clears any leftover stack so nesting always starts from the top level.
        /// </summary>
        public void BeginExport(UltraGridLayout exportLayout, RowsCollection rows)
        {
            m_rowStack.Clear();
            OnBeginDocument();
        }

        /// <summary>
        /// After a normal finish, every still-open band is closed innermost first, then the
        /// document ends. On cancel, no end callbacks run and the stack is simply cleared.
        /// </summary>
        public void EndExport(bool canceled)
        {
            if (!canceled)
            {
                while (0 < m_rowStack.Count)
                {
                    OnEndBand(m_rowStack[m_rowStack.Count - 1].Band);
                    m_rowStack.RemoveAt(m_rowStack.Count - 1);
                }
                OnEndDocument();
            }
            m_rowStack.Clear();
        }

        public void ProcessRow(UltraGridRow row, ProcessRowParams processRowParams)
        {
            if (IsFilteredOut(row))
                return;

            if (row.IsGroupByRow)
                return;

            // The first accepted row opens its band at level zero.
            if (0 == m_rowStack.Count)
            {
                OnBeginBand(row.Band);
                m_rowStack.Add(row);
                OnRow(row);
                return;
            }

            // A child of the top row opens a nested band one level deeper.
            if (row.ParentRow == m_rowStack[m_rowStack.Count - 1])
            {
                OnBeginBand(row.Band);
                m_rowStack.Add(row);
                OnRow(row);
                return;
            }

            // A sibling in the same band replaces the top entry and writes only its row, with no
            // new band header.
            if (row.Band == m_rowStack[m_rowStack.Count - 1].Band)
            {
                m_rowStack[m_rowStack.Count - 1] = row;
                OnRow(row);
                return;
            }

            // A row in a different band under the same parent closes the current band and opens
            // its own at the same depth.
            if (row.ParentRow == m_rowStack[m_rowStack.Count - 1].ParentRow)
            {
                OnEndBand(m_rowStack[m_rowStack.Count - 1].Band);
                m_rowStack.RemoveAt(m_rowStack.Count - 1);
                OnBeginBand(row.Band);
                m_rowStack.Add(row);
                OnRow(row);
                return;
            }

            // Otherwise levels unwind until the top row is this row's parent or the stack is
            // empty. Example: stack [P, C2] then top-level row Q. Neither matches, so C2's band
            // and P's band both close, and Q reopens the top band, so its header is written again.
            while (0 < m_rowStack.Count)
            {
                if (row.ParentRow == m_rowStack[m_rowStack.Count - 1])
                    break;

                OnEndBand(m_rowStack[m_rowStack.Count - 1].Band);
                m_rowStack.RemoveAt(m_rowStack.Count - 1);
            }

            OnBeginBand(row.Band);
            m_rowStack.Add(row);
            OnRow(row);
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Latest row at each open level, innermost last.
        /// </summary>
        private List<UltraGridRow> m_rowStack;

        private UltraGrid m_grid;

        private GridExportMode m_mode;

        #endregion
    }

    #endregion
}
