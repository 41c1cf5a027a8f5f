/*
 * Exposes a Changing and a Changed event per peak column name, each backed by a private delegate
 * field plus an entry in one of two lookup tables keyed by that name as a string. Every add or
 * remove accessor first updates the event's own delegate field with += or -=. It then writes the
 * resulting combined delegate back under its key, so after any subscription change the table entry
 * equals the field. Changing handlers go into _changingDelegateTable and Changed handlers into
 * _changedDelegateTable, so each key appears once in each table. The accessors touch no other
 * state and need no particular call order.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Xml;
using System.Xml.Schema;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : DataSet, IQuantDataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PeakDataTable : global::System.Data.TypedTableBase<PeakRow> {
            /// <summary>
            /// Both subscribing and unsubscribing end by overwriting the "AlternativePeakRTDiff"
            /// entry of the changing table, so the entry never lags behind the field. For example,
            /// after handlers h1 and h2 are added it holds the h1+h2 multicast delegate.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler AlternativePeakRTDiffChanging {
                add {
                    // Combining first and publishing second matters: writing the table before the
                    // += would leave the entry one handler short until the next accessor call.
                    this._AlternativePeakRTDiffChanging += value;
                    this._changingDelegateTable["AlternativePeakRTDiff"] = this._AlternativePeakRTDiffChanging;
                }
                remove {
                    this._AlternativePeakRTDiffChanging -= value;
                    // When value was the only handler, the -= above yields null, and that null is
                    // what gets stored under the key, so the removed handler is not left reachable
                    // through the table.
                    this._changingDelegateTable["AlternativePeakRTDiff"] = this._AlternativePeakRTDiffChanging;
                }
            }

            /// <summary>
            /// Uses the same key string as the Changing event above but writes into
            /// _changedDelegateTable, so the two phases of AlternativePeakRTDiff never share a
            /// delegate field or a table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler AlternativePeakRTDiffChanged {
                add {
                    this._AlternativePeakRTDiffChanged += value;
                    this._changedDelegateTable["AlternativePeakRTDiff"] = this._AlternativePeakRTDiffChanged;
                }
                remove {
                    this._AlternativePeakRTDiffChanged -= value;
                    this._changedDelegateTable["AlternativePeakRTDiff"] = this._AlternativePeakRTDiffChanged;
                }
            }

            /// <summary>
            /// Adding the same handler twice puts it into the invocation list twice, and invoking
            /// the stored "AlternativeTargetHit" entry then calls it twice; one remove takes out
            /// only the last occurrence.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler AlternativeTargetHitChanging {
                add {
                    this._AlternativeTargetHitChanging += value;
                    this._changingDelegateTable["AlternativeTargetHit"] = this._AlternativeTargetHitChanging;
                }
                remove {
                    this._AlternativeTargetHitChanging -= value;
                    this._changingDelegateTable["AlternativeTargetHit"] = this._AlternativeTargetHitChanging;
                }
            }

            /// <summary>
            /// Removing a handler that was never added leaves the field unchanged under delegate
            /// subtraction, and the entry is then rewritten with that same value, so the table
            /// content does not change.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler AlternativeTargetHitChanged {
                add {
                    this._AlternativeTargetHitChanged += value;
                    this._changedDelegateTable["AlternativeTargetHit"] = this._AlternativeTargetHitChanged;
                }
                remove {
                    this._AlternativeTargetHitChanged -= value;
                    this._changedDelegateTable["AlternativeTargetHit"] = this._AlternativeTargetHitChanged;
                }
            }

            /// <summary>
            /// The key string is the event name without its Changing suffix, a pattern every
            /// accessor pair here follows; renaming the event without the literal would leave its
            /// handlers stored under the old name.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler AreaChanging {
                add {
                    this._AreaChanging += value;
                    this._changingDelegateTable["Area"] = this._AreaChanging;
                }
                remove {
                    this._AreaChanging -= value;
                    this._changingDelegateTable["Area"] = this._AreaChanging;
                }
            }

            /// <summary>
            /// Handlers in the stored multicast delegate run in subscription order when it is
            /// invoked: with h1 added before h2, the "Area" entry calls h1 first and then h2.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler AreaChanged {
                add {
                    this._AreaChanged += value;
                    this._changedDelegateTable["Area"] = this._AreaChanged;
                }
                remove {
                    this._AreaChanged -= value;
                    this._changedDelegateTable["Area"] = this._AreaChanged;
                }
            }

            /// <summary>
            /// Each accessor replaces the whole entry rather than adding to it, so the table holds
            /// one delegate per key, never a list of separate handlers.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionResponseChanging {
                add {
                    this._AreaCorrectionResponseChanging += value;
                    this._changingDelegateTable["AreaCorrectionResponse"] = this._AreaCorrectionResponseChanging;
                }
                remove {
                    this._AreaCorrectionResponseChanging -= value;
                    this._changingDelegateTable["AreaCorrectionResponse"] = this._AreaCorrectionResponseChanging;
                }
            }

            /// <summary>
            /// Trace: add h1 stores h1; add h2 stores h1+h2; remove h1 stores h2; remove h2 stores
            /// null under "AreaCorrectionResponse".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionResponseChanged {
                add {
                    this._AreaCorrectionResponseChanged += value;
                    this._changedDelegateTable["AreaCorrectionResponse"] = this._AreaCorrectionResponseChanged;
                }
                remove {
                    this._AreaCorrectionResponseChanged -= value;
                    this._changedDelegateTable["AreaCorrectionResponse"] = this._AreaCorrectionResponseChanged;
                }
            }

            /// <summary>
            /// The private field is the source the entry is built from; it is copied into the table
            /// after every change, so anything reading the entry sees the same handlers as the
            /// field.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineDrawChanging {
                add {
                    this._BaselineDrawChanging += value;
                    this._changingDelegateTable["BaselineDraw"] = this._BaselineDrawChanging;
                }
                remove {
                    this._BaselineDrawChanging -= value;
                    this._changingDelegateTable["BaselineDraw"] = this._BaselineDrawChanging;
                }
            }

            /// <summary>
            /// Passing null as value to add or remove leaves the field as it was, because combining
            /// or removing null is a no-op for delegates, and the entry is rewritten unchanged.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineDrawChanged {
                add {
                    this._BaselineDrawChanged += value;
                    this._changedDelegateTable["BaselineDraw"] = this._BaselineDrawChanged;
                }
                remove {
                    this._BaselineDrawChanged -= value;
                    this._changedDelegateTable["BaselineDraw"] = this._BaselineDrawChanged;
                }
            }

            /// <summary>
            /// The "BaselineEnd" key is distinct from "BaselineEndOriginal" below; each has its own
            /// fields and slots, so a handler subscribed to one is not part of the other's stored
            /// delegate.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineEndChanging {
                add {
                    this._BaselineEndChanging += value;
                    this._changingDelegateTable["BaselineEnd"] = this._BaselineEndChanging;
                }
                remove {
                    this._BaselineEndChanging -= value;
                    this._changingDelegateTable["BaselineEnd"] = this._BaselineEndChanging;
                }
            }

            /// <summary>
            /// Unsubscribing needs an equal delegate, meaning the same method and target. A newly
            /// written lambda with the same body is a different method, so it does not match and
            /// the entry stays unchanged.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineEndChanged {
                add {
                    this._BaselineEndChanged += value;
                    this._changedDelegateTable["BaselineEnd"] = this._BaselineEndChanged;
                }
                remove {
                    this._BaselineEndChanged -= value;
                    this._changedDelegateTable["BaselineEnd"] = this._BaselineEndChanged;
                }
            }

            /// <summary>
            /// Writes go to the changing table only; nothing here touches _changedDelegateTable, so
            /// Changed subscribers for "BaselineEndOriginal" are unaffected.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineEndOriginalChanging {
                add {
                    this._BaselineEndOriginalChanging += value;
                    this._changingDelegateTable["BaselineEndOriginal"] = this._BaselineEndOriginalChanging;
                }
                remove {
                    this._BaselineEndOriginalChanging -= value;
                    this._changingDelegateTable["BaselineEndOriginal"] = this._BaselineEndOriginalChanging;
                }
            }

            /// <summary>
            /// Removal takes the final matching occurrence first: with h, g, h subscribed, one
            /// remove of h leaves h+g stored under "BaselineEndOriginal" in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineEndOriginalChanged {
                add {
                    this._BaselineEndOriginalChanged += value;
                    this._changedDelegateTable["BaselineEndOriginal"] = this._BaselineEndOriginalChanged;
                }
                remove {
                    this._BaselineEndOriginalChanged -= value;
                    this._changedDelegateTable["BaselineEndOriginal"] = this._BaselineEndOriginalChanged;
                }
            }

            /// <summary>
            /// Subscribers in the field and the entry under "BaselineStandardDeviation" are updated
            /// together in one accessor call, and the slot is written without first checking what
            /// it held.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineStandardDeviationChanging {
                add {
                    this._BaselineStandardDeviationChanging += value;
                    this._changingDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanging;
                }
                remove {
                    this._BaselineStandardDeviationChanging -= value;
                    this._changingDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanging;
                }
            }

            /// <summary>
            /// Delegates are immutable, so += builds a new combined delegate. The table still holds
            /// the previous instance until the following line writes the new one into it.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineStandardDeviationChanged {
                add {
                    this._BaselineStandardDeviationChanged += value;
                    this._changedDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanged;
                }
                remove {
                    this._BaselineStandardDeviationChanged -= value;
                    this._changedDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanged;
                }
            }

            /// <summary>
            /// Handlers must match DataColumnChangeEventHandler, taking a sender and
            /// DataColumnChangeEventArgs; whatever combination results is stored under
            /// "BaselineStart".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineStartChanging {
                add {
                    this._BaselineStartChanging += value;
                    this._changingDelegateTable["BaselineStart"] = this._BaselineStartChanging;
                }
                remove {
                    this._BaselineStartChanging -= value;
                    this._changingDelegateTable["BaselineStart"] = this._BaselineStartChanging;
                }
            }

            /// <summary>
            /// An empty subscriber set is represented by null rather than an empty delegate: after
            /// the last remove, the "BaselineStart" slot of the changed table holds null.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineStartChanged {
                add {
                    this._BaselineStartChanged += value;
                    this._changedDelegateTable["BaselineStart"] = this._BaselineStartChanged;
                }
                remove {
                    this._BaselineStartChanged -= value;
                    this._changedDelegateTable["BaselineStart"] = this._BaselineStartChanged;
                }
            }

            /// <summary>
            /// Subscription order is kept in the stored delegate: adding a, b and c stores a+b+c,
            /// and removing b then stores a+c with a still first.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineStartOriginalChanging {
                add {
                    this._BaselineStartOriginalChanging += value;
                    this._changingDelegateTable["BaselineStartOriginal"] = this._BaselineStartOriginalChanging;
                }
                remove {
                    this._BaselineStartOriginalChanging -= value;
                    this._changingDelegateTable["BaselineStartOriginal"] = this._BaselineStartOriginalChanging;
                }
            }

            /// <summary>
            /// Kept apart from the BaselineStart events: "BaselineStartOriginal" is its own key, so
            /// subscribing here never alters the "BaselineStart" slot in either table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BaselineStartOriginalChanged {
                add {
                    this._BaselineStartOriginalChanged += value;
                    this._changedDelegateTable["BaselineStartOriginal"] = this._BaselineStartOriginalChanged;
                }
                remove {
                    this._BaselineStartOriginalChanged -= value;
                    this._changedDelegateTable["BaselineStartOriginal"] = this._BaselineStartOriginalChanged;
                }
            }

            /// <summary>
            /// Both accessor bodies have the same two-statement shape. Any change to how this
            /// column's slot is written must also be made in the remove path, or the entry would go
            /// stale after unsubscribing.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalculatedConcentrationChanging {
                add {
                    this._CalculatedConcentrationChanging += value;
                    this._changingDelegateTable["CalculatedConcentration"] = this._CalculatedConcentrationChanging;
                }
                remove {
                    this._CalculatedConcentrationChanging -= value;
                    this._changingDelegateTable["CalculatedConcentration"] = this._CalculatedConcentrationChanging;
                }
            }

            /// <summary>
            /// Worked case: subscribing h twice stores h+h; one remove stores h; a second remove
            /// stores null under "CalculatedConcentration".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalculatedConcentrationChanged {
                add {
                    this._CalculatedConcentrationChanged += value;
                    this._changedDelegateTable["CalculatedConcentration"] = this._CalculatedConcentrationChanged;
                }
                remove {
                    this._CalculatedConcentrationChanged -= value;
                    this._changedDelegateTable["CalculatedConcentration"] = this._CalculatedConcentrationChanged;
                }
            }

            /// <summary>
            /// The delegate arithmetic on the field accepts any value of this event's type,
            /// including null, so the only work beyond combining is the table assignment that
            /// follows.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CapacityFactorChanging {
                add {
                    this._CapacityFactorChanging += value;
                    this._changingDelegateTable["CapacityFactor"] = this._CapacityFactorChanging;
                }
                remove {
                    this._CapacityFactorChanging -= value;
                    this._changingDelegateTable["CapacityFactor"] = this._CapacityFactorChanging;
                }
            }

            /// <summary>
            /// The slot is refreshed on both add and remove. Without the refresh on remove, a
            /// detached handler would stay reachable through "CapacityFactor" in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CapacityFactorChanged {
                add {
                    this._CapacityFactorChanged += value;
                    this._changedDelegateTable["CapacityFactor"] = this._CapacityFactorChanged;
                }
                remove {
                    this._CapacityFactorChanged -= value;
                    this._changedDelegateTable["CapacityFactor"] = this._CapacityFactorChanged;
                }
            }

            /// <summary>
            /// "CCISTDResponseRatio" differs from "CCResponseRatio" and "ISTDResponseRatio"; each
            /// string names its own slot, and a spelling change in one literal would separate the
            /// field from the slot it mirrors.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CCISTDResponseRatioChanging {
                add {
                    this._CCISTDResponseRatioChanging += value;
                    this._changingDelegateTable["CCISTDResponseRatio"] = this._CCISTDResponseRatioChanging;
                }
                remove {
                    this._CCISTDResponseRatioChanging -= value;
                    this._changingDelegateTable["CCISTDResponseRatio"] = this._CCISTDResponseRatioChanging;
                }
            }

            /// <summary>
            /// The field and both tables are instance members reached through this, so subscribing
            /// affects only this table object; another PeakDataTable keeps its own handlers.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CCISTDResponseRatioChanged {
                add {
                    this._CCISTDResponseRatioChanged += value;
                    this._changedDelegateTable["CCISTDResponseRatio"] = this._CCISTDResponseRatioChanged;
                }
                remove {
                    this._CCISTDResponseRatioChanged -= value;
                    this._changedDelegateTable["CCISTDResponseRatio"] = this._CCISTDResponseRatioChanged;
                }
            }

            /// <summary>
            /// The assignment replaces the previous slot value instead of combining with it. That
            /// works because the field already holds the full combined list at this point.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CCResponseRatioChanging {
                add {
                    this._CCResponseRatioChanging += value;
                    this._changingDelegateTable["CCResponseRatio"] = this._CCResponseRatioChanging;
                }
                remove {
                    this._CCResponseRatioChanging -= value;
                    this._changingDelegateTable["CCResponseRatio"] = this._CCResponseRatioChanging;
                }
            }

            /// <summary>
            /// Example: with handlers x and y added, removing a handler z that was never subscribed
            /// keeps x+y in the field, and the same x+y is rewritten into the "CCResponseRatio"
            /// slot.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CCResponseRatioChanged {
                add {
                    this._CCResponseRatioChanged += value;
                    this._changedDelegateTable["CCResponseRatio"] = this._CCResponseRatioChanged;
                }
                remove {
                    this._CCResponseRatioChanged -= value;
                    this._changedDelegateTable["CCResponseRatio"] = this._CCResponseRatioChanged;
                }
            }

            /// <summary>
            /// Mirrors the EstimatedConcentration changing field into the changing table. The two
            /// stay equal as long as the field is only modified through these accessors.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler EstimatedConcentrationChanging {
                add {
                    this._EstimatedConcentrationChanging += value;
                    this._changingDelegateTable["EstimatedConcentration"] = this._EstimatedConcentrationChanging;
                }
                remove {
                    this._EstimatedConcentrationChanging -= value;
                    this._changingDelegateTable["EstimatedConcentration"] = this._EstimatedConcentrationChanging;
                }
            }

            /// <summary>
            /// The key string must be identical in add and remove. If they differed, removal would
            /// refresh a different slot and leave "EstimatedConcentration" holding handlers already
            /// taken off the field.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler EstimatedConcentrationChanged {
                add {
                    this._EstimatedConcentrationChanged += value;
                    this._changedDelegateTable["EstimatedConcentration"] = this._EstimatedConcentrationChanged;
                }
                remove {
                    this._EstimatedConcentrationChanged -= value;
                    this._changedDelegateTable["EstimatedConcentration"] = this._EstimatedConcentrationChanged;
                }
            }

            /// <summary>
            /// Because the slot receives the field value after the update, a handler added and then
            /// removed leaves the "FinalConcentration" entry equal to what it was before the add.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler FinalConcentrationChanging {
                add {
                    this._FinalConcentrationChanging += value;
                    this._changingDelegateTable["FinalConcentration"] = this._FinalConcentrationChanging;
                }
                remove {
                    this._FinalConcentrationChanging -= value;
                    this._changingDelegateTable["FinalConcentration"] = this._FinalConcentrationChanging;
                }
            }

            /// <summary>
            /// Changed handlers live only in _changedDelegateTable; subscribing here leaves the
            /// "FinalConcentration" slot of _changingDelegateTable untouched.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler FinalConcentrationChanged {
                add {
                    this._FinalConcentrationChanged += value;
                    this._changedDelegateTable["FinalConcentration"] = this._FinalConcentrationChanged;
                }
                remove {
                    this._FinalConcentrationChanged -= value;
                    this._changedDelegateTable["FinalConcentration"] = this._FinalConcentrationChanged;
                }
            }

            /// <summary>
            /// Subscribing a handler that is already present adds a second copy rather than being
            /// ignored. Callers that want at most one copy must remove it before adding it again.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumChanging {
                add {
                    this._FullWidthHalfMaximumChanging += value;
                    this._changingDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanging;
                }
                remove {
                    this._FullWidthHalfMaximumChanging -= value;
                    this._changingDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanging;
                }
            }

            /// <summary>
            /// The field is read after the compound assignment, so the slot receives the combined
            /// delegate: a field of h1 plus value h2 stores h1+h2 under "FullWidthHalfMaximum".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumChanged {
                add {
                    this._FullWidthHalfMaximumChanged += value;
                    this._changedDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanged;
                }
                remove {
                    this._FullWidthHalfMaximumChanged -= value;
                    this._changedDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanged;
                }
            }

            /// <summary>
            /// If the field is null, += makes value itself the field content, so the first
            /// subscriber is stored under "GroupNumber" on its own.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler GroupNumberChanging {
                add {
                    this._GroupNumberChanging += value;
                    this._changingDelegateTable["GroupNumber"] = this._GroupNumberChanging;
                }
                remove {
                    this._GroupNumberChanging -= value;
                    this._changingDelegateTable["GroupNumber"] = this._GroupNumberChanging;
                }
            }

            /// <summary>
            /// Removing from a null field is allowed and yields null, so unsubscribing before
            /// anyone has subscribed writes null into the "GroupNumber" changed slot.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler GroupNumberChanged {
                add {
                    this._GroupNumberChanged += value;
                    this._changedDelegateTable["GroupNumber"] = this._GroupNumberChanged;
                }
                remove {
                    this._GroupNumberChanged -= value;
                    this._changedDelegateTable["GroupNumber"] = this._GroupNumberChanged;
                }
            }

            /// <summary>
            /// The two tables split subscriptions by phase, not by column: "Height" is a key in
            /// both, once for Changing handlers and once for Changed handlers.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler HeightChanging {
                add {
                    this._HeightChanging += value;
                    this._changingDelegateTable["Height"] = this._HeightChanging;
                }
                remove {
                    this._HeightChanging -= value;
                    this._changingDelegateTable["Height"] = this._HeightChanging;
                }
            }

            /// <summary>
            /// The add and remove bodies differ only in += versus -=. Both end by copying the field
            /// into the "Height" slot, keeping slot and field equal after every call.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler HeightChanged {
                add {
                    this._HeightChanged += value;
                    this._changedDelegateTable["Height"] = this._HeightChanged;
                }
                remove {
                    this._HeightChanged -= value;
                    this._changedDelegateTable["Height"] = this._HeightChanged;
                }
            }

            /// <summary>
            /// These accessors only edit who is registered under "IntegrationEndTime"; they do not
            /// raise the event or call any handler.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationEndTimeChanging {
                add {
                    this._IntegrationEndTimeChanging += value;
                    this._changingDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanging;
                }
                remove {
                    this._IntegrationEndTimeChanging -= value;
                    this._changingDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanging;
                }
            }

            /// <summary>
            /// Unsubscribing a handler that was added through IntegrationEndTimeChanging has no
            /// effect here, since this field and its changed-table slot hold only handlers added
            /// through this event.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationEndTimeChanged {
                add {
                    this._IntegrationEndTimeChanged += value;
                    this._changedDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanged;
                }
                remove {
                    this._IntegrationEndTimeChanged -= value;
                    this._changedDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanged;
                }
            }

            /// <summary>
            /// A separate "IntegrationEndTimeOriginal" slot keeps these handlers apart from the
            /// IntegrationEndTime ones; subscribers to one are not in the other's delegate.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationEndTimeOriginalChanging {
                add {
                    this._IntegrationEndTimeOriginalChanging += value;
                    this._changingDelegateTable["IntegrationEndTimeOriginal"] = this._IntegrationEndTimeOriginalChanging;
                }
                remove {
                    this._IntegrationEndTimeOriginalChanging -= value;
                    this._changingDelegateTable["IntegrationEndTimeOriginal"] = this._IntegrationEndTimeOriginalChanging;
                }
            }

            /// <summary>
            /// Worked trace with one subscriber: add h stores h; remove h stores null; add h again
            /// stores h. The slot follows the latest field value at each step.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationEndTimeOriginalChanged {
                add {
                    this._IntegrationEndTimeOriginalChanged += value;
                    this._changedDelegateTable["IntegrationEndTimeOriginal"] = this._IntegrationEndTimeOriginalChanged;
                }
                remove {
                    this._IntegrationEndTimeOriginalChanged -= value;
                    this._changedDelegateTable["IntegrationEndTimeOriginal"] = this._IntegrationEndTimeOriginalChanged;
                }
            }

            /// <summary>
            /// The stored value can be a multicast delegate, so anything reading the slot gets
            /// every handler in one object, and invoking it calls each handler in turn with the
            /// same arguments.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationMetricQualityFlagsChanging {
                add {
                    this._IntegrationMetricQualityFlagsChanging += value;
                    this._changingDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanging;
                }
                remove {
                    this._IntegrationMetricQualityFlagsChanging -= value;
                    this._changingDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanging;
                }
            }

            /// <summary>
            /// The write follows each -= unconditionally, so even a remove that finds nothing
            /// refreshes the "IntegrationMetricQualityFlags" slot with the unchanged field.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationMetricQualityFlagsChanged {
                add {
                    this._IntegrationMetricQualityFlagsChanged += value;
                    this._changedDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanged;
                }
                remove {
                    this._IntegrationMetricQualityFlagsChanged -= value;
                    this._changedDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanged;
                }
            }

            /// <summary>
            /// "IntegrationQualityMetric" and "IntegrationMetricQualityFlags" are separate slots; a
            /// handler here is stored only under this exact string.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationQualityMetricChanging {
                add {
                    this._IntegrationQualityMetricChanging += value;
                    this._changingDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanging;
                }
                remove {
                    this._IntegrationQualityMetricChanging -= value;
                    this._changingDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanging;
                }
            }

            /// <summary>
            /// The field keeps each subscribed delegate, and through it the delegate's target,
            /// until it is removed; the slot holds that same delegate.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationQualityMetricChanged {
                add {
                    this._IntegrationQualityMetricChanged += value;
                    this._changedDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanged;
                }
                remove {
                    this._IntegrationQualityMetricChanged -= value;
                    this._changedDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanged;
                }
            }

            /// <summary>
            /// Adding h1, h2 and h3 and then removing h2 leaves h1+h3, which is what the
            /// "IntegrationStartTime" slot holds after the remove accessor's second statement.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationStartTimeChanging {
                add {
                    this._IntegrationStartTimeChanging += value;
                    this._changingDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanging;
                }
                remove {
                    this._IntegrationStartTimeChanging -= value;
                    this._changingDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanging;
                }
            }

            /// <summary>
            /// Nothing here validates value; any delegate of the right type is combined into the
            /// field and stored under "IntegrationStartTime".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationStartTimeChanged {
                add {
                    this._IntegrationStartTimeChanged += value;
                    this._changedDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanged;
                }
                remove {
                    this._IntegrationStartTimeChanged -= value;
                    this._changedDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanged;
                }
            }

            /// <summary>
            /// Like the other Original keys, this one has its own Changing and Changed events; this
            /// accessor pair rewrites only the changing-table slot.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationStartTimeOriginalChanging {
                add {
                    this._IntegrationStartTimeOriginalChanging += value;
                    this._changingDelegateTable["IntegrationStartTimeOriginal"] = this._IntegrationStartTimeOriginalChanging;
                }
                remove {
                    this._IntegrationStartTimeOriginalChanging -= value;
                    this._changingDelegateTable["IntegrationStartTimeOriginal"] = this._IntegrationStartTimeOriginalChanging;
                }
            }

            /// <summary>
            /// Removal matches on both method and target, so an instance method subscribed from two
            /// different objects counts as two handlers; removing one leaves the other stored.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationStartTimeOriginalChanged {
                add {
                    this._IntegrationStartTimeOriginalChanged += value;
                    this._changedDelegateTable["IntegrationStartTimeOriginal"] = this._IntegrationStartTimeOriginalChanged;
                }
                remove {
                    this._IntegrationStartTimeOriginalChanged -= value;
                    this._changedDelegateTable["IntegrationStartTimeOriginal"] = this._IntegrationStartTimeOriginalChanged;
                }
            }

            /// <summary>
            /// Subscribing and then unsubscribing the same handler restores the slot's previous
            /// content: starting from g, add h gives g+h and remove h gives g again under
            /// "ISTDConcentrationRatio".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDConcentrationRatioChanging {
                add {
                    this._ISTDConcentrationRatioChanging += value;
                    this._changingDelegateTable["ISTDConcentrationRatio"] = this._ISTDConcentrationRatioChanging;
                }
                remove {
                    this._ISTDConcentrationRatioChanging -= value;
                    this._changingDelegateTable["ISTDConcentrationRatio"] = this._ISTDConcentrationRatioChanging;
                }
            }

            /// <summary>
            /// The Changed slot for "ISTDConcentrationRatio" is also updated in the remove path, so
            /// after the last -= it holds null and no changed handler remains reachable through it.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDConcentrationRatioChanged {
                add {
                    this._ISTDConcentrationRatioChanged += value;
                    this._changedDelegateTable["ISTDConcentrationRatio"] = this._ISTDConcentrationRatioChanged;
                }
                remove {
                    this._ISTDConcentrationRatioChanged -= value;
                    this._changedDelegateTable["ISTDConcentrationRatio"] = this._ISTDConcentrationRatioChanged;
                }
            }

            /// <summary>
            /// Both accessors write the slot from the field, never from value directly, so the slot
            /// holds the full handler list rather than just the latest subscriber.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponsePercentDeviationChanging {
                add {
                    this._ISTDResponsePercentDeviationChanging += value;
                    this._changingDelegateTable["ISTDResponsePercentDeviation"] = this._ISTDResponsePercentDeviationChanging;
                }
                remove {
                    this._ISTDResponsePercentDeviationChanging -= value;
                    this._changingDelegateTable["ISTDResponsePercentDeviation"] = this._ISTDResponsePercentDeviationChanging;
                }
            }

            /// <summary>
            /// With three subscribers a, b, a, one remove of a gives a+b, not b+a: the last
            /// matching entry is dropped and the remaining handlers keep their order.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponsePercentDeviationChanged {
                add {
                    this._ISTDResponsePercentDeviationChanged += value;
                    this._changedDelegateTable["ISTDResponsePercentDeviation"] = this._ISTDResponsePercentDeviationChanged;
                }
                remove {
                    this._ISTDResponsePercentDeviationChanged -= value;
                    this._changedDelegateTable["ISTDResponsePercentDeviation"] = this._ISTDResponsePercentDeviationChanged;
                }
            }

            /// <summary>
            /// The field is updated first so that value is combined with all earlier subscribers;
            /// the slot write then stores that complete list under "ISTDResponseRatio".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponseRatioChanging {
                add {
                    this._ISTDResponseRatioChanging += value;
                    this._changingDelegateTable["ISTDResponseRatio"] = this._ISTDResponseRatioChanging;
                }
                remove {
                    this._ISTDResponseRatioChanging -= value;
                    this._changingDelegateTable["ISTDResponseRatio"] = this._ISTDResponseRatioChanging;
                }
            }

            /// <summary>
            /// Subscribing here never touches the CCISTDResponseRatio or ISTDConcentrationRatio
            /// slots despite the similar wording; each key is its own entry.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponseRatioChanged {
                add {
                    this._ISTDResponseRatioChanged += value;
                    this._changedDelegateTable["ISTDResponseRatio"] = this._ISTDResponseRatioChanged;
                }
                remove {
                    this._ISTDResponseRatioChanged -= value;
                    this._changedDelegateTable["ISTDResponseRatio"] = this._ISTDResponseRatioChanged;
                }
            }

            /// <summary>
            /// Changing handlers for "ManuallyIntegrated" are kept only in the changing table. The
            /// accessor does not compare with the old slot value and simply overwrites it.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ManuallyIntegratedChanging {
                add {
                    this._ManuallyIntegratedChanging += value;
                    this._changingDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanging;
                }
                remove {
                    this._ManuallyIntegratedChanging -= value;
                    this._changingDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanging;
                }
            }

            /// <summary>
            /// Trace from empty: add p stores p; add q stores p+q; remove p stores q. The slot
            /// under "ManuallyIntegrated" equals the field at every step.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ManuallyIntegratedChanged {
                add {
                    this._ManuallyIntegratedChanged += value;
                    this._changedDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanged;
                }
                remove {
                    this._ManuallyIntegratedChanged -= value;
                    this._changedDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanged;
                }
            }

            /// <summary>
            /// Add is not idempotent: adding handler s when s is already present stores s+s, and
            /// invoking the slot delegate would then call s twice.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassAbundanceScoreChanging {
                add {
                    this._MassAbundanceScoreChanging += value;
                    this._changingDelegateTable["MassAbundanceScore"] = this._MassAbundanceScoreChanging;
                }
                remove {
                    this._MassAbundanceScoreChanging -= value;
                    this._changingDelegateTable["MassAbundanceScore"] = this._MassAbundanceScoreChanging;
                }
            }

            /// <summary>
            /// Each -= undoes one earlier matching +=, and the slot is rewritten after either, so
            /// "MassAbundanceScore" tracks the net set of subscriptions.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassAbundanceScoreChanged {
                add {
                    this._MassAbundanceScoreChanged += value;
                    this._changedDelegateTable["MassAbundanceScore"] = this._MassAbundanceScoreChanged;
                }
                remove {
                    this._MassAbundanceScoreChanged -= value;
                    this._changedDelegateTable["MassAbundanceScore"] = this._MassAbundanceScoreChanged;
                }
            }

            /// <summary>
            /// "MassAccuracy" is a prefix of "MassAccuracyScore" but a distinct string key, so the
            /// two slots are independent of each other.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyChanging {
                add {
                    this._MassAccuracyChanging += value;
                    this._changingDelegateTable["MassAccuracy"] = this._MassAccuracyChanging;
                }
                remove {
                    this._MassAccuracyChanging -= value;
                    this._changingDelegateTable["MassAccuracy"] = this._MassAccuracyChanging;
                }
            }

            /// <summary>
            /// Rewriting the slot with a null field after the last removal stops the table from
            /// holding a handler that is no longer subscribed to MassAccuracyChanged.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyChanged {
                add {
                    this._MassAccuracyChanged += value;
                    this._changedDelegateTable["MassAccuracy"] = this._MassAccuracyChanged;
                }
                remove {
                    this._MassAccuracyChanged -= value;
                    this._changedDelegateTable["MassAccuracy"] = this._MassAccuracyChanged;
                }
            }

            /// <summary>
            /// A handler subscribed to both MassAccuracyScoreChanging and MassAccuracyScoreChanged
            /// is stored in both tables, once for each event it was added to.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyScoreChanging {
                add {
                    this._MassAccuracyScoreChanging += value;
                    this._changingDelegateTable["MassAccuracyScore"] = this._MassAccuracyScoreChanging;
                }
                remove {
                    this._MassAccuracyScoreChanging -= value;
                    this._changingDelegateTable["MassAccuracyScore"] = this._MassAccuracyScoreChanging;
                }
            }

            /// <summary>
            /// Two delegates created separately from the same method group on the same object
            /// compare equal. Removing a freshly created one therefore still takes a stored copy
            /// out of the "MassAccuracyScore" slot.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyScoreChanged {
                add {
                    this._MassAccuracyScoreChanged += value;
                    this._changedDelegateTable["MassAccuracyScore"] = this._MassAccuracyScoreChanged;
                }
                remove {
                    this._MassAccuracyScoreChanged -= value;
                    this._changedDelegateTable["MassAccuracyScore"] = this._MassAccuracyScoreChanged;
                }
            }

            /// <summary>
            /// If value itself wraps several methods, += appends all of them, and -= removes them
            /// only where they appear as a contiguous run matching value's whole list.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassMatchScoreChanging {
                add {
                    this._MassMatchScoreChanging += value;
                    this._changingDelegateTable["MassMatchScore"] = this._MassMatchScoreChanging;
                }
                remove {
                    this._MassMatchScoreChanging -= value;
                    this._changingDelegateTable["MassMatchScore"] = this._MassMatchScoreChanging;
                }
            }

            /// <summary>
            /// The "MassMatchScore" slot in the changed table is refreshed after both add and
            /// remove, so it does not keep an entry that the field has dropped.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassMatchScoreChanged {
                add {
                    this._MassMatchScoreChanged += value;
                    this._changedDelegateTable["MassMatchScore"] = this._MassMatchScoreChanged;
                }
                remove {
                    this._MassMatchScoreChanged -= value;
                    this._changedDelegateTable["MassMatchScore"] = this._MassMatchScoreChanged;
                }
            }

            /// <summary>
            /// These accessors only record the handler under "MassSpacingScore"; they invoke
            /// nothing themselves.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassSpacingScoreChanging {
                add {
                    this._MassSpacingScoreChanging += value;
                    this._changingDelegateTable["MassSpacingScore"] = this._MassSpacingScoreChanging;
                }
                remove {
                    this._MassSpacingScoreChanging -= value;
                    this._changingDelegateTable["MassSpacingScore"] = this._MassSpacingScoreChanging;
                }
            }

            /// <summary>
            /// The remove accessor follows the same path as add apart from the operator. After any
            /// mix of adds and removes, the slot holds the remaining handlers in subscription
            /// order.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MassSpacingScoreChanged {
                add {
                    this._MassSpacingScoreChanged += value;
                    this._changedDelegateTable["MassSpacingScore"] = this._MassSpacingScoreChanged;
                }
                remove {
                    this._MassSpacingScoreChanged -= value;
                    this._changedDelegateTable["MassSpacingScore"] = this._MassSpacingScoreChanged;
                }
            }

            /// <summary>
            /// Example: adding the same delegate instance twice and removing it once leaves one
            /// copy, both in the field and in the "MatrixSpikePercentDeviation" changing slot.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentDeviationChanging {
                add {
                    this._MatrixSpikePercentDeviationChanging += value;
                    this._changingDelegateTable["MatrixSpikePercentDeviation"] = this._MatrixSpikePercentDeviationChanging;
                }
                remove {
                    this._MatrixSpikePercentDeviationChanging -= value;
                    this._changingDelegateTable["MatrixSpikePercentDeviation"] = this._MatrixSpikePercentDeviationChanging;
                }
            }

            /// <summary>
            /// Changed subscribers for this key are separate from the Changing ones; removing a
            /// handler here does not remove it from MatrixSpikePercentDeviationChanging.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentDeviationChanged {
                add {
                    this._MatrixSpikePercentDeviationChanged += value;
                    this._changedDelegateTable["MatrixSpikePercentDeviation"] = this._MatrixSpikePercentDeviationChanged;
                }
                remove {
                    this._MatrixSpikePercentDeviationChanged -= value;
                    this._changedDelegateTable["MatrixSpikePercentDeviation"] = this._MatrixSpikePercentDeviationChanged;
                }
            }

            /// <summary>
            /// "MatrixSpikePercentRecovery" shares its stem with "MatrixSpikePercentDeviation" but
            /// is a different slot; each pair of events updates only its own.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryChanging {
                add {
                    this._MatrixSpikePercentRecoveryChanging += value;
                    this._changingDelegateTable["MatrixSpikePercentRecovery"] = this._MatrixSpikePercentRecoveryChanging;
                }
                remove {
                    this._MatrixSpikePercentRecoveryChanging -= value;
                    this._changingDelegateTable["MatrixSpikePercentRecovery"] = this._MatrixSpikePercentRecoveryChanging;
                }
            }

            /// <summary>
            /// After any sequence of calls, the slot value equals the field value, because both
            /// accessors copy the field into the slot as their final step.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryChanged {
                add {
                    this._MatrixSpikePercentRecoveryChanged += value;
                    this._changedDelegateTable["MatrixSpikePercentRecovery"] = this._MatrixSpikePercentRecoveryChanged;
                }
                remove {
                    this._MatrixSpikePercentRecoveryChanged -= value;
                    this._changedDelegateTable["MatrixSpikePercentRecovery"] = this._MatrixSpikePercentRecoveryChanged;
                }
            }

            /// <summary>
            /// The short key "MZ" follows the same rule as the others: the slot in the changing
            /// table is overwritten with the combined field after each add or remove.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MZChanging {
                add {
                    this._MZChanging += value;
                    this._changingDelegateTable["MZ"] = this._MZChanging;
                }
                remove {
                    this._MZChanging -= value;
                    this._changingDelegateTable["MZ"] = this._MZChanging;
                }
            }

            /// <summary>
            /// As with the other events, removing the only subscriber leaves null in both the field
            /// and the "MZ" slot of the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler MZChanged {
                add {
                    this._MZChanged += value;
                    this._changedDelegateTable["MZ"] = this._MZChanged;
                }
                remove {
                    this._MZChanged -= value;
                    this._changedDelegateTable["MZ"] = this._MZChanged;
                }
            }
        }
    }
}
