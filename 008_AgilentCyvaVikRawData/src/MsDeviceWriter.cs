/*
 * Serializes an array of device descriptions into a caller-supplied stream as indented XML: a
 * Devices root, a Version element, and one Device element per non-null entry. Each device is
 * validated before its element is written, and enum-typed fields are written as integer values in
 * the invariant culture. The stream stays owned by the caller: it is flushed but not closed.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using System.IO;
using System.Xml;


namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Performs archival of device contents
    /// </summary>
    internal static class MsDeviceWriter
    {
        #region Member Variables
        /// <summary>
        /// Class name passed to LogWriter.
        /// </summary>
        private const string CLASSNAME = "MsDeviceWriter";
        #endregion

        /// <summary>
        /// Writes information about devices into a fileStream
        /// Writing is done in UTF-8 format.
        /// </summary>
        /// <param name="fileStream"></param>
        /// <param name="devices"></param>
        internal static void WriteDevices(Stream fileStream,
            Device[] devices)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            XmlWriter writer = null;

            try
            {
                // A null or empty array returns before any XML writer is created, so the stream
                // receives nothing.
                if ((null == devices) || (devices.Length == 0))
                    return;

                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                // The default settings keep UTF-8 encoding and the XML declaration; only
                // four-space indentation is added.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.IndentChars = "    ";
                settings.Indent = true;
                writer = XmlWriter.Create(fileStream, settings);
                writer.WriteStartElement("Devices");

                writer.WriteElementString("Version", "1");

                for (int i = 0; i < devices.Length; i++)
                {
                    // Null entries are skipped but still use up a position, so each DeviceID
                    // follows the array index plus one. For devices A, null, B, the written
                    // DeviceIDs are 1 and 3.
                    if (null != devices[i])
                    {
                        // Validate runs before the element starts, so an invalid device throws
                        // without leaving a half-written Device element. Devices written earlier
                        // remain in the output.
                        devices[i].Validate();

                        writer.WriteStartElement("Device");

                        string deviceID = Convert.ToString(i + 1, System.Globalization.CultureInfo.InvariantCulture);
                        writer.WriteAttributeString("DeviceID", deviceID);

                        writer.WriteElementString("Name", devices[i].DeviceName);
                        writer.WriteElementString("DriverVersion", devices[i].DriverVersion);
                        writer.WriteElementString("FirmwareVersion", devices[i].FirmwareVersion);
                        writer.WriteElementString("ModelNumber", devices[i].ModelName);
                        writer.WriteElementString("OrdinalNumber", devices[i].OrdinalNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        writer.WriteElementString("SerialNumber", devices[i].SerialNumber);
                        // Enum values are converted to Int32 and written as invariant-culture
                        // digits, so the file stores numbers rather than enum names.
                        writer.WriteElementString("Type", Convert.ToInt32(devices[i].DeviceType, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        writer.WriteElementString("StoredDataType", Convert.ToInt32(devices[i].StoredDataType, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        writer.WriteElementString("Delay", devices[i].Delay.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        writer.WriteElementString("Vendor", Convert.ToInt32(devices[i].DeviceVendor, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture));

                        writer.WriteEndElement(); //end of device
                    }
                }

                writer.WriteEndElement();
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                // The writer is flushed even after an error, so buffered XML reaches the stream;
                // the writer is not closed, which leaves the stream open for the caller.
                if(writer != null)
                    writer.Flush();
                writer = null;

                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

    }
}
