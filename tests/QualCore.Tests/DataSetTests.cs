using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis;
using Moq;
using Xunit;

namespace QualCore.Tests
{
    /// <summary>A result table turned into a DataSet the way the result views do.</summary>
    public class DataSetTests
    {
        /// <summary>
        /// All four accessors read the same dictionary, so asking for an attribute other than ID,
        /// Height or CompoundName throws KeyNotFoundException. HasValue is false only where the
        /// stored value is null.
        /// </summary>
        private static IResultAttributes Row(int id, double height, string name)
        {
            var values = new Dictionary<ResultAttribute, object>
            {
                { ResultAttribute.ID, id }, { ResultAttribute.Height, height }, { ResultAttribute.CompoundName, name },
            };
            var row = new Mock<IResultAttributes>();
            row.Setup(r => r.HasValue(It.IsAny<ResultAttribute>())).Returns((ResultAttribute a) => values[a] != null);
            row.Setup(r => r.Value(It.IsAny<ResultAttribute>())).Returns((ResultAttribute a) => values[a]);
            row.Setup(r => r.RoundedValue(It.IsAny<ResultAttribute>())).Returns((ResultAttribute a) => values[a]);
            row.Setup(r => r.ValueString(It.IsAny<ResultAttribute>())).Returns((ResultAttribute a) => Convert.ToString(values[a]));
            return row.Object;
        }

        [Fact]
        public void FlatTable_BecomesOneDataTableWithTypedColumnsAndRows()
        {
            var types = new Dictionary<ResultAttribute, Type>
            {
                { ResultAttribute.ID, typeof(int) }, { ResultAttribute.Height, typeof(double) }, { ResultAttribute.CompoundName, typeof(string) },
            };
            var columns = new Mock<IResultAttributeDefinitions>();
            columns.SetupGet(c => c.SupportedAttributes).Returns(new[] { ResultAttribute.ID, ResultAttribute.Height, ResultAttribute.CompoundName });
            columns.Setup(c => c.SuitableForTable(It.IsAny<ResultAttribute>())).Returns(true);
            columns.Setup(c => c.Type(It.IsAny<ResultAttribute>())).Returns((ResultAttribute a) => types[a]);
            // The "!" suffix makes the caption differ from the column name, so the caption
            // assertion proves it comes from AbbreviatedName.
            columns.Setup(c => c.AbbreviatedName(It.IsAny<ResultAttribute>())).Returns((ResultAttribute a) => a + "!");
            var table = new Mock<ITableDefinition>();
            table.SetupGet(t => t.TableName).Returns("Peaks");
            table.SetupGet(t => t.KeyAttribute).Returns(ResultAttribute.ID);
            table.SetupGet(t => t.ColumnDefinitions).Returns(columns.Object);
            table.SetupGet(t => t.RowValues).Returns(new List<IResultAttributes> { Row(1, 250.5, "a"), Row(2, 99.0, "b") });

            DataSet ds = CoreUtilities.CreateDataSet("Results", table.Object);

            // The table takes its name from TableName, and each column takes the attribute's own
            // name, such as "Height".
            DataTable peaks = ds.Tables["Peaks"];
            Assert.Equal(2, peaks.Rows.Count);
            Assert.Equal(typeof(double), peaks.Columns["Height"].DataType);
            Assert.Equal("Height!", peaks.Columns["Height"].Caption);
            Assert.Equal(99.0, peaks.Rows[1]["Height"]);
            Assert.Equal("a", peaks.Rows[0]["CompoundName"]);
            // KeyAttribute ID becomes the single-column primary key.
            Assert.Equal(new[] { peaks.Columns["ID"] }, peaks.PrimaryKey);
        }
    }
}
