// Stands in for the data-system raw-data reader's chromatogram (BaseDataAccess BDAChromData): the points of a
// chromatogram read from a data file, what it is and which device gave it.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class BDAChromData : IBDAChromData, ILwXyData
    {
        public BDAChromData()
        {
            XArray = new double[0];
            YArray = new float[0];
        }

        public BDAChromData(double[] x, float[] y) : this()
        {
            XArray = x;
            YArray = y;
        }

        public double[] XArray { get; set; }
        public float[] YArray { get; set; }
        public ChromType ChromatogramType { get; set; }
        public DeviceType DeviceType { get; set; }
        public string DeviceName { get; set; }
        public int OrdinalNumber { get; set; }
        public string SignalName { get; set; }
        public string SignalDescription { get; set; }
        public bool IsCycleSummed { get; set; }
        public bool MzRegionsWereExcluded { get; set; }
        public bool IsICPData { get; set; }
        public IRange[] MeasuredMassRange { get; set; }
        public IBDAChromFilter ChromFilter { get; set; }
        public MSOverallScanRecordInfo MSOverallScanRecordInformation { get; set; }
        public bool IsChromatogram { get { return true; } }
        public int DeviceIDInfo { get; set; }
        public BDARangeCollection MeasuredMassRangeInfo { get; set; }
        public XSpecificData XSpecificData { get; set; }
        public DataUnit XUnit { get; set; } = DataUnit.Unknown;
        public DataValueType XValueType { get; set; } = DataValueType.Unknown;
        public DataUnit YUnit { get; set; } = DataUnit.Unknown;
        public DataValueType YValueType { get; set; } = DataValueType.Unknown;

        /// <summary>Hands out the X axis as the file holds it (Unknown when it does not say).</summary>
        public void GetXAxisInfo(ref DataUnit unit, ref DataValueType valueType)
        {
            unit = XUnit;
            valueType = XValueType;
        }

        /// <summary>Hands out the Y axis; an unknown unit or type, and the label, stay the caller's.</summary>
        public void GetYAxisInfo(ref DataUnit unit, ref DataValueType valueType, ref string label)
        {
            if (YUnit != DataUnit.Unknown) unit = YUnit;
            if (YValueType != DataValueType.Unknown) valueType = YValueType;
        }
    }
}
