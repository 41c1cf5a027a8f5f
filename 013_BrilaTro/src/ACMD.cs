using System;
using System.Data;

namespace BrilaTro
{
    /// <summary>
    /// The typed DataSet of a .dx archive's injection.acmd: its Signal rows (trace id of the signal
    /// file in the archive, channel, device, description, whether it can be integrated). Written from
    /// DxDataAccess' use of it; ReadXml fills Signal from the Signal elements under the root.
    /// </summary>
    public class ACMD : DataSet
    {
        public ACMD()
        {
            DataSetName = "ACMD";
            Tables.Add(Signal = new SignalDataTable());
        }

        public SignalDataTable Signal { get; }

        public class SignalDataTable : NewDataSet.TypedTable<SignalRow>
        {
            public SignalDataTable() : base("Signal")
            {
                foreach (var name in new[] { "TraceId", "ChannelName", "DeviceName", "Description" })
                    Column(name, typeof(string));
                Column("IsIntegrable", typeof(bool));
            }
        }

        public class SignalRow : DataRow
        {
            public SignalRow(DataRowBuilder builder) : base(builder) { }

            public string TraceId => this["TraceId"] as string ?? "";
            public string ChannelName => this["ChannelName"] as string;
            public string DeviceName => this["DeviceName"] as string;
            public string Description => this["Description"] as string;
            /// <summary>False when the element is missing.</summary>
            public bool IsIntegrable => this["IsIntegrable"] is bool b && b;
        }
    }
}
