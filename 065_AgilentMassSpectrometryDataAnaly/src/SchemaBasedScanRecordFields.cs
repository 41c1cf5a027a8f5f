/*
 * Holds the optional fields of one scan record and moves them between the record's bytes and typed
 * members. Read and Write both walk the schema's Fields list in order and switch on each field.
 * The byte width comes from the file version, where v1 uses wider ints and doubles, or from the
 * schema's 32-bit offset flags. Fields the schema does not list are neither read nor written and
 * keep their earlier values, so an instance reused across records carries them over. The same
 * schema and version must be used for reading and writing, otherwise the byte layout would differ.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  public class SchemaBasedScanRecordFields
  {
    /// <summary>
    /// Set once from the version number; it picks 4-byte versus 2-byte integers and 8-byte versus
    /// 4-byte reals for the version-dependent fields.
    /// </summary>
    private bool _v1;

    private int _calibrationID;
    private int _cycleNumber;
    private int _status;
    private int _ionMode;
    private int _ionPolarity;
    private double _fragmentor;
    private double _collisionEnergy; 
    private double _mzOfInterest;
    private double _abundanceLimit;
    private double _samplingPeriod;
    private double _measuredMassRangeMin;
    private double _measuredMassRangeMax;
    private double _threshold;
    private int _chargeState;
    private double _chromScaleFactor;
    private int _fragmentationMode;
    private int _isFragmentorDynamic;
    private int _isCollisionEnergyDynamic;
    private int _ddScanID;
    private double _ddScanParamMz;
    private Int64 _massCalOffset;
    private Int64 _actualsOffset;
    private int _numOfActualsPerScan;
    private int _oneDataRangeDeltaYOffset;

    public SchemaBasedScanRecordFields(int versionNumber)
    {
      _v1 = versionNumber == 1;
      // Used when the schema lists no CalibrationID, because Read then never assigns the field.
      _calibrationID = 1; //Default value
    }

    internal Int64 MassCalOffset
    {
      get { return _massCalOffset; }
    }

    internal int CycleNumber
    {
      get { return _cycleNumber; }
    }

    internal int CalibrationID
    {
      get { return _calibrationID; }
    }

    internal double AbundanceLimit
    {
      get { return _abundanceLimit; }
    }

    /// <summary>
    /// Exposes the field read from the SamplingPeriod entry.
    /// </summary>
    internal double XSamplingPeriod
    {
      get { return _samplingPeriod; }
    }
    internal double CollisionEnergy
    {
      get { return _collisionEnergy ; }
    }
    internal double FragmentorVoltage
    {
      get { return _fragmentor ; }
    }
    internal double MzOfInterest
    {
      get { return _mzOfInterest; }
    }

    /// <summary>
    /// Reads from the reader's current position, which must be the first optional field of a
    /// record. Each case consumes exactly the width of its field, and enum values without a case
    /// consume nothing, so a listed field without a case would shift every read after it.
    /// </summary>
    internal void Read(MSScanData scanData)
    {
      BinaryReader reader = scanData.ScanReader;
      foreach (ScanRecordField field in scanData.ScanRecordSchema.Fields)
      {
        switch (field)
        {
          case ScanRecordField.CalibrationID:
            _calibrationID = reader.ReadInt32();
            break;
          case ScanRecordField.CycleNumber:
            _cycleNumber = reader.ReadInt32();
            break;
          case ScanRecordField.Status:
            _status = reader.ReadInt32();
            break;
          case ScanRecordField.IonMode:
            _ionMode = reader.ReadInt32();
            break;
          case ScanRecordField.IonPolarity:
            // v1 stores polarity in 4 bytes, later versions in 2 bytes. The short is widened to
            // int, so a stored -1 reads as -1.
            if (_v1)
            {
              _ionPolarity = reader.ReadInt32();
            }
            else
            {
              _ionPolarity = reader.ReadInt16();
            }
            break;
          case ScanRecordField.Fragmentor:
            if (_v1)
            {
              _fragmentor = reader.ReadDouble();
            }
            else
            {
              // A 4-byte float widens to double exactly, so 175.5f becomes 175.5.
              _fragmentor = reader.ReadSingle();
            }
            break;
          case ScanRecordField.CollisionEnergy:
            if (_v1)
            {
              _collisionEnergy = reader.ReadDouble();
            }
            else
            {
              _collisionEnergy = reader.ReadSingle();
            }
            break;
          // m/z values stay 8-byte doubles in every version, unlike fragmentor and collision
          // energy.
          case ScanRecordField.MzOfInterest:
            _mzOfInterest = reader.ReadDouble();
            break;
          case ScanRecordField.AbundanceLimit:
            _abundanceLimit = reader.ReadDouble();
            break;
          case ScanRecordField.SamplingPeriod:
            _samplingPeriod = reader.ReadDouble(); 
            break;
          case ScanRecordField.MeasuredMassRangeMin:
            _measuredMassRangeMin = reader.ReadDouble();
            break;
          case ScanRecordField.MeasuredMassRangeMax:
            _measuredMassRangeMax = reader.ReadDouble();
            break;
          case ScanRecordField.Threshold:
            _threshold = reader.ReadDouble();
            break;
          case ScanRecordField.ChargeState:
            _chargeState = reader.ReadInt32();
            break;
          case ScanRecordField.ChromScaleFactor:
            _chromScaleFactor = reader.ReadSingle();
            break;
          case ScanRecordField.FragmentationMode:
            _fragmentationMode = reader.ReadInt32();
            break;
          case ScanRecordField.IsFragmentorDynamic:
            if (_v1)
            {
              _isFragmentorDynamic = reader.ReadInt32();
            }
            else
            {
              _isFragmentorDynamic = reader.ReadInt16();
            }
            break;
          case ScanRecordField.IsCollisionEnergyDynamic:
            if (_v1)
            {
              _isCollisionEnergyDynamic = reader.ReadInt32();
            }
            else
            {
              _isCollisionEnergyDynamic = reader.ReadInt16();
            }
            break;
          case ScanRecordField.DDScanID:
            _ddScanID = reader.ReadInt32();
            break;
          case ScanRecordField.DDScanParamMz:
            _ddScanParamMz = reader.ReadDouble();
            break;
          // The schema flag chooses 4 or 8 bytes. A 32-bit value is sign-extended into the Int64
          // field.
          case ScanRecordField.MassCalOffset:
            if (scanData.ScanRecordSchema.IsMassCalOffset32bit)
            {
              _massCalOffset = reader.ReadInt32();
            }
            else
            {
              _massCalOffset = reader.ReadInt64();
            }
            break;
          case ScanRecordField.ActualsOffset:
            if (scanData.ScanRecordSchema.IsActualsOffset32bit)
            {
              _actualsOffset = reader.ReadInt32();
            }
            else
            {
              _actualsOffset = reader.ReadInt64();
            }
            break;
          case ScanRecordField.NumOfActualsPerScan:
            _numOfActualsPerScan = reader.ReadInt32();
            break;
          case ScanRecordField.OneDataRangeDeltaYOffset:
            _oneDataRangeDeltaYOffset = reader.ReadInt32();
            break;
        }
      }
    }

    /// <summary>
    /// Writes the fields back in the same schema order and widths that Read uses, so a Read
    /// followed by a Write with the same schema and version produces the same byte layout. The
    /// writer must already be positioned at the record's optional fields.
    /// </summary>
    internal void Write(MSScanData scanData)
    {
      BinaryWriter writer = scanData.ScanWriter;
      foreach (ScanRecordField field in scanData.ScanRecordSchema.Fields)
      {
        switch (field)
        {
          case ScanRecordField.CalibrationID:
            writer.Write(_calibrationID);
            break;
          case ScanRecordField.CycleNumber:
            writer.Write(_cycleNumber);
            break;
          case ScanRecordField.Status:
            writer.Write(_status);
            break;
          case ScanRecordField.IonMode:
            writer.Write(_ionMode);
            break;
          case ScanRecordField.IonPolarity:
            // BinaryWriter picks the overload by static type: the int field writes 4 bytes, and
            // the Int16 cast writes 2 bytes.
            if (_v1)
            {
              writer.Write(_ionPolarity);
            }
            else
            {
              writer.Write((Int16)_ionPolarity);
            }
            break;
          case ScanRecordField.Fragmentor:
            if (_v1)
            {
              writer.Write(_fragmentor);
            }
            else
            {
              // Narrowing to float keeps about seven significant digits, so 123.456789 is stored
              // as roughly 123.45679; values read from a v2 file were floats already and
              // round-trip unchanged.
              writer.Write((Single)_fragmentor);
            }
            break;
          case ScanRecordField.CollisionEnergy:
            if (_v1)
            {
              writer.Write(_collisionEnergy);
            }
            else
            {
              writer.Write((Single)_collisionEnergy);
            }
            break;
          case ScanRecordField.MzOfInterest:
            writer.Write(_mzOfInterest);
            break;
          case ScanRecordField.AbundanceLimit:
            writer.Write(_abundanceLimit);
            break;
          case ScanRecordField.SamplingPeriod:
            writer.Write(_samplingPeriod);
            break;
          case ScanRecordField.MeasuredMassRangeMin:
            writer.Write(_measuredMassRangeMin);
            break;
          case ScanRecordField.MeasuredMassRangeMax:
            writer.Write(_measuredMassRangeMax);
            break;
          case ScanRecordField.Threshold:
            writer.Write(_threshold);
            break;
          case ScanRecordField.ChargeState:
            writer.Write(_chargeState);
            break;
          case ScanRecordField.ChromScaleFactor:
            // The cast to float gives the 4-byte width that Read expects for this field.
            writer.Write((Single)_chromScaleFactor);
            break;
          case ScanRecordField.FragmentationMode:
            writer.Write(_fragmentationMode);
            break;
          case ScanRecordField.IsFragmentorDynamic:
            if (_v1)
            {
              writer.Write(_isFragmentorDynamic);
            }
            else
            {
              writer.Write((Int16)_isFragmentorDynamic);
            }
            break;
          case ScanRecordField.IsCollisionEnergyDynamic:
            if (_v1)
            {
              writer.Write(_isCollisionEnergyDynamic);
            }
            else
            {
              writer.Write((Int16)_isCollisionEnergyDynamic);
            }
            break;
          case ScanRecordField.DDScanID:
            writer.Write(_ddScanID);
            break;
          case ScanRecordField.DDScanParamMz:
            writer.Write(_ddScanParamMz);
            break;
          case ScanRecordField.MassCalOffset:
            if (scanData.ScanRecordSchema.IsMassCalOffset32bit)
            {
              // The Int32 cast keeps only the low 32 bits, so with a 32-bit schema the offset must
              // fit in Int32 to be stored as read.
              writer.Write((Int32)_massCalOffset);
            }
            else
            {
              writer.Write(_massCalOffset);
            }
            break;
          case ScanRecordField.ActualsOffset:
            if (scanData.ScanRecordSchema.IsActualsOffset32bit)
            {
              writer.Write((Int32)_actualsOffset);
            }
            else
            {
              writer.Write(_actualsOffset);
            }
            break;
          case ScanRecordField.NumOfActualsPerScan:
            writer.Write(_numOfActualsPerScan);
            break;
          case ScanRecordField.OneDataRangeDeltaYOffset:
            writer.Write(_oneDataRangeDeltaYOffset);
            break;
        }
      }
    }
  }
}
