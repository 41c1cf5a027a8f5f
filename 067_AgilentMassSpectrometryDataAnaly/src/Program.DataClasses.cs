/*
 * Gives the target-compound table of the quantitation data set a Changing and a Changed event for
 * each of a run of its columns, plus a flag property backed by m_columnEventsDisabled. Every event
 * has custom add and remove accessors: the handler is first combined into, or removed from, that
 * event's own private delegate field, and the resulting delegate is then written into a shared
 * lookup table under the column's name. Changing events write to _changingDelegateTable and
 * Changed events write to _changedDelegateTable, so after each subscription made through these
 * accessors both tables hold the current delegate for that column. Nothing here raises an event;
 * subscribing only updates these two stores.
 */
using System.Data;
using System.Xml.Serialization;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    public partial class QuantitationDataSet : DataSet, IQuantDataSet {

        public partial class TargetCompoundDataTable : TypedTableBase<TargetCompoundRow> {

            /// <summary>
            /// Reads and writes m_columnEventsDisabled directly, with no check or side effect.
            /// Changing it leaves both delegate tables and every subscription untouched, and none
            /// of the event accessors below read it.
            /// </summary>
            public bool ColumnEventsDisabled {
                get { return m_columnEventsDisabled; }
                set { m_columnEventsDisabled = value; }
            }

            /// <summary>
            /// The custom accessors keep two copies of the subscription in step: the private
            /// _BatchIDChanging field and the BatchID entry in _changingDelegateTable. Example:
            /// adding handlers A then B leaves both holding the list A, B; removing A leaves B;
            /// removing B leaves null in the field, and null is written under BatchID.
            /// </summary>
            public event DataColumnChangeEventHandler BatchIDChanging {
                add {
                    // The += operator builds a new combined delegate and leaves the old one
                    // unchanged. The table entry written on the previous subscription still points
                    // at the old list until the next line replaces it.
                    _BatchIDChanging += value;
                    // This write must come after the field update. Copying first would store the
                    // delegate as it was before this handler was added, leaving the table one
                    // subscription behind the field.
                    _changingDelegateTable["BatchID"] = _BatchIDChanging;
                }
                // Removing a handler that was never added leaves the field as it was, but the
                // table entry is still rewritten, with the same value.
                remove {
                    // The -= operator removes only the last matching occurrence. A handler added
                    // twice must therefore be removed twice before it drops out of the list.
                    _BatchIDChanging -= value;
                    // Once the last handler is gone the field is null, and that null is assigned
                    // under BatchID. This code overwrites the entry; it never deletes the key.
                    _changingDelegateTable["BatchID"] = _BatchIDChanging;
                }
            }

            /// <summary>
            /// Uses the same scheme as BatchIDChanging but writes to _changedDelegateTable. A
            /// Changing subscriber and a Changed subscriber on the same column are held in
            /// different delegates and never share an invocation list.
            /// </summary>
            public event DataColumnChangeEventHandler BatchIDChanged {
                add {
                    _BatchIDChanged += value;
                    // Uses the same BatchID key as the Changing event. Because the two tables are
                    // separate, one column-name string can serve both the before and after phases
                    // without collision.
                    _changedDelegateTable["BatchID"] = _BatchIDChanged;
                }
                remove {
                    _BatchIDChanged -= value;
                    _changedDelegateTable["BatchID"] = _BatchIDChanged;
                }
            }

            /// <summary>
            /// Both accessors use the literal string SampleID. The add and remove branches must use
            /// the identical string, or a removal would overwrite a different entry from the one
            /// the add wrote.
            /// </summary>
            public event DataColumnChangeEventHandler SampleIDChanging {
                add {
                    // Subscribing a null handler leaves the field unchanged, because combining
                    // with null returns the other operand. The table write on the next line still
                    // happens.
                    _SampleIDChanging += value;
                    _changingDelegateTable["SampleID"] = _SampleIDChanging;
                }
                remove {
                    _SampleIDChanging -= value;
                    _changingDelegateTable["SampleID"] = _SampleIDChanging;
                }
            }

            /// <summary>
            /// If the stored delegate is invoked, handlers run in the order they were subscribed
            /// here, because each combine appends to the end of the invocation list.
            /// </summary>
            public event DataColumnChangeEventHandler SampleIDChanged {
                add {
                    _SampleIDChanged += value;
                    _changedDelegateTable["SampleID"] = _SampleIDChanged;
                }
                // Removal matches the same handler from the end of the list. With A, B, A
                // subscribed, removing A leaves A, B, and that list is what the next line writes
                // under SampleID.
                remove {
                    _SampleIDChanged -= value;
                    _changedDelegateTable["SampleID"] = _SampleIDChanged;
                }
            }

            /// <summary>
            /// For removal, delegates compare equal by target and method. A fresh delegate built
            /// from the same method on the same object removes an earlier subscription, but a
            /// separately written lambda with identical code does not match and leaves the first
            /// one subscribed.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundIDChanging {
                add {
                    _CompoundIDChanging += value;
                    _changingDelegateTable["CompoundID"] = _CompoundIDChanging;
                }
                remove {
                    _CompoundIDChanging -= value;
                    _changingDelegateTable["CompoundID"] = _CompoundIDChanging;
                }
            }

            /// <summary>
            /// The CompoundID key appears in both tables, but each event has its own field. Adding
            /// here does not touch the Changing list for CompoundID.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundIDChanged {
                add {
                    _CompoundIDChanged += value;
                    _changedDelegateTable["CompoundID"] = _CompoundIDChanged;
                }
                remove {
                    _CompoundIDChanged -= value;
                    _changedDelegateTable["CompoundID"] = _CompoundIDChanged;
                }
            }

            /// <summary>
            /// Both accessors end with the table write. After any add or remove on this event, the
            /// field and the AccuracyLimitMultiplierLOQ entry hold the same delegate instance, so
            /// code reading either one sees the same subscribers.
            /// </summary>
            public event DataColumnChangeEventHandler AccuracyLimitMultiplierLOQChanging {
                add {
                    _AccuracyLimitMultiplierLOQChanging += value;
                    _changingDelegateTable["AccuracyLimitMultiplierLOQ"] = _AccuracyLimitMultiplierLOQChanging;
                }
                remove {
                    _AccuracyLimitMultiplierLOQChanging -= value;
                    _changingDelegateTable["AccuracyLimitMultiplierLOQ"] = _AccuracyLimitMultiplierLOQChanging;
                }
            }

            /// <summary>
            /// Each column has its own private delegate field. Subscribing here changes only the
            /// AccuracyLimitMultiplierLOQ entry of _changedDelegateTable and no other column's
            /// list.
            /// </summary>
            public event DataColumnChangeEventHandler AccuracyLimitMultiplierLOQChanged {
                add {
                    _AccuracyLimitMultiplierLOQChanged += value;
                    _changedDelegateTable["AccuracyLimitMultiplierLOQ"] = _AccuracyLimitMultiplierLOQChanged;
                }
                remove {
                    _AccuracyLimitMultiplierLOQChanged -= value;
                    _changedDelegateTable["AccuracyLimitMultiplierLOQ"] = _AccuracyLimitMultiplierLOQChanged;
                }
            }

            /// <summary>
            /// Example: add handler H twice, then remove it once. The field goes from null to H,
            /// then to H, H, then back to H, and each step's value lands under
            /// AccuracyMaximumPercentDeviation.
            /// </summary>
            public event DataColumnChangeEventHandler AccuracyMaximumPercentDeviationChanging {
                add {
                    _AccuracyMaximumPercentDeviationChanging += value;
                    _changingDelegateTable["AccuracyMaximumPercentDeviation"] = _AccuracyMaximumPercentDeviationChanging;
                }
                // Unsubscribing from an event with no handlers leaves the field null, and null is
                // written again under this key.
                remove {
                    _AccuracyMaximumPercentDeviationChanging -= value;
                    _changingDelegateTable["AccuracyMaximumPercentDeviation"] = _AccuracyMaximumPercentDeviationChanging;
                }
            }

            /// <summary>
            /// Same pattern, with the Changed table and a key spelled exactly as in the Changing
            /// event above it.
            /// </summary>
            public event DataColumnChangeEventHandler AccuracyMaximumPercentDeviationChanged {
                add {
                    _AccuracyMaximumPercentDeviationChanged += value;
                    _changedDelegateTable["AccuracyMaximumPercentDeviation"] = _AccuracyMaximumPercentDeviationChanged;
                }
                remove {
                    _AccuracyMaximumPercentDeviationChanged -= value;
                    _changedDelegateTable["AccuracyMaximumPercentDeviation"] = _AccuracyMaximumPercentDeviationChanged;
                }
            }

            /// <summary>
            /// Removing a delegate that itself combines A and B takes them out only where A and B
            /// sit next to each other in that order. With the list A, C, B, nothing is removed and
            /// the unchanged list is rewritten.
            /// </summary>
            public event DataColumnChangeEventHandler AgilentIDChanging {
                add {
                    _AgilentIDChanging += value;
                    _changingDelegateTable["AgilentID"] = _AgilentIDChanging;
                }
                remove {
                    _AgilentIDChanging -= value;
                    _changingDelegateTable["AgilentID"] = _AgilentIDChanging;
                }
            }

            /// <summary>
            /// The table holds a reference to an immutable delegate. Later subscriptions replace
            /// the entry rather than changing the object already stored, so a caller that read the
            /// old entry keeps the old list.
            /// </summary>
            public event DataColumnChangeEventHandler AgilentIDChanged {
                add {
                    _AgilentIDChanged += value;
                    _changedDelegateTable["AgilentID"] = _AgilentIDChanged;
                }
                remove {
                    _AgilentIDChanged -= value;
                    _changedDelegateTable["AgilentID"] = _AgilentIDChanged;
                }
            }

            /// <summary>
            /// Field first, table second, in both accessors. Reversing the two lines in either
            /// branch would leave the AlternativePeakCriteria entry holding the list from before
            /// the change.
            /// </summary>
            public event DataColumnChangeEventHandler AlternativePeakCriteriaChanging {
                add {
                    _AlternativePeakCriteriaChanging += value;
                    _changingDelegateTable["AlternativePeakCriteria"] = _AlternativePeakCriteriaChanging;
                }
                remove {
                    _AlternativePeakCriteriaChanging -= value;
                    _changingDelegateTable["AlternativePeakCriteria"] = _AlternativePeakCriteriaChanging;
                }
            }

            /// <summary>
            /// Writes to _changedDelegateTable, never the Changing table, so the after-change
            /// handlers for AlternativePeakCriteria stay apart from its before-change handlers.
            /// </summary>
            public event DataColumnChangeEventHandler AlternativePeakCriteriaChanged {
                add {
                    _AlternativePeakCriteriaChanged += value;
                    _changedDelegateTable["AlternativePeakCriteria"] = _AlternativePeakCriteriaChanged;
                }
                remove {
                    _AlternativePeakCriteriaChanged -= value;
                    _changedDelegateTable["AlternativePeakCriteria"] = _AlternativePeakCriteriaChanged;
                }
            }

            /// <summary>
            /// Handlers use the DataColumnChangeEventHandler signature, taking a sender and
            /// DataColumnChangeEventArgs. Any method with that shape can be subscribed to this
            /// event.
            /// </summary>
            public event DataColumnChangeEventHandler AlternativePeakIDChanging {
                add {
                    _AlternativePeakIDChanging += value;
                    _changingDelegateTable["AlternativePeakID"] = _AlternativePeakIDChanging;
                }
                remove {
                    _AlternativePeakIDChanging -= value;
                    _changingDelegateTable["AlternativePeakID"] = _AlternativePeakIDChanging;
                }
            }

            /// <summary>
            /// If the stored multicast delegate is invoked directly and one handler throws, the
            /// handlers after it in the list do not run. Their order here follows subscription
            /// order.
            /// </summary>
            public event DataColumnChangeEventHandler AlternativePeakIDChanged {
                add {
                    _AlternativePeakIDChanged += value;
                    _changedDelegateTable["AlternativePeakID"] = _AlternativePeakIDChanged;
                }
                remove {
                    _AlternativePeakIDChanged -= value;
                    _changedDelegateTable["AlternativePeakID"] = _AlternativePeakIDChanged;
                }
            }

            /// <summary>
            /// The AreaCorrectionFactor entry mirrors _AreaCorrectionFactorChanging after every add
            /// or remove, including adds of null and removals of handlers that were absent.
            /// </summary>
            public event DataColumnChangeEventHandler AreaCorrectionFactorChanging {
                add {
                    _AreaCorrectionFactorChanging += value;
                    _changingDelegateTable["AreaCorrectionFactor"] = _AreaCorrectionFactorChanging;
                }
                remove {
                    _AreaCorrectionFactorChanging -= value;
                    _changingDelegateTable["AreaCorrectionFactor"] = _AreaCorrectionFactorChanging;
                }
            }

            /// <summary>
            /// Example: subscribe A and B, then remove B. The entry for AreaCorrectionFactor goes
            /// from A, to A, B, and back to A, matching the field after each accessor call.
            /// </summary>
            public event DataColumnChangeEventHandler AreaCorrectionFactorChanged {
                add {
                    _AreaCorrectionFactorChanged += value;
                    _changedDelegateTable["AreaCorrectionFactor"] = _AreaCorrectionFactorChanged;
                }
                remove {
                    _AreaCorrectionFactorChanged -= value;
                    _changedDelegateTable["AreaCorrectionFactor"] = _AreaCorrectionFactorChanged;
                }
            }

            /// <summary>
            /// This key and the AreaCorrectionMZ key below are distinct strings. Each column keeps
            /// its own entry even though the names share a prefix.
            /// </summary>
            public event DataColumnChangeEventHandler AreaCorrectionSelectedMZChanging {
                add {
                    _AreaCorrectionSelectedMZChanging += value;
                    _changingDelegateTable["AreaCorrectionSelectedMZ"] = _AreaCorrectionSelectedMZChanging;
                }
                remove {
                    _AreaCorrectionSelectedMZChanging -= value;
                    _changingDelegateTable["AreaCorrectionSelectedMZ"] = _AreaCorrectionSelectedMZChanging;
                }
            }

            /// <summary>
            /// The remove branch rewrites the AreaCorrectionSelectedMZ entry even when nothing
            /// matched, so the table never lags behind the field.
            /// </summary>
            public event DataColumnChangeEventHandler AreaCorrectionSelectedMZChanged {
                add {
                    _AreaCorrectionSelectedMZChanged += value;
                    _changedDelegateTable["AreaCorrectionSelectedMZ"] = _AreaCorrectionSelectedMZChanged;
                }
                remove {
                    _AreaCorrectionSelectedMZChanged -= value;
                    _changedDelegateTable["AreaCorrectionSelectedMZ"] = _AreaCorrectionSelectedMZChanged;
                }
            }

            /// <summary>
            /// Same two-step scheme. The key string here must stay exactly AreaCorrectionMZ in both
            /// branches, or add and remove would update different entries.
            /// </summary>
            public event DataColumnChangeEventHandler AreaCorrectionMZChanging {
                add {
                    _AreaCorrectionMZChanging += value;
                    _changingDelegateTable["AreaCorrectionMZ"] = _AreaCorrectionMZChanging;
                }
                remove {
                    _AreaCorrectionMZChanging -= value;
                    _changingDelegateTable["AreaCorrectionMZ"] = _AreaCorrectionMZChanging;
                }
            }

            /// <summary>
            /// Unsubscribing all handlers leaves null both in _AreaCorrectionMZChanged and under
            /// AreaCorrectionMZ in the Changed table.
            /// </summary>
            public event DataColumnChangeEventHandler AreaCorrectionMZChanged {
                add {
                    _AreaCorrectionMZChanged += value;
                    _changedDelegateTable["AreaCorrectionMZ"] = _AreaCorrectionMZChanged;
                }
                remove {
                    _AreaCorrectionMZChanged -= value;
                    _changedDelegateTable["AreaCorrectionMZ"] = _AreaCorrectionMZChanged;
                }
            }

            /// <summary>
            /// A handler subscribed three times appears three times in the list and needs three
            /// removals. After two removals, one copy remains in both the field and the table.
            /// </summary>
            public event DataColumnChangeEventHandler AverageRelativeRetentionTimeChanging {
                add {
                    _AverageRelativeRetentionTimeChanging += value;
                    _changingDelegateTable["AverageRelativeRetentionTime"] = _AverageRelativeRetentionTimeChanging;
                }
                remove {
                    _AverageRelativeRetentionTimeChanging -= value;
                    _changingDelegateTable["AverageRelativeRetentionTime"] = _AverageRelativeRetentionTimeChanging;
                }
            }

            /// <summary>
            /// The Changed field for this column is independent of the Changing field. Removing a
            /// handler here leaves any identical handler subscribed to
            /// AverageRelativeRetentionTimeChanging in place.
            /// </summary>
            public event DataColumnChangeEventHandler AverageRelativeRetentionTimeChanged {
                add {
                    _AverageRelativeRetentionTimeChanged += value;
                    _changedDelegateTable["AverageRelativeRetentionTime"] = _AverageRelativeRetentionTimeChanged;
                }
                remove {
                    _AverageRelativeRetentionTimeChanged -= value;
                    _changedDelegateTable["AverageRelativeRetentionTime"] = _AverageRelativeRetentionTimeChanged;
                }
            }

            /// <summary>
            /// The table entry for AverageResponseFactor is whatever the field holds after the
            /// operator runs: null, a single handler, or a multicast list in subscription order.
            /// </summary>
            public event DataColumnChangeEventHandler AverageResponseFactorChanging {
                add {
                    _AverageResponseFactorChanging += value;
                    _changingDelegateTable["AverageResponseFactor"] = _AverageResponseFactorChanging;
                }
                remove {
                    _AverageResponseFactorChanging -= value;
                    _changingDelegateTable["AverageResponseFactor"] = _AverageResponseFactorChanging;
                }
            }

            /// <summary>
            /// Same mirror into _changedDelegateTable, keyed by the column's name as written in
            /// both branches.
            /// </summary>
            public event DataColumnChangeEventHandler AverageResponseFactorChanged {
                add {
                    _AverageResponseFactorChanged += value;
                    _changedDelegateTable["AverageResponseFactor"] = _AverageResponseFactorChanged;
                }
                remove {
                    _AverageResponseFactorChanged -= value;
                    _changedDelegateTable["AverageResponseFactor"] = _AverageResponseFactorChanged;
                }
            }

            /// <summary>
            /// AverageResponseFactorRSD is a separate key from AverageResponseFactor. Subscribing
            /// to one never alters the other's entry.
            /// </summary>
            public event DataColumnChangeEventHandler AverageResponseFactorRSDChanging {
                add {
                    _AverageResponseFactorRSDChanging += value;
                    _changingDelegateTable["AverageResponseFactorRSD"] = _AverageResponseFactorRSDChanging;
                }
                remove {
                    _AverageResponseFactorRSDChanging -= value;
                    _changingDelegateTable["AverageResponseFactorRSD"] = _AverageResponseFactorRSDChanging;
                }
            }

            /// <summary>
            /// Adding then removing the same handler returns the field to its earlier value, and
            /// the table entry follows it, ending null if the list was empty to begin with.
            /// </summary>
            public event DataColumnChangeEventHandler AverageResponseFactorRSDChanged {
                add {
                    _AverageResponseFactorRSDChanged += value;
                    _changedDelegateTable["AverageResponseFactorRSD"] = _AverageResponseFactorRSDChanged;
                }
                remove {
                    _AverageResponseFactorRSDChanged -= value;
                    _changedDelegateTable["AverageResponseFactorRSD"] = _AverageResponseFactorRSDChanged;
                }
            }

            /// <summary>
            /// Each accessor performs exactly one operator on the field followed by one table
            /// assignment. No other state is touched by subscribing to BlankResponseOffsetChanging.
            /// </summary>
            public event DataColumnChangeEventHandler BlankResponseOffsetChanging {
                add {
                    _BlankResponseOffsetChanging += value;
                    _changingDelegateTable["BlankResponseOffset"] = _BlankResponseOffsetChanging;
                }
                remove {
                    _BlankResponseOffsetChanging -= value;
                    _changingDelegateTable["BlankResponseOffset"] = _BlankResponseOffsetChanging;
                }
            }

            /// <summary>
            /// Handlers subscribed here are kept only in _BlankResponseOffsetChanged and its
            /// Changed-table entry.
            /// </summary>
            public event DataColumnChangeEventHandler BlankResponseOffsetChanged {
                add {
                    _BlankResponseOffsetChanged += value;
                    _changedDelegateTable["BlankResponseOffset"] = _BlankResponseOffsetChanged;
                }
                remove {
                    _BlankResponseOffsetChanged -= value;
                    _changedDelegateTable["BlankResponseOffset"] = _BlankResponseOffsetChanged;
                }
            }

            /// <summary>
            /// Example: with handlers A, B, A subscribed, removing B leaves A, A, and that two-item
            /// list is written under CalibrationRangeFilter.
            /// </summary>
            public event DataColumnChangeEventHandler CalibrationRangeFilterChanging {
                add {
                    _CalibrationRangeFilterChanging += value;
                    _changingDelegateTable["CalibrationRangeFilter"] = _CalibrationRangeFilterChanging;
                }
                remove {
                    _CalibrationRangeFilterChanging -= value;
                    _changingDelegateTable["CalibrationRangeFilter"] = _CalibrationRangeFilterChanging;
                }
            }

            /// <summary>
            /// The entry is reassigned on every call, including removals that find no match, so it
            /// always equals the field's current value.
            /// </summary>
            public event DataColumnChangeEventHandler CalibrationRangeFilterChanged {
                add {
                    _CalibrationRangeFilterChanged += value;
                    _changedDelegateTable["CalibrationRangeFilter"] = _CalibrationRangeFilterChanged;
                }
                remove {
                    _CalibrationRangeFilterChanged -= value;
                    _changedDelegateTable["CalibrationRangeFilter"] = _CalibrationRangeFilterChanged;
                }
            }

            /// <summary>
            /// The key CalibrationReferenceCompoundID is a plain string literal. Renaming the event
            /// or field does not change it, so the entry name must be edited here by hand to follow
            /// a column rename.
            /// </summary>
            public event DataColumnChangeEventHandler CalibrationReferenceCompoundIDChanging {
                add {
                    _CalibrationReferenceCompoundIDChanging += value;
                    _changingDelegateTable["CalibrationReferenceCompoundID"] = _CalibrationReferenceCompoundIDChanging;
                }
                remove {
                    _CalibrationReferenceCompoundIDChanging -= value;
                    _changingDelegateTable["CalibrationReferenceCompoundID"] = _CalibrationReferenceCompoundIDChanging;
                }
            }

            /// <summary>
            /// Mirrors the Changed subscription list for this column into _changedDelegateTable. A
            /// later add replaces the entry with a new combined delegate.
            /// </summary>
            public event DataColumnChangeEventHandler CalibrationReferenceCompoundIDChanged {
                add {
                    _CalibrationReferenceCompoundIDChanged += value;
                    _changedDelegateTable["CalibrationReferenceCompoundID"] = _CalibrationReferenceCompoundIDChanged;
                }
                remove {
                    _CalibrationReferenceCompoundIDChanged -= value;
                    _changedDelegateTable["CalibrationReferenceCompoundID"] = _CalibrationReferenceCompoundIDChanged;
                }
            }

            /// <summary>
            /// A null handler passed to add or remove leaves _CapacityFactorLimitChanging as it
            /// was, and the next line writes that same value back.
            /// </summary>
            public event DataColumnChangeEventHandler CapacityFactorLimitChanging {
                add {
                    _CapacityFactorLimitChanging += value;
                    _changingDelegateTable["CapacityFactorLimit"] = _CapacityFactorLimitChanging;
                }
                remove {
                    _CapacityFactorLimitChanging -= value;
                    _changingDelegateTable["CapacityFactorLimit"] = _CapacityFactorLimitChanging;
                }
            }

            /// <summary>
            /// Same scheme; the Changing and Changed lists for CapacityFactorLimit live under one
            /// key name in two different tables.
            /// </summary>
            public event DataColumnChangeEventHandler CapacityFactorLimitChanged {
                add {
                    _CapacityFactorLimitChanged += value;
                    _changedDelegateTable["CapacityFactorLimit"] = _CapacityFactorLimitChanged;
                }
                remove {
                    _CapacityFactorLimitChanged -= value;
                    _changedDelegateTable["CapacityFactorLimit"] = _CapacityFactorLimitChanged;
                }
            }

            /// <summary>
            /// The CASNumber entry is overwritten, not merged. The table holds only the latest
            /// combined delegate, never a history of earlier lists.
            /// </summary>
            public event DataColumnChangeEventHandler CASNumberChanging {
                add {
                    _CASNumberChanging += value;
                    _changingDelegateTable["CASNumber"] = _CASNumberChanging;
                }
                remove {
                    _CASNumberChanging -= value;
                    _changingDelegateTable["CASNumber"] = _CASNumberChanging;
                }
            }

            /// <summary>
            /// The remove branch mirrors the add branch line for line: one -= on the field, then
            /// one assignment of the result under CASNumber.
            /// </summary>
            public event DataColumnChangeEventHandler CASNumberChanged {
                add {
                    _CASNumberChanged += value;
                    _changedDelegateTable["CASNumber"] = _CASNumberChanged;
                }
                remove {
                    _CASNumberChanged -= value;
                    _changedDelegateTable["CASNumber"] = _CASNumberChanged;
                }
            }

            /// <summary>
            /// CCISTDResponseRatioLimitHigh and CCISTDResponseRatioLimitLow are separate keys with
            /// separate fields, so high and low limit subscribers never mix.
            /// </summary>
            public event DataColumnChangeEventHandler CCISTDResponseRatioLimitHighChanging {
                add {
                    _CCISTDResponseRatioLimitHighChanging += value;
                    _changingDelegateTable["CCISTDResponseRatioLimitHigh"] = _CCISTDResponseRatioLimitHighChanging;
                }
                remove {
                    _CCISTDResponseRatioLimitHighChanging -= value;
                    _changingDelegateTable["CCISTDResponseRatioLimitHigh"] = _CCISTDResponseRatioLimitHighChanging;
                }
            }

            /// <summary>
            /// After removing every handler, the CCISTDResponseRatioLimitHigh entry in the Changed
            /// table holds null rather than an empty delegate.
            /// </summary>
            public event DataColumnChangeEventHandler CCISTDResponseRatioLimitHighChanged {
                add {
                    _CCISTDResponseRatioLimitHighChanged += value;
                    _changedDelegateTable["CCISTDResponseRatioLimitHigh"] = _CCISTDResponseRatioLimitHighChanged;
                }
                remove {
                    _CCISTDResponseRatioLimitHighChanged -= value;
                    _changedDelegateTable["CCISTDResponseRatioLimitHigh"] = _CCISTDResponseRatioLimitHighChanged;
                }
            }

            /// <summary>
            /// Example: subscribe A to this Low event and B to the High event above. Each table key
            /// then holds a single-handler delegate, A under the Low key and B under the High key.
            /// </summary>
            public event DataColumnChangeEventHandler CCISTDResponseRatioLimitLowChanging {
                add {
                    _CCISTDResponseRatioLimitLowChanging += value;
                    _changingDelegateTable["CCISTDResponseRatioLimitLow"] = _CCISTDResponseRatioLimitLowChanging;
                }
                remove {
                    _CCISTDResponseRatioLimitLowChanging -= value;
                    _changingDelegateTable["CCISTDResponseRatioLimitLow"] = _CCISTDResponseRatioLimitLowChanging;
                }
            }

            /// <summary>
            /// Same pattern for the after-change phase of the low ratio limit.
            /// </summary>
            public event DataColumnChangeEventHandler CCISTDResponseRatioLimitLowChanged {
                add {
                    _CCISTDResponseRatioLimitLowChanged += value;
                    _changedDelegateTable["CCISTDResponseRatioLimitLow"] = _CCISTDResponseRatioLimitLowChanged;
                }
                remove {
                    _CCISTDResponseRatioLimitLowChanged -= value;
                    _changedDelegateTable["CCISTDResponseRatioLimitLow"] = _CCISTDResponseRatioLimitLowChanged;
                }
            }

            /// <summary>
            /// The CC keys here differ from the CCISTD keys above, so these subscriptions are kept
            /// in their own entries.
            /// </summary>
            public event DataColumnChangeEventHandler CCResponseRatioLimitHighChanging {
                add {
                    _CCResponseRatioLimitHighChanging += value;
                    _changingDelegateTable["CCResponseRatioLimitHigh"] = _CCResponseRatioLimitHighChanging;
                }
                remove {
                    _CCResponseRatioLimitHighChanging -= value;
                    _changingDelegateTable["CCResponseRatioLimitHigh"] = _CCResponseRatioLimitHighChanging;
                }
            }

            /// <summary>
            /// A duplicate subscription doubles the handler in the list, and the table entry
            /// reflects the doubled list.
            /// </summary>
            public event DataColumnChangeEventHandler CCResponseRatioLimitHighChanged {
                add {
                    _CCResponseRatioLimitHighChanged += value;
                    _changedDelegateTable["CCResponseRatioLimitHigh"] = _CCResponseRatioLimitHighChanged;
                }
                remove {
                    _CCResponseRatioLimitHighChanged -= value;
                    _changedDelegateTable["CCResponseRatioLimitHigh"] = _CCResponseRatioLimitHighChanged;
                }
            }

            /// <summary>
            /// Both branches write the same key, CCResponseRatioLimitLow, into
            /// _changingDelegateTable, so an add and a matching remove act on the same entry.
            /// </summary>
            public event DataColumnChangeEventHandler CCResponseRatioLimitLowChanging {
                add {
                    _CCResponseRatioLimitLowChanging += value;
                    _changingDelegateTable["CCResponseRatioLimitLow"] = _CCResponseRatioLimitLowChanging;
                }
                remove {
                    _CCResponseRatioLimitLowChanging -= value;
                    _changingDelegateTable["CCResponseRatioLimitLow"] = _CCResponseRatioLimitLowChanging;
                }
            }

            /// <summary>
            /// The field and the Changed-table entry agree after every accessor call on this event.
            /// </summary>
            public event DataColumnChangeEventHandler CCResponseRatioLimitLowChanged {
                add {
                    _CCResponseRatioLimitLowChanged += value;
                    _changedDelegateTable["CCResponseRatioLimitLow"] = _CCResponseRatioLimitLowChanged;
                }
                remove {
                    _CCResponseRatioLimitLowChanged -= value;
                    _changedDelegateTable["CCResponseRatioLimitLow"] = _CCResponseRatioLimitLowChanged;
                }
            }

            /// <summary>
            /// Subscribing to CellAcceleratorVoltageChanging affects only this column's Changing
            /// entry. Handlers for other columns are untouched.
            /// </summary>
            public event DataColumnChangeEventHandler CellAcceleratorVoltageChanging {
                add {
                    _CellAcceleratorVoltageChanging += value;
                    _changingDelegateTable["CellAcceleratorVoltage"] = _CellAcceleratorVoltageChanging;
                }
                remove {
                    _CellAcceleratorVoltageChanging -= value;
                    _changingDelegateTable["CellAcceleratorVoltage"] = _CellAcceleratorVoltageChanging;
                }
            }

            /// <summary>
            /// The delegate stored here is replaced, not modified, on each later subscription
            /// change.
            /// </summary>
            public event DataColumnChangeEventHandler CellAcceleratorVoltageChanged {
                add {
                    _CellAcceleratorVoltageChanged += value;
                    _changedDelegateTable["CellAcceleratorVoltage"] = _CellAcceleratorVoltageChanged;
                }
                remove {
                    _CellAcceleratorVoltageChanged -= value;
                    _changedDelegateTable["CellAcceleratorVoltage"] = _CellAcceleratorVoltageChanged;
                }
            }

            /// <summary>
            /// Example: add A, then add A again, then remove A. The field ends as A, and the
            /// CoelutionScoreLimit entry ends as the same single-handler delegate.
            /// </summary>
            public event DataColumnChangeEventHandler CoelutionScoreLimitChanging {
                add {
                    _CoelutionScoreLimitChanging += value;
                    _changingDelegateTable["CoelutionScoreLimit"] = _CoelutionScoreLimitChanging;
                }
                remove {
                    _CoelutionScoreLimitChanging -= value;
                    _changingDelegateTable["CoelutionScoreLimit"] = _CoelutionScoreLimitChanging;
                }
            }

            /// <summary>
            /// Mirrors _CoelutionScoreLimitChanged into the Changed table under the same column key
            /// used by the Changing event.
            /// </summary>
            public event DataColumnChangeEventHandler CoelutionScoreLimitChanged {
                add {
                    _CoelutionScoreLimitChanged += value;
                    _changedDelegateTable["CoelutionScoreLimit"] = _CoelutionScoreLimitChanged;
                }
                remove {
                    _CoelutionScoreLimitChanged -= value;
                    _changedDelegateTable["CoelutionScoreLimit"] = _CoelutionScoreLimitChanged;
                }
            }

            /// <summary>
            /// CollisionEnergy and CollisionEnergyDelta below are distinct keys. One is not a
            /// prefix match for the other in these assignments.
            /// </summary>
            public event DataColumnChangeEventHandler CollisionEnergyChanging {
                add {
                    _CollisionEnergyChanging += value;
                    _changingDelegateTable["CollisionEnergy"] = _CollisionEnergyChanging;
                }
                remove {
                    _CollisionEnergyChanging -= value;
                    _changingDelegateTable["CollisionEnergy"] = _CollisionEnergyChanging;
                }
            }

            /// <summary>
            /// Removing a handler never subscribed here leaves the list as it was, and the entry is
            /// rewritten with that unchanged list.
            /// </summary>
            public event DataColumnChangeEventHandler CollisionEnergyChanged {
                add {
                    _CollisionEnergyChanged += value;
                    _changedDelegateTable["CollisionEnergy"] = _CollisionEnergyChanged;
                }
                remove {
                    _CollisionEnergyChanged -= value;
                    _changedDelegateTable["CollisionEnergy"] = _CollisionEnergyChanged;
                }
            }

            /// <summary>
            /// Same two-step update: combine into _CollisionEnergyDeltaChanging, then publish the
            /// result under CollisionEnergyDelta.
            /// </summary>
            public event DataColumnChangeEventHandler CollisionEnergyDeltaChanging {
                add {
                    _CollisionEnergyDeltaChanging += value;
                    _changingDelegateTable["CollisionEnergyDelta"] = _CollisionEnergyDeltaChanging;
                }
                remove {
                    _CollisionEnergyDeltaChanging -= value;
                    _changingDelegateTable["CollisionEnergyDelta"] = _CollisionEnergyDeltaChanging;
                }
            }

            /// <summary>
            /// The Changed list for CollisionEnergyDelta is kept apart from its Changing list.
            /// </summary>
            public event DataColumnChangeEventHandler CollisionEnergyDeltaChanged {
                add {
                    _CollisionEnergyDeltaChanged += value;
                    _changedDelegateTable["CollisionEnergyDelta"] = _CollisionEnergyDeltaChanged;
                }
                remove {
                    _CollisionEnergyDeltaChanged -= value;
                    _changedDelegateTable["CollisionEnergyDelta"] = _CollisionEnergyDeltaChanged;
                }
            }

            /// <summary>
            /// A fresh delegate built from the same method and target removes an earlier
            /// subscription. A separately written lambda with the same body does not.
            /// </summary>
            public event DataColumnChangeEventHandler ColumnVoidTimeChanging {
                add {
                    _ColumnVoidTimeChanging += value;
                    _changingDelegateTable["ColumnVoidTime"] = _ColumnVoidTimeChanging;
                }
                remove {
                    _ColumnVoidTimeChanging -= value;
                    _changingDelegateTable["ColumnVoidTime"] = _ColumnVoidTimeChanging;
                }
            }

            /// <summary>
            /// After the last removal, null is stored under ColumnVoidTime in the Changed table.
            /// </summary>
            public event DataColumnChangeEventHandler ColumnVoidTimeChanged {
                add {
                    _ColumnVoidTimeChanged += value;
                    _changedDelegateTable["ColumnVoidTime"] = _ColumnVoidTimeChanged;
                }
                remove {
                    _ColumnVoidTimeChanged -= value;
                    _changedDelegateTable["ColumnVoidTime"] = _ColumnVoidTimeChanged;
                }
            }

            /// <summary>
            /// The CompoundApproved entry in the Changing table is rewritten on every add and
            /// remove, matching _CompoundApprovedChanging.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundApprovedChanging {
                add {
                    _CompoundApprovedChanging += value;
                    _changingDelegateTable["CompoundApproved"] = _CompoundApprovedChanging;
                }
                remove {
                    _CompoundApprovedChanging -= value;
                    _changingDelegateTable["CompoundApproved"] = _CompoundApprovedChanging;
                }
            }

            /// <summary>
            /// Same mirror for the after-change handlers of CompoundApproved.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundApprovedChanged {
                add {
                    _CompoundApprovedChanged += value;
                    _changedDelegateTable["CompoundApproved"] = _CompoundApprovedChanged;
                }
                remove {
                    _CompoundApprovedChanged -= value;
                    _changedDelegateTable["CompoundApproved"] = _CompoundApprovedChanged;
                }
            }

            /// <summary>
            /// Handlers run in subscription order if the stored list is invoked. Adding B before A
            /// makes B first in the CompoundGroup entry.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundGroupChanging {
                add {
                    _CompoundGroupChanging += value;
                    _changingDelegateTable["CompoundGroup"] = _CompoundGroupChanging;
                }
                remove {
                    _CompoundGroupChanging -= value;
                    _changingDelegateTable["CompoundGroup"] = _CompoundGroupChanging;
                }
            }

            /// <summary>
            /// Each call ends with the table assignment, so there is no point after the accessor
            /// returns where the field and entry disagree.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundGroupChanged {
                add {
                    _CompoundGroupChanged += value;
                    _changedDelegateTable["CompoundGroup"] = _CompoundGroupChanged;
                }
                remove {
                    _CompoundGroupChanged -= value;
                    _changedDelegateTable["CompoundGroup"] = _CompoundGroupChanged;
                }
            }

            /// <summary>
            /// CompoundMath has its own field and key. Subscribing here leaves CompoundName,
            /// CompoundType and the other columns as they were.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundMathChanging {
                add {
                    _CompoundMathChanging += value;
                    _changingDelegateTable["CompoundMath"] = _CompoundMathChanging;
                }
                remove {
                    _CompoundMathChanging -= value;
                    _changingDelegateTable["CompoundMath"] = _CompoundMathChanging;
                }
            }

            /// <summary>
            /// Same pattern, written into _changedDelegateTable under CompoundMath.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundMathChanged {
                add {
                    _CompoundMathChanged += value;
                    _changedDelegateTable["CompoundMath"] = _CompoundMathChanged;
                }
                remove {
                    _CompoundMathChanged -= value;
                    _changedDelegateTable["CompoundMath"] = _CompoundMathChanged;
                }
            }

            /// <summary>
            /// Example: handlers A and B subscribed, then the combined delegate A+B removed.
            /// Because A and B sit next to each other in that order, both come out, and null is
            /// stored under CompoundName.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundNameChanging {
                add {
                    _CompoundNameChanging += value;
                    _changingDelegateTable["CompoundName"] = _CompoundNameChanging;
                }
                remove {
                    _CompoundNameChanging -= value;
                    _changingDelegateTable["CompoundName"] = _CompoundNameChanging;
                }
            }

            /// <summary>
            /// The after-change list for CompoundName lives only in its own field and its
            /// Changed-table entry.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundNameChanged {
                add {
                    _CompoundNameChanged += value;
                    _changedDelegateTable["CompoundName"] = _CompoundNameChanged;
                }
                remove {
                    _CompoundNameChanged -= value;
                    _changedDelegateTable["CompoundName"] = _CompoundNameChanged;
                }
            }

            /// <summary>
            /// Both branches use the literal CompoundType, so add and remove act on the same entry
            /// of _changingDelegateTable.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundTypeChanging {
                add {
                    _CompoundTypeChanging += value;
                    _changingDelegateTable["CompoundType"] = _CompoundTypeChanging;
                }
                remove {
                    _CompoundTypeChanging -= value;
                    _changingDelegateTable["CompoundType"] = _CompoundTypeChanging;
                }
            }

            /// <summary>
            /// Null handlers are accepted and change nothing in the list. The table write still
            /// happens.
            /// </summary>
            public event DataColumnChangeEventHandler CompoundTypeChanged {
                add {
                    _CompoundTypeChanged += value;
                    _changedDelegateTable["CompoundType"] = _CompoundTypeChanged;
                }
                remove {
                    _CompoundTypeChanged -= value;
                    _changedDelegateTable["CompoundType"] = _CompoundTypeChanged;
                }
            }

            /// <summary>
            /// ConcentrationUnits subscriptions follow the same combine-then-publish order as every
            /// other column.
            /// </summary>
            public event DataColumnChangeEventHandler ConcentrationUnitsChanging {
                add {
                    _ConcentrationUnitsChanging += value;
                    _changingDelegateTable["ConcentrationUnits"] = _ConcentrationUnitsChanging;
                }
                remove {
                    _ConcentrationUnitsChanging -= value;
                    _changingDelegateTable["ConcentrationUnits"] = _ConcentrationUnitsChanging;
                }
            }

            /// <summary>
            /// The entry under ConcentrationUnits in the Changed table always ends up as the
            /// field's current value after an accessor call.
            /// </summary>
            public event DataColumnChangeEventHandler ConcentrationUnitsChanged {
                add {
                    _ConcentrationUnitsChanged += value;
                    _changedDelegateTable["ConcentrationUnits"] = _ConcentrationUnitsChanged;
                }
                remove {
                    _ConcentrationUnitsChanged -= value;
                    _changedDelegateTable["ConcentrationUnits"] = _ConcentrationUnitsChanged;
                }
            }

            /// <summary>
            /// CurveFit and CurveFitFormula are distinct keys. Subscribers for one never appear
            /// under the other.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitChanging {
                add {
                    _CurveFitChanging += value;
                    _changingDelegateTable["CurveFit"] = _CurveFitChanging;
                }
                remove {
                    _CurveFitChanging -= value;
                    _changingDelegateTable["CurveFit"] = _CurveFitChanging;
                }
            }

            /// <summary>
            /// Adding the same handler twice here makes the CurveFit Changed entry list it twice.
            /// Two removals are needed to clear it.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitChanged {
                add {
                    _CurveFitChanged += value;
                    _changedDelegateTable["CurveFit"] = _CurveFitChanged;
                }
                remove {
                    _CurveFitChanged -= value;
                    _changedDelegateTable["CurveFit"] = _CurveFitChanged;
                }
            }

            /// <summary>
            /// Same two-step update, keyed by CurveFitFormula in _changingDelegateTable.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitFormulaChanging {
                add {
                    _CurveFitFormulaChanging += value;
                    _changingDelegateTable["CurveFitFormula"] = _CurveFitFormulaChanging;
                }
                remove {
                    _CurveFitFormulaChanging -= value;
                    _changingDelegateTable["CurveFitFormula"] = _CurveFitFormulaChanging;
                }
            }

            /// <summary>
            /// The last event pair follows the same scheme: combine or remove on
            /// _CurveFitFormulaChanged, then store the result under CurveFitFormula.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitFormulaChanged {
                add {
                    _CurveFitFormulaChanged += value;
                    _changedDelegateTable["CurveFitFormula"] = _CurveFitFormulaChanged;
                }
                remove {
                    _CurveFitFormulaChanged -= value;
                    _changedDelegateTable["CurveFitFormula"] = _CurveFitFormulaChanged;
                }
            }
        }
    }
}
