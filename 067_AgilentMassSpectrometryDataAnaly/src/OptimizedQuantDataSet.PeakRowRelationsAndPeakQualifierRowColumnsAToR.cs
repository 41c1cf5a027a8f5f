/*
 * Stores peak rows and peak-qualifier rows for a quantitation data set and links them to each
 * other. A PeakRow reaches its owning PeakRowTable through _table. It maps column names or indexes
 * through that table's Columns before passing them to an indexer keyed by column, and it asks the
 * data set for its parent compound row on first use. GetQualifierPeakRows goes from a peak up to
 * its compound, across each qualifier of that compound, and back down to the qualifier peak rows
 * whose PeakID matches this peak. PeakQualifierRow keeps each column as a value field plus a
 * HasValue flag: getters throw StrongTypingException while the flag is clear, setters raise it,
 * and the SetXNull methods lower it.
 */
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using System.Xml.Schema;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {
        public partial class PeakRow : IPeakRow
        {

            /// <summary>
            /// Name-based access: the name is resolved through the owning table's Columns, and the
            /// resulting column object goes to the indexer keyed by column. Reads and writes by
            /// name therefore take the same path as access by column object, and what happens for
            /// an unknown name is decided by that Columns lookup.
            /// </summary>
            public object this[string columnName]
            {
                get
                {
                    // The column is looked up again on every read; nothing is cached between
                    // calls.
                    return this[Peak.Columns[columnName]];
                }
                set
                {
                    this[Peak.Columns[columnName]] = value;
                }
            }

            /// <summary>
            /// Positional counterpart of the name indexer. The index is mapped to a column through
            /// Peak.Columns, so index 0 means whichever column that collection lists first, and
            /// range checking is left to the collection.
            /// </summary>
            public object this[int columnIndex]
            {
                get
                {
                    return this[Peak.Columns[columnIndex]];
                }
                set
                {
                    this[Peak.Columns[columnIndex]] = value;
                }
            }

            /// <summary>
            /// Binds the row to its table when it is built. Peak, QuantDataSet,
            /// TargetCompoundRowParent and both indexers all dereference _table, so with a null
            /// table each of them would throw NullReferenceException.
            /// </summary>
            internal PeakRow(OptimizedQuantDataSet.PeakRowTable rowTable) : base()
            {
                this._table = rowTable;
            }

            /// <summary>
            /// Exposes the owning table. Both indexers use it to turn a name or an index into a
            /// column.
            /// </summary>
            internal PeakRowTable Peak
            {
                get
                {
                    return this._table;
                }
            }

            /// <summary>
            /// Finds the compound row this peak belongs to on first use and caches it in
            /// _compoundRowParent. The cache is filled only when GetCompoundRowParent returns
            /// non-null, so a peak without a parent repeats the lookup on every access. Once a
            /// parent is cached, later changes to this row's IDs do not refresh it.
            /// </summary>
            internal TargetCompoundRow TargetCompoundRowParent
            {
                get
                {
                    // A null cache means no parent has been found yet, so the data set is asked
                    // again.
                    if ((this._compoundRowParent == null))
                    {
                        this._compoundRowParent = this._table.QuantDataSet.GetCompoundRowParent(this);
                    }
                    return this._compoundRowParent;
                }
            }

            /// <summary>
            /// Carries a manual integration over from a row of the QuantitationDataSet type into
            /// this row. It copies the four IDs, the current baseline and integration bounds, the
            /// saved original values when the source has them, and the manual-integration flag.
            /// </summary>
            internal void CopyManualIntegrationFrom(QuantitationDataSet.PeakRow sourceRow)
            {
                // The IDs are copied along with the bounds, so after the call this row names the
                // same batch, sample, compound and peak as the source.
                this.BatchID = sourceRow.BatchID;
                this.SampleID = sourceRow.SampleID;
                this.CompoundID = sourceRow.CompoundID;
                this.PeakID = sourceRow.PeakID;
                // Current bounds are copied unconditionally, whatever the state of the source's
                // Original columns.
                this.BaselineEnd = sourceRow.BaselineEnd;
                this.BaselineStart = sourceRow.BaselineStart;
                this.IntegrationEndTime = sourceRow.IntegrationEndTime;
                this.IntegrationStartTime = sourceRow.IntegrationStartTime;
                // Only IntegrationEndTimeOriginal is tested, but all six Original values are
                // copied or skipped as one group. When the source has no original end time, this
                // row's existing Original values are left as they were rather than cleared, so
                // they keep whatever the row held before the copy.
                if ((!(sourceRow.IsIntegrationEndTimeOriginalNull())))
                {
                    this.BaselineEndOriginal = sourceRow.BaselineEndOriginal;
                    this.BaselineStartOriginal = sourceRow.BaselineStartOriginal;
                    this.IntegrationEndTimeOriginal = sourceRow.IntegrationEndTimeOriginal;
                    this.IntegrationStartTimeOriginal = sourceRow.IntegrationStartTimeOriginal;
                    this.RetentionTimeOriginal = sourceRow.RetentionTimeOriginal;
                    this.TargetResponseOriginal = sourceRow.TargetResponseOriginal;
                }
                // ManuallyIntegrated is copied unconditionally and last, so the flag is set even
                // when the Original group was skipped.
                this.ManuallyIntegrated = sourceRow.ManuallyIntegrated;
            }

            #region IPeakRow Implementation

            /// <summary>
            /// Returns the data set that owns this row's table, typed as the interface.
            /// </summary>
            public IQuantDataSet QuantDataSet => this._table.QuantDataSet;

            /// <summary>
            /// Interface form of TargetCompoundRowParent. It shares that property's cache and lazy
            /// lookup, so repeated calls resolve the parent only once.
            /// </summary>
            public ITargetCompoundRow GetTargetCompoundRowParent()
            {
                return this.TargetCompoundRowParent;
            }

            /// <summary>
            /// Collects the qualifier peak rows that belong to this peak. It asks the parent
            /// compound for its qualifiers, asks each qualifier for its peak rows, and keeps those
            /// whose PeakID equals this row's _peakID. Example: a compound with qualifiers Q1 and
            /// Q2, each holding peak rows for peaks 1, 2 and 3. Called on peak 2, this returns two
            /// rows: Q1's row for peak 2 first, then Q2's.
            /// </summary>
            public IPeakQualifierRow[] GetQualifierPeakRows()
            {
                // Requires a parent compound. If TargetCompoundRowParent yields null,
                // dereferencing it here throws NullReferenceException.
                ITargetQualifierRow[] qualifierRows = this.TargetCompoundRowParent.GetQualifierRows();
                // The number of qualifiers sets the starting capacity; the list grows if one
                // qualifier holds several rows for this peak.
                var result = new System.Collections.Generic.List<IPeakQualifierRow>(qualifierRows.Length);
                foreach (var qualifierRow in qualifierRows)
                {
                    IPeakQualifierRow[] peakQualifierRows = qualifierRow.GetQualifierPeakRows();
                    foreach (var peakQualifierRow in peakQualifierRows)
                    {
                        // The comparison uses this row's _peakID field directly rather than a
                        // property. A qualifier with no matching row adds nothing, duplicates are
                        // kept, and the order follows qualifier order and then row order.
                        if (peakQualifierRow.PeakID == this._peakID)
                        {
                            result.Add(peakQualifierRow);
                        }
                    }
                }
                // Returns an empty array, not null, when no qualifier row matches.
                return result.ToArray();
            }

            /// <summary>
            /// True only for a peak that was integrated manually and whose target response is
            /// exactly zero.
            /// </summary>
            public bool IsZeroPeaked
            {
                get
                {
                    // Each null test comes before its getter, so the && chain stops before reading
                    // a column that holds no value. Example: ManuallyIntegrated true with
                    // TargetResponse 0.0 gives true. TargetResponse 0.001, an unset
                    // TargetResponse, an unset ManuallyIntegrated, or ManuallyIntegrated false
                    // each give false. The equality is exact, so -0.0 counts as zero and NaN does
                    // not.
                    return (!IsManuallyIntegratedNull() && ManuallyIntegrated && !IsTargetResponseNull() && TargetResponse == 0.0);
                }
            }
            #endregion
        }

        public partial class PeakQualifierRow : IPeakQualifierRow
        {
            #region Fields
            /// <summary>
            /// Each column is stored as a value field followed by a _HasValue flag, and the flag
            /// alone decides whether the column counts as null. Clearing the flag leaves the old
            /// value in the field, where the getter cannot reach it until the setter overwrites it.
            /// </summary>
            private short _batchID;
            private bool _batchID_HasValue;
            private short _sampleID;
            private bool _sampleID_HasValue;
            private short _compoundID;
            private bool _compoundID_HasValue;
            /// <summary>
            /// The qualifier row's peak ID is the value PeakRow.GetQualifierPeakRows compares
            /// against the owning peak's ID when it gathers rows.
            /// </summary>
            private short _peakID;
            private bool _peakID_HasValue;
            private short _qualifierID;
            private bool _qualifierID_HasValue;
            /// <summary>
            /// For numeric columns, the default 0.0 of an unset field is never returned. An unset
            /// column throws instead of reading as zero, so zero and missing stay distinct.
            /// </summary>
            private double _area;
            private bool _area_HasValue;
            private double _baselineEnd;
            private bool _baselineEnd_HasValue;
            /// <summary>
            /// Each Original field is independent of its current-value counterpart: setting
            /// BaselineEnd leaves BaselineEndOriginal unchanged, and the reverse.
            /// </summary>
            private double _baselineEndOriginal;
            private bool _baselineEndOriginal_HasValue;
            private double _baselineStandardDeviation;
            private bool _baselineStandardDeviation_HasValue;
            private double _baselineStart;
            private bool _baselineStart_HasValue;
            private double _baselineStartOriginal;
            private bool _baselineStartOriginal_HasValue;
            private double _coelutionScore;
            private bool _coelutionScore_HasValue;
            private double _fullWidthHalfMaximum;
            private bool _fullWidthHalfMaximum_HasValue;
            private double _height;
            private bool _height_HasValue;
            private double _integrationEndTime;
            private bool _integrationEndTime_HasValue;
            private double _integrationEndTimeOriginal;
            private bool _integrationEndTimeOriginal_HasValue;
            /// <summary>
            /// String columns differ from numeric ones: assigning null through the setter also
            /// clears the flag, so a null string and an unset column are the same state.
            /// </summary>
            private string _integrationMetricQualityFlags;
            private bool _integrationMetricQualityFlags_HasValue;
            private string _integrationQualityMetric;
            private bool _integrationQualityMetric_HasValue;
            private double _integrationStartTime;
            private bool _integrationStartTime_HasValue;
            private double _integrationStartTimeOriginal;
            private bool _integrationStartTimeOriginal_HasValue;
            /// <summary>
            /// ManuallyIntegrated has its own flag, so the column has three states: unset, false
            /// and true. IsManuallyIntegratedNull tells unset apart from false.
            /// </summary>
            private bool _manuallyIntegrated;
            private bool _manuallyIntegrated_HasValue;
            private double _massAccuracy;
            private bool _massAccuracy_HasValue;
            private double _mZ;
            private bool _mZ_HasValue;
            private double _noise;
            private bool _noise_HasValue;
            private string _noiseRegions;
            private bool _noiseRegions_HasValue;
            /// <summary>
            /// All the outlier columns are strings and follow the same rule, where null clears the
            /// flag, as the other string columns.
            /// </summary>
            private string _outlierQualifierCoelutionScore;
            private bool _outlierQualifierCoelutionScore_HasValue;
            private string _outlierQualifierFullWidthHalfMaximum;
            private bool _outlierQualifierFullWidthHalfMaximum_HasValue;
            private string _outlierQualifierIntegrationQualityMetric;
            private bool _outlierQualifierIntegrationQualityMetric_HasValue;
            private string _outlierQualifierMassAccuracy;
            private bool _outlierQualifierMassAccuracy_HasValue;
            private string _outlierQualifierOutOfLimits;
            private bool _outlierQualifierOutOfLimits_HasValue;
            private string _outlierQualifierResolutionFront;
            private bool _outlierQualifierResolutionFront_HasValue;
            private string _outlierQualifierResolutionRear;
            private bool _outlierQualifierResolutionRear_HasValue;
            private string _outlierQualifierSignalToNoiseRatio;
            private bool _outlierQualifierSignalToNoiseRatio_HasValue;
            private string _outlierQualifierSymmetry;
            private bool _outlierQualifierSymmetry_HasValue;
            private string _outlierSaturationRecovery;
            private bool _outlierSaturationRecovery_HasValue;
            private double _qualifierResponseRatio;
            private bool _qualifierResponseRatio_HasValue;
            private double _qualifierResponseRatioOriginal;
            private bool _qualifierResponseRatioOriginal_HasValue;
            private double _resolutionFront;
            private bool _resolutionFront_HasValue;
            private double _resolutionRear;
            private bool _resolutionRear_HasValue;
            private double _retentionTime;
            private bool _retentionTime_HasValue;
            private double _retentionTimeOriginal;
            private bool _retentionTimeOriginal_HasValue;
            private double _saturationRecoveryRatio;
            private bool _saturationRecoveryRatio_HasValue;
            private double _signalToNoiseRatio;
            private bool _signalToNoiseRatio_HasValue;
            private double _symmetry;
            private bool _symmetry_HasValue;
            private double _userCustomCalculation;
            private bool _userCustomCalculation_HasValue;

            /// <summary>
            /// The PeakQualifierRowTable this row belongs to.
            /// </summary>
            private OptimizedQuantDataSet.PeakQualifierRowTable _table;

            /// <summary>
            /// Reference to the qualifier definition row that is the parent of this row.
            /// </summary>
            private OptimizedQuantDataSet.TargetQualifierRow _qualifierRowParent;

            /// <summary>
            /// Reference to the PeakRow that is the parent of this row.
            /// </summary>
            private OptimizedQuantDataSet.PeakRow _peakRowParent;
            #endregion

            #region Properties

            /// <summary>
            /// The getter returns the stored value only while _batchID_HasValue is set; otherwise
            /// it throws StrongTypingException naming the column and the PeakQualifier table. Call
            /// IsBatchIDNull first when the column may be empty. The setter always marks the column
            /// present, so any short, including 0, counts as a value.
            /// </summary>
            public short BatchID
            {
                get
                {
                    if ((this._batchID_HasValue))
                    {
                        return this._batchID;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'BatchID\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._batchID = value;
                    this._batchID_HasValue = true;
                }
            }

            /// <summary>
            /// Reports the flag only and never reads _batchID.
            /// </summary>
            public bool IsBatchIDNull()
            {
                return !this._batchID_HasValue;
            }

            /// <summary>
            /// Clears the flag without resetting _batchID, so the next BatchID read throws until a
            /// new value is assigned.
            /// </summary>
            public void SetBatchIDNull()
            {
                this._batchID_HasValue = false;
            }

            /// <summary>
            /// Follows the BatchID pattern: reading while unset throws, and any assigned short,
            /// including 0, counts as present.
            /// </summary>
            public short SampleID
            {
                get
                {
                    if ((this._sampleID_HasValue))
                    {
                        return this._sampleID;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleID\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._sampleID = value;
                    this._sampleID_HasValue = true;
                }
            }

            public bool IsSampleIDNull()
            {
                return !this._sampleID_HasValue;
            }

            /// <summary>
            /// Only the flag changes; the old sample ID stays in the field but cannot be read.
            /// </summary>
            public void SetSampleIDNull()
            {
                this._sampleID_HasValue = false;
            }

            /// <summary>
            /// Same flag-guarded pattern. The getter throws rather than returning a default ID, so
            /// a missing compound link surfaces as an exception instead of as compound 0.
            /// </summary>
            public short CompoundID
            {
                get
                {
                    if ((this._compoundID_HasValue))
                    {
                        return this._compoundID;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundID\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._compoundID = value;
                    this._compoundID_HasValue = true;
                }
            }

            public bool IsCompoundIDNull()
            {
                return !this._compoundID_HasValue;
            }

            public void SetCompoundIDNull()
            {
                this._compoundID_HasValue = false;
            }

            /// <summary>
            /// Reading PeakID while it is unset throws StrongTypingException. Any code that
            /// compares peak IDs without first calling IsPeakIDNull therefore stops on a row whose
            /// ID was never set.
            /// </summary>
            public short PeakID
            {
                get
                {
                    if ((this._peakID_HasValue))
                    {
                        return this._peakID;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakID\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._peakID = value;
                    this._peakID_HasValue = true;
                }
            }

            public bool IsPeakIDNull()
            {
                return !this._peakID_HasValue;
            }

            /// <summary>
            /// After this call the row keeps its old _peakID internally, but every PeakID read
            /// throws until a new ID is assigned.
            /// </summary>
            public void SetPeakIDNull()
            {
                this._peakID_HasValue = false;
            }

            /// <summary>
            /// Same pattern as the other ID columns: unset throws, and any assigned short counts as
            /// present.
            /// </summary>
            public short QualifierID
            {
                get
                {
                    if ((this._qualifierID_HasValue))
                    {
                        return this._qualifierID;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierID\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._qualifierID = value;
                    this._qualifierID_HasValue = true;
                }
            }

            public bool IsQualifierIDNull()
            {
                return !this._qualifierID_HasValue;
            }

            public void SetQualifierIDNull()
            {
                this._qualifierID_HasValue = false;
            }

            /// <summary>
            /// Numeric column. The setter stores the double as given, with no range check, so
            /// negative, infinite or NaN areas are accepted and reported as present.
            /// </summary>
            public double Area
            {
                get
                {
                    if ((this._area_HasValue))
                    {
                        return this._area;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Area\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._area = value;
                    this._area_HasValue = true;
                }
            }

            public bool IsAreaNull()
            {
                return !this._area_HasValue;
            }

            /// <summary>
            /// Marks the area as missing. A later read throws rather than returning the area that
            /// was last stored.
            /// </summary>
            public void SetAreaNull()
            {
                this._area_HasValue = false;
            }

            /// <summary>
            /// BaselineEnd and BaselineStart are stored independently; nothing here keeps
            /// BaselineStart at or below BaselineEnd.
            /// </summary>
            public double BaselineEnd
            {
                get
                {
                    if ((this._baselineEnd_HasValue))
                    {
                        return this._baselineEnd;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineEnd\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._baselineEnd = value;
                    this._baselineEnd_HasValue = true;
                }
            }

            public bool IsBaselineEndNull()
            {
                return !this._baselineEnd_HasValue;
            }

            public void SetBaselineEndNull()
            {
                this._baselineEnd_HasValue = false;
            }

            /// <summary>
            /// Holds the saved baseline end apart from the current BaselineEnd. Changing the
            /// current value does not touch this field.
            /// </summary>
            public double BaselineEndOriginal
            {
                get
                {
                    if ((this._baselineEndOriginal_HasValue))
                    {
                        return this._baselineEndOriginal;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineEndOriginal\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._baselineEndOriginal = value;
                    this._baselineEndOriginal_HasValue = true;
                }
            }

            public bool IsBaselineEndOriginalNull()
            {
                return !this._baselineEndOriginal_HasValue;
            }

            public void SetBaselineEndOriginalNull()
            {
                this._baselineEndOriginal_HasValue = false;
            }

            /// <summary>
            /// Plain nullable double; no constraint such as non-negativity is applied in the
            /// setter.
            /// </summary>
            public double BaselineStandardDeviation
            {
                get
                {
                    if ((this._baselineStandardDeviation_HasValue))
                    {
                        return this._baselineStandardDeviation;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStandardDeviation\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._baselineStandardDeviation = value;
                    this._baselineStandardDeviation_HasValue = true;
                }
            }

            public bool IsBaselineStandardDeviationNull()
            {
                return !this._baselineStandardDeviation_HasValue;
            }

            public void SetBaselineStandardDeviationNull()
            {
                this._baselineStandardDeviation_HasValue = false;
            }

            /// <summary>
            /// Start of the baseline, kept separate from BaselineEnd. For example, a start of 3.0
            /// and an end of 2.5 are both stored as given.
            /// </summary>
            public double BaselineStart
            {
                get
                {
                    if ((this._baselineStart_HasValue))
                    {
                        return this._baselineStart;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStart\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._baselineStart = value;
                    this._baselineStart_HasValue = true;
                }
            }

            public bool IsBaselineStartNull()
            {
                return !this._baselineStart_HasValue;
            }

            public void SetBaselineStartNull()
            {
                this._baselineStart_HasValue = false;
            }

            /// <summary>
            /// Saved counterpart of BaselineStart with its own flag. Clearing one leaves the other
            /// readable.
            /// </summary>
            public double BaselineStartOriginal
            {
                get
                {
                    if ((this._baselineStartOriginal_HasValue))
                    {
                        return this._baselineStartOriginal;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStartOriginal\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._baselineStartOriginal = value;
                    this._baselineStartOriginal_HasValue = true;
                }
            }

            public bool IsBaselineStartOriginalNull()
            {
                return !this._baselineStartOriginal_HasValue;
            }

            public void SetBaselineStartOriginalNull()
            {
                this._baselineStartOriginal_HasValue = false;
            }

            /// <summary>
            /// Nullable double. An unset score throws on read instead of reading as 0.0, so a score
            /// of zero and a missing score stay distinct.
            /// </summary>
            public double CoelutionScore
            {
                get
                {
                    if ((this._coelutionScore_HasValue))
                    {
                        return this._coelutionScore;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CoelutionScore\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._coelutionScore = value;
                    this._coelutionScore_HasValue = true;
                }
            }

            public bool IsCoelutionScoreNull()
            {
                return !this._coelutionScore_HasValue;
            }

            public void SetCoelutionScoreNull()
            {
                this._coelutionScore_HasValue = false;
            }

            /// <summary>
            /// Nullable double with no range check; the value is stored exactly as assigned.
            /// </summary>
            public double FullWidthHalfMaximum
            {
                get
                {
                    if ((this._fullWidthHalfMaximum_HasValue))
                    {
                        return this._fullWidthHalfMaximum;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximum\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._fullWidthHalfMaximum = value;
                    this._fullWidthHalfMaximum_HasValue = true;
                }
            }

            public bool IsFullWidthHalfMaximumNull()
            {
                return !this._fullWidthHalfMaximum_HasValue;
            }

            public void SetFullWidthHalfMaximumNull()
            {
                this._fullWidthHalfMaximum_HasValue = false;
            }

            /// <summary>
            /// Nullable double. As with Area, any double, including NaN, is accepted and reported
            /// as present.
            /// </summary>
            public double Height
            {
                get
                {
                    if ((this._height_HasValue))
                    {
                        return this._height;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Height\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._height = value;
                    this._height_HasValue = true;
                }
            }

            public bool IsHeightNull()
            {
                return !this._height_HasValue;
            }

            public void SetHeightNull()
            {
                this._height_HasValue = false;
            }

            /// <summary>
            /// No ordering with IntegrationStartTime is enforced. A start of 5.2 and an end of 4.9
            /// are both stored as given.
            /// </summary>
            public double IntegrationEndTime
            {
                get
                {
                    if ((this._integrationEndTime_HasValue))
                    {
                        return this._integrationEndTime;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTime\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._integrationEndTime = value;
                    this._integrationEndTime_HasValue = true;
                }
            }

            public bool IsIntegrationEndTimeNull()
            {
                return !this._integrationEndTime_HasValue;
            }

            public void SetIntegrationEndTimeNull()
            {
                this._integrationEndTime_HasValue = false;
            }

            /// <summary>
            /// Saved integration end with its own flag, kept separate from IntegrationEndTime. On
            /// PeakRow, the source row's value for this column decides whether the whole Original
            /// group is copied.
            /// </summary>
            public double IntegrationEndTimeOriginal
            {
                get
                {
                    if ((this._integrationEndTimeOriginal_HasValue))
                    {
                        return this._integrationEndTimeOriginal;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTimeOriginal\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._integrationEndTimeOriginal = value;
                    this._integrationEndTimeOriginal_HasValue = true;
                }
            }

            public bool IsIntegrationEndTimeOriginalNull()
            {
                return !this._integrationEndTimeOriginal_HasValue;
            }

            public void SetIntegrationEndTimeOriginalNull()
            {
                this._integrationEndTimeOriginal_HasValue = false;
            }

            /// <summary>
            /// String column. Assigning null clears the flag, so value = null has the same effect
            /// as SetIntegrationMetricQualityFlagsNull, while any non-null string counts as
            /// present.
            /// </summary>
            public string IntegrationMetricQualityFlags
            {
                get
                {
                    if ((this._integrationMetricQualityFlags_HasValue))
                    {
                        return this._integrationMetricQualityFlags;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationMetricQualityFlags\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._integrationMetricQualityFlags = value;
                    // The flag follows the assigned reference, so the getter can return null only
                    // while the flag is clear, and at that point it throws instead.
                    this._integrationMetricQualityFlags_HasValue = (value != null);
                }
            }

            public bool IsIntegrationMetricQualityFlagsNull()
            {
                return !this._integrationMetricQualityFlags_HasValue;
            }

            public void SetIntegrationMetricQualityFlagsNull()
            {
                this._integrationMetricQualityFlags_HasValue = false;
            }

            /// <summary>
            /// String column with the null-clears-flag rule. Its content is stored as given and not
            /// parsed or checked here.
            /// </summary>
            public string IntegrationQualityMetric
            {
                get
                {
                    if ((this._integrationQualityMetric_HasValue))
                    {
                        return this._integrationQualityMetric;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationQualityMetric\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._integrationQualityMetric = value;
                    this._integrationQualityMetric_HasValue = (value != null);
                }
            }

            public bool IsIntegrationQualityMetricNull()
            {
                return !this._integrationQualityMetric_HasValue;
            }

            public void SetIntegrationQualityMetricNull()
            {
                this._integrationQualityMetric_HasValue = false;
            }

            /// <summary>
            /// Start of the integration window, kept independently of IntegrationEndTime and of its
            /// Original counterpart.
            /// </summary>
            public double IntegrationStartTime
            {
                get
                {
                    if ((this._integrationStartTime_HasValue))
                    {
                        return this._integrationStartTime;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTime\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._integrationStartTime = value;
                    this._integrationStartTime_HasValue = true;
                }
            }

            public bool IsIntegrationStartTimeNull()
            {
                return !this._integrationStartTime_HasValue;
            }

            public void SetIntegrationStartTimeNull()
            {
                this._integrationStartTime_HasValue = false;
            }

            /// <summary>
            /// Saved integration start. Setting IntegrationStartTime does not touch it, so the two
            /// can differ.
            /// </summary>
            public double IntegrationStartTimeOriginal
            {
                get
                {
                    if ((this._integrationStartTimeOriginal_HasValue))
                    {
                        return this._integrationStartTimeOriginal;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTimeOriginal\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._integrationStartTimeOriginal = value;
                    this._integrationStartTimeOriginal_HasValue = true;
                }
            }

            public bool IsIntegrationStartTimeOriginalNull()
            {
                return !this._integrationStartTimeOriginal_HasValue;
            }

            public void SetIntegrationStartTimeOriginalNull()
            {
                this._integrationStartTimeOriginal_HasValue = false;
            }

            /// <summary>
            /// The getter throws when unset rather than defaulting to false. Code that decides on
            /// manual integration should check IsManuallyIntegratedNull first, as
            /// PeakRow.IsZeroPeaked does for its own column.
            /// </summary>
            public bool ManuallyIntegrated
            {
                get
                {
                    if ((this._manuallyIntegrated_HasValue))
                    {
                        return this._manuallyIntegrated;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ManuallyIntegrated\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._manuallyIntegrated = value;
                    this._manuallyIntegrated_HasValue = true;
                }
            }

            public bool IsManuallyIntegratedNull()
            {
                return !this._manuallyIntegrated_HasValue;
            }

            /// <summary>
            /// Returns the column to the unset state, which is distinct from false.
            /// </summary>
            public void SetManuallyIntegratedNull()
            {
                this._manuallyIntegrated_HasValue = false;
            }

            /// <summary>
            /// Nullable double with no range check. Unset throws on read rather than reporting zero
            /// accuracy.
            /// </summary>
            public double MassAccuracy
            {
                get
                {
                    if ((this._massAccuracy_HasValue))
                    {
                        return this._massAccuracy;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassAccuracy\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._massAccuracy = value;
                    this._massAccuracy_HasValue = true;
                }
            }

            public bool IsMassAccuracyNull()
            {
                return !this._massAccuracy_HasValue;
            }

            public void SetMassAccuracyNull()
            {
                this._massAccuracy_HasValue = false;
            }

            /// <summary>
            /// Nullable double stored as given. The getter distinguishes unset from any numeric
            /// value, including 0.0.
            /// </summary>
            public double MZ
            {
                get
                {
                    if ((this._mZ_HasValue))
                    {
                        return this._mZ;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._mZ = value;
                    this._mZ_HasValue = true;
                }
            }

            public bool IsMZNull()
            {
                return !this._mZ_HasValue;
            }

            public void SetMZNull()
            {
                this._mZ_HasValue = false;
            }

            /// <summary>
            /// Nullable double. No relationship with NoiseRegions is kept; either can be set or
            /// cleared on its own.
            /// </summary>
            public double Noise
            {
                get
                {
                    if ((this._noise_HasValue))
                    {
                        return this._noise;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Noise\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._noise = value;
                    this._noise_HasValue = true;
                }
            }

            public bool IsNoiseNull()
            {
                return !this._noise_HasValue;
            }

            public void SetNoiseNull()
            {
                this._noise_HasValue = false;
            }

            /// <summary>
            /// String column. Assigning null clears the flag, so reading NoiseRegions after value =
            /// null throws rather than returning null.
            /// </summary>
            public string NoiseRegions
            {
                get
                {
                    if ((this._noiseRegions_HasValue))
                    {
                        return this._noiseRegions;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoiseRegions\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._noiseRegions = value;
                    this._noiseRegions_HasValue = (value != null);
                }
            }

            public bool IsNoiseRegionsNull()
            {
                return !this._noiseRegions_HasValue;
            }

            public void SetNoiseRegionsNull()
            {
                this._noiseRegions_HasValue = false;
            }

            /// <summary>
            /// First of the outlier string columns. A non-null string counts as present, and null,
            /// whether assigned or set through SetOutlierQualifierCoelutionScoreNull, leaves the
            /// column unset.
            /// </summary>
            public string OutlierQualifierCoelutionScore
            {
                get
                {
                    if ((this._outlierQualifierCoelutionScore_HasValue))
                    {
                        return this._outlierQualifierCoelutionScore;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierCoelutionScore\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._outlierQualifierCoelutionScore = value;
                    this._outlierQualifierCoelutionScore_HasValue = (value != null);
                }
            }

            public bool IsOutlierQualifierCoelutionScoreNull()
            {
                return !this._outlierQualifierCoelutionScore_HasValue;
            }

            public void SetOutlierQualifierCoelutionScoreNull()
            {
                this._outlierQualifierCoelutionScore_HasValue = false;
            }

            /// <summary>
            /// Outlier string with the same null-clears-flag rule. It is stored apart from the
            /// numeric FullWidthHalfMaximum, and clearing one leaves the other as it was.
            /// </summary>
            public string OutlierQualifierFullWidthHalfMaximum
            {
                get
                {
                    if ((this._outlierQualifierFullWidthHalfMaximum_HasValue))
                    {
                        return this._outlierQualifierFullWidthHalfMaximum;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierFullWidthHalfMaximum\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._outlierQualifierFullWidthHalfMaximum = value;
                    this._outlierQualifierFullWidthHalfMaximum_HasValue = (value != null);
                }
            }

            public bool IsOutlierQualifierFullWidthHalfMaximumNull()
            {
                return !this._outlierQualifierFullWidthHalfMaximum_HasValue;
            }

            public void SetOutlierQualifierFullWidthHalfMaximumNull()
            {
                this._outlierQualifierFullWidthHalfMaximum_HasValue = false;
            }

            /// <summary>
            /// Outlier string for the quality metric. Its flag is independent of
            /// IntegrationQualityMetric's.
            /// </summary>
            public string OutlierQualifierIntegrationQualityMetric
            {
                get
                {
                    if ((this._outlierQualifierIntegrationQualityMetric_HasValue))
                    {
                        return this._outlierQualifierIntegrationQualityMetric;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierIntegrationQualityMetric\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._outlierQualifierIntegrationQualityMetric = value;
                    this._outlierQualifierIntegrationQualityMetric_HasValue = (value != null);
                }
            }

            public bool IsOutlierQualifierIntegrationQualityMetricNull()
            {
                return !this._outlierQualifierIntegrationQualityMetric_HasValue;
            }

            public void SetOutlierQualifierIntegrationQualityMetricNull()
            {
                this._outlierQualifierIntegrationQualityMetric_HasValue = false;
            }

            /// <summary>
            /// Outlier string paired by name with MassAccuracy; the two are stored and cleared
            /// separately.
            /// </summary>
            public string OutlierQualifierMassAccuracy
            {
                get
                {
                    if ((this._outlierQualifierMassAccuracy_HasValue))
                    {
                        return this._outlierQualifierMassAccuracy;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierMassAccuracy\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._outlierQualifierMassAccuracy = value;
                    this._outlierQualifierMassAccuracy_HasValue = (value != null);
                }
            }

            public bool IsOutlierQualifierMassAccuracyNull()
            {
                return !this._outlierQualifierMassAccuracy_HasValue;
            }

            public void SetOutlierQualifierMassAccuracyNull()
            {
                this._outlierQualifierMassAccuracy_HasValue = false;
            }

            /// <summary>
            /// Outlier string. Reading it while unset throws StrongTypingException like every other
            /// getter here.
            /// </summary>
            public string OutlierQualifierOutOfLimits
            {
                get
                {
                    if ((this._outlierQualifierOutOfLimits_HasValue))
                    {
                        return this._outlierQualifierOutOfLimits;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierOutOfLimits\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._outlierQualifierOutOfLimits = value;
                    this._outlierQualifierOutOfLimits_HasValue = (value != null);
                }
            }

            public bool IsOutlierQualifierOutOfLimitsNull()
            {
                return !this._outlierQualifierOutOfLimits_HasValue;
            }

            public void SetOutlierQualifierOutOfLimitsNull()
            {
                this._outlierQualifierOutOfLimits_HasValue = false;
            }

            /// <summary>
            /// Outlier string tied by name to ResolutionFront, with independent storage and flag.
            /// </summary>
            public string OutlierQualifierResolutionFront
            {
                get
                {
                    if ((this._outlierQualifierResolutionFront_HasValue))
                    {
                        return this._outlierQualifierResolutionFront;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierResolutionFront\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._outlierQualifierResolutionFront = value;
                    this._outlierQualifierResolutionFront_HasValue = (value != null);
                }
            }

            public bool IsOutlierQualifierResolutionFrontNull()
            {
                return !this._outlierQualifierResolutionFront_HasValue;
            }

            public void SetOutlierQualifierResolutionFrontNull()
            {
                this._outlierQualifierResolutionFront_HasValue = false;
            }

            /// <summary>
            /// Outlier string tied by name to ResolutionRear, with independent storage and flag.
            /// </summary>
            public string OutlierQualifierResolutionRear
            {
                get
                {
                    if ((this._outlierQualifierResolutionRear_HasValue))
                    {
                        return this._outlierQualifierResolutionRear;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierResolutionRear\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._outlierQualifierResolutionRear = value;
                    this._outlierQualifierResolutionRear_HasValue = (value != null);
                }
            }

            public bool IsOutlierQualifierResolutionRearNull()
            {
                return !this._outlierQualifierResolutionRear_HasValue;
            }

            public void SetOutlierQualifierResolutionRearNull()
            {
                this._outlierQualifierResolutionRear_HasValue = false;
            }

            /// <summary>
            /// Outlier string. Assigning null is the same as calling
            /// SetOutlierQualifierSignalToNoiseRatioNull.
            /// </summary>
            public string OutlierQualifierSignalToNoiseRatio
            {
                get
                {
                    if ((this._outlierQualifierSignalToNoiseRatio_HasValue))
                    {
                        return this._outlierQualifierSignalToNoiseRatio;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierSignalToNoiseRatio\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._outlierQualifierSignalToNoiseRatio = value;
                    this._outlierQualifierSignalToNoiseRatio_HasValue = (value != null);
                }
            }

            public bool IsOutlierQualifierSignalToNoiseRatioNull()
            {
                return !this._outlierQualifierSignalToNoiseRatio_HasValue;
            }

            public void SetOutlierQualifierSignalToNoiseRatioNull()
            {
                this._outlierQualifierSignalToNoiseRatio_HasValue = false;
            }

            /// <summary>
            /// Outlier string tied by name to Symmetry; each keeps its own flag.
            /// </summary>
            public string OutlierQualifierSymmetry
            {
                get
                {
                    if ((this._outlierQualifierSymmetry_HasValue))
                    {
                        return this._outlierQualifierSymmetry;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierSymmetry\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._outlierQualifierSymmetry = value;
                    this._outlierQualifierSymmetry_HasValue = (value != null);
                }
            }

            public bool IsOutlierQualifierSymmetryNull()
            {
                return !this._outlierQualifierSymmetry_HasValue;
            }

            public void SetOutlierQualifierSymmetryNull()
            {
                this._outlierQualifierSymmetry_HasValue = false;
            }

            /// <summary>
            /// Outlier string tied by name to SaturationRecoveryRatio. Unlike that numeric column,
            /// it becomes unset when null is assigned.
            /// </summary>
            public string OutlierSaturationRecovery
            {
                get
                {
                    if ((this._outlierSaturationRecovery_HasValue))
                    {
                        return this._outlierSaturationRecovery;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSaturationRecovery\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._outlierSaturationRecovery = value;
                    this._outlierSaturationRecovery_HasValue = (value != null);
                }
            }

            public bool IsOutlierSaturationRecoveryNull()
            {
                return !this._outlierSaturationRecovery_HasValue;
            }

            public void SetOutlierSaturationRecoveryNull()
            {
                this._outlierSaturationRecovery_HasValue = false;
            }

            /// <summary>
            /// Numeric column. Its setter always raises the flag, so any double, including NaN from
            /// a ratio with a zero denominator, counts as present.
            /// </summary>
            public double QualifierResponseRatio
            {
                get
                {
                    if ((this._qualifierResponseRatio_HasValue))
                    {
                        return this._qualifierResponseRatio;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierResponseRatio\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._qualifierResponseRatio = value;
                    this._qualifierResponseRatio_HasValue = true;
                }
            }

            public bool IsQualifierResponseRatioNull()
            {
                return !this._qualifierResponseRatio_HasValue;
            }

            public void SetQualifierResponseRatioNull()
            {
                this._qualifierResponseRatio_HasValue = false;
            }

            /// <summary>
            /// Saved ratio, kept apart from QualifierResponseRatio, so the current and saved ratios
            /// can differ.
            /// </summary>
            public double QualifierResponseRatioOriginal
            {
                get
                {
                    if ((this._qualifierResponseRatioOriginal_HasValue))
                    {
                        return this._qualifierResponseRatioOriginal;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierResponseRatioOriginal\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._qualifierResponseRatioOriginal = value;
                    this._qualifierResponseRatioOriginal_HasValue = true;
                }
            }

            public bool IsQualifierResponseRatioOriginalNull()
            {
                return !this._qualifierResponseRatioOriginal_HasValue;
            }

            public void SetQualifierResponseRatioOriginalNull()
            {
                this._qualifierResponseRatioOriginal_HasValue = false;
            }

            /// <summary>
            /// Nullable double stored as given, independent of ResolutionRear.
            /// </summary>
            public double ResolutionFront
            {
                get
                {
                    if ((this._resolutionFront_HasValue))
                    {
                        return this._resolutionFront;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResolutionFront\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._resolutionFront = value;
                    this._resolutionFront_HasValue = true;
                }
            }

            public bool IsResolutionFrontNull()
            {
                return !this._resolutionFront_HasValue;
            }

            public void SetResolutionFrontNull()
            {
                this._resolutionFront_HasValue = false;
            }

            /// <summary>
            /// Nullable double stored as given, independent of ResolutionFront.
            /// </summary>
            public double ResolutionRear
            {
                get
                {
                    if ((this._resolutionRear_HasValue))
                    {
                        return this._resolutionRear;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResolutionRear\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._resolutionRear = value;
                    this._resolutionRear_HasValue = true;
                }
            }

            public bool IsResolutionRearNull()
            {
                return !this._resolutionRear_HasValue;
            }

            public void SetResolutionRearNull()
            {
                this._resolutionRear_HasValue = false;
            }

            /// <summary>
            /// Current retention time with its own flag. Setting it does not touch
            /// RetentionTimeOriginal.
            /// </summary>
            public double RetentionTime
            {
                get
                {
                    if ((this._retentionTime_HasValue))
                    {
                        return this._retentionTime;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._retentionTime = value;
                    this._retentionTime_HasValue = true;
                }
            }

            public bool IsRetentionTimeNull()
            {
                return !this._retentionTime_HasValue;
            }

            public void SetRetentionTimeNull()
            {
                this._retentionTime_HasValue = false;
            }

            /// <summary>
            /// Saved retention time. Clearing it with SetRetentionTimeOriginalNull leaves
            /// RetentionTime readable, and the reverse also holds.
            /// </summary>
            public double RetentionTimeOriginal
            {
                get
                {
                    if ((this._retentionTimeOriginal_HasValue))
                    {
                        return this._retentionTimeOriginal;
                    }
                    else
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeOriginal\' in table \'PeakQualifier\' is null.");
                    }
                }
                set
                {
                    this._retentionTimeOriginal = value;
                    this._retentionTimeOriginal_HasValue = true;
                }
            }

            public bool IsRetentionTimeOriginalNull()
            {
                return !this._retentionTimeOriginal_HasValue;
            }

            /// <summary>
            /// Clears the flag only; the last stored time stays in the field but cannot be read
            /// until a new value is assigned.
            /// </summary>
            public void SetRetentionTimeOriginalNull()
            {
                this._retentionTimeOriginal_HasValue = false;
            }

            #endregion
        }
    }
}
