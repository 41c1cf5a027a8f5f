/*
 * Copies a DataRow's column values into a dictionary keyed by column name, storing database nulls
 * as null. When asked, it also copies the child rows reached through relations that have a
 * foreign-key constraint, recursively. Restore writes the copy back into a DataSet. It matches the
 * row by primary key in the table with the same name, updates or adds that row, and then restores
 * the children. Dispose empties the dictionary and the child tree.
 */
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Wraps a copy of a DataRow.
    /// </summary>
    public sealed class RowStore
    {
        /// <summary>
        /// Restore looks this name up again, so the target DataSet must contain a table with it.
        /// </summary>
        private string tableName;
        /// <summary>
        /// Holds every column, including keys and read-only columns; a null value stands for
        /// DBNull.
        /// </summary>
        private Dictionary<string, object> columns;
        private List<RowStore> children;

        /// <summary>
        /// Initialize store from a DataRow
        /// </summary>
        /// <param name="row">Data row</param>
        /// <param name="storeChildren">True if child rows should be stored.</param>
        public RowStore(DataRow row, bool storeChildren)
        {
            tableName = row.Table.TableName;
            columns = new Dictionary<string, object>();

            // Created even when children are not stored, so Restore and Children see an empty
            // list.
            children = new List<RowStore>();

            foreach (DataColumn column in row.Table.Columns)
            {
                string columnName = column.ColumnName;
                if (row.IsNull(columnName))
                {
                    columns.Add(columnName, null);
                }
                else
                {
                    columns.Add(columnName, row[columnName]);
                }
            }

            if (!storeChildren)
            {
                return;
            }

            foreach (DataRelation relation in row.Table.ChildRelations)
            {
                // Store child rows for dependent relationships only
                if (relation.ChildKeyConstraint != null)
                {
                    DataRow[] childRowArray = row.GetChildRows(relation);

                    foreach (DataRow childRow in childRowArray)
                    {
                        // Passing true copies the whole dependent tree, grandchildren included.
                        children.Add(new RowStore(childRow, true));
                    }
                }
            }
        }

        // Finalizer
        ~RowStore()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Restore and the indexer read these fields, so the store cannot be used after
                // this.
                if (this.columns != null) { this.columns.Clear(); this.columns = null; }

                if (this.children != null)
                {
                    foreach (RowStore child in children)
                    {
                        child.Dispose();
                    }
                    this.children.Clear(); this.children = null;
                }
            }
        }

        internal void Restore(DataSet dataset)
        {
            DataTable table = dataset.Tables[tableName];
            DataColumn[] keys = table.PrimaryKey;
            List<object> values = new List<object>();

            foreach (DataColumn key in keys)
            {
                // Key values follow the table's PrimaryKey order, e.g. (3, "X") for keys
                // (SampleId, Compound); a key column absent from the copy throws
                // KeyNotFoundException.
                values.Add(columns[key.ColumnName]);
            }

            // Rows.Find throws MissingPrimaryKeyException when the table has no primary key.
            DataRow row = table.Rows.Find(values.ToArray());
            bool isNewRow = false;

            if (row == null)
            {
                isNewRow = true;
                row = table.NewRow();
            }

            foreach (KeyValuePair<string, object> pair in columns)
            {
                // Read-only columns keep the target row's own value.
                if (!table.Columns[pair.Key].ReadOnly)
                {
                    row[pair.Key] = pair.Value == null ? System.DBNull.Value : pair.Value;
                }
            }

            if (isNewRow)
            {
                // The row is added only after all its values are set, so constraints check a
                // complete row.
                table.Rows.Add(row);
            }
            // Children come after the parent so their foreign keys find the parent row.
            foreach (RowStore child in children)
            {
                child.Restore(dataset);
            }
        }

        internal ICollection<KeyValuePair<string, object>> Columns
        {
            get { return columns; }
        }

        internal ICollection<RowStore> Children
        {
            get { return children; }
        }

        internal object this[string name]
        {
            // Throws KeyNotFoundException for an unknown column name.
            get { return columns[name]; }
        }
    }
}
