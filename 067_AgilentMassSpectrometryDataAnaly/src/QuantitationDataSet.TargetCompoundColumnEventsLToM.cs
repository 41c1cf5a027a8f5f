/*
 * Gives the target-compound table explicit add and remove accessors for per-column Changing and
 * Changed events, for a run of columns from LeftRetentionTimeDelta to
 * MinimumAverageResponseFactor. Each accessor folds the handler into a private multicast field
 * with Delegate.Combine or Delegate.Remove. It then copies the resulting delegate into one of two
 * shared lookup tables keyed by column name: _changingDelegateTable for Changing events,
 * _changedDelegateTable for Changed events. After each subscribe or unsubscribe through these
 * accessors, the table entry for that column holds the same delegate as the field. The field must
 * be updated before the table is written, because the table takes the field's new value.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet
    {

        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow>
        {
            /// <summary>
            /// Subscribers attach through the explicit accessors below rather than a field-like
            /// event, so every change to the handler list is mirrored into _changingDelegateTable
            /// under the key "LeftRetentionTimeDelta". Code that looks a handler up by column name
            /// therefore finds the same delegate as the backing field.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LeftRetentionTimeDeltaChanging
            {
                // Runs on +=. Delegate.Combine appends value after any handlers already present,
                // so the combined delegate calls them in the order they were added. If the field
                // is still null, Combine returns value itself; if value is null, the field comes
                // back unchanged.
                add
                {
                    // The cast is needed because Delegate.Combine is typed to return the base
                    // Delegate class; both operands are DataColumnChangeEventHandler, so the
                    // result has that runtime type and the cast succeeds.
                    this._LeftRetentionTimeDeltaChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LeftRetentionTimeDeltaChanging, value));
                    // Written after the field so the table receives the new combined delegate;
                    // swapping these two statements would store the list from before this handler
                    // was added. Delegates are immutable, so the entry is a snapshot that only
                    // changes when an accessor writes it again.
                    this._changingDelegateTable["LeftRetentionTimeDelta"] = _LeftRetentionTimeDeltaChanging;
                }
                // Runs on -=. Delegate.Remove takes out the last occurrence of value's invocation
                // list; a handler that was never added leaves the list as it was, and removing the
                // only remaining handler yields null.
                remove
                {
                    // Example: after subscribing h1, h2 and then h1 again, the list is h1, h2, h1;
                    // one removal of h1 leaves h1, h2, because only the final occurrence is taken
                    // out.
                    this._LeftRetentionTimeDeltaChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LeftRetentionTimeDeltaChanging, value));
                    // The entry is rewritten even when Remove returned null, so once the last
                    // handler leaves, the key maps to null rather than to a delegate that still
                    // holds the removed handler.
                    this._changingDelegateTable["LeftRetentionTimeDelta"] = _LeftRetentionTimeDeltaChanging;
                }
            }
            /// <summary>
            /// Counterpart of LeftRetentionTimeDeltaChanging that writes into _changedDelegateTable
            /// instead. The two tables keep Changing and Changed subscribers for the same column
            /// apart even though both use the key "LeftRetentionTimeDelta".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LeftRetentionTimeDeltaChanged
            {
                add
                {
                    // Trace: with no prior subscribers the field is null, so adding h1 stores h1
                    // itself; adding h2 then stores a new two-entry delegate h1+h2, and the table
                    // entry follows at each step.
                    this._LeftRetentionTimeDeltaChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LeftRetentionTimeDeltaChanged, value));
                    // The key is a string literal kept separately from the field name. Renaming
                    // the column means changing this literal and the matching one in the remove
                    // accessor together, or add and remove would write under different keys.
                    this._changedDelegateTable["LeftRetentionTimeDelta"] = _LeftRetentionTimeDeltaChanged;
                }
                remove
                {
                    // Removing a handler that was added once, a second time, does nothing: the
                    // second Remove finds no match and returns the field unchanged, and the table
                    // is rewritten with that same value.
                    this._LeftRetentionTimeDeltaChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LeftRetentionTimeDeltaChanged, value));
                    // Mirrors the field after removal so the entry and the field cannot drift
                    // apart.
                    this._changedDelegateTable["LeftRetentionTimeDelta"] = _LeftRetentionTimeDeltaChanged;
                }
            }
            /// <summary>
            /// Same add/remove pattern for the "LibraryMatchScore" column, feeding the Changing
            /// table. Each column has its own backing field, so handlers added here never appear in
            /// another column's list.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LibraryMatchScoreChanging
            {
                add
                {
                    // Combine builds a new delegate rather than changing the old one, so any
                    // reference to the previous list held elsewhere, including the old table
                    // entry, keeps the old handlers until the entry is replaced on the next line.
                    this._LibraryMatchScoreChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LibraryMatchScoreChanging, value));
                    // The key must match the column name exactly as the table reads it; the
                    // dictionary lookup is by string, so a spelling difference would leave the
                    // handlers under a key no one asks for.
                    this._changingDelegateTable["LibraryMatchScore"] = _LibraryMatchScoreChanging;
                }
                remove
                {
                    // If value is a multicast delegate such as h1+h2, Remove takes out that exact
                    // contiguous run only; a list h1, h3, h2 would be left unchanged because h1+h2
                    // does not appear there in sequence.
                    this._LibraryMatchScoreChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LibraryMatchScoreChanging, value));
                    // Stored even when nothing matched, which costs only a rewrite of the same
                    // reference.
                    this._changingDelegateTable["LibraryMatchScore"] = _LibraryMatchScoreChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'LibraryMatchScore' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LibraryMatchScoreChanged
            {
                // Adds to the Changed list for "LibraryMatchScore"; the Changing list for the same
                // column is a separate field and is not affected.
                add
                {
                    // A handler added twice appears twice in the invocation list and would be
                    // called twice per invocation; nothing here filters duplicates.
                    this._LibraryMatchScoreChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LibraryMatchScoreChanged, value));
                    // Keeps _changedDelegateTable in step with the field; the two statements form
                    // one update and should stay together and in this order.
                    this._changedDelegateTable["LibraryMatchScore"] = _LibraryMatchScoreChanged;
                }
                remove
                {
                    // Unsubscribing with a null value leaves the field as it was, since
                    // Delegate.Remove returns the source when there is nothing to remove.
                    this._LibraryMatchScoreChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LibraryMatchScoreChanged, value));
                    // Rewrites the Changed entry for "LibraryMatchScore" with the post-removal
                    // delegate, which is null once the list is empty.
                    this._changedDelegateTable["LibraryMatchScore"] = _LibraryMatchScoreChanged;
                }
            }
            /// <summary>
            /// Changing event for the "LibraryMatchScoreMinimum" column, separate from the
            /// LibraryMatchScore events above even though the names share a prefix; each has its
            /// own field and its own table key.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LibraryMatchScoreMinimumChanging
            {
                add
                {
                    // += lands here. The new delegate is assigned to the field first so the next
                    // statement copies the updated list into the table.
                    this._LibraryMatchScoreMinimumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LibraryMatchScoreMinimumChanging, value));
                    // Uses the indexer, so the first subscription creates the entry and later ones
                    // overwrite it with the longer list.
                    this._changingDelegateTable["LibraryMatchScoreMinimum"] = _LibraryMatchScoreMinimumChanging;
                }
                remove
                {
                    // Removal reverses one earlier add: with list h1, h2, removing h2 leaves h1
                    // alone, and the table entry becomes that single-handler delegate.
                    this._LibraryMatchScoreMinimumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LibraryMatchScoreMinimumChanging, value));
                    // Without this write the Changing table would still hold the delegate that
                    // includes the handler just removed.
                    this._changingDelegateTable["LibraryMatchScoreMinimum"] = _LibraryMatchScoreMinimumChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'LibraryMatchScoreMinimum' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LibraryMatchScoreMinimumChanged
            {
                // Add accessor for the Changed list of "LibraryMatchScoreMinimum".
                add
                {
                    // Combine(field, value) keeps existing handlers first; a handler added later
                    // runs after the ones before it when the delegate is invoked.
                    this._LibraryMatchScoreMinimumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LibraryMatchScoreMinimumChanged, value));
                    // Copies the updated delegate into the Changed table under its column key.
                    this._changedDelegateTable["LibraryMatchScoreMinimum"] = _LibraryMatchScoreMinimumChanged;
                }
                remove
                {
                    // When Remove empties the list it returns null, which becomes the field's
                    // value as well as the table's.
                    this._LibraryMatchScoreMinimumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LibraryMatchScoreMinimumChanged, value));
                    // The null written here leaves the key present in the table with no handler
                    // attached.
                    this._changedDelegateTable["LibraryMatchScoreMinimum"] = _LibraryMatchScoreMinimumChanged;
                }
            }
            /// <summary>
            /// Changing event for the "LibraryRetentionIndex" column, built the same way as the
            /// events above: a private field plus a mirrored entry in _changingDelegateTable.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LibraryRetentionIndexChanging
            {
                add
                {
                    // If the field already holds h1 and value is h1, the result is h1+h1; the same
                    // handler then runs twice until one copy is removed.
                    this._LibraryRetentionIndexChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LibraryRetentionIndexChanging, value));
                    // The indexer write replaces the previous entry for "LibraryRetentionIndex"
                    // with the combined delegate from the line above.
                    this._changingDelegateTable["LibraryRetentionIndex"] = _LibraryRetentionIndexChanging;
                }
                remove
                {
                    // Remove matches by delegate equality, so a handler built from the same method
                    // and target as the one added counts as the same handler even if it is a
                    // different delegate instance.
                    this._LibraryRetentionIndexChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LibraryRetentionIndexChanging, value));
                    // Keeps the Changing table in step after unsubscription.
                    this._changingDelegateTable["LibraryRetentionIndex"] = _LibraryRetentionIndexChanging;
                }
            }
            /// <summary>
            /// Changed event for "LibraryRetentionIndex"; its handlers are stored in
            /// _changedDelegateTable, not in the Changing table used by the event just above.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LibraryRetentionIndexChanged
            {
                add
                {
                    // The first += on an empty field returns value itself, so no wrapper delegate
                    // is created for a single subscriber.
                    this._LibraryRetentionIndexChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LibraryRetentionIndexChanged, value));
                    // Mirrors the new list under the column key in the Changed table.
                    this._changedDelegateTable["LibraryRetentionIndex"] = _LibraryRetentionIndexChanged;
                }
                remove
                {
                    // Only the last matching occurrence goes; earlier duplicates of the same
                    // handler stay subscribed.
                    this._LibraryRetentionIndexChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LibraryRetentionIndexChanged, value));
                    // Rewriting the entry after removal is what stops a detached handler from
                    // still being reachable through the table.
                    this._changedDelegateTable["LibraryRetentionIndex"] = _LibraryRetentionIndexChanged;
                }
            }
            /// <summary>
            /// Changing event for the "LibraryRetentionTime" column; the same add/remove pattern,
            /// keyed by the column name in _changingDelegateTable.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LibraryRetentionTimeChanging
            {
                add
                {
                    // The cast back to DataColumnChangeEventHandler lets the typed field hold the
                    // result of the untyped Combine call.
                    this._LibraryRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LibraryRetentionTimeChanging, value));
                    // Must follow the field assignment: it reads the field, so placing it first
                    // would copy the old list.
                    this._changingDelegateTable["LibraryRetentionTime"] = _LibraryRetentionTimeChanging;
                }
                remove
                {
                    // With the list h1, h2, h3, removing h2 yields h1, h3; order among the
                    // remaining handlers is preserved.
                    this._LibraryRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LibraryRetentionTimeChanging, value));
                    // Copies the shortened list into the Changing table.
                    this._changingDelegateTable["LibraryRetentionTime"] = _LibraryRetentionTimeChanging;
                }
            }
            /// <summary>
            /// Changed event for "LibraryRetentionTime", paired with the Changing event above
            /// through the same key in the other table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LibraryRetentionTimeChanged
            {
                add
                {
                    // Appends value to the Changed list for this column.
                    this._LibraryRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LibraryRetentionTimeChanged, value));
                    // Entry updated under "LibraryRetentionTime"; both this accessor and remove
                    // must use the same literal.
                    this._changedDelegateTable["LibraryRetentionTime"] = _LibraryRetentionTimeChanged;
                }
                remove
                {
                    // A -= of a handler that was never attached returns the unchanged list, so
                    // calling it is harmless.
                    this._LibraryRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LibraryRetentionTimeChanged, value));
                    // The table still gets written, with the same reference as before.
                    this._changedDelegateTable["LibraryRetentionTime"] = _LibraryRetentionTimeChanged;
                }
            }
            /// <summary>
            /// Changing event for the "LimitOfDetection" column. Handlers are kept in a private
            /// field and copied into _changingDelegateTable after each add or remove.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LimitOfDetectionChanging
            {
                add
                {
                    // Combine leaves the current delegate untouched and returns a new one; the
                    // field is then pointed at it.
                    this._LimitOfDetectionChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LimitOfDetectionChanging, value));
                    // Stores the new list so a lookup of "LimitOfDetection" in the Changing table
                    // sees this subscriber.
                    this._changingDelegateTable["LimitOfDetection"] = _LimitOfDetectionChanging;
                }
                remove
                {
                    // Delegate.Remove on a null field returns null, so unsubscribing before any
                    // subscription leaves the field null.
                    this._LimitOfDetectionChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LimitOfDetectionChanging, value));
                    // Writes null or the shortened list back into the table.
                    this._changingDelegateTable["LimitOfDetection"] = _LimitOfDetectionChanging;
                }
            }
            /// <summary>
            /// Changed event for "LimitOfDetection", stored in _changedDelegateTable under the same
            /// column key.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LimitOfDetectionChanged
            {
                add
                {
                    // Subscription order is kept: handlers attached earlier are called before
                    // later ones when the combined delegate runs.
                    this._LimitOfDetectionChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LimitOfDetectionChanged, value));
                    // Mirrors the field into the Changed table.
                    this._changedDelegateTable["LimitOfDetection"] = _LimitOfDetectionChanged;
                }
                remove
                {
                    // Removing the sole subscriber sets the field to null.
                    this._LimitOfDetectionChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LimitOfDetectionChanged, value));
                    // The Changed table's entry for "LimitOfDetection" becomes null at the same
                    // time.
                    this._changedDelegateTable["LimitOfDetection"] = _LimitOfDetectionChanged;
                }
            }
            /// <summary>
            /// Changing event for the "LimitOfQuantitation" column; the Changing/Changed pair for
            /// this column uses separate fields and separate tables.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LimitOfQuantitationChanging
            {
                add
                {
                    // If one handler in the combined list throws when the delegate is invoked, the
                    // handlers after it in the list do not run, since a multicast delegate calls
                    // them one by one.
                    this._LimitOfQuantitationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LimitOfQuantitationChanging, value));
                    // Keyed by "LimitOfQuantitation" in the Changing table.
                    this._changingDelegateTable["LimitOfQuantitation"] = _LimitOfQuantitationChanging;
                }
                remove
                {
                    // Remove returns a new delegate, so a reference already taken from the table
                    // before this call keeps the old list.
                    this._LimitOfQuantitationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LimitOfQuantitationChanging, value));
                    // Replaces that entry so later lookups see the list without the removed
                    // handler.
                    this._changingDelegateTable["LimitOfQuantitation"] = _LimitOfQuantitationChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'LimitOfQuantitation' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LimitOfQuantitationChanged
            {
                // Attaches to the Changed list for "LimitOfQuantitation".
                add
                {
                    // Combine with a null value returns the existing field, so += null changes
                    // nothing but still rewrites the table on the next line.
                    this._LimitOfQuantitationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LimitOfQuantitationChanged, value));
                    // Copies the combined delegate into _changedDelegateTable.
                    this._changedDelegateTable["LimitOfQuantitation"] = _LimitOfQuantitationChanged;
                }
                remove
                {
                    // Takes one occurrence of value out of the Changed list for this column.
                    this._LimitOfQuantitationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LimitOfQuantitationChanged, value));
                    // Keeps the table entry equal to the field after removal.
                    this._changedDelegateTable["LimitOfQuantitation"] = _LimitOfQuantitationChanged;
                }
            }
            /// <summary>
            /// Raised before a value in the 'LinearResponseRangeMax' column is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LinearResponseRangeMaxChanging
            {
                // Appends to the Changing list for "LinearResponseRangeMax"; the Min column below
                // has independent lists.
                add
                {
                    // Trace: field h1, value h2 gives h1+h2; adding h3 after that gives h1+h2+h3.
                    this._LinearResponseRangeMaxChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LinearResponseRangeMaxChanging, value));
                    // The entry for "LinearResponseRangeMax" always follows the field because it
                    // is written right after every change in these accessors.
                    this._changingDelegateTable["LinearResponseRangeMax"] = _LinearResponseRangeMaxChanging;
                }
                remove
                {
                    // Removing h2 from h1+h2+h3 leaves h1+h3.
                    this._LinearResponseRangeMaxChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LinearResponseRangeMaxChanging, value));
                    // Writes that result into the Changing table.
                    this._changingDelegateTable["LinearResponseRangeMax"] = _LinearResponseRangeMaxChanging;
                }
            }
            /// <summary>
            /// Raised when the 'LinearResponseRangeMax' column value is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LinearResponseRangeMaxChanged
            {
                // Add accessor for the Changed list of "LinearResponseRangeMax".
                add
                {
                    // A single subscriber is stored as itself; a second one turns the field into a
                    // multicast delegate.
                    this._LinearResponseRangeMaxChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LinearResponseRangeMaxChanged, value));
                    // Mirrors the field into _changedDelegateTable.
                    this._changedDelegateTable["LinearResponseRangeMax"] = _LinearResponseRangeMaxChanged;
                }
                remove
                {
                    // If value was never added, the field is returned as it was and no error is
                    // raised.
                    this._LinearResponseRangeMaxChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LinearResponseRangeMaxChanged, value));
                    // Written back regardless of whether anything was removed.
                    this._changedDelegateTable["LinearResponseRangeMax"] = _LinearResponseRangeMaxChanged;
                }
            }
            /// <summary>
            /// Raised before a value in the 'LinearResponseRangeMin' column is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LinearResponseRangeMinChanging
            {
                // Add accessor for the Changing list of "LinearResponseRangeMin", with its own
                // field separate from the Max column's.
                add
                {
                    // Combines with existing subscribers in add order.
                    this._LinearResponseRangeMinChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LinearResponseRangeMinChanging, value));
                    // Key literal "LinearResponseRangeMin" must stay in step with the one in the
                    // remove accessor just below.
                    this._changingDelegateTable["LinearResponseRangeMin"] = _LinearResponseRangeMinChanging;
                }
                remove
                {
                    // Drops the last occurrence of value from the list.
                    this._LinearResponseRangeMinChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LinearResponseRangeMinChanging, value));
                    // Keeps the Changing table equal to the field.
                    this._changingDelegateTable["LinearResponseRangeMin"] = _LinearResponseRangeMinChanging;
                }
            }
            /// <summary>
            /// Raised when the 'LinearResponseRangeMin' column value is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LinearResponseRangeMinChanged
            {
                // Add accessor for the Changed list of "LinearResponseRangeMin".
                add
                {
                    // The new delegate replaces the field; the previous delegate object is left as
                    // it was.
                    this._LinearResponseRangeMinChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._LinearResponseRangeMinChanged, value));
                    // Table receives the same reference as the field.
                    this._changedDelegateTable["LinearResponseRangeMin"] = _LinearResponseRangeMinChanged;
                }
                remove
                {
                    // Emptying the list gives null in the field.
                    this._LinearResponseRangeMinChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._LinearResponseRangeMinChanged, value));
                    // The Changed entry for "LinearResponseRangeMin" then maps to null.
                    this._changedDelegateTable["LinearResponseRangeMin"] = _LinearResponseRangeMinChanged;
                }
            }
            /// <summary>
            /// Changing event for the "MassAccuracyLimit" column; like the others it mirrors every
            /// subscription change into _changingDelegateTable.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyLimitChanging
            {
                add
                {
                    // Appends value; duplicates are allowed and would each be called.
                    this._MassAccuracyLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MassAccuracyLimitChanging, value));
                    // Copies the result under "MassAccuracyLimit".
                    this._changingDelegateTable["MassAccuracyLimit"] = _MassAccuracyLimitChanging;
                }
                remove
                {
                    // Remove with a matching handler shortens the list by one entry.
                    this._MassAccuracyLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MassAccuracyLimitChanging, value));
                    // Updates the Changing table to the shortened list.
                    this._changingDelegateTable["MassAccuracyLimit"] = _MassAccuracyLimitChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MassAccuracyLimit' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyLimitChanged
            {
                // Add accessor for the Changed list of "MassAccuracyLimit".
                add
                {
                    // Combines in order of subscription.
                    this._MassAccuracyLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MassAccuracyLimitChanged, value));
                    // Mirrors into _changedDelegateTable.
                    this._changedDelegateTable["MassAccuracyLimit"] = _MassAccuracyLimitChanged;
                }
                remove
                {
                    // Takes the handler out, or leaves the list unchanged if it is absent.
                    this._MassAccuracyLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MassAccuracyLimitChanged, value));
                    // Writes the result, possibly null, back to the table.
                    this._changedDelegateTable["MassAccuracyLimit"] = _MassAccuracyLimitChanged;
                }
            }
            /// <summary>
            /// Raised before a value in the 'MassMatchScoreMinimum' column is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassMatchScoreMinimumChanging
            {
                // Add accessor for the Changing list of "MassMatchScoreMinimum".
                add
                {
                    // Example: adding h1 to an empty field stores h1; adding h1 again stores
                    // h1+h1.
                    this._MassMatchScoreMinimumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MassMatchScoreMinimumChanging, value));
                    // The table copy is refreshed after each add.
                    this._changingDelegateTable["MassMatchScoreMinimum"] = _MassMatchScoreMinimumChanging;
                }
                remove
                {
                    // From h1+h1, one removal leaves a single h1, so a handler subscribed twice
                    // needs two -= calls to be fully detached.
                    this._MassMatchScoreMinimumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MassMatchScoreMinimumChanging, value));
                    // Mirrors that remaining list into the Changing table.
                    this._changingDelegateTable["MassMatchScoreMinimum"] = _MassMatchScoreMinimumChanging;
                }
            }
            /// <summary>
            /// Raised when the 'MassMatchScoreMinimum' column value is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassMatchScoreMinimumChanged
            {
                // Add accessor for the Changed list of "MassMatchScoreMinimum".
                add
                {
                    // Stores the combined delegate in this column's own field.
                    this._MassMatchScoreMinimumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MassMatchScoreMinimumChanged, value));
                    // Refreshes the Changed table entry for this column.
                    this._changedDelegateTable["MassMatchScoreMinimum"] = _MassMatchScoreMinimumChanged;
                }
                remove
                {
                    // Removes one occurrence of value.
                    this._MassMatchScoreMinimumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MassMatchScoreMinimumChanged, value));
                    // Keeps the table and field equal.
                    this._changedDelegateTable["MassMatchScoreMinimum"] = _MassMatchScoreMinimumChanged;
                }
            }
            /// <summary>
            /// Changing event for "MatrixAConcentrationLimitHigh"; the Low column and the MatrixB
            /// columns below each have their own fields and keys.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixAConcentrationLimitHighChanging
            {
                add
                {
                    // Appends value to this column's Changing list.
                    this._MatrixAConcentrationLimitHighChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixAConcentrationLimitHighChanging, value));
                    // Written under "MatrixAConcentrationLimitHigh" after the field changes.
                    this._changingDelegateTable["MatrixAConcentrationLimitHigh"] = _MatrixAConcentrationLimitHighChanging;
                }
                remove
                {
                    // Removes the last matching entry from the list.
                    this._MatrixAConcentrationLimitHighChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixAConcentrationLimitHighChanging, value));
                    // Copies the result into the Changing table.
                    this._changingDelegateTable["MatrixAConcentrationLimitHigh"] = _MatrixAConcentrationLimitHighChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixAConcentrationLimitHigh' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixAConcentrationLimitHighChanged
            {
                // Add accessor for the Changed list of "MatrixAConcentrationLimitHigh".
                add
                {
                    // Combine returns value alone when the field is null.
                    this._MatrixAConcentrationLimitHighChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixAConcentrationLimitHighChanged, value));
                    // Mirrors the field into _changedDelegateTable.
                    this._changedDelegateTable["MatrixAConcentrationLimitHigh"] = _MatrixAConcentrationLimitHighChanged;
                }
                remove
                {
                    // Removal of an absent handler returns the same list.
                    this._MatrixAConcentrationLimitHighChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixAConcentrationLimitHighChanged, value));
                    // Writes it back to keep both in step.
                    this._changedDelegateTable["MatrixAConcentrationLimitHigh"] = _MatrixAConcentrationLimitHighChanged;
                }
            }
            /// <summary>
            /// Changing event for "MatrixAConcentrationLimitLow", handled the same way as the High
            /// column but under its own key.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixAConcentrationLimitLowChanging
            {
                add
                {
                    // Adds value after existing subscribers.
                    this._MatrixAConcentrationLimitLowChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixAConcentrationLimitLowChanging, value));
                    // Copies the new list into the Changing table.
                    this._changingDelegateTable["MatrixAConcentrationLimitLow"] = _MatrixAConcentrationLimitLowChanging;
                }
                remove
                {
                    // Takes out the last occurrence of value.
                    this._MatrixAConcentrationLimitLowChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixAConcentrationLimitLowChanging, value));
                    // Updates the table after removal.
                    this._changingDelegateTable["MatrixAConcentrationLimitLow"] = _MatrixAConcentrationLimitLowChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixAConcentrationLimitLow' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixAConcentrationLimitLowChanged
            {
                // Add accessor for the Changed list of "MatrixAConcentrationLimitLow".
                add
                {
                    // Builds a new delegate combining old list and value.
                    this._MatrixAConcentrationLimitLowChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixAConcentrationLimitLowChanged, value));
                    // Stores it under this column's key in the Changed table.
                    this._changedDelegateTable["MatrixAConcentrationLimitLow"] = _MatrixAConcentrationLimitLowChanged;
                }
                remove
                {
                    // Null result when the final handler is removed.
                    this._MatrixAConcentrationLimitLowChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixAConcentrationLimitLowChanged, value));
                    // The table entry follows, becoming null too.
                    this._changedDelegateTable["MatrixAConcentrationLimitLow"] = _MatrixAConcentrationLimitLowChanged;
                }
            }
            /// <summary>
            /// Changing event for "MatrixBConcentrationLimitHigh"; separate from the MatrixA
            /// columns by field and by key.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixBConcentrationLimitHighChanging
            {
                add
                {
                    // Appends value.
                    this._MatrixBConcentrationLimitHighChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixBConcentrationLimitHighChanging, value));
                    // Keyed by "MatrixBConcentrationLimitHigh" in the Changing table.
                    this._changingDelegateTable["MatrixBConcentrationLimitHigh"] = _MatrixBConcentrationLimitHighChanging;
                }
                remove
                {
                    // Removes one occurrence.
                    this._MatrixBConcentrationLimitHighChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixBConcentrationLimitHighChanging, value));
                    // Keeps the table entry equal to the field.
                    this._changingDelegateTable["MatrixBConcentrationLimitHigh"] = _MatrixBConcentrationLimitHighChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixBConcentrationLimitHigh' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixBConcentrationLimitHighChanged
            {
                // Add accessor for the Changed list of "MatrixBConcentrationLimitHigh".
                add
                {
                    // Appends value to the Changed list.
                    this._MatrixBConcentrationLimitHighChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixBConcentrationLimitHighChanged, value));
                    // Mirrors into _changedDelegateTable.
                    this._changedDelegateTable["MatrixBConcentrationLimitHigh"] = _MatrixBConcentrationLimitHighChanged;
                }
                remove
                {
                    // Removes the last matching entry.
                    this._MatrixBConcentrationLimitHighChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixBConcentrationLimitHighChanged, value));
                    // Writes the result back.
                    this._changedDelegateTable["MatrixBConcentrationLimitHigh"] = _MatrixBConcentrationLimitHighChanged;
                }
            }
            /// <summary>
            /// Changing event for "MatrixBConcentrationLimitLow".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixBConcentrationLimitLowChanging
            {
                add
                {
                    // Combines value with the existing list.
                    this._MatrixBConcentrationLimitLowChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixBConcentrationLimitLowChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MatrixBConcentrationLimitLow"] = _MatrixBConcentrationLimitLowChanging;
                }
                remove
                {
                    // Removes one occurrence of value.
                    this._MatrixBConcentrationLimitLowChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixBConcentrationLimitLowChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MatrixBConcentrationLimitLow"] = _MatrixBConcentrationLimitLowChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixBConcentrationLimitLow' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixBConcentrationLimitLowChanged
            {
                // Add accessor for the Changed list of "MatrixBConcentrationLimitLow".
                add
                {
                    // Appends value.
                    this._MatrixBConcentrationLimitLowChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixBConcentrationLimitLowChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MatrixBConcentrationLimitLow"] = _MatrixBConcentrationLimitLowChanged;
                }
                remove
                {
                    // Removes value if present.
                    this._MatrixBConcentrationLimitLowChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixBConcentrationLimitLowChanged, value));
                    // Writes the field back under the same key.
                    this._changedDelegateTable["MatrixBConcentrationLimitLow"] = _MatrixBConcentrationLimitLowChanged;
                }
            }
            /// <summary>
            /// Changing event for "MatrixSpikeBConcentration"; note that MatrixSpikeConcentration
            /// further down is a different column with its own field and key.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeBConcentrationChanging
            {
                add
                {
                    // Appends value to the list for this column.
                    this._MatrixSpikeBConcentrationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeBConcentrationChanging, value));
                    // Stored under "MatrixSpikeBConcentration".
                    this._changingDelegateTable["MatrixSpikeBConcentration"] = _MatrixSpikeBConcentrationChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MatrixSpikeBConcentrationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeBConcentrationChanging, value));
                    // Updates the table entry.
                    this._changingDelegateTable["MatrixSpikeBConcentration"] = _MatrixSpikeBConcentrationChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixSpikeBConcentration' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeBConcentrationChanged
            {
                // Add accessor for the Changed list of "MatrixSpikeBConcentration".
                add
                {
                    // Combines value into the field.
                    this._MatrixSpikeBConcentrationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeBConcentrationChanged, value));
                    // Mirrors into the Changed table.
                    this._changedDelegateTable["MatrixSpikeBConcentration"] = _MatrixSpikeBConcentrationChanged;
                }
                remove
                {
                    // Removes value, or leaves the list unchanged.
                    this._MatrixSpikeBConcentrationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeBConcentrationChanged, value));
                    // Writes the result back.
                    this._changedDelegateTable["MatrixSpikeBConcentration"] = _MatrixSpikeBConcentrationChanged;
                }
            }
            /// <summary>
            /// Changing event for "MatrixSpikeBPercentRecoveryMaximum"; the Minimum column follows
            /// with the same structure.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeBPercentRecoveryMaximumChanging
            {
                add
                {
                    // Appends value.
                    this._MatrixSpikeBPercentRecoveryMaximumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeBPercentRecoveryMaximumChanging, value));
                    // Keyed by the full column name in the Changing table.
                    this._changingDelegateTable["MatrixSpikeBPercentRecoveryMaximum"] = _MatrixSpikeBPercentRecoveryMaximumChanging;
                }
                remove
                {
                    // Removes the last matching entry.
                    this._MatrixSpikeBPercentRecoveryMaximumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeBPercentRecoveryMaximumChanging, value));
                    // Copies the result.
                    this._changingDelegateTable["MatrixSpikeBPercentRecoveryMaximum"] = _MatrixSpikeBPercentRecoveryMaximumChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixSpikeBPercentRecoveryMaximum' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeBPercentRecoveryMaximumChanged
            {
                // Add accessor for the Changed list of "MatrixSpikeBPercentRecoveryMaximum".
                add
                {
                    // Combines into the field.
                    this._MatrixSpikeBPercentRecoveryMaximumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeBPercentRecoveryMaximumChanged, value));
                    // Mirrors into _changedDelegateTable.
                    this._changedDelegateTable["MatrixSpikeBPercentRecoveryMaximum"] = _MatrixSpikeBPercentRecoveryMaximumChanged;
                }
                remove
                {
                    // Removes one occurrence.
                    this._MatrixSpikeBPercentRecoveryMaximumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeBPercentRecoveryMaximumChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MatrixSpikeBPercentRecoveryMaximum"] = _MatrixSpikeBPercentRecoveryMaximumChanged;
                }
            }
            /// <summary>
            /// Changing event for "MatrixSpikeBPercentRecoveryMinimum".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeBPercentRecoveryMinimumChanging
            {
                add
                {
                    // Appends value.
                    this._MatrixSpikeBPercentRecoveryMinimumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeBPercentRecoveryMinimumChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MatrixSpikeBPercentRecoveryMinimum"] = _MatrixSpikeBPercentRecoveryMinimumChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MatrixSpikeBPercentRecoveryMinimumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeBPercentRecoveryMinimumChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MatrixSpikeBPercentRecoveryMinimum"] = _MatrixSpikeBPercentRecoveryMinimumChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixSpikeBPercentRecoveryMinimum' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeBPercentRecoveryMinimumChanged
            {
                // Add accessor for the Changed list of "MatrixSpikeBPercentRecoveryMinimum".
                add
                {
                    // Combines value in subscription order.
                    this._MatrixSpikeBPercentRecoveryMinimumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeBPercentRecoveryMinimumChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MatrixSpikeBPercentRecoveryMinimum"] = _MatrixSpikeBPercentRecoveryMinimumChanged;
                }
                remove
                {
                    // Removes value if present.
                    this._MatrixSpikeBPercentRecoveryMinimumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeBPercentRecoveryMinimumChanged, value));
                    // Writes the field back.
                    this._changedDelegateTable["MatrixSpikeBPercentRecoveryMinimum"] = _MatrixSpikeBPercentRecoveryMinimumChanged;
                }
            }
            /// <summary>
            /// Changing event for "MatrixSpikeConcentration", distinct from
            /// "MatrixSpikeBConcentration" above.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeConcentrationChanging
            {
                add
                {
                    // Appends value.
                    this._MatrixSpikeConcentrationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeConcentrationChanging, value));
                    // Stored under "MatrixSpikeConcentration".
                    this._changingDelegateTable["MatrixSpikeConcentration"] = _MatrixSpikeConcentrationChanging;
                }
                remove
                {
                    // Removes the last matching entry.
                    this._MatrixSpikeConcentrationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeConcentrationChanging, value));
                    // Keeps the table equal to the field.
                    this._changingDelegateTable["MatrixSpikeConcentration"] = _MatrixSpikeConcentrationChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixSpikeConcentration' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeConcentrationChanged
            {
                // Add accessor for the Changed list of "MatrixSpikeConcentration".
                add
                {
                    // Combines value into the field.
                    this._MatrixSpikeConcentrationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeConcentrationChanged, value));
                    // Mirrors into the Changed table.
                    this._changedDelegateTable["MatrixSpikeConcentration"] = _MatrixSpikeConcentrationChanged;
                }
                remove
                {
                    // Removes one occurrence.
                    this._MatrixSpikeConcentrationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeConcentrationChanged, value));
                    // Writes back, null when the list is empty.
                    this._changedDelegateTable["MatrixSpikeConcentration"] = _MatrixSpikeConcentrationChanged;
                }
            }
            /// <summary>
            /// Raised before a value in the 'MatrixSpikeMaximumPercentDeviation' column is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeMaximumPercentDeviationChanging
            {
                // Adds to the Changing list for "MatrixSpikeMaximumPercentDeviation".
                add
                {
                    // Combines value after existing handlers.
                    this._MatrixSpikeMaximumPercentDeviationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeMaximumPercentDeviationChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MatrixSpikeMaximumPercentDeviation"] = _MatrixSpikeMaximumPercentDeviationChanging;
                }
                remove
                {
                    // Removes the last occurrence of value.
                    this._MatrixSpikeMaximumPercentDeviationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeMaximumPercentDeviationChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MatrixSpikeMaximumPercentDeviation"] = _MatrixSpikeMaximumPercentDeviationChanging;
                }
            }
            /// <summary>
            /// Raised when the 'MatrixSpikeMaximumPercentDeviation' column value is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeMaximumPercentDeviationChanged
            {
                // Add accessor for the Changed list of "MatrixSpikeMaximumPercentDeviation".
                add
                {
                    // Combines into the field.
                    this._MatrixSpikeMaximumPercentDeviationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeMaximumPercentDeviationChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MatrixSpikeMaximumPercentDeviation"] = _MatrixSpikeMaximumPercentDeviationChanged;
                }
                remove
                {
                    // Removes value if present.
                    this._MatrixSpikeMaximumPercentDeviationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeMaximumPercentDeviationChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MatrixSpikeMaximumPercentDeviation"] = _MatrixSpikeMaximumPercentDeviationChanged;
                }
            }
            /// <summary>
            /// Changing event for "MatrixSpikeBMaximumPercentDeviation", the B counterpart of the
            /// column above with its own field and key.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeBMaximumPercentDeviationChanging
            {
                add
                {
                    // Appends value.
                    this._MatrixSpikeBMaximumPercentDeviationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeBMaximumPercentDeviationChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MatrixSpikeBMaximumPercentDeviation"] = _MatrixSpikeBMaximumPercentDeviationChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MatrixSpikeBMaximumPercentDeviationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeBMaximumPercentDeviationChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MatrixSpikeBMaximumPercentDeviation"] = _MatrixSpikeBMaximumPercentDeviationChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixSpikeBMaximumPercentDeviation' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeBMaximumPercentDeviationChanged
            {
                // Add accessor for the Changed list of "MatrixSpikeBMaximumPercentDeviation".
                add
                {
                    // Combines into the field.
                    this._MatrixSpikeBMaximumPercentDeviationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikeBMaximumPercentDeviationChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MatrixSpikeBMaximumPercentDeviation"] = _MatrixSpikeBMaximumPercentDeviationChanged;
                }
                remove
                {
                    // Removes one occurrence.
                    this._MatrixSpikeBMaximumPercentDeviationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikeBMaximumPercentDeviationChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MatrixSpikeBMaximumPercentDeviation"] = _MatrixSpikeBMaximumPercentDeviationChanged;
                }
            }
            /// <summary>
            /// Changing event for "MatrixSpikePercentRecoveryMaximum"; the B-prefixed recovery
            /// columns above are separate.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryMaximumChanging
            {
                add
                {
                    // Appends value.
                    this._MatrixSpikePercentRecoveryMaximumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikePercentRecoveryMaximumChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MatrixSpikePercentRecoveryMaximum"] = _MatrixSpikePercentRecoveryMaximumChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MatrixSpikePercentRecoveryMaximumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikePercentRecoveryMaximumChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MatrixSpikePercentRecoveryMaximum"] = _MatrixSpikePercentRecoveryMaximumChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixSpikePercentRecoveryMaximum' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryMaximumChanged
            {
                // Add accessor for the Changed list of "MatrixSpikePercentRecoveryMaximum".
                add
                {
                    // Combines into the field.
                    this._MatrixSpikePercentRecoveryMaximumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikePercentRecoveryMaximumChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MatrixSpikePercentRecoveryMaximum"] = _MatrixSpikePercentRecoveryMaximumChanged;
                }
                remove
                {
                    // Removes value if present.
                    this._MatrixSpikePercentRecoveryMaximumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikePercentRecoveryMaximumChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MatrixSpikePercentRecoveryMaximum"] = _MatrixSpikePercentRecoveryMaximumChanged;
                }
            }
            /// <summary>
            /// Changing event for "MatrixSpikePercentRecoveryMinimum".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryMinimumChanging
            {
                add
                {
                    // Appends value.
                    this._MatrixSpikePercentRecoveryMinimumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikePercentRecoveryMinimumChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MatrixSpikePercentRecoveryMinimum"] = _MatrixSpikePercentRecoveryMinimumChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MatrixSpikePercentRecoveryMinimumChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikePercentRecoveryMinimumChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MatrixSpikePercentRecoveryMinimum"] = _MatrixSpikePercentRecoveryMinimumChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixSpikePercentRecoveryMinimum' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryMinimumChanged
            {
                // Add accessor for the Changed list of "MatrixSpikePercentRecoveryMinimum".
                add
                {
                    // Combines into the field.
                    this._MatrixSpikePercentRecoveryMinimumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixSpikePercentRecoveryMinimumChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MatrixSpikePercentRecoveryMinimum"] = _MatrixSpikePercentRecoveryMinimumChanged;
                }
                remove
                {
                    // Removes one occurrence.
                    this._MatrixSpikePercentRecoveryMinimumChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixSpikePercentRecoveryMinimumChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MatrixSpikePercentRecoveryMinimum"] = _MatrixSpikePercentRecoveryMinimumChanged;
                }
            }
            /// <summary>
            /// Changing event for the "MatrixTypeOverride" column, following the same
            /// field-plus-table pattern.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixTypeOverrideChanging
            {
                add
                {
                    // Appends value.
                    this._MatrixTypeOverrideChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixTypeOverrideChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MatrixTypeOverride"] = _MatrixTypeOverrideChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MatrixTypeOverrideChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixTypeOverrideChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MatrixTypeOverride"] = _MatrixTypeOverrideChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MatrixTypeOverride' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixTypeOverrideChanged
            {
                // Add accessor for the Changed list of "MatrixTypeOverride".
                add
                {
                    // Combines into the field.
                    this._MatrixTypeOverrideChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MatrixTypeOverrideChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MatrixTypeOverride"] = _MatrixTypeOverrideChanged;
                }
                remove
                {
                    // Removes value if present.
                    this._MatrixTypeOverrideChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MatrixTypeOverrideChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MatrixTypeOverride"] = _MatrixTypeOverrideChanged;
                }
            }
            /// <summary>
            /// Raised before a value in the 'MaximumAverageResponseFactorRSD' column is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumAverageResponseFactorRSDChanging
            {
                // Add accessor for the Changing list of "MaximumAverageResponseFactorRSD".
                add
                {
                    // Appends value.
                    this._MaximumAverageResponseFactorRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumAverageResponseFactorRSDChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MaximumAverageResponseFactorRSD"] = _MaximumAverageResponseFactorRSDChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MaximumAverageResponseFactorRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumAverageResponseFactorRSDChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MaximumAverageResponseFactorRSD"] = _MaximumAverageResponseFactorRSDChanging;
                }
            }
            /// <summary>
            /// Raised when the 'MaximumAverageResponseFactorRSD' column value is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumAverageResponseFactorRSDChanged
            {
                // Add accessor for the Changed list of "MaximumAverageResponseFactorRSD".
                add
                {
                    // Combines into the field.
                    this._MaximumAverageResponseFactorRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumAverageResponseFactorRSDChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MaximumAverageResponseFactorRSD"] = _MaximumAverageResponseFactorRSDChanged;
                }
                remove
                {
                    // Removes one occurrence.
                    this._MaximumAverageResponseFactorRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumAverageResponseFactorRSDChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MaximumAverageResponseFactorRSD"] = _MaximumAverageResponseFactorRSDChanged;
                }
            }
            /// <summary>
            /// Raised before a value in the 'MaximumBlankConcentration' column is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumBlankConcentrationChanging
            {
                // Add accessor for the Changing list of "MaximumBlankConcentration".
                add
                {
                    // Appends value.
                    this._MaximumBlankConcentrationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumBlankConcentrationChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MaximumBlankConcentration"] = _MaximumBlankConcentrationChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MaximumBlankConcentrationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumBlankConcentrationChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MaximumBlankConcentration"] = _MaximumBlankConcentrationChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MaximumBlankConcentration' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumBlankConcentrationChanged
            {
                // Add accessor for the Changed list of "MaximumBlankConcentration".
                add
                {
                    // Combines into the field.
                    this._MaximumBlankConcentrationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumBlankConcentrationChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MaximumBlankConcentration"] = _MaximumBlankConcentrationChanged;
                }
                remove
                {
                    // Removes value if present.
                    this._MaximumBlankConcentrationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumBlankConcentrationChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MaximumBlankConcentration"] = _MaximumBlankConcentrationChanged;
                }
            }
            /// <summary>
            /// Raised before a value in the 'MaximumBlankResponse' column is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumBlankResponseChanging
            {
                // Add accessor for the Changing list of "MaximumBlankResponse", separate from the
                // MaximumBlankConcentration events above.
                add
                {
                    // Appends value.
                    this._MaximumBlankResponseChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumBlankResponseChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MaximumBlankResponse"] = _MaximumBlankResponseChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MaximumBlankResponseChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumBlankResponseChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MaximumBlankResponse"] = _MaximumBlankResponseChanging;
                }
            }
            /// <summary>
            /// Raised when the 'MaximumBlankResponse' column value is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumBlankResponseChanged
            {
                // Add accessor for the Changed list of "MaximumBlankResponse".
                add
                {
                    // Combines into the field.
                    this._MaximumBlankResponseChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumBlankResponseChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MaximumBlankResponse"] = _MaximumBlankResponseChanged;
                }
                remove
                {
                    // Removes one occurrence.
                    this._MaximumBlankResponseChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumBlankResponseChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MaximumBlankResponse"] = _MaximumBlankResponseChanged;
                }
            }
            /// <summary>
            /// Changing event for "MaximumCCResponseFactorDeviation".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumCCResponseFactorDeviationChanging
            {
                add
                {
                    // Appends value.
                    this._MaximumCCResponseFactorDeviationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumCCResponseFactorDeviationChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MaximumCCResponseFactorDeviation"] = _MaximumCCResponseFactorDeviationChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MaximumCCResponseFactorDeviationChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumCCResponseFactorDeviationChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MaximumCCResponseFactorDeviation"] = _MaximumCCResponseFactorDeviationChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MaximumCCResponseFactorDeviation' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumCCResponseFactorDeviationChanged
            {
                // Add accessor for the Changed list of "MaximumCCResponseFactorDeviation".
                add
                {
                    // Combines into the field.
                    this._MaximumCCResponseFactorDeviationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumCCResponseFactorDeviationChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MaximumCCResponseFactorDeviation"] = _MaximumCCResponseFactorDeviationChanged;
                }
                remove
                {
                    // Removes value if present.
                    this._MaximumCCResponseFactorDeviationChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumCCResponseFactorDeviationChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MaximumCCResponseFactorDeviation"] = _MaximumCCResponseFactorDeviationChanged;
                }
            }
            /// <summary>
            /// Raised before a value in the 'MaximumNumberOfHits' column is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumNumberOfHitsChanging
            {
                // Add accessor for the Changing list of "MaximumNumberOfHits".
                add
                {
                    // Appends value.
                    this._MaximumNumberOfHitsChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumNumberOfHitsChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MaximumNumberOfHits"] = _MaximumNumberOfHitsChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MaximumNumberOfHitsChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumNumberOfHitsChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MaximumNumberOfHits"] = _MaximumNumberOfHitsChanging;
                }
            }
            /// <summary>
            /// Raised when the 'MaximumNumberOfHits' column value is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumNumberOfHitsChanged
            {
                // Add accessor for the Changed list of "MaximumNumberOfHits".
                add
                {
                    // Combines into the field.
                    this._MaximumNumberOfHitsChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumNumberOfHitsChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MaximumNumberOfHits"] = _MaximumNumberOfHitsChanged;
                }
                remove
                {
                    // Removes one occurrence.
                    this._MaximumNumberOfHitsChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumNumberOfHitsChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MaximumNumberOfHits"] = _MaximumNumberOfHitsChanged;
                }
            }
            /// <summary>
            /// Changing event for "MaximumPercentResidual".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumPercentResidualChanging
            {
                add
                {
                    // Appends value.
                    this._MaximumPercentResidualChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumPercentResidualChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MaximumPercentResidual"] = _MaximumPercentResidualChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MaximumPercentResidualChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumPercentResidualChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MaximumPercentResidual"] = _MaximumPercentResidualChanging;
                }
            }
            /// <summary>
            /// Occurs when the 'MaximumPercentResidual' column value has changed for a row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MaximumPercentResidualChanged
            {
                // Add accessor for the Changed list of "MaximumPercentResidual".
                add
                {
                    // Combines into the field.
                    this._MaximumPercentResidualChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MaximumPercentResidualChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MaximumPercentResidual"] = _MaximumPercentResidualChanged;
                }
                remove
                {
                    // Removes value if present.
                    this._MaximumPercentResidualChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MaximumPercentResidualChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MaximumPercentResidual"] = _MaximumPercentResidualChanged;
                }
            }
            /// <summary>
            /// Raised before a value in the 'MethodDetectionLimit' column is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MethodDetectionLimitChanging
            {
                // Add accessor for the Changing list of "MethodDetectionLimit".
                add
                {
                    // Appends value.
                    this._MethodDetectionLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MethodDetectionLimitChanging, value));
                    // Updates the Changing table.
                    this._changingDelegateTable["MethodDetectionLimit"] = _MethodDetectionLimitChanging;
                }
                remove
                {
                    // Removes the last occurrence.
                    this._MethodDetectionLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MethodDetectionLimitChanging, value));
                    // Mirrors the result.
                    this._changingDelegateTable["MethodDetectionLimit"] = _MethodDetectionLimitChanging;
                }
            }
            /// <summary>
            /// Raised when the 'MethodDetectionLimit' column value is changed.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MethodDetectionLimitChanged
            {
                // Add accessor for the Changed list of "MethodDetectionLimit".
                add
                {
                    // Combines into the field.
                    this._MethodDetectionLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MethodDetectionLimitChanged, value));
                    // Updates the Changed table.
                    this._changedDelegateTable["MethodDetectionLimit"] = _MethodDetectionLimitChanged;
                }
                remove
                {
                    // Removes one occurrence.
                    this._MethodDetectionLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MethodDetectionLimitChanged, value));
                    // Writes back.
                    this._changedDelegateTable["MethodDetectionLimit"] = _MethodDetectionLimitChanged;
                }
            }
            /// <summary>
            /// Changing event for "MinimumAverageResponseFactor", built like the others: handlers
            /// live in a private field and are copied into _changingDelegateTable after each add or
            /// remove.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MinimumAverageResponseFactorChanging
            {
                add
                {
                    // Combine appends value to the current list; with an empty field the result is
                    // value itself.
                    this._MinimumAverageResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Combine(this._MinimumAverageResponseFactorChanging, value));
                    // Must come after the field assignment so the table gets the updated list
                    // under "MinimumAverageResponseFactor".
                    this._changingDelegateTable["MinimumAverageResponseFactor"] = _MinimumAverageResponseFactorChanging;
                }
                remove
                {
                    // Remove takes out the last occurrence of value, returns the list unchanged if
                    // value is absent, and returns null when the final handler goes.
                    this._MinimumAverageResponseFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)global::System.Delegate.Remove(this._MinimumAverageResponseFactorChanging, value));
                    // The entry is rewritten in every case, so it ends up equal to the field,
                    // including null once no handlers remain.
                    this._changingDelegateTable["MinimumAverageResponseFactor"] = _MinimumAverageResponseFactorChanging;
                }
            }
        }
    }
}
