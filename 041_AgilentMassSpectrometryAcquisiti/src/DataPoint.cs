/*
 * Describes one kind of recorded data point and one device, as plain holders of values. DataPoint
 * keeps an ID, a type, a data type, a storage scheme, a Y-axis label and a scale factor, and
 * writes them as a binary record through a BinaryWriter that the caller supplies. DeviceInfo holds
 * a device's identity and settings. DevicesManager builds DeviceInfo objects, keys them by name
 * and ordinal number, and later merges new stored data type flags and a vendor ID into them
 * through the setters.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry.LCMSAcquisition;
namespace Agilent.MassSpectrometry.Acquisition
{
    using TraceMe = Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe;
    #region Internal classes
    internal class DataPoint
    {
        #region Constructors
        /// <summary>
        /// Gives every field a neutral default: zero numbers, an empty label and a scale factor of
        /// 1.0. This lets WriteDataPointInfo run even on a point that was never set.
        /// </summary>
        public DataPoint()
        {
            try
            {
                TraceMe.Entry(1, "DataPoint::DataPoint");
                // Set everything to the defaults
                m_PointValueID = 0;
                m_PointValueType = 0;
                m_YAxisLabel = String.Empty;
                m_PointValueScaleFactor = 1.0;
                m_PointValueDataType = 0;
                m_PointValueStorageScheme = 0;
            }
            finally
            {
                TraceMe.Exit(1, "DataPoint::DataPoint");
            }
        }
        /// <summary>
        /// Stores the given values and fixes the scale factor at 1.0, since no parameter sets it.
        /// The label is kept exactly as given, even when it is null.
        /// </summary>
        public DataPoint(int ValueID, int ValueType,
            int ValueDataType, int ValueStorageScheme,
            String YAxisLabel)
        {
            try
            {
                TraceMe.Entry(1, "DataPoint::DataPoint(...)");
                m_PointValueID = ValueID;
                m_PointValueType = ValueType;
                m_PointValueDataType = ValueDataType;
                m_PointValueStorageScheme = ValueStorageScheme;
                m_PointValueScaleFactor = 1.0;
                m_YAxisLabel = YAxisLabel;
                TraceMe.TracePrint(1, "", "ValueID:- " + ValueID + " ValueType:- " + ValueType +
                    " ValueDataType:- " + ValueDataType + " ValueStorageScheme:- " + ValueStorageScheme +
                    " YAxisLabel:- " + YAxisLabel);
            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + e.Message);
                // A plain throw keeps the original stack trace for the caller after the message
                // has been traced.
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "DataPoint::DataPoint(...)");
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Writes the record in a fixed order: the ID and the type as 4-byte ints, the label only
        /// when the type is 0, the scale factor as an 8-byte double, and then the data type and the
        /// storage scheme as ints. A reader must check the type to know whether a length-prefixed
        /// label string follows. For type 0, a null label makes BinaryWriter throw, and that
        /// exception is traced and rethrown.
        /// </summary>
        public void WriteDataPointInfo(BinaryWriter sigDirWriter)
        {
            try
            {
                TraceMe.Entry(1, "DataPoint::WriteDataPointInfo");
                // Write out the properties
                sigDirWriter.Write(m_PointValueID);
                sigDirWriter.Write(m_PointValueType);
                if (m_PointValueType == 0)
                    sigDirWriter.Write(m_YAxisLabel);
                sigDirWriter.Write(m_PointValueScaleFactor);
                sigDirWriter.Write(m_PointValueDataType);
                sigDirWriter.Write(m_PointValueStorageScheme);
            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + e.Message);
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "DataPoint::WriteDataPointInfo");
            }
        }
        #endregion
        #region Private members
        int m_PointValueID;
        int m_PointValueType;
        String m_YAxisLabel;
        double m_PointValueScaleFactor;
        int m_PointValueDataType;
        int m_PointValueStorageScheme;
        private const string TRACEKEY_LCDATAWRITER = "LCDW";
        #endregion
    }

    /// <summary>
    /// Holds one device as DevicesManager sees it. The identity fields are fixed at construction.
    /// StoredDataType and VendorId have setters because a repeated AddDevice merges new flags into
    /// the existing entry, and both version strings can also be changed.
    /// </summary>
    internal class DeviceInfo
    {
        private int m_DeviceID;
        private string m_Name;
        private string m_ModelNumber;
        private int m_OrdinalNumber;
        private int m_Type;
        private int m_StoredDataType;
        private double m_Delay;
        private int m_VendorId;
        private string m_SerialNumber = "";
        private string m_DriverVersion = String.Empty;
        private string m_FirmwareVersion = String.Empty;

        public int DeviceID { get { return m_DeviceID; } }
        public string Name { get { return m_Name; } }
        public string ModelNumber { get { return m_ModelNumber; } }
        public int OrdinalNumber { get { return m_OrdinalNumber; } }
        public string SerialNumber { get { return m_SerialNumber; } }
        public int Type { get { return m_Type; } }
        public int StoredDataType { get { return m_StoredDataType; } set { m_StoredDataType = value; } }
        public double Delay { get { return m_Delay; } }
        public int VendorId { get { return m_VendorId; } set { m_VendorId = value; } }
        public string DriverVersion { get { return m_DriverVersion; } set { m_DriverVersion = value; } }
        public string FirmwareVersion { get { return m_FirmwareVersion; } set { m_FirmwareVersion = value; } }
            
        /// <summary>
        /// Leaves both version strings empty. When the devices file is written, an empty version
        /// means that element is removed or never added.
        /// </summary>
        public DeviceInfo(int DeviceID, string Name, string ModelNumber, int OrdinalNumber,
            string SerialNumber, int Type, int StoredDataType, double Delay, int VendorId)
        {
            m_DeviceID = DeviceID;
            m_Name = Name;
            m_ModelNumber = ModelNumber;
            m_OrdinalNumber = OrdinalNumber;
            m_SerialNumber = SerialNumber;
            m_Type = Type;
            m_StoredDataType = StoredDataType;
            m_Delay = Delay;
            m_VendorId = VendorId;
            m_DriverVersion = String.Empty;
            m_FirmwareVersion = String.Empty;
        }

        public DeviceInfo(int DeviceID, string Name, string ModelNumber, int OrdinalNumber,
            string SerialNumber, int Type, int StoredDataType, double Delay, int VendorId, string DriverVersion, string FirmwareVersion)
        {
            m_DeviceID = DeviceID;
            m_Name = Name;
            m_ModelNumber = ModelNumber;
            m_OrdinalNumber = OrdinalNumber;
            m_SerialNumber = SerialNumber;
            m_Type = Type;
            m_StoredDataType = StoredDataType;
            m_Delay = Delay;
            m_VendorId = VendorId;
            m_DriverVersion = DriverVersion;
            m_FirmwareVersion = FirmwareVersion;
        }
    }
    #endregion
}
