/*
 * Holds the field-level state of a strongly typed table of target-compound rows nested inside a
 * quantitation data set. The state has three parts: a DataColumn reference per column, a Changing
 * and a Changed delegate slot for most of those columns, and two string-keyed dictionaries of the
 * same delegate type alongside a boolean about column events and an IQuantDataSet reference. None
 * of these fields has an initializer, so every reference starts null and the boolean starts false
 * until something assigns them. The 460 per-column delegate fields form 230 Changing/Changed
 * pairs, while 236 DataColumn fields are declared, so six columns have no per-column delegate
 * slots.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    public partial class QuantitationDataSet : System.Data.DataSet, IQuantDataSet {
        public partial class TargetCompoundDataTable : System.Data.TypedTableBase<TargetCompoundRow> {
            /// <summary>
            /// Per-name store of Changing handlers, separate from the 230 dedicated Changing slots
            /// below. With the default comparer a Dictionary&lt;string, ...&gt; compares keys
            /// ordinally and case-sensitively, so "RetentionTime" and "retentiontime" would be two
            /// entries. A null key is rejected, Add on an existing key throws while the indexer
            /// setter overwrites, and the indexer getter throws on a missing key where TryGetValue
            /// returns false. With no initializer the field is null, so any use before assignment
            /// throws NullReferenceException.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler> _changingDelegateTable;

            /// <summary>
            /// Same shape as the Changing dictionary but a separate instance, so a key can carry a
            /// Changed handler with no Changing handler or the reverse. The same case-sensitive key
            /// matching, null-key rejection and null-before-assignment rules apply here.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            /// <summary>
            /// The only value-typed field on the table. Without an initializer it is false on every
            /// newly constructed table. Nothing in these declarations ties it to the dictionaries
            /// or the per-column slots, so its effect depends entirely on the code that reads it.
            /// </summary>
            private bool m_columnEventsDisabled;

            /// <summary>
            /// Start of the per-column delegate slots: for each column, a Changing field is
            /// declared directly before its Changed field. A DataColumnChangeEventHandler receives
            /// the sender and a DataColumnChangeEventArgs that exposes Row, Column and
            /// ProposedValue. When DataTable raises ColumnChanging, a handler can replace
            /// ProposedValue to change what gets stored. Each slot is null until assigned, so
            /// invoking one needs a null check (for example ?.Invoke) or it throws
            /// NullReferenceException.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _BatchIDChanging;

            /// <summary>
            /// A delegate field can hold a multicast chain. Combining with += appends a handler and
            /// -= removes the last matching one, and removing the only handler sets the field back
            /// to null, so the null check is needed after every unsubscribe, not just at start-up.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _BatchIDChanged;

            /// <summary>
            /// BatchID, SampleID and CompoundID come first in both the delegate block and the
            /// column block. The remaining names run broadly alphabetically, with exceptions such
            /// as AreaCorrectionSelectedMZ placed before AreaCorrectionMZ and
            /// MatrixSpikeMaximumPercentDeviation placed before
            /// MatrixSpikeBMaximumPercentDeviation. That order therefore cannot be relied on to
            /// find a slot by binary search or by position.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _SampleIDChanging;

            private System.Data.DataColumnChangeEventHandler _SampleIDChanged;

            /// <summary>
            /// CompoundID here is a different column from the ID column and from ISTDCompoundID,
            /// CalibrationReferenceCompoundID, DynamicTargetCompoundID and
            /// UserDefinedTargetCompoundID. Each has its own pair of slots, so a handler on this
            /// pair sees changes to this column only.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _CompoundIDChanging;

            private System.Data.DataColumnChangeEventHandler _CompoundIDChanged;

            /// <summary>
            /// AccuracyLimitMultiplierLOQ and AccuracyMaximumPercentDeviation have independent
            /// pairs. Code reacting to either accuracy setting has to be attached to both pairs to
            /// see every change.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _AccuracyLimitMultiplierLOQChanging;

            private System.Data.DataColumnChangeEventHandler _AccuracyLimitMultiplierLOQChanged;

            private System.Data.DataColumnChangeEventHandler _AccuracyMaximumPercentDeviationChanging;

            private System.Data.DataColumnChangeEventHandler _AccuracyMaximumPercentDeviationChanged;

            private System.Data.DataColumnChangeEventHandler _AgilentIDChanging;

            private System.Data.DataColumnChangeEventHandler _AgilentIDChanged;

            /// <summary>
            /// AlternativePeakCriteria and AlternativePeakID have separate pairs here, and
            /// OutlierAlternativePeak has its own pair further down in the Outlier group. A change
            /// to one of these three columns reaches only the slots named after it.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _AlternativePeakCriteriaChanging;

            private System.Data.DataColumnChangeEventHandler _AlternativePeakCriteriaChanged;

            private System.Data.DataColumnChangeEventHandler _AlternativePeakIDChanging;

            private System.Data.DataColumnChangeEventHandler _AlternativePeakIDChanged;

            /// <summary>
            /// Three area-correction pairs follow: Factor, SelectedMZ and MZ. In both blocks the
            /// SelectedMZ entry comes before the plain MZ entry, which is the reverse of
            /// alphabetical order.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _AreaCorrectionFactorChanging;

            private System.Data.DataColumnChangeEventHandler _AreaCorrectionFactorChanged;

            private System.Data.DataColumnChangeEventHandler _AreaCorrectionSelectedMZChanging;

            private System.Data.DataColumnChangeEventHandler _AreaCorrectionSelectedMZChanged;

            private System.Data.DataColumnChangeEventHandler _AreaCorrectionMZChanging;

            private System.Data.DataColumnChangeEventHandler _AreaCorrectionMZChanged;

            /// <summary>
            /// The averaged values (AverageRelativeRetentionTime, AverageResponseFactor,
            /// AverageResponseFactorRSD) each have their own pair. They are distinct from the
            /// Maximum/Minimum average response factor limits and from
            /// OutlierAverageResponseFactor*, which have separate slots later in the block.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _AverageRelativeRetentionTimeChanging;

            private System.Data.DataColumnChangeEventHandler _AverageRelativeRetentionTimeChanged;

            private System.Data.DataColumnChangeEventHandler _AverageResponseFactorChanging;

            private System.Data.DataColumnChangeEventHandler _AverageResponseFactorChanged;

            private System.Data.DataColumnChangeEventHandler _AverageResponseFactorRSDChanging;

            private System.Data.DataColumnChangeEventHandler _AverageResponseFactorRSDChanged;

            /// <summary>
            /// BlankResponseOffset is separate from MaximumBlankConcentration, MaximumBlankResponse
            /// and OutlierBlankResponseOutsideLimit. Each of these four columns has its own pair.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _BlankResponseOffsetChanging;

            private System.Data.DataColumnChangeEventHandler _BlankResponseOffsetChanged;

            private System.Data.DataColumnChangeEventHandler _CalibrationRangeFilterChanging;

            private System.Data.DataColumnChangeEventHandler _CalibrationRangeFilterChanged;

            private System.Data.DataColumnChangeEventHandler _CalibrationReferenceCompoundIDChanging;

            private System.Data.DataColumnChangeEventHandler _CalibrationReferenceCompoundIDChanged;

            private System.Data.DataColumnChangeEventHandler _CapacityFactorLimitChanging;

            private System.Data.DataColumnChangeEventHandler _CapacityFactorLimitChanged;

            private System.Data.DataColumnChangeEventHandler _CASNumberChanging;

            private System.Data.DataColumnChangeEventHandler _CASNumberChanged;

            /// <summary>
            /// Four CC ratio-limit pairs follow: CCISTDResponseRatioLimitHigh/Low and
            /// CCResponseRatioLimitHigh/Low. Each High and each Low bound has its own pair, so a
            /// check that compares a High value against its Low value has to be attached to both
            /// pairs to run whichever bound changes.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _CCISTDResponseRatioLimitHighChanging;

            private System.Data.DataColumnChangeEventHandler _CCISTDResponseRatioLimitHighChanged;

            private System.Data.DataColumnChangeEventHandler _CCISTDResponseRatioLimitLowChanging;

            private System.Data.DataColumnChangeEventHandler _CCISTDResponseRatioLimitLowChanged;

            private System.Data.DataColumnChangeEventHandler _CCResponseRatioLimitHighChanging;

            private System.Data.DataColumnChangeEventHandler _CCResponseRatioLimitHighChanged;

            private System.Data.DataColumnChangeEventHandler _CCResponseRatioLimitLowChanging;

            private System.Data.DataColumnChangeEventHandler _CCResponseRatioLimitLowChanged;

            /// <summary>
            /// CellAcceleratorVoltage, CoelutionScoreLimit, CollisionEnergy and
            /// CollisionEnergyDelta each have their own pair. CollisionEnergy and
            /// CollisionEnergyDelta are separate columns, so a change to the delta does not raise
            /// anything through the CollisionEnergy slots.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _CellAcceleratorVoltageChanging;

            private System.Data.DataColumnChangeEventHandler _CellAcceleratorVoltageChanged;

            private System.Data.DataColumnChangeEventHandler _CoelutionScoreLimitChanging;

            private System.Data.DataColumnChangeEventHandler _CoelutionScoreLimitChanged;

            private System.Data.DataColumnChangeEventHandler _CollisionEnergyChanging;

            private System.Data.DataColumnChangeEventHandler _CollisionEnergyChanged;

            private System.Data.DataColumnChangeEventHandler _CollisionEnergyDeltaChanging;

            private System.Data.DataColumnChangeEventHandler _CollisionEnergyDeltaChanged;

            private System.Data.DataColumnChangeEventHandler _ColumnVoidTimeChanging;

            private System.Data.DataColumnChangeEventHandler _ColumnVoidTimeChanged;

            /// <summary>
            /// Five compound-level pairs follow: CompoundApproved, CompoundGroup, CompoundMath,
            /// CompoundName and CompoundType. CompoundID's pair is not among them because it sits
            /// with BatchID and SampleID at the top.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _CompoundApprovedChanging;

            private System.Data.DataColumnChangeEventHandler _CompoundApprovedChanged;

            private System.Data.DataColumnChangeEventHandler _CompoundGroupChanging;

            private System.Data.DataColumnChangeEventHandler _CompoundGroupChanged;

            private System.Data.DataColumnChangeEventHandler _CompoundMathChanging;

            private System.Data.DataColumnChangeEventHandler _CompoundMathChanged;

            private System.Data.DataColumnChangeEventHandler _CompoundNameChanging;

            private System.Data.DataColumnChangeEventHandler _CompoundNameChanged;

            private System.Data.DataColumnChangeEventHandler _CompoundTypeChanging;

            private System.Data.DataColumnChangeEventHandler _CompoundTypeChanged;

            private System.Data.DataColumnChangeEventHandler _ConcentrationUnitsChanging;

            private System.Data.DataColumnChangeEventHandler _ConcentrationUnitsChanged;

            /// <summary>
            /// Eleven CurveFit pairs start here: CurveFit, Formula, LimitHigh, LimitLow, MinimumR,
            /// MinimumR2, Origin, R, R2, Status and Weight. The 11 pairs make 22 fields.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _CurveFitChanging;

            private System.Data.DataColumnChangeEventHandler _CurveFitChanged;

            private System.Data.DataColumnChangeEventHandler _CurveFitFormulaChanging;

            private System.Data.DataColumnChangeEventHandler _CurveFitFormulaChanged;

            private System.Data.DataColumnChangeEventHandler _CurveFitLimitHighChanging;

            private System.Data.DataColumnChangeEventHandler _CurveFitLimitHighChanged;

            private System.Data.DataColumnChangeEventHandler _CurveFitLimitLowChanging;

            private System.Data.DataColumnChangeEventHandler _CurveFitLimitLowChanged;

            /// <summary>
            /// CurveFitMinimumR and CurveFitMinimumR2 are separate columns from CurveFitR and
            /// CurveFitR2 further down. Each of the four has its own pair, so a handler watching a
            /// computed R or R2 value does not observe edits to the matching minimum.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _CurveFitMinimumRChanging;

            private System.Data.DataColumnChangeEventHandler _CurveFitMinimumRChanged;

            private System.Data.DataColumnChangeEventHandler _CurveFitMinimumR2Changing;

            private System.Data.DataColumnChangeEventHandler _CurveFitMinimumR2Changed;

            private System.Data.DataColumnChangeEventHandler _CurveFitOriginChanging;

            private System.Data.DataColumnChangeEventHandler _CurveFitOriginChanged;

            private System.Data.DataColumnChangeEventHandler _CurveFitRChanging;

            private System.Data.DataColumnChangeEventHandler _CurveFitRChanged;

            private System.Data.DataColumnChangeEventHandler _CurveFitR2Changing;

            private System.Data.DataColumnChangeEventHandler _CurveFitR2Changed;

            private System.Data.DataColumnChangeEventHandler _CurveFitStatusChanging;

            private System.Data.DataColumnChangeEventHandler _CurveFitStatusChanged;

            private System.Data.DataColumnChangeEventHandler _CurveFitWeightChanging;

            private System.Data.DataColumnChangeEventHandler _CurveFitWeightChanged;

            /// <summary>
            /// DilutionHighestConcentration and DilutionPattern have independent pairs, as do the
            /// two DynamicTarget columns that follow.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _DilutionHighestConcentrationChanging;

            private System.Data.DataColumnChangeEventHandler _DilutionHighestConcentrationChanged;

            private System.Data.DataColumnChangeEventHandler _DilutionPatternChanging;

            private System.Data.DataColumnChangeEventHandler _DilutionPatternChanged;

            private System.Data.DataColumnChangeEventHandler _DynamicTargetCompoundIDChanging;

            private System.Data.DataColumnChangeEventHandler _DynamicTargetCompoundIDChanged;

            private System.Data.DataColumnChangeEventHandler _DynamicTargetRankChanging;

            private System.Data.DataColumnChangeEventHandler _DynamicTargetRankChanged;

            /// <summary>
            /// ExpectedConcentration has its own pair. The other concentration columns each carry
            /// their own slots: ISTDConcentration, MatrixSpikeConcentration,
            /// MatrixSpikeBConcentration, SurrogateConcentration and the concentration limits.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _ExpectedConcentrationChanging;

            private System.Data.DataColumnChangeEventHandler _ExpectedConcentrationChanged;

            /// <summary>
            /// FragmentorVoltage and FragmentorVoltageDelta follow the same value/delta split as
            /// CollisionEnergy and CollisionEnergyDelta: two columns with two pairs.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanging;

            private System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanged;

            private System.Data.DataColumnChangeEventHandler _FragmentorVoltageDeltaChanging;

            private System.Data.DataColumnChangeEventHandler _FragmentorVoltageDeltaChanged;

            /// <summary>
            /// Only the FullWidthHalfMaximum High and Low limits have pairs here. The column
            /// FullWidthHalfMaximumNoiseRangeMultiplier, declared among the DataColumn fields, has
            /// no Changing or Changed slot at all.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumLimitHighChanging;

            private System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumLimitHighChanged;

            private System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumLimitLowChanging;

            private System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumLimitLowChanged;

            /// <summary>
            /// Four Graphic pairs follow: PeakChromatogram, PeakQualifiers, PeakSpectrum and
            /// TargetCompoundCalibration. These declarations do not give their column types; they
            /// carry the same delegate type as every other slot.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _GraphicPeakChromatogramChanging;

            private System.Data.DataColumnChangeEventHandler _GraphicPeakChromatogramChanged;

            private System.Data.DataColumnChangeEventHandler _GraphicPeakQualifiersChanging;

            private System.Data.DataColumnChangeEventHandler _GraphicPeakQualifiersChanged;

            private System.Data.DataColumnChangeEventHandler _GraphicPeakSpectrumChanging;

            private System.Data.DataColumnChangeEventHandler _GraphicPeakSpectrumChanged;

            private System.Data.DataColumnChangeEventHandler _GraphicTargetCompoundCalibrationChanging;

            private System.Data.DataColumnChangeEventHandler _GraphicTargetCompoundCalibrationChanged;

            /// <summary>
            /// The ID column's pair is separate from the CompoundID pair declared near the top.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _IDChanging;

            private System.Data.DataColumnChangeEventHandler _IDChanged;

            /// <summary>
            /// IntegrationParameters and IntegrationParametersModified are two columns with two
            /// pairs. Changing the parameters does not by itself raise anything through the
            /// Modified slots, because each slot holds only what has been assigned to it.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _IntegrationParametersChanging;

            private System.Data.DataColumnChangeEventHandler _IntegrationParametersChanged;

            private System.Data.DataColumnChangeEventHandler _IntegrationParametersModifiedChanging;

            private System.Data.DataColumnChangeEventHandler _IntegrationParametersModifiedChanged;

            private System.Data.DataColumnChangeEventHandler _IntegratorChanging;

            private System.Data.DataColumnChangeEventHandler _IntegratorChanged;

            private System.Data.DataColumnChangeEventHandler _IonPolarityChanging;

            private System.Data.DataColumnChangeEventHandler _IonPolarityChanged;

            private System.Data.DataColumnChangeEventHandler _IonSourceChanging;

            private System.Data.DataColumnChangeEventHandler _IonSourceChanged;

            /// <summary>
            /// Seven ISTD pairs start here: CompoundID, Concentration, Flag, ResponseLimitHigh,
            /// ResponseLimitLow, ResponseMaximumPercentDeviation and
            /// ResponseMinimumPercentDeviation. They are 14 fields. The CCISTD ratio limits and
            /// RelativeISTDMultiplier have their own slots elsewhere.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _ISTDCompoundIDChanging;

            private System.Data.DataColumnChangeEventHandler _ISTDCompoundIDChanged;

            private System.Data.DataColumnChangeEventHandler _ISTDConcentrationChanging;

            private System.Data.DataColumnChangeEventHandler _ISTDConcentrationChanged;

            private System.Data.DataColumnChangeEventHandler _ISTDFlagChanging;

            private System.Data.DataColumnChangeEventHandler _ISTDFlagChanged;

            private System.Data.DataColumnChangeEventHandler _ISTDResponseLimitHighChanging;

            private System.Data.DataColumnChangeEventHandler _ISTDResponseLimitHighChanged;

            private System.Data.DataColumnChangeEventHandler _ISTDResponseLimitLowChanging;

            private System.Data.DataColumnChangeEventHandler _ISTDResponseLimitLowChanged;

            private System.Data.DataColumnChangeEventHandler _ISTDResponseMaximumPercentDeviationChanging;

            private System.Data.DataColumnChangeEventHandler _ISTDResponseMaximumPercentDeviationChanged;

            private System.Data.DataColumnChangeEventHandler _ISTDResponseMinimumPercentDeviationChanging;

            private System.Data.DataColumnChangeEventHandler _ISTDResponseMinimumPercentDeviationChanged;

            private System.Data.DataColumnChangeEventHandler _KEGGIDChanging;

            private System.Data.DataColumnChangeEventHandler _KEGGIDChanged;

            /// <summary>
            /// LeftRetentionTimeDelta sits here in alphabetical order, while
            /// RightRetentionTimeDelta sits much later in the R names. The two sides of the same
            /// delta are therefore far apart in the declaration order.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _LeftRetentionTimeDeltaChanging;

            private System.Data.DataColumnChangeEventHandler _LeftRetentionTimeDeltaChanged;

            /// <summary>
            /// Four Library pairs follow: MatchScore, MatchScoreMinimum, RetentionIndex and
            /// RetentionTime. LibraryRetentionTime and RetentionTime are different columns with
            /// different slots, as are LibraryRetentionIndex and RetentionIndex.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _LibraryMatchScoreChanging;

            private System.Data.DataColumnChangeEventHandler _LibraryMatchScoreChanged;

            private System.Data.DataColumnChangeEventHandler _LibraryMatchScoreMinimumChanging;

            private System.Data.DataColumnChangeEventHandler _LibraryMatchScoreMinimumChanged;

            private System.Data.DataColumnChangeEventHandler _LibraryRetentionIndexChanging;

            private System.Data.DataColumnChangeEventHandler _LibraryRetentionIndexChanged;

            private System.Data.DataColumnChangeEventHandler _LibraryRetentionTimeChanging;

            private System.Data.DataColumnChangeEventHandler _LibraryRetentionTimeChanged;

            /// <summary>
            /// LimitOfDetection, LimitOfQuantitation and MethodDetectionLimit are three separate
            /// columns. MethodDetectionLimit's pair sits further down among the M names.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _LimitOfDetectionChanging;

            private System.Data.DataColumnChangeEventHandler _LimitOfDetectionChanged;

            private System.Data.DataColumnChangeEventHandler _LimitOfQuantitationChanging;

            private System.Data.DataColumnChangeEventHandler _LimitOfQuantitationChanged;

            /// <summary>
            /// LinearResponseRangeMax and LinearResponseRangeMin have separate pairs, like the
            /// other range bounds.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _LinearResponseRangeMaxChanging;

            private System.Data.DataColumnChangeEventHandler _LinearResponseRangeMaxChanged;

            private System.Data.DataColumnChangeEventHandler _LinearResponseRangeMinChanging;

            private System.Data.DataColumnChangeEventHandler _LinearResponseRangeMinChanged;

            /// <summary>
            /// MassAccuracyLimit and MassMatchScoreMinimum have independent pairs.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _MassAccuracyLimitChanging;

            private System.Data.DataColumnChangeEventHandler _MassAccuracyLimitChanged;

            private System.Data.DataColumnChangeEventHandler _MassMatchScoreMinimumChanging;

            private System.Data.DataColumnChangeEventHandler _MassMatchScoreMinimumChanged;

            /// <summary>
            /// Thirteen Matrix pairs start here. They are the A and B concentration High/Low
            /// limits, the spike and B-spike concentrations, recovery maxima and minima, and
            /// maximum percent deviations, plus MatrixTypeOverride. The 13 pairs make 26 fields.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitHighChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitHighChanged;

            private System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitLowChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitLowChanged;

            private System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitHighChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitHighChanged;

            private System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitLowChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitLowChanged;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikeBConcentrationChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikeBConcentrationChanged;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikeBPercentRecoveryMaximumChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikeBPercentRecoveryMaximumChanged;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikeBPercentRecoveryMinimumChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikeBPercentRecoveryMinimumChanged;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikeConcentrationChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikeConcentrationChanged;

            /// <summary>
            /// Here MatrixSpikeMaximumPercentDeviation is declared before
            /// MatrixSpikeBMaximumPercentDeviation, whereas the B concentration and recovery slots
            /// come before the non-B ones. The same order is repeated in the column block.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _MatrixSpikeMaximumPercentDeviationChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikeMaximumPercentDeviationChanged;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikeBMaximumPercentDeviationChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikeBMaximumPercentDeviationChanged;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMaximumChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMaximumChanged;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMinimumChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMinimumChanged;

            private System.Data.DataColumnChangeEventHandler _MatrixTypeOverrideChanging;

            private System.Data.DataColumnChangeEventHandler _MatrixTypeOverrideChanged;

            /// <summary>
            /// Six Maximum limit pairs follow: AverageResponseFactorRSD, BlankConcentration,
            /// BlankResponse, CCResponseFactorDeviation, NumberOfHits and PercentResidual. Each
            /// limit is a column of its own with its own pair.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _MaximumAverageResponseFactorRSDChanging;

            private System.Data.DataColumnChangeEventHandler _MaximumAverageResponseFactorRSDChanged;

            private System.Data.DataColumnChangeEventHandler _MaximumBlankConcentrationChanging;

            private System.Data.DataColumnChangeEventHandler _MaximumBlankConcentrationChanged;

            private System.Data.DataColumnChangeEventHandler _MaximumBlankResponseChanging;

            private System.Data.DataColumnChangeEventHandler _MaximumBlankResponseChanged;

            private System.Data.DataColumnChangeEventHandler _MaximumCCResponseFactorDeviationChanging;

            private System.Data.DataColumnChangeEventHandler _MaximumCCResponseFactorDeviationChanged;

            private System.Data.DataColumnChangeEventHandler _MaximumNumberOfHitsChanging;

            private System.Data.DataColumnChangeEventHandler _MaximumNumberOfHitsChanged;

            private System.Data.DataColumnChangeEventHandler _MaximumPercentResidualChanging;

            private System.Data.DataColumnChangeEventHandler _MaximumPercentResidualChanged;

            private System.Data.DataColumnChangeEventHandler _MethodDetectionLimitChanging;

            private System.Data.DataColumnChangeEventHandler _MethodDetectionLimitChanged;

            /// <summary>
            /// Four Minimum pairs follow: AverageResponseFactor, CCRelativeResponseFactor,
            /// PercentPurity and SignalToNoiseRatio. The column MinimumAssignedNoise, declared
            /// among the DataColumn fields, has no pair here.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _MinimumAverageResponseFactorChanging;

            private System.Data.DataColumnChangeEventHandler _MinimumAverageResponseFactorChanged;

            private System.Data.DataColumnChangeEventHandler _MinimumCCRelativeResponseFactorChanging;

            private System.Data.DataColumnChangeEventHandler _MinimumCCRelativeResponseFactorChanged;

            private System.Data.DataColumnChangeEventHandler _MinimumPercentPurityChanging;

            private System.Data.DataColumnChangeEventHandler _MinimumPercentPurityChanged;

            private System.Data.DataColumnChangeEventHandler _MinimumSignalToNoiseRatioChanging;

            private System.Data.DataColumnChangeEventHandler _MinimumSignalToNoiseRatioChanged;

            private System.Data.DataColumnChangeEventHandler _MolecularFormulaChanging;

            private System.Data.DataColumnChangeEventHandler _MolecularFormulaChanged;

            private System.Data.DataColumnChangeEventHandler _MultiplierChanging;

            private System.Data.DataColumnChangeEventHandler _MultiplierChanged;

            /// <summary>
            /// Seven MZ pairs start here: MZ, MZAdditional, the extraction-window Left, Right and
            /// Units, and the scan-range High and Low. The 7 pairs make 14 fields. SelectedMZ and
            /// AreaCorrection*MZ have their own slots elsewhere.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _MZChanging;

            private System.Data.DataColumnChangeEventHandler _MZChanged;

            private System.Data.DataColumnChangeEventHandler _MZAdditionalChanging;

            private System.Data.DataColumnChangeEventHandler _MZAdditionalChanged;

            private System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanging;

            private System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanged;

            private System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanging;

            private System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanged;

            private System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanging;

            private System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanged;

            private System.Data.DataColumnChangeEventHandler _MZScanRangeHighChanging;

            private System.Data.DataColumnChangeEventHandler _MZScanRangeHighChanged;

            private System.Data.DataColumnChangeEventHandler _MZScanRangeLowChanging;

            private System.Data.DataColumnChangeEventHandler _MZScanRangeLowChanged;

            private System.Data.DataColumnChangeEventHandler _NeutralLossGainChanging;

            private System.Data.DataColumnChangeEventHandler _NeutralLossGainChanged;

            /// <summary>
            /// Five Noise pairs follow: AlgorithmType, OfRawSignal, Reference, Regions and
            /// StandardDeviationMultiplier. SignalToNoiseMultiplier and MinimumSignalToNoiseRatio
            /// are separate columns with their own slots.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _NoiseAlgorithmTypeChanging;

            private System.Data.DataColumnChangeEventHandler _NoiseAlgorithmTypeChanged;

            private System.Data.DataColumnChangeEventHandler _NoiseOfRawSignalChanging;

            private System.Data.DataColumnChangeEventHandler _NoiseOfRawSignalChanged;

            private System.Data.DataColumnChangeEventHandler _NoiseReferenceChanging;

            private System.Data.DataColumnChangeEventHandler _NoiseReferenceChanged;

            private System.Data.DataColumnChangeEventHandler _NoiseRegionsChanging;

            private System.Data.DataColumnChangeEventHandler _NoiseRegionsChanged;

            private System.Data.DataColumnChangeEventHandler _NoiseStandardDeviationMultiplierChanging;

            private System.Data.DataColumnChangeEventHandler _NoiseStandardDeviationMultiplierChanged;

            /// <summary>
            /// NonReferenceWindowOverride has a pair, but its companion column
            /// NonReferenceWindowPercentOrMinutesOverride has none.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _NonReferenceWindowOverrideChanging;

            private System.Data.DataColumnChangeEventHandler _NonReferenceWindowOverrideChanged;

            private System.Data.DataColumnChangeEventHandler _NumberOfVerifiedIonsLimitChanging;

            private System.Data.DataColumnChangeEventHandler _NumberOfVerifiedIonsLimitChanged;

            /// <summary>
            /// Fifteen Outlier pairs start here and run to OutlierResponseFactor. The 15 pairs make
            /// 30 fields. Each outlier column is separate from the limit it shares a name with; for
            /// example OutlierMethodDetectionLimit and MethodDetectionLimit have different slots.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _OutlierAlternativePeakChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierAlternativePeakChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierAverageResponseFactorChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierAverageResponseFactorChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierAverageResponseFactorRSDChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierAverageResponseFactorRSDChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierBlankResponseOutsideLimitChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierBlankResponseOutsideLimitChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierCCAverageResponseFactorChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierCCAverageResponseFactorChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierCCRelativeResponseFactorChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierCCRelativeResponseFactorChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierCurveFitRChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierCurveFitRChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierCustomCalculationChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierCustomCalculationChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierMethodDetectionLimitChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierMethodDetectionLimitChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierMinimumCurveFitR2Changing;

            private System.Data.DataColumnChangeEventHandler _OutlierMinimumCurveFitR2Changed;

            private System.Data.DataColumnChangeEventHandler _OutlierPeakNotFoundChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierPeakNotFoundChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierRelativeResponseFactorChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierRelativeResponseFactorChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierRelativeStandardErrorChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierRelativeStandardErrorChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierResponseCheckBelowLimitChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierResponseCheckBelowLimitChanged;

            private System.Data.DataColumnChangeEventHandler _OutlierResponseFactorChanging;

            private System.Data.DataColumnChangeEventHandler _OutlierResponseFactorChanged;

            /// <summary>
            /// PeakFilterThreshold and PeakFilterThresholdValue are two columns, and
            /// PeakSelectionCriterion has a third pair.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanging;

            private System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanged;

            private System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanging;

            private System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanged;

            private System.Data.DataColumnChangeEventHandler _PeakSelectionCriterionChanging;

            private System.Data.DataColumnChangeEventHandler _PeakSelectionCriterionChanged;

            /// <summary>
            /// PlatesCalculationType and PlatesLimit have separate pairs, following the same
            /// calculation-type/limit split used for Resolution and Symmetry.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _PlatesCalculationTypeChanging;

            private System.Data.DataColumnChangeEventHandler _PlatesCalculationTypeChanged;

            private System.Data.DataColumnChangeEventHandler _PlatesLimitChanging;

            private System.Data.DataColumnChangeEventHandler _PlatesLimitChanged;

            private System.Data.DataColumnChangeEventHandler _PrimaryHitPeakIDChanging;

            private System.Data.DataColumnChangeEventHandler _PrimaryHitPeakIDChanged;

            /// <summary>
            /// Four QCLCS recovery pairs follow: Maximum A, Maximum B, Minimum A and Minimum B.
            /// They are followed by the QCMaximumDeviation and QCMaximumPercentRSD pairs.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _QCLCSMaximumRecoveryAChanging;

            private System.Data.DataColumnChangeEventHandler _QCLCSMaximumRecoveryAChanged;

            private System.Data.DataColumnChangeEventHandler _QCLCSMaximumRecoveryBChanging;

            private System.Data.DataColumnChangeEventHandler _QCLCSMaximumRecoveryBChanged;

            private System.Data.DataColumnChangeEventHandler _QCLCSMinimumRecoveryAChanging;

            private System.Data.DataColumnChangeEventHandler _QCLCSMinimumRecoveryAChanged;

            private System.Data.DataColumnChangeEventHandler _QCLCSMinimumRecoveryBChanging;

            private System.Data.DataColumnChangeEventHandler _QCLCSMinimumRecoveryBChanged;

            private System.Data.DataColumnChangeEventHandler _QCMaximumDeviationChanging;

            private System.Data.DataColumnChangeEventHandler _QCMaximumDeviationChanged;

            private System.Data.DataColumnChangeEventHandler _QCMaximumPercentRSDChanging;

            private System.Data.DataColumnChangeEventHandler _QCMaximumPercentRSDChanged;

            /// <summary>
            /// QualifierRatioMethod, QuantitateByHeight, QuantitationMessage and QValueMinimum each
            /// have their own pair.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _QualifierRatioMethodChanging;

            private System.Data.DataColumnChangeEventHandler _QualifierRatioMethodChanged;

            private System.Data.DataColumnChangeEventHandler _QuantitateByHeightChanging;

            private System.Data.DataColumnChangeEventHandler _QuantitateByHeightChanged;

            private System.Data.DataColumnChangeEventHandler _QuantitationMessageChanging;

            private System.Data.DataColumnChangeEventHandler _QuantitationMessageChanged;

            private System.Data.DataColumnChangeEventHandler _QValueMinimumChanging;

            private System.Data.DataColumnChangeEventHandler _QValueMinimumChanged;

            private System.Data.DataColumnChangeEventHandler _ReferenceMSPathNameChanging;

            private System.Data.DataColumnChangeEventHandler _ReferenceMSPathNameChanged;

            /// <summary>
            /// ReferenceWindowOverride has a pair, but ReferenceWindowPercentOrMinutesOverride has
            /// none, the same arrangement as the NonReferenceWindow columns.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _ReferenceWindowOverrideChanging;

            private System.Data.DataColumnChangeEventHandler _ReferenceWindowOverrideChanged;

            /// <summary>
            /// Relative pairs follow: ISTDMultiplier, ResponseFactorMaximumPercentDeviation,
            /// RetentionTimeMaximumPercentDeviation, StandardError and StandardErrorMaximum.
            /// RelativeStandardError and OutlierRelativeStandardError are separate columns.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _RelativeISTDMultiplierChanging;

            private System.Data.DataColumnChangeEventHandler _RelativeISTDMultiplierChanged;

            private System.Data.DataColumnChangeEventHandler _RelativeResponseFactorMaximumPercentDeviationChanging;

            private System.Data.DataColumnChangeEventHandler _RelativeResponseFactorMaximumPercentDeviationChanged;

            private System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeMaximumPercentDeviationChanging;

            private System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeMaximumPercentDeviationChanged;

            private System.Data.DataColumnChangeEventHandler _RelativeStandardErrorChanging;

            private System.Data.DataColumnChangeEventHandler _RelativeStandardErrorChanged;

            private System.Data.DataColumnChangeEventHandler _RelativeStandardErrorMaximumChanging;

            private System.Data.DataColumnChangeEventHandler _RelativeStandardErrorMaximumChanged;

            /// <summary>
            /// ResolutionCalculationType and ResolutionLimit have separate pairs. They are followed
            /// by the ResponseCheckMinimum and ResponseFactorMaximumPercentDeviation pairs.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _ResolutionCalculationTypeChanging;

            private System.Data.DataColumnChangeEventHandler _ResolutionCalculationTypeChanged;

            private System.Data.DataColumnChangeEventHandler _ResolutionLimitChanging;

            private System.Data.DataColumnChangeEventHandler _ResolutionLimitChanged;

            private System.Data.DataColumnChangeEventHandler _ResponseCheckMinimumChanging;

            private System.Data.DataColumnChangeEventHandler _ResponseCheckMinimumChanged;

            private System.Data.DataColumnChangeEventHandler _ResponseFactorMaximumPercentDeviationChanging;

            private System.Data.DataColumnChangeEventHandler _ResponseFactorMaximumPercentDeviationChanged;

            /// <summary>
            /// Seven pairs start here: RetentionIndex, RetentionTime, RetentionTimeDeltaUnits,
            /// RetentionTimeWindow, RetentionTimeWindowCC, RetentionTimeWindowUnits and
            /// RightRetentionTimeDelta. The Window and WindowCC columns are independent, so editing
            /// one does not raise the other's slots.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _RetentionIndexChanging;

            private System.Data.DataColumnChangeEventHandler _RetentionIndexChanged;

            private System.Data.DataColumnChangeEventHandler _RetentionTimeChanging;

            private System.Data.DataColumnChangeEventHandler _RetentionTimeChanged;

            private System.Data.DataColumnChangeEventHandler _RetentionTimeDeltaUnitsChanging;

            private System.Data.DataColumnChangeEventHandler _RetentionTimeDeltaUnitsChanged;

            private System.Data.DataColumnChangeEventHandler _RetentionTimeWindowChanging;

            private System.Data.DataColumnChangeEventHandler _RetentionTimeWindowChanged;

            private System.Data.DataColumnChangeEventHandler _RetentionTimeWindowCCChanging;

            private System.Data.DataColumnChangeEventHandler _RetentionTimeWindowCCChanged;

            private System.Data.DataColumnChangeEventHandler _RetentionTimeWindowUnitsChanging;

            private System.Data.DataColumnChangeEventHandler _RetentionTimeWindowUnitsChanged;

            private System.Data.DataColumnChangeEventHandler _RightRetentionTimeDeltaChanging;

            private System.Data.DataColumnChangeEventHandler _RightRetentionTimeDeltaChanged;

            /// <summary>
            /// RxUnlabeledIsotopicDilution and RyLabeledIsotopicDilution have separate pairs.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _RxUnlabeledIsotopicDilutionChanging;

            private System.Data.DataColumnChangeEventHandler _RxUnlabeledIsotopicDilutionChanged;

            private System.Data.DataColumnChangeEventHandler _RyLabeledIsotopicDilutionChanging;

            private System.Data.DataColumnChangeEventHandler _RyLabeledIsotopicDilutionChanged;

            /// <summary>
            /// The SampleAmountLimit High and Low pairs and the SampleMaximumPercentRSD pair
            /// follow. SampleID's pair is at the top of the block rather than here.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _SampleAmountLimitHighChanging;

            private System.Data.DataColumnChangeEventHandler _SampleAmountLimitHighChanged;

            private System.Data.DataColumnChangeEventHandler _SampleAmountLimitLowChanging;

            private System.Data.DataColumnChangeEventHandler _SampleAmountLimitLowChanged;

            private System.Data.DataColumnChangeEventHandler _SampleMaximumPercentRSDChanging;

            private System.Data.DataColumnChangeEventHandler _SampleMaximumPercentRSDChanged;

            /// <summary>
            /// ScanType, SelectedMZ and five Signal pairs follow: Instance, Name,
            /// RetentionTimeOffset, ToNoiseMultiplier and Type.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _ScanTypeChanging;

            private System.Data.DataColumnChangeEventHandler _ScanTypeChanged;

            private System.Data.DataColumnChangeEventHandler _SelectedMZChanging;

            private System.Data.DataColumnChangeEventHandler _SelectedMZChanged;

            private System.Data.DataColumnChangeEventHandler _SignalInstanceChanging;

            private System.Data.DataColumnChangeEventHandler _SignalInstanceChanged;

            private System.Data.DataColumnChangeEventHandler _SignalNameChanging;

            private System.Data.DataColumnChangeEventHandler _SignalNameChanged;

            private System.Data.DataColumnChangeEventHandler _SignalRetentionTimeOffsetChanging;

            private System.Data.DataColumnChangeEventHandler _SignalRetentionTimeOffsetChanged;

            private System.Data.DataColumnChangeEventHandler _SignalToNoiseMultiplierChanging;

            private System.Data.DataColumnChangeEventHandler _SignalToNoiseMultiplierChanged;

            private System.Data.DataColumnChangeEventHandler _SignalTypeChanging;

            private System.Data.DataColumnChangeEventHandler _SignalTypeChanged;

            /// <summary>
            /// Three Smoothing pairs follow: Smoothing, SmoothingFunctionWidth and
            /// SmoothingGaussianWidth. The two width columns have independent slots.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _SmoothingChanging;

            private System.Data.DataColumnChangeEventHandler _SmoothingChanged;

            private System.Data.DataColumnChangeEventHandler _SmoothingFunctionWidthChanging;

            private System.Data.DataColumnChangeEventHandler _SmoothingFunctionWidthChanged;

            private System.Data.DataColumnChangeEventHandler _SmoothingGaussianWidthChanging;

            private System.Data.DataColumnChangeEventHandler _SmoothingGaussianWidthChanged;

            private System.Data.DataColumnChangeEventHandler _SpeciesChanging;

            private System.Data.DataColumnChangeEventHandler _SpeciesChanged;

            /// <summary>
            /// Six Spectrum pairs follow: BaselineThreshold, ExtractionOverride, ScanInclusion,
            /// PeakHeightPercentThreshold, PercentSaturationThreshold and QuantifierQualifierOnly.
            /// The column SpectrumExtractionOverrideCollisionEnergy has no pair here.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _SpectrumBaselineThresholdChanging;

            private System.Data.DataColumnChangeEventHandler _SpectrumBaselineThresholdChanged;

            private System.Data.DataColumnChangeEventHandler _SpectrumExtractionOverrideChanging;

            private System.Data.DataColumnChangeEventHandler _SpectrumExtractionOverrideChanged;

            private System.Data.DataColumnChangeEventHandler _SpectrumScanInclusionChanging;

            private System.Data.DataColumnChangeEventHandler _SpectrumScanInclusionChanged;

            private System.Data.DataColumnChangeEventHandler _SpectrumPeakHeightPercentThresholdChanging;

            private System.Data.DataColumnChangeEventHandler _SpectrumPeakHeightPercentThresholdChanged;

            private System.Data.DataColumnChangeEventHandler _SpectrumPercentSaturationThresholdChanging;

            private System.Data.DataColumnChangeEventHandler _SpectrumPercentSaturationThresholdChanged;

            private System.Data.DataColumnChangeEventHandler _SpectrumQuantifierQualifierOnlyChanging;

            private System.Data.DataColumnChangeEventHandler _SpectrumQuantifierQualifierOnlyChanged;

            private System.Data.DataColumnChangeEventHandler _SublistChanging;

            private System.Data.DataColumnChangeEventHandler _SublistChanged;

            /// <summary>
            /// Five Surrogate pairs follow: Concentration, ConcentrationLimitHigh,
            /// ConcentrationLimitLow, PercentRecoveryMaximum and PercentRecoveryMinimum.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _SurrogateConcentrationChanging;

            private System.Data.DataColumnChangeEventHandler _SurrogateConcentrationChanged;

            private System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitHighChanging;

            private System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitHighChanged;

            private System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitLowChanging;

            private System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitLowChanged;

            private System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMaximumChanging;

            private System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMaximumChanged;

            private System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMinimumChanging;

            private System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMinimumChanged;

            /// <summary>
            /// Three Symmetry pairs follow: CalculationType, LimitHigh and LimitLow. They repeat
            /// the calculation-type-plus-limits arrangement used for Plates and Resolution.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _SymmetryCalculationTypeChanging;

            private System.Data.DataColumnChangeEventHandler _SymmetryCalculationTypeChanged;

            private System.Data.DataColumnChangeEventHandler _SymmetryLimitHighChanging;

            private System.Data.DataColumnChangeEventHandler _SymmetryLimitHighChanged;

            private System.Data.DataColumnChangeEventHandler _SymmetryLimitLowChanging;

            private System.Data.DataColumnChangeEventHandler _SymmetryLimitLowChanged;

            /// <summary>
            /// TargetCompoundIDStatus, ThresholdNumberOfPeaks, TimeReferenceFlag, TimeSegment,
            /// Transition and TriggeredTransitions each have their own pair. Transition and
            /// TriggeredTransitions are separate columns.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _TargetCompoundIDStatusChanging;

            private System.Data.DataColumnChangeEventHandler _TargetCompoundIDStatusChanged;

            private System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanging;

            private System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanged;

            private System.Data.DataColumnChangeEventHandler _TimeReferenceFlagChanging;

            private System.Data.DataColumnChangeEventHandler _TimeReferenceFlagChanged;

            private System.Data.DataColumnChangeEventHandler _TimeSegmentChanging;

            private System.Data.DataColumnChangeEventHandler _TimeSegmentChanged;

            private System.Data.DataColumnChangeEventHandler _TransitionChanging;

            private System.Data.DataColumnChangeEventHandler _TransitionChanged;

            private System.Data.DataColumnChangeEventHandler _TriggeredTransitionsChanging;

            private System.Data.DataColumnChangeEventHandler _TriggeredTransitionsChanged;

            /// <summary>
            /// UncertaintyRelativeOrAbsolute, UserAnnotation and three UserCustomCalculation pairs
            /// follow: the value and its High and Low limits. OutlierCustomCalculation has its own
            /// pair in the Outlier group.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _UncertaintyRelativeOrAbsoluteChanging;

            private System.Data.DataColumnChangeEventHandler _UncertaintyRelativeOrAbsoluteChanged;

            private System.Data.DataColumnChangeEventHandler _UserAnnotationChanging;

            private System.Data.DataColumnChangeEventHandler _UserAnnotationChanged;

            private System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanging;

            private System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanged;

            private System.Data.DataColumnChangeEventHandler _UserCustomCalculationLimitHighChanging;

            private System.Data.DataColumnChangeEventHandler _UserCustomCalculationLimitHighChanged;

            private System.Data.DataColumnChangeEventHandler _UserCustomCalculationLimitLowChanging;

            private System.Data.DataColumnChangeEventHandler _UserCustomCalculationLimitLowChanged;

            /// <summary>
            /// The UserDefined pairs cover the unnumbered UserDefined column plus UserDefined1
            /// through UserDefined9. That is 10 columns, 10 pairs and 20 fields.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _UserDefinedChanging;

            private System.Data.DataColumnChangeEventHandler _UserDefinedChanged;

            private System.Data.DataColumnChangeEventHandler _UserDefined1Changing;

            private System.Data.DataColumnChangeEventHandler _UserDefined1Changed;

            private System.Data.DataColumnChangeEventHandler _UserDefined2Changing;

            private System.Data.DataColumnChangeEventHandler _UserDefined2Changed;

            private System.Data.DataColumnChangeEventHandler _UserDefined3Changing;

            private System.Data.DataColumnChangeEventHandler _UserDefined3Changed;

            private System.Data.DataColumnChangeEventHandler _UserDefined4Changing;

            private System.Data.DataColumnChangeEventHandler _UserDefined4Changed;

            private System.Data.DataColumnChangeEventHandler _UserDefined5Changing;

            private System.Data.DataColumnChangeEventHandler _UserDefined5Changed;

            private System.Data.DataColumnChangeEventHandler _UserDefined6Changing;

            private System.Data.DataColumnChangeEventHandler _UserDefined6Changed;

            private System.Data.DataColumnChangeEventHandler _UserDefined7Changing;

            private System.Data.DataColumnChangeEventHandler _UserDefined7Changed;

            private System.Data.DataColumnChangeEventHandler _UserDefined8Changing;

            private System.Data.DataColumnChangeEventHandler _UserDefined8Changed;

            private System.Data.DataColumnChangeEventHandler _UserDefined9Changing;

            private System.Data.DataColumnChangeEventHandler _UserDefined9Changed;

            /// <summary>
            /// UserDefinedTargetCompoundID follows the numbered UserDefined pairs. It is distinct
            /// from the other *CompoundID columns.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _UserDefinedTargetCompoundIDChanging;

            private System.Data.DataColumnChangeEventHandler _UserDefinedTargetCompoundIDChanged;

            private System.Data.DataColumnChangeEventHandler _WavelengthExtractionRangeHighChanging;

            private System.Data.DataColumnChangeEventHandler _WavelengthExtractionRangeHighChanged;

            private System.Data.DataColumnChangeEventHandler _WavelengthExtractionRangeLowChanging;

            private System.Data.DataColumnChangeEventHandler _WavelengthExtractionRangeLowChanged;

            private System.Data.DataColumnChangeEventHandler _WavelengthReferenceRangeHighChanging;

            private System.Data.DataColumnChangeEventHandler _WavelengthReferenceRangeHighChanged;

            private System.Data.DataColumnChangeEventHandler _WavelengthReferenceRangeLowChanging;

            private System.Data.DataColumnChangeEventHandler _WavelengthReferenceRangeLowChanged;

            /// <summary>
            /// Start of the 236 DataColumn fields, in the same order as the delegate slots, with
            /// six extra columns interleaved. Each field holds a reference to one column object and
            /// is null until assigned. The field does not follow later changes to the table's
            /// Columns collection, so if a column is removed or replaced there, this field still
            /// points at the old object.
            /// </summary>
            private System.Data.DataColumn columnBatchID;

            /// <summary>
            /// SampleID's column reference sits between BatchID and CompoundID, mirroring the first
            /// three delegate pairs.
            /// </summary>
            private System.Data.DataColumn columnSampleID;

            private System.Data.DataColumn columnCompoundID;

            private System.Data.DataColumn columnAccuracyLimitMultiplierLOQ;

            private System.Data.DataColumn columnAccuracyMaximumPercentDeviation;

            private System.Data.DataColumn columnAgilentID;

            private System.Data.DataColumn columnAlternativePeakCriteria;

            private System.Data.DataColumn columnAlternativePeakID;

            private System.Data.DataColumn columnAreaCorrectionFactor;

            /// <summary>
            /// As in the delegate block, the SelectedMZ column is declared before the plain MZ
            /// column.
            /// </summary>
            private System.Data.DataColumn columnAreaCorrectionSelectedMZ;

            private System.Data.DataColumn columnAreaCorrectionMZ;

            private System.Data.DataColumn columnAverageRelativeRetentionTime;

            private System.Data.DataColumn columnAverageResponseFactor;

            private System.Data.DataColumn columnAverageResponseFactorRSD;

            private System.Data.DataColumn columnBlankResponseOffset;

            private System.Data.DataColumn columnCalibrationRangeFilter;

            private System.Data.DataColumn columnCalibrationReferenceCompoundID;

            private System.Data.DataColumn columnCapacityFactorLimit;

            private System.Data.DataColumn columnCASNumber;

            private System.Data.DataColumn columnCCISTDResponseRatioLimitHigh;

            private System.Data.DataColumn columnCCISTDResponseRatioLimitLow;

            private System.Data.DataColumn columnCCResponseRatioLimitHigh;

            private System.Data.DataColumn columnCCResponseRatioLimitLow;

            private System.Data.DataColumn columnCellAcceleratorVoltage;

            private System.Data.DataColumn columnCoelutionScoreLimit;

            private System.Data.DataColumn columnCollisionEnergy;

            private System.Data.DataColumn columnCollisionEnergyDelta;

            private System.Data.DataColumn columnColumnVoidTime;

            private System.Data.DataColumn columnCompoundApproved;

            private System.Data.DataColumn columnCompoundGroup;

            private System.Data.DataColumn columnCompoundMath;

            private System.Data.DataColumn columnCompoundName;

            private System.Data.DataColumn columnCompoundType;

            private System.Data.DataColumn columnConcentrationUnits;

            /// <summary>
            /// Eleven CurveFit column references follow, one for each CurveFit delegate pair above.
            /// </summary>
            private System.Data.DataColumn columnCurveFit;

            private System.Data.DataColumn columnCurveFitFormula;

            private System.Data.DataColumn columnCurveFitLimitHigh;

            private System.Data.DataColumn columnCurveFitLimitLow;

            private System.Data.DataColumn columnCurveFitMinimumR;

            private System.Data.DataColumn columnCurveFitMinimumR2;

            private System.Data.DataColumn columnCurveFitOrigin;

            private System.Data.DataColumn columnCurveFitR;

            private System.Data.DataColumn columnCurveFitR2;

            private System.Data.DataColumn columnCurveFitStatus;

            private System.Data.DataColumn columnCurveFitWeight;

            private System.Data.DataColumn columnDilutionHighestConcentration;

            private System.Data.DataColumn columnDilutionPattern;

            private System.Data.DataColumn columnDynamicTargetCompoundID;

            private System.Data.DataColumn columnDynamicTargetRank;

            private System.Data.DataColumn columnExpectedConcentration;

            private System.Data.DataColumn columnFragmentorVoltage;

            private System.Data.DataColumn columnFragmentorVoltageDelta;

            private System.Data.DataColumn columnFullWidthHalfMaximumLimitHigh;

            private System.Data.DataColumn columnFullWidthHalfMaximumLimitLow;

            /// <summary>
            /// FullWidthHalfMaximumNoiseRangeMultiplier is the first of six columns with no
            /// Changing or Changed slot. The others are MinimumAssignedNoise,
            /// NonReferenceWindowPercentOrMinutesOverride, ReferenceWindowPercentOrMinutesOverride,
            /// SpectrumExtractionOverrideCollisionEnergy and VerifiedIonType. 236 columns minus 230
            /// pairs gives these 6. Giving one of them per-column slots would mean declaring both a
            /// Changing and a Changed field.
            /// </summary>
            private System.Data.DataColumn columnFullWidthHalfMaximumNoiseRangeMultiplier;

            private System.Data.DataColumn columnGraphicPeakChromatogram;

            private System.Data.DataColumn columnGraphicPeakQualifiers;

            private System.Data.DataColumn columnGraphicPeakSpectrum;

            private System.Data.DataColumn columnGraphicTargetCompoundCalibration;

            /// <summary>
            /// The ID column reference is separate from columnCompoundID near the top.
            /// </summary>
            private System.Data.DataColumn columnID;

            private System.Data.DataColumn columnIntegrationParameters;

            private System.Data.DataColumn columnIntegrationParametersModified;

            private System.Data.DataColumn columnIntegrator;

            private System.Data.DataColumn columnIonPolarity;

            private System.Data.DataColumn columnIonSource;

            /// <summary>
            /// The seven ISTD column references start here, matching the seven ISTD delegate pairs.
            /// </summary>
            private System.Data.DataColumn columnISTDCompoundID;

            private System.Data.DataColumn columnISTDConcentration;

            private System.Data.DataColumn columnISTDFlag;

            private System.Data.DataColumn columnISTDResponseLimitHigh;

            private System.Data.DataColumn columnISTDResponseLimitLow;

            private System.Data.DataColumn columnISTDResponseMaximumPercentDeviation;

            private System.Data.DataColumn columnISTDResponseMinimumPercentDeviation;

            private System.Data.DataColumn columnKEGGID;

            private System.Data.DataColumn columnLeftRetentionTimeDelta;

            private System.Data.DataColumn columnLibraryMatchScore;

            private System.Data.DataColumn columnLibraryMatchScoreMinimum;

            private System.Data.DataColumn columnLibraryRetentionIndex;

            private System.Data.DataColumn columnLibraryRetentionTime;

            private System.Data.DataColumn columnLimitOfDetection;

            private System.Data.DataColumn columnLimitOfQuantitation;

            private System.Data.DataColumn columnLinearResponseRangeMax;

            private System.Data.DataColumn columnLinearResponseRangeMin;

            private System.Data.DataColumn columnMassAccuracyLimit;

            private System.Data.DataColumn columnMassMatchScoreMinimum;

            /// <summary>
            /// The thirteen Matrix column references start here. They keep the same A/B and
            /// spike/B-spike order as the delegate pairs.
            /// </summary>
            private System.Data.DataColumn columnMatrixAConcentrationLimitHigh;

            private System.Data.DataColumn columnMatrixAConcentrationLimitLow;

            private System.Data.DataColumn columnMatrixBConcentrationLimitHigh;

            private System.Data.DataColumn columnMatrixBConcentrationLimitLow;

            private System.Data.DataColumn columnMatrixSpikeBConcentration;

            private System.Data.DataColumn columnMatrixSpikeBPercentRecoveryMaximum;

            private System.Data.DataColumn columnMatrixSpikeBPercentRecoveryMinimum;

            private System.Data.DataColumn columnMatrixSpikeConcentration;

            private System.Data.DataColumn columnMatrixSpikeMaximumPercentDeviation;

            private System.Data.DataColumn columnMatrixSpikeBMaximumPercentDeviation;

            private System.Data.DataColumn columnMatrixSpikePercentRecoveryMaximum;

            private System.Data.DataColumn columnMatrixSpikePercentRecoveryMinimum;

            private System.Data.DataColumn columnMatrixTypeOverride;

            private System.Data.DataColumn columnMaximumAverageResponseFactorRSD;

            private System.Data.DataColumn columnMaximumBlankConcentration;

            private System.Data.DataColumn columnMaximumBlankResponse;

            private System.Data.DataColumn columnMaximumCCResponseFactorDeviation;

            private System.Data.DataColumn columnMaximumNumberOfHits;

            private System.Data.DataColumn columnMaximumPercentResidual;

            private System.Data.DataColumn columnMethodDetectionLimit;

            /// <summary>
            /// MinimumAssignedNoise has no delegate pair, unlike the Minimum columns around it.
            /// </summary>
            private System.Data.DataColumn columnMinimumAssignedNoise;

            private System.Data.DataColumn columnMinimumAverageResponseFactor;

            private System.Data.DataColumn columnMinimumCCRelativeResponseFactor;

            private System.Data.DataColumn columnMinimumPercentPurity;

            private System.Data.DataColumn columnMinimumSignalToNoiseRatio;

            private System.Data.DataColumn columnMolecularFormula;

            private System.Data.DataColumn columnMultiplier;

            /// <summary>
            /// The seven MZ column references start here, one for each MZ delegate pair.
            /// </summary>
            private System.Data.DataColumn columnMZ;

            private System.Data.DataColumn columnMZAdditional;

            private System.Data.DataColumn columnMZExtractionWindowFilterLeft;

            private System.Data.DataColumn columnMZExtractionWindowFilterRight;

            private System.Data.DataColumn columnMZExtractionWindowUnits;

            private System.Data.DataColumn columnMZScanRangeHigh;

            private System.Data.DataColumn columnMZScanRangeLow;

            private System.Data.DataColumn columnNeutralLossGain;

            private System.Data.DataColumn columnNoiseAlgorithmType;

            private System.Data.DataColumn columnNoiseOfRawSignal;

            private System.Data.DataColumn columnNoiseReference;

            private System.Data.DataColumn columnNoiseRegions;

            private System.Data.DataColumn columnNoiseStandardDeviationMultiplier;

            private System.Data.DataColumn columnNonReferenceWindowOverride;

            /// <summary>
            /// NonReferenceWindowPercentOrMinutesOverride follows NonReferenceWindowOverride but,
            /// unlike it, has no delegate pair.
            /// </summary>
            private System.Data.DataColumn columnNonReferenceWindowPercentOrMinutesOverride;

            private System.Data.DataColumn columnNumberOfVerifiedIonsLimit;

            /// <summary>
            /// The fifteen Outlier column references start here, one for each Outlier delegate
            /// pair.
            /// </summary>
            private System.Data.DataColumn columnOutlierAlternativePeak;

            private System.Data.DataColumn columnOutlierAverageResponseFactor;

            private System.Data.DataColumn columnOutlierAverageResponseFactorRSD;

            private System.Data.DataColumn columnOutlierBlankResponseOutsideLimit;

            private System.Data.DataColumn columnOutlierCCAverageResponseFactor;

            private System.Data.DataColumn columnOutlierCCRelativeResponseFactor;

            private System.Data.DataColumn columnOutlierCurveFitR;

            private System.Data.DataColumn columnOutlierCustomCalculation;

            private System.Data.DataColumn columnOutlierMethodDetectionLimit;

            private System.Data.DataColumn columnOutlierMinimumCurveFitR2;

            private System.Data.DataColumn columnOutlierPeakNotFound;

            private System.Data.DataColumn columnOutlierRelativeResponseFactor;

            private System.Data.DataColumn columnOutlierRelativeStandardError;

            private System.Data.DataColumn columnOutlierResponseCheckBelowLimit;

            private System.Data.DataColumn columnOutlierResponseFactor;

            private System.Data.DataColumn columnPeakFilterThreshold;

            private System.Data.DataColumn columnPeakFilterThresholdValue;

            private System.Data.DataColumn columnPeakSelectionCriterion;

            private System.Data.DataColumn columnPlatesCalculationType;

            private System.Data.DataColumn columnPlatesLimit;

            private System.Data.DataColumn columnPrimaryHitPeakID;

            private System.Data.DataColumn columnQCLCSMaximumRecoveryA;

            private System.Data.DataColumn columnQCLCSMaximumRecoveryB;

            private System.Data.DataColumn columnQCLCSMinimumRecoveryA;

            private System.Data.DataColumn columnQCLCSMinimumRecoveryB;

            private System.Data.DataColumn columnQCMaximumDeviation;

            private System.Data.DataColumn columnQCMaximumPercentRSD;

            private System.Data.DataColumn columnQualifierRatioMethod;

            private System.Data.DataColumn columnQuantitateByHeight;

            private System.Data.DataColumn columnQuantitationMessage;

            private System.Data.DataColumn columnQValueMinimum;

            private System.Data.DataColumn columnReferenceMSPathName;

            private System.Data.DataColumn columnReferenceWindowOverride;

            /// <summary>
            /// ReferenceWindowPercentOrMinutesOverride has no delegate pair, mirroring the
            /// NonReferenceWindow arrangement.
            /// </summary>
            private System.Data.DataColumn columnReferenceWindowPercentOrMinutesOverride;

            private System.Data.DataColumn columnRelativeISTDMultiplier;

            private System.Data.DataColumn columnRelativeResponseFactorMaximumPercentDeviation;

            private System.Data.DataColumn columnRelativeRetentionTimeMaximumPercentDeviation;

            private System.Data.DataColumn columnRelativeStandardError;

            private System.Data.DataColumn columnRelativeStandardErrorMaximum;

            private System.Data.DataColumn columnResolutionCalculationType;

            private System.Data.DataColumn columnResolutionLimit;

            private System.Data.DataColumn columnResponseCheckMinimum;

            private System.Data.DataColumn columnResponseFactorMaximumPercentDeviation;

            private System.Data.DataColumn columnRetentionIndex;

            /// <summary>
            /// RetentionTime here is a different column from LibraryRetentionTime and from the
            /// averaged AverageRelativeRetentionTime.
            /// </summary>
            private System.Data.DataColumn columnRetentionTime;

            private System.Data.DataColumn columnRetentionTimeDeltaUnits;

            private System.Data.DataColumn columnRetentionTimeWindow;

            private System.Data.DataColumn columnRetentionTimeWindowCC;

            private System.Data.DataColumn columnRetentionTimeWindowUnits;

            private System.Data.DataColumn columnRightRetentionTimeDelta;

            private System.Data.DataColumn columnRxUnlabeledIsotopicDilution;

            private System.Data.DataColumn columnRyLabeledIsotopicDilution;

            private System.Data.DataColumn columnSampleAmountLimitHigh;

            private System.Data.DataColumn columnSampleAmountLimitLow;

            private System.Data.DataColumn columnSampleMaximumPercentRSD;

            private System.Data.DataColumn columnScanType;

            private System.Data.DataColumn columnSelectedMZ;

            private System.Data.DataColumn columnSignalInstance;

            private System.Data.DataColumn columnSignalName;

            private System.Data.DataColumn columnSignalRetentionTimeOffset;

            private System.Data.DataColumn columnSignalToNoiseMultiplier;

            private System.Data.DataColumn columnSignalType;

            private System.Data.DataColumn columnSmoothing;

            private System.Data.DataColumn columnSmoothingFunctionWidth;

            private System.Data.DataColumn columnSmoothingGaussianWidth;

            private System.Data.DataColumn columnSpecies;

            private System.Data.DataColumn columnSpectrumBaselineThreshold;

            private System.Data.DataColumn columnSpectrumExtractionOverride;

            /// <summary>
            /// SpectrumExtractionOverrideCollisionEnergy has no delegate pair. It is also a
            /// different column from CollisionEnergy.
            /// </summary>
            private System.Data.DataColumn columnSpectrumExtractionOverrideCollisionEnergy;

            private System.Data.DataColumn columnSpectrumScanInclusion;

            private System.Data.DataColumn columnSpectrumPeakHeightPercentThreshold;

            private System.Data.DataColumn columnSpectrumPercentSaturationThreshold;

            private System.Data.DataColumn columnSpectrumQuantifierQualifierOnly;

            private System.Data.DataColumn columnSublist;

            private System.Data.DataColumn columnSurrogateConcentration;

            private System.Data.DataColumn columnSurrogateConcentrationLimitHigh;

            private System.Data.DataColumn columnSurrogateConcentrationLimitLow;

            private System.Data.DataColumn columnSurrogatePercentRecoveryMaximum;

            private System.Data.DataColumn columnSurrogatePercentRecoveryMinimum;

            private System.Data.DataColumn columnSymmetryCalculationType;

            private System.Data.DataColumn columnSymmetryLimitHigh;

            private System.Data.DataColumn columnSymmetryLimitLow;

            private System.Data.DataColumn columnTargetCompoundIDStatus;

            private System.Data.DataColumn columnThresholdNumberOfPeaks;

            private System.Data.DataColumn columnTimeReferenceFlag;

            private System.Data.DataColumn columnTimeSegment;

            private System.Data.DataColumn columnTransition;

            private System.Data.DataColumn columnTriggeredTransitions;

            private System.Data.DataColumn columnUncertaintyRelativeOrAbsolute;

            private System.Data.DataColumn columnUserAnnotation;

            private System.Data.DataColumn columnUserCustomCalculation;

            private System.Data.DataColumn columnUserCustomCalculationLimitHigh;

            private System.Data.DataColumn columnUserCustomCalculationLimitLow;

            /// <summary>
            /// The ten UserDefined column references start here: UserDefined plus UserDefined1
            /// through UserDefined9.
            /// </summary>
            private System.Data.DataColumn columnUserDefined;

            private System.Data.DataColumn columnUserDefined1;

            private System.Data.DataColumn columnUserDefined2;

            private System.Data.DataColumn columnUserDefined3;

            private System.Data.DataColumn columnUserDefined4;

            private System.Data.DataColumn columnUserDefined5;

            private System.Data.DataColumn columnUserDefined6;

            private System.Data.DataColumn columnUserDefined7;

            private System.Data.DataColumn columnUserDefined8;

            private System.Data.DataColumn columnUserDefined9;

            private System.Data.DataColumn columnUserDefinedTargetCompoundID;

            /// <summary>
            /// VerifiedIonType has no delegate pair. It sits between UserDefinedTargetCompoundID
            /// and the Wavelength columns.
            /// </summary>
            private System.Data.DataColumn columnVerifiedIonType;

            /// <summary>
            /// The last four column references, for the wavelength ranges, match the final four
            /// delegate pairs.
            /// </summary>
            private System.Data.DataColumn columnWavelengthExtractionRangeHigh;

            private System.Data.DataColumn columnWavelengthExtractionRangeLow;

            private System.Data.DataColumn columnWavelengthReferenceRangeHigh;

            private System.Data.DataColumn columnWavelengthReferenceRangeLow;

            /// <summary>
            /// Typed as the same interface the enclosing QuantitationDataSet implements, so it can
            /// hold that data set or any other IQuantDataSet. It is an ordinary field, null until
            /// assigned and not synchronised with DataTable.DataSet. If the table is added to or
            /// removed from a DataSet, this field keeps whatever it was last given.
            /// </summary>
            private IQuantDataSet _quantDataSet;
        }
    }
}
