/*
 * Keeps one PeakQualifier table row as plain typed fields, each nullable column paired with a
 * has-value flag, rather than as an ADO.NET row. Strongly typed properties and the column indexers
 * read and write these fields, while CopyFrom and CopyTo move values between this row and a
 * QuantitationDataSet.PeakQualifierRow by checking null state column by column. The indexers map a
 * DataColumn's ordinal (0 to 44) onto one field, and the name and index indexers resolve through
 * the owning table's Columns before reaching that switch. Parent rows are found through the owning
 * table's QuantDataSet and cached on first use.
 */
using System;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {
        public partial class PeakQualifierRow : IPeakQualifierRow
        {
            /// <summary>
            /// Typed accessor for column ordinal 41. The getter only returns the stored double
            /// while its flag is set. Assigning any value, including -1.0 or NaN, sets the flag, so
            /// a later read succeeds.
            /// </summary>
            public double SaturationRecoveryRatio
            {
                get
                {
                    if (this._saturationRecoveryRatio_HasValue)
                        return this._saturationRecoveryRatio;
                    // A flag cleared by SetSaturationRecoveryRatioNull or by the indexer assigning
                    // DBNull lands here. Callers must test IsSaturationRecoveryRatioNull first,
                    // because there is no sentinel return.
                    throw new StrongTypingException("The value for column 'SaturationRecoveryRatio' in table 'PeakQualifier' is null.");
                }
                set
                {
                    // The value is stored before the flag is raised, and nothing checks its range.
                    // Every double is accepted as a real value.
                    this._saturationRecoveryRatio = value;
                    this._saturationRecoveryRatio_HasValue = true;
                }
            }

            /// <summary>
            /// The answer comes only from the flag and never from the stored number. A field that
            /// happens to hold -1.0 still counts as non-null if the flag is set.
            /// </summary>
            public bool IsSaturationRecoveryRatioNull()
            {
                return !this._saturationRecoveryRatio_HasValue;
            }

            /// <summary>
            /// Only the flag is cleared and the old double stays in the field. The ordinal indexer
            /// getter, which ignores the flag, still returns that stale number afterwards. The
            /// indexer setter with DBNull instead also resets the field to -1.0.
            /// </summary>
            public void SetSaturationRecoveryRatioNull()
            {
                this._saturationRecoveryRatio_HasValue = false;
            }

            /// <summary>
            /// Typed accessor for column ordinal 42. It follows the same flag rule as
            /// SaturationRecoveryRatio: reads throw while the flag is clear, and any assignment
            /// sets it.
            /// </summary>
            public double SignalToNoiseRatio
            {
                get
                {
                    if (this._signalToNoiseRatio_HasValue)
                        return this._signalToNoiseRatio;
                    // The getter never falls back to a default, so a null signal-to-noise value
                    // surfaces as this exception.
                    throw new StrongTypingException("The value for column 'SignalToNoiseRatio' in table 'PeakQualifier' is null.");
                }
                set
                {
                    this._signalToNoiseRatio = value;
                    this._signalToNoiseRatio_HasValue = true;
                }
            }

            /// <summary>
            /// Tests the flag that the setter, SetSignalToNoiseRatioNull and indexer ordinal 42
            /// maintain.
            /// </summary>
            public bool IsSignalToNoiseRatioNull()
            {
                return !this._signalToNoiseRatio_HasValue;
            }

            /// <summary>
            /// The field keeps its last value. Only typed reads and CopyTo see the column as null.
            /// </summary>
            public void SetSignalToNoiseRatioNull()
            {
                this._signalToNoiseRatio_HasValue = false;
            }

            /// <summary>
            /// Typed accessor for column ordinal 43, with the same value-plus-flag storage as the
            /// other nullable doubles here.
            /// </summary>
            public double Symmetry
            {
                get
                {
                    if (this._symmetry_HasValue)
                        return this._symmetry;
                    throw new StrongTypingException("The value for column 'Symmetry' in table 'PeakQualifier' is null.");
                }
                set
                {
                    this._symmetry = value;
                    this._symmetry_HasValue = true;
                }
            }

            /// <summary>
            /// Reads the flag only. CopyFrom and CopyTo rely on this kind of check to decide
            /// whether Symmetry is carried over.
            /// </summary>
            public bool IsSymmetryNull()
            {
                return !this._symmetry_HasValue;
            }

            /// <summary>
            /// This clears the null state for typed access and CopyTo, but it does not reset the
            /// stored double the way the indexer's DBNull branch does.
            /// </summary>
            public void SetSymmetryNull()
            {
                this._symmetry_HasValue = false;
            }

            /// <summary>
            /// Typed accessor for column ordinal 44, the last ordinal the indexer switch handles.
            /// </summary>
            public double UserCustomCalculation
            {
                get
                {
                    if (this._userCustomCalculation_HasValue)
                        return this._userCustomCalculation;
                    throw new StrongTypingException("The value for column 'UserCustomCalculation' in table 'PeakQualifier' is null.");
                }
                set
                {
                    this._userCustomCalculation = value;
                    this._userCustomCalculation_HasValue = true;
                }
            }

            /// <summary>
            /// True after construction until a value is assigned, assuming the flag field starts at
            /// its default false.
            /// </summary>
            public bool IsUserCustomCalculationNull()
            {
                return !this._userCustomCalculation_HasValue;
            }

            /// <summary>
            /// After this call, CopyTo skips UserCustomCalculation, so a destination row keeps
            /// whatever it held there.
            /// </summary>
            public void SetUserCustomCalculationNull()
            {
                this._userCustomCalculation_HasValue = false;
            }

            /// <summary>
            /// Fills this row from a QuantitationDataSet row. The five ID columns are read and
            /// assigned with no null test, while every other column is copied only when the source
            /// reports it non-null. Columns that are null in the source are not cleared here. For
            /// example, if this row already has Height 10.0 and the source Height is null, Height
            /// stays 10.0 with its flag still set.
            /// </summary>
            public void CopyFrom(QuantitationDataSet.PeakQualifierRow sourceRow)
            {
                // The IDs are assigned through this row's properties. The row's identity, which
                // parent lookups depend on, comes from the source before any measurement column is
                // touched.
                this.BatchID = sourceRow.BatchID;
                this.SampleID = sourceRow.SampleID;
                this.CompoundID = sourceRow.CompoundID;
                this.PeakID = sourceRow.PeakID;
                this.QualifierID = sourceRow.QualifierID;
                // The source is asked for null state before the typed getter is read. That keeps
                // the source's own null-value behaviour from being triggered for empty columns.
                if (!sourceRow.IsAreaNull())
                    this.Area = sourceRow.Area;
                if (!sourceRow.IsBaselineEndNull())
                    this.BaselineEnd = sourceRow.BaselineEnd;
                if (!sourceRow.IsBaselineEndOriginalNull())
                    this.BaselineEndOriginal = sourceRow.BaselineEndOriginal;
                if (!sourceRow.IsBaselineStandardDeviationNull())
                    this.BaselineStandardDeviation = sourceRow.BaselineStandardDeviation;
                if (!sourceRow.IsBaselineStartNull())
                    this.BaselineStart = sourceRow.BaselineStart;
                if (!sourceRow.IsBaselineStartOriginalNull())
                    this.BaselineStartOriginal = sourceRow.BaselineStartOriginal;
                if (!sourceRow.IsCoelutionScoreNull())
                    this.CoelutionScore = sourceRow.CoelutionScore;
                if (!sourceRow.IsFullWidthHalfMaximumNull())
                    this.FullWidthHalfMaximum = sourceRow.FullWidthHalfMaximum;
                if (!sourceRow.IsHeightNull())
                    this.Height = sourceRow.Height;
                if (!sourceRow.IsIntegrationEndTimeNull())
                    this.IntegrationEndTime = sourceRow.IntegrationEndTime;
                if (!sourceRow.IsIntegrationEndTimeOriginalNull())
                    this.IntegrationEndTimeOriginal = sourceRow.IntegrationEndTimeOriginal;
                // IntegrationMetricQualityFlags and IntegrationQualityMetric are string columns
                // (ordinals 16 and 17). They go through the same null test as the doubles.
                if (!sourceRow.IsIntegrationMetricQualityFlagsNull())
                    this.IntegrationMetricQualityFlags = sourceRow.IntegrationMetricQualityFlags;
                if (!sourceRow.IsIntegrationQualityMetricNull())
                    this.IntegrationQualityMetric = sourceRow.IntegrationQualityMetric;
                if (!sourceRow.IsIntegrationStartTimeNull())
                    this.IntegrationStartTime = sourceRow.IntegrationStartTime;
                if (!sourceRow.IsIntegrationStartTimeOriginalNull())
                    this.IntegrationStartTimeOriginal = sourceRow.IntegrationStartTimeOriginal;
                // ManuallyIntegrated is the only bool column (ordinal 20). Its value is copied
                // only when the source has one.
                if (!sourceRow.IsManuallyIntegratedNull())
                    this.ManuallyIntegrated = sourceRow.ManuallyIntegrated;
                if (!sourceRow.IsMassAccuracyNull())
                    this.MassAccuracy = sourceRow.MassAccuracy;
                if (!sourceRow.IsMZNull())
                    this.MZ = sourceRow.MZ;
                if (!sourceRow.IsNoiseNull())
                    this.Noise = sourceRow.Noise;
                if (!sourceRow.IsNoiseRegionsNull())
                    this.NoiseRegions = sourceRow.NoiseRegions;
                // The Outlier columns (ordinals 25 to 34) are all strings. Each is copied
                // independently, so a source with only some outlier flags set leaves the rest as
                // they were in this row.
                if (!sourceRow.IsOutlierQualifierCoelutionScoreNull())
                    this.OutlierQualifierCoelutionScore = sourceRow.OutlierQualifierCoelutionScore;
                if (!sourceRow.IsOutlierQualifierFullWidthHalfMaximumNull())
                    this.OutlierQualifierFullWidthHalfMaximum = sourceRow.OutlierQualifierFullWidthHalfMaximum;
                if (!sourceRow.IsOutlierQualifierIntegrationQualityMetricNull())
                    this.OutlierQualifierIntegrationQualityMetric = sourceRow.OutlierQualifierIntegrationQualityMetric;
                if (!sourceRow.IsOutlierQualifierMassAccuracyNull())
                    this.OutlierQualifierMassAccuracy = sourceRow.OutlierQualifierMassAccuracy;
                if (!sourceRow.IsOutlierQualifierOutOfLimitsNull())
                    this.OutlierQualifierOutOfLimits = sourceRow.OutlierQualifierOutOfLimits;
                if (!sourceRow.IsOutlierQualifierResolutionFrontNull())
                    this.OutlierQualifierResolutionFront = sourceRow.OutlierQualifierResolutionFront;
                if (!sourceRow.IsOutlierQualifierResolutionRearNull())
                    this.OutlierQualifierResolutionRear = sourceRow.OutlierQualifierResolutionRear;
                if (!sourceRow.IsOutlierQualifierSignalToNoiseRatioNull())
                    this.OutlierQualifierSignalToNoiseRatio = sourceRow.OutlierQualifierSignalToNoiseRatio;
                if (!sourceRow.IsOutlierQualifierSymmetryNull())
                    this.OutlierQualifierSymmetry = sourceRow.OutlierQualifierSymmetry;
                if (!sourceRow.IsOutlierSaturationRecoveryNull())
                    this.OutlierSaturationRecovery = sourceRow.OutlierSaturationRecovery;
                if (!sourceRow.IsQualifierResponseRatioNull())
                    this.QualifierResponseRatio = sourceRow.QualifierResponseRatio;
                if (!sourceRow.IsQualifierResponseRatioOriginalNull())
                    this.QualifierResponseRatioOriginal = sourceRow.QualifierResponseRatioOriginal;
                if (!sourceRow.IsResolutionFrontNull())
                    this.ResolutionFront = sourceRow.ResolutionFront;
                if (!sourceRow.IsResolutionRearNull())
                    this.ResolutionRear = sourceRow.ResolutionRear;
                if (!sourceRow.IsRetentionTimeNull())
                    this.RetentionTime = sourceRow.RetentionTime;
                if (!sourceRow.IsRetentionTimeOriginalNull())
                    this.RetentionTimeOriginal = sourceRow.RetentionTimeOriginal;
                // The last four columns use the Is...Null accessors defined above on this row.
                // Each property setter here sets its flag again, so a copied value always counts
                // as non-null.
                if (!sourceRow.IsSaturationRecoveryRatioNull())
                    this.SaturationRecoveryRatio = sourceRow.SaturationRecoveryRatio;
                if (!sourceRow.IsSignalToNoiseRatioNull())
                    this.SignalToNoiseRatio = sourceRow.SignalToNoiseRatio;
                if (!sourceRow.IsSymmetryNull())
                    this.Symmetry = sourceRow.Symmetry;
                if (!sourceRow.IsUserCustomCalculationNull())
                    this.UserCustomCalculation = sourceRow.UserCustomCalculation;
            }

            /// <summary>
            /// Pushes this row's fields into a QuantitationDataSet row. Unlike CopyFrom, even the
            /// five ID columns are guarded by their flags. Any column whose flag is clear is left
            /// untouched in destRow rather than set to null. Example: with only BatchID, SampleID
            /// and Area set here, destRow receives just those three assignments and keeps its other
            /// values.
            /// </summary>
            public void CopyTo(QuantitationDataSet.PeakQualifierRow destRow)
            {
                // Fields are read directly instead of through the typed properties, so unset
                // columns never reach the throwing getters.
                if (this._batchID_HasValue)
                    destRow.BatchID = this._batchID;
                if (this._sampleID_HasValue)
                    destRow.SampleID = this._sampleID;
                if (this._compoundID_HasValue)
                    destRow.CompoundID = this._compoundID;
                if (this._peakID_HasValue)
                    destRow.PeakID = this._peakID;
                if (this._qualifierID_HasValue)
                    destRow.QualifierID = this._qualifierID;
                // From here on, each nullable column follows the same rule: the flag decides, and
                // the field's placeholder value (-1.0, null or a stale number) is never written
                // out.
                if (this._area_HasValue)
                    destRow.Area = this._area;
                if (this._baselineEnd_HasValue)
                    destRow.BaselineEnd = this._baselineEnd;
                if (this._baselineEndOriginal_HasValue)
                    destRow.BaselineEndOriginal = this._baselineEndOriginal;
                if (this._baselineStandardDeviation_HasValue)
                    destRow.BaselineStandardDeviation = this._baselineStandardDeviation;
                if (this._baselineStart_HasValue)
                    destRow.BaselineStart = this._baselineStart;
                if (this._baselineStartOriginal_HasValue)
                    destRow.BaselineStartOriginal = this._baselineStartOriginal;
                if (this._coelutionScore_HasValue)
                    destRow.CoelutionScore = this._coelutionScore;
                if (this._fullWidthHalfMaximum_HasValue)
                    destRow.FullWidthHalfMaximum = this._fullWidthHalfMaximum;
                if (this._height_HasValue)
                    destRow.Height = this._height;
                if (this._integrationEndTime_HasValue)
                    destRow.IntegrationEndTime = this._integrationEndTime;
                if (this._integrationEndTimeOriginal_HasValue)
                    destRow.IntegrationEndTimeOriginal = this._integrationEndTimeOriginal;
                if (this._integrationMetricQualityFlags_HasValue)
                    destRow.IntegrationMetricQualityFlags = this._integrationMetricQualityFlags;
                if (this._integrationQualityMetric_HasValue)
                    destRow.IntegrationQualityMetric = this._integrationQualityMetric;
                if (this._integrationStartTime_HasValue)
                    destRow.IntegrationStartTime = this._integrationStartTime;
                if (this._integrationStartTimeOriginal_HasValue)
                    destRow.IntegrationStartTimeOriginal = this._integrationStartTimeOriginal;
                // The bool is copied only under its flag. A false flag does not write false into
                // destRow.
                if (this._manuallyIntegrated_HasValue)
                    destRow.ManuallyIntegrated = this._manuallyIntegrated;
                if (this._massAccuracy_HasValue)
                    destRow.MassAccuracy = this._massAccuracy;
                if (this._mZ_HasValue)
                    destRow.MZ = this._mZ;
                if (this._noise_HasValue)
                    destRow.Noise = this._noise;
                if (this._noiseRegions_HasValue)
                    destRow.NoiseRegions = this._noiseRegions;
                if (this._outlierQualifierCoelutionScore_HasValue)
                    destRow.OutlierQualifierCoelutionScore = this._outlierQualifierCoelutionScore;
                if (this._outlierQualifierFullWidthHalfMaximum_HasValue)
                    destRow.OutlierQualifierFullWidthHalfMaximum = this._outlierQualifierFullWidthHalfMaximum;
                if (this._outlierQualifierIntegrationQualityMetric_HasValue)
                    destRow.OutlierQualifierIntegrationQualityMetric = this._outlierQualifierIntegrationQualityMetric;
                if (this._outlierQualifierMassAccuracy_HasValue)
                    destRow.OutlierQualifierMassAccuracy = this._outlierQualifierMassAccuracy;
                if (this._outlierQualifierOutOfLimits_HasValue)
                    destRow.OutlierQualifierOutOfLimits = this._outlierQualifierOutOfLimits;
                if (this._outlierQualifierResolutionFront_HasValue)
                    destRow.OutlierQualifierResolutionFront = this._outlierQualifierResolutionFront;
                if (this._outlierQualifierResolutionRear_HasValue)
                    destRow.OutlierQualifierResolutionRear = this._outlierQualifierResolutionRear;
                if (this._outlierQualifierSignalToNoiseRatio_HasValue)
                    destRow.OutlierQualifierSignalToNoiseRatio = this._outlierQualifierSignalToNoiseRatio;
                if (this._outlierQualifierSymmetry_HasValue)
                    destRow.OutlierQualifierSymmetry = this._outlierQualifierSymmetry;
                if (this._outlierSaturationRecovery_HasValue)
                    destRow.OutlierSaturationRecovery = this._outlierSaturationRecovery;
                if (this._qualifierResponseRatio_HasValue)
                    destRow.QualifierResponseRatio = this._qualifierResponseRatio;
                if (this._qualifierResponseRatioOriginal_HasValue)
                    destRow.QualifierResponseRatioOriginal = this._qualifierResponseRatioOriginal;
                if (this._resolutionFront_HasValue)
                    destRow.ResolutionFront = this._resolutionFront;
                if (this._resolutionRear_HasValue)
                    destRow.ResolutionRear = this._resolutionRear;
                if (this._retentionTime_HasValue)
                    destRow.RetentionTime = this._retentionTime;
                if (this._retentionTimeOriginal_HasValue)
                    destRow.RetentionTimeOriginal = this._retentionTimeOriginal;
                // These four columns share their flags with the typed accessors and SetXNull
                // methods above. A SetXNull call made before CopyTo therefore suppresses that
                // column here.
                if (this._saturationRecoveryRatio_HasValue)
                    destRow.SaturationRecoveryRatio = this._saturationRecoveryRatio;
                if (this._signalToNoiseRatio_HasValue)
                    destRow.SignalToNoiseRatio = this._signalToNoiseRatio;
                if (this._symmetry_HasValue)
                    destRow.Symmetry = this._symmetry;
                if (this._userCustomCalculation_HasValue)
                    destRow.UserCustomCalculation = this._userCustomCalculation;
            }

            /// <summary>
            /// Untyped access keyed by DataColumn.Ordinal, which the name and index indexers below
            /// also reach. The case numbers must stay in step with the column order of the
            /// PeakQualifier table. Inserting or reordering a column there without renumbering here
            /// silently pairs ordinals with the wrong fields.
            /// </summary>
            public object this[DataColumn column]
            {
                get
                {
                    // Only the ordinal is used, so a DataColumn from another table with a matching
                    // ordinal also selects a field here. The column's name and table are read only
                    // to build the error message.
                    switch (column.Ordinal)
                    {
                        // Fields are returned boxed without consulting their has-value flags. A
                        // null column yields its placeholder (-1 for IDs, -1.0 for doubles, null
                        // for strings) or a stale value left by SetXNull, never DBNull.Value.
                        case 0: return this._batchID;
                        case 1: return this._sampleID;
                        case 2: return this._compoundID;
                        case 3: return this._peakID;
                        case 4: return this._qualifierID;
                        case 5: return this._area;
                        case 6: return this._baselineEnd;
                        case 7: return this._baselineEndOriginal;
                        case 8: return this._baselineStandardDeviation;
                        case 9: return this._baselineStart;
                        case 10: return this._baselineStartOriginal;
                        case 11: return this._coelutionScore;
                        case 12: return this._fullWidthHalfMaximum;
                        case 13: return this._height;
                        case 14: return this._integrationEndTime;
                        // String columns return a null reference when unset, in contrast to the
                        // numeric placeholders.
                        case 15: return this._integrationEndTimeOriginal;
                        case 16: return this._integrationMetricQualityFlags;
                        case 17: return this._integrationQualityMetric;
                        case 18: return this._integrationStartTime;
                        case 19: return this._integrationStartTimeOriginal;
                        // The bool field is returned as is. After a DBNull assignment it keeps its
                        // previous true or false, because the setter's DBNull branch does not
                        // reset it.
                        case 20: return this._manuallyIntegrated;
                        case 21: return this._massAccuracy;
                        case 22: return this._mZ;
                        case 23: return this._noise;
                        case 24: return this._noiseRegions;
                        case 25: return this._outlierQualifierCoelutionScore;
                        case 26: return this._outlierQualifierFullWidthHalfMaximum;
                        case 27: return this._outlierQualifierIntegrationQualityMetric;
                        case 28: return this._outlierQualifierMassAccuracy;
                        case 29: return this._outlierQualifierOutOfLimits;
                        case 30: return this._outlierQualifierResolutionFront;
                        case 31: return this._outlierQualifierResolutionRear;
                        case 32: return this._outlierQualifierSignalToNoiseRatio;
                        case 33: return this._outlierQualifierSymmetry;
                        case 34: return this._outlierSaturationRecovery;
                        case 35: return this._qualifierResponseRatio;
                        case 36: return this._qualifierResponseRatioOriginal;
                        case 37: return this._resolutionFront;
                        case 38: return this._resolutionRear;
                        case 39: return this._retentionTime;
                        case 40: return this._retentionTimeOriginal;
                        case 41: return this._saturationRecoveryRatio;
                        case 42: return this._signalToNoiseRatio;
                        case 43: return this._symmetry;
                        case 44: return this._userCustomCalculation;
                        // Any ordinal outside 0 to 44 ends here. The message uses the column's
                        // name and table name, so column.Table must be non-null for this message
                        // to be built.
                        default: throw new ArgumentException(string.Format("Cannot find column '{0}' in table '{1}'", (object)column.ColumnName, (object)column.Table.TableName));
                    }
                }
                // Each case accepts either DBNull.Value, which clears the flag and stores a
                // placeholder, or a boxed value of exactly the field's type. Unboxing casts such
                // as (short)value or (double)value fail with InvalidCastException when the box
                // holds another type. For example, a boxed int 5 for ordinal 0 or a boxed float
                // for ordinal 5 throws, and (short)5 or 5.0 is needed.
                set
                {
                    // The same ordinal table as the getter. A new column needs a case in both
                    // switches, as well as in CopyFrom and CopyTo.
                    switch (column.Ordinal)
                    {
                        case 0:
                            // DBNull is detected by reference against the singleton DBNull.Value.
                            // A C# null is not treated as DBNull, so for ID and double ordinals it
                            // reaches the unboxing cast instead.
                            if (value == System.DBNull.Value)
                            {
                                this._batchID_HasValue = false;
                                // The ID placeholder is -1 as a short, which the ordinal getter
                                // will hand back for a null ID.
                                this._batchID = (short)-1;
                                break;
                            }
                            // The flag is set only after the cast succeeds. A failed unboxing
                            // leaves both the field and the flag unchanged.
                            this._batchID = (short)value;
                            this._batchID_HasValue = true;
                            break;
                        case 1:
                            if (value == System.DBNull.Value)
                            {
                                this._sampleID_HasValue = false;
                                this._sampleID = (short)-1;
                                break;
                            }
                            this._sampleID = (short)value;
                            this._sampleID_HasValue = true;
                            break;
                        case 2:
                            if (value == System.DBNull.Value)
                            {
                                this._compoundID_HasValue = false;
                                this._compoundID = (short)-1;
                                break;
                            }
                            this._compoundID = (short)value;
                            this._compoundID_HasValue = true;
                            break;
                        case 3:
                            if (value == System.DBNull.Value)
                            {
                                this._peakID_HasValue = false;
                                this._peakID = (short)-1;
                                break;
                            }
                            this._peakID = (short)value;
                            this._peakID_HasValue = true;
                            break;
                        case 4:
                            if (value == System.DBNull.Value)
                            {
                                this._qualifierID_HasValue = false;
                                this._qualifierID = (short)-1;
                                break;
                            }
                            this._qualifierID = (short)value;
                            this._qualifierID_HasValue = true;
                            break;
                        case 5:
                            if (value == System.DBNull.Value)
                            {
                                this._area_HasValue = false;
                                this._area = -1.0;
                                break;
                            }
                            // For example, assigning a boxed 1234.5 to ordinal 5 stores 1234.5 and
                            // sets the Area flag, which CopyTo then honours.
                            this._area = (double)value;
                            this._area_HasValue = true;
                            break;
                        case 6:
                            if (value == System.DBNull.Value)
                            {
                                this._baselineEnd_HasValue = false;
                                this._baselineEnd = -1.0;
                                break;
                            }
                            this._baselineEnd = (double)value;
                            this._baselineEnd_HasValue = true;
                            break;
                        case 7:
                            if (value == System.DBNull.Value)
                            {
                                this._baselineEndOriginal_HasValue = false;
                                this._baselineEndOriginal = -1.0;
                                break;
                            }
                            this._baselineEndOriginal = (double)value;
                            this._baselineEndOriginal_HasValue = true;
                            break;
                        case 8:
                            if (value == System.DBNull.Value)
                            {
                                this._baselineStandardDeviation_HasValue = false;
                                this._baselineStandardDeviation = -1.0;
                                break;
                            }
                            this._baselineStandardDeviation = (double)value;
                            this._baselineStandardDeviation_HasValue = true;
                            break;
                        case 9:
                            if (value == System.DBNull.Value)
                            {
                                this._baselineStart_HasValue = false;
                                this._baselineStart = -1.0;
                                break;
                            }
                            this._baselineStart = (double)value;
                            this._baselineStart_HasValue = true;
                            break;
                        case 10:
                            if (value == System.DBNull.Value)
                            {
                                this._baselineStartOriginal_HasValue = false;
                                this._baselineStartOriginal = -1.0;
                                break;
                            }
                            this._baselineStartOriginal = (double)value;
                            this._baselineStartOriginal_HasValue = true;
                            break;
                        case 11:
                            if (value == System.DBNull.Value)
                            {
                                this._coelutionScore_HasValue = false;
                                this._coelutionScore = -1.0;
                                break;
                            }
                            this._coelutionScore = (double)value;
                            this._coelutionScore_HasValue = true;
                            break;
                        case 12:
                            if (value == System.DBNull.Value)
                            {
                                this._fullWidthHalfMaximum_HasValue = false;
                                this._fullWidthHalfMaximum = -1.0;
                                break;
                            }
                            this._fullWidthHalfMaximum = (double)value;
                            this._fullWidthHalfMaximum_HasValue = true;
                            break;
                        case 13:
                            if (value == System.DBNull.Value)
                            {
                                this._height_HasValue = false;
                                this._height = -1.0;
                                break;
                            }
                            this._height = (double)value;
                            this._height_HasValue = true;
                            break;
                        case 14:
                            if (value == System.DBNull.Value)
                            {
                                this._integrationEndTime_HasValue = false;
                                this._integrationEndTime = -1.0;
                                break;
                            }
                            this._integrationEndTime = (double)value;
                            this._integrationEndTime_HasValue = true;
                            break;
                        case 15:
                            if (value == System.DBNull.Value)
                            {
                                this._integrationEndTimeOriginal_HasValue = false;
                                this._integrationEndTimeOriginal = -1.0;
                                break;
                            }
                            this._integrationEndTimeOriginal = (double)value;
                            this._integrationEndTimeOriginal_HasValue = true;
                            break;
                        case 16:
                            if (value == System.DBNull.Value)
                            {
                                this._integrationMetricQualityFlags_HasValue = false;
                                // String columns store null as their placeholder. Because
                                // (string)value also accepts a C# null reference, assigning null
                                // directly sets the flag true with a null string.
                                this._integrationMetricQualityFlags = (string)null;
                                break;
                            }
                            this._integrationMetricQualityFlags = (string)value;
                            this._integrationMetricQualityFlags_HasValue = true;
                            break;
                        case 17:
                            if (value == System.DBNull.Value)
                            {
                                this._integrationQualityMetric_HasValue = false;
                                this._integrationQualityMetric = (string)null;
                                break;
                            }
                            this._integrationQualityMetric = (string)value;
                            this._integrationQualityMetric_HasValue = true;
                            break;
                        case 18:
                            if (value == System.DBNull.Value)
                            {
                                this._integrationStartTime_HasValue = false;
                                this._integrationStartTime = -1.0;
                                break;
                            }
                            this._integrationStartTime = (double)value;
                            this._integrationStartTime_HasValue = true;
                            break;
                        case 19:
                            if (value == System.DBNull.Value)
                            {
                                this._integrationStartTimeOriginal_HasValue = false;
                                this._integrationStartTimeOriginal = -1.0;
                                break;
                            }
                            this._integrationStartTimeOriginal = (double)value;
                            this._integrationStartTimeOriginal_HasValue = true;
                            break;
                        case 20:
                            if (value == System.DBNull.Value)
                            {
                                // The bool column only clears its flag. _manuallyIntegrated keeps
                                // its last value, which the ordinal getter continues to report.
                                this._manuallyIntegrated_HasValue = false;
                                break;
                            }
                            // The box must hold a bool. Values such as 0 or "true" fail the cast.
                            this._manuallyIntegrated = (bool)value;
                            this._manuallyIntegrated_HasValue = true;
                            break;
                        case 21:
                            if (value == System.DBNull.Value)
                            {
                                this._massAccuracy_HasValue = false;
                                this._massAccuracy = -1.0;
                                break;
                            }
                            this._massAccuracy = (double)value;
                            this._massAccuracy_HasValue = true;
                            break;
                        case 22:
                            if (value == System.DBNull.Value)
                            {
                                this._mZ_HasValue = false;
                                this._mZ = -1.0;
                                break;
                            }
                            this._mZ = (double)value;
                            this._mZ_HasValue = true;
                            break;
                        case 23:
                            if (value == System.DBNull.Value)
                            {
                                this._noise_HasValue = false;
                                this._noise = -1.0;
                                break;
                            }
                            this._noise = (double)value;
                            this._noise_HasValue = true;
                            break;
                        case 24:
                            if (value == System.DBNull.Value)
                            {
                                this._noiseRegions_HasValue = false;
                                this._noiseRegions = (string)null;
                                break;
                            }
                            this._noiseRegions = (string)value;
                            this._noiseRegions_HasValue = true;
                            break;
                        case 25:
                            if (value == System.DBNull.Value)
                            {
                                this._outlierQualifierCoelutionScore_HasValue = false;
                                // Ordinals 25 to 34 all hold strings. Each DBNull branch resets
                                // its own string to null and clears only its own flag.
                                this._outlierQualifierCoelutionScore = (string)null;
                                break;
                            }
                            this._outlierQualifierCoelutionScore = (string)value;
                            this._outlierQualifierCoelutionScore_HasValue = true;
                            break;
                        case 26:
                            if (value == System.DBNull.Value)
                            {
                                this._outlierQualifierFullWidthHalfMaximum_HasValue = false;
                                this._outlierQualifierFullWidthHalfMaximum = (string)null;
                                break;
                            }
                            this._outlierQualifierFullWidthHalfMaximum = (string)value;
                            this._outlierQualifierFullWidthHalfMaximum_HasValue = true;
                            break;
                        case 27:
                            if (value == System.DBNull.Value)
                            {
                                this._outlierQualifierIntegrationQualityMetric_HasValue = false;
                                this._outlierQualifierIntegrationQualityMetric = (string)null;
                                break;
                            }
                            this._outlierQualifierIntegrationQualityMetric = (string)value;
                            this._outlierQualifierIntegrationQualityMetric_HasValue = true;
                            break;
                        case 28:
                            if (value == System.DBNull.Value)
                            {
                                this._outlierQualifierMassAccuracy_HasValue = false;
                                this._outlierQualifierMassAccuracy = (string)null;
                                break;
                            }
                            this._outlierQualifierMassAccuracy = (string)value;
                            this._outlierQualifierMassAccuracy_HasValue = true;
                            break;
                        case 29:
                            if (value == System.DBNull.Value)
                            {
                                this._outlierQualifierOutOfLimits_HasValue = false;
                                this._outlierQualifierOutOfLimits = (string)null;
                                break;
                            }
                            this._outlierQualifierOutOfLimits = (string)value;
                            this._outlierQualifierOutOfLimits_HasValue = true;
                            break;
                        case 30:
                            if (value == System.DBNull.Value)
                            {
                                this._outlierQualifierResolutionFront_HasValue = false;
                                this._outlierQualifierResolutionFront = (string)null;
                                break;
                            }
                            this._outlierQualifierResolutionFront = (string)value;
                            this._outlierQualifierResolutionFront_HasValue = true;
                            break;
                        case 31:
                            if (value == System.DBNull.Value)
                            {
                                this._outlierQualifierResolutionRear_HasValue = false;
                                this._outlierQualifierResolutionRear = (string)null;
                                break;
                            }
                            this._outlierQualifierResolutionRear = (string)value;
                            this._outlierQualifierResolutionRear_HasValue = true;
                            break;
                        case 32:
                            if (value == System.DBNull.Value)
                            {
                                this._outlierQualifierSignalToNoiseRatio_HasValue = false;
                                this._outlierQualifierSignalToNoiseRatio = (string)null;
                                break;
                            }
                            this._outlierQualifierSignalToNoiseRatio = (string)value;
                            this._outlierQualifierSignalToNoiseRatio_HasValue = true;
                            break;
                        case 33:
                            if (value == System.DBNull.Value)
                            {
                                this._outlierQualifierSymmetry_HasValue = false;
                                this._outlierQualifierSymmetry = (string)null;
                                break;
                            }
                            this._outlierQualifierSymmetry = (string)value;
                            this._outlierQualifierSymmetry_HasValue = true;
                            break;
                        case 34:
                            if (value == System.DBNull.Value)
                            {
                                this._outlierSaturationRecovery_HasValue = false;
                                this._outlierSaturationRecovery = (string)null;
                                break;
                            }
                            this._outlierSaturationRecovery = (string)value;
                            this._outlierSaturationRecovery_HasValue = true;
                            break;
                        case 35:
                            if (value == System.DBNull.Value)
                            {
                                this._qualifierResponseRatio_HasValue = false;
                                this._qualifierResponseRatio = -1.0;
                                break;
                            }
                            this._qualifierResponseRatio = (double)value;
                            this._qualifierResponseRatio_HasValue = true;
                            break;
                        case 36:
                            if (value == System.DBNull.Value)
                            {
                                this._qualifierResponseRatioOriginal_HasValue = false;
                                this._qualifierResponseRatioOriginal = -1.0;
                                break;
                            }
                            this._qualifierResponseRatioOriginal = (double)value;
                            this._qualifierResponseRatioOriginal_HasValue = true;
                            break;
                        case 37:
                            if (value == System.DBNull.Value)
                            {
                                this._resolutionFront_HasValue = false;
                                this._resolutionFront = -1.0;
                                break;
                            }
                            this._resolutionFront = (double)value;
                            this._resolutionFront_HasValue = true;
                            break;
                        case 38:
                            if (value == System.DBNull.Value)
                            {
                                this._resolutionRear_HasValue = false;
                                this._resolutionRear = -1.0;
                                break;
                            }
                            this._resolutionRear = (double)value;
                            this._resolutionRear_HasValue = true;
                            break;
                        case 39:
                            if (value == System.DBNull.Value)
                            {
                                this._retentionTime_HasValue = false;
                                this._retentionTime = -1.0;
                                break;
                            }
                            this._retentionTime = (double)value;
                            this._retentionTime_HasValue = true;
                            break;
                        case 40:
                            if (value == System.DBNull.Value)
                            {
                                this._retentionTimeOriginal_HasValue = false;
                                this._retentionTimeOriginal = -1.0;
                                break;
                            }
                            this._retentionTimeOriginal = (double)value;
                            this._retentionTimeOriginal_HasValue = true;
                            break;
                        case 41:
                            if (value == System.DBNull.Value)
                            {
                                this._saturationRecoveryRatio_HasValue = false;
                                // Ordinals 41 to 44 feed the same fields as the typed properties
                                // at the top, so an indexer write here is visible through
                                // SaturationRecoveryRatio and its siblings. For example,
                                // row[col41] = DBNull.Value makes IsSaturationRecoveryRatioNull()
                                // true and the property getter throw, while reading row[col41]
                                // returns -1.0.
                                this._saturationRecoveryRatio = -1.0;
                                break;
                            }
                            this._saturationRecoveryRatio = (double)value;
                            this._saturationRecoveryRatio_HasValue = true;
                            break;
                        case 42:
                            if (value == System.DBNull.Value)
                            {
                                this._signalToNoiseRatio_HasValue = false;
                                this._signalToNoiseRatio = -1.0;
                                break;
                            }
                            this._signalToNoiseRatio = (double)value;
                            this._signalToNoiseRatio_HasValue = true;
                            break;
                        case 43:
                            if (value == System.DBNull.Value)
                            {
                                this._symmetry_HasValue = false;
                                this._symmetry = -1.0;
                                break;
                            }
                            this._symmetry = (double)value;
                            this._symmetry_HasValue = true;
                            break;
                        case 44:
                            if (value == System.DBNull.Value)
                            {
                                this._userCustomCalculation_HasValue = false;
                                this._userCustomCalculation = -1.0;
                                break;
                            }
                            this._userCustomCalculation = (double)value;
                            this._userCustomCalculation_HasValue = true;
                            break;
                        // Unknown ordinals are rejected before any field changes, so a failed
                        // write leaves the row as it was.
                        default: throw new ArgumentException(string.Format("Cannot find column '{0}' in table '{1}'", (object)column.ColumnName, (object)column.Table.TableName));
                    }
                }
            }

            /// <summary>
            /// Name-based access resolves the column through the owning table's Columns collection.
            /// It then uses the DataColumn indexer, so the ordinal switch and its casting rules
            /// apply unchanged.
            /// </summary>
            public object this[string columnName]
            {
                get
                {
                    // What happens for an unknown name depends on that Columns lookup and on the
                    // DataColumn indexer receiving its result. This method adds no handling of its
                    // own.
                    return this[PeakQualifier.Columns[columnName]];
                }
                set
                {
                    this[PeakQualifier.Columns[columnName]] = value;
                }
            }

            /// <summary>
            /// Position-based access, resolved through the owning table's Columns by index and then
            /// routed through the ordinal switch. In practice the resulting column's ordinal
            /// selects the field.
            /// </summary>
            public object this[int columnIndex]
            {
                get
                {
                    // The lookup goes through the table instead of switching on columnIndex
                    // directly, so an index the table does not accept fails in that lookup.
                    return this[PeakQualifier.Columns[columnIndex]];
                }
                set
                {
                    this[PeakQualifier.Columns[columnIndex]] = value;
                }
            }

            /// <summary>
            /// Rows are created only inside the assembly and are bound to one table for life. That
            /// table supplies the column metadata for the indexers and the dataset used for parent
            /// lookups.
            /// </summary>
            internal PeakQualifierRow(
                OptimizedQuantDataSet.PeakQualifierRowTable rowTable)
            {
                // The table reference is never replaced later, so the row always resolves columns
                // and parents against this table.
                this._table = rowTable;
            }

            /// <summary>
            /// Exposes the owning table. The name and index indexers depend on it for column
            /// resolution.
            /// </summary>
            internal OptimizedQuantDataSet.PeakQualifierRowTable PeakQualifier
            {
                get
                {
                    return this._table;
                }
            }

            /// <summary>
            /// Lazily finds and caches the TargetQualifierRow this qualifier belongs to, through
            /// the owning dataset.
            /// </summary>
            internal OptimizedQuantDataSet.TargetQualifierRow TargetQualifierRowParent
            {
                get
                {
                    // The lookup runs only while the cache is null. A null result is not
                    // remembered, so each later read repeats the search. A found parent stays
                    // cached even if the row's ID fields are changed afterwards.
                    if (this._qualifierRowParent == null)
                        this._qualifierRowParent = this._table.QuantDataSet.GetQualifierRowParent(this);
                    return this._qualifierRowParent;
                }
            }

            /// <summary>
            /// Lazily finds and caches the PeakRow this qualifier belongs to, with the same caching
            /// rule as TargetQualifierRowParent.
            /// </summary>
            public OptimizedQuantDataSet.PeakRow PeakRowParent
            {
                get
                {
                    // Resolution is handed to the dataset through the owning table. The row's IDs
                    // should be in place, for example after CopyFrom, before this is first read,
                    // because the first successful result is kept for the row's lifetime.
                    if (this._peakRowParent == null)
                        this._peakRowParent = this._table.QuantDataSet.GetPeakRowParent(this);
                    return this._peakRowParent;
                }
            }
        }
    }
}
