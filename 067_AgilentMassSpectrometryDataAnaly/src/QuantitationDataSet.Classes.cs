/*
 * Declares per-column Changing and Changed events on the nested target-compound typed table, for
 * columns from CurveFitLimitHigh through KEGGID. Each event has a custom accessor pair that first
 * updates a private multicast delegate field and then writes the field's new value into
 * _changingDelegateTable or _changedDelegateTable under the column's name. Those two keyed tables
 * are the state the events share, so the handlers for a column can be looked up by its name.
 * Subscribers only go through add and remove, and each call keeps the table entry in step with its
 * field.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	using System;
	using System.Xml.Schema;
	using System.Data;
	using System.Xml.Serialization;

	using System.Security.Cryptography;

	///<summary>Represents a strongly typed in-memory cache of data.</summary>
	public partial class QuantitationDataSet : DataSet, IQuantDataSet
	{
        [Serializable()]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public partial class TargetCompoundDataTable : TypedTableBase<TargetCompoundRow>
        {
            /// <summary>
            /// Handlers added here are combined in _CurveFitLimitHighChanging, and that combined
            /// delegate is mirrored under "CurveFitLimitHigh" in _changingDelegateTable, so a
            /// lookup by column name finds the same set.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitLimitHighChanging
            {
                // The field is updated before it is copied into the table. If the two statements
                // were swapped, the entry would hold the delegate from before this subscription.
                // Example: with h1 subscribed, adding h2 makes both the field and the entry h1+h2.
                add { _CurveFitLimitHighChanging += value; _changingDelegateTable["CurveFitLimitHigh"] = _CurveFitLimitHighChanging; }
                // Delegate subtraction drops the last matching occurrence, so if h1 was added
                // twice, one remove leaves it once. Removing a handler that was never added leaves
                // the field as it was, but the same entry is still rewritten.
                remove { _CurveFitLimitHighChanging -= value; _changingDelegateTable["CurveFitLimitHigh"] = _CurveFitLimitHighChanging; }
            }

            /// <summary>
            /// This is the Changed counterpart for the same column. Its delegate goes into
            /// _changedDelegateTable, so both phases share one key in separate tables without
            /// overwriting each other.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitLimitHighChanged
            {
                // Assigning through the indexer replaces whatever was stored under the key. The
                // table therefore holds one combined delegate per column, however many handlers
                // were subscribed.
                add { _CurveFitLimitHighChanged += value; _changedDelegateTable["CurveFitLimitHigh"] = _CurveFitLimitHighChanged; }
                // After the last handler is removed, the field becomes null, and that null is what
                // gets written under "CurveFitLimitHigh".
                remove { _CurveFitLimitHighChanged -= value; _changedDelegateTable["CurveFitLimitHigh"] = _CurveFitLimitHighChanged; }
            }

            /// <summary>
            /// This event follows the same pattern for CurveFitLimitLow. The key literal must match
            /// the one in the Changed accessors, because a mismatched string would file the
            /// handlers under a name the other phase does not use.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitLimitLowChanging
            {
                // Example: subscribing a then b leaves _CurveFitLimitLowChanging as a+b. A
                // combined delegate calls its targets in the order they were added, so a runs
                // before b.
                add { _CurveFitLimitLowChanging += value; _changingDelegateTable["CurveFitLimitLow"] = _CurveFitLimitLowChanging; }
                // Removing a from a+b leaves b in both the field and the "CurveFitLimitLow" entry.
                // Removing b afterwards leaves null in both.
                remove { _CurveFitLimitLowChanging -= value; _changingDelegateTable["CurveFitLimitLow"] = _CurveFitLimitLowChanging; }
            }

            /// <summary>
            /// Subscriptions here touch only the "CurveFitLimitLow" key of the changed table and
            /// never the changing table.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitLimitLowChanged
            {
                // The stored value is the same delegate object held by the field, because
                // delegates are references. Later changes to the field go through these accessors
                // again and overwrite the entry.
                add { _CurveFitLimitLowChanged += value; _changedDelegateTable["CurveFitLimitLow"] = _CurveFitLimitLowChanged; }
                remove { _CurveFitLimitLowChanged -= value; _changedDelegateTable["CurveFitLimitLow"] = _CurveFitLimitLowChanged; }
            }

            /// <summary>
            /// Renaming this column would mean updating the key string in four places: add and
            /// remove in both the Changing and the Changed event.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitMinimumRChanging
            {
                // Each add assigns a new delegate to the field, since delegates are immutable and
                // += produces a new one. The table must receive that new instance, which is why
                // the assignment follows the combine.
                add { _CurveFitMinimumRChanging += value; _changingDelegateTable["CurveFitMinimumR"] = _CurveFitMinimumRChanging; }
                // Subtracting a handler from a field that is already null leaves it null and
                // writes null under "CurveFitMinimumR".
                remove { _CurveFitMinimumRChanging -= value; _changingDelegateTable["CurveFitMinimumR"] = _CurveFitMinimumRChanging; }
            }

            /// <summary>
            /// This is the Changed phase for CurveFitMinimumR, with handlers kept in
            /// _CurveFitMinimumRChanged.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitMinimumRChanged
            {
                // Example: adding the same handler h twice stores h+h. Each time the combined
                // delegate is invoked, h runs twice.
                add { _CurveFitMinimumRChanged += value; _changedDelegateTable["CurveFitMinimumR"] = _CurveFitMinimumRChanged; }
                remove { _CurveFitMinimumRChanged -= value; _changedDelegateTable["CurveFitMinimumR"] = _CurveFitMinimumRChanged; }
            }

            /// <summary>
            /// CurveFitMinimumR2 has its own field and key, distinct from CurveFitMinimumR. The two
            /// strings differ only by the trailing 2, so both must be kept exact.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitMinimumR2Changing
            {
                // The field name and the key differ only by the Changing suffix and the leading
                // underscore. Matching them keeps each column's handlers filed under that column's
                // name.
                add { _CurveFitMinimumR2Changing += value; _changingDelegateTable["CurveFitMinimumR2"] = _CurveFitMinimumR2Changing; }
                remove { _CurveFitMinimumR2Changing -= value; _changingDelegateTable["CurveFitMinimumR2"] = _CurveFitMinimumR2Changing; }
            }

            /// <summary>
            /// The Changed phase for CurveFitMinimumR2 is mirrored into _changedDelegateTable.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitMinimumR2Changed
            {
                // Example: with h1 and h2 subscribed and h1 removed, the entry becomes h2 alone.
                // Adding h1 back yields h2+h1, so h1 is now called second.
                add { _CurveFitMinimumR2Changed += value; _changedDelegateTable["CurveFitMinimumR2"] = _CurveFitMinimumR2Changed; }
                remove { _CurveFitMinimumR2Changed -= value; _changedDelegateTable["CurveFitMinimumR2"] = _CurveFitMinimumR2Changed; }
            }

            /// <summary>
            /// CurveFitOrigin uses the same accessor pattern, and its key is "CurveFitOrigin".
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitOriginChanging
            {
                // Only the changing table is written here, and only under "CurveFitOrigin", so
                // subscriptions to other columns are unaffected.
                add { _CurveFitOriginChanging += value; _changingDelegateTable["CurveFitOrigin"] = _CurveFitOriginChanging; }
                remove { _CurveFitOriginChanging -= value; _changingDelegateTable["CurveFitOrigin"] = _CurveFitOriginChanging; }
            }

            /// <summary>
            /// Handlers for the Changed phase of CurveFitOrigin are kept apart from those for its
            /// Changing phase.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitOriginChanged
            {
                add { _CurveFitOriginChanged += value; _changedDelegateTable["CurveFitOrigin"] = _CurveFitOriginChanged; }
                remove { _CurveFitOriginChanged -= value; _changedDelegateTable["CurveFitOrigin"] = _CurveFitOriginChanged; }
            }

            /// <summary>
            /// CurveFitR is a separate key from CurveFitR2 below, even though one name is a prefix
            /// of the other.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitRChanging
            {
                // The combined delegate in _CurveFitRChanging replaces the previous "CurveFitR"
                // entry.
                add { _CurveFitRChanging += value; _changingDelegateTable["CurveFitR"] = _CurveFitRChanging; }
                remove { _CurveFitRChanging -= value; _changingDelegateTable["CurveFitR"] = _CurveFitRChanging; }
            }

            /// <summary>
            /// The Changed-phase handlers for CurveFitR live in _CurveFitRChanged and under
            /// "CurveFitR" in the changed table.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitRChanged
            {
                add { _CurveFitRChanged += value; _changedDelegateTable["CurveFitR"] = _CurveFitRChanged; }
                remove { _CurveFitRChanged -= value; _changedDelegateTable["CurveFitR"] = _CurveFitRChanged; }
            }

            /// <summary>
            /// CurveFitR2 repeats the pattern with its own field and key.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitR2Changing
            {
                add { _CurveFitR2Changing += value; _changingDelegateTable["CurveFitR2"] = _CurveFitR2Changing; }
                remove { _CurveFitR2Changing -= value; _changingDelegateTable["CurveFitR2"] = _CurveFitR2Changing; }
            }

            /// <summary>
            /// These are the Changed-phase handlers for CurveFitR2.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitR2Changed
            {
                add { _CurveFitR2Changed += value; _changedDelegateTable["CurveFitR2"] = _CurveFitR2Changed; }
                remove { _CurveFitR2Changed -= value; _changedDelegateTable["CurveFitR2"] = _CurveFitR2Changed; }
            }

            /// <summary>
            /// CurveFitStatus has its own Changing field, mirrored under "CurveFitStatus".
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitStatusChanging
            {
                // The entry is rewritten on every add, even when the same handler is already
                // present. A duplicate subscription therefore changes the entry to a delegate that
                // contains the handler twice.
                add { _CurveFitStatusChanging += value; _changingDelegateTable["CurveFitStatus"] = _CurveFitStatusChanging; }
                remove { _CurveFitStatusChanging -= value; _changingDelegateTable["CurveFitStatus"] = _CurveFitStatusChanging; }
            }

            /// <summary>
            /// These are the Changed-phase handlers for CurveFitStatus.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitStatusChanged
            {
                add { _CurveFitStatusChanged += value; _changedDelegateTable["CurveFitStatus"] = _CurveFitStatusChanged; }
                remove { _CurveFitStatusChanged -= value; _changedDelegateTable["CurveFitStatus"] = _CurveFitStatusChanged; }
            }

            /// <summary>
            /// CurveFitWeight gets the same pairing of private field and "CurveFitWeight" key.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitWeightChanging
            {
                add { _CurveFitWeightChanging += value; _changingDelegateTable["CurveFitWeight"] = _CurveFitWeightChanging; }
                remove { _CurveFitWeightChanging -= value; _changingDelegateTable["CurveFitWeight"] = _CurveFitWeightChanging; }
            }

            /// <summary>
            /// These are the Changed-phase handlers for CurveFitWeight.
            /// </summary>
            public event DataColumnChangeEventHandler CurveFitWeightChanged
            {
                add { _CurveFitWeightChanged += value; _changedDelegateTable["CurveFitWeight"] = _CurveFitWeightChanged; }
                remove { _CurveFitWeightChanged -= value; _changedDelegateTable["CurveFitWeight"] = _CurveFitWeightChanged; }
            }

            /// <summary>
            /// DilutionHighestConcentration follows the same accessor pattern for the Changing
            /// phase.
            /// </summary>
            public event DataColumnChangeEventHandler DilutionHighestConcentrationChanging
            {
                // The key "DilutionHighestConcentration" must stay identical in this add, the
                // remove below, and both Changed accessors.
                add { _DilutionHighestConcentrationChanging += value; _changingDelegateTable["DilutionHighestConcentration"] = _DilutionHighestConcentrationChanging; }
                remove { _DilutionHighestConcentrationChanging -= value; _changingDelegateTable["DilutionHighestConcentration"] = _DilutionHighestConcentrationChanging; }
            }

            /// <summary>
            /// The Changed phase for DilutionHighestConcentration is stored under the same key in
            /// the other table.
            /// </summary>
            public event DataColumnChangeEventHandler DilutionHighestConcentrationChanged
            {
                add { _DilutionHighestConcentrationChanged += value; _changedDelegateTable["DilutionHighestConcentration"] = _DilutionHighestConcentrationChanged; }
                remove { _DilutionHighestConcentrationChanged -= value; _changedDelegateTable["DilutionHighestConcentration"] = _DilutionHighestConcentrationChanged; }
            }

            /// <summary>
            /// DilutionPattern has a Changing field whose value is mirrored into
            /// _changingDelegateTable.
            /// </summary>
            public event DataColumnChangeEventHandler DilutionPatternChanging
            {
                add { _DilutionPatternChanging += value; _changingDelegateTable["DilutionPattern"] = _DilutionPatternChanging; }
                remove { _DilutionPatternChanging -= value; _changingDelegateTable["DilutionPattern"] = _DilutionPatternChanging; }
            }

            /// <summary>
            /// These are the Changed-phase handlers for DilutionPattern.
            /// </summary>
            public event DataColumnChangeEventHandler DilutionPatternChanged
            {
                add { _DilutionPatternChanged += value; _changedDelegateTable["DilutionPattern"] = _DilutionPatternChanged; }
                remove { _DilutionPatternChanged -= value; _changedDelegateTable["DilutionPattern"] = _DilutionPatternChanged; }
            }

            /// <summary>
            /// DynamicTargetCompoundID has its own field and key, separate from the similarly named
            /// ID column further down.
            /// </summary>
            public event DataColumnChangeEventHandler DynamicTargetCompoundIDChanging
            {
                add { _DynamicTargetCompoundIDChanging += value; _changingDelegateTable["DynamicTargetCompoundID"] = _DynamicTargetCompoundIDChanging; }
                remove { _DynamicTargetCompoundIDChanging -= value; _changingDelegateTable["DynamicTargetCompoundID"] = _DynamicTargetCompoundIDChanging; }
            }

            /// <summary>
            /// The Changed phase for DynamicTargetCompoundID is mirrored into the changed table.
            /// </summary>
            public event DataColumnChangeEventHandler DynamicTargetCompoundIDChanged
            {
                add { _DynamicTargetCompoundIDChanged += value; _changedDelegateTable["DynamicTargetCompoundID"] = _DynamicTargetCompoundIDChanged; }
                remove { _DynamicTargetCompoundIDChanged -= value; _changedDelegateTable["DynamicTargetCompoundID"] = _DynamicTargetCompoundIDChanged; }
            }

            /// <summary>
            /// DynamicTargetRank follows the same Changing-phase pattern.
            /// </summary>
            public event DataColumnChangeEventHandler DynamicTargetRankChanging
            {
                add { _DynamicTargetRankChanging += value; _changingDelegateTable["DynamicTargetRank"] = _DynamicTargetRankChanging; }
                remove { _DynamicTargetRankChanging -= value; _changingDelegateTable["DynamicTargetRank"] = _DynamicTargetRankChanging; }
            }

            /// <summary>
            /// These are the Changed-phase handlers for DynamicTargetRank.
            /// </summary>
            public event DataColumnChangeEventHandler DynamicTargetRankChanged
            {
                add { _DynamicTargetRankChanged += value; _changedDelegateTable["DynamicTargetRank"] = _DynamicTargetRankChanged; }
                remove { _DynamicTargetRankChanged -= value; _changedDelegateTable["DynamicTargetRank"] = _DynamicTargetRankChanged; }
            }

            /// <summary>
            /// ExpectedConcentration has a Changing field mirrored under "ExpectedConcentration".
            /// </summary>
            public event DataColumnChangeEventHandler ExpectedConcentrationChanging
            {
                add { _ExpectedConcentrationChanging += value; _changingDelegateTable["ExpectedConcentration"] = _ExpectedConcentrationChanging; }
                remove { _ExpectedConcentrationChanging -= value; _changingDelegateTable["ExpectedConcentration"] = _ExpectedConcentrationChanging; }
            }

            /// <summary>
            /// These are the Changed-phase handlers for ExpectedConcentration.
            /// </summary>
            public event DataColumnChangeEventHandler ExpectedConcentrationChanged
            {
                add { _ExpectedConcentrationChanged += value; _changedDelegateTable["ExpectedConcentration"] = _ExpectedConcentrationChanged; }
                remove { _ExpectedConcentrationChanged -= value; _changedDelegateTable["ExpectedConcentration"] = _ExpectedConcentrationChanged; }
            }

            /// <summary>
            /// FragmentorVoltage and FragmentorVoltageDelta below are distinct keys, and each keeps
            /// its own delegates.
            /// </summary>
            public event DataColumnChangeEventHandler FragmentorVoltageChanging
            {
                add { _FragmentorVoltageChanging += value; _changingDelegateTable["FragmentorVoltage"] = _FragmentorVoltageChanging; }
                remove { _FragmentorVoltageChanging -= value; _changingDelegateTable["FragmentorVoltage"] = _FragmentorVoltageChanging; }
            }

            public event DataColumnChangeEventHandler FragmentorVoltageChanged
            {
                add { _FragmentorVoltageChanged += value; _changedDelegateTable["FragmentorVoltage"] = _FragmentorVoltageChanged; }
                remove { _FragmentorVoltageChanged -= value; _changedDelegateTable["FragmentorVoltage"] = _FragmentorVoltageChanged; }
            }

            /// <summary>
            /// This event is for FragmentorVoltageDelta. Subscribing here does not alter the
            /// "FragmentorVoltage" entry.
            /// </summary>
            public event DataColumnChangeEventHandler FragmentorVoltageDeltaChanging
            {
                add { _FragmentorVoltageDeltaChanging += value; _changingDelegateTable["FragmentorVoltageDelta"] = _FragmentorVoltageDeltaChanging; }
                remove { _FragmentorVoltageDeltaChanging -= value; _changingDelegateTable["FragmentorVoltageDelta"] = _FragmentorVoltageDeltaChanging; }
            }

            public event DataColumnChangeEventHandler FragmentorVoltageDeltaChanged
            {
                add { _FragmentorVoltageDeltaChanged += value; _changedDelegateTable["FragmentorVoltageDelta"] = _FragmentorVoltageDeltaChanged; }
                remove { _FragmentorVoltageDeltaChanged -= value; _changedDelegateTable["FragmentorVoltageDelta"] = _FragmentorVoltageDeltaChanged; }
            }

            /// <summary>
            /// FullWidthHalfMaximumLimitHigh is paired with FullWidthHalfMaximumLimitLow below, and
            /// each has independent handlers in both tables.
            /// </summary>
            public event DataColumnChangeEventHandler FullWidthHalfMaximumLimitHighChanging
            {
                add { _FullWidthHalfMaximumLimitHighChanging += value; _changingDelegateTable["FullWidthHalfMaximumLimitHigh"] = _FullWidthHalfMaximumLimitHighChanging; }
                remove { _FullWidthHalfMaximumLimitHighChanging -= value; _changingDelegateTable["FullWidthHalfMaximumLimitHigh"] = _FullWidthHalfMaximumLimitHighChanging; }
            }

            public event DataColumnChangeEventHandler FullWidthHalfMaximumLimitHighChanged
            {
                add { _FullWidthHalfMaximumLimitHighChanged += value; _changedDelegateTable["FullWidthHalfMaximumLimitHigh"] = _FullWidthHalfMaximumLimitHighChanged; }
                remove { _FullWidthHalfMaximumLimitHighChanged -= value; _changedDelegateTable["FullWidthHalfMaximumLimitHigh"] = _FullWidthHalfMaximumLimitHighChanged; }
            }

            /// <summary>
            /// FullWidthHalfMaximumLimitLow has a Changing field mirrored under its own key.
            /// </summary>
            public event DataColumnChangeEventHandler FullWidthHalfMaximumLimitLowChanging
            {
                add { _FullWidthHalfMaximumLimitLowChanging += value; _changingDelegateTable["FullWidthHalfMaximumLimitLow"] = _FullWidthHalfMaximumLimitLowChanging; }
                remove { _FullWidthHalfMaximumLimitLowChanging -= value; _changingDelegateTable["FullWidthHalfMaximumLimitLow"] = _FullWidthHalfMaximumLimitLowChanging; }
            }

            public event DataColumnChangeEventHandler FullWidthHalfMaximumLimitLowChanged
            {
                add { _FullWidthHalfMaximumLimitLowChanged += value; _changedDelegateTable["FullWidthHalfMaximumLimitLow"] = _FullWidthHalfMaximumLimitLowChanged; }
                remove { _FullWidthHalfMaximumLimitLowChanged -= value; _changedDelegateTable["FullWidthHalfMaximumLimitLow"] = _FullWidthHalfMaximumLimitLowChanged; }
            }

            /// <summary>
            /// The GraphicPeakChromatogram, GraphicPeakQualifiers and GraphicPeakSpectrum events
            /// use separate keys and do not share handlers.
            /// </summary>
            public event DataColumnChangeEventHandler GraphicPeakChromatogramChanging
            {
                add { _GraphicPeakChromatogramChanging += value; _changingDelegateTable["GraphicPeakChromatogram"] = _GraphicPeakChromatogramChanging; }
                remove { _GraphicPeakChromatogramChanging -= value; _changingDelegateTable["GraphicPeakChromatogram"] = _GraphicPeakChromatogramChanging; }
            }

            public event DataColumnChangeEventHandler GraphicPeakChromatogramChanged
            {
                add { _GraphicPeakChromatogramChanged += value; _changedDelegateTable["GraphicPeakChromatogram"] = _GraphicPeakChromatogramChanged; }
                remove { _GraphicPeakChromatogramChanged -= value; _changedDelegateTable["GraphicPeakChromatogram"] = _GraphicPeakChromatogramChanged; }
            }

            public event DataColumnChangeEventHandler GraphicPeakQualifiersChanging
            {
                add { _GraphicPeakQualifiersChanging += value; _changingDelegateTable["GraphicPeakQualifiers"] = _GraphicPeakQualifiersChanging; }
                remove { _GraphicPeakQualifiersChanging -= value; _changingDelegateTable["GraphicPeakQualifiers"] = _GraphicPeakQualifiersChanging; }
            }

            public event DataColumnChangeEventHandler GraphicPeakQualifiersChanged
            {
                add { _GraphicPeakQualifiersChanged += value; _changedDelegateTable["GraphicPeakQualifiers"] = _GraphicPeakQualifiersChanged; }
                remove { _GraphicPeakQualifiersChanged -= value; _changedDelegateTable["GraphicPeakQualifiers"] = _GraphicPeakQualifiersChanged; }
            }

            public event DataColumnChangeEventHandler GraphicPeakSpectrumChanging
            {
                add { _GraphicPeakSpectrumChanging += value; _changingDelegateTable["GraphicPeakSpectrum"] = _GraphicPeakSpectrumChanging; }
                remove { _GraphicPeakSpectrumChanging -= value; _changingDelegateTable["GraphicPeakSpectrum"] = _GraphicPeakSpectrumChanging; }
            }

            public event DataColumnChangeEventHandler GraphicPeakSpectrumChanged
            {
                add { _GraphicPeakSpectrumChanged += value; _changedDelegateTable["GraphicPeakSpectrum"] = _GraphicPeakSpectrumChanged; }
                remove { _GraphicPeakSpectrumChanged -= value; _changedDelegateTable["GraphicPeakSpectrum"] = _GraphicPeakSpectrumChanged; }
            }

            /// <summary>
            /// GraphicTargetCompoundCalibration follows the same Changing-phase pattern.
            /// </summary>
            public event DataColumnChangeEventHandler GraphicTargetCompoundCalibrationChanging
            {
                add { _GraphicTargetCompoundCalibrationChanging += value; _changingDelegateTable["GraphicTargetCompoundCalibration"] = _GraphicTargetCompoundCalibrationChanging; }
                remove { _GraphicTargetCompoundCalibrationChanging -= value; _changingDelegateTable["GraphicTargetCompoundCalibration"] = _GraphicTargetCompoundCalibrationChanging; }
            }

            public event DataColumnChangeEventHandler GraphicTargetCompoundCalibrationChanged
            {
                add { _GraphicTargetCompoundCalibrationChanged += value; _changedDelegateTable["GraphicTargetCompoundCalibration"] = _GraphicTargetCompoundCalibrationChanged; }
                remove { _GraphicTargetCompoundCalibrationChanged -= value; _changedDelegateTable["GraphicTargetCompoundCalibration"] = _GraphicTargetCompoundCalibrationChanged; }
            }

            /// <summary>
            /// The ID column uses the short key "ID". A handler attached here is not attached to
            /// any of the other ID-suffixed columns.
            /// </summary>
            public event DataColumnChangeEventHandler IDChanging
            {
                // Example: adding h makes _IDChanging equal h, and that is what "ID" holds in the
                // changing table.
                add { _IDChanging += value; _changingDelegateTable["ID"] = _IDChanging; }
                remove { _IDChanging -= value; _changingDelegateTable["ID"] = _IDChanging; }
            }

            /// <summary>
            /// The Changed-phase handlers for ID are stored under "ID" in the changed table.
            /// </summary>
            public event DataColumnChangeEventHandler IDChanged
            {
                add { _IDChanged += value; _changedDelegateTable["ID"] = _IDChanged; }
                remove { _IDChanged -= value; _changedDelegateTable["ID"] = _IDChanged; }
            }

            /// <summary>
            /// IntegrationParameters and IntegrationParametersModified are separate keys, so
            /// changes to one column's handlers leave the other's entry untouched.
            /// </summary>
            public event DataColumnChangeEventHandler IntegrationParametersChanging
            {
                add { _IntegrationParametersChanging += value; _changingDelegateTable["IntegrationParameters"] = _IntegrationParametersChanging; }
                remove { _IntegrationParametersChanging -= value; _changingDelegateTable["IntegrationParameters"] = _IntegrationParametersChanging; }
            }

            public event DataColumnChangeEventHandler IntegrationParametersChanged
            {
                add { _IntegrationParametersChanged += value; _changedDelegateTable["IntegrationParameters"] = _IntegrationParametersChanged; }
                remove { _IntegrationParametersChanged -= value; _changedDelegateTable["IntegrationParameters"] = _IntegrationParametersChanged; }
            }

            /// <summary>
            /// IntegrationParametersModified has its own Changing field and key.
            /// </summary>
            public event DataColumnChangeEventHandler IntegrationParametersModifiedChanging
            {
                add { _IntegrationParametersModifiedChanging += value; _changingDelegateTable["IntegrationParametersModified"] = _IntegrationParametersModifiedChanging; }
                remove { _IntegrationParametersModifiedChanging -= value; _changingDelegateTable["IntegrationParametersModified"] = _IntegrationParametersModifiedChanging; }
            }

            public event DataColumnChangeEventHandler IntegrationParametersModifiedChanged
            {
                add { _IntegrationParametersModifiedChanged += value; _changedDelegateTable["IntegrationParametersModified"] = _IntegrationParametersModifiedChanged; }
                remove { _IntegrationParametersModifiedChanged -= value; _changedDelegateTable["IntegrationParametersModified"] = _IntegrationParametersModifiedChanged; }
            }

            /// <summary>
            /// Integrator follows the same pattern for its Changing phase.
            /// </summary>
            public event DataColumnChangeEventHandler IntegratorChanging
            {
                add { _IntegratorChanging += value; _changingDelegateTable["Integrator"] = _IntegratorChanging; }
                remove { _IntegratorChanging -= value; _changingDelegateTable["Integrator"] = _IntegratorChanging; }
            }

            public event DataColumnChangeEventHandler IntegratorChanged
            {
                add { _IntegratorChanged += value; _changedDelegateTable["Integrator"] = _IntegratorChanged; }
                remove { _IntegratorChanged -= value; _changedDelegateTable["Integrator"] = _IntegratorChanged; }
            }

            /// <summary>
            /// IonPolarity has a Changing field mirrored under "IonPolarity".
            /// </summary>
            public event DataColumnChangeEventHandler IonPolarityChanging
            {
                add { _IonPolarityChanging += value; _changingDelegateTable["IonPolarity"] = _IonPolarityChanging; }
                remove { _IonPolarityChanging -= value; _changingDelegateTable["IonPolarity"] = _IonPolarityChanging; }
            }

            public event DataColumnChangeEventHandler IonPolarityChanged
            {
                add { _IonPolarityChanged += value; _changedDelegateTable["IonPolarity"] = _IonPolarityChanged; }
                remove { _IonPolarityChanged -= value; _changedDelegateTable["IonPolarity"] = _IonPolarityChanged; }
            }

            /// <summary>
            /// IonSource has a Changing field mirrored under "IonSource".
            /// </summary>
            public event DataColumnChangeEventHandler IonSourceChanging
            {
                add { _IonSourceChanging += value; _changingDelegateTable["IonSource"] = _IonSourceChanging; }
                remove { _IonSourceChanging -= value; _changingDelegateTable["IonSource"] = _IonSourceChanging; }
            }

            public event DataColumnChangeEventHandler IonSourceChanged
            {
                add { _IonSourceChanged += value; _changedDelegateTable["IonSource"] = _IonSourceChanged; }
                remove { _IonSourceChanged -= value; _changedDelegateTable["IonSource"] = _IonSourceChanged; }
            }

            /// <summary>
            /// The ISTD-prefixed events from here on each keep their own field and key. They share
            /// only the tables, not any delegate.
            /// </summary>
            public event DataColumnChangeEventHandler ISTDCompoundIDChanging
            {
                add { _ISTDCompoundIDChanging += value; _changingDelegateTable["ISTDCompoundID"] = _ISTDCompoundIDChanging; }
                remove { _ISTDCompoundIDChanging -= value; _changingDelegateTable["ISTDCompoundID"] = _ISTDCompoundIDChanging; }
            }

            public event DataColumnChangeEventHandler ISTDCompoundIDChanged
            {
                add { _ISTDCompoundIDChanged += value; _changedDelegateTable["ISTDCompoundID"] = _ISTDCompoundIDChanged; }
                remove { _ISTDCompoundIDChanged -= value; _changedDelegateTable["ISTDCompoundID"] = _ISTDCompoundIDChanged; }
            }

            public event DataColumnChangeEventHandler ISTDConcentrationChanging
            {
                add { _ISTDConcentrationChanging += value; _changingDelegateTable["ISTDConcentration"] = _ISTDConcentrationChanging; }
                remove { _ISTDConcentrationChanging -= value; _changingDelegateTable["ISTDConcentration"] = _ISTDConcentrationChanging; }
            }

            public event DataColumnChangeEventHandler ISTDConcentrationChanged
            {
                add { _ISTDConcentrationChanged += value; _changedDelegateTable["ISTDConcentration"] = _ISTDConcentrationChanged; }
                remove { _ISTDConcentrationChanged -= value; _changedDelegateTable["ISTDConcentration"] = _ISTDConcentrationChanged; }
            }

            /// <summary>
            /// ISTDFlag follows the same pattern for its Changing phase.
            /// </summary>
            public event DataColumnChangeEventHandler ISTDFlagChanging
            {
                add { _ISTDFlagChanging += value; _changingDelegateTable["ISTDFlag"] = _ISTDFlagChanging; }
                remove { _ISTDFlagChanging -= value; _changingDelegateTable["ISTDFlag"] = _ISTDFlagChanging; }
            }

            public event DataColumnChangeEventHandler ISTDFlagChanged
            {
                add { _ISTDFlagChanged += value; _changedDelegateTable["ISTDFlag"] = _ISTDFlagChanged; }
                remove { _ISTDFlagChanged -= value; _changedDelegateTable["ISTDFlag"] = _ISTDFlagChanged; }
            }

            /// <summary>
            /// ISTDResponseLimitHigh and ISTDResponseLimitLow are stored under separate keys.
            /// </summary>
            public event DataColumnChangeEventHandler ISTDResponseLimitHighChanging
            {
                add { _ISTDResponseLimitHighChanging += value; _changingDelegateTable["ISTDResponseLimitHigh"] = _ISTDResponseLimitHighChanging; }
                remove { _ISTDResponseLimitHighChanging -= value; _changingDelegateTable["ISTDResponseLimitHigh"] = _ISTDResponseLimitHighChanging; }
            }

            public event DataColumnChangeEventHandler ISTDResponseLimitHighChanged
            {
                add { _ISTDResponseLimitHighChanged += value; _changedDelegateTable["ISTDResponseLimitHigh"] = _ISTDResponseLimitHighChanged; }
                remove { _ISTDResponseLimitHighChanged -= value; _changedDelegateTable["ISTDResponseLimitHigh"] = _ISTDResponseLimitHighChanged; }
            }

            public event DataColumnChangeEventHandler ISTDResponseLimitLowChanging
            {
                add { _ISTDResponseLimitLowChanging += value; _changingDelegateTable["ISTDResponseLimitLow"] = _ISTDResponseLimitLowChanging; }
                remove { _ISTDResponseLimitLowChanging -= value; _changingDelegateTable["ISTDResponseLimitLow"] = _ISTDResponseLimitLowChanging; }
            }

            public event DataColumnChangeEventHandler ISTDResponseLimitLowChanged
            {
                add { _ISTDResponseLimitLowChanged += value; _changedDelegateTable["ISTDResponseLimitLow"] = _ISTDResponseLimitLowChanged; }
                remove { _ISTDResponseLimitLowChanged -= value; _changedDelegateTable["ISTDResponseLimitLow"] = _ISTDResponseLimitLowChanged; }
            }

            /// <summary>
            /// For ISTDResponseMaximumPercentDeviation, the long key string must match the field's
            /// column name exactly for a lookup by that name to succeed.
            /// </summary>
            public event DataColumnChangeEventHandler ISTDResponseMaximumPercentDeviationChanging
            {
                add { _ISTDResponseMaximumPercentDeviationChanging += value; _changingDelegateTable["ISTDResponseMaximumPercentDeviation"] = _ISTDResponseMaximumPercentDeviationChanging; }
                remove { _ISTDResponseMaximumPercentDeviationChanging -= value; _changingDelegateTable["ISTDResponseMaximumPercentDeviation"] = _ISTDResponseMaximumPercentDeviationChanging; }
            }

            public event DataColumnChangeEventHandler ISTDResponseMaximumPercentDeviationChanged
            {
                add { _ISTDResponseMaximumPercentDeviationChanged += value; _changedDelegateTable["ISTDResponseMaximumPercentDeviation"] = _ISTDResponseMaximumPercentDeviationChanged; }
                remove { _ISTDResponseMaximumPercentDeviationChanged -= value; _changedDelegateTable["ISTDResponseMaximumPercentDeviation"] = _ISTDResponseMaximumPercentDeviationChanged; }
            }

            /// <summary>
            /// ISTDResponseMinimumPercentDeviation mirrors its Changing-phase delegate under its
            /// own key.
            /// </summary>
            public event DataColumnChangeEventHandler ISTDResponseMinimumPercentDeviationChanging
            {
                add { _ISTDResponseMinimumPercentDeviationChanging += value; _changingDelegateTable["ISTDResponseMinimumPercentDeviation"] = _ISTDResponseMinimumPercentDeviationChanging; }
                remove { _ISTDResponseMinimumPercentDeviationChanging -= value; _changingDelegateTable["ISTDResponseMinimumPercentDeviation"] = _ISTDResponseMinimumPercentDeviationChanging; }
            }

            public event DataColumnChangeEventHandler ISTDResponseMinimumPercentDeviationChanged
            {
                add { _ISTDResponseMinimumPercentDeviationChanged += value; _changedDelegateTable["ISTDResponseMinimumPercentDeviation"] = _ISTDResponseMinimumPercentDeviationChanged; }
                remove { _ISTDResponseMinimumPercentDeviationChanged -= value; _changedDelegateTable["ISTDResponseMinimumPercentDeviation"] = _ISTDResponseMinimumPercentDeviationChanged; }
            }

            /// <summary>
            /// KEGGID is the last column handled here, and it uses the same add-then-mirror pattern
            /// as every event above.
            /// </summary>
            public event DataColumnChangeEventHandler KEGGIDChanging
            {
                add { _KEGGIDChanging += value; _changingDelegateTable["KEGGID"] = _KEGGIDChanging; }
                remove { _KEGGIDChanging -= value; _changingDelegateTable["KEGGID"] = _KEGGIDChanging; }
            }

            public event DataColumnChangeEventHandler KEGGIDChanged
            {
                // As with the other columns, the Changed entry for KEGGID is replaced on each add
                // rather than appended to.
                add { _KEGGIDChanged += value; _changedDelegateTable["KEGGID"] = _KEGGIDChanged; }
                // Removing the final KEGGID Changed handler writes null under "KEGGID" in
                // _changedDelegateTable.
                remove { _KEGGIDChanged -= value; _changedDelegateTable["KEGGID"] = _KEGGIDChanged; }
            }
        }
    }
}
