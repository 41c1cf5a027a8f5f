namespace Agilent.MassSpectrometry.Acquisition
{
    /// <summary>
    /// Kinds of data a device stored; flags, kept in the StoredDataType of Devices.xml.
    /// </summary>
    internal enum LCDataType
    {
        eNone = 0,
        eChromatogram = 1,
        eSignal = 2,
        eSpectrum = 4,
    }

    /// <summary>
    /// Maker of a device, kept in the Vendor of Devices.xml.
    /// </summary>
    internal enum VENDOR_ID
    {
        VENDOR_ID_AGILENT = 1,
    }
}
