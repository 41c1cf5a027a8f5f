/*
 * Reads and writes injection and signal metadata as XML in one fixed namespace. The document has
 * an ACMD root holding one InjectionInfo element, and its Signals child lists one Signal element
 * per signal. Save builds the run-level elements first and then appends each signal into the
 * Signals element that step created, so that order of calls is required. Load parses the XML and
 * validates it against an embedded schema only when its version is at most AcmdVersion. It then
 * rebuilds a RawMetadata from the elements it finds, with missing elements and unparsable numbers
 * falling back to defaults.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Agilent.CyvaVik.Framework.Diagnostics;
using Agilent.CyvaVik.RawData;

namespace Agilent.CyvaVik.RawData
{
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Acmd", Justification = "Acmd is the name for Acmd")]
    public static class AcmdDoc
    {
        /// <summary>
        /// Written into the Version element of every saved document. On load, documents whose
        /// version is at or below this are schema-validated, and any version read back that differs
        /// from it logs a warning.
        /// </summary>
        internal const int AcmdVersion = 2;

        /// <summary>
        /// Cached schema set, created on the first access through Schemaset and reused by every
        /// later validation.
        /// </summary>
        static XmlSchemaSet schemas;

        /// <summary>
        /// Loads the schema from the assembly's embedded resource the first time it is needed;
        /// later calls return the same set without opening the resource again.
        /// </summary>
        private static XmlSchemaSet Schemaset
        {
            get
            {
                if (schemas == null)
                {
                    Stream input = Assembly.GetExecutingAssembly().GetManifestResourceStream("Agilent.CyvaVik.RawData.Schema.Metadata.xsd");
                    using (StreamReader sr = new StreamReader(input))
                    {
                        schemas = new XmlSchemaSet();
                        schemas.Add(null, XmlReader.Create(sr));
                    }
                }

                return schemas;
            }
        }


        /// <summary>
        /// Writes nothing when metadata is null. Signals are appended in the order in which the
        /// Signals collection enumerates its values.
        /// </summary>
        public static void Save(RawMetadata metadata, Stream stream)
        {
            if (metadata != null)
            {
                XDocument doc = new XDocument(new XDeclaration("1.0", "UTF-8", null));
                WriteInjectionAcquisitionMetadata(doc, metadata.InjectionAcquisitionMetadata);
                foreach (SignalMetadata s in metadata.Signals.Values)
                {
                    WriteSignalMetadata(doc, s);
                }

                doc.Save(stream);
            }
        }

        /// <summary>
        /// Same document layout as the stream overload, saved to a path; a null metadata leaves any
        /// existing file untouched because nothing is written.
        /// </summary>
        public static void Save(RawMetadata metadata, string filename)
        {
            if (metadata != null)
            {
                XDocument doc = new XDocument(new XDeclaration("1.0", "UTF-8", null));
                WriteInjectionAcquisitionMetadata(doc, metadata.InjectionAcquisitionMetadata);
                foreach (SignalMetadata s in metadata.Signals.Values)
                {
                    WriteSignalMetadata(doc, s);
                }

                doc.Save(filename);
            }
        }

        /// <summary>
        /// Returns null when the XML fails schema validation or has no ACMD root in the expected
        /// namespace. Otherwise it returns metadata filled from InjectionInfo, which keeps its
        /// defaults and has no signals if InjectionInfo is missing.
        /// </summary>
        internal static RawMetadata Load(Stream stream)
        {
            RawMetadata metadata = null;

            XDocument doc;
            // DTDs are ignored and no resolver is set, so external references are not resolved;
            // whitespace-only text nodes are dropped while parsing.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true };
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                doc = XDocument.Load(reader);
            }

            // Documents whose version is above AcmdVersion, or that have no readable version, skip
            // validation and are read as far as their elements match.
            if (CouldValidate(doc))
            {
                //validate against schema only if Version <= current acmdVersion
                bool valid = Validate(doc);
                // Validate returns true when the schema reported any problem, so true here means
                // the document is rejected.
                if (valid)
                {
                    RawDataTrace.Log.Error("Validation for ACMD failed");
                    return null;
                }
            }

            XElement acmd; //ACMD
            // A root with another name or outside the acmd20 namespace yields null here, and Load
            // then returns null.
            acmd = doc.Element(NameAcmd);
            if (acmd != null)
            {
                metadata = new RawMetadata();

                XElement xi; //InjectionInfo
                xi = acmd.Element(NameInjectionInfo);
                if (xi != null)
                {
                    ReadInjectionAcquisitionMetadata(metadata, xi);

                    IEnumerable<XElement> signals;
                    // Takes every child element of every Signals element, whatever its name, so
                    // each child is read as one signal.
                    signals = xi.Elements(NameSignals).Elements();
                    foreach (var signal in signals)
                    {
                        SignalMetadata sm;
                        sm = ReadSignalMetadata(signal);
                        // Signals are keyed by the TraceId read from the element; a signal without
                        // a TraceId element gets String.Empty as its key.
                        metadata.Signals.Add(ReadSignalMetadata(signal).TraceId, sm);
                    }
                }
            }

            return metadata;
        }

        /// <summary>
        /// The callback receives both warnings and errors and sets the flag for either, so the
        /// result is true when the document does not fully conform. Supplying a handler means
        /// problems are reported through it instead of being thrown.
        /// </summary>
        internal static bool Validate(XDocument document)
        {
            bool errors = false;

            document.Validate(Schemaset,
                (o, e) =>
                {
                    errors = true;
                });

            return errors;
        }

        /// <summary>
        /// Reads InjectionInfo/Version with int.MaxValue as the fallback, so a missing or
        /// non-numeric version never qualifies. Example: version 2 gives true, version 3 gives
        /// false, and a document without ACMD or InjectionInfo gives false.
        /// </summary>
        internal static bool CouldValidate(XDocument acmd)
        {
            XElement acmdElem; //ACMD
            acmdElem = acmd.Element(NameAcmd);
            if (acmdElem != null)
            {
                XElement xi; //InjectionInfo
                xi = acmdElem.Element(NameInjectionInfo);
                if (xi != null)
                {
                    int version = ReadValueInt(xi, NameVersion, int.MaxValue);

                    if (version <= AcmdVersion)
                    {
                        //old acmds or no acmds can be validated against the schema
                        return true;
                    }
                }
            }

            return false;
        }

        #region Write

        /// <summary>
        /// Reading and writing share these XName fields, so changing one changes both the saved
        /// format and what Load recognises.
        /// </summary>
        readonly static XNamespace NameNameSpace = "urn:schemas-agilent-com:acmd20";
        readonly static XName NameAcmd = NameNameSpace + "ACMD";
        readonly static XName NameInjectionInfo = NameNameSpace + "InjectionInfo";
        readonly static XName NameVersion = NameNameSpace + "Version";
        readonly static XName NameLocation = NameNameSpace + "Location";
        readonly static XName NameInjectionSource = NameNameSpace + "InjectionSource";
        readonly static XName NameInjectionVolume = NameNameSpace + "InjectionVolume";
        readonly static XName NameInjectionVolumeUnits = NameNameSpace + "InjectionVolumeUnits";
        readonly static XName NameSequenceLine = NameNameSpace + "SequenceLine";
        readonly static XName NameReplicate = NameNameSpace + "Replicate";
        readonly static XName NameSampleName = NameNameSpace + "SampleName";
        readonly static XName NameRunOperator = NameNameSpace + "RunOperator";
        readonly static XName NameBarcode = NameNameSpace + "Barcode";
        readonly static XName NameRunDateTime = NameNameSpace + "RunDateTime";
        readonly static XName NameAcquisitionMethod = NameNameSpace + "AcquisitionMethod";
        readonly static XName NameSignals = NameNameSpace + "Signals";
        readonly static XName NameSignal = NameNameSpace + "Signal";
        readonly static XName NameEncoding = NameNameSpace + "Encoding";
        readonly static XName NameTraceId = NameNameSpace + "TraceId";
        readonly static XName NameDeviceName = NameNameSpace + "DeviceName";
        readonly static XName NameDeviceNumber = NameNameSpace + "DeviceNumber";
        readonly static XName NameChannelName = NameNameSpace + "ChannelName";
        readonly static XName NameDescription = NameNameSpace + "Description";
        readonly static XName NameTimeStart = NameNameSpace + "TimeStart";
        readonly static XName NameTimeEnd = NameNameSpace + "TimeEnd";
        readonly static XName NameMinimum = NameNameSpace + "Minimum";
        readonly static XName NameMaximum = NameNameSpace + "Maximum";
        readonly static XName NameSlope = NameNameSpace + "Slope";
        readonly static XName NameNumberOfValues = NameNameSpace + "NumberOfValues";
        readonly static XName NameDetectorType = NameNameSpace + "DetectorType";
        readonly static XName NameScaleFactor = NameNameSpace + "ScaleFactor";
        readonly static XName NameUnits = NameNameSpace + "Units";
        readonly static XName NameNumberOfRecords = NameNameSpace + "NumberOfRecords";
        readonly static XName NameExternalElementPaths = NameNameSpace + "ExternalElementPaths";
        readonly static XName NameGenericResultsChannelId = NameNameSpace + "GenericResultsChannelId";
        readonly static XName NameGenericResultsChannelName = NameNameSpace + "GenericResultsChannelName";
        readonly static XName NameGenericResultsChannelDescription = NameNameSpace + "GenericResultsChannelDescription";
        readonly static XName NameGenericResultsContentId = NameNameSpace + "GenericResultsContentId";
        readonly static XName NameGenericResultsContentSequenceNumber = NameNameSpace + "GenericResultsContentSequenceNumber";
        readonly static XName NameGenericResultsContentType = NameNameSpace + "GenericResultsContentType";
        readonly static XName NameIsIntegrable = NameNameSpace + "IsIntegrable";

        /// <summary>
        /// Creates the ACMD root with InjectionInfo and an empty Signals element. It must run
        /// before WriteSignalMetadata, which looks up that Signals element and hits a null
        /// reference without it, and it can run only once per document because an XDocument allows
        /// a single root element. RunDateTime uses RoundtripKind so its UTC, local or unspecified
        /// kind survives a reload, and null string properties become empty elements that read back
        /// as String.Empty.
        /// </summary>
        private static void WriteInjectionAcquisitionMetadata(XDocument acmd, InjectionAcquisitionMetadata metadata)
        {
            acmd.Add(
                new XElement(
                    NameAcmd,
                    new XElement(
                        NameInjectionInfo,
                        new XComment("Injection Info containing run related information valid for all Signals"),
                        new XElement(NameVersion, AcmdVersion),
                        new XElement(NameLocation, metadata.Location),
                        new XElement(NameInjectionSource, metadata.InjectionSource),
                        new XElement(NameInjectionVolume, metadata.InjectionVolume),
                        new XElement(NameInjectionVolumeUnits, metadata.InjectionVolumeUnits),
                        new XElement(NameSequenceLine, metadata.SequenceLine),
                        new XElement(NameReplicate, metadata.Replicate),
                        new XElement(NameSampleName, metadata.SampleName),
                        new XElement(NameRunOperator, metadata.RunOperator),
                        new XElement(NameBarcode, metadata.Barcode),
                        new XElement(NameRunDateTime, XmlConvert.ToString(metadata.RunDateTime, XmlDateTimeSerializationMode.RoundtripKind)),
                        new XElement(NameAcquisitionMethod, metadata.AcquisitionMethod),
                        new XElement(NameSignals))));
        }

        /// <summary>
        /// Appends one Signal element under ACMD/InjectionInfo/Signals. DetectorType is stored as
        /// its integer value. LINQ to XML writes non-string values in XML schema form, for example
        /// true or false for IsIntegrable, and the invariant-culture readers below parse them back.
        /// </summary>
        private static void WriteSignalMetadata(XDocument acmd, SignalMetadata signalMetadata)
        {
            acmd.Element(NameAcmd).Element(NameInjectionInfo).Element(NameSignals).Add(
                new XElement(
                    NameSignal,
                        new XElement(NameEncoding, signalMetadata.Encoding),
                        new XElement(NameTraceId, signalMetadata.TraceId),
                        new XElement(NameDeviceName, signalMetadata.DeviceName),
                        new XElement(NameDeviceNumber, signalMetadata.DeviceNumber),
                        new XElement(NameChannelName, signalMetadata.ChannelName),
                        new XElement(NameDescription, signalMetadata.Description),
                        new XElement(NameTimeStart, signalMetadata.StartTime),
                        new XElement(NameTimeEnd, signalMetadata.EndTime),
                        new XElement(NameMinimum, signalMetadata.Min),
                        new XElement(NameMaximum, signalMetadata.Max),
                        new XElement(NameSlope, signalMetadata.Slope),
                        new XElement(NameNumberOfValues, signalMetadata.NumberOfValues),
                        new XElement(NameDetectorType, (int)signalMetadata.DetectorType),
                        new XElement(NameScaleFactor, signalMetadata.ScaleFactor),
                        new XElement(NameUnits, signalMetadata.Units),
                        new XElement(NameNumberOfRecords, signalMetadata.NumberOfRecords),
                        new XElement(NameExternalElementPaths, signalMetadata.ExternalElementPaths),
                        new XElement(NameGenericResultsChannelId, signalMetadata.DataChannelId),
                        new XElement(NameGenericResultsChannelName, signalMetadata.DataChannelName),
                        new XElement(NameGenericResultsChannelDescription, signalMetadata.DataChannelDescription),
                        new XElement(NameGenericResultsContentId, signalMetadata.DataContentId),
                        new XElement(NameGenericResultsContentSequenceNumber, signalMetadata.DataContentSequenceNumber),
                        new XElement(NameGenericResultsContentType, signalMetadata.DataContentType),
                        new XElement(NameIsIntegrable, signalMetadata.IsIntegrable)
                        )
                );
        }

        #endregion

        #region Read

        /// <summary>
        /// Version falls back to AcmdVersion here, so a missing Version element reads without a
        /// warning, while any other value only logs one. The fields are filled in either case.
        /// </summary>
        private static void ReadInjectionAcquisitionMetadata(RawMetadata metadata, XElement xi)
        {
            if (xi != null)
            {
                int version = ReadValueInt(xi, NameVersion, AcmdVersion);

                if (version != AcmdVersion)
                {
                    RawDataTrace.LogWarning(string.Format(System.Globalization.CultureInfo.InvariantCulture, "RawData unexpected Acmd Version {0}", version));
                }

                metadata.InjectionAcquisitionMetadata.SampleName = ReadValueString(xi, NameSampleName);
                metadata.InjectionAcquisitionMetadata.RunOperator = ReadValueString(xi, NameRunOperator);
                metadata.InjectionAcquisitionMetadata.Barcode = ReadValueString(xi, NameBarcode);
                metadata.InjectionAcquisitionMetadata.AcquisitionMethod = ReadValueString(xi, NameAcquisitionMethod);
                metadata.InjectionAcquisitionMetadata.InjectionSource = ReadValueString(xi, NameInjectionSource);
                metadata.InjectionAcquisitionMetadata.InjectionVolumeUnits = ReadValueString(xi, NameInjectionVolumeUnits);
                metadata.InjectionAcquisitionMetadata.Location = ReadValueString(xi, NameLocation);
                metadata.InjectionAcquisitionMetadata.SequenceLine = ReadValueShort(xi, NameSequenceLine);
                metadata.InjectionAcquisitionMetadata.Replicate = ReadValueShort(xi, NameReplicate);
                metadata.InjectionAcquisitionMetadata.RunDateTime = ReadValueDateTime(xi, NameRunDateTime);
                metadata.InjectionAcquisitionMetadata.InjectionVolume = ReadValueDouble(xi, NameInjectionVolume);
            }
        }

        /// <summary>
        /// Builds a new SignalMetadata from one Signal element with every child optional: missing
        /// text gives String.Empty, missing or unparsable numbers give 0, and a missing
        /// IsIntegrable gives true.
        /// </summary>
        private static SignalMetadata ReadSignalMetadata(XElement signal)
        {
            SignalMetadata readMetadata;
            string encoding = ReadValueString(signal, NameEncoding);
            string traceId = ReadValueString(signal, NameTraceId);
            string deviceName = ReadValueString(signal, NameDeviceName);
            string deviceNumber = ReadValueString(signal, NameDeviceNumber);
            string channelName = ReadValueString(signal, NameChannelName);
            string desc = ReadValueString(signal, NameDescription);
            double startTime = ReadValueDouble(signal, NameTimeStart);
            double endTime = ReadValueDouble(signal, NameTimeEnd);
            double min = ReadValueDouble(signal, NameMinimum);
            double max = ReadValueDouble(signal, NameMaximum);
            double slope = ReadValueDouble(signal, NameSlope);
            long NoV = ReadValueLong(signal, NameNumberOfValues);
            long dtt = ReadValueInt(signal, NameDetectorType, 0);
            // The integer is cast without a range check, so a value with no matching enum member
            // is kept as that number.
            SpectraDetectorType spDetType = (SpectraDetectorType)dtt;
            double scaleFactor = ReadValueDouble(signal, NameScaleFactor);
            string units = ReadValueString(signal, NameUnits);
            int NoR = ReadValueInt(signal, NameNumberOfRecords, 0);
            string externalElementPaths = ReadValueString(signal, NameExternalElementPaths);
            string dataChId = ReadValueString(signal, NameGenericResultsChannelId);
            string dataChName = ReadValueString(signal, NameGenericResultsChannelName);
            string dataChDesc = ReadValueString(signal, NameGenericResultsChannelDescription);
            string dataContentId = ReadValueString(signal, NameGenericResultsContentId);
            string dataContentSeqNo = ReadValueString(signal, NameGenericResultsContentSequenceNumber);
            string dataContentType = ReadValueString(signal, NameGenericResultsContentType);
            bool isIntegrable = ReadValueBool(signal, NameIsIntegrable);

            readMetadata = new SignalMetadata()
            {
                TraceId = traceId,
                DeviceName = deviceName,
                DeviceNumber = deviceNumber,
                ChannelName = channelName,
                Description = desc,
                Encoding = encoding,
                StartTime = startTime,
                EndTime = endTime,
                Min = min,
                Max = max,
                Slope = slope,
                NumberOfValues = NoV,
                DetectorType = spDetType,
                ScaleFactor = scaleFactor,
                Units = units,
                NumberOfRecords = NoR,
                ExternalElementPaths = externalElementPaths,
                DataChannelId = dataChId,
                DataChannelName = dataChName,
                DataChannelDescription = dataChDesc,
                DataContentId = dataContentId,
                DataContentSequenceNumber = dataContentSeqNo,
                DataContentType = dataContentType,
                IsIntegrable = isIntegrable
            };

            return readMetadata;
        }

        /// <summary>
        /// Empty and missing elements both give String.Empty, so callers cannot tell them apart.
        /// </summary>
        private static string ReadValueString(XElement xelement, XName elem)
        {
            XElement val = xelement.Element(elem);
            if (val != null)
                return val.Value;
            else
                return String.Empty;
        }

        /// <summary>
        /// NumberStyles.Any with the invariant culture accepts forms such as "1,000" or " 12 ".
        /// Text that does not fit a short, for example 40000, returns 0 just like a missing
        /// element.
        /// </summary>
        private static short ReadValueShort(XElement xelement, XName elem)
        {
            XElement val = xelement.Element(elem);
            if (val != null)
            {
                short shortValue;
                if (short.TryParse(val.Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out shortValue))
                    return shortValue;
            }
            return 0;
        }

        /// <summary>
        /// Uses the same parsing rules as ReadValueShort, but the caller chooses the fallback:
        /// CouldValidate passes int.MaxValue and ReadInjectionAcquisitionMetadata passes
        /// AcmdVersion.
        /// </summary>
        private static int ReadValueInt(XElement xelement, XName elem, int defaultValue = 0)
        {
            XElement val = xelement.Element(elem);
            if (val != null)
            {
                int intValue;
                if (int.TryParse(val.Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out intValue))
                    return intValue;
            }
            return defaultValue;
        }


        /// <summary>
        /// Parse failure and absence both return 0.0, so a stored zero cannot be told apart from a
        /// missing value.
        /// </summary>
        private static double ReadValueDouble(XElement xelement, XName elem)
        {
            XElement val = xelement.Element(elem);
            if (val != null)
            {
                double doubleValue;
                if (double.TryParse(val.Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out doubleValue))
                    return doubleValue;
            }
            return 0.0;
        }

        private static long ReadValueLong(XElement xelement, XName elem)
        {
            XElement val = xelement.Element(elem);
            if (val != null)
            {
                long longValue;
                if (long.TryParse(val.Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out longValue))
                    return longValue;
            }
            return 0L;
        }

        /// <summary>
        /// Unlike the numeric readers, this one does not catch malformed text:
        /// XmlConvert.ToDateTime throws a FormatException. A missing element gives
        /// DateTime.MinValue.
        /// </summary>
        private static DateTime ReadValueDateTime(XElement xelement, XName elem)
        {
            XElement val = xelement.Element(elem);
            if (val != null)
            {
                DateTime dateTime = XmlConvert.ToDateTime(val.Value, XmlDateTimeSerializationMode.RoundtripKind);               
                return dateTime;
            }
            else
                return DateTime.MinValue;
        }

        /// <summary>
        /// A missing element returns defaultValue, which is true unless the caller passes another.
        /// Present text must be an XML boolean (true, false, 1 or 0), otherwise XmlConvert throws.
        /// </summary>
        private static bool ReadValueBool(XElement xelement, XName elem, bool defaultValue = true)
        {
            XElement val = xelement.Element(elem);
            if (val != null)
            {
                bool boolValue = XmlConvert.ToBoolean(val.Value);
                return boolValue;
            }
            else
                return defaultValue;
        }

        #endregion
    }
}
