/*
 * Works out the byte layout of scan records and their per-spectrum headers from the MSScan.xsd
 * schema in a data directory. The constructor first scans the schema as plain text, collecting
 * known field names in order from the ScanRecordType sequence. It then reads SpectrumParamsType
 * and DataDependentScanParamType when that scan shows they are referenced. If the text scan
 * throws, the fields are gathered again through a full XmlSchema parse. The size properties later
 * use the collected field lists and 32-bit flags, adding fixed per-field byte widths and caching
 * each total on first read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Represent fields in the MSScan.xml ScanRecord.
    /// </summary>
    internal class ScanRecordSchema : IDisposable
    {
        /// <summary>
        /// Relative to the data directory; the constructor combines the two into schemaPath.
        /// </summary>
        private const string SCHEMA_FILE = "AcqData/MSScan.xsd";

        /// <summary>
        /// Maps every ScanRecordField member name to its value, so a schema element becomes a field
        /// only when its name exactly matches a member name.
        /// </summary>
        private static Dictionary<string, ScanRecordField> sFieldIDs;

        private string schemaPath;
        /// <summary>
        /// Scan record fields in the order they were found, including DataDependentScanParamType
        /// fields; this order decides massCalOffsetOffset.
        /// </summary>
        private List<ScanRecordField> fields;
        /// <summary>
        /// Per-spectrum fields other than the four fixed ones that RemoveRequiredSpectrumFields
        /// strips out.
        /// </summary>
        private List<ScanRecordField> optionalSpectrumFields;
        /// <summary>
        /// 0 means not yet computed; ScanRecordHeaderSize and MassCalOffsetOffset fill it on first
        /// read.
        /// </summary>
        private int scanRecordHeaderSize;
        private int spectrumHeaderSize;
        /// <summary>
        /// Byte offset of MassCalOffset within the scan record header. It is set only as a side
        /// effect of GetScanRecordHeaderSize and stays 0 if no MassCalOffset field was found.
        /// </summary>
        private int massCalOffsetOffset;
        private bool hasCycleNumber;
        /// <summary>
        /// True when the schema types MassCalOffset as int, giving 4 bytes in the header size;
        /// false gives 8 bytes.
        /// </summary>
        private bool isMassCalOffset32bit;
        private bool isActualsOffset32bit;

        /// <summary>
        /// Enum.GetNames returns each name once, so Add never meets a duplicate key.
        /// </summary>
        static ScanRecordSchema()
        {
            sFieldIDs = new Dictionary<string, ScanRecordField>();
            String[] names = Enum.GetNames(typeof (ScanRecordField));
            foreach (string name in names)
            {
                sFieldIDs.Add(name, (ScanRecordField) Enum.Parse(typeof (ScanRecordField), name));
            }
        }

        /// <summary>
        /// Throws ApplicationException with a localized message if the schema file is missing;
        /// otherwise the field lists and flags are complete when the constructor returns.
        /// </summary>
        internal ScanRecordSchema(string dataDirectory)
        {
            schemaPath = Path.Combine(dataDirectory, SCHEMA_FILE);
            fields = new List<ScanRecordField>();
            optionalSpectrumFields = new List<ScanRecordField>();
            if (!File.Exists(schemaPath))
                throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture, Resources.Msg_RecordSchemaNotFound, schemaPath));
            FastParseSchema();
        }

        /// <summary>
        /// Dispose the ScanRecordSchema
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        /// <summary>
        /// Clears both lists and drops them; afterwards Fields and OptionalSpectrumFields return
        /// null, while sizes already cached keep their values.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (fields != null)
                {
                    fields.Clear();
                    fields = null;
                }
                if (optionalSpectrumFields != null)
                {
                    optionalSpectrumFields.Clear();
                    optionalSpectrumFields = null;
                }
            }
        }

        internal List<ScanRecordField> Fields
        {
            get { return fields; }
        }

        internal List<ScanRecordField> OptionalSpectrumFields
        {
            get { return optionalSpectrumFields; }
        }

        internal bool HasCycleNumber
        {
            get { return hasCycleNumber; }
        }

        public bool IsMassCalOffset32bit
        {
            get { return isMassCalOffset32bit; }
        }

        public bool IsActualsOffset32bit
        {
            get { return isActualsOffset32bit; }
        }

        /// <summary>
        /// Computed from fields on first read; a computed size is never 0 because the base is 52,
        /// so the cache check cannot repeat the work.
        /// </summary>
        public int ScanRecordHeaderSize
        {
            get
            {
                if (scanRecordHeaderSize == 0)
                    scanRecordHeaderSize = GetScanRecordHeaderSize();
                return scanRecordHeaderSize;
            }
        }

        /// <summary>
        /// Cached in the same way as ScanRecordHeaderSize; the smallest possible value is 20 bytes
        /// for the four fixed spectrum header values.
        /// </summary>
        public int SpectrumHeaderSize
        {
            get
            {
                if (spectrumHeaderSize == 0)
                    spectrumHeaderSize = GetSpectrumHeaderSize();
                return spectrumHeaderSize;
            }
        }

        /// <summary>
        /// Checks the header size only to run GetScanRecordHeaderSize, which is what sets
        /// massCalOffsetOffset.
        /// </summary>
        public int MassCalOffsetOffset
        {
            get
            {
                if (scanRecordHeaderSize == 0)
                    scanRecordHeaderSize = GetScanRecordHeaderSize();
                return massCalOffsetOffset;
            }
        }

        /// <summary>
        /// Total bytes of one scan record holding nSpectra spectrum headers; for example, a 60-byte
        /// header with 56-byte spectrum headers gives 60 + 3*56 = 228 for three spectra.
        /// </summary>
        public int GetScanRecordSize(int nSpectra)
        {
            return ScanRecordHeaderSize + nSpectra*SpectrumHeaderSize;
        }

        /// <summary>
        /// Fallback used when the text scan fails. Complex types are visited in the order they
        /// appear in the file, so DataDependentScanParamType fields are placed in fields according
        /// to where that type sits relative to ScanRecordType.
        /// </summary>
        private void ParseSchema()
        {
            XmlReader reader = null;
            try
            {
                // A null XmlResolver keeps the reader from fetching external resources that the
                // schema refers to.
                reader = new XmlTextReader(schemaPath) { XmlResolver = null };
                XmlSchema schema = XmlSchema.Read(reader, null);
                foreach (XmlSchemaObject xsmObject in schema.Items)
                {
                    XmlSchemaComplexType complexType = xsmObject as XmlSchemaComplexType;
                    if (complexType != null)
                    {
                        if (complexType.Name == "ScanRecordType")
                            ParseComplexType(complexType, fields);
                        else if (complexType.Name == "DataDependentScanParamType")
                            ParseComplexType(complexType, fields);
                        else if (complexType.Name == "SpectrumParamsType")
                        {
                            ParseComplexType(complexType, optionalSpectrumFields);
                            RemoveRequiredSpectrumFields();
                            // Parsing stops at SpectrumParamsType, so complex types declared after
                            // it are never read.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Examines only a top-level sequence particle; elements nested deeper or held in other
        /// particle kinds are ignored, as are elements whose name is not a ScanRecordField member.
        /// </summary>
        private void ParseComplexType(XmlSchemaComplexType complexType, List<ScanRecordField> fieldList)
        {
            XmlSchemaSequence sequence = complexType.Particle as XmlSchemaSequence;
            if (sequence != null)
            {
                foreach (XmlSchemaObject item in sequence.Items)
                {
                    XmlSchemaElement element = item as XmlSchemaElement;
                    if (element != null && sFieldIDs.ContainsKey(element.Name))
                    {
                        ScanRecordField field = sFieldIDs[element.Name];
                        fieldList.Add(field);
                        // The 32-bit checks below compare the element's declared type name with
                        // "int"; any other type, such as long, leaves the flag false and counts 8
                        // bytes.
                        if (ScanRecordField.CycleNumber == field)
                            hasCycleNumber = true;
                        else if (ScanRecordField.MassCalOffset == field)
                            isMassCalOffset32bit = element.SchemaTypeName.Name == "int";
                        else if (ScanRecordField.ActualsOffset == field)
                            isActualsOffset32bit = element.SchemaTypeName.Name == "int";
                    }
                }
            }
        }

        /// <summary>
        /// GetSpectrumHeaderSize always counts these four spectrum values, so removing them here
        /// keeps them from being counted twice; Remove drops only the first occurrence of each.
        /// </summary>
        private void RemoveRequiredSpectrumFields()
        {
            optionalSpectrumFields.Remove(ScanRecordField.SpectrumFormatID);
            optionalSpectrumFields.Remove(ScanRecordField.SpectrumOffset);
            optionalSpectrumFields.Remove(ScanRecordField.ByteCount);
            optionalSpectrumFields.Remove(ScanRecordField.PointCount);
        }

        /// <summary>
        /// Fast path that searches the raw text instead of building an XmlSchema. Any failure, such
        /// as IndexOf returning -1 for a type name that is missing and making Substring throw,
        /// lands in the catch and reparses with ParseSchema.
        /// </summary>
        private void FastParseSchema()
        {
            try
            {
                StreamReader stream = new StreamReader(schemaPath);
                String schema = stream.ReadToEnd();
                stream.Close();
                string buf = schema;

                // Skips to the first element declared after the ScanRecordType name, so the
                // sequence scan starts on a field line.
                buf = buf.Substring(buf.IndexOf("name=\"ScanRecordType\">"));
                buf = buf.Substring(buf.IndexOf("<xs:element"));
                StringReader sr = new StringReader(buf);
                bool foundSpectrumParamsType;
                bool foundDataDependentScanParamType;
                // The out flags report whether ScanRecordType references SpectrumParamValues and
                // DataDependentScanParamType, and so which of the blocks below run.
                FastParseSequence(sr, schema, fields, out foundSpectrumParamsType, out foundDataDependentScanParamType);
                if (foundSpectrumParamsType)
                {
                    buf = schema.Substring(schema.IndexOf("name=\"SpectrumParamsType\">"));
                    buf = buf.Substring(buf.IndexOf("<xs:element"));
                    bool foundSpectrumParamValues;
                    // Both out results go into one variable because references nested inside
                    // SpectrumParamsType are not followed from here.
                    FastParseSequence(new StringReader(buf), buf, optionalSpectrumFields, out foundSpectrumParamValues, out foundSpectrumParamValues);
                    RemoveRequiredSpectrumFields();
                }
                if (foundDataDependentScanParamType)
                {
                    buf = schema.Substring(schema.IndexOf("name=\"DataDependentScanParamType\">"));
                    buf = buf.Substring(buf.IndexOf("<xs:element"));
                    bool unused;
                    // These fields are appended after all ScanRecordType fields, so they never
                    // shift massCalOffsetOffset when MassCalOffset is a ScanRecordType field.
                    FastParseSequence(new StringReader(buf), buf, fields, out unused, out unused);
                }
            }
            catch (Exception)
            {
                // Resets whatever the fast scan may have partly filled, so ParseSchema starts from
                // empty lists and false 32-bit flags.
                fields.Clear();
                optionalSpectrumFields.Clear();
                isMassCalOffset32bit = false;
                isActualsOffset32bit = false;
                ParseSchema();
            }
        }

        /// <summary>
        /// Reads one xs:sequence from the reader line by line, trimming each line, and adds each
        /// element whose name matches a ScanRecordField member to fieldList. It stops at the
        /// closing sequence tag or at the end of the text. Lines inside multi-line XML comments are
        /// skipped.
        /// </summary>
        private void FastParseSequence(StringReader reader, string fileBuf,
                                               List<ScanRecordField> fieldList, // list to add to
                                                out bool foundSpectrumParamValues, 
                                                out bool foundDataDependentScanParamType) 
        {
            String schemaLine = null;
            string fieldName = null;
            bool inComment = false;
            bool inPadding = false;
            bool done = false;

            foundDataDependentScanParamType = false;
            foundSpectrumParamValues = false;
            do
            {
                schemaLine = reader.ReadLine();
                if (schemaLine == null)
                {
                    done = true;
                    continue;
                }
                schemaLine = schemaLine.Trim();
                if (!inComment)
                {
                    if (schemaLine.StartsWith("<!--"))
                    {
                        // A comment closed on the same line leaves inComment false; otherwise
                        // every line up to one ending in "-->" is ignored.
                        inComment = !schemaLine.EndsWith("-->");
                    }
                    else if (schemaLine.StartsWith("<xs:element"))
                    {
                        // Whenever name= is present, nameStart is greater than 0, since the line
                        // begins with "<xs:element"; element lines without a name attribute are
                        // skipped.
                        int nameStart = schemaLine.IndexOf("name=");
                        if (nameStart > 0)
                        {
                            // For example, from <xs:element name="CycleNumber" type="xs:int"/> the
                            // text after name=" is cut at the next quote, leaving CycleNumber.
                            nameStart += "name=\"".Length;
                            fieldName = schemaLine.Substring(nameStart);
                            fieldName = fieldName.Substring(0, fieldName.IndexOf("\""));
                            if (sFieldIDs.ContainsKey(fieldName))
                            {
                                ScanRecordField field = sFieldIDs[fieldName];
                                fieldList.Add(field);
                                // The 32-bit tests below are substring checks on the whole line,
                                // so they work only when the type attribute is on the same line as
                                // the name.
                                if (ScanRecordField.CycleNumber == field)
                                    hasCycleNumber = true;
                                else if (ScanRecordField.MassCalOffset == field)
                                    isMassCalOffset32bit = schemaLine.Contains("xs:int");
                                else if (ScanRecordField.ActualsOffset == field)
                                    isActualsOffset32bit = schemaLine.Contains("xs:int");
                                else if (ScanRecordField.Padding == field)
                                    inPadding = true;
                            }
                            else if (fieldName == "SpectrumParamValues")
                            {
                                // Only recorded here; the caller then scans SpectrumParamsType
                                // itself.
                                foundSpectrumParamValues = true;
                            }
                            else if (fieldName == "DataDependentScanParamType")
                            {
                                foundDataDependentScanParamType = true;
                            }
                        }
                    }
                    else if (schemaLine.StartsWith("</xs:sequence>"))
                    {
                        // A Padding element brings its own nested sequence, so the first closing
                        // tag after it ends only that nested sequence and the next closing tag
                        // ends the scan.
                        if (inPadding)
                            inPadding = false;
                        else
                            done = true;
                    }
                }
                else if (schemaLine.EndsWith("-->"))
                {
                    // Leaves comment mode; the closing line itself is not parsed.
                    inComment = false;
                }
            } while (!done);
        }

        private void FastParseSequence(StringReader reader, string fileBuf, bool spectrumFormatFields)
        {
            String schemaLine = null;
            string fieldName = null;
            bool inComment = false;
            bool done = false;
            List<ScanRecordField> tempFieldList = spectrumFormatFields ? optionalSpectrumFields : fields;

            do
            {
                schemaLine = reader.ReadLine();
                if (schemaLine == null)
                {
                    done = true;
                    continue;
                }
                schemaLine = schemaLine.Trim();
                if (!inComment)
                {
                    if (schemaLine.StartsWith("<!--"))
                        inComment = !schemaLine.EndsWith("-->");
                    else if (schemaLine.StartsWith("<xs:element name"))
                    {
                        fieldName = schemaLine.Substring("<xs:element name=\"".Length);
                        fieldName = fieldName.Substring(0, fieldName.IndexOf("\""));
                        if (sFieldIDs.ContainsKey(fieldName))
                        {
                            ScanRecordField field = sFieldIDs[fieldName];
                            tempFieldList.Add(field);
                            if (ScanRecordField.CycleNumber == field)
                                hasCycleNumber = true;
                        }
                        else if (fieldName == "SpectrumParamValues")
                        {
                            string buf = fileBuf;
                            buf = buf.Substring(buf.IndexOf("name=\"SpectrumParamsType\">"));
                            buf = buf.Substring(buf.IndexOf("<xs:element"));
                            StringReader sr = new StringReader(buf);
                            FastParseSequence(sr, buf, true);
                            RemoveRequiredSpectrumFields();
                        }
                        else if (!spectrumFormatFields && fieldName == "DataDependentScanParamType")
                        {
                            string buf = fileBuf;
                            buf = buf.Substring(buf.IndexOf("name=\"DataDependentScanParamType\">"));
                            buf = buf.Substring(buf.IndexOf("<xs:element"));
                            StringReader sr = new StringReader(buf);
                            FastParseSequence(sr, buf, false);
                        }
                    }
                }
                else if (schemaLine.EndsWith("-->"))
                    inComment = false;
                else if (schemaLine == "</xs:sequence>")
                    done = true;
            } while (!done);
        }

        /// <summary>
        /// Starts from 52 bytes for the fields present in every scan record and adds the width of
        /// each listed field it knows; other fields add nothing. For example, CycleNumber followed
        /// by a 32-bit MassCalOffset gives massCalOffsetOffset = 56 and a size of 60.
        /// </summary>
        private int GetScanRecordHeaderSize()
        {
            int result = 52;  // the size of all fields in ScanRecordType that always appear
            foreach (ScanRecordField field in fields)
            {
                switch (field)
                {
                    case ScanRecordField.CalibrationID:
                        result += 4;
                        break;
                    case ScanRecordField.CycleNumber:
                        result += 4;
                        break;
                    case ScanRecordField.Status:
                        result += 4;
                        break;
                    case ScanRecordField.IonMode:
                        result += 4;
                        break;
                    case ScanRecordField.IonPolarity:
                        result += 4;
                        break;
                    case ScanRecordField.Fragmentor:
                        result += 8;
                        break;
                    case ScanRecordField.CollisionEnergy:
                        result += 8;
                        break;
                    case ScanRecordField.MzOfInterest:
                        result += 8;
                        break;
                    case ScanRecordField.AbundanceLimit:
                        result += 8;
                        break;
                    case ScanRecordField.SamplingPeriod:
                        result += 8;
                        break;
                    case ScanRecordField.MeasuredMassRangeMin:
                        result += 8;
                        break;
                    case ScanRecordField.MeasuredMassRangeMax:
                        result += 8;
                        break;
                    case ScanRecordField.Threshold:
                        result += 8;
                        break;
                    case ScanRecordField.ChargeState:
                        result += 4;
                        break;
                    case ScanRecordField.FragmentationMode:
                        result += 4;
                        break;
                    case ScanRecordField.IsFragmentorDynamic:
                        result += 4;
                        break;
                    case ScanRecordField.IsCollisionEnergyDynamic:
                        result += 4;
                        break;
                    case ScanRecordField.ChromScaleFactor:
                        result += 4;
                        break;
                    case ScanRecordField.DDScanID:
                        result += 4;
                        break;
                    case ScanRecordField.DDScanParamMz:
                        result += 8;
                        break;
                    case ScanRecordField.MassCalOffset:
                        // Recorded before adding the field's own width, so it is the byte offset
                        // where MassCalOffset begins.
                        massCalOffsetOffset = result;
                        if (IsMassCalOffset32bit)
                            result += 4;
                        else
                            result += 8;
                        break;
                    case ScanRecordField.ActualsOffset:
                        if (IsActualsOffset32bit)
                            result += 4;
                        else
                            result += 8;
                        break;
                    case ScanRecordField.NumOfActualsPerScan:
                        result += 4;
                        break;
                    case ScanRecordField.OneDataRangeDeltaYOffset:
                        result += 4;
                        break;
                    default:
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Starts from the 20 bytes of the four fixed header values and adds each optional field's
        /// width. For example, MinX, MaxX, MinY, MaxY and UncompressedByteCount give 20 + 32 + 4 =
        /// 56.
        /// </summary>
        private int GetSpectrumHeaderSize()
        {
            int result = 0;
            result += 4; // spectrumId
            result += 8; // spectrumOffset
            result += 4; // byteCount
            result += 4; // pointCount

            foreach (ScanRecordField field in optionalSpectrumFields)
            {
                switch (field)
                {
                    case ScanRecordField.MinX:
                        result += 8;
                        break;
                    case ScanRecordField.MinY:
                        result += 8;
                        break;
                    case ScanRecordField.MaxX:
                        result += 8;
                        break;
                    case ScanRecordField.MaxY:
                        result += 8;
                        break;
                    case ScanRecordField.MeasuredNoise:
                        result += 8;
                        break;
                    case ScanRecordField.UncompressedByteCount:
                        result += 4;
                        break;
                    case ScanRecordField.OneDataRangeDeltaYOffset:
                        result += 4;
                        break;
                    default:
                        break;
                }
            }
            return result;
        }
    }
}
