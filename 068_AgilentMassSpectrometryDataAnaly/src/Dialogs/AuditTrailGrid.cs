/*
 * A grid control for audit trail entries that allows editing only in the Comment column, and there
 * only for rows whose underlying entry row is marked InSession; a null cell and every other cell
 * are read-only.
 */
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
   public class AuditTrailGrid : GridControlBase
   {
      #region Constructor
      public AuditTrailGrid()
      {
         // Applies the base class's default grid behavior, which the summary on IsEditable says is
         // what consults that method before a cell is entered.
         SetDefaultBehavior();
      }
      #endregion // Constructor

      //
      // Abstract members
      //
      #region InstrumentType

      protected override InstrumentType InstrumentType
      {
         get
         {
            return InstrumentType.SINGLE_INSTRUMENT;
         }
      }

      #endregion // InstrumentType

      #region IsEditable

      /// <summary>
      /// Called by Default Grid behavior to decide if cell is editable
      /// </summary>
      /// <param name="cell">shows the cell which is going to be entered</param>
      protected override bool IsEditable(UltraGridCell cell)
      {
         if (cell == null)
            return false;

         // The match is on the bound property's name, exact and case-sensitive, not on the
         // column's caption.
         if ("Comment" == cell.Column.PropertyDescriptor.Name)
         {
            DataRowView rowView = cell.Row.ListObject as DataRowView;
            // Any row not bound through a DataRowView over an AuditTrailDataSet entry row yields
            // null here and falls through to false.
            AuditTrailDataSet.EntryRow entryRow = rowView != null ? rowView.Row as AuditTrailDataSet.EntryRow : null;
            if (entryRow != null && entryRow.InSession)
            {
               return true;
            }
         }
         return false;
      }

      #endregion
   }

}
