// Stands in for the BaseDataAccess raw-data reader's spectrum (shared BaseCommon assembly): the points of one
// spectrum read from a data file with what the file says about them. The reader fills it; members are
// those the callers use.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class BDASpecData : IBDASpecData2
    {
        public BDASpecData()
        {
            XArray = new double[0];
            YArray = new float[0];
            XUnit = DataUnit.Unknown;
            XValueType = DataValueType.Unknown;
            YUnit = DataUnit.Unknown;
            YValueType = DataValueType.Unknown;
            IsNullMSSpectrumFormat = true;
        }

        public double AbundanceLimit { get; set; }
        public string DeviceName { get; set; }
        public DeviceType DeviceType { get; set; }
        public int DeviceIDInfo { get; set; }
        public int OrdinalNumber { get; set; }
        public IBDASpecFilter SpecFilter { get; set; }
        public WtcCalibration Calibration { get; set; }
        public Agilent.MassSpectrometry.ITofCal TofCalibration { get { return Calibration; } }
        public int TotalDataPoints { get { return YArray == null ? 0 : YArray.Length; } }
        public double[] XArray { get; set; }
        public float[] YArray { get; set; }
        public IRange[] AcquiredTimeRange { get; set; }
        /// <summary>The stored X values before any expansion (UV wavelengths).</summary>
        public double[] XArrayNotExpanded { get; set; }
        public int NominalMassResolution { get; set; }

        public IRange MeasuredMassRange { get { return MeasuredMassRangeInfo; } }
        public IRange MeasuredMassRangeInfo { get; set; }
        public IRange OverallAcqTimeRangeInfo { get; set; }
        public BDARangeCollection AcquiredTimeRangesInfo { get; set; }
        public int FilteredScanCountInfo { get; set; }
        public SpecType SpectrumTypeInfo { get; set; }
        public MSStorageMode StorageMode { get; set; }
        public bool IsNullMSSpectrumFormat { get; set; }
        public XSamplingType FileXSamplingType { get; set; }
        public XSamplingType MSSpectrumFormatXSamplingType { get; set; }
        public MSOverallScanRecordInfo MSOverallScanRecordInformation { get; set; }
        public List<double> SelectedIonsInfo { get; set; }
        public XSpecificData XSpecificData { get; set; }

        public DataUnit XUnit { get; set; }
        public DataValueType XValueType { get; set; }
        public DataUnit YUnit { get; set; }
        public DataValueType YValueType { get; set; }

        /// <summary>Hands out the X axis unit and value type; an unknown one leaves the caller's default.</summary>
        public void GetXAxisInfo(ref DataUnit unit, ref DataValueType valueType)
        {
            if (XUnit != DataUnit.Unknown) unit = XUnit;
            if (XValueType != DataValueType.Unknown) valueType = XValueType;
        }

        /// <summary>Hands out the Y axis unit and value type; an unknown one leaves the caller's default.</summary>
        public void GetYAxisInfo(ref DataUnit unit, ref DataValueType valueType)
        {
            if (YUnit != DataUnit.Unknown) unit = YUnit;
            if (YValueType != DataValueType.Unknown) valueType = YValueType;
        }
    }
}
