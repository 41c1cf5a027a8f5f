using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.Acquisition
{
    /// <summary>
    /// The calls an LC driver makes to store the data of its devices in a .D folder: Open the
    /// folder, then per device Start, Add data, End; Close at the end.
    /// </summary>
    [Guid("5C0B0C62-7A51-4B7E-9C55-3B1F3D2A6E41")]
    [ComVisible(true)]
    public interface ILCDataWriter
    {
        void Open(string DataFileName);
        void StartDevice(string DeviceName, string ModelNumber, int OrdinalNumber, string SerialNumber, int DeviceTypeID);
        void StartRCDevice(string DeviceName, string ModelNumber, int OrdinalNumber, string SerialNumber);
        void AddChromatogram(string Name, string Description, double XStart, double XDelta, string YAxisLabel, double[] YArray);
        void AddSignal(string Name, string Description, double XStart, double XDelta, string YAxisLabel, double[] YArray);
        void AddSpectrum(double ScanTime, double SamplingPeriod, double XStart, double[] YArray);
        void SetDeviceVendor(int Vendor);
        void SetDriverVersion(string DriverVersion);
        void SetFirmwareVersion(string FirmwareVersion);
        void EndDevice();
        void EndRCDevice();
        void EndRCSpectraDevice();
        void Close();
    }
}
