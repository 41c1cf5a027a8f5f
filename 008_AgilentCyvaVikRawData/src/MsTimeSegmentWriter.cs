/*
 * Writes a list of mass-spectrometry time segments as indented XML to a stream the caller
 * supplies, and defines two simple holders for scan data and a logging helper. WriteTimeSegments
 * goes through the segment array in order. It writes one TimeSegment element per entry and then an
 * optional IRM status, all under a single TimeSegments root. When it fails, it reports through
 * LogWriter, which adds the class and method names to each message before passing it to
 * RawDataTrace.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.CyvaVik.RawData
{
    internal static class MsTimeSegmentWriter
    {
        /// <summary>
        /// Class name passed to every LogWriter call from this class.
        /// </summary>
        private const string CLASSNAME = nameof(MsTimeSegmentWriter);

        /// <summary>
        /// Writes nothing at all, not even an empty root, when the collection or its segment array
        /// is null or empty. Output starts at the stream's current position, and this method never
        /// closes the stream.
        /// </summary>
        internal static void WriteTimeSegments(Stream fileStream, IBdaTimeSegmentCollection timeSegInfo)
        {
            string funcName = System.Reflection.MethodBase.GetCurrentMethod().Name; // Current method name, for tracing

            if (timeSegInfo == null ||
                timeSegInfo.TimeSegments == null ||
                timeSegInfo.TimeSegments.Length == 0)
                return;

            XmlWriter writer = null;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, funcName);

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.IndentChars = "    ";
                settings.Indent = true;
                writer = XmlWriter.Create(fileStream, settings);

                //write the time segments tag
                writer.WriteStartElement("TimeSegments");

                //V2.0+
                writer.WriteElementString("Version", "3");

                IBdaTimeSegment[] timeSegments = timeSegInfo.TimeSegments;

                for (int index = 0; index < timeSegments.Length; index++)
                {
                    IBdaTimeSegment timeSegment = timeSegments[index];

                    // XML comments that explain units and flag values are written only inside the
                    // first segment, so they appear once and are not repeated for every segment.
                    writer.WriteStartElement("TimeSegment");
                    // The ID is written as an attribute, while every other per-segment value
                    // becomes a child element.
                    writer.WriteAttributeString("TimeSegmentID", timeSegment.ID.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    //write the start and end time as elements
                    if (index == 0)
                        writer.WriteComment("start time in minutes");

                    // Invariant culture makes numbers look the same on every machine. For example,
                    // 2.5 stays "2.5" instead of "2,5" under a locale that uses a decimal comma.
                    writer.WriteElementString("StartTime", timeSegment.StartTime.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    if (index == 0)
                        writer.WriteComment("end time in minutes");

                    writer.WriteElementString("EndTime", timeSegment.EndTime.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    //V2.0+
                    writer.WriteElementString("NumOfScans", timeSegment.NumberOfScans.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    //V2.0+
                    if (index == 0)
                        writer.WriteComment("0=no, 1=yes");

                    // Converted to an integer so the flag is stored as a number, which matches the
                    // 0/1 comment written in the first segment.
                    int fixedCycleLength = Convert.ToInt32(timeSegment.FixedCycleLength);

                    writer.WriteElementString("FixedCycleLength", fixedCycleLength.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    //V3 
                    if (!Double.IsNaN(timeSegment.MsAbsPfThreshold) || !Double.IsNaN(timeSegment.MsRelPfThreshold))
                    {
                        // Reached only when at least one MS threshold is a number; NaN means
                        // unset. Each attribute is written only when its own value is not NaN. So
                        // an absolute threshold of NaN with a relative threshold of 0.5 gives
                        // <MsCentroid RelThresh="0.5" />, and two NaNs give no element.
                        writer.WriteStartElement("MsCentroid");

                        if (!Double.IsNaN(timeSegment.MsAbsPfThreshold))
                            writer.WriteAttributeString("AbsThresh", timeSegment.MsAbsPfThreshold.ToString(System.Globalization.CultureInfo.InvariantCulture));

                        if (!Double.IsNaN(timeSegment.MsRelPfThreshold))
                            writer.WriteAttributeString("RelThresh", timeSegment.MsRelPfThreshold.ToString(System.Globalization.CultureInfo.InvariantCulture));

                        writer.WriteEndElement();
                    }

                    //V3 
                    if (!Double.IsNaN(timeSegment.MsMsAbsPfThreshold) || !Double.IsNaN(timeSegment.MsMsRelPfThreshold))
                    {
                        // Uses the same NaN rule as MsCentroid, applied to the MS/MS thresholds.
                        // The two elements are independent, so either one can appear without the
                        // other.
                        writer.WriteStartElement("MsMsCentroid");

                        if (!Double.IsNaN(timeSegment.MsMsAbsPfThreshold))
                            writer.WriteAttributeString("AbsThresh", timeSegment.MsMsAbsPfThreshold.ToString(System.Globalization.CultureInfo.InvariantCulture));

                        if (!Double.IsNaN(timeSegment.MsMsRelPfThreshold))
                            writer.WriteAttributeString("RelThresh", timeSegment.MsMsRelPfThreshold.ToString(System.Globalization.CultureInfo.InvariantCulture));

                        writer.WriteEndElement();
                    }

                    //close the time segment tag
                    writer.WriteEndElement();
                }

                // Written once after all segments as the enum's integer value, and left out
                // completely when the status is Undefined.
                if (timeSegInfo.IrmStatus != IrmInfo.Undefined)
                {
                    int irmStatus = (int)timeSegInfo.IrmStatus;
                    writer.WriteElementString("IRMStatus", irmStatus.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                //close the time segments tag
                writer.WriteEndElement();
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, funcName, ex.Message);
                // A bare throw rethrows the original exception with its stack trace after the
                // message has been logged.
                throw;
            }
            finally
            {
                // Flushing in finally pushes the writer's buffered output into the stream even
                // while an exception is propagating, so the stream can hold partial XML after a
                // failure.
                if (writer != null)
                    writer.Flush();

                writer = null;

                LogWriter.WriteFuncEnd(CLASSNAME, funcName);
            }
        }
    }

    /// <summary>
    /// Holds one scan data stream: an identifier, a descriptive string and its raw bytes.
    /// </summary>
    public class MassSpecScanData
    {
        public MassSpecScanData(string id, string dataInfo, byte[] data)
        {
            Id = id;
            DataInfo = dataInfo;
            // Stores the array reference itself, so later changes to the caller's array are
            // visible through Data.
            Data = data;
        }

        public string Id { get; set; }
        public string DataInfo { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Required for RC.net compatibility")]
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// Groups the data streams that belong to one scan; the array is kept as passed, without
    /// copying.
    /// </summary>
    public class MassSpecScan
    {
        public MassSpecScan(MassSpecScanData[] msScanDataStreams)
        {
            MassSpecScanDataStreams = msScanDataStreams;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Required for RC.net compatibility")]
        public MassSpecScanData[] MassSpecScanDataStreams { get; set; }
    }

    /// <summary>
    /// Formats log messages as "[Class::Method] message" before passing them to RawDataTrace.
    /// </summary>
    internal class LogWriter
    {
        /// <summary>
        /// The body is empty, so the entry and exit tracing calls have no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void WriteFuncStart(string className, string funcName)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void WriteFuncEnd(string className, string funcName)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void WriteError(string className, string methodName, string error)
        {
            // For example, WriteError("MsTimeSegmentWriter", "WriteTimeSegments", "boom") logs
            // "[MsTimeSegmentWriter::WriteTimeSegments] boom".
            RawDataTrace.LogError($"[{className}::{methodName}] {error}");
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void WriteWarning(string className, string methodName, string message)
        {
            RawDataTrace.LogWarning($"[{className}::{methodName}] {message}");
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void WriteLog(string className, string methodName, string message)
        {
            RawDataTrace.LogInfo($"[{className}::{methodName}] {message}");
        }
    }
}
