// Stands in for the DataRow extensions of the BrilaTro.Extensions helper assembly.
using System.Data;

namespace BrilaTro.Extensions
{
    public static class DataRowExtensions
    {
        /// <summary>A row that still belongs to its table (not deleted or detached).</summary>
        public static bool IsValid(this DataRow row) =>
            row != null && row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached;
    }
}
