// Stands in for the data-system reader of MSScan.xsd (shared BaseCommon assembly). The field list starts with
// SPECTRUM_HDR (the scan record), then the elements of ScanRecordType in order; an element of a complex type
// (SpectrumParamValues, DDItems, XSpecificParamValues) adds its section marker followed by that type's elements,
// and Padding adds PADDING. The schema's version attribute is the MSScan.bin file version. ReadSchema takes a
// file path or the schema text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class MsScanSchemaReader : IMsScanSchemaReader
    {
        private static readonly Dictionary<string, MsScanHdrField> s_names = new Dictionary<string, MsScanHdrField>
        {
            { "ScanRecordType", MsScanHdrField.SPECTRUM_HDR },
            { "ScanID", MsScanHdrField.SCAN_ID }, { "ScanMethodID", MsScanHdrField.METHOD_ID },
            { "TimeSegmentID", MsScanHdrField.TIMESEGMENT_ID }, { "ScanTime", MsScanHdrField.SCAN_TIME },
            { "MSLevel", MsScanHdrField.MS_LEVEL }, { "ScanType", MsScanHdrField.MS_SCANTYPE }, { "TIC", MsScanHdrField.TIC },
            { "BasePeakMZ", MsScanHdrField.BASE_PEAK_X }, { "BasePeakValue", MsScanHdrField.BASE_PEAK_Y },
            { "CalibrationID", MsScanHdrField.CALIB_ID }, { "CycleNumber", MsScanHdrField.CYCLE_NUM },
            { "Status", MsScanHdrField.STATUS_ID }, { "IonMode", MsScanHdrField.ION_MODE }, { "IonPolarity", MsScanHdrField.ION_POLARITY },
            { "Fragmentor", MsScanHdrField.FRAGMENTOR }, { "CollisionEnergy", MsScanHdrField.COLLISION_ENERGY },
            { "MzOfInterest", MsScanHdrField.MZ_OF_INTEREST }, { "MzIsolationWidth", MsScanHdrField.MZ_ISOLATION_WIDTH },
            { "AbundanceLimit", MsScanHdrField.ABUNDANCE_LIMIT }, { "SamplingPeriod", MsScanHdrField.SAMPLING_PERIOD },
            { "DwellTime", MsScanHdrField.DWELL_TIME }, { "MeasuredMassRangeMin", MsScanHdrField.MEASURED_MASS_RANGE_MIN },
            { "MeasuredMassRangeMax", MsScanHdrField.MEASURED_MASS_RANGE_MAX }, { "Threshold", MsScanHdrField.THRESHOLD },
            { "ChargeState", MsScanHdrField.CHARGE_STATE }, { "FragmentationMode", MsScanHdrField.FRAGMENTATION_MODE },
            { "IsFragmentorDynamic", MsScanHdrField.IS_FRAGMENTOR_DYNAMIC }, { "IsCollisionEnergyDynamic", MsScanHdrField.IS_COLL_ENERGY_DYNAMIC },
            { "ChromScaleFactor", MsScanHdrField.CHROM_SCALE_FACTOR }, { "MassCalOffset", MsScanHdrField.MASS_CAL_OFFSET },
            { "ActualsOffset", MsScanHdrField.ACTUALS_OFFSET }, { "NumOfActualsPerScan", MsScanHdrField.NUM_OF_ACTUALS },
            { "CompensationField", MsScanHdrField.COMPENSATION_FIELD }, { "DispersionField", MsScanHdrField.DISPERSION_FIELD },
            { "DDScanID", MsScanHdrField.DD_SCAN_ID1 }, { "DDScanID2", MsScanHdrField.DD_SCAN_ID2 }, { "DDScanID3", MsScanHdrField.DD_SCAN_ID3 },
            { "DDScanParamMz", MsScanHdrField.PARENT_MZ_OF_INTEREST },
            { "SpectrumFormatID", MsScanHdrField.SPECTRUM_FMT_ID }, { "SpectrumOffset", MsScanHdrField.SPECTRUM_OFFSET },
            { "ByteCount", MsScanHdrField.SPECTRUM_BYTE_COUNT }, { "PointCount", MsScanHdrField.POINT_COUNT },
            { "UncompressedByteCount", MsScanHdrField.UNCOMPRESSED_BYTE_COUNT },
            { "MinX", MsScanHdrField.SPECTRUM_MINX }, { "MaxX", MsScanHdrField.SPECTRUM_MAXX },
            { "MinY", MsScanHdrField.SPECTRUM_MINY }, { "MaxY", MsScanHdrField.SPECTRUM_MAXY },
            { "MeasuredNoise", MsScanHdrField.MAG }, { "OneDataRangeDeltaYOffset", MsScanHdrField.ONE_DATARANGE_DELTAY_OFFSET },
            { "XSpecificOffset", MsScanHdrField.XSPECIFIC_OFFSET }, { "XSpecificByteCount", MsScanHdrField.XSPECIFIC_BYTECOUNT },
            { "SpectrumParamValues", MsScanHdrField.SPECTRUM_PARAMS }, { "DDItems", MsScanHdrField.DDITEMS_SCAN },
            { "XSpecificParamValues", MsScanHdrField.XSPECIFIC_PARAMS }, { "Padding", MsScanHdrField.PADDING },
        };

        private readonly List<MsScanHdrField> m_fields = new List<MsScanHdrField>();
        private readonly Dictionary<MsScanHdrField, DataFileValueDataType> m_types = new Dictionary<MsScanHdrField, DataFileValueDataType>();
        private readonly List<MsScanHdrField> m_complex = new List<MsScanHdrField>();
        private int m_version;

        public void ReadSchema(string schemaFile)
        {
            Clear();
            XmlSchema schema;
            // The argument is a schema file path, or the schema text itself.
            using (XmlTextReader reader = schemaFile.TrimStart().StartsWith("<", StringComparison.Ordinal)
                ? new XmlTextReader(new System.IO.StringReader(schemaFile)) { XmlResolver = null }
                : new XmlTextReader(schemaFile) { XmlResolver = null })
                schema = XmlSchema.Read(reader, null);
            int.TryParse(schema.Version, NumberStyles.Integer, CultureInfo.InvariantCulture, out m_version);
            Dictionary<string, XmlSchemaComplexType> types = new Dictionary<string, XmlSchemaComplexType>();
            foreach (XmlSchemaObject item in schema.Items)
            {
                XmlSchemaComplexType ct = item as XmlSchemaComplexType;
                if (ct != null && ct.Name != null)
                    types[ct.Name] = ct;
            }
            XmlSchemaComplexType record;
            if (!types.TryGetValue("ScanRecordType", out record))
                throw new XmlSchemaException("ScanRecordType is not defined in " + schemaFile);
            Add(MsScanHdrField.SPECTRUM_HDR, DataFileValueDataType.Unspecified);
            AddSequence(record, types);
        }

        public void Clear()
        {
            m_fields.Clear();
            m_types.Clear();
            m_complex.Clear();
            m_version = 0;
        }

        private void AddSequence(XmlSchemaComplexType type, Dictionary<string, XmlSchemaComplexType> types)
        {
            XmlSchemaSequence sequence = type.Particle as XmlSchemaSequence;
            if (sequence == null)
                return;
            foreach (XmlSchemaObject item in sequence.Items)
            {
                XmlSchemaElement element = item as XmlSchemaElement;
                MsScanHdrField field;
                if (element == null || !TryMap(element.Name, out field))
                    continue;
                XmlSchemaComplexType complex;
                if (element.SchemaTypeName != null && types.TryGetValue(element.SchemaTypeName.Name, out complex))
                {
                    Add(field, DataFileValueDataType.Unspecified);
                    m_complex.Add(field);
                    AddSequence(complex, types);
                }
                else
                {
                    Add(field, field == MsScanHdrField.PADDING ? DataFileValueDataType.Unspecified : ValueType(element.SchemaTypeName.Name));
                }
            }
        }

        private static bool TryMap(string name, out MsScanHdrField field)
        {
            if (s_names.TryGetValue(name, out field))
                return true;
            return Enum.TryParse(name, false, out field) && Enum.IsDefined(typeof(MsScanHdrField), field);
        }

        private static DataFileValueDataType ValueType(string xsdType)
        {
            switch (xsdType)
            {
                case "byte":
                case "unsignedByte": return DataFileValueDataType.DFVT_BYTE;
                case "short":
                case "unsignedShort": return DataFileValueDataType.DFVT_INT16;
                case "long":
                case "unsignedLong": return DataFileValueDataType.DFVT_INT64;
                case "float": return DataFileValueDataType.DFVT_SINGLE;
                case "double": return DataFileValueDataType.DFVT_DOUBLE;
                default: return DataFileValueDataType.DFVT_INT32;
            }
        }

        private void Add(MsScanHdrField field, DataFileValueDataType type)
        {
            m_fields.Add(field);
            m_types[field] = type;
        }

        public bool ValidateSchema(out string errorMessage)
        {
            foreach (MsScanHdrField required in new[] { MsScanHdrField.SCAN_ID, MsScanHdrField.SCAN_TIME, MsScanHdrField.SPECTRUM_PARAMS })
            {
                if (!m_types.ContainsKey(required))
                {
                    errorMessage = "MSScan schema lacks the field " + required;
                    return false;
                }
            }
            if (m_version <= 0)
            {
                errorMessage = "MSScan schema has no version";
                return false;
            }
            errorMessage = string.Empty;
            return true;
        }

        public int SchemaVersion { get { return m_version; } }

        public int Count { get { return m_fields.Count; } }

        public MsScanHdrField Field(int fieldNumber) { return m_fields[fieldNumber - 1]; }

        public int FieldNumber(MsScanHdrField field) { return m_fields.IndexOf(field) + 1; }

        public bool ContainsKey(MsScanHdrField field) { return m_types.ContainsKey(field); }

        public DataFileValueDataType FieldValueType(MsScanHdrField field) { return m_types[field]; }

        public List<MsScanHdrField> ComplexFieldsInOrder { get { return new List<MsScanHdrField>(m_complex); } }
    }
}
