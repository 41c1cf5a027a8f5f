/*
 * Holds part of the column data for a single target-compound row, storing each column as a backing
 * field plus a separate HasValue flag rather than as a boxed cell value. Each column follows the
 * same protocol. The getter returns the field only while its flag is set and otherwise throws
 * StrongTypingException. The setter stores the value and updates the flag. IsXNull reports the
 * negated flag, and SetXNull clears the flag without touching the field. Because of this, callers
 * must test IsXNull before reading any column that may be absent. Value-type and string columns
 * differ only in how their setter decides presence.
 */
using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  public partial class OptimizedQuantDataSet : IQuantDataSet
  {
    public partial class TargetCompoundRow : ITargetCompoundRow
    {
      /// <summary>
      /// Reports absence by negating the flag, so it returns true for a row where no setter has run
      /// yet. It also returns true after SetMZExtractionWindowUnitsNull has been called. Call it
      /// before reading the matching property to avoid the exception its getter raises when absent.
      /// </summary>
      public System.Boolean IsMZExtractionWindowUnitsNull()
      {
        return !_mZExtractionWindowUnits_HasValue;
      }
      /// <summary>
      /// Clears only the presence flag. Whatever value was stored last stays in the backing field
      /// but can no longer be read, because the getter checks the flag first. A later assignment
      /// through the property sets the flag again and replaces the old value.
      /// </summary>
      public void SetMZExtractionWindowUnitsNull()
      {
        _mZExtractionWindowUnits_HasValue = false;
      }
      /// <summary>
      /// Reading succeeds only while _mZScanRangeHigh_HasValue is true. Otherwise it throws instead
      /// of returning a default, so 0.0 is never handed out in place of a missing value. Writing
      /// any double, including 0.0, a negative number or NaN, marks the column as present.
      /// </summary>
      public System.Double MZScanRangeHigh
      {
        get
        {
          if (_mZScanRangeHigh_HasValue)
          {
            return _mZScanRangeHigh;
          }
          else
          {
            // The message embeds both the column name and the table name. When a block like this
            // is copied for another column, both names in the text must be changed to match.
            throw new System.Data.StrongTypingException("The value for column \'MZScanRangeHigh\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          // The value is stored before the flag is raised. Nothing here compares it with
          // MZScanRangeLow, so a high bound below the low bound is accepted as written.
          _mZScanRangeHigh = value;
          _mZScanRangeHigh_HasValue = true;
        }
      }
      /// <summary>
      /// Returns the inverse of the flag, so it is true both on a fresh row and after
      /// SetMZScanRangeHighNull.
      /// </summary>
      public System.Boolean IsMZScanRangeHighNull()
      {
        return !_mZScanRangeHigh_HasValue;
      }
      /// <summary>
      /// Marks the column absent while leaving _mZScanRangeHigh unchanged. For example, after
      /// setting 500.0 and then calling this method, the getter throws even though 500.0 is still
      /// held in the field.
      /// </summary>
      public void SetMZScanRangeHighNull()
      {
        _mZScanRangeHigh_HasValue = false;
      }
      /// <summary>
      /// Works the same way as MZScanRangeHigh but with its own flag. One bound can therefore be
      /// absent while the other is present, and readers have to check each bound separately.
      /// </summary>
      public System.Double MZScanRangeLow
      {
        get
        {
          if (_mZScanRangeLow_HasValue)
          {
            return _mZScanRangeLow;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'MZScanRangeLow\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          // Any double is accepted and the flag is always set to true. A value above the current
          // high bound is not rejected here.
          _mZScanRangeLow = value;
          _mZScanRangeLow_HasValue = true;
        }
      }
      public System.Boolean IsMZScanRangeLowNull()
      {
        return !_mZScanRangeLow_HasValue;
      }
      /// <summary>
      /// Clears presence for the low bound only. The high bound's flag and value are left as they
      /// were.
      /// </summary>
      public void SetMZScanRangeLowNull()
      {
        _mZScanRangeLow_HasValue = false;
      }
      /// <summary>
      /// Uses the same guarded-read pattern for a double column. Because the setter unconditionally
      /// sets the flag, a stored 0.0 and an absent value remain distinguishable through
      /// IsNeutralLossGainNull.
      /// </summary>
      public System.Double NeutralLossGain
      {
        get
        {
          if (_neutralLossGain_HasValue)
          {
            return _neutralLossGain;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'NeutralLossGain\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          // Negative values are stored as given, since no sign or range check is made before the
          // flag is raised.
          _neutralLossGain = value;
          _neutralLossGain_HasValue = true;
        }
      }
      public System.Boolean IsNeutralLossGainNull()
      {
        return !_neutralLossGain_HasValue;
      }
      public void SetNeutralLossGainNull()
      {
        _neutralLossGain_HasValue = false;
      }
      /// <summary>
      /// String columns decide presence from the assigned value instead of always setting the flag.
      /// Assigning null leaves the column reported as absent, so the getter then throws. An empty
      /// string still counts as present and is returned as is.
      /// </summary>
      public string NoiseAlgorithmType
      {
        get
        {
          if (_noiseAlgorithmType_HasValue)
          {
            return _noiseAlgorithmType;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'NoiseAlgorithmType\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _noiseAlgorithmType = value;
          // Deriving the flag from value != null makes assigning null equivalent to marking the
          // column absent. For example, setting null yields IsNoiseAlgorithmTypeNull() == true,
          // and reading the property throws StrongTypingException.
          _noiseAlgorithmType_HasValue = (value != null);
        }
      }
      public System.Boolean IsNoiseAlgorithmTypeNull()
      {
        return !_noiseAlgorithmType_HasValue;
      }
      /// <summary>
      /// Unlike assigning null through the property, this clears only the flag. The previous string
      /// stays in _noiseAlgorithmType but cannot be read until the property is assigned again.
      /// </summary>
      public void SetNoiseAlgorithmTypeNull()
      {
        _noiseAlgorithmType_HasValue = false;
      }
      /// <summary>
      /// This is a double column with the guarded getter. It is independent of the string noise
      /// columns below, each of which keeps its own flag.
      /// </summary>
      public System.Double NoiseOfRawSignal
      {
        get
        {
          if (_noiseOfRawSignal_HasValue)
          {
            return _noiseOfRawSignal;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'NoiseOfRawSignal\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          // Stores the value and marks it present in one step. The setter never clears the flag,
          // so only SetNoiseOfRawSignalNull can make the column absent again.
          _noiseOfRawSignal = value;
          _noiseOfRawSignal_HasValue = true;
        }
      }
      public System.Boolean IsNoiseOfRawSignalNull()
      {
        return !_noiseOfRawSignal_HasValue;
      }
      public void SetNoiseOfRawSignalNull()
      {
        _noiseOfRawSignal_HasValue = false;
      }
      /// <summary>
      /// Follows the string-column rule. A non-null assignment makes the value readable, while null
      /// leaves it unreadable, and no content of the text is checked here.
      /// </summary>
      public string NoiseReference
      {
        get
        {
          if (_noiseReference_HasValue)
          {
            return _noiseReference;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'NoiseReference\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _noiseReference = value;
          // Presence follows whether the assigned reference is non-null. Whitespace-only or empty
          // text is still treated as a stored value.
          _noiseReference_HasValue = (value != null);
        }
      }
      public System.Boolean IsNoiseReferenceNull()
      {
        return !_noiseReference_HasValue;
      }
      public void SetNoiseReferenceNull()
      {
        _noiseReference_HasValue = false;
      }
      /// <summary>
      /// The whole string is stored and returned unchanged. No splitting or parsing of its contents
      /// happens in this accessor.
      /// </summary>
      public string NoiseRegions
      {
        get
        {
          if (_noiseRegions_HasValue)
          {
            return _noiseRegions;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'NoiseRegions\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _noiseRegions = value;
          // A null assignment both stores null and lowers the flag, so the column reads as absent
          // right afterwards.
          _noiseRegions_HasValue = (value != null);
        }
      }
      public System.Boolean IsNoiseRegionsNull()
      {
        return !_noiseRegions_HasValue;
      }
      public void SetNoiseRegionsNull()
      {
        _noiseRegions_HasValue = false;
      }
      /// <summary>
      /// This double column uses the guarded read. The getter throws rather than returning 0.0, so
      /// callers cannot mistake a missing multiplier for a zero multiplier.
      /// </summary>
      public System.Double NoiseStandardDeviationMultiplier
      {
        get
        {
          if (_noiseStandardDeviationMultiplier_HasValue)
          {
            return _noiseStandardDeviationMultiplier;
          }
          else
          {
            // The message is built from two adjacent literals joined with +. The resulting text
            // has the same form as every other column's null message.
            throw new System.Data.StrongTypingException("The value for column \'NoiseStandardDeviationMultiplier\' in table \'TargetCompound" +
                    "\' is null.");
          }
        }
        set
        {
          _noiseStandardDeviationMultiplier = value;
          // Any double, including zero or a negative number, marks the column present. No range is
          // enforced here.
          _noiseStandardDeviationMultiplier_HasValue = true;
        }
      }
      public System.Boolean IsNoiseStandardDeviationMultiplierNull()
      {
        return !_noiseStandardDeviationMultiplier_HasValue;
      }
      public void SetNoiseStandardDeviationMultiplierNull()
      {
        _noiseStandardDeviationMultiplier_HasValue = false;
      }
      /// <summary>
      /// This double shares a prefix with the string column that follows, but each keeps its own
      /// flag. The number can be present while its companion string is absent, or the other way
      /// round.
      /// </summary>
      public System.Double NonReferenceWindowOverride
      {
        get
        {
          if (_nonReferenceWindowOverride_HasValue)
          {
            return _nonReferenceWindowOverride;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'NonReferenceWindowOverride\' in table \'TargetCompound\' is " +
                    "null.");
          }
        }
        set
        {
          _nonReferenceWindowOverride = value;
          // Assignment always raises the flag. Clearing it again is possible only through
          // SetNonReferenceWindowOverrideNull.
          _nonReferenceWindowOverride_HasValue = true;
        }
      }
      public System.Boolean IsNonReferenceWindowOverrideNull()
      {
        return !_nonReferenceWindowOverride_HasValue;
      }
      public void SetNonReferenceWindowOverrideNull()
      {
        _nonReferenceWindowOverride_HasValue = false;
      }
      /// <summary>
      /// This string column uses the non-null rule for presence. Its value is stored verbatim, and
      /// nothing here checks it against a set of allowed words.
      /// </summary>
      public string NonReferenceWindowPercentOrMinutesOverride
      {
        get
        {
          if (_nonReferenceWindowPercentOrMinutesOverride_HasValue)
          {
            return _nonReferenceWindowPercentOrMinutesOverride;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'NonReferenceWindowPercentOrMinutesOverride\' in table \'Targ" +
                    "etCompound\' is null.");
          }
        }
        set
        {
          _nonReferenceWindowPercentOrMinutesOverride = value;
          // Assigning null here does not affect NonReferenceWindowOverride. Only this column's
          // flag is lowered.
          _nonReferenceWindowPercentOrMinutesOverride_HasValue = (value != null);
        }
      }
      public System.Boolean IsNonReferenceWindowPercentOrMinutesOverrideNull()
      {
        return !_nonReferenceWindowPercentOrMinutesOverride_HasValue;
      }
      public void SetNonReferenceWindowPercentOrMinutesOverrideNull()
      {
        _nonReferenceWindowPercentOrMinutesOverride_HasValue = false;
      }
      /// <summary>
      /// Stored as short, so it holds values from -32768 to 32767. A caller holding an int must
      /// cast it, and an unchecked cast wraps out-of-range numbers. For example, 40000 becomes
      /// -25536 before it reaches this setter.
      /// </summary>
      public short NumberOfVerifiedIonsLimit
      {
        get
        {
          if (_numberOfVerifiedIonsLimit_HasValue)
          {
            return _numberOfVerifiedIonsLimit;
          }
          else
          {
            // The message literal is split mid-word. The two halves join into the same text
            // pattern the other columns use.
            throw new System.Data.StrongTypingException("The value for column \'NumberOfVerifiedIonsLimit\' in table \'TargetCompound\' is n" +
                    "ull.");
          }
        }
        set
        {
          _numberOfVerifiedIonsLimit = value;
          // A zero limit still counts as a stored value once assigned. It is distinct from the
          // absent state reported by IsNumberOfVerifiedIonsLimitNull.
          _numberOfVerifiedIonsLimit_HasValue = true;
        }
      }
      public System.Boolean IsNumberOfVerifiedIonsLimitNull()
      {
        return !_numberOfVerifiedIonsLimit_HasValue;
      }
      public void SetNumberOfVerifiedIonsLimitNull()
      {
        _numberOfVerifiedIonsLimit_HasValue = false;
      }
      /// <summary>
      /// This is the first of a run of string columns with the Outlier prefix. Each of them treats
      /// a null assignment as absent and any non-null string as present.
      /// </summary>
      public string OutlierAlternativePeak
      {
        get
        {
          if (_outlierAlternativePeak_HasValue)
          {
            return _outlierAlternativePeak;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierAlternativePeak\' in table \'TargetCompound\' is null." +
                    "");
          }
        }
        set
        {
          _outlierAlternativePeak = value;
          // The flag mirrors whether a reference was supplied. Assigning an empty string therefore
          // makes the column present with empty content.
          _outlierAlternativePeak_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierAlternativePeakNull()
      {
        return !_outlierAlternativePeak_HasValue;
      }
      /// <summary>
      /// Leaves _outlierAlternativePeak as it was. Only readability through the getter changes.
      /// </summary>
      public void SetOutlierAlternativePeakNull()
      {
        _outlierAlternativePeak_HasValue = false;
      }
      /// <summary>
      /// Uses the same string protocol with an independent flag. Clearing or setting this column
      /// does not touch the RSD variant that follows.
      /// </summary>
      public string OutlierAverageResponseFactor
      {
        get
        {
          if (_outlierAverageResponseFactor_HasValue)
          {
            return _outlierAverageResponseFactor;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierAverageResponseFactor\' in table \'TargetCompound\' i" +
                    "s null.");
          }
        }
        set
        {
          _outlierAverageResponseFactor = value;
          // Null input lowers the flag, and non-null input raises it, whatever the previous state
          // was.
          _outlierAverageResponseFactor_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierAverageResponseFactorNull()
      {
        return !_outlierAverageResponseFactor_HasValue;
      }
      public void SetOutlierAverageResponseFactorNull()
      {
        _outlierAverageResponseFactor_HasValue = false;
      }
      /// <summary>
      /// This is a separate string column whose presence is tracked apart from
      /// OutlierAverageResponseFactor. Both, either or neither may be present.
      /// </summary>
      public string OutlierAverageResponseFactorRSD
      {
        get
        {
          if (_outlierAverageResponseFactorRSD_HasValue)
          {
            return _outlierAverageResponseFactorRSD;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierAverageResponseFactorRSD\' in table \'TargetCompound\'" +
                    " is null.");
          }
        }
        set
        {
          _outlierAverageResponseFactorRSD = value;
          // Each assignment recomputes the flag from scratch. A non-null value after an earlier
          // null therefore makes the column readable again.
          _outlierAverageResponseFactorRSD_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierAverageResponseFactorRSDNull()
      {
        return !_outlierAverageResponseFactorRSD_HasValue;
      }
      public void SetOutlierAverageResponseFactorRSDNull()
      {
        _outlierAverageResponseFactorRSD_HasValue = false;
      }
      /// <summary>
      /// Follows the string rule for presence. Its getter throws StrongTypingException when the
      /// column has never been assigned a non-null value.
      /// </summary>
      public string OutlierBlankResponseOutsideLimit
      {
        get
        {
          if (_outlierBlankResponseOutsideLimit_HasValue)
          {
            return _outlierBlankResponseOutsideLimit;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierBlankResponseOutsideLimit\' in table \'TargetCompound\'" +
                    " is null.");
          }
        }
        set
        {
          _outlierBlankResponseOutsideLimit = value;
          // The stored reference is kept as is. Presence depends only on whether it is null.
          _outlierBlankResponseOutsideLimit_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierBlankResponseOutsideLimitNull()
      {
        return !_outlierBlankResponseOutsideLimit_HasValue;
      }
      public void SetOutlierBlankResponseOutsideLimitNull()
      {
        _outlierBlankResponseOutsideLimit_HasValue = false;
      }
      /// <summary>
      /// Uses the same guarded string pattern. The value is read back exactly as it was assigned,
      /// because no conversion happens in either accessor.
      /// </summary>
      public string OutlierCCAverageResponseFactor
      {
        get
        {
          if (_outlierCCAverageResponseFactor_HasValue)
          {
            return _outlierCCAverageResponseFactor;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierCCAverageResponseFactor\' in table \'TargetCompound\' " +
                    "is null.");
          }
        }
        set
        {
          _outlierCCAverageResponseFactor = value;
          // A null assignment both overwrites the field and marks the column absent.
          // SetOutlierCCAverageResponseFactorNull, by contrast, leaves the field untouched.
          _outlierCCAverageResponseFactor_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierCCAverageResponseFactorNull()
      {
        return !_outlierCCAverageResponseFactor_HasValue;
      }
      public void SetOutlierCCAverageResponseFactorNull()
      {
        _outlierCCAverageResponseFactor_HasValue = false;
      }
      /// <summary>
      /// This is an independent string column. Its flag starts cleared on a new row, so reading it
      /// before any assignment throws.
      /// </summary>
      public string OutlierCCRelativeResponseFactor
      {
        get
        {
          if (_outlierCCRelativeResponseFactor_HasValue)
          {
            return _outlierCCRelativeResponseFactor;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierCCRelativeResponseFactor\' in table \'TargetCompound\'" +
                    " is null.");
          }
        }
        set
        {
          _outlierCCRelativeResponseFactor = value;
          // Presence tracks the non-null state of the value being assigned.
          _outlierCCRelativeResponseFactor_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierCCRelativeResponseFactorNull()
      {
        return !_outlierCCRelativeResponseFactor_HasValue;
      }
      public void SetOutlierCCRelativeResponseFactorNull()
      {
        _outlierCCRelativeResponseFactor_HasValue = false;
      }
      /// <summary>
      /// Uses the string protocol. The stored text is not parsed or validated here, even though it
      /// is held beside numeric settings.
      /// </summary>
      public string OutlierCurveFitR
      {
        get
        {
          if (_outlierCurveFitR_HasValue)
          {
            return _outlierCurveFitR;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierCurveFitR\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _outlierCurveFitR = value;
          // Assigning an empty string keeps the column present. Only null makes
          // IsOutlierCurveFitRNull return true.
          _outlierCurveFitR_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierCurveFitRNull()
      {
        return !_outlierCurveFitR_HasValue;
      }
      public void SetOutlierCurveFitRNull()
      {
        _outlierCurveFitR_HasValue = false;
      }
      /// <summary>
      /// Follows the same rule. The getter returns exactly the last non-null string, as long as no
      /// clear has happened since it was assigned.
      /// </summary>
      public string OutlierCustomCalculation
      {
        get
        {
          if (_outlierCustomCalculation_HasValue)
          {
            return _outlierCustomCalculation;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierCustomCalculation\' in table \'TargetCompound\' is nul" +
                    "l.");
          }
        }
        set
        {
          _outlierCustomCalculation = value;
          // The flag is recomputed on every assignment, so the last write decides presence.
          _outlierCustomCalculation_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierCustomCalculationNull()
      {
        return !_outlierCustomCalculation_HasValue;
      }
      public void SetOutlierCustomCalculationNull()
      {
        _outlierCustomCalculation_HasValue = false;
      }
      /// <summary>
      /// This string column uses the guarded read. Callers should check
      /// IsOutlierMethodDetectionLimitNull before reading it.
      /// </summary>
      public string OutlierMethodDetectionLimit
      {
        get
        {
          if (_outlierMethodDetectionLimit_HasValue)
          {
            return _outlierMethodDetectionLimit;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierMethodDetectionLimit\' in table \'TargetCompound\' is" +
                    " null.");
          }
        }
        set
        {
          _outlierMethodDetectionLimit = value;
          // A null value makes the column read as absent straight away.
          _outlierMethodDetectionLimit_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierMethodDetectionLimitNull()
      {
        return !_outlierMethodDetectionLimit_HasValue;
      }
      public void SetOutlierMethodDetectionLimitNull()
      {
        _outlierMethodDetectionLimit_HasValue = false;
      }
      /// <summary>
      /// This is a string column despite its numeric-sounding name. Whatever text is assigned is
      /// stored and returned without conversion.
      /// </summary>
      public string OutlierMinimumCurveFitR2
      {
        get
        {
          if (_outlierMinimumCurveFitR2_HasValue)
          {
            return _outlierMinimumCurveFitR2;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierMinimumCurveFitR2\' in table \'TargetCompound\' is nul" +
                    "l.");
          }
        }
        set
        {
          _outlierMinimumCurveFitR2 = value;
          // Presence depends only on the reference being non-null. The text itself is not
          // examined.
          _outlierMinimumCurveFitR2_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierMinimumCurveFitR2Null()
      {
        return !_outlierMinimumCurveFitR2_HasValue;
      }
      public void SetOutlierMinimumCurveFitR2Null()
      {
        _outlierMinimumCurveFitR2_HasValue = false;
      }
      /// <summary>
      /// Follows the string protocol with its own flag, independent of every other Outlier column.
      /// </summary>
      public string OutlierPeakNotFound
      {
        get
        {
          if (_outlierPeakNotFound_HasValue)
          {
            return _outlierPeakNotFound;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierPeakNotFound\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _outlierPeakNotFound = value;
          // Assigning null is enough to mark the column absent. A separate clear call is not
          // needed.
          _outlierPeakNotFound_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierPeakNotFoundNull()
      {
        return !_outlierPeakNotFound_HasValue;
      }
      public void SetOutlierPeakNotFoundNull()
      {
        _outlierPeakNotFound_HasValue = false;
      }
      /// <summary>
      /// This string column is tracked separately from the CC relative-response column above.
      /// Changing one leaves the other's presence unchanged.
      /// </summary>
      public string OutlierRelativeResponseFactor
      {
        get
        {
          if (_outlierRelativeResponseFactor_HasValue)
          {
            return _outlierRelativeResponseFactor;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierRelativeResponseFactor\' in table \'TargetCompound\' " +
                    "is null.");
          }
        }
        set
        {
          _outlierRelativeResponseFactor = value;
          // Non-null input raises the flag, and null input lowers it.
          _outlierRelativeResponseFactor_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierRelativeResponseFactorNull()
      {
        return !_outlierRelativeResponseFactor_HasValue;
      }
      public void SetOutlierRelativeResponseFactorNull()
      {
        _outlierRelativeResponseFactor_HasValue = false;
      }
      /// <summary>
      /// Uses the guarded getter. It throws with a message naming this column and the
      /// TargetCompound table when the column is absent.
      /// </summary>
      public string OutlierRelativeStandardError
      {
        get
        {
          if (_outlierRelativeStandardError_HasValue)
          {
            return _outlierRelativeStandardError;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierRelativeStandardError\' in table \'TargetCompound\' i" +
                    "s null.");
          }
        }
        set
        {
          _outlierRelativeStandardError = value;
          // The stored text is not trimmed or checked. Presence follows only whether it is null.
          _outlierRelativeStandardError_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierRelativeStandardErrorNull()
      {
        return !_outlierRelativeStandardError_HasValue;
      }
      public void SetOutlierRelativeStandardErrorNull()
      {
        _outlierRelativeStandardError_HasValue = false;
      }
      /// <summary>
      /// Uses the same string protocol, with its presence tracked independently of the other
      /// Outlier columns.
      /// </summary>
      public string OutlierResponseCheckBelowLimit
      {
        get
        {
          if (_outlierResponseCheckBelowLimit_HasValue)
          {
            return _outlierResponseCheckBelowLimit;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierResponseCheckBelowLimit\' in table \'TargetCompound\' " +
                    "is null.");
          }
        }
        set
        {
          _outlierResponseCheckBelowLimit = value;
          // The last assignment alone decides presence, so null clears it and any string restores
          // it.
          _outlierResponseCheckBelowLimit_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierResponseCheckBelowLimitNull()
      {
        return !_outlierResponseCheckBelowLimit_HasValue;
      }
      public void SetOutlierResponseCheckBelowLimitNull()
      {
        _outlierResponseCheckBelowLimit_HasValue = false;
      }
      /// <summary>
      /// This is the last Outlier-prefixed string column here. It uses the identical
      /// null-means-absent rule.
      /// </summary>
      public string OutlierResponseFactor
      {
        get
        {
          if (_outlierResponseFactor_HasValue)
          {
            return _outlierResponseFactor;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'OutlierResponseFactor\' in table \'TargetCompound\' is null." +
                    "");
          }
        }
        set
        {
          _outlierResponseFactor = value;
          _outlierResponseFactor_HasValue = (value != null);
        }
      }
      public System.Boolean IsOutlierResponseFactorNull()
      {
        return !_outlierResponseFactor_HasValue;
      }
      public void SetOutlierResponseFactorNull()
      {
        _outlierResponseFactor_HasValue = false;
      }
      /// <summary>
      /// The threshold is stored as a string, while PeakFilterThresholdValue below holds a double.
      /// The two have separate flags, so either can be present without the other.
      /// </summary>
      public string PeakFilterThreshold
      {
        get
        {
          if (_peakFilterThreshold_HasValue)
          {
            return _peakFilterThreshold;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'PeakFilterThreshold\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _peakFilterThreshold = value;
          // Only this string's flag is affected. The numeric PeakFilterThresholdValue keeps its
          // own state.
          _peakFilterThreshold_HasValue = (value != null);
        }
      }
      public System.Boolean IsPeakFilterThresholdNull()
      {
        return !_peakFilterThreshold_HasValue;
      }
      public void SetPeakFilterThresholdNull()
      {
        _peakFilterThreshold_HasValue = false;
      }
      /// <summary>
      /// This double column uses the unconditional-presence setter. A stored 0.0 is readable and
      /// differs from the absent state.
      /// </summary>
      public System.Double PeakFilterThresholdValue
      {
        get
        {
          if (_peakFilterThresholdValue_HasValue)
          {
            return _peakFilterThresholdValue;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'PeakFilterThresholdValue\' in table \'TargetCompound\' is nul" +
                    "l.");
          }
        }
        set
        {
          _peakFilterThresholdValue = value;
          // Any double raises the flag. Nothing here links the number to the string threshold
          // column.
          _peakFilterThresholdValue_HasValue = true;
        }
      }
      public System.Boolean IsPeakFilterThresholdValueNull()
      {
        return !_peakFilterThresholdValue_HasValue;
      }
      public void SetPeakFilterThresholdValueNull()
      {
        _peakFilterThresholdValue_HasValue = false;
      }
      /// <summary>
      /// Uses the string protocol. The assigned text is returned exactly as given, and no set of
      /// allowed values is enforced here.
      /// </summary>
      public string PeakSelectionCriterion
      {
        get
        {
          if (_peakSelectionCriterion_HasValue)
          {
            return _peakSelectionCriterion;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'PeakSelectionCriterion\' in table \'TargetCompound\' is null" +
                    ".");
          }
        }
        set
        {
          _peakSelectionCriterion = value;
          // Presence is true for any non-null string, including an empty one.
          _peakSelectionCriterion_HasValue = (value != null);
        }
      }
      public System.Boolean IsPeakSelectionCriterionNull()
      {
        return !_peakSelectionCriterion_HasValue;
      }
      public void SetPeakSelectionCriterionNull()
      {
        _peakSelectionCriterion_HasValue = false;
      }
      /// <summary>
      /// This string column uses the guarded read. It throws on access until a non-null value has
      /// been assigned.
      /// </summary>
      public string PlatesCalculationType
      {
        get
        {
          if (_platesCalculationType_HasValue)
          {
            return _platesCalculationType;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'PlatesCalculationType\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _platesCalculationType = value;
          // A null assignment marks the column absent and also overwrites the stored string.
          _platesCalculationType_HasValue = (value != null);
        }
      }
      public System.Boolean IsPlatesCalculationTypeNull()
      {
        return !_platesCalculationType_HasValue;
      }
      public void SetPlatesCalculationTypeNull()
      {
        _platesCalculationType_HasValue = false;
      }
      /// <summary>
      /// Stored as int. A zero or negative limit is accepted and counts as present, because the
      /// setter never checks the range.
      /// </summary>
      public int PlatesLimit
      {
        get
        {
          if (_platesLimit_HasValue)
          {
            return _platesLimit;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'PlatesLimit\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _platesLimit = value;
          // The flag is raised unconditionally once a value is written.
          _platesLimit_HasValue = true;
        }
      }
      public System.Boolean IsPlatesLimitNull()
      {
        return !_platesLimit_HasValue;
      }
      public void SetPlatesLimitNull()
      {
        _platesLimit_HasValue = false;
      }
      /// <summary>
      /// Stored as short, so assigned identifiers must fit in -32768 to 32767. Values from wider
      /// types must be cast first, and out-of-range numbers wrap in an unchecked cast.
      /// </summary>
      public short PrimaryHitPeakID
      {
        get
        {
          if (_primaryHitPeakID_HasValue)
          {
            return _primaryHitPeakID;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'PrimaryHitPeakID\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _primaryHitPeakID = value;
          // Zero is a valid stored identifier and differs from the absent state reported by
          // IsPrimaryHitPeakIDNull.
          _primaryHitPeakID_HasValue = true;
        }
      }
      public System.Boolean IsPrimaryHitPeakIDNull()
      {
        return !_primaryHitPeakID_HasValue;
      }
      public void SetPrimaryHitPeakIDNull()
      {
        _primaryHitPeakID_HasValue = false;
      }
      /// <summary>
      /// This is one of four double recovery columns. Each has its own flag, so limits can be
      /// present in any combination.
      /// </summary>
      public System.Double QCLCSMaximumRecoveryA
      {
        get
        {
          if (_qCLCSMaximumRecoveryA_HasValue)
          {
            return _qCLCSMaximumRecoveryA;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'QCLCSMaximumRecoveryA\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _qCLCSMaximumRecoveryA = value;
          // Any double is accepted. No check keeps a maximum above its matching minimum.
          _qCLCSMaximumRecoveryA_HasValue = true;
        }
      }
      public System.Boolean IsQCLCSMaximumRecoveryANull()
      {
        return !_qCLCSMaximumRecoveryA_HasValue;
      }
      public void SetQCLCSMaximumRecoveryANull()
      {
        _qCLCSMaximumRecoveryA_HasValue = false;
      }
      /// <summary>
      /// This double column is independent of the A variant. Clearing one leaves the other
      /// readable.
      /// </summary>
      public System.Double QCLCSMaximumRecoveryB
      {
        get
        {
          if (_qCLCSMaximumRecoveryB_HasValue)
          {
            return _qCLCSMaximumRecoveryB;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'QCLCSMaximumRecoveryB\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _qCLCSMaximumRecoveryB = value;
          _qCLCSMaximumRecoveryB_HasValue = true;
        }
      }
      public System.Boolean IsQCLCSMaximumRecoveryBNull()
      {
        return !_qCLCSMaximumRecoveryB_HasValue;
      }
      public void SetQCLCSMaximumRecoveryBNull()
      {
        _qCLCSMaximumRecoveryB_HasValue = false;
      }
      /// <summary>
      /// This minimum is a double with its own flag. No ordering against QCLCSMaximumRecoveryA is
      /// enforced in these accessors.
      /// </summary>
      public System.Double QCLCSMinimumRecoveryA
      {
        get
        {
          if (_qCLCSMinimumRecoveryA_HasValue)
          {
            return _qCLCSMinimumRecoveryA;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'QCLCSMinimumRecoveryA\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _qCLCSMinimumRecoveryA = value;
          _qCLCSMinimumRecoveryA_HasValue = true;
        }
      }
      public System.Boolean IsQCLCSMinimumRecoveryANull()
      {
        return !_qCLCSMinimumRecoveryA_HasValue;
      }
      public void SetQCLCSMinimumRecoveryANull()
      {
        _qCLCSMinimumRecoveryA_HasValue = false;
      }
      /// <summary>
      /// Uses the same guarded double pattern. It throws when absent rather than returning zero.
      /// </summary>
      public System.Double QCLCSMinimumRecoveryB
      {
        get
        {
          if (_qCLCSMinimumRecoveryB_HasValue)
          {
            return _qCLCSMinimumRecoveryB;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'QCLCSMinimumRecoveryB\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _qCLCSMinimumRecoveryB = value;
          _qCLCSMinimumRecoveryB_HasValue = true;
        }
      }
      public System.Boolean IsQCLCSMinimumRecoveryBNull()
      {
        return !_qCLCSMinimumRecoveryB_HasValue;
      }
      public void SetQCLCSMinimumRecoveryBNull()
      {
        _qCLCSMinimumRecoveryB_HasValue = false;
      }
      /// <summary>
      /// This double column uses the guarded read. A stored 0.0 remains distinguishable from an
      /// absent value.
      /// </summary>
      public System.Double QCMaximumDeviation
      {
        get
        {
          if (_qCMaximumDeviation_HasValue)
          {
            return _qCMaximumDeviation;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'QCMaximumDeviation\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _qCMaximumDeviation = value;
          _qCMaximumDeviation_HasValue = true;
        }
      }
      public System.Boolean IsQCMaximumDeviationNull()
      {
        return !_qCMaximumDeviation_HasValue;
      }
      public void SetQCMaximumDeviationNull()
      {
        _qCMaximumDeviation_HasValue = false;
      }
      /// <summary>
      /// Stored as a double with unconditional presence on set. Values outside 0 to 100 are
      /// accepted unchanged.
      /// </summary>
      public System.Double QCMaximumPercentRSD
      {
        get
        {
          if (_qCMaximumPercentRSD_HasValue)
          {
            return _qCMaximumPercentRSD;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'QCMaximumPercentRSD\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _qCMaximumPercentRSD = value;
          _qCMaximumPercentRSD_HasValue = true;
        }
      }
      public System.Boolean IsQCMaximumPercentRSDNull()
      {
        return !_qCMaximumPercentRSD_HasValue;
      }
      public void SetQCMaximumPercentRSDNull()
      {
        _qCMaximumPercentRSD_HasValue = false;
      }
      /// <summary>
      /// Stored as a raw int. No mapping from the number to a method happens in these accessors, so
      /// any integer is accepted.
      /// </summary>
      public int QualifierRatioMethod
      {
        get
        {
          if (_qualifierRatioMethod_HasValue)
          {
            return _qualifierRatioMethod;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'QualifierRatioMethod\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _qualifierRatioMethod = value;
          _qualifierRatioMethod_HasValue = true;
        }
      }
      public System.Boolean IsQualifierRatioMethodNull()
      {
        return !_qualifierRatioMethod_HasValue;
      }
      public void SetQualifierRatioMethodNull()
      {
        _qualifierRatioMethod_HasValue = false;
      }
      /// <summary>
      /// This bool has three reachable states through the flag: true, false, and absent. Reading
      /// while absent throws, so false is never returned in place of a missing value.
      /// </summary>
      public System.Boolean QuantitateByHeight
      {
        get
        {
          if (_quantitateByHeight_HasValue)
          {
            return _quantitateByHeight;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'QuantitateByHeight\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _quantitateByHeight = value;
          // Assigning false still raises the flag, which makes false a stored answer rather than
          // an absence.
          _quantitateByHeight_HasValue = true;
        }
      }
      public System.Boolean IsQuantitateByHeightNull()
      {
        return !_quantitateByHeight_HasValue;
      }
      /// <summary>
      /// After this call, IsQuantitateByHeightNull returns true regardless of whether true or false
      /// was stored earlier.
      /// </summary>
      public void SetQuantitateByHeightNull()
      {
        _quantitateByHeight_HasValue = false;
      }
      /// <summary>
      /// Holds text under the string protocol. A null assignment makes the message unreadable until
      /// a non-null string is assigned.
      /// </summary>
      public string QuantitationMessage
      {
        get
        {
          if (_quantitationMessage_HasValue)
          {
            return _quantitationMessage;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'QuantitationMessage\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _quantitationMessage = value;
          // An empty message counts as present, and only null lowers the flag.
          _quantitationMessage_HasValue = (value != null);
        }
      }
      public System.Boolean IsQuantitationMessageNull()
      {
        return !_quantitationMessage_HasValue;
      }
      public void SetQuantitationMessageNull()
      {
        _quantitationMessage_HasValue = false;
      }
      /// <summary>
      /// Stored as int with unconditional presence on set. Negative minimums are accepted as
      /// written.
      /// </summary>
      public int QValueMinimum
      {
        get
        {
          if (_qValueMinimum_HasValue)
          {
            return _qValueMinimum;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'QValueMinimum\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _qValueMinimum = value;
          _qValueMinimum_HasValue = true;
        }
      }
      public System.Boolean IsQValueMinimumNull()
      {
        return !_qValueMinimum_HasValue;
      }
      public void SetQValueMinimumNull()
      {
        _qValueMinimum_HasValue = false;
      }
      /// <summary>
      /// The path string is stored verbatim. Nothing here checks that it refers to an existing
      /// file.
      /// </summary>
      public string ReferenceMSPathName
      {
        get
        {
          if (_referenceMSPathName_HasValue)
          {
            return _referenceMSPathName;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'ReferenceMSPathName\' in table \'TargetCompound\' is null.");
          }
        }
        set
        {
          _referenceMSPathName = value;
          // Presence follows the non-null state of the assigned path.
          _referenceMSPathName_HasValue = (value != null);
        }
      }
      public System.Boolean IsReferenceMSPathNameNull()
      {
        return !_referenceMSPathName_HasValue;
      }
      public void SetReferenceMSPathNameNull()
      {
        _referenceMSPathName_HasValue = false;
      }
      /// <summary>
      /// This double is paired by name with the string column that follows, but each keeps an
      /// independent flag.
      /// </summary>
      public System.Double ReferenceWindowOverride
      {
        get
        {
          if (_referenceWindowOverride_HasValue)
          {
            return _referenceWindowOverride;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'ReferenceWindowOverride\' in table \'TargetCompound\' is null" +
                    ".");
          }
        }
        set
        {
          _referenceWindowOverride = value;
          _referenceWindowOverride_HasValue = true;
        }
      }
      public System.Boolean IsReferenceWindowOverrideNull()
      {
        return !_referenceWindowOverride_HasValue;
      }
      public void SetReferenceWindowOverrideNull()
      {
        _referenceWindowOverride_HasValue = false;
      }
      /// <summary>
      /// This string column follows the non-null rule. Its presence does not depend on
      /// ReferenceWindowOverride.
      /// </summary>
      public string ReferenceWindowPercentOrMinutesOverride
      {
        get
        {
          if (_referenceWindowPercentOrMinutesOverride_HasValue)
          {
            return _referenceWindowPercentOrMinutesOverride;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'ReferenceWindowPercentOrMinutesOverride\' in table \'TargetCo" +
                    "mpound\' is null.");
          }
        }
        set
        {
          _referenceWindowPercentOrMinutesOverride = value;
          // Assigning null clears only this column's presence. The numeric override keeps its own
          // flag.
          _referenceWindowPercentOrMinutesOverride_HasValue = (value != null);
        }
      }
      public System.Boolean IsReferenceWindowPercentOrMinutesOverrideNull()
      {
        return !_referenceWindowPercentOrMinutesOverride_HasValue;
      }
      public void SetReferenceWindowPercentOrMinutesOverrideNull()
      {
        _referenceWindowPercentOrMinutesOverride_HasValue = false;
      }
      /// <summary>
      /// This double multiplier uses the guarded read. The getter throws rather than returning 0.0,
      /// so a missing multiplier is not silently treated as a zero factor.
      /// </summary>
      public System.Double RelativeISTDMultiplier
      {
        get
        {
          if (_relativeISTDMultiplier_HasValue)
          {
            return _relativeISTDMultiplier;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'RelativeISTDMultiplier\' in table \'TargetCompound\' is null." +
                    "");
          }
        }
        set
        {
          _relativeISTDMultiplier = value;
          // Any double, including zero, marks the column present.
          _relativeISTDMultiplier_HasValue = true;
        }
      }
      public System.Boolean IsRelativeISTDMultiplierNull()
      {
        return !_relativeISTDMultiplier_HasValue;
      }
      public void SetRelativeISTDMultiplierNull()
      {
        _relativeISTDMultiplier_HasValue = false;
      }
      /// <summary>
      /// This double column uses unconditional presence on set. Its value is not clamped to any
      /// percentage range.
      /// </summary>
      public System.Double RelativeResponseFactorMaximumPercentDeviation
      {
        get
        {
          if (_relativeResponseFactorMaximumPercentDeviation_HasValue)
          {
            return _relativeResponseFactorMaximumPercentDeviation;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'RelativeResponseFactorMaximumPercentDeviation\' in table \'T" +
                    "argetCompound\' is null.");
          }
        }
        set
        {
          _relativeResponseFactorMaximumPercentDeviation = value;
          _relativeResponseFactorMaximumPercentDeviation_HasValue = true;
        }
      }
      public System.Boolean IsRelativeResponseFactorMaximumPercentDeviationNull()
      {
        return !_relativeResponseFactorMaximumPercentDeviation_HasValue;
      }
      public void SetRelativeResponseFactorMaximumPercentDeviationNull()
      {
        _relativeResponseFactorMaximumPercentDeviation_HasValue = false;
      }
      /// <summary>
      /// Follows the same guarded double pattern, with a flag that starts cleared on a new row, so
      /// reading it before assignment throws.
      /// </summary>
      public System.Double RelativeRetentionTimeMaximumPercentDeviation
      {
        get
        {
          if (_relativeRetentionTimeMaximumPercentDeviation_HasValue)
          {
            return _relativeRetentionTimeMaximumPercentDeviation;
          }
          else
          {
            throw new System.Data.StrongTypingException("The value for column \'RelativeRetentionTimeMaximumPercentDeviation\' in table \'Tar" +
                    "getCompound\' is null.");
          }
        }
        set
        {
          // The value is stored before the flag is set to true. After that, the getter returns it
          // until the flag is cleared.
          _relativeRetentionTimeMaximumPercentDeviation = value;
          _relativeRetentionTimeMaximumPercentDeviation_HasValue = true;
        }
      }
    }
  }
}
