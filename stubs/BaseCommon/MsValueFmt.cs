// Stands in for the data-system point value format (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class MsValueFmt : IMsValueFmt, IMsValueFmtInternal
    {
        public MsValueFmt()
        {
            ScaleFactor = 1.0;
            DataType = DataFileValueDataType.DFVT_DOUBLE;
            StorageScheme = PointValueStorageScheme.PSS_ArrayOfXyValues;
        }

        public short ID { get; set; }
        public DataValueType ValueType { get; set; }
        public double ScaleFactor { get; set; }
        public DataFileValueDataType DataType { get; set; }
        public PointValueStorageScheme StorageScheme { get; set; }
        public DataFileValueDataType FileValueDataType { get { return DataType; } }
    }
}
