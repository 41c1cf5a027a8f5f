/*
 * Reads facts about an acquired sample from files in its AcqData folder through an
 * IStreamProvider. These facts are the instrument type, model and serial number, instrument name,
 * chromatography type, operator name, time segments, and whether TOF calibration, centroid or
 * profile data is present. Several readers catch every exception, trace a message and return a
 * fallback such as Unknown, null, GC or an empty list. IsSampleDataAcquisitionCompleted, the
 * Stream overload of ReadTimeSegmentsFast and FileCompare let errors propagate. Some readers parse
 * the XML, while others scan the raw text for the first occurrence of a tag. ReadTimeSegmentRanges
 * uses System.IO directly rather than the provider.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Utilities for reading information from acquired sample data.
    /// </summary>
    public partial class ArcherUtil
    {
        /// <summary>
        /// ReadInstrumentType returns UNKNOWN_TOOL_TYPE on failure and QQQ_TOOL_TYPE for a
        /// TandemQuadrupole device. Otherwise it returns the raw Name text, which callers can
        /// compare with these constants.
        /// </summary>
        public const string QQQ_TOOL_TYPE = "QQQ";
        public const string QTOF_TOOL_TYPE = "QTOF";
        public const string TOF_TOOL_TYPE = "TimeOfFlight";
        public const string UNKNOWN_TOOL_TYPE = "Unknown";

        /// <summary>
        /// A forward-slash relative path to the time-segment file, joined to the sample directory
        /// by the segment readers.
        /// </summary>
        public const string MSTS_FILE = "AcqData/MSTS.xml";

        #region Public Methods

        /// <summary>
        /// Read the instrument type from sample data.
        /// </summary>
        /// <param name="streamProvider">Stream provider.</param>
        /// <param name="sampleDataPath">Directory location of the sample data.</param>
        /// <returns>Instrument type</returns>
        public static string ReadInstrumentType(IStreamProvider streamProvider, string sampleDataPath)
        {
            // This default is returned whenever opening, reading or slicing the file throws.
            string instrumentType = UNKNOWN_TOOL_TYPE;

            try
            {
                // "Devices.xml" is the file used to identify instrument type
                String filePath = streamProvider.Combine(sampleDataPath, "AcqData", "Devices.xml");
                using (Stream stream = streamProvider.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader streamReader = new StreamReader(stream))
                    {
                        string devicesXml = streamReader.ReadToEnd();
                        streamReader.Close();
                        
                        // get first node <Name> tag inside document root node = <name of device></Name>
                        // there can be several device lists in this file and names can be repeated
                        string afterNameTag = devicesXml.Substring(devicesXml.IndexOf("<Name>") + "<Name>".Length);
                        // For text containing <Name>QTOF</Name>, afterNameTag starts at
                        // "QTOF</Name>" and the result is "QTOF". If the closing tag is absent,
                        // Substring throws and the catch leaves Unknown.
                        instrumentType = afterNameTag.Substring(0, afterNameTag.IndexOf("</Name>"));
                        // This is the only device name that gets remapped; every other name is
                        // returned exactly as written in the file.
                        if ("TandemQuadrupole" == instrumentType)
                        {
                            instrumentType = QQQ_TOOL_TYPE;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                    "Failed to read instrument type from sample data: " + ex.Message);
            }
            return instrumentType;
        }
        /// <summary>
        /// Uses the same raw-text scan as ReadInstrumentType, taking the first tag of each kind.
        /// Both outputs start as null, so if the serial number step throws, modelNumber stays set
        /// while serialNumber remains null.
        /// </summary>
        public static void ReadInstrumentModelAndSN(IStreamProvider streamProvider, string sampleDataPath,out string modelNumber, out string serialNumber)
        {
            modelNumber = null;
            serialNumber = null;
            try
            {
                // "Devices.xml" is the file used to identify instrument Model and SN
                String filePath = streamProvider.Combine(sampleDataPath, "AcqData", "Devices.xml");
                using (Stream stream = streamProvider.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader streamReader = new StreamReader(stream))
                    {
                        string devicesXml = streamReader.ReadToEnd();
                        streamReader.Close();

                        // take the first <ModelNumber> and <SerialNumber> tags in the file
                        string afterModelNumberTag = devicesXml.Substring(devicesXml.IndexOf("<ModelNumber>") + "<ModelNumber>".Length);
                        modelNumber = afterModelNumberTag.Substring(0, afterModelNumberTag.IndexOf("</ModelNumber>"));

                        string afterSerialNumberTag = devicesXml.Substring(devicesXml.IndexOf("<SerialNumber>") + "<SerialNumber>".Length);
                        serialNumber = afterSerialNumberTag.Substring(0, afterSerialNumberTag.IndexOf("</SerialNumber>"));

                        
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                    "Failed to read instrument type from sample data: " + ex.Message);
            }
        }

        /// <summary>
        /// Read the instrument name from sample data.
        /// </summary>
        /// <param name="streamProvider">Stream provider.</param>
        /// <param name="sampleDataPath">Directory location of the sample data.</param>
        /// <returns>Model name</returns>
        public static string ReadInstrumentName(IStreamProvider streamProvider, string sampleDataPath)
        {
            // Stays null when the file cannot be read, the element is absent or empty, or an
            // exception occurs.
            string instrumentName = null;

            try
            {
                String filePath = streamProvider.Combine(sampleDataPath, "AcqData", "Contents.xml");
                XmlDocument doc = new XmlDocument();
                using (Stream stream = streamProvider.Open(filePath, FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite))
                {
                    doc.Load(stream);
                }
                XmlNode topNode = doc.DocumentElement;
                instrumentName = XmlUtil.GetElementText(topNode, "InstrumentName", false);
                // Empty element text is turned into null, so callers need to test only for null.
                if (String.Empty == instrumentName)
                {
                    instrumentName = null;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                    "Failed to read instrument name from sample data: " + ex.Message);
            }
            return instrumentName;
        }

        /// <summary>
        /// Obtain the chromatography type (e.g. "LC" or "GC")
        /// </summary>
        /// <param name="streamProvider"></param>
        /// <param name="sampleDataPath"></param>
        /// <returns></returns>
        public static ChromatographyType GetChromatographyType(
            IStreamProvider streamProvider, string sampleDataPath)
        {
            // GC is both the starting guess and the result whenever no LC evidence is found or an
            // exception occurs.
            ChromatographyType gc = ChromatographyType.GC;

            try
            {
                String sampleContentsFilePath = streamProvider.Combine(sampleDataPath, "AcqData", "Contents.xml");
                XmlDocument doc = new XmlDocument();
                using (Stream stream = streamProvider.Open(sampleContentsFilePath, FileMode.Open,
                    FileAccess.Read, FileShare.ReadWrite))
                {
                    doc.Load(stream);
                }
                XmlNode parentNode = doc.DocumentElement;
                XmlNode techTypeNode = parentNode.SelectSingleNode("SeparationTechnique");
                byte techType;
                // The numeric code is used only when it parses as a byte. A missing node,
                // non-numeric text, the value 0 or any value from 5 to 255 falls through to the
                // device-file checks below.
                if (null != techTypeNode && byte.TryParse(techTypeNode.InnerText, out techType))
                {
                    switch (techType)
                    {
                        case 0:
                            break; //techtype is undefined - try to find out our own way...
                        case 1:
                            return ChromatographyType.None;
                        case 2:
                            return ChromatographyType.GC;
                        case 3:
                            return ChromatographyType.LC;
                        case 4:
                            return ChromatographyType.CE;
                    }
                }
                
                //Workaround for HiP-ALS (G46x0B) being followed by LC
                String deviceFilePath = streamProvider.Combine(sampleDataPath, "AcqData", "Devices.xml");
                XmlDocument doc2 = new XmlDocument();
                using (Stream sampleDataStream = streamProvider.Open(deviceFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    doc2.Load(sampleDataStream);
                }
                XmlNode parentNode2 = doc2.DocumentElement;
                // Any device named exactly TCC marks the sample as LC and stops the scan.
                XmlNodeList xmlNodeList = parentNode2.SelectNodes("Device/Name");
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    String str = xmlNode.InnerText;
                    if (str == "TCC")
                    {
                        gc = ChromatographyType.LC;
                        break;
                    }
                }
                // The model scan runs only when no TCC device was found. The first model number
                // starting with G64 or G65 switches the result to LC, and the serial check inside
                // can switch it back to GC.
                if (ChromatographyType.GC == gc)
                {
                    //TCC not found && GC is default - it might still be a first-generation system
                    XmlNodeList xmlNodeList2 = parentNode2.SelectNodes("Device/ModelNumber");
                    foreach (XmlNode xmlNode in xmlNodeList2)
                    {
                        String str = xmlNode.InnerText;
                        if (str.StartsWith("G64") || str.StartsWith("G65"))
                        {
                            gc = ChromatographyType.LC;
                            XmlNodeList nl = parentNode2.SelectNodes("Device/SerialNumber");
                            foreach (XmlNode xn in nl)
                            {
                                //Clean sweep for 1st-generation HiP-ALS lets us know it's a GC
                                if (xn.InnerText.StartsWith("US10000"))
                                {
                                    gc = ChromatographyType.GC;
                                    break;
                                }
                            }
                            // Only the first matching model number is examined; later devices are
                            // ignored.
                            break; //done with lookup
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, "Failed to get chromatography type: " + ex.Message);
                // This resets the result explicitly, so an exception thrown after LC was chosen
                // still yields GC.
                gc = ChromatographyType.GC;
            }
            return gc;
        }


        /// <summary>
        /// Determine whether or not the given directory is a TOF data directory.
        /// </summary>
        /// <param name="streamProvider">Stream provider.</param>
        /// <param name="sampleDataPath">Directory location of the sample data.</param>
        public static bool IsTofData(IStreamProvider streamProvider, string sampleDataPath)
        {
            // TOF data is identified only by whether DefaultMassCal.xml exists. Provider
            // exceptions are not caught.
            String filePath = streamProvider.Combine(sampleDataPath, "AcqData", "DefaultMassCal.xml");
            return streamProvider.FileExists(filePath);
        }

        /// <summary>
        /// Determine whether or not the given directory has centroid data.
        /// </summary>
        /// <param name="streamProvider">Stream provider.</param>
        /// <param name="sampleDataPath">Directory location of the sample data.</param>
        /// <returns></returns>
        public static bool IsCentroidDataPresent(IStreamProvider streamProvider, string sampleDataPath)
        {
            // Only the existence of the file is checked, unlike profile data, where the size is
            // checked too.
            return streamProvider.FileExists(streamProvider.Combine(sampleDataPath, "AcqData", "MSPeak.bin"));
        }

        /// <summary>
        /// Determine whether or not the given directory has profile data.
        /// </summary>
        /// <param name="streamProvider">Stream provider.</param>
        /// <param name="sampleDataPath">Directory location of the sample data.</param>
        /// <returns></returns>
        public static bool IsProfileDataPresent(IStreamProvider streamProvider, string sampleDataPath)
        {
            // Make sure the file has some size before allowing
            // it to identify itself as profile data.
            String filePath = streamProvider.Combine(sampleDataPath, "AcqData", "MSProfile.bin");
            if (streamProvider.FileExists(filePath))
            {
                IFileInfo fileInfo = streamProvider.GetFileInfo(filePath);
                // A profile file with zero length counts as no profile data.
                return fileInfo.Length > 0;
            }
            return false;
        }

        /// <summary>
        /// Determine whether or not the given directory has completed acquisition.
        /// </summary>
        /// <param name="sampleDir">Directory location of the sample data.</param>
        /// <param name="streamProvider">Stream provider.</param>
        /// <returns></returns>
        public static bool IsSampleDataAcquisitionCompleted(
            IStreamProvider streamProvider, string sampleDir)
        {
            bool completed = false;
            String sampleContentsFilePath = streamProvider.Combine(sampleDir, "AcqData", "Contents.xml");
            if (streamProvider.FileExists(sampleContentsFilePath))
            {
                using (Stream stream =
                    streamProvider.Open(sampleContentsFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader streamReader = new StreamReader(stream))
                    {
                        string contentsXml = streamReader.ReadToEnd();
                        // This is an exact substring match, so whitespace inside the element or
                        // any other status value leaves the result false. Open and read errors are
                        // not caught here.
                        if (contentsXml.Contains("<AcqStatus>2</AcqStatus>"))
                        {
                            completed = true;
                        }
                    }
                }
            }
            return completed;
        }

        /// <summary>
        /// Returns one range from the earliest start to the latest end, with gaps ignored. For
        /// example, segments [1,3] and [5,8] give [1,8]. An empty collection returns null.
        /// </summary>
        public static IRange GetFullChromatographicRange(RangeCollection timeSegments)
        {
            IRange result = null;

            if (timeSegments.Count > 0)
            {
                // The seeds are the extreme double values, so the first range replaces both of
                // them.
                double start = double.MaxValue;
                double end = double.MinValue;

                foreach (IRange range in timeSegments)
                {
                    start = Math.Min(start, range.Start);
                    end = Math.Max(end, range.End);
                }

                result = new MinMaxRange(start, end);
            }

            return result;
        }

        public static RangeCollection ReadTimeSegments(IStreamProvider streamProvider,
            string sampleDataPath)
        {
            // The collection is in minutes as doubles. It comes back empty when the file is
            // absent, and segments added before an exception are kept.
            RangeCollection timeRanges = new RangeCollection();
            timeRanges.DataUnit = DataUnit.Minutes;
            timeRanges.DataValueType = DataValueType.Double;

            try
            {
                String filePath = streamProvider.Combine(sampleDataPath, MSTS_FILE);
                if (streamProvider.FileExists(filePath))
                {
                    XmlDocument doc = new XmlDocument();                    
                    using (Stream stream = streamProvider.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        doc.Load(stream);
                    }
                    XmlNodeList nodeList = doc.DocumentElement.SelectNodes("TimeSegment");
                    foreach (XmlNode timeSegment in nodeList)
                    {
                        XmlNode startTimeNode = timeSegment.SelectSingleNode("StartTime");
                        XmlNode endTimeNode = timeSegment.SelectSingleNode("EndTime");
                        // Each TimeSegment needs both StartTime and EndTime as invariant-culture
                        // numbers. A missing node or bad number throws, which ends the loop
                        // through the catch.
                        IRange timeRange = new MinMaxRange(
                            Double.Parse(startTimeNode.InnerText, CultureInfo.InvariantCulture),
                            Double.Parse(endTimeNode.InnerText, CultureInfo.InvariantCulture));
                        timeRange.DataUnit = DataUnit.Minutes;
                        timeRange.DataValueType = DataValueType.Double;

                        timeRanges.Add(timeRange);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, "Failed to read time segments: " + ex.Message);
            }
            return timeRanges;
        }


        /// <summary>
        /// Retrieve time segment ranges from a sample.
        /// </summary>
        /// <param name="sampleDataPath"></param>
        /// <returns>Time Segment ranges.</returns>
        /// 
        public static DoubleRange[] ReadTimeSegmentRanges(string sampleDataPath)
        {
            // Returns null rather than an empty array when the file is absent or reading fails.
            DoubleRange[] ranges = null;
            try
            {
                String filePath = System.IO.Path.Combine(sampleDataPath, MSTS_FILE);
                if (System.IO.File.Exists(filePath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    XmlNodeList nodeList = doc.DocumentElement.SelectNodes("TimeSegment");
                    // The array is sized to the number of TimeSegment nodes and filled in document
                    // order.
                    ranges = new DoubleRange[nodeList.Count];
                    int count = 0;
                    foreach (XmlNode timeSegment in nodeList)
                    {
                        XmlNode startTimeNode = timeSegment.SelectSingleNode("StartTime");
                        XmlNode endTimeNode = timeSegment.SelectSingleNode("EndTime");

                        DoubleRange range = new DoubleRange(
                            Double.Parse(startTimeNode.InnerText, CultureInfo.InvariantCulture),
                            Double.Parse(endTimeNode.InnerText, CultureInfo.InvariantCulture));
                        
                            
                        ranges[count++] = range;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, "Failed to read time segments: " + ex.Message);
            }
            return ranges;
        }



        /// <summary>
        /// Retrieve time segments (start only) from a sample.
        /// </summary>
        /// <param name="streamProvider"></param>
        /// <param name="sampleDataPath"></param>
        /// <returns>Time Segment Start times.</returns>
        /// 
        public static List<double> ReadTimeSegmentsFast(IStreamProvider streamProvider,
            string sampleDataPath)
        {
            // Tries the fast text scan first. On any exception, including a missing file, it falls
            // back to the full XML parse and keeps only each segment's start time.
            List<double> timeRanges = new List<double>();
            try
            {
                String filePath = streamProvider.Combine(sampleDataPath, MSTS_FILE);
                using (Stream stream = streamProvider.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    timeRanges = ReadTimeSegmentsFast(stream);
                }
            }
            catch
            {
                RangeCollection rc = ReadTimeSegments(streamProvider, sampleDataPath);
                if (rc != null)
                {
                    timeRanges = new List<double>(rc.Count);
                    foreach (IRange range in rc)
                    {
                        timeRanges.Add(range.Start);
                    }
                }
            }
            return timeRanges;
        }

        // quick and dirty - assumes that XML labels are on single lines w/white space trimmed - hack!
        public static List<double> ReadTimeSegmentsFast(Stream stream)
        {
            List<double> timeRanges = new List<double>();
            
            try
            {
                StreamReader sr = new StreamReader(stream);
                String content = sr.ReadToEnd();
                sr.Close();
 
                // endsearch is where each search resumes, so every pair is found after the
                // previous one.
                int indx = 0;
                int endsearch = 0;

                for (; ; )
                {
                    // Matching the "<Start" prefix and then skipping the length of "<StartTime>"
                    // assumes the tag is exactly StartTime. For "<StartTime>0.5</StartTime>", indx
                    // lands on '0', the next '<' ends the value, and the value is "0.5".
                    indx = content.IndexOf("<Start", endsearch);
                    if (indx < 0)
                    {
                        break;
                    }
                    indx += "<StartTime>".Length;
                    endsearch = content.IndexOf('<', indx);
                    // A value is read only when the text between the tag and the next '<' is
                    // non-empty; an empty value skips this pair.
                    if (endsearch > indx)
                    {
                        string val = content.Substring(indx, endsearch - indx);
                        double start = Double.Parse(val, CultureInfo.InvariantCulture);
                        
                        // we really want to know if the end nodes are really there
                        indx = content.IndexOf("<End", endsearch);
                        if (indx >= 0)
                        {
                            indx += "<EndTime>".Length;
                            endsearch = content.IndexOf('<', indx);
                            if (endsearch > indx)
                            {
                                val = content.Substring(indx, endsearch - indx);
                                // The end time is parsed so that a malformed EndTime throws and
                                // triggers the caller's fallback. A start time is recorded only
                                // after its matching end time has parsed.
                                double end = Double.Parse(val, CultureInfo.InvariantCulture);                        
                                timeRanges.Add(start);
                            }
                        }
                    }
                }
             }
             catch (Exception ex)
             {
                 Trace.WriteLine(ex);
                 // The exception is rethrown after tracing, so the provider overload can fall back
                 // to ReadTimeSegments.
                 throw;
             }
            
             return timeRanges;
        }

        /// <summary>
        /// Obtain the operator name for this sample data directory.
        /// </summary>
        /// <param name="streamProvider"></param>
        /// <param name="sampleDataPath"></param>
        /// <returns></returns>
        public static String ReadOperatorName(IStreamProvider streamProvider, string sampleDataPath)
        {
            string operatorName = null;
            try
            {
                string filePath = streamProvider.Combine(sampleDataPath, "AcqData", "sample_info.xml");
                if (streamProvider.FileExists(filePath))
                {
                    XmlDocument doc = new XmlDocument();
                    using (Stream stream = streamProvider.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        doc.Load(stream);
                    }
                    XmlNode topNode = doc.DocumentElement;
                    // The XPath selects Field elements at any depth whose Name child text is
                    // OperatorName. The name is taken only when exactly one such field exists, so
                    // zero fields or duplicates leave it null.
                    XmlNodeList nodeList = topNode.SelectNodes("//Field[Name=\"OperatorName\"]");
                    if (nodeList.Count == 1)
                    {
                        operatorName = XmlUtil.GetElementText(nodeList[0], "Value", true);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                    "Failed to read operator name from sample data: " + ex.Message);
            }
            return operatorName;
        }
        #endregion

        /// <summary>
        /// Compare files
        /// </summary>
        /// <param name="streamProvider">Stream provider</param>
        /// <param name="file1">file 1</param>
        /// <param name="file2">file 2</param>
        /// <returns>true if files are the same.</returns>
        static public bool FileCompare(IStreamProvider streamProvider, string file1, string file2)
        {
            // Identical path strings count as equal without opening either file.
            if (file1 == file2)
                return true;
            using (Stream fs1 = streamProvider.Open(file1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite),
                fs2 = streamProvider.Open(file2, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Files of different lengths return false without any bytes being read.
                if (fs1.Length != fs2.Length)
                    return false;
                int b1 = 0;
                int b2 = 0;
                // Both streams are read byte by byte in lockstep until the bytes differ or both
                // hit -1 at the end. Because the lengths are equal, they reach the end together.
                // For "ab" against "ac", the second pass compares 98 with 99 and returns false;
                // two empty files both read -1 at once and return true.
                while (b1 == b2 && b1 != -1)
                {
                    b1 = fs1.ReadByte();
                    b2 = fs2.ReadByte();
                }
                return b1 == b2;
            }
        }
    }
}
