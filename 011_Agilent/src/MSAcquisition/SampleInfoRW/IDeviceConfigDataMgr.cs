using System;

using System.Runtime.InteropServices;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    //
    // Interface: IDeviceConfigDataMgr
    //
    // This interface enables managing device configuration information.
    //
    // ComVisible - This interface is COM visible
    // Guid - Unique identifier for this interface
    //

    [ComVisible(true),
    GuidAttribute("5567B71C-89B2-4b6c-9CFD-B14F07E81B0F")]
    public interface IDeviceConfigDataMgr
    {
        //
        // ReadDeviceConfig
        //
        // Read the device config information out of the specified file.
        //
        // dataFilePath - Path to the file to read from
        //
        void ReadDeviceConfig(string dataFilePath);


        //
        // WriteDeviceConfig
        //
        // Write the device config information to the specified file.
        //
        // dataFilePath - Path to the file to write to
        //

        void WriteDeviceConfig(string dataFilePath);
    }
}
