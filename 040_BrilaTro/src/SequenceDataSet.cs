/*
 * Gives the sequence file a typed view. The constructor adds one SequenceDataTable whose string
 * columns come from ColumnNames, and the table's overrides make every row it builds a SequenceRow.
 * Those rows can then be cast safely and read through the indexer, the enumerator and the row
 * properties. A cell holding DBNull reads as null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace BrilaTro
{
    /// <summary>
    /// The acquisition's AcqData/sequence.xml: one Sequence row per sample line of the sequence,
    /// read with DataSet.ReadXml. Only the columns DataFileInfo uses are declared.
    /// </summary>
    public class SequenceDataSet : DataSet
    {
        public SequenceDataSet()
        {
            DataSetName = "SequenceDataSet";
            // Sequence is get-only, so it can be set only in this constructor. The same instance
            // is added to Tables, so Sequence and Tables["Sequence"] are one table.
            Tables.Add(Sequence = new SequenceDataTable());
        }

        public SequenceDataTable Sequence { get; }

        public class SequenceDataTable : DataTable, IEnumerable<SequenceRow>
        {
            /// <summary>
            /// Columns are added in this order and all are typed string. Row properties read a
            /// column by its name, so a name used in SequenceRow must appear here, or
            /// DataRow.IsNull throws for the unknown column.
            /// </summary>
            internal static readonly string[] ColumnNames =
            {
                "SampleInformation", "Comment", "AcqMethodFileName", "AcqMethodPathName", "SampleType",
                "UserDefined", "UserDefined1", "UserDefined2", "UserDefined3", "UserDefined4", "UserDefined5",
                "UserDefined6", "UserDefined7", "UserDefined8", "UserDefined9",
                "SamplePosition", "Vial", "PlatePosition", "RackCode", "PlateCode", "ExpectedBarcode"
            };

            public SequenceDataTable() : base("Sequence")
            {
                foreach (var column in ColumnNames)
                    Columns.Add(column, typeof(string));
            }

            /// <summary>
            /// DataTable.Clone and Copy build the new table through CreateInstance; without this
            /// override a copy would be a plain DataTable whose rows fail the SequenceRow cast.
            /// </summary>
            protected override DataTable CreateInstance() => new SequenceDataTable();

            protected override System.Type GetRowType() => typeof(SequenceRow);

            /// <summary>
            /// DataTable creates each row through NewRowFromBuilder, both in NewRow and while
            /// loading data, so every row in Rows is a SequenceRow and the casts below hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SequenceRow(builder);

            public SequenceRow this[int index] => (SequenceRow)Rows[index];

            public IEnumerator<SequenceRow> GetEnumerator()
            {
                foreach (DataRow row in Rows)
                    yield return (SequenceRow)row;
            }

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        public class SequenceRow : DataRow
        {
            internal SequenceRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// IsNull is checked first because casting a DBNull cell to string throws. The cast
            /// itself holds because every declared column is typed string.
            /// </summary>
            string Get(string column) => IsNull(column) ? null : (string)this[column];

            public string SampleInformation => Get("SampleInformation");
            public string Comment => Get("Comment");
            public string AcqMethodFileName => Get("AcqMethodFileName");
            public string AcqMethodPathName => Get("AcqMethodPathName");
            public string SampleType => Get("SampleType");
            public string UserDefined => Get("UserDefined");
            public string UserDefined1 => Get("UserDefined1");
            public string UserDefined2 => Get("UserDefined2");
            public string UserDefined3 => Get("UserDefined3");
            public string UserDefined4 => Get("UserDefined4");
            public string UserDefined5 => Get("UserDefined5");
            public string UserDefined6 => Get("UserDefined6");
            public string UserDefined7 => Get("UserDefined7");
            public string UserDefined8 => Get("UserDefined8");
            public string UserDefined9 => Get("UserDefined9");
            public string SamplePosition => Get("SamplePosition");
            public string Vial => Get("Vial");
            public string PlatePosition => Get("PlatePosition");
            public string RackCode => Get("RackCode");
            public string PlateCode => Get("PlateCode");
            public string ExpectedBarcode => Get("ExpectedBarcode");
        }
    }
}
