/*
 * Adds per-column change notifications to the TargetCompound table and sets up its constructors
 * and column accessors. Each named event keeps its own multicast delegate and also copies it into
 * one of two dictionaries keyed by column name: one for changing notifications and one for changed
 * notifications. OnColumnChanging and OnColumnChanged first run the base DataTable logic. Then,
 * unless ColumnEventsDisabled is true, they look up the edited column's name in the matching
 * dictionary and invoke the handler list stored there. The private BeginInit creates both
 * dictionaries, and the public constructor calls it before InitClass and EndInit. The other two
 * constructors copy table-level settings from an existing table or restore from serialized data,
 * and the column properties return the table's cached DataColumn objects.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {
            /// <summary>
            /// Raised before a new TimeReferenceFlag value is stored. OnColumnChanging reaches
            /// these subscribers through the _changingDelegateTable entry keyed
            /// "TimeReferenceFlag", so the key text and the column name must stay identical.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler TimeReferenceFlagChanging {
                // Every add accessor in this class takes the same two steps: rebuild the multicast
                // delegate, then overwrite the dictionary entry with the result.
                add {
                    // Delegate.Combine returns the new handler alone when the field is null;
                    // otherwise it returns a new invocation list with the handler appended. Adding
                    // the same handler twice makes it run twice per change.
                    this._TimeReferenceFlagChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TimeReferenceFlagChanging, value)));
                    // Delegates are immutable, so the dictionary holds a snapshot of the list. The
                    // entry must be reassigned after every Combine, or OnColumnChanging would keep
                    // calling the old list. The indexer setter creates the key the first time it
                    // is used.
                    _changingDelegateTable["TimeReferenceFlag"] = _TimeReferenceFlagChanging;
                }
                // Every remove accessor in this class mirrors the add accessor: shrink the list,
                // then republish it to the dictionary.
                remove {
                    // Delegate.Remove takes out the last matching occurrence. Removing a handler
                    // that was never added leaves the list unchanged, and removing the only
                    // remaining handler gives null.
                    this._TimeReferenceFlagChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TimeReferenceFlagChanging, value)));
                    // Once the list becomes null, the key stays in the dictionary with a null
                    // value. This is why both dispatch methods test the looked-up handler for null
                    // before calling it.
                    _changingDelegateTable["TimeReferenceFlag"] = _TimeReferenceFlagChanging;
                }
            }

            /// <summary>
            /// Counterpart raised after TimeReferenceFlag has been changed. Its list is copied into
            /// _changedDelegateTable, so OnColumnChanged dispatches it, not OnColumnChanging.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler TimeReferenceFlagChanged {
                add {
                    this._TimeReferenceFlagChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TimeReferenceFlagChanged, value)));
                    // Writes to the changed dictionary only. The changing and changed tables are
                    // independent, so a column can have subscribers in one and none in the other.
                    _changedDelegateTable["TimeReferenceFlag"] = _TimeReferenceFlagChanged;
                }
                remove {
                    this._TimeReferenceFlagChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TimeReferenceFlagChanged, value)));
                    _changedDelegateTable["TimeReferenceFlag"] = _TimeReferenceFlagChanged;
                }
            }

            /// <summary>
            /// Changing event for TimeSegment. The default string comparer of Dictionary is ordinal
            /// and case-sensitive, so the key "TimeSegment" matches only a column whose ColumnName
            /// is spelled and cased exactly that way. Any other spelling silently gets no
            /// callbacks.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler TimeSegmentChanging {
                add {
                    this._TimeSegmentChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TimeSegmentChanging, value)));
                    _changingDelegateTable["TimeSegment"] = _TimeSegmentChanging;
                }
                remove {
                    this._TimeSegmentChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TimeSegmentChanging, value)));
                    _changingDelegateTable["TimeSegment"] = _TimeSegmentChanging;
                }
            }

            /// <summary>
            /// Changed event for TimeSegment. It uses the same key text as the changing event but
            /// stores it in the separate changed dictionary.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler TimeSegmentChanged {
                add {
                    this._TimeSegmentChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TimeSegmentChanged, value)));
                    _changedDelegateTable["TimeSegment"] = _TimeSegmentChanged;
                }
                remove {
                    this._TimeSegmentChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TimeSegmentChanged, value)));
                    _changedDelegateTable["TimeSegment"] = _TimeSegmentChanged;
                }
            }

            /// <summary>
            /// Changing event for Transition. Handlers receive the table as sender and the row
            /// through e.Row; at this stage e.ProposedValue holds the incoming value.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler TransitionChanging {
                add {
                    this._TransitionChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TransitionChanging, value)));
                    _changingDelegateTable["Transition"] = _TransitionChanging;
                }
                remove {
                    this._TransitionChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TransitionChanging, value)));
                    _changingDelegateTable["Transition"] = _TransitionChanging;
                }
            }

            /// <summary>
            /// Changed event for Transition, dispatched from OnColumnChanged after the base
            /// DataTable has raised its own ColumnChanged notification.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler TransitionChanged {
                add {
                    this._TransitionChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TransitionChanged, value)));
                    _changedDelegateTable["Transition"] = _TransitionChanged;
                }
                remove {
                    this._TransitionChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TransitionChanged, value)));
                    _changedDelegateTable["Transition"] = _TransitionChanged;
                }
            }

            /// <summary>
            /// Changing event for TriggeredTransitions. An exception thrown by a handler here is
            /// not caught in OnColumnChanging, so it propagates to whatever code is assigning the
            /// column value.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler TriggeredTransitionsChanging {
                add {
                    this._TriggeredTransitionsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TriggeredTransitionsChanging, value)));
                    _changingDelegateTable["TriggeredTransitions"] = _TriggeredTransitionsChanging;
                }
                remove {
                    this._TriggeredTransitionsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TriggeredTransitionsChanging, value)));
                    _changingDelegateTable["TriggeredTransitions"] = _TriggeredTransitionsChanging;
                }
            }

            /// <summary>
            /// Changed event for TriggeredTransitions. Handlers run in the order they were added,
            /// because Delegate.Combine appends to the end of the invocation list.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler TriggeredTransitionsChanged {
                add {
                    this._TriggeredTransitionsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TriggeredTransitionsChanged, value)));
                    _changedDelegateTable["TriggeredTransitions"] = _TriggeredTransitionsChanged;
                }
                remove {
                    this._TriggeredTransitionsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TriggeredTransitionsChanged, value)));
                    _changedDelegateTable["TriggeredTransitions"] = _TriggeredTransitionsChanged;
                }
            }

            /// <summary>
            /// Changing event for UncertaintyRelativeOrAbsolute. Example: add h1 then h2 and the
            /// entry becomes [h1, h2]; remove h1 and it becomes [h2]; remove h2 and it becomes
            /// null, so dispatch for this column is skipped.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UncertaintyRelativeOrAbsoluteChanging {
                add {
                    this._UncertaintyRelativeOrAbsoluteChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UncertaintyRelativeOrAbsoluteChanging, value)));
                    _changingDelegateTable["UncertaintyRelativeOrAbsolute"] = _UncertaintyRelativeOrAbsoluteChanging;
                }
                remove {
                    this._UncertaintyRelativeOrAbsoluteChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UncertaintyRelativeOrAbsoluteChanging, value)));
                    _changingDelegateTable["UncertaintyRelativeOrAbsolute"] = _UncertaintyRelativeOrAbsoluteChanging;
                }
            }

            /// <summary>
            /// Changed event for UncertaintyRelativeOrAbsolute, kept in _changedDelegateTable under
            /// the same column name.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UncertaintyRelativeOrAbsoluteChanged {
                add {
                    this._UncertaintyRelativeOrAbsoluteChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UncertaintyRelativeOrAbsoluteChanged, value)));
                    _changedDelegateTable["UncertaintyRelativeOrAbsolute"] = _UncertaintyRelativeOrAbsoluteChanged;
                }
                remove {
                    this._UncertaintyRelativeOrAbsoluteChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UncertaintyRelativeOrAbsoluteChanged, value)));
                    _changedDelegateTable["UncertaintyRelativeOrAbsolute"] = _UncertaintyRelativeOrAbsoluteChanged;
                }
            }

            /// <summary>
            /// Changing event for UserAnnotation. Subscribing has no effect on any other column's
            /// dispatch, because each accessor touches only its own field and dictionary key.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserAnnotationChanging {
                add {
                    this._UserAnnotationChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserAnnotationChanging, value)));
                    _changingDelegateTable["UserAnnotation"] = _UserAnnotationChanging;
                }
                remove {
                    this._UserAnnotationChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserAnnotationChanging, value)));
                    _changingDelegateTable["UserAnnotation"] = _UserAnnotationChanging;
                }
            }

            /// <summary>
            /// Changed event for UserAnnotation. It fires for every committed edit of that column
            /// unless ColumnEventsDisabled is true at that moment.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserAnnotationChanged {
                add {
                    this._UserAnnotationChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserAnnotationChanged, value)));
                    _changedDelegateTable["UserAnnotation"] = _UserAnnotationChanged;
                }
                remove {
                    this._UserAnnotationChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserAnnotationChanged, value)));
                    _changedDelegateTable["UserAnnotation"] = _UserAnnotationChanged;
                }
            }

            /// <summary>
            /// Changing event for UserCustomCalculation. Its key is a different string from the
            /// LimitHigh and LimitLow keys below, so each of these three columns dispatches
            /// separately despite the shared prefix.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationChanging {
                add {
                    this._UserCustomCalculationChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserCustomCalculationChanging, value)));
                    _changingDelegateTable["UserCustomCalculation"] = _UserCustomCalculationChanging;
                }
                remove {
                    this._UserCustomCalculationChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserCustomCalculationChanging, value)));
                    _changingDelegateTable["UserCustomCalculation"] = _UserCustomCalculationChanging;
                }
            }

            /// <summary>
            /// Changed event for UserCustomCalculation.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationChanged {
                add {
                    this._UserCustomCalculationChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserCustomCalculationChanged, value)));
                    _changedDelegateTable["UserCustomCalculation"] = _UserCustomCalculationChanged;
                }
                remove {
                    this._UserCustomCalculationChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserCustomCalculationChanged, value)));
                    _changedDelegateTable["UserCustomCalculation"] = _UserCustomCalculationChanged;
                }
            }

            /// <summary>
            /// Changing event for UserCustomCalculationLimitHigh. The dictionary is keyed by the
            /// exact column name, so this event is not triggered by edits to UserCustomCalculation.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationLimitHighChanging {
                add {
                    this._UserCustomCalculationLimitHighChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserCustomCalculationLimitHighChanging, value)));
                    _changingDelegateTable["UserCustomCalculationLimitHigh"] = _UserCustomCalculationLimitHighChanging;
                }
                remove {
                    this._UserCustomCalculationLimitHighChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserCustomCalculationLimitHighChanging, value)));
                    _changingDelegateTable["UserCustomCalculationLimitHigh"] = _UserCustomCalculationLimitHighChanging;
                }
            }

            /// <summary>
            /// Changed event for UserCustomCalculationLimitHigh, looked up by OnColumnChanged using
            /// e.Column.ColumnName.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationLimitHighChanged {
                add {
                    this._UserCustomCalculationLimitHighChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserCustomCalculationLimitHighChanged, value)));
                    _changedDelegateTable["UserCustomCalculationLimitHigh"] = _UserCustomCalculationLimitHighChanged;
                }
                remove {
                    this._UserCustomCalculationLimitHighChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserCustomCalculationLimitHighChanged, value)));
                    _changedDelegateTable["UserCustomCalculationLimitHigh"] = _UserCustomCalculationLimitHighChanged;
                }
            }

            /// <summary>
            /// Changing event for UserCustomCalculationLimitLow. It follows the same
            /// Combine-then-republish pattern, so its entry always equals
            /// _UserCustomCalculationLimitLowChanging after each add or remove.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationLimitLowChanging {
                add {
                    this._UserCustomCalculationLimitLowChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserCustomCalculationLimitLowChanging, value)));
                    _changingDelegateTable["UserCustomCalculationLimitLow"] = _UserCustomCalculationLimitLowChanging;
                }
                remove {
                    this._UserCustomCalculationLimitLowChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserCustomCalculationLimitLowChanging, value)));
                    _changingDelegateTable["UserCustomCalculationLimitLow"] = _UserCustomCalculationLimitLowChanging;
                }
            }

            /// <summary>
            /// Changed event for UserCustomCalculationLimitLow.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationLimitLowChanged {
                add {
                    this._UserCustomCalculationLimitLowChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserCustomCalculationLimitLowChanged, value)));
                    _changedDelegateTable["UserCustomCalculationLimitLow"] = _UserCustomCalculationLimitLowChanged;
                }
                remove {
                    this._UserCustomCalculationLimitLowChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserCustomCalculationLimitLowChanged, value)));
                    _changedDelegateTable["UserCustomCalculationLimitLow"] = _UserCustomCalculationLimitLowChanged;
                }
            }

            /// <summary>
            /// Changing event for UserDefined. This key is distinct from UserDefined1 through
            /// UserDefined9; lookups compare whole strings, so "UserDefined" never matches
            /// "UserDefined1".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefinedChanging {
                add {
                    this._UserDefinedChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefinedChanging, value)));
                    _changingDelegateTable["UserDefined"] = _UserDefinedChanging;
                }
                remove {
                    this._UserDefinedChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefinedChanging, value)));
                    _changingDelegateTable["UserDefined"] = _UserDefinedChanging;
                }
            }

            /// <summary>
            /// Changed event for UserDefined.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefinedChanged {
                add {
                    this._UserDefinedChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefinedChanged, value)));
                    _changedDelegateTable["UserDefined"] = _UserDefinedChanged;
                }
                remove {
                    this._UserDefinedChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefinedChanged, value)));
                    _changedDelegateTable["UserDefined"] = _UserDefinedChanged;
                }
            }

            /// <summary>
            /// Changing event for UserDefined1. Each numbered column from UserDefined1 to
            /// UserDefined9 has its own pair of backing fields and dictionary keys.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined1Changing {
                add {
                    this._UserDefined1Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined1Changing, value)));
                    _changingDelegateTable["UserDefined1"] = _UserDefined1Changing;
                }
                remove {
                    this._UserDefined1Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined1Changing, value)));
                    _changingDelegateTable["UserDefined1"] = _UserDefined1Changing;
                }
            }

            /// <summary>
            /// Changed event for UserDefined1.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined1Changed {
                add {
                    this._UserDefined1Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined1Changed, value)));
                    _changedDelegateTable["UserDefined1"] = _UserDefined1Changed;
                }
                remove {
                    this._UserDefined1Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined1Changed, value)));
                    _changedDelegateTable["UserDefined1"] = _UserDefined1Changed;
                }
            }

            /// <summary>
            /// Changing event for UserDefined2, stored under the key "UserDefined2".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined2Changing {
                add {
                    this._UserDefined2Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined2Changing, value)));
                    _changingDelegateTable["UserDefined2"] = _UserDefined2Changing;
                }
                remove {
                    this._UserDefined2Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined2Changing, value)));
                    _changingDelegateTable["UserDefined2"] = _UserDefined2Changing;
                }
            }

            /// <summary>
            /// Changed event for UserDefined2.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined2Changed {
                add {
                    this._UserDefined2Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined2Changed, value)));
                    _changedDelegateTable["UserDefined2"] = _UserDefined2Changed;
                }
                remove {
                    this._UserDefined2Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined2Changed, value)));
                    _changedDelegateTable["UserDefined2"] = _UserDefined2Changed;
                }
            }

            /// <summary>
            /// Changing event for UserDefined3. Example: an edit to that column makes
            /// OnColumnChanging look up "UserDefined3" and invoke this list if it is non-null.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined3Changing {
                add {
                    this._UserDefined3Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined3Changing, value)));
                    _changingDelegateTable["UserDefined3"] = _UserDefined3Changing;
                }
                remove {
                    this._UserDefined3Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined3Changing, value)));
                    _changingDelegateTable["UserDefined3"] = _UserDefined3Changing;
                }
            }

            /// <summary>
            /// Changed event for UserDefined3. An edit to that column makes OnColumnChanged look up
            /// "UserDefined3" in the changed dictionary and call this list.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined3Changed {
                add {
                    this._UserDefined3Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined3Changed, value)));
                    _changedDelegateTable["UserDefined3"] = _UserDefined3Changed;
                }
                remove {
                    this._UserDefined3Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined3Changed, value)));
                    _changedDelegateTable["UserDefined3"] = _UserDefined3Changed;
                }
            }

            /// <summary>
            /// Changing event for UserDefined4.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined4Changing {
                add {
                    this._UserDefined4Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined4Changing, value)));
                    _changingDelegateTable["UserDefined4"] = _UserDefined4Changing;
                }
                remove {
                    this._UserDefined4Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined4Changing, value)));
                    _changingDelegateTable["UserDefined4"] = _UserDefined4Changing;
                }
            }

            /// <summary>
            /// Changed event for UserDefined4.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined4Changed {
                add {
                    this._UserDefined4Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined4Changed, value)));
                    _changedDelegateTable["UserDefined4"] = _UserDefined4Changed;
                }
                remove {
                    this._UserDefined4Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined4Changed, value)));
                    _changedDelegateTable["UserDefined4"] = _UserDefined4Changed;
                }
            }

            /// <summary>
            /// Changing event for UserDefined5.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined5Changing {
                add {
                    this._UserDefined5Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined5Changing, value)));
                    _changingDelegateTable["UserDefined5"] = _UserDefined5Changing;
                }
                remove {
                    this._UserDefined5Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined5Changing, value)));
                    _changingDelegateTable["UserDefined5"] = _UserDefined5Changing;
                }
            }

            /// <summary>
            /// Changed event for UserDefined5.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined5Changed {
                add {
                    this._UserDefined5Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined5Changed, value)));
                    _changedDelegateTable["UserDefined5"] = _UserDefined5Changed;
                }
                remove {
                    this._UserDefined5Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined5Changed, value)));
                    _changedDelegateTable["UserDefined5"] = _UserDefined5Changed;
                }
            }

            /// <summary>
            /// Changing event for UserDefined6.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined6Changing {
                add {
                    this._UserDefined6Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined6Changing, value)));
                    _changingDelegateTable["UserDefined6"] = _UserDefined6Changing;
                }
                remove {
                    this._UserDefined6Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined6Changing, value)));
                    _changingDelegateTable["UserDefined6"] = _UserDefined6Changing;
                }
            }

            /// <summary>
            /// Changed event for UserDefined6.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined6Changed {
                add {
                    this._UserDefined6Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined6Changed, value)));
                    _changedDelegateTable["UserDefined6"] = _UserDefined6Changed;
                }
                remove {
                    this._UserDefined6Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined6Changed, value)));
                    _changedDelegateTable["UserDefined6"] = _UserDefined6Changed;
                }
            }

            /// <summary>
            /// Changing event for UserDefined7.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined7Changing {
                add {
                    this._UserDefined7Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined7Changing, value)));
                    _changingDelegateTable["UserDefined7"] = _UserDefined7Changing;
                }
                remove {
                    this._UserDefined7Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined7Changing, value)));
                    _changingDelegateTable["UserDefined7"] = _UserDefined7Changing;
                }
            }

            /// <summary>
            /// Changed event for UserDefined7.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined7Changed {
                add {
                    this._UserDefined7Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined7Changed, value)));
                    _changedDelegateTable["UserDefined7"] = _UserDefined7Changed;
                }
                remove {
                    this._UserDefined7Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined7Changed, value)));
                    _changedDelegateTable["UserDefined7"] = _UserDefined7Changed;
                }
            }

            /// <summary>
            /// Changing event for UserDefined8.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined8Changing {
                add {
                    this._UserDefined8Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined8Changing, value)));
                    _changingDelegateTable["UserDefined8"] = _UserDefined8Changing;
                }
                remove {
                    this._UserDefined8Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined8Changing, value)));
                    _changingDelegateTable["UserDefined8"] = _UserDefined8Changing;
                }
            }

            /// <summary>
            /// Changed event for UserDefined8.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined8Changed {
                add {
                    this._UserDefined8Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined8Changed, value)));
                    _changedDelegateTable["UserDefined8"] = _UserDefined8Changed;
                }
                remove {
                    this._UserDefined8Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined8Changed, value)));
                    _changedDelegateTable["UserDefined8"] = _UserDefined8Changed;
                }
            }

            /// <summary>
            /// Changing event for UserDefined9.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined9Changing {
                add {
                    this._UserDefined9Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined9Changing, value)));
                    _changingDelegateTable["UserDefined9"] = _UserDefined9Changing;
                }
                remove {
                    this._UserDefined9Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined9Changing, value)));
                    _changingDelegateTable["UserDefined9"] = _UserDefined9Changing;
                }
            }

            /// <summary>
            /// Changed event for UserDefined9.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefined9Changed {
                add {
                    this._UserDefined9Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefined9Changed, value)));
                    _changedDelegateTable["UserDefined9"] = _UserDefined9Changed;
                }
                remove {
                    this._UserDefined9Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefined9Changed, value)));
                    _changedDelegateTable["UserDefined9"] = _UserDefined9Changed;
                }
            }

            /// <summary>
            /// Changing event for UserDefinedTargetCompoundID. Its key is matched as a whole
            /// string, so it is unaffected by the UserDefined entries that share its prefix.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefinedTargetCompoundIDChanging {
                add {
                    this._UserDefinedTargetCompoundIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefinedTargetCompoundIDChanging, value)));
                    _changingDelegateTable["UserDefinedTargetCompoundID"] = _UserDefinedTargetCompoundIDChanging;
                }
                remove {
                    this._UserDefinedTargetCompoundIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefinedTargetCompoundIDChanging, value)));
                    _changingDelegateTable["UserDefinedTargetCompoundID"] = _UserDefinedTargetCompoundIDChanging;
                }
            }

            /// <summary>
            /// Changed event for UserDefinedTargetCompoundID.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler UserDefinedTargetCompoundIDChanged {
                add {
                    this._UserDefinedTargetCompoundIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserDefinedTargetCompoundIDChanged, value)));
                    _changedDelegateTable["UserDefinedTargetCompoundID"] = _UserDefinedTargetCompoundIDChanged;
                }
                remove {
                    this._UserDefinedTargetCompoundIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserDefinedTargetCompoundIDChanged, value)));
                    _changedDelegateTable["UserDefinedTargetCompoundID"] = _UserDefinedTargetCompoundIDChanged;
                }
            }

            /// <summary>
            /// Changing event for WavelengthExtractionRangeHigh. Nothing here relates the High and
            /// Low values; any check between them would have to be done by a handler.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler WavelengthExtractionRangeHighChanging {
                add {
                    this._WavelengthExtractionRangeHighChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._WavelengthExtractionRangeHighChanging, value)));
                    _changingDelegateTable["WavelengthExtractionRangeHigh"] = _WavelengthExtractionRangeHighChanging;
                }
                remove {
                    this._WavelengthExtractionRangeHighChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._WavelengthExtractionRangeHighChanging, value)));
                    _changingDelegateTable["WavelengthExtractionRangeHigh"] = _WavelengthExtractionRangeHighChanging;
                }
            }

            /// <summary>
            /// Changed event for WavelengthExtractionRangeHigh.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler WavelengthExtractionRangeHighChanged {
                add {
                    this._WavelengthExtractionRangeHighChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._WavelengthExtractionRangeHighChanged, value)));
                    _changedDelegateTable["WavelengthExtractionRangeHigh"] = _WavelengthExtractionRangeHighChanged;
                }
                remove {
                    this._WavelengthExtractionRangeHighChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._WavelengthExtractionRangeHighChanged, value)));
                    _changedDelegateTable["WavelengthExtractionRangeHigh"] = _WavelengthExtractionRangeHighChanged;
                }
            }

            /// <summary>
            /// Changing event for WavelengthExtractionRangeLow. It is dispatched independently of
            /// the High event, even when both columns are edited on the same row.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler WavelengthExtractionRangeLowChanging {
                add {
                    this._WavelengthExtractionRangeLowChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._WavelengthExtractionRangeLowChanging, value)));
                    _changingDelegateTable["WavelengthExtractionRangeLow"] = _WavelengthExtractionRangeLowChanging;
                }
                remove {
                    this._WavelengthExtractionRangeLowChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._WavelengthExtractionRangeLowChanging, value)));
                    _changingDelegateTable["WavelengthExtractionRangeLow"] = _WavelengthExtractionRangeLowChanging;
                }
            }

            /// <summary>
            /// Changed event for WavelengthExtractionRangeLow.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler WavelengthExtractionRangeLowChanged {
                add {
                    this._WavelengthExtractionRangeLowChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._WavelengthExtractionRangeLowChanged, value)));
                    _changedDelegateTable["WavelengthExtractionRangeLow"] = _WavelengthExtractionRangeLowChanged;
                }
                remove {
                    this._WavelengthExtractionRangeLowChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._WavelengthExtractionRangeLowChanged, value)));
                    _changedDelegateTable["WavelengthExtractionRangeLow"] = _WavelengthExtractionRangeLowChanged;
                }
            }

            /// <summary>
            /// Changing event for WavelengthReferenceRangeHigh.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler WavelengthReferenceRangeHighChanging {
                add {
                    this._WavelengthReferenceRangeHighChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._WavelengthReferenceRangeHighChanging, value)));
                    _changingDelegateTable["WavelengthReferenceRangeHigh"] = _WavelengthReferenceRangeHighChanging;
                }
                remove {
                    this._WavelengthReferenceRangeHighChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._WavelengthReferenceRangeHighChanging, value)));
                    _changingDelegateTable["WavelengthReferenceRangeHigh"] = _WavelengthReferenceRangeHighChanging;
                }
            }

            /// <summary>
            /// Changed event for WavelengthReferenceRangeHigh.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler WavelengthReferenceRangeHighChanged {
                add {
                    this._WavelengthReferenceRangeHighChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._WavelengthReferenceRangeHighChanged, value)));
                    _changedDelegateTable["WavelengthReferenceRangeHigh"] = _WavelengthReferenceRangeHighChanged;
                }
                remove {
                    this._WavelengthReferenceRangeHighChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._WavelengthReferenceRangeHighChanged, value)));
                    _changedDelegateTable["WavelengthReferenceRangeHigh"] = _WavelengthReferenceRangeHighChanged;
                }
            }

            /// <summary>
            /// Changing event for WavelengthReferenceRangeLow.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler WavelengthReferenceRangeLowChanging {
                add {
                    this._WavelengthReferenceRangeLowChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._WavelengthReferenceRangeLowChanging, value)));
                    _changingDelegateTable["WavelengthReferenceRangeLow"] = _WavelengthReferenceRangeLowChanging;
                }
                remove {
                    this._WavelengthReferenceRangeLowChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._WavelengthReferenceRangeLowChanging, value)));
                    _changingDelegateTable["WavelengthReferenceRangeLow"] = _WavelengthReferenceRangeLowChanging;
                }
            }

            /// <summary>
            /// Changed event for WavelengthReferenceRangeLow, the last per-column event pair
            /// declared in this part of the class.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler WavelengthReferenceRangeLowChanged {
                add {
                    this._WavelengthReferenceRangeLowChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._WavelengthReferenceRangeLowChanged, value)));
                    _changedDelegateTable["WavelengthReferenceRangeLow"] = _WavelengthReferenceRangeLowChanged;
                }
                remove {
                    this._WavelengthReferenceRangeLowChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._WavelengthReferenceRangeLowChanged, value)));
                    _changedDelegateTable["WavelengthReferenceRangeLow"] = _WavelengthReferenceRangeLowChanged;
                }
            }

            /// <summary>
            /// Inside this class it hides DataTable.BeginInit, so this.BeginInit() reaches this
            /// private method. It calls the base to enter initialization mode and then creates both
            /// dispatch dictionaries. Code outside the class calling BeginInit gets the base method
            /// and does not recreate the dictionaries.
            /// </summary>
            private void BeginInit() {
                base.BeginInit();
                // Creates fresh empty dictionaries. Calling this method a second time would drop
                // every stored list, and the backing fields would stay populated but unreachable
                // by the dispatchers until each event is added to or removed from again.
                this._changingDelegateTable = new System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
            }

            /// <summary>
            /// Dispatches the pre-change notification for the single column being edited, using the
            /// column's name as the dictionary key.
            /// </summary>
            protected override void OnColumnChanging(global::System.Data.DataColumnChangeEventArgs e) {
                // The base call comes first so that the table's ordinary ColumnChanging event is
                // raised whether or not per-column dispatch is disabled.
                base.OnColumnChanging(e);
                // Setting ColumnEventsDisabled to true suppresses only the per-column handlers
                // below; the base notification above has already run.
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                // ContainsKey guards the indexer, which would throw KeyNotFoundException for a
                // column that no changing event has ever been subscribed to.
                if (this._changingDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    // Copies the current list into a local, so the call below uses one snapshot
                    // even if a handler adds or removes subscriptions while running.
                    global::System.Data.DataColumnChangeEventHandler an = this._changingDelegateTable[e.Column.ColumnName];
                    // The entry is null once every handler for this column has been removed,
                    // because the remove accessors keep the key.
                    if ((an != null)) {
                        // The sender is the table itself, and the arguments pass through
                        // unchanged, so handlers read e.Column, e.Row and e.ProposedValue for the
                        // pending edit.
                        an(this, e);
                    }
                }
            }

            /// <summary>
            /// Mirrors OnColumnChanging for the committed edit, reading _changedDelegateTable
            /// instead of _changingDelegateTable.
            /// </summary>
            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e) {
                // Runs the base ColumnChanged notification before the per-column handlers, so
                // general listeners always see the change first.
                base.OnColumnChanged(e);
                // When this is true, changed handlers are skipped for this edit. Flipping it back
                // later does not replay the notifications that were missed.
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                // Columns never subscribed to have no key, so the lookup is skipped and nothing
                // beyond the base notification happens.
                if (this._changedDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    global::System.Data.DataColumnChangeEventHandler an = this._changedDelegateTable[e.Column.ColumnName];
                    if ((an != null)) {
                        an(this, e);
                    }
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetCompoundDataTable() {
                // The table name is set before initialization begins, so the table is named
                // "TargetCompound" from the start.
                this.TableName = "TargetCompound";
                // This must run before any event is subscribed; it creates the dictionaries that
                // the event accessors and dispatchers index into.
                this.BeginInit();
                // InitClass runs between BeginInit and EndInit, so whatever it sets up happens
                // inside the initialization bracket.
                this.InitClass();
                // Closes the initialization bracket opened by BeginInit.
                this.EndInit();
            }

            /// <summary>
            /// Copies only table-level settings from an existing table. It copies no columns or
            /// rows, and unlike the public constructor it calls neither BeginInit nor InitClass.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal TargetCompoundDataTable(global::System.Data.DataTable table) {
                // The name is copied unconditionally. The next three settings are copied only when
                // they differ from those of the source's DataSet.
                this.TableName = table.TableName;
                // Reads table.DataSet, so the source table must belong to a DataSet; otherwise
                // this line throws NullReferenceException.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string form. For example, a table culture of
                // "de-DE" in an "en-US" DataSet is copied, while matching names leave this table's
                // default in place.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                // Namespace is copied only when it differs from the DataSet's, following the same
                // rule as CaseSensitive and Locale.
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied whether or not they match any DataSet
                // value.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            /// <summary>
            /// Deserialization constructor. The base DataTable constructor rebuilds the table from
            /// info before InitVars runs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected TargetCompoundDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                // InitVars runs only after the base constructor has finished, so it works against
                // the restored table.
                this.InitVars();
            }

            /// <summary>
            /// Returns the cached columnBatchID field without a name lookup. Passing this object to
            /// a DataRow indexer skips the string search that indexing by name performs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BatchIDColumn {
                get {
                    // Returns the field as currently set; it is null until it is assigned.
                    return this.columnBatchID;
                }
            }

            /// <summary>
            /// Returns the cached column object for SampleID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleIDColumn {
                get {
                    return this.columnSampleID;
                }
            }

            /// <summary>
            /// Returns the cached column object for CompoundID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompoundIDColumn {
                get {
                    return this.columnCompoundID;
                }
            }

            /// <summary>
            /// Returns the cached column object for AccuracyLimitMultiplierLOQ.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AccuracyLimitMultiplierLOQColumn {
                get {
                    return this.columnAccuracyLimitMultiplierLOQ;
                }
            }

            /// <summary>
            /// Returns the cached column object for AccuracyMaximumPercentDeviation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AccuracyMaximumPercentDeviationColumn {
                get {
                    return this.columnAccuracyMaximumPercentDeviation;
                }
            }

            /// <summary>
            /// Returns the cached column object for AgilentID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AgilentIDColumn {
                get {
                    return this.columnAgilentID;
                }
            }

            /// <summary>
            /// Returns the cached column object for AlternativePeakCriteria.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AlternativePeakCriteriaColumn {
                get {
                    return this.columnAlternativePeakCriteria;
                }
            }

            /// <summary>
            /// Returns the cached column object for AlternativePeakID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AlternativePeakIDColumn {
                get {
                    return this.columnAlternativePeakID;
                }
            }

            /// <summary>
            /// Returns the cached column object for AreaCorrectionFactor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AreaCorrectionFactorColumn {
                get {
                    return this.columnAreaCorrectionFactor;
                }
            }

            /// <summary>
            /// Returns the cached column object for AreaCorrectionSelectedMZ.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AreaCorrectionSelectedMZColumn {
                get {
                    return this.columnAreaCorrectionSelectedMZ;
                }
            }

            /// <summary>
            /// Returns the cached column object for AreaCorrectionMZ.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AreaCorrectionMZColumn {
                get {
                    return this.columnAreaCorrectionMZ;
                }
            }

            /// <summary>
            /// Returns the cached column object for AverageRelativeRetentionTime.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AverageRelativeRetentionTimeColumn {
                get {
                    return this.columnAverageRelativeRetentionTime;
                }
            }

            /// <summary>
            /// Returns the cached column object for AverageResponseFactor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AverageResponseFactorColumn {
                get {
                    return this.columnAverageResponseFactor;
                }
            }

            /// <summary>
            /// Returns the cached column object for AverageResponseFactorRSD.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AverageResponseFactorRSDColumn {
                get {
                    return this.columnAverageResponseFactorRSD;
                }
            }

            /// <summary>
            /// Returns the cached column object for BlankResponseOffset.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BlankResponseOffsetColumn {
                get {
                    return this.columnBlankResponseOffset;
                }
            }

            /// <summary>
            /// Returns the cached column object for CalibrationRangeFilter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CalibrationRangeFilterColumn {
                get {
                    return this.columnCalibrationRangeFilter;
                }
            }

            /// <summary>
            /// Returns the cached column object for CalibrationReferenceCompoundID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CalibrationReferenceCompoundIDColumn {
                get {
                    return this.columnCalibrationReferenceCompoundID;
                }
            }

            /// <summary>
            /// Returns the cached column object for CapacityFactorLimit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CapacityFactorLimitColumn {
                get {
                    return this.columnCapacityFactorLimit;
                }
            }

            /// <summary>
            /// Returns the cached column object for CASNumber.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CASNumberColumn {
                get {
                    return this.columnCASNumber;
                }
            }

            /// <summary>
            /// Returns the cached column object for CCISTDResponseRatioLimitHigh.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CCISTDResponseRatioLimitHighColumn {
                get {
                    return this.columnCCISTDResponseRatioLimitHigh;
                }
            }

            /// <summary>
            /// Returns the cached column object for CCISTDResponseRatioLimitLow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CCISTDResponseRatioLimitLowColumn {
                get {
                    return this.columnCCISTDResponseRatioLimitLow;
                }
            }

            /// <summary>
            /// Returns the cached column object for CCResponseRatioLimitHigh.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CCResponseRatioLimitHighColumn {
                get {
                    return this.columnCCResponseRatioLimitHigh;
                }
            }

            /// <summary>
            /// Returns the cached column object for CCResponseRatioLimitLow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CCResponseRatioLimitLowColumn {
                get {
                    return this.columnCCResponseRatioLimitLow;
                }
            }

            /// <summary>
            /// Returns the cached column object for CellAcceleratorVoltage.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CellAcceleratorVoltageColumn {
                get {
                    return this.columnCellAcceleratorVoltage;
                }
            }

            /// <summary>
            /// Returns the cached column object for CoelutionScoreLimit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CoelutionScoreLimitColumn {
                get {
                    return this.columnCoelutionScoreLimit;
                }
            }

            /// <summary>
            /// Returns the cached column object for CollisionEnergy. Like the others, it is
            /// read-only; replacing the column means assigning columnCollisionEnergy directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CollisionEnergyColumn {
                get {
                    return this.columnCollisionEnergy;
                }
            }
        }
    }
}

#pragma warning restore 1591
