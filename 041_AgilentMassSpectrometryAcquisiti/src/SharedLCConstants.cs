/*
 * Ties LC device kinds to the data-system DeviceType numbers kept in Devices.xml, gives the
 * drivers' own device ids a fixed numbering, and holds the device name strings used by RC drivers
 * and by the device store XML. Several LC kinds fold into one DeviceType value, so the mapping
 * runs one way only.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.Acquisition
{
    /// <summary>
    /// Device type stored in Devices.xml for an LC device; the values are those of the data-system
    /// DeviceType, which the readers of Devices.xml use.
    /// </summary>
    internal enum LCDeviceType
    {
        /// <summary>
        /// The member that carries the enum's own name stands for Unknown. The initializers spell
        /// out the full namespace because a bare DeviceType inside this enum would resolve to that
        /// member.
        /// </summary>
        DeviceType = Agilent.MassSpectrometry.DataAnalysis.DeviceType.Unknown,
        eAutoSampler = Agilent.MassSpectrometry.DataAnalysis.DeviceType.ALS,
        eHiPALS = Agilent.MassSpectrometry.DataAnalysis.DeviceType.WellPlateSampler,
        eMicroAS = Agilent.MassSpectrometry.DataAnalysis.DeviceType.MicroWellPlateSampler,
        eCCIT = Agilent.MassSpectrometry.DataAnalysis.DeviceType.CTC,
        eIsoPump = Agilent.MassSpectrometry.DataAnalysis.DeviceType.IsocraticPump,
        eBinPump = Agilent.MassSpectrometry.DataAnalysis.DeviceType.BinaryPump,
        eQuatPump = Agilent.MassSpectrometry.DataAnalysis.DeviceType.QuaternaryPump,
        /// <summary>
        /// Capillary, PMPS and low-flow pumps share the CapillaryPump number, so a stored value
        /// cannot tell them apart, and Enum.ToString on it may return any of the three names.
        /// </summary>
        eCapPump = Agilent.MassSpectrometry.DataAnalysis.DeviceType.CapillaryPump,
        ePMPS = Agilent.MassSpectrometry.DataAnalysis.DeviceType.CapillaryPump,
        eLowflowPump = Agilent.MassSpectrometry.DataAnalysis.DeviceType.CapillaryPump,
        eNanoPump = Agilent.MassSpectrometry.DataAnalysis.DeviceType.NanoPump,
        eChipCube = Agilent.MassSpectrometry.DataAnalysis.DeviceType.ChipCube,
        /// <summary>
        /// FlexCube is stored as ChipCube, so it loses its identity in the same one-way way as the
        /// pumps above.
        /// </summary>
        eFlexCube = Agilent.MassSpectrometry.DataAnalysis.DeviceType.ChipCube,
        eValve = Agilent.MassSpectrometry.DataAnalysis.DeviceType.CANValves,
        eTCC = Agilent.MassSpectrometry.DataAnalysis.DeviceType.ThermostattedColumnCompartment,
        eDAD = Agilent.MassSpectrometry.DataAnalysis.DeviceType.DiodeArrayDetector,
        eVWD = Agilent.MassSpectrometry.DataAnalysis.DeviceType.VariableWavelengthDetector,
        eMWD = Agilent.MassSpectrometry.DataAnalysis.DeviceType.MultiWavelengthDetector,
        eRID = Agilent.MassSpectrometry.DataAnalysis.DeviceType.RefractiveIndexDetector,
        eFLD = Agilent.MassSpectrometry.DataAnalysis.DeviceType.FluorescenceDetector,
        eCzeInstrument = Agilent.MassSpectrometry.DataAnalysis.DeviceType.Mixed,
        eUIB = Agilent.MassSpectrometry.DataAnalysis.DeviceType.AnalogDigitalConverter,
    }

    /// <summary>
    /// Type ids the LC drivers pass to StartDevice. They lie above the DeviceType values, so a caller
    /// may pass a DeviceType value as it is.
    /// </summary>
    internal enum DeviceGUID
    {
        /// <summary>
        /// Later members count up from here in declaration order: GUID_HIP_ALS is 1002, GUID_PMPS
        /// is 1009 and GUID_RID is 1017. Inserting or reordering a member shifts every id after it.
        /// </summary>
        GUID_ALS_S = 1001,
        GUID_HIP_ALS,
        GUID_MicroHip_ALS,
        GUID_CCIT,
        GUID_IsoPump,
        GUID_BinPump,
        GUID_QuatPump,
        GUID_CapPump,
        GUID_PMPS,
        GUID_NanoPump,
        GUID_ChipCube,
        GUID_Valve,
        GUID_TCC,
        GUID_DAD,
        GUID_VWD,
        GUID_MWD,
        GUID_RID,
    }

    /// <summary>
    /// Device names of the rapid-control (RC) drivers.
    /// </summary>
    internal static class RCDeviceName
    {
        /// <summary>
        /// Some kinds are spelled differently here than in the store XML names below. For example,
        /// the diode array is CEDAD here and DAD there.
        /// </summary>
        public const string CE = "CE";
        public const string MICRO_HIP_ALS = "MicroHiPALS";
        public const string MICRO_VALVE = "MicroValve";
        public const string ISO_PUMP = "IsoPump";
        public const string BIN_PUMP = "BinPump";
        public const string QUAT_PUMP = "QuatPump";
        public const string LOWFLOW_PUMP = "LowFlowPump";
        public const string NANO_PUMP = "NanoPump";
        public const string CHIPCUBE = "ChipCube";
        public const string TCC = "TCC";
        public const string CEDAD = "CEDAD";
        public const string VWD = "VWD";
        public const string UIB = "UIB";
    }

    /// <summary>
    /// Device names as the device store XML writes them.
    /// </summary>
    internal static class DeviceNamesInDeviceStoreXML
    {
        /// <summary>
        /// HiPALS and Valve appear here without the Micro prefix that their RC names carry.
        /// </summary>
        public const string ALS = "ALS";
        public const string HIP_ALS = "HiPALS";
        public const string VALVE = "Valve";
        public const string DAD = "DAD";
        public const string MWD = "MWD";
        public const string FLD = "FLD";
        public const string FLEXCUBE = "FlexCube";
    }
}
