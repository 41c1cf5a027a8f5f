// Stands in for the Quant UI model's grid control contract: the members 068's GridControlBase implements and its
// exporters call.
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassHunter.Quantitative.UIModel
{
    public interface IGridControl
    {
        UltraGrid UltraGrid { get; }

        bool Exporting { get; set; }

        bool ContainsFocus { get; }

        bool IsInEditMode { get; }

        string LastRawBandName { get; set; }

        string LastRawColumnName { get; set; }

        bool CanPrint { get; }

        void Print(bool displayPrintDialog);

        void DisplayPrintPreview();

        bool CanCopy { get; }

        void Copy();

        bool CanPaste { get; }

        void Paste();

        bool CanDelete { get; }

        void Delete();

        string[] GetColumnNames(string bandName);

        bool IsColumnVisible(string bandName, string columnName);

        string GetColumnCaption(string bandName, string columnName);

        void ShowColumnsDialog();

        void ResetColumns();

        void ResetSort();

        bool CanUndoInEditMode();

        void UndoInEditMode();
    }
}
