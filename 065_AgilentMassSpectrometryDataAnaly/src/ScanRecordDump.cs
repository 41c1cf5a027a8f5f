/*
 * Writes a fixed-width text table of the binary scan records in an MSScanData. The constructor
 * builds one descriptor per column, each holding a title, the binary type to read and a composite
 * format string. Descriptors fall into required scan fields, optional scan fields keyed by
 * ScanRecordField, required per-spectrum fields and optional per-spectrum fields. WriteHeader
 * prints the column titles in exactly the order that WriteScanRecord later reads values from the
 * shared ScanReader. Because each descriptor consumes its bytes in sequence, that order and each
 * chosen type width must match the record layout, and the caller must position ScanReader at the
 * start of a record before each WriteScanRecord call.
 */
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  // This class dumps binary MS scan records into a text file.
  public class ScanRecordDump
  {
    /// <summary>
    /// Supplies the header and schema that choose types and columns, and the ScanReader from which
    /// every value is read.
    /// </summary>
    private MSScanData _sampleData;
    private ScanRecordFieldInfo _scanID;
    private ScanRecordFieldInfo _scanMethodID;
    private ScanRecordFieldInfo _timeSegmentID;
    private ScanRecordFieldInfo _scanTime;
    private ScanRecordFieldInfo _msLevel;
    private ScanRecordFieldInfo _scanType;
    private ScanRecordFieldInfo _tic;
    private ScanRecordFieldInfo _basePeakMz;
    private ScanRecordFieldInfo _basePeakAbundance;
    /// <summary>
    /// Fixed order of the leading columns, which matches the order in which these fields come first
    /// in each record.
    /// </summary>
    private ScanRecordFieldInfo[] _requiredFields;
    /// <summary>
    /// Only schema fields that have an entry here are read and printed. A schema field without an
    /// entry consumes no bytes, so every field the schema lists needs a descriptor here for later
    /// columns to stay aligned.
    /// </summary>
    private System.Collections.Generic.Dictionary<ScanRecordField, ScanRecordFieldInfo> _optionalFields;

    private ScanRecordFieldInfo _spectrumFormatID;
    private ScanRecordFieldInfo _spectrumOffset;
    private ScanRecordFieldInfo _byteCount;
    private ScanRecordFieldInfo _pointCount;
    /// <summary>
    /// These four columns repeat once per spectrum in the scan, before that spectrum's optional
    /// columns.
    /// </summary>
    private ScanRecordFieldInfo[] _requiredSpectrumFields;
    /// <summary>
    /// Keyed the same way as _optionalFields, but looked up against the schema's
    /// OptionalSpectrumFields list.
    /// </summary>
    private System.Collections.Generic.Dictionary<ScanRecordField, ScanRecordFieldInfo> _optionalSpectrumFields;

    public ScanRecordDump(MSScanData sampleData)
    {
      _sampleData = sampleData;
      // Version 1 files store several fields wider (int or double) than later versions (short or
      // float); the v1 flag picks the width for each of those fields below.
      bool v1 = sampleData.ScanHeader.FileVersion == 1;
      // Accurate-mass data gets four decimals in a 10-character column, for example 123.45678
      // prints as "  123.4568"; otherwise one decimal in 6 characters, giving " 123.5".
      string mzFormat = sampleData.ScanHeader.IsAccurateMass ? "{0,10:F4}" : "{0,6:F1}";


      _scanID = new ScanRecordFieldInfo("ScanID", "int", "{0,6:D}");
      _scanMethodID = new ScanRecordFieldInfo("SegID", "int", "{0,5:D}");
      _timeSegmentID = new ScanRecordFieldInfo("TS_ID", "int", "{0,5:D}");
      _scanTime = new ScanRecordFieldInfo("ScanTime", "double", "{0,9:F6}");

      // MS level takes 4 bytes in v1 and 2 bytes otherwise, and reading the wrong width would
      // shift every later column.
      string msLevelType = v1 ? "int" : "short";
      _msLevel = new ScanRecordFieldInfo("Level", msLevelType, "{0,5:D}");

      _scanType = new ScanRecordFieldInfo("ScanType", "int", "{0,8:D}");
      _tic = new ScanRecordFieldInfo("TIC", "double", "{0,10:F0}");
      _basePeakMz = new ScanRecordFieldInfo("BaseMZ", "double", mzFormat);
      _basePeakAbundance = new ScanRecordFieldInfo("BaseAbund", "double", "{0,10:F0}");
      // Array order is the column order and the read order for the fixed leading fields.
      _requiredFields = new ScanRecordFieldInfo[] 
          { 
              _scanID, _scanMethodID, _timeSegmentID, _scanTime, _msLevel, _scanType, _tic, _basePeakMz, _basePeakAbundance
          };


      // Insertion order here does not matter, because output order comes from the schema's Fields
      // list.
      _optionalFields = new System.Collections.Generic.Dictionary<ScanRecordField, ScanRecordFieldInfo>();
      _optionalFields.Add(ScanRecordField.AbundanceLimit, new ScanRecordFieldInfo("AbundLimit", "double", "{0,10:F0}"));

      // The offset width follows the schema flag, matching how SchemaBasedScanRecordFields reads
      // the same field.
      string actualsOffsetType = _sampleData.ScanRecordSchema.IsActualsOffset32bit ? "int" : "long";
      _optionalFields.Add(ScanRecordField.ActualsOffset, new ScanRecordFieldInfo("ActualsOff", actualsOffsetType, "{0,10:D}"));
      _optionalFields.Add(ScanRecordField.CalibrationID, new ScanRecordFieldInfo(" CalID", "int", "{0,9:D}"));
      _optionalFields.Add(ScanRecordField.ChargeState, new ScanRecordFieldInfo("Z", "int", "{0,3:D}"));
      _optionalFields.Add(ScanRecordField.ChromScaleFactor, new ScanRecordFieldInfo("ChromScale", "float", "{0,10:F3}"));

      // Shared by Fragmentor and CollisionEnergy, which are 8-byte doubles in v1 and 4-byte floats
      // otherwise.
      string fragmentorOrCollisionEnergyType = v1 ? "double" : "float";
      _optionalFields.Add(ScanRecordField.CollisionEnergy, new ScanRecordFieldInfo("CE", fragmentorOrCollisionEnergyType, "{0,4:F0}"));
      _optionalFields.Add(ScanRecordField.CompensationField, new ScanRecordFieldInfo("CompField", "float", "{0,9:F3}"));
      _optionalFields.Add(ScanRecordField.CycleNumber, new ScanRecordFieldInfo("Cycle", "int", "{0,6:D}"));
      _optionalFields.Add(ScanRecordField.DDScanID, new ScanRecordFieldInfo("DD_ID", "int", "{0,5:D}"));
      _optionalFields.Add(ScanRecordField.DDScanID2, new ScanRecordFieldInfo("DD_ID2", "int", "{0,6:D}"));
      _optionalFields.Add(ScanRecordField.DDScanID3, new ScanRecordFieldInfo("DD_ID3", "int", "{0,6:D}"));
      _optionalFields.Add(ScanRecordField.DDScanParamMz, new ScanRecordFieldInfo("DD_MZ", "double", mzFormat));
      _optionalFields.Add(ScanRecordField.DispersionField, new ScanRecordFieldInfo("DispField", "float", "{0,9:F3}"));
      _optionalFields.Add(ScanRecordField.DwellTime, new ScanRecordFieldInfo("Dwell", "int", "{0,5:D}"));
      _optionalFields.Add(ScanRecordField.FragmentationMode, new ScanRecordFieldInfo("FragMode", "int", "{0,8:D}"));
      _optionalFields.Add(ScanRecordField.Fragmentor, new ScanRecordFieldInfo("FV", fragmentorOrCollisionEnergyType, "{0,4:F0}"));
      _optionalFields.Add(ScanRecordField.IonMode, new ScanRecordFieldInfo("IonMode", "int", "{0,7:D}"));

      string ionPolarityType = v1 ? "int" : "short";
      _optionalFields.Add(ScanRecordField.IonPolarity, new ScanRecordFieldInfo("Polarity", ionPolarityType, "{0,8:D}"));
      string isCollisionEnergyDynamic = v1 ? "int" : "short";
      _optionalFields.Add(ScanRecordField.IsCollisionEnergyDynamic, new ScanRecordFieldInfo("DynCE", isCollisionEnergyDynamic, "{0,5:D}"));
      string isFragmentorDynamic = v1 ? "int" : "short";
      _optionalFields.Add(ScanRecordField.IsFragmentorDynamic, new ScanRecordFieldInfo("DynFV", isFragmentorDynamic, "{0,5:D}"));
      // MassCalOffset is sized by IsMassCalOffset32bit, as in SchemaBasedScanRecordFields.Read.
      string massCalOffsetField = _sampleData.ScanRecordSchema.IsMassCalOffset32bit ? "int" : "long";
      _optionalFields.Add(ScanRecordField.MassCalOffset, new ScanRecordFieldInfo("MassCalOff", massCalOffsetField, "{0,10:D}"));
      _optionalFields.Add(ScanRecordField.MeasuredMassRangeMin, new ScanRecordFieldInfo("MinMZ", "double", mzFormat));
      _optionalFields.Add(ScanRecordField.MeasuredMassRangeMax, new ScanRecordFieldInfo("MaxMZ", "double", mzFormat));
      _optionalFields.Add(ScanRecordField.MzIsolationWidth, new ScanRecordFieldInfo("MzIsolWdth", "float", "{0,10:F3}"));
      _optionalFields.Add(ScanRecordField.MzOfInterest, new ScanRecordFieldInfo("SelMZ", "double", mzFormat));
      _optionalFields.Add(ScanRecordField.NumOfActualsPerScan, new ScanRecordFieldInfo("NActuals", "int", "{0,8:D}"));
      _optionalFields.Add(ScanRecordField.OneDataRangeDeltaYOffset, new ScanRecordFieldInfo("DYOffset", "int", "{0,8:D}"));
      _optionalFields.Add(ScanRecordField.SamplingPeriod, new ScanRecordFieldInfo("TSampling", "double", "{0,8:F6}"));
      _optionalFields.Add(ScanRecordField.Status, new ScanRecordFieldInfo("Status", "int", "{0,6:D}"));
      _optionalFields.Add(ScanRecordField.Threshold, new ScanRecordFieldInfo("Threshold", "double", "{0,9:F3}"));

      // The spectrum offset is always read as 8 bytes here, independent of the schema's 32-bit
      // flags.
      _spectrumFormatID = new ScanRecordFieldInfo("SpecFormatID", "short", "{0,12:D}");
      _spectrumOffset = new ScanRecordFieldInfo("SpecOffset", "long", "{0,10:D}");
      _byteCount = new ScanRecordFieldInfo("ByteCount", "int", "{0,9:D}");
      _pointCount = new ScanRecordFieldInfo("PointCount", "int", "{0,10:D}");
      _requiredSpectrumFields = new ScanRecordFieldInfo[] 
          { 
              _spectrumFormatID, _spectrumOffset, _byteCount, _pointCount
          };

      _optionalSpectrumFields = new System.Collections.Generic.Dictionary<ScanRecordField, ScanRecordFieldInfo>();
      _optionalSpectrumFields.Add(ScanRecordField.MinX, new ScanRecordFieldInfo("MinX", "double", mzFormat));
      _optionalSpectrumFields.Add(ScanRecordField.MaxX, new ScanRecordFieldInfo("MaxX", "double", mzFormat));
      _optionalSpectrumFields.Add(ScanRecordField.MinY, new ScanRecordFieldInfo("MinY", "double", "{0,9:F0}"));
      _optionalSpectrumFields.Add(ScanRecordField.MaxY, new ScanRecordFieldInfo("MaxY", "double", "{0,9:F0}"));
      _optionalSpectrumFields.Add(ScanRecordField.MeasuredNoise, new ScanRecordFieldInfo("Noise", "double", "{0,5:F0}"));
      _optionalSpectrumFields.Add(ScanRecordField.UncompressedByteCount, new ScanRecordFieldInfo("UncompBytes", "int", "{0,11:D}"));
      // The same ScanRecordField also appears in _optionalFields; the two dictionaries are
      // consulted for different schema lists, so one entry does not shadow the other.
      _optionalSpectrumFields.Add(ScanRecordField.OneDataRangeDeltaYOffset, new ScanRecordFieldInfo("DYOffset", "int", "{0,8:D}"));
    }

    /// <summary>
    /// Prints sizes from the schema, then one title per column, using the same loops and lookups as
    /// WriteScanRecord so that titles line up with values.
    /// </summary>
    internal void WriteHeader(StreamWriter sw)
    {
      sw.WriteLine("Scan record dump for sample {0}", _sampleData.DataDirectory);
      sw.WriteLine();

      sw.WriteLine("Scan record header size in bytes = {0}", _sampleData.ScanRecordSchema.ScanRecordHeaderSize);
      sw.WriteLine("Spectrum header size in bytes = {0}", _sampleData.ScanRecordSchema.SpectrumHeaderSize);
      // The record size depends on the number of spectra per scan, because spectrum headers repeat
      // inside each record.
      int scanRecordSize = _sampleData.ScanRecordSchema.GetScanRecordSize(_sampleData.ScanHeader.NumSpectraPerScan);
      sw.WriteLine("Scan record size in bytes = {0}", scanRecordSize);
      sw.WriteLine();

      // Titles go through the same format as the values. A string is not IFormattable, so the
      // specifier after the colon is ignored and only the width applies; "ScanID" with "{0,6:D}"
      // prints as "ScanID ".
      foreach (ScanRecordFieldInfo info in _requiredFields)
      {
        info.WriteHeader(sw);
      }
      //optional fields
      foreach (ScanRecordField field in _sampleData.ScanRecordSchema.Fields)
      {
        // Schema fields without a descriptor get no title, just as WriteOptionalFields reads
        // nothing for them.
        if (_optionalFields.ContainsKey(field))
        {
          _optionalFields[field].WriteHeader(sw);
        }
      }

      // With zero spectra per scan, no spectrum columns are written, which matches
      // WriteSpectrumHeaderFields.
      for (int spectrumIndex = 0; spectrumIndex < _sampleData.ScanHeader.NumSpectraPerScan; ++spectrumIndex)
      {
        foreach (ScanRecordFieldInfo info in _requiredSpectrumFields)
        {
          info.WriteHeader(sw);
        }
        //optional fields
        foreach (ScanRecordField field in _sampleData.ScanRecordSchema.OptionalSpectrumFields)
        {
          if (_optionalSpectrumFields.ContainsKey(field))
          {
            _optionalSpectrumFields[field].WriteHeader(sw);
          }
        }
      }

      sw.WriteLine();
    }

    /// <summary>
    /// Reads one whole record from ScanReader and writes it as one text line. The three steps
    /// follow the record layout: required fields, optional fields in schema order, then the
    /// spectrum headers.
    /// </summary>
    internal void WriteScanRecord(StreamWriter sw)
    {
      WriteRequiredFields(sw);
      WriteOptionalFields(sw);
      WriteSpectrumHeaderFields(sw);

      sw.WriteLine();
    }

    /// <summary>
    /// Each Dump advances ScanReader by the size of its type, so the array order is the byte order.
    /// </summary>
    private void WriteRequiredFields(StreamWriter sw)
    {
      foreach (ScanRecordFieldInfo info in _requiredFields)
      {
        info.Dump(_sampleData.ScanReader, sw);
      }
    }

    /// <summary>
    /// The schema's Fields list decides both which optional values exist and their order in the
    /// record.
    /// </summary>
    private void WriteOptionalFields(StreamWriter sw)
    {
      foreach (ScanRecordField field in _sampleData.ScanRecordSchema.Fields)
      {
        if (_optionalFields.ContainsKey(field))
        {
          _optionalFields[field].Dump(_sampleData.ScanReader, sw);
        }
      }
    }

    /// <summary>
    /// For each spectrum, reads four required values (2, 8, 4 and 4 bytes) and then any optional
    /// spectrum fields listed in the schema.
    /// </summary>
    private void WriteSpectrumHeaderFields(StreamWriter sw)
    {
      for (int spectrumIndex = 0; spectrumIndex < _sampleData.ScanHeader.NumSpectraPerScan; ++spectrumIndex)
      {
        foreach (ScanRecordFieldInfo info in _requiredSpectrumFields)
        {
          info.Dump(_sampleData.ScanReader, sw);
        }
        //optional fields
        foreach (ScanRecordField field in _sampleData.ScanRecordSchema.OptionalSpectrumFields)
        {
          if (_optionalSpectrumFields.ContainsKey(field))
          {
            _optionalSpectrumFields[field].Dump(_sampleData.ScanReader, sw);
          }
        }
      }
    }

    /// <summary>
    /// One column: a title, a binary type name chosen from short, int, long, float or double, and a
    /// composite format string.
    /// </summary>
    private class ScanRecordFieldInfo
    {
      private string _type;
      private string _shortName;
      private string _format;


      internal ScanRecordFieldInfo(string shortName, string type, string format)
      {
        _shortName = shortName;
        _type = type;
        // The appended space separates each column from the next one on the line.
        _format = format + " ";
      }

      internal string ShortName
      {
        get { return _shortName; }
      }

      internal void WriteHeader(StreamWriter sw)
      {
        sw.Write(_format, _shortName);
      }

      /// <summary>
      /// Reads one value of the stored type and writes it formatted. A type name outside the five
      /// cases reads no bytes and writes nothing.
      /// </summary>
      internal void Dump(BinaryReader br, StreamWriter sw)
      {
        switch (_type)
        {
          case "short":
            sw.Write(_format, br.ReadInt16());
            break;
          case "int":
            sw.Write(_format, br.ReadInt32());
            break;
          case "long":
            sw.Write(_format, br.ReadInt64());
            break;
          case "float":
            sw.Write(_format, br.ReadSingle());
            break;
          case "double":
            sw.Write(_format, br.ReadDouble());
            break;
        }
      }
    }
  }

}
