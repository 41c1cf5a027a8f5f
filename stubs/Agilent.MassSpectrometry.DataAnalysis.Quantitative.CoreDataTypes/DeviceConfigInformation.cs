// Stands in for the data-system typed DataSet of a sample's AcqData/DeviceConfigInfo.xml: devices, each with its
// configuration parameters (ResourceID, Value), nested as in the file.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Data;
    using System.Linq;

    public class DeviceConfigInformation : DataSet
    {
        public DeviceConfigInformation()
        {
            DataSetName = "DeviceConfigInformation";
            Device = new DeviceDataTable();
            Parameter = new ParameterDataTable();
            Tables.Add(Device);
            Tables.Add(Parameter);
            DataRelation rel = new DataRelation("Device_Parameter", Device.Device_IdColumn, Parameter.Device_IdColumn);
            rel.Nested = true;
            Relations.Add(rel);
        }

        public DeviceDataTable Device { get; private set; }

        public ParameterDataTable Parameter { get; private set; }

        public class DeviceDataTable : DataTable
        {
            internal DeviceDataTable() : base("Device")
            {
                Device_IdColumn = Columns.Add("Device_Id", typeof(int));
                Device_IdColumn.AutoIncrement = true;
                Device_IdColumn.ColumnMapping = MappingType.Hidden;
                Columns.Add("DeviceID", typeof(string));
                Columns.Add("Name", typeof(string));
                Columns.Add("DisplayName", typeof(string));
                Columns.Add("DeviceType", typeof(string));
                PrimaryKey = new[] { Device_IdColumn };
            }

            public DataColumn Device_IdColumn { get; private set; }

            protected override Type GetRowType() { return typeof(DeviceRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DeviceRow(builder); }
        }

        public class ParameterDataTable : DataTable
        {
            internal ParameterDataTable() : base("Parameter")
            {
                Columns.Add("ResourceID", typeof(string));
                Columns.Add("Value", typeof(string));
                Device_IdColumn = Columns.Add("Device_Id", typeof(int));
                Device_IdColumn.ColumnMapping = MappingType.Hidden;
            }

            public DataColumn Device_IdColumn { get; private set; }

            protected override Type GetRowType() { return typeof(ParameterRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterRow(builder); }
        }

        public class DeviceRow : DataRow
        {
            internal DeviceRow(DataRowBuilder builder) : base(builder) { }

            public ParameterRow[] GetParameterRows()
            {
                return GetChildRows("Device_Parameter").Cast<ParameterRow>().ToArray();
            }
        }

        public class ParameterRow : DataRow
        {
            internal ParameterRow(DataRowBuilder builder) : base(builder) { }

            public string ResourceID { get { return this["ResourceID"] as string; } set { this["ResourceID"] = value; } }

            public string Value { get { return this["Value"] as string; } set { this["Value"] = value; } }
        }
    }
}
