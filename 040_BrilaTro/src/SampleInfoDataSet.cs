using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace BrilaTro
{
    /// <summary>
    /// The acquisition's AcqData/sample_info.xml: a SampleInfo element holding one Field element per
    /// sample property (Name, DisplayName, Value, DataType, Units, FieldType, Overridden).
    /// The properties look a field up by its name (or display name).
    /// </summary>
    public class SampleInfoDataSet : DataSet
    {
        public SampleInfoDataSet()
        {
            DataSetName = "SampleInfo";
            var field = Tables.Add("Field");
            foreach (var column in new[] { "Name", "DisplayName", "Value", "DataType", "Units", "FieldType", "Overridden" })
                field.Columns.Add(column, typeof(string));
        }

        DataTable Field => Tables["Field"];

        /// <summary>The value of the first field whose name or display name is one of names (spaces ignored); null when absent.</summary>
        public string GetValue(params string[] names)
        {
            string Plain(object o) => $"{o}".Replace(" ", "");
            var row = Field.Rows.Cast<DataRow>().FirstOrDefault(r =>
                names.Any(n => string.Equals(Plain(r["Name"]), Plain(n), StringComparison.OrdinalIgnoreCase)
                            || string.Equals(Plain(r["DisplayName"]), Plain(n), StringComparison.OrdinalIgnoreCase)));
            return row == null || row.IsNull("Value") ? null : (string)row["Value"];
        }

        public string SampleName => GetValue("Sample Name");
        public string Comment => GetValue("Comment");
        public string OperatorName => GetValue("Operator Name", "Operator");
        public string InstrumentName => GetValue("Instrument Name", "Instrument");
        public string Barcode => GetValue("Barcode");
        public string ExpectedBarcode => GetValue("Expected Barcode");
        public string SamplePosition => GetValue("Sample Position");
        public string Method => GetValue("Acq Method", "Method");
        public string RackPosition => GetValue("Rack Position");
        public string PlatePosition => GetValue("Plate Position");
        public string RackCode => GetValue("Rack Code");
        public string PlateCode => GetValue("Plate Code");

        public bool TryGetAcqTime(out DateTime acqTime) =>
            DateTime.TryParse(GetValue("AcqTime", "Acquired Time", "AcquiredTime"), CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out acqTime);

        public bool TryGetSampleAmount(out double amount) => TryGetDouble(out amount, "Sample Amount");

        public bool TryGetDilution(out double dilution) => TryGetDouble(out dilution, "Dilution");

        bool TryGetDouble(out double value, params string[] names) =>
            double.TryParse(GetValue(names), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}
