using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid : System.Windows.Forms.Control, ISupportInitialize, ICustomTypeDescriptor
    {

        #region Public Methods

        /// <summary>
        /// Populates the grid with columns based on the data source.
        /// </summary>
        /// <remarks>
        /// This method is a simplified version of the other overloaded method.
        /// </remarks>
        /// <param name="dataSource">
        /// You can use the following as the data source:
        /// <list type="bullet">
        /// <item><description><see cref="DataTable"/></description></item>
        /// <item><description><see cref="DataView"/></description></item>
        /// <item><description><see cref="IDataReader"/></description></item>
        /// <item><description><see cref="IDbCommand"/></description></item>
        /// </list>
        /// </param>
        public void FillWithDataCols(object dataSource)
        {
            // DataRowCount = 0 builds columns only: no row is added and a reader is never
            // advanced. CloseDataReader = false leaves a passed reader open; a reader created from
            // a command is closed by FillWithData_DbCommand regardless.
            var options = new iGFillWithDataOptions { DataRowCount = 0, CloseDataReader = false };
            FillWithData(dataSource, options);
        }

        /// <summary>
        /// Populates the grid with rows and columns (optionally) based on the integrated FillWithData feature options.
        /// </summary>
        /// <param name="dataSource">
        /// You can use the following as the data source:
        /// <list type="bullet">
        /// <item><description><see cref="DataTable"/></description></item>
        /// <item><description><see cref="DataView"/></description></item>
        /// <item><description><see cref="IDataReader"/></description></item>
        /// <item><description><see cref="IDbCommand"/></description></item>
        /// </list>
        /// </param>
        /// <param name="options">
        /// The parameters that determine the operation behavior. To know what each property in the options does,
        /// see the <see cref="iGFillWithDataOptions"/> class documentation.
        /// </param>
        public void FillWithData(object dataSource, iGFillWithDataOptions options)
        {
            // An object implementing both IDataReader and IDbCommand takes the reader path. A null
            // source matches no test and raises ArgumentException, not ArgumentNullException.
            if (dataSource is DataTable)
                FillWithData_DataTable((DataTable)dataSource, options);
            else if (dataSource is DataView)
                FillWithData_DataView((DataView)dataSource, options);
            else if (dataSource is IDataReader)
                FillWithData_DataReader((IDataReader)dataSource, options);
            else if (dataSource is IDbCommand)
                FillWithData_DbCommand((IDbCommand)dataSource, options);
            else
                throw new ArgumentException("The specified data source isn't supported", "dataSource");
        }

        #endregion // Public Methods


        #region FillWithData Methods


        //-------------------------------------------------------------------------------------
        #region FillWithData Overloaded Methods

        /// <summary>
        /// Populates the grid with rows based on the data source.
        /// </summary>
        /// <remarks>
        /// This method is a simplified version of the other overloaded method.
        /// </remarks>
        /// <param name="dataSource">
        /// You can use the following as the data source:
        /// <list type="bullet">
        /// <item><description><see cref="DataTable"/></description></item>
        /// <item><description><see cref="DataView"/></description></item>
        /// <item><description><see cref="IDataReader"/></description></item>
        /// <item><description><see cref="IDbCommand"/></description></item>
        /// </list>
        /// </param>
        public void FillWithData(object dataSource)
        {
            var options = new iGFillWithDataOptions();
            FillWithData(dataSource, options);
        }

        /// <summary>
        /// Populates the grid with rows based on the data source.
        /// </summary>
        /// <remarks>
        /// This method is a simplified version of the other overloaded method.
        /// </remarks>
        /// <param name="dataSource">
        /// You can use the following as the data source:
        /// <list type="bullet">
        /// <item><description><see cref="DataTable"/></description></item>
        /// <item><description><see cref="DataView"/></description></item>
        /// <item><description><see cref="IDataReader"/></description></item>
        /// <item><description><see cref="IDbCommand"/></description></item>
        /// </list>
        /// </param>
        /// <param name="useCurColSet">
        /// Determines whether to use the current column set instead of
        /// configuring the column set based on the source schema.
        /// </param>
        public void FillWithData(object dataSource, bool useCurColSet)
        {
            var options = new iGFillWithDataOptions { UseCurColSet = useCurColSet };
            FillWithData(dataSource, options);
        }

        /// <summary>
        /// Populates the grid with rows based on the data source.
        /// </summary>
        /// <remarks>
        /// This method is a simplified version of the other overloaded method.
        /// </remarks>
        /// <param name="dataSource">
        /// You can use the following as the data source:
        /// <list type="bullet">
        /// <item><description><see cref="DataTable"/></description></item>
        /// <item><description><see cref="DataView"/></description></item>
        /// <item><description><see cref="IDataReader"/></description></item>
        /// <item><description><see cref="IDbCommand"/></description></item>
        /// </list>
        /// </param>
        /// <param name="dataStartRow">
        /// Specifies the first source row to retrieve.
        /// </param>
        /// <param name="dataRowCount">
        /// Specifies the maximum number of rows to retrieve.
        /// </param>
        public void FillWithData(object dataSource, int dataStartRow, int dataRowCount)
        {
            var options = new iGFillWithDataOptions { DataStartRow = dataStartRow, DataRowCount = dataRowCount };
            FillWithData(dataSource, options);
        }

        /// <summary>
        /// Populates the grid with rows based on the data source.
        /// </summary>
        /// <remarks>
        /// This method is a simplified version of the other overloaded method.
        /// </remarks>
        /// <param name="dataSource">
        /// You can use the following as the data source:
        /// <list type="bullet">
        /// <item><description><see cref="DataTable"/></description></item>
        /// <item><description><see cref="DataView"/></description></item>
        /// <item><description><see cref="IDataReader"/></description></item>
        /// <item><description><see cref="IDbCommand"/></description></item>
        /// </list>
        /// </param>
        /// <param name="useCurColSet">
        /// Determines whether to use the current column set instead of
        /// configuring the column set based on the source schema.
        /// </param>
        /// <param name="dataStartRow">
        /// Specifies the first source row to retrieve.
        /// </param>
        /// <param name="dataRowCount">
        /// Specifies the maximum number of rows to retrieve.
        /// </param>
        public void FillWithData(object dataSource, bool useCurColSet, int dataStartRow, int dataRowCount)
        {
            var options = new iGFillWithDataOptions
            {
                UseCurColSet = useCurColSet,
                DataStartRow = dataStartRow,
                DataRowCount = dataRowCount
            };
            FillWithData(dataSource, options);
        }

        /// <summary>
        /// Populates the grid with rows and hierarchy (optionally) based on the data source.
        /// </summary>
        /// <remarks>
        /// This method is a simplified version of the other overloaded method.
        /// </remarks>
        /// <param name="dataSource">
        /// You can use the following as the data source:
        /// <list type="bullet">
        /// <item><description><see cref="DataTable"/></description></item>
        /// <item><description><see cref="DataView"/></description></item>
        /// <item><description><see cref="IDataReader"/></description></item>
        /// <item><description><see cref="IDbCommand"/></description></item>
        /// </list>
        /// </param>
        /// <param name="useCurColSet">
        /// Determines whether to use the current column set instead of
        /// configuring the column set based on the source schema.
        /// </param>
        /// <param name="rowKeyCol">
        /// Specifies the data column that determines the key of each row.
        /// </param>
        /// <param name="rowLevelCol">
        /// Specifies the data column that determines the hierarchical level of each row.
        /// </param>
        public void FillWithData(object dataSource, bool useCurColSet, string rowKeyCol, string rowLevelCol)
        {
            var options = new iGFillWithDataOptions
            {
                UseCurColSet = useCurColSet, RowKeyCol = rowKeyCol, RowLevelCol = rowLevelCol
            };
            FillWithData(dataSource, options);
        }

        /// <summary>
        /// Populates the grid with rows and hierarchy (optionally) based on the data source.
        /// </summary>
        /// <remarks>
        /// This method is a simplified version of the other overloaded method.
        /// </remarks>
        /// <param name="dataSource">
        /// You can use the following as the data source:
        /// <list type="bullet">
        /// <item><description><see cref="DataTable"/></description></item>
        /// <item><description><see cref="DataView"/></description></item>
        /// <item><description><see cref="IDataReader"/></description></item>
        /// <item><description><see cref="IDbCommand"/></description></item>
        /// </list>
        /// </param>
        /// <param name="useCurColSet">
        /// Determines whether to use the current column set instead of
        /// configuring the column set based on the source schema.
        /// </param>
        /// <param name="rowKeyCol">
        /// Specifies the data column that determines the key of each row.
        /// </param>
        /// <param name="addRowKeyCol">
        /// Determines whether to add the key data column to the grid as a displayable column.
        /// </param>
        /// <param name="rowLevelCol">
        /// Specifies the data column that determines the hierarchical level of each row.
        /// </param>
        /// <param name="addRowLevelCol">
        /// Determines whether to add the level data column to the grid as a displayable column.
        /// </param>
        /// <param name="addTreeButtons">
        /// Determines whether to automatically add tree buttons to the displayed rows.
        /// </param>
        public void FillWithData(object dataSource, bool useCurColSet, string rowKeyCol, bool addRowKeyCol,
            string rowLevelCol, bool addRowLevelCol, bool addTreeButtons)
        {
            var options = new iGFillWithDataOptions
            {
                UseCurColSet = useCurColSet,
                RowKeyCol = rowKeyCol,
                AddRowKeyCol = addRowKeyCol,
                RowLevelCol = rowLevelCol,
                AddRowLevelCol = addRowLevelCol,
                AddTreeButtons = addTreeButtons
            };
            FillWithData(dataSource, options);
        }

        /// <summary>
        /// Populates the grid with rows and hierarchy (optionally) based on the data source.
        /// </summary>
        /// <remarks>
        /// This method is a simplified version of the other overloaded method.
        /// </remarks>
        /// <param name="dataSource">
        /// You can use the following as the data source:
        /// <list type="bullet">
        /// <item><description><see cref="DataTable"/></description></item>
        /// <item><description><see cref="DataView"/></description></item>
        /// <item><description><see cref="IDataReader"/></description></item>
        /// <item><description><see cref="IDbCommand"/></description></item>
        /// </list>
        /// </param>
        /// <param name="useCurColSet">
        /// Determines whether to use the current column set instead of
        /// configuring the column set based on the source schema.
        /// </param>
        /// <param name="rowKeyCol">
        /// Specifies the data column that determines the key of each row.
        /// </param>
        /// <param name="addRowKeyCol">
        /// Determines whether to add the key data column to the grid as a displayable column.
        /// </param>
        /// <param name="rowLevelCol">
        /// Specifies the data column that determines the hierarchical level of each row.
        /// </param>
        /// <param name="addRowLevelCol">
        /// Determines whether to add the level data column to the grid as a displayable column.
        /// </param>
        /// <param name="addTreeButtons">
        /// Determines whether to automatically add tree buttons to the displayed rows.
        /// </param>
        /// <param name="dataStartRow">
        /// Specifies the first source row to retrieve.
        /// </param>
        /// <param name="dataRowCount">
        /// Specifies the maximum number of rows to retrieve.
        /// </param>
        public void FillWithData(object dataSource, bool useCurColSet, string rowKeyCol, bool addRowKeyCol,
            string rowLevelCol, bool addRowLevelCol, bool addTreeButtons, int dataStartRow, int dataRowCount)
        {
            var options = new iGFillWithDataOptions
            {
                UseCurColSet = useCurColSet,
                RowKeyCol = rowKeyCol,
                AddRowKeyCol = addRowKeyCol,
                RowLevelCol = rowLevelCol,
                AddRowLevelCol = addRowLevelCol,
                AddTreeButtons = addTreeButtons,
                DataStartRow = dataStartRow,
                DataRowCount = dataRowCount
            };
            FillWithData(dataSource, options);
        }

        #endregion // FillWithData Overloaded Methods

        //-------------------------------------------------------------------------------------
        #region FillWithData Helpers

        private void FillWithData_SetColCount(int colCount)
        {
            // Existing columns are always removed first. A count of zero or less leaves the grid
            // without columns.
            Cols.Clear();
            if (colCount > 0)
                Cols.AddRange(colCount);
        }

        /// <summary>
        /// Bool columns become check cells with the box centred. Integral and floating types,
        /// decimal included, are right-aligned. Everything else, such as strings and dates, is
        /// left-aligned.
        /// </summary>
        private void FillWithData_SetColumnParams(iGCol col, Type type, string name, string caption, bool readonly_, object defautlValue)
        {
            col.Text = caption; // set cells texts to column captions by default
            col.Key = name;
            if (type == typeof(bool))
            {
                col.CellStyle.Type = iGCellType.Check;
                col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                col.CellStyle.ImageAlign = iGContentAlignment.MiddleCenter;
            }
            else if (type == typeof(byte) || type == typeof(decimal) || type == typeof(double) || type == typeof(int) ||
                type == typeof(short) || type == typeof(long) || type == typeof(sbyte) || type == typeof(float) ||
                type == typeof(uint) || type == typeof(ushort) || type == typeof(ulong))
            {
                col.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
                col.CellStyle.ImageAlign = iGContentAlignment.MiddleLeft;
            }
            else
            {
                col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                col.CellStyle.ImageAlign = iGContentAlignment.MiddleLeft;
            }
            // The value type and default value come from the source column; the reader path passes
            // null as the default.
            col.CellStyle.ValueType = type;
            col.DefaultCellValue = defautlValue;
            if (readonly_)
                col.CellStyle.ReadOnly = iGBool.True;
            else
                col.CellStyle.ReadOnly = iGBool.False;
        }

        #endregion // FillWithData Helpers

        //-------------------------------------------------------------------------------------
        #region FillWithData DataTable / DataView

        private void FillWithData_DataTable(DataTable dataTable, iGFillWithDataOptions options)
        {
            if (dataTable == null)
                throw new ArgumentNullException();
            // CurrentRows leaves out deleted rows and uses the current version of modified ones.
            var dataView = new DataView(dataTable, null, null, DataViewRowState.CurrentRows);
            FillWithData_DataView(dataView, options);
        }

        private void FillWithData_DataView(DataView dataView, iGFillWithDataOptions options)
        {
            DataTable dataTable = dataView.Table;
            if (dataView == null)
                throw new ArgumentNullException();
            if (dataTable == null)
                throw new ArgumentException();
            if (options.DataStartRow < 0)
                throw new ArgumentOutOfRangeException("dataStartRow");
            if (options.DataRowCount < 0)
                throw new ArgumentOutOfRangeException("dataRowCount");

            // Sorting is off during the fill. It is restored, together with EndUpdate, in the
            // finally block even when filling throws.
            bool saveStaySorted = StaySorted;
            BeginUpdate();
            StaySorted = false;
            try
            {
                // For Count = 100, DataStartRow = 90 and DataRowCount = 50, 10 rows are filled. A
                // start past the end gives a negative count, so no row is added.
                int rowCount = Math.Min(dataView.Count - options.DataStartRow, options.DataRowCount);
                int totCount = dataTable.Columns.Count;
                bool rowKeyDataColExists = false;
                int rowKeyDataColIdx = -1;
                bool rowLevelDataColExists = false;
                int rowLevelDataColIdx = -1;

                // A key or level column name not found in the table is ignored; its flag stays
                // false and no keys or levels are set.
                if (!string.IsNullOrEmpty(options.RowKeyCol))
                {
                    rowKeyDataColExists = dataTable.Columns.Contains(options.RowKeyCol);
                    if (rowKeyDataColExists)
                        rowKeyDataColIdx = dataTable.Columns[options.RowKeyCol].Ordinal;
                }
                if (!string.IsNullOrEmpty(options.RowLevelCol))
                {
                    rowLevelDataColExists = dataTable.Columns.Contains(options.RowLevelCol);
                    if (rowLevelDataColExists)
                        rowLevelDataColIdx = dataTable.Columns[options.RowLevelCol].Ordinal;
                }

                // Columns are rebuilt only when rows are replaced and the current column set is
                // not kept. The row text column and any key or level column not asked for are
                // subtracted from the count.
                if (!options.AppendRows && !options.UseCurColSet)
                {
                    bool rowTextDataColExists = false;
                    int rowTextDataColIdx = -1;
                    string rowTextColKey = this.RowTextCol.Key;
                    if (!string.IsNullOrEmpty(rowTextColKey))
                    {
                        rowTextDataColExists = dataTable.Columns.Contains(rowTextColKey);
                        if (rowTextDataColExists)
                        {
                            rowTextDataColIdx = dataTable.Columns[rowTextColKey].Ordinal;
                            totCount -= 1;
                        }
                    }
                    if (rowKeyDataColExists && !options.AddRowKeyCol)
                        totCount -= 1;
                    if (rowLevelDataColExists && !options.AddRowLevelCol)
                        totCount -= 1;
                    FillWithData_SetColCount(totCount);
                    // Grid index = data ordinal minus the skipped columns before it. With columns
                    // A, B, Key, C and Key not added, C (ordinal 3) goes to grid column 2.
                    for (int c = dataTable.Columns.Count - 1; c >= 0; c--)
                    {
                        // append available columns
                        if (rowKeyDataColExists && !options.AddRowKeyCol && c == rowKeyDataColIdx)
                            continue;
                        if (rowLevelDataColExists && !options.AddRowLevelCol && c == rowLevelDataColIdx)
                            continue;
                        DataColumn dataColumn = dataTable.Columns[c];
                        int iGridColIndex = c;
                        if (rowTextDataColExists)
                        {
                            if (c > rowTextDataColIdx)
                                iGridColIndex -= 1;
                            else if (c == rowTextDataColIdx)
                                iGridColIndex = -1;
                        }
                        if (rowKeyDataColExists && !options.AddRowKeyCol && c > rowKeyDataColIdx)
                            iGridColIndex -= 1;
                        if (rowLevelDataColExists && !options.AddRowLevelCol && c > rowLevelDataColIdx)
                            iGridColIndex -= 1;
                        FillWithData_SetColumnParams(Cols[iGridColIndex], dataColumn.DataType, dataColumn.ColumnName,
                            dataColumn.Caption, dataColumn.ReadOnly, dataColumn.DefaultValue);
                    }
                }

                // Appended rows start after the existing ones; fRowCount is read before rows are
                // cleared or added.
                int startRowIdx = options.AppendRows ? fRowCount : 0;
                if (!options.AppendRows)
                    Rows.Clear();
                if (rowCount > 0)
                    Rows.AddRange(rowCount);

                // Data columns are matched to grid columns by key, so this works for both a
                // rebuilt and a current column set. A negative index means no match, and that data
                // column is skipped below.
                var iGridColIndexes = new int[dataTable.Columns.Count];
                for (int c = dataTable.Columns.Count - 1; c >= 0; c--)
                    iGridColIndexes[c] = ColKeyToIndex(dataTable.Columns[c].ColumnName, false);

                if (rowCount > 0)
                {
                    int prevRowLevel = 0;
                    for (int r = 0; r < rowCount; r++)
                    {
                        DataRow dataRow = dataView[options.DataStartRow + r].Row;
                        int iGridRowIndex = startRowIdx + r;
                        for (int c = dataTable.Columns.Count - 1; c >= 0; c--)
                        {
                            if (iGridColIndexes[c] >= 0)
                                SetCellValueAndInvalidateGrid(iGridRowIndex, iGridColIndexes[c], dataRow[c], false, true, false);
                            if (rowKeyDataColExists)
                                SetRowKey(iGridRowIndex, dataRow[rowKeyDataColIdx].ToString());
                            if (rowLevelDataColExists)
                            {
                                // The level column must hold boxed Int32 values. Unboxing any
                                // other type, DBNull included, throws InvalidCastException.
                                int rowLevel = (int)dataRow[rowLevelDataColIdx];
                                SetRowLevel(iGridRowIndex, rowLevel);
                                // Every row starts with a hidden button. A row one level deeper
                                // than the row before makes that earlier row a parent with a
                                // visible button. Levels 0, 1, 1, 0 show a button only on the
                                // first row.
                                if (options.AddTreeButtons)
                                {
                                    SetRowTreeButton(iGridRowIndex, iGTreeButtonState.Hidden);
                                    // The r > 0 test keeps the first filled row from changing a
                                    // row before it, so when appending, the last existing row
                                    // keeps its button.
                                    if (r > 0 && rowLevel == prevRowLevel + 1)
                                        SetRowTreeButton(iGridRowIndex - 1, iGTreeButtonState.Visible);
                                    prevRowLevel = rowLevel;
                                }
                            }
                        }
                        // Raised once per row after all its cells are set; this path passes the
                        // DataRow and no reader.
                        var args = new iGFillWithDataRowAddedEventArgs(iGridRowIndex, dataRow, null);
                        OnFillWithDataRowAdded(args);
                    }
                    // Scrolling is reset only when rows were replaced and at least one row was
                    // added.
                    if (!options.AppendRows)
                    {
                        fVScrollBar.Value = 0;
                        fHScrollBar.Value = 0;
                    }
                }
            }
            finally
            {
                StaySorted = saveStaySorted;
                EndUpdate();
            }
        }

        #endregion // FillWithData DataTable / DataView

        //-------------------------------------------------------------------------------------
        #region FillWithData IDataReader / IDbCommand

        private void FillWithData_DbCommand(IDbCommand command, iGFillWithDataOptions options)
        {
            if (command == null)
                throw new ArgumentNullException();
            // The reader is closed in finally even if filling throws, whatever CloseDataReader
            // says.
            IDataReader dataReader = command.ExecuteReader();
            try
            {
                FillWithData_DataReader(dataReader, options);
            }
            finally
            {
                dataReader.Close();
            }
        }

        private void FillWithData_DataReader(IDataReader dataReader, iGFillWithDataOptions options)
        {
            if (dataReader == null)
                throw new ArgumentNullException();
            if (options.DataStartRow < 0)
                throw new ArgumentOutOfRangeException("dataStartRow");
            if (options.DataRowCount < 0)
                throw new ArgumentOutOfRangeException("dataRowCount");

            bool saveStaySorted = StaySorted;
            BeginUpdate();
            StaySorted = false;
            try
            {
                // The schema table has one row per result column, with ColumnName, ColumnOrdinal,
                // DataType and IsReadOnly.
                var dataTable = dataReader.GetSchemaTable();
                // Makes the Select filters below match column names case-insensitively.
                dataTable.CaseSensitive = false;
                int colCount = dataTable.Rows.Count;
                int totCount = colCount;
                bool rowKeyDataColExists = false;
                int rowKeyDataColIdx = -1;
                bool rowLevelDataColExists = false;
                int rowLevelDataColIdx = -1;

                if (!string.IsNullOrEmpty(options.RowKeyCol))
                {
                    // Single quotes are doubled to stay inside the filter literal: O'Name becomes
                    // 'O''Name'.
                    var rk = dataTable.Select("ColumnName = '" + options.RowKeyCol.Replace("'", "''") + "'");
                    rowKeyDataColExists = rk.Length > 0;
                    if (rowKeyDataColExists)
                        rowKeyDataColIdx = (int)rk[0]["ColumnOrdinal"];
                }
                if (!string.IsNullOrEmpty(options.RowLevelCol))
                {
                    var rl = dataTable.Select("ColumnName = '" + options.RowLevelCol.Replace("'", "''") + "'");
                    rowLevelDataColExists = rl.Length > 0;
                    if (rowLevelDataColExists)
                        rowLevelDataColIdx = (int)rl[0]["ColumnOrdinal"];
                }

                var iGridColIndexes = new int[colCount];
                if (!options.AppendRows && !options.UseCurColSet)
                {
                    // Defaults to -1 so the row text column and hidden key or level columns
                    // receive no cell values.
                    for (int c = 0; c < colCount; c++)
                        iGridColIndexes[c] = -1;
                    bool rowTextDataColExists = false;
                    string rowTextDataColKey = this.RowTextCol.Key;
                    int rowTextDataColIdx = 0;
                    if (!string.IsNullOrEmpty(rowTextDataColKey))
                    {
                        for (int c = dataTable.Rows.Count - 1; c >= 0; c--)
                        {
                            // Matched ignoring case, like the key and level lookups; the search
                            // breaks at the highest matching ordinal.
                            if (((string)dataTable.Rows[c]["ColumnName"]).Equals(rowTextDataColKey,
                                StringComparison.InvariantCultureIgnoreCase))
                            {
                                rowTextDataColExists = true;
                                rowTextDataColIdx = c;
                                totCount -= 1;
                                break;
                            }
                        }
                    }
                    if (rowKeyDataColExists && !options.AddRowKeyCol)
                        totCount -= 1;
                    if (rowLevelDataColExists && !options.AddRowLevelCol)
                        totCount -= 1;
                    FillWithData_SetColCount(totCount);
                    for (int c = 0; c < colCount; c++)
                    {
                        // append available columns
                        if (rowKeyDataColExists && !options.AddRowKeyCol && c == rowKeyDataColIdx)
                            continue;
                        if (rowLevelDataColExists && !options.AddRowLevelCol && c == rowLevelDataColIdx)
                            continue;
                        DataRow columnRow = dataTable.Rows[c];
                        int iGridColIndex = c;
                        if (rowTextDataColExists)
                        {
                            if (c > rowTextDataColIdx)
                                iGridColIndex -= 1;
                            else if (c == rowTextDataColIdx)
                                iGridColIndex = -1;
                        }
                        if (rowKeyDataColExists && !options.AddRowKeyCol && c > rowKeyDataColIdx)
                            iGridColIndex -= 1;
                        if (rowLevelDataColExists && !options.AddRowLevelCol && c > rowLevelDataColIdx)
                            iGridColIndex -= 1;
                        iGridColIndexes[c] = iGridColIndex;
                        // The schema has no caption, so the column name is used as caption too,
                        // and no default value is set.
                        FillWithData_SetColumnParams(Cols[iGridColIndex], columnRow["DataType"] as Type,
                            columnRow["ColumnName"] as string, columnRow["ColumnName"] as string,
                            (bool)columnRow["IsReadOnly"], null);
                    }
                }
                else
                {
                    for (int c = 0; c < colCount; c++)
                        iGridColIndexes[c] = ColKeyToIndex(dataTable.Rows[c]["ColumnName"] as string, false);
                }

                if (!options.AppendRows)
                    Rows.Clear();

                // With DataRowCount = 0 the reader is not read at all.
                if (options.DataRowCount > 0)
                {
                    var rowData = new object[colCount];
                    int prevRowLevel = 0;
                    int totDataRowCount = 0;
                    int availRowCount = 0;
                    // The reader is forward-only, so rows before DataStartRow are read and
                    // discarded. DataStartRow = 10 with DataRowCount = 5 reads 15 rows and adds
                    // the last 5.
                    while (availRowCount < options.DataRowCount)
                    {
                        if (!dataReader.Read())
                            break;
                        totDataRowCount++;
                        if (totDataRowCount > options.DataStartRow)
                        {
                            availRowCount++;
                            // Rows are added one at a time because a reader does not tell its row
                            // count in advance.
                            int iGridRowIndex = AddRowRange(fRowCount, 1);
                            // The buffer is reused; its values are consumed before the next Read
                            // overwrites them.
                            dataReader.GetValues(rowData);
                            for (int c = 0; c < colCount; c++)
                            {
                                if (iGridColIndexes[c] >= 0)
                                    SetCellValueAndInvalidateGrid(iGridRowIndex, iGridColIndexes[c], rowData[c], false, true, false);
                                if (rowKeyDataColExists)
                                    SetRowKey(iGridRowIndex, rowData[rowKeyDataColIdx].ToString());
                                if (rowLevelDataColExists)
                                {
                                    int rowLevel = (int)rowData[rowLevelDataColIdx];
                                    SetRowLevel(iGridRowIndex, rowLevel);
                                    if (options.AddTreeButtons)
                                    {
                                        SetRowTreeButton(iGridRowIndex, iGTreeButtonState.Hidden);
                                        // Here the test is on the grid row index, not the loop
                                        // position. When appending, the first new row with level 1
                                        // can make the last existing row's button visible, since
                                        // prevRowLevel starts at 0.
                                        if (iGridRowIndex > 0 && rowLevel == prevRowLevel + 1)
                                            SetRowTreeButton(iGridRowIndex - 1, iGTreeButtonState.Visible);
                                        prevRowLevel = rowLevel;
                                    }
                                }
                            }
                            // This path passes the reader, still positioned on the current row,
                            // and no DataRow.
                            var args = new iGFillWithDataRowAddedEventArgs(iGridRowIndex, null, dataReader);
                            OnFillWithDataRowAdded(args);
                        }
                    }
                }
            }
            finally
            {
                StaySorted = saveStaySorted;
                EndUpdate();
                // Runs after EndUpdate and only on request; a command's own reader is closed by
                // its caller.
                if (options.CloseDataReader)
                    dataReader.Close();
            }
        }

        #endregion // FillWithData IDataReader / IDbCommand


        //-------------------------------------------------------------------------------------
        #region FillWithData Events

        /// <summary>
        /// Occurs when a next row has been created and populated from within the FillWithData method.
        /// </summary>
        /// <remarks>
        /// This event can be useful when you FillWithData using large data sources e.g. many millions of rows. For example,
        /// based on this event you can dynamically fetch those rows that are only needed when the user navigates through 
        /// the grid, e.g. in change of paging mechanism.
        /// </remarks>
        [Category("Rows")]
        [Description("Occurs when a next row has been created and populated from within the FillWithData method.")]
        public event iGFillWithDataRowAddedEventHandler FillWithDataRowAdded;

        /// <summary>
        /// Raises the <see cref="FillWithDataRowAdded"/> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="iGFillWithDataRowAddedEventArgs"/> instance.
        /// </param>
        protected virtual void OnFillWithDataRowAdded(iGFillWithDataRowAddedEventArgs e)
        {
            if (FillWithDataRowAdded != null)
                FillWithDataRowAdded(this, e);
        }

        #endregion // FillWithData Events

        #endregion // FillWithData Methods


        #region Protected Virtual Painting Methods

        /// <summary>
        /// Handles the painting of the background for this control.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The custom background is used only at run time; the designer always gets the default
            // background.
            if (fDrawCustomBackground && !DesignMode)
                DoCustomDrawBackground(pevent.Graphics, pevent.ClipRectangle);
            else
                base.OnPaintBackground(pevent);
        }

        /// <summary>
        /// Handles the painting of the control area.
        /// </summary>
        /// <param name="e">
        /// A PaintEventArgs that contains information about the control to paint.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            int bw = GetEffectiveBorderWidth();
            int x = r.X + bw;
            int y = r.Y + bw;
            int w = r.Width - 2 * bw;
            int h = r.Height - 2 * bw;
            int colHdrHeight = GetHeaderAreaHeight();
            int footerRowHeight = GetFooterAreaHeight();
            // Only the cells area depends on fRedraw. Header, footer, border and scroll bars are
            // painted on every pass.
            if (fRedraw)
            {
                Graphics g = e.Graphics;
                // Cells height excludes header and footer: h = 300 with a 40 header and a 20
                // footer leaves 240.
                DrawCellsAndRowHdrs(g, x, y + colHdrHeight, w, h - colHdrHeight - footerRowHeight, e.ClipRectangle);
                DrawControlNameAtDesignTime(g);
            }
            // The footer sits directly above the horizontal scroll bar when that bar is shown.
            int footerBottom = y + h - footerRowHeight;
            if (fHScrollBar.Visible)
                footerBottom -= fHScrollBar.Height;
            DrawFooter(e.Graphics, x, footerBottom, w, footerRowHeight, e.ClipRectangle);
            DrawHeader(e.Graphics, x, y, w, e.ClipRectangle);
            DrawBorder(e.Graphics, r.X, r.Y, r.Width, r.Height);
            DrawScrollBars(e.Graphics);
            if (IsAutoScroll() && (fCursor != (Cursor)null))
                DrawAutoScrollBitmap(e.Graphics);
            if (fPostPaintEnabled)
                DoPostPaint(e.Graphics, e.ClipRectangle);

            // Once drawn, the watermark stays on for the control's lifetime, even if DesignMode
            // later reads false.
            bool markForDesigner = fWatermarkWasDrawn ? true : this.DesignMode;
            if (markForDesigner)
            {
                fWatermarkWasDrawn = true;
                // Font, format and text are created on first use and reused on every paint.
                if (fWatermarkFont == null)
                    fWatermarkFont = new Font("Tahoma", 7);
                if (fWatermarkStringFormat == null)
                {
                    fWatermarkStringFormat = new StringFormat();
                    fWatermarkStringFormat.Alignment = StringAlignment.Far;
                    fWatermarkStringFormat.LineAlignment = StringAlignment.Far;
                }
                if (fWatermarkText == null)
                {
                    fWatermarkText = string.Format("pelvoRia iGrid.NET {0}", typeof(iGrid).Assembly.GetName().Version);
                }
                // Far/Far alignment puts the text in the bottom-right corner of the cells area,
                // row headers excluded.
                Rectangle cellsArea = GetCellsAreaBoundsNoRowHdr();
                e.Graphics.TextRenderingHint = fTextRenderingHint;
                e.Graphics.DrawString(fWatermarkText, fWatermarkFont, SystemBrushes.ControlDark, cellsArea, fWatermarkStringFormat);
            }
            // Called last, so Paint handlers draw over the grid.
            base.OnPaint(e);
        }

        #endregion Protected Virtual Painting Methods


        #region Gestures

        /// <summary>
        /// Reads the gesture notify data from LParam; its location is in screen coordinates, hence
        /// PointToClient. Panning (single finger in both directions, with inertia and gutter) is
        /// requested only when the gesture starts over the cells area and is explicitly blocked
        /// elsewhere. One GESTURECONFIG entry is passed.
        /// </summary>
        private bool EnableGestures(ref Message m)
        {
            GESTURENOTIFYSTRUCT strGesture;
            strGesture = (GESTURENOTIFYSTRUCT)Marshal.PtrToStructure(m.LParam, typeof(GESTURENOTIFYSTRUCT));
            Point ptTarget = new Point((int)strGesture.ptsLocation.x, (int)strGesture.ptsLocation.y);
            Point ptClient = PointToClient(ptTarget);
            GESTURECONFIG gc = new GESTURECONFIG();
            int gcSize = Marshal.SizeOf(gc);
            gc.dwID = GID_PAN;
            const int panWant = GC_PAN | GC_PAN_WITH_SINGLE_FINGER_HORIZONTALLY | GC_PAN_WITH_SINGLE_FINGER_VERTICALLY | GC_PAN_WITH_INERTIA | GC_PAN_WITH_GUTTER;
            if (IsPointOverCellsArea(ptClient.X, ptClient.Y))
            {
                gc.dwWant = panWant;
                gc.dwBlock = 0;
            }
            else
            {
                gc.dwWant = 0;
                gc.dwBlock = panWant;
            }
            return SetGestureConfig(Handle, 0, 1, ref gc, gcSize);
        }

        /// <summary>
        /// On GF_BEGIN only the start point is stored. Each later message scrolls by the distance
        /// moved since the previous message and then makes the current point the new reference, so
        /// every step applies an increment, not the total since the start. Gestures other than pan
        /// are ignored but still reported as handled.
        /// </summary>
        private bool DecodeGesture(ref Message m)
        {
            GESTUREINFO gi;
            try
            {
                gi = new GESTUREINFO();
            }
            catch
            {
                return false;
            }
            gi.cbSize = Marshal.SizeOf(gi);
            bool bResult = GetGestureInfo(m.LParam, ref gi);
            if (!bResult)
                return false;
            switch (gi.dwID)
            {
                case GID_PAN:
                    if (gi.dwFlags == GF_BEGIN)
                    {
                        _ptFirst.X = (int)gi.ptsLocation.x;
                        _ptFirst.Y = (int)gi.ptsLocation.y;
                        _ptFirst = PointToClient(_ptFirst);
                    }
                    else
                    {
                        _ptSecond.X = (int)gi.ptsLocation.x;
                        _ptSecond.Y = (int)gi.ptsLocation.y;
                        _ptSecond = PointToClient(_ptSecond);
                        // The delta is subtracted so the content follows the finger. Dragging from
                        // Y = 100 to Y = 130 lowers the vertical scroll value by 30.
                        if (CanScrollVert())
                            SetVScrollBarValue(fVScrollBar.Value - (_ptSecond.Y - _ptFirst.Y), false);
                        if (CanScrollHorz())
                            SetHScrollBarValue(fHScrollBar.Value - (_ptSecond.X - _ptFirst.X), false);
                        _ptFirst = _ptSecond;
                    }
                    break;
            }
            return true;
        }

        #endregion // Gestures


        #region Span Private Methods

        /// <summary>
        /// Shrinks a merged area from oldSpanRows to spanRows rows. Every cell of the dropped rows,
        /// across the old width, becomes its own root again (map[j] = j). For rowIndex = 2,
        /// oldSpanRows = 4 and spanRows = 1, rows 3 to 5 are freed.
        /// </summary>
        private void Span__SplitRows(iGGridSection gridSection, int rowIndex, int colOrder, 
            int spanRows, int oldSpanRows, int oldSpanCols)
        {
            var map = Span__GetMapArray(gridSection);
            for (int r = rowIndex + spanRows; r < rowIndex + oldSpanRows; r++)
            {
                int r1 = r * fColCount;
                int c1 = colOrder + oldSpanCols - 1;
                while (c1 >= colOrder)
                {
                    int j = r1 + fColIdxFromOrd[c1];
                    map[j] = j;
                    c1--;
                }
            }
        }

        /// <summary>
        /// Shrinks a merged area from oldSpanCols to spanCols columns. Column orders colOrder +
        /// spanCols through colOrder + oldSpanCols - 1 become standalone over the old height.
        /// </summary>
        private void Span__SplitCols(iGGridSection gridSection, int rowIndex, int colOrder, 
            int spanCols, int oldSpanRows, int oldSpanCols)
        {
            var map = Span__GetMapArray(gridSection);
            for (int r = rowIndex + oldSpanRows - 1; r >= rowIndex; r--)
            {
                int r1 = r * fColCount;
                for (int c = colOrder + spanCols; c < colOrder + oldSpanCols; c++)
                {
                    int j = r1 + fColIdxFromOrd[c];
                    map[j] = j;
                }
            }
        }

        /// <summary>
        /// Extends a merged area downwards from oldSpanRows to spanRows rows by pointing the new
        /// cells at the area's root. Only the old width (oldSpanCols) is covered here; cells added
        /// by a width change are written by Span__MergeCols. For rowIndex = 2, oldSpanRows = 1 and
        /// spanRows = 3, rows 3 and 4 are written.
        /// </summary>
        private void Span__MergeRows(iGGridSection gridSection, int rowIndex, int colOrder, 
            int spanRows, int oldSpanRows, int oldSpanCols)
        {
            var map = Span__GetMapArray(gridSection);
            // The root is read through the map, so the cell at rowIndex and colOrder does not
            // itself have to be the root.
            int rootPtr = map[rowIndex * fColCount + fColIdxFromOrd[colOrder]];
            for (int r = rowIndex + oldSpanRows; r < rowIndex + spanRows; r++)
            {
                int i = r * fColCount;
                for (int c = colOrder + oldSpanCols - 1; c >= colOrder; c--)
                {
                    int j = i + fColIdxFromOrd[c];
                    map[j] = rootPtr;
                }
            }
        }

        /// <summary>
        /// Extends a merged area to the right from oldSpanCols to spanCols columns over its old
        /// height. Unlike Span__MergeRows, the root pointer is the flat index of the cell at
        /// rowIndex and colOrder, so that cell is expected to be the root. Columns are walked by
        /// order and translated to indexes because merging follows display order while the map is
        /// laid out by index.
        /// </summary>
        private void Span__MergeCols(iGGridSection gridSection, int rowIndex, int colOrder, 
            int spanCols, int oldSpanRows, int oldSpanCols)
        {
            var map = Span__GetMapArray(gridSection);
            int rootPtr = rowIndex * fColCount + fColIdxFromOrd[colOrder];
            for (int r = rowIndex + oldSpanRows - 1; r >= rowIndex; r--)
            {
                int i = r * fColCount;
                for (int c = colOrder + oldSpanCols; c < colOrder + spanCols; c++)
                {
                    int j = i + fColIdxFromOrd[c];
                    map[j] = rootPtr;
                }
            }
        }

        /// <summary>
        /// Counts the rows from rowIndex downwards that share the cell's root; the result is at
        /// least 1. It stops at the first row that points elsewhere, so it relies on merged areas
        /// being contiguous.
        /// </summary>
        private int Span__CalcSpanRowsFarInternal(iGGridSection gridSection, int rowIndex, int colOrder)
        {
            int c = fColIdxFromOrd[colOrder];
            var map = Span__GetMapArray(gridSection);
            int rc = Span__GetSectionRowCount(gridSection);
            int rootPtr = map[rowIndex * fColCount + c];
            int spanRows = 1;
            for (int r = rowIndex + 1; r < rc; r++)
            {
                if (map[r * fColCount + c] != rootPtr)
                    break;
                spanRows++;
            }
            return spanRows;
        }

        /// <summary>
        /// Same count going up towards row 0, including the starting row.
        /// </summary>
        private int Span__CalcSpanRowsNearInternal(iGGridSection gridSection, int rowIndex, int colOrder)
        {
            int c = fColIdxFromOrd[colOrder];
            var map = Span__GetMapArray(gridSection);
            int rootPtr = map[rowIndex * fColCount + c];
            int spanRows = 1;
            for (int r = rowIndex - 1; r >= 0; r--)
            {
                if (map[r * fColCount + c] != rootPtr)
                    break;
                spanRows++;
            }
            return spanRows;
        }

        /// <summary>
        /// Counts the columns, by display order, from colOrder towards order 0 that share the
        /// cell's root, including the starting column.
        /// </summary>
        private int Span__CalcSpanColsNearInternal(iGGridSection gridSection, int rowIndex, int colOrder)
        {
            var map = Span__GetMapArray(gridSection);
            int rootPtr = map[rowIndex * fColCount + fColIdxFromOrd[colOrder]];
            int spanCols = 1;
            for (int c = colOrder - 1; c >= 0; c--)
            {
                if (map[rowIndex * fColCount + fColIdxFromOrd[c]] != rootPtr)
                    break;
                spanCols++;
            }
            return spanCols;
        }

        /// <summary>
        /// Counts the columns, by display order, from colOrder to the last order that share the
        /// cell's root, including the starting column.
        /// </summary>
        private int Span__CalcSpanColsFarInternal(iGGridSection gridSection, int rowIndex, int colOrder)
        {
            var map = Span__GetMapArray(gridSection);
            int rootPtr = map[rowIndex * fColCount + fColIdxFromOrd[colOrder]];
            int spanCols = 1;
            for (int c = colOrder + 1; c < fColCount; c++)
            {
                if (map[rowIndex * fColCount + fColIdxFromOrd[c]] != rootPtr)
                    break;
                spanCols++;
            }
            return spanCols;
        }

        /// <summary>
        /// The near and far counts both include the starting cell, hence the -1. For example, near
        /// 2 and far 3 give 4 columns.
        /// </summary>
        private int Span__CalcSpanColsInternal(iGGridSection gridSection, int rowIndex, int colOrder)
        {
            return Span__CalcSpanColsNearInternal(gridSection, rowIndex, colOrder) +
                Span__CalcSpanColsFarInternal(gridSection, rowIndex, colOrder) - 1;
        }

        /// <summary>
        /// Each header or footer cell has a span map entry at row * fColCount + column index
        /// (index, not order). The entry holds the flat index of the root cell of the merged area
        /// the cell belongs to, and a root's entry points at itself. A cell is therefore a root
        /// exactly when its entry decodes back to its own row and column.
        /// </summary>
        private bool Span__IsRoot(iGGridSection gridSection, int rowIndex, int colOrder)
        {
            var map = Span__GetMapArray(gridSection);
            int c = fColIdxFromOrd[colOrder];
            int rootPtr = map[rowIndex * fColCount + c];
            // Decoding a pointer: with fColCount = 5, a root at row 2, column index 3 is stored as
            // 13. 13 % 5 = 3 gives the column and 13 / 5 = 2 gives the row.
            if (rootPtr % fColCount != c)
                return false;
            if (rootPtr / fColCount != rowIndex)
                return false;
            return true;
        }

        /// <summary>
        /// Only the border of the block is checked. It returns false if any cell just inside an
        /// edge shares its root with the neighbour just outside, meaning a merged area crosses the
        /// block boundary. Cells inside the block may be merged with each other. Edges on the
        /// section's outer border have no neighbour and are skipped.
        /// </summary>
        private bool Span__AreCellsStandalone(iGGridSection gridSection, int rowIndex, int colOrder, int rowCount, int colCount)
        {
            var map = Span__GetMapArray(gridSection);
            int totRowCount = Span__GetSectionRowCount(gridSection);
            int c;
            int r;

            // check top cells
            if (rowIndex > 0)
            {
                int r1 = rowIndex * fColCount;
                int r0 = r1 - fColCount;
                for (c = colOrder + colCount - 1; c >= colOrder; c--)
                {
                    int j = fColIdxFromOrd[c];
                    if (map[r0 + j] == map[r1 + j])
                        return false;
                }
            }

            // check bottom cells
            r = rowIndex + rowCount - 1;
            if (r < totRowCount - 1)
            {
                int r1 = r * fColCount;
                int r2 = r1 + fColCount;
                for (c = colOrder + colCount - 1; c >= colOrder; c--)
                {
                    int j = fColIdxFromOrd[c];
                    if (map[r2 + j] == map[r1 + j])
                        return false;
                }
            }

            // check left cells
            if (colOrder > 0)
            {
                int c1 = fColIdxFromOrd[colOrder];
                int c0 = fColIdxFromOrd[colOrder - 1];
                for (r = rowIndex + rowCount - 1; r >= rowIndex; r--)
                {
                    int i = r * fColCount;
                    if (map[i + c0] == map[i + c1])
                        return false;
                }
            }

            // check right cells
            c = colOrder + colCount - 1;
            if (c < fColCount - 1)
            {
                int c1 = fColIdxFromOrd[c];
                int c2 = fColIdxFromOrd[c + 1];
                for (r = rowIndex + rowCount - 1; r >= rowIndex; r--)
                {
                    int i = r * fColCount;
                    if (map[i + c2] == map[i + c1])
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Grows one cell's bounds to its whole merged area and moves rowIndex and colOrder to the
        /// area's first row and first column order. The horizontal pass runs first so the vertical
        /// pass gets the updated colOrder. Because a merged area is a rectangle, any of its columns
        /// gives the same row extent.
        /// </summary>
        private void Span__GetMergedCellBounds(iGGridSection gridSection, ref int rowIndex, out int rowCount, 
            ref int colOrder, out int colCount, ref int x, ref int y, ref int width, ref int height, bool rightToLeft)
        {
            colCount = 1;
            rowCount = 1;

            // expand in horz direction
            Span__GetMergedCellBoundsHorz(gridSection, rowIndex, ref colOrder, ref colCount, ref x, ref width, rightToLeft);

            // expand in vert direction
            Span__GetMergedCellBoundsVert(gridSection, ref rowIndex, ref rowCount, colOrder, ref y, ref height);
        }

        /// <summary>
        /// Hidden columns inside the area still count in colCount but add no width. In
        /// left-to-right layout, near columns move x left and far columns only widen; in
        /// right-to-left it is the other way round.
        /// </summary>
        private void Span__GetMergedCellBoundsHorz(iGGridSection gridSection, int rowIndex, ref int colOrder,
            ref int colCount, ref int x, ref int width, bool rightToLeft)
        {
            int cOrd1 = colOrder;
            var map = Span__GetMapArray(gridSection);
            int newX;
            int r1 = rowIndex * fColCount;
            int rootPtr = map[rowIndex * fColCount + fColIdxFromOrd[colOrder]];

            // get near cells
            for (int c = colOrder - 1; c >= 0; c--)
            {
                int j = fColIdxFromOrd[c];
                if (map[r1 + j] != rootPtr)
                    break;
                iGColData colData = fColDatas[j];
                if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, j))
                {
                    newX = colData.Width;
                    if (!rightToLeft)
                        x -= newX;
                    width += newX;
                }
                colCount++;
                colOrder--;
            }

            // get far cells
            for (int c = cOrd1 + 1; c < fColCount; c++)
            {
                int j = fColIdxFromOrd[c];
                if (map[r1 + j] != rootPtr)
                    break;
                iGColData colData = fColDatas[j];
                if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, j))
                {
                    newX = colData.Width;
                    if (rightToLeft)
                        x -= newX;
                    width += newX;
                }
                colCount++;
            }

            // The group level indent is added only when the area was extended to the near side and
            // covers the first visible column. When colOrder did not move, this width is not added
            // here.
            if (colOrder < cOrd1 && Span__IsCellInFirstVisibleCol(gridSection, rowIndex, colOrder))
            {
                newX = GetGroupLevelsExtraWidth();
                if (rightToLeft)
                    width += newX;
                else
                {
                    x -= newX;
                    width += newX;
                }
            }
        }

        /// <summary>
        /// The arithmetic treats header rows with higher indexes as lying above lower ones, so far
        /// header rows move y up while near ones only add height. Footer rows run top to bottom, so
        /// near footer rows move y up. Hidden rows count in rowCount but add no height.
        /// </summary>
        private void Span__GetMergedCellBoundsVert(iGGridSection gridSection, ref int rowIndex,
            ref int rowCount, int colOrder, ref int y, ref int height)
        {
            int rIdx1 = rowIndex;
            var map = Span__GetMapArray(gridSection);
            int rc = Span__GetSectionRowCount(gridSection);
            int rootPtr = map[rowIndex * fColCount + fColIdxFromOrd[colOrder]];
            int c = fColIdxFromOrd[colOrder];

            iGHdrRowData hRowData;
            iGFooterRowData fRowData;

            // get near row cells
            for (int r = rowIndex - 1; r >= 0; r--)
            {
                if (map[r * fColCount + c] != rootPtr)
                    break;
                switch (gridSection)
                {
                    case iGGridSection.Header:
                        hRowData = fHeaderRows[r];
                        if (hRowData.Visible)
                            height += hRowData.Height;
                        break;
                    case iGGridSection.Footer:
                        fRowData = fFooterRows[r];
                        if (fRowData.Visible)
                        {
                            y -= fRowData.Height;
                            height += fRowData.Height;
                        }
                        break;
                }
                rowCount++;
                rowIndex--;
            }

            // get far rows
            for (int r = rIdx1 + 1; r < rc; r++)
            {
                if (map[r * fColCount + c] != rootPtr)
                    break;
                switch (gridSection)
                {
                    case iGGridSection.Header:
                        hRowData = fHeaderRows[r];
                        if (hRowData.Visible)
                        {
                            y -= hRowData.Height;
                            height += hRowData.Height;
                        }
                        break;
                    case iGGridSection.Footer:
                        fRowData = fFooterRows[r];
                        if (fRowData.Visible)
                            height += fRowData.Height;
                        break;
                }
                rowCount++;
            }
        }

        /// <summary>
        /// True when the first visible column order lies within the merged area's column range. For
        /// colOrder = 4 with near = 2 and far = 3, the range is orders 3 to 6.
        /// </summary>
        private bool Span__IsCellInFirstVisibleCol(iGGridSection gridSection, int rowIndex, int colOrder)
        {
            int spanColsNear = this.Span__CalcSpanColsNearInternal(gridSection, rowIndex, colOrder);
            int spanColsFar = this.Span__CalcSpanColsFarInternal(gridSection, rowIndex, colOrder);
            int firstCol = this.GetFirstVisibleColOrder();
            if (colOrder - spanColsNear + 1 > firstCol || firstCol > colOrder + spanColsFar - 1)
                return false;
            return true;
        }

        #endregion // Span Methods

    }
}
