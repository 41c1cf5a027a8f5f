// Stands in for the Quant main application's grid pane contracts (UIScriptIF): a searchable grid, and the
// worktable and method-table panes that the find dialog tells apart.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
{
    public interface IGrid
    {
        /// <summary>Moves to the next row after the current one whose column matches; false when none does.</summary>
        bool FindNext(string tableName, string columnName, FindOperatorType findOperator, object value);
    }

    /// <summary>The batch worktable pane (batch rows and target compounds).</summary>
    public interface IWorktablePane : IGrid
    {
    }

    /// <summary>The method table pane (target compounds of the method being edited).</summary>
    public interface IMethodTablePane : IGrid
    {
    }
}
