// Stands in for the BaseDataAccess raw-data reader type IBDAFileInformation (shared BaseCommon assembly); members are those the callers use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDAFileInformation
    {
        string DataFileName { get; }
        IBDAMSScanFileInformation MSScanFileInformation { get; }
        SeparationTechnique SeparationTechnique { get; }
        MeasurementType MeasurementType { get; }
        IBDAFileInformation Clone();
        bool IsMSDataPresent();
        bool IsNonMSDataPresent();
        string GetDeviceName(DeviceType deviceType);
        System.Data.DataTable GetDeviceTable(StoredDataType desiredType);
        System.Data.DataTable GetSignalTable(string deviceNameOrdinalNumber, StoredDataType desiredType);
    }
}
