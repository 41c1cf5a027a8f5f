using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Writes the MSContents.xml document to a caller-owned stream; the stream is flushed but never
    /// closed here.
    /// </summary>
    static internal class MsContentsWriter
    {
        #region private definitions

        /// <summary>
        /// Ms Contents Xml file writing process class name
        /// </summary>
        private const string CLASSNAME = "MsContentsWriter";

        #endregion

        /// <summary>
        /// Write MSContents.xml
        /// </summary>
        /// <param name="fileStream">stream to write.</param>
        /// <param name="contents">Contents for writing.</param>
        /// <param name="acqStatus">AcqStatus for writing.</param>
        /// <param name="lockedMode">Ms locked status.</param>
        static internal void WriteContents(Stream fileStream, Contents contents, AcqStatus acqStatus, bool lockedMode)
        {
            // The method name is taken by reflection so the start, end and error log entries name
            // this method.
            string procName = MethodBase.GetCurrentMethod().Name;
            // Declared outside the try so the finally block can flush whatever was written even
            // when a step throws.
            XmlWriter xmlWriter = null;
            try
            {
                // Output log of Start sub
                LogWriter.WriteFuncStart(CLASSNAME, procName);

                // About s format
                string dateTimeUniversalFormat = Convert.ToString("s", CultureInfo.InvariantCulture);
                string dateFormatPostFix = Convert.ToString("Z", CultureInfo.InvariantCulture);
                XmlWriterSettings settings = new XmlWriterSettings();
                // Indent each element.
                settings.IndentChars = "    ";
                // The given XML is output with an indent.
                settings.Indent = true;
                // Create XML Writer.
                xmlWriter = XmlWriter.Create(fileStream, settings);
                // Write start tag of xml.
                xmlWriter.WriteStartElement("Contents");
                // Version
                xmlWriter.WriteElementString("Version", "3");
                // Write AcquitedTime.
                DateTime dt = contents.AcquiredTime;
                // convert to universal time
                dt = dt.ToUniversalTime();
                // "s" is the sortable pattern yyyy-MM-ddTHH:mm:ss with no zone marker, so "Z" is
                // appended after converting to UTC; for example 21:53:39 UTC gives
                // "2005-09-20T21:53:39Z". The value is always two-digit padded, so the second
                // example in the emitted comment is not what this line produces.
                string elementValue = dt.ToString(dateTimeUniversalFormat, CultureInfo.InvariantCulture) + dateFormatPostFix;
                xmlWriter.WriteComment("Acquisition Time should be universal time in the US format YYYY-MM-DDTHH:MM:SSZ");
                xmlWriter.WriteComment("example \"2005-09-20T21:53:39Z\" and \"2005-11-20T5:53:39Z\"");
                xmlWriter.WriteElementString("AcquiredTime", elementValue);
                // Write AcqStatus
                elementValue = ((Int32)acqStatus).ToString(CultureInfo.InvariantCulture);
                xmlWriter.WriteComment("AcqStatus (0 = Init / 1 = Start / 2 = End)");
                xmlWriter.WriteElementString("AcqStatus", elementValue);
                // Write InstrumentName
                xmlWriter.WriteElementString("InstrumentName", contents.InstrumentName);
                // Write LockedMode.
                xmlWriter.WriteComment("LockedMode (0 = False / -1 = True)");
                // True is written as -1 and false as 0, matching the file comment, rather than 1/0
                // or "true"/"false"; readers of this file expect that convention.
                xmlWriter.WriteElementString("LockedMode", lockedMode ? "-1" : "0");
                // Write MeasurementType.
                Int32 numValue = Convert.ToInt32(contents.MeasurementType, CultureInfo.InvariantCulture);
                elementValue = numValue.ToString(CultureInfo.InvariantCulture);
                xmlWriter.WriteComment("MeasurementType 0 - Unknown / 1- Infusion / 2 - Chromatographic");
                xmlWriter.WriteElementString("MeasurementType", elementValue);
                // Write SeparationTechnique.
                // Spec says that this should not be added for LC/MSD since it can 
                // create issues on read by other LC/MSD systems software. 
                if (contents.SeparationTechnique != SeparationTechnique.Unspecified)
                {
                    // The enum's underlying integer is written, so the numbers in the emitted
                    // comment must stay in step with the SeparationTechnique enum values.
                    numValue = Convert.ToInt32(contents.SeparationTechnique, CultureInfo.InvariantCulture);
                    elementValue = numValue.ToString(CultureInfo.InvariantCulture);
                    xmlWriter.WriteComment("SeparationTechnique (Unspecified = 0, None = 1, GC  = 2, LC = 3, CE = 4)");
                    xmlWriter.WriteElementString("SeparationTechnique", elementValue);
                }
                // Write ACQ Software version
                if (!string.IsNullOrEmpty(contents.AcqSoftwareVersion))
                {
                    // The element is left out when the version is null or empty, so readers must
                    // treat it as optional.
                    xmlWriter.WriteElementString("AcqSoftwareVersion", contents.AcqSoftwareVersion);
                }
                // Write end tag of xml.
                xmlWriter.WriteEndElement();
            }
            catch (Exception exception)
            {
                // Only the message is logged, then the original exception is rethrown unchanged to
                // the caller; the finally block still flushes and logs the exit.
                LogWriter.WriteError(CLASSNAME, procName, exception.Message);
                throw;
            }
            finally
            {
                // Flush Xml writer.
                if (xmlWriter != null)
                    xmlWriter.Flush();
                // Release resource for Xml writer.
                xmlWriter = null;
                // Output log of End sub
                LogWriter.WriteFuncEnd(CLASSNAME, procName);
            }
        }
    }
}
