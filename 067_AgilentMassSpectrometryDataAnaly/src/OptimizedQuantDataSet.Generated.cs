/*
 * Overlays the settings held in an OptimizedQuantDataSet.TargetCompoundRow onto a
 * QuantitationDataSet.TargetCompoundRow, one column at a time. Each source value is stored in a
 * private field next to a matching _HasValue flag. CopyTo assigns a destination property only when
 * that flag is true, so columns the source never marked keep whatever the destination already
 * held. The source row is only read: neither its values nor its flags change. Every block writes a
 * different destination property, so several source rows can be copied into one destination in
 * turn, and each later row replaces only the columns it has flagged.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative;

public partial class OptimizedQuantDataSet
{
    public partial class TargetCompoundRow
    {

        /// <summary>
        /// Checks the flags in one fixed order and assigns each flagged field to the destination
        /// property of the same name. It returns nothing and leaves this row as it was. The flags
        /// alone decide what is copied, so calling it again with the same source assigns the same
        /// set of values again. A caller building one destination from several sources gets, for
        /// each column, the value from the last source that flagged it.
        /// </summary>
        public void CopyTo(QuantitationDataSet.TargetCompoundRow destRow)
        {
            // BatchID, SampleID and CompoundID are handled before the mostly alphabetical run that
            // follows, so if a later setter throws, these three are already written wherever their
            // flags were set. destRow is first touched inside a block like this one. When no flag
            // on the row is true, a null destRow is never dereferenced and the call returns
            // without error. Otherwise the first flagged assignment throws NullReferenceException.
            if (this._batchID_HasValue)
            {
                // Example: with _batchID_HasValue true and _sampleID_HasValue false,
                // destRow.BatchID takes this row's value and destRow.SampleID keeps the value it
                // had before the call. The destination can therefore end up pairing a batch value
                // from this row with a sample value set by some earlier step.
                destRow.BatchID = this._batchID;
            }
            if (this._sampleID_HasValue)
            {
                destRow.SampleID = this._sampleID;
            }
            if (this._compoundID_HasValue)
            {
                // CompoundID follows the same flag-then-assign pattern as the two blocks above.
                // When its flag is false, the destination keeps its previous CompoundID even if
                // BatchID and SampleID were just replaced.
                destRow.CompoundID = this._compoundID;
            }
            // From here the blocks follow the field names in mostly alphabetical order. No block
            // reads any field but its own, and no two blocks write the same destination property.
            // The relative order of two blocks matters only when a setter throws partway through:
            // the assignments made before the throw stay on destRow, and those after it are never
            // attempted.
            if (this._accuracyLimitMultiplierLOQ_HasValue)
            {
                // A flagged field is copied even when it holds its type's default value, such as
                // zero for a number or null for a reference, because presence is recorded by the
                // flag and not read from the value. A field whose flag is false is skipped
                // whatever it holds.
                destRow.AccuracyLimitMultiplierLOQ = this._accuracyLimitMultiplierLOQ;
            }
            if (this._accuracyMaximumPercentDeviation_HasValue)
            {
                destRow.AccuracyMaximumPercentDeviation = this._accuracyMaximumPercentDeviation;
            }
            if (this._agilentID_HasValue)
            {
                destRow.AgilentID = this._agilentID;
            }
            // AlternativePeakCriteria and AlternativePeakID have separate flags, so a row can pass
            // on one without the other. Nothing here checks that the two values belong together
            // once they sit side by side on destRow.
            if (this._alternativePeakCriteria_HasValue)
            {
                destRow.AlternativePeakCriteria = this._alternativePeakCriteria;
            }
            if (this._alternativePeakID_HasValue)
            {
                destRow.AlternativePeakID = this._alternativePeakID;
            }
            if (this._areaCorrectionFactor_HasValue)
            {
                destRow.AreaCorrectionFactor = this._areaCorrectionFactor;
            }
            // AreaCorrectionFactor, AreaCorrectionSelectedMZ and AreaCorrectionMZ are three
            // separate fields under three flags. None is derived from another here, so copying the
            // factor alone leaves both destination m/z values as they were.
            if (this._areaCorrectionSelectedMZ_HasValue)
            {
                destRow.AreaCorrectionSelectedMZ = this._areaCorrectionSelectedMZ;
            }
            if (this._areaCorrectionMZ_HasValue)
            {
                destRow.AreaCorrectionMZ = this._areaCorrectionMZ;
            }
            // Stored results such as these averages are copied exactly as held, not recalculated.
            // Example: with _averageResponseFactor_HasValue true and
            // _averageResponseFactorRSD_HasValue false, destRow receives the new average but keeps
            // its earlier RSD, and no step here brings the two back into agreement.
            if (this._averageRelativeRetentionTime_HasValue)
            {
                destRow.AverageRelativeRetentionTime = this._averageRelativeRetentionTime;
            }
            if (this._averageResponseFactor_HasValue)
            {
                destRow.AverageResponseFactor = this._averageResponseFactor;
            }
            if (this._averageResponseFactorRSD_HasValue)
            {
                destRow.AverageResponseFactorRSD = this._averageResponseFactorRSD;
            }
            if (this._blankResponseOffset_HasValue)
            {
                destRow.BlankResponseOffset = this._blankResponseOffset;
            }
            // CalibrationRangeFilter and CalibrationReferenceCompoundID are handed over one by one
            // like every other column. A reference to another compound is passed along as a plain
            // value, and nothing here checks that the referenced compound exists in the
            // destination's table.
            if (this._calibrationRangeFilter_HasValue)
            {
                destRow.CalibrationRangeFilter = this._calibrationRangeFilter;
            }
            if (this._calibrationReferenceCompoundID_HasValue)
            {
                destRow.CalibrationReferenceCompoundID = this._calibrationReferenceCompoundID;
            }
            if (this._capacityFactorLimit_HasValue)
            {
                destRow.CapacityFactorLimit = this._capacityFactorLimit;
            }
            if (this._cASNumber_HasValue)
            {
                destRow.CASNumber = this._cASNumber;
            }
            // Each limit of a High/Low pair has its own flag and its own block. Example: if only
            // _cCISTDResponseRatioLimitHigh_HasValue is true, destRow receives the new high limit
            // and keeps its earlier low limit. No step compares the two, so whether low stays
            // below high depends only on the values supplied.
            if (this._cCISTDResponseRatioLimitHigh_HasValue)
            {
                destRow.CCISTDResponseRatioLimitHigh = this._cCISTDResponseRatioLimitHigh;
            }
            if (this._cCISTDResponseRatioLimitLow_HasValue)
            {
                destRow.CCISTDResponseRatioLimitLow = this._cCISTDResponseRatioLimitLow;
            }
            if (this._cCResponseRatioLimitHigh_HasValue)
            {
                destRow.CCResponseRatioLimitHigh = this._cCResponseRatioLimitHigh;
            }
            if (this._cCResponseRatioLimitLow_HasValue)
            {
                destRow.CCResponseRatioLimitLow = this._cCResponseRatioLimitLow;
            }
            // CellAcceleratorVoltage, CollisionEnergy and CollisionEnergyDelta are assigned
            // separately. A delta is never combined with its base value in this method, so copying
            // CollisionEnergy alone leaves the destination's CollisionEnergyDelta unchanged.
            if (this._cellAcceleratorVoltage_HasValue)
            {
                destRow.CellAcceleratorVoltage = this._cellAcceleratorVoltage;
            }
            if (this._coelutionScoreLimit_HasValue)
            {
                destRow.CoelutionScoreLimit = this._coelutionScoreLimit;
            }
            if (this._collisionEnergy_HasValue)
            {
                destRow.CollisionEnergy = this._collisionEnergy;
            }
            if (this._collisionEnergyDelta_HasValue)
            {
                destRow.CollisionEnergyDelta = this._collisionEnergyDelta;
            }
            if (this._columnVoidTime_HasValue)
            {
                destRow.ColumnVoidTime = this._columnVoidTime;
            }
            // CompoundApproved is copied only under its own flag. Copying other columns, even
            // CompoundName or CompoundType, does not set or clear it, so an approval held on
            // destRow survives a copy that leaves this flag false.
            if (this._compoundApproved_HasValue)
            {
                destRow.CompoundApproved = this._compoundApproved;
            }
            if (this._compoundGroup_HasValue)
            {
                destRow.CompoundGroup = this._compoundGroup;
            }
            if (this._compoundMath_HasValue)
            {
                destRow.CompoundMath = this._compoundMath;
            }
            if (this._compoundName_HasValue)
            {
                destRow.CompoundName = this._compoundName;
            }
            if (this._compoundType_HasValue)
            {
                destRow.CompoundType = this._compoundType;
            }
            if (this._concentrationUnits_HasValue)
            {
                destRow.ConcentrationUnits = this._concentrationUnits;
            }
            // The curve fit settings and its stored results, such as CurveFitR, CurveFitR2 and
            // CurveFitStatus, are all plain assignments, and nothing refits the curve. If a
            // flagged R2 arrives without a flagged formula, destRow holds that statistic beside
            // whatever formula it already had.
            if (this._curveFit_HasValue)
            {
                destRow.CurveFit = this._curveFit;
            }
            if (this._curveFitFormula_HasValue)
            {
                destRow.CurveFitFormula = this._curveFitFormula;
            }
            if (this._curveFitLimitHigh_HasValue)
            {
                destRow.CurveFitLimitHigh = this._curveFitLimitHigh;
            }
            if (this._curveFitLimitLow_HasValue)
            {
                destRow.CurveFitLimitLow = this._curveFitLimitLow;
            }
            // CurveFitMinimumR and CurveFitMinimumR2 are two separate thresholds with separate
            // flags. Neither is computed from the other here, so setting one leaves the other at
            // its previous destination value.
            if (this._curveFitMinimumR_HasValue)
            {
                destRow.CurveFitMinimumR = this._curveFitMinimumR;
            }
            if (this._curveFitMinimumR2_HasValue)
            {
                destRow.CurveFitMinimumR2 = this._curveFitMinimumR2;
            }
            if (this._curveFitOrigin_HasValue)
            {
                destRow.CurveFitOrigin = this._curveFitOrigin;
            }
            if (this._curveFitR_HasValue)
            {
                destRow.CurveFitR = this._curveFitR;
            }
            if (this._curveFitR2_HasValue)
            {
                destRow.CurveFitR2 = this._curveFitR2;
            }
            if (this._curveFitStatus_HasValue)
            {
                destRow.CurveFitStatus = this._curveFitStatus;
            }
            if (this._curveFitWeight_HasValue)
            {
                destRow.CurveFitWeight = this._curveFitWeight;
            }
            if (this._dilutionHighestConcentration_HasValue)
            {
                destRow.DilutionHighestConcentration = this._dilutionHighestConcentration;
            }
            if (this._dilutionPattern_HasValue)
            {
                destRow.DilutionPattern = this._dilutionPattern;
            }
            // DynamicTargetCompoundID and DynamicTargetRank travel under separate flags. Passing
            // on a rank without its compound ID attaches that rank to whatever ID destRow already
            // held.
            if (this._dynamicTargetCompoundID_HasValue)
            {
                destRow.DynamicTargetCompoundID = this._dynamicTargetCompoundID;
            }
            if (this._dynamicTargetRank_HasValue)
            {
                destRow.DynamicTargetRank = this._dynamicTargetRank;
            }
            if (this._expectedConcentration_HasValue)
            {
                destRow.ExpectedConcentration = this._expectedConcentration;
            }
            // FragmentorVoltage and FragmentorVoltageDelta follow the same rule as the collision
            // energy pair above: each is assigned on its own flag and never combined with the
            // other.
            if (this._fragmentorVoltage_HasValue)
            {
                destRow.FragmentorVoltage = this._fragmentorVoltage;
            }
            if (this._fragmentorVoltageDelta_HasValue)
            {
                destRow.FragmentorVoltageDelta = this._fragmentorVoltageDelta;
            }
            // The full-width-half-maximum high limit, low limit and noise range multiplier are
            // three separate blocks. Any subset of them can be replaced while the rest keep their
            // destination values.
            if (this._fullWidthHalfMaximumLimitHigh_HasValue)
            {
                destRow.FullWidthHalfMaximumLimitHigh = this._fullWidthHalfMaximumLimitHigh;
            }
            if (this._fullWidthHalfMaximumLimitLow_HasValue)
            {
                destRow.FullWidthHalfMaximumLimitLow = this._fullWidthHalfMaximumLimitLow;
            }
            if (this._fullWidthHalfMaximumNoiseRangeMultiplier_HasValue)
            {
                destRow.FullWidthHalfMaximumNoiseRangeMultiplier = this._fullWidthHalfMaximumNoiseRangeMultiplier;
            }
            // The four Graphic* columns are assigned the same way as the numeric settings around
            // them, each under its own flag. This method does no extra work for them.
            if (this._graphicPeakChromatogram_HasValue)
            {
                destRow.GraphicPeakChromatogram = this._graphicPeakChromatogram;
            }
            if (this._graphicPeakQualifiers_HasValue)
            {
                destRow.GraphicPeakQualifiers = this._graphicPeakQualifiers;
            }
            if (this._graphicPeakSpectrum_HasValue)
            {
                destRow.GraphicPeakSpectrum = this._graphicPeakSpectrum;
            }
            if (this._graphicTargetCompoundCalibration_HasValue)
            {
                destRow.GraphicTargetCompoundCalibration = this._graphicTargetCompoundCalibration;
            }
            // ID sits in the alphabetical run rather than beside BatchID, SampleID and CompoundID
            // at the top. When flagged, it overwrites destRow.ID like any other column. A
            // destination that must keep its own ID therefore relies on this flag being false on
            // the source row.
            if (this._iD_HasValue)
            {
                destRow.ID = this._iD;
            }
            if (this._integrationParameters_HasValue)
            {
                destRow.IntegrationParameters = this._integrationParameters;
            }
            // IntegrationParametersModified is not touched when IntegrationParameters is copied
            // and follows only its own flag. Copying new parameters with this flag false leaves
            // the destination's modified value as it was, even though the parameters it describes
            // have just changed.
            if (this._integrationParametersModified_HasValue)
            {
                destRow.IntegrationParametersModified = this._integrationParametersModified;
            }
            if (this._integrator_HasValue)
            {
                destRow.Integrator = this._integrator;
            }
            if (this._ionPolarity_HasValue)
            {
                destRow.IonPolarity = this._ionPolarity;
            }
            if (this._ionSource_HasValue)
            {
                destRow.IonSource = this._ionSource;
            }
            // The ISTD columns from here through ISTDResponseMinimumPercentDeviation are copied
            // one by one. A compound reference, a concentration and a flag for the same subject
            // can each come from a different source if rows are copied in turn.
            if (this._iSTDCompoundID_HasValue)
            {
                destRow.ISTDCompoundID = this._iSTDCompoundID;
            }
            if (this._iSTDConcentration_HasValue)
            {
                destRow.ISTDConcentration = this._iSTDConcentration;
            }
            if (this._iSTDFlag_HasValue)
            {
                destRow.ISTDFlag = this._iSTDFlag;
            }
            if (this._iSTDResponseLimitHigh_HasValue)
            {
                destRow.ISTDResponseLimitHigh = this._iSTDResponseLimitHigh;
            }
            if (this._iSTDResponseLimitLow_HasValue)
            {
                destRow.ISTDResponseLimitLow = this._iSTDResponseLimitLow;
            }
            if (this._iSTDResponseMaximumPercentDeviation_HasValue)
            {
                destRow.ISTDResponseMaximumPercentDeviation = this._iSTDResponseMaximumPercentDeviation;
            }
            if (this._iSTDResponseMinimumPercentDeviation_HasValue)
            {
                destRow.ISTDResponseMinimumPercentDeviation = this._iSTDResponseMinimumPercentDeviation;
            }
            if (this._kEGGID_HasValue)
            {
                destRow.KEGGID = this._kEGGID;
            }
            // LeftRetentionTimeDelta is handled here, while RightRetentionTimeDelta comes much
            // later in the sequence. If a setter in between throws, destRow can keep a new left
            // delta beside an old right delta.
            if (this._leftRetentionTimeDelta_HasValue)
            {
                destRow.LeftRetentionTimeDelta = this._leftRetentionTimeDelta;
            }
            if (this._libraryMatchScore_HasValue)
            {
                destRow.LibraryMatchScore = this._libraryMatchScore;
            }
            if (this._libraryMatchScoreMinimum_HasValue)
            {
                destRow.LibraryMatchScoreMinimum = this._libraryMatchScoreMinimum;
            }
            if (this._libraryRetentionIndex_HasValue)
            {
                destRow.LibraryRetentionIndex = this._libraryRetentionIndex;
            }
            if (this._libraryRetentionTime_HasValue)
            {
                destRow.LibraryRetentionTime = this._libraryRetentionTime;
            }
            // LimitOfDetection and LimitOfQuantitation are assigned separately. No ordering
            // between the two is enforced here, so their relation on destRow is whatever the
            // supplied values make it.
            if (this._limitOfDetection_HasValue)
            {
                destRow.LimitOfDetection = this._limitOfDetection;
            }
            if (this._limitOfQuantitation_HasValue)
            {
                destRow.LimitOfQuantitation = this._limitOfQuantitation;
            }
            // LinearResponseRangeMax is written before LinearResponseRangeMin. With only the max
            // flagged, the range on destRow combines the new upper bound with the old lower bound.
            if (this._linearResponseRangeMax_HasValue)
            {
                destRow.LinearResponseRangeMax = this._linearResponseRangeMax;
            }
            if (this._linearResponseRangeMin_HasValue)
            {
                destRow.LinearResponseRangeMin = this._linearResponseRangeMin;
            }
            if (this._massAccuracyLimit_HasValue)
            {
                destRow.MassAccuracyLimit = this._massAccuracyLimit;
            }
            if (this._massMatchScoreMinimum_HasValue)
            {
                destRow.MassMatchScoreMinimum = this._massMatchScoreMinimum;
            }
            // The matrix A and matrix B concentration limits are four independent blocks.
            // Replacing the A pair does not move the B pair, and within each pair high and low are
            // flagged on their own.
            if (this._matrixAConcentrationLimitHigh_HasValue)
            {
                destRow.MatrixAConcentrationLimitHigh = this._matrixAConcentrationLimitHigh;
            }
            if (this._matrixAConcentrationLimitLow_HasValue)
            {
                destRow.MatrixAConcentrationLimitLow = this._matrixAConcentrationLimitLow;
            }
            if (this._matrixBConcentrationLimitHigh_HasValue)
            {
                destRow.MatrixBConcentrationLimitHigh = this._matrixBConcentrationLimitHigh;
            }
            if (this._matrixBConcentrationLimitLow_HasValue)
            {
                destRow.MatrixBConcentrationLimitLow = this._matrixBConcentrationLimitLow;
            }
            if (this._matrixSpikeBConcentration_HasValue)
            {
                destRow.MatrixSpikeBConcentration = this._matrixSpikeBConcentration;
            }
            if (this._matrixSpikeBPercentRecoveryMaximum_HasValue)
            {
                destRow.MatrixSpikeBPercentRecoveryMaximum = this._matrixSpikeBPercentRecoveryMaximum;
            }
            if (this._matrixSpikeBPercentRecoveryMinimum_HasValue)
            {
                destRow.MatrixSpikeBPercentRecoveryMinimum = this._matrixSpikeBPercentRecoveryMinimum;
            }
            if (this._matrixSpikeConcentration_HasValue)
            {
                destRow.MatrixSpikeConcentration = this._matrixSpikeConcentration;
            }
            if (this._matrixSpikeMaximumPercentDeviation_HasValue)
            {
                destRow.MatrixSpikeMaximumPercentDeviation = this._matrixSpikeMaximumPercentDeviation;
            }
            // This block sits after MatrixSpikeMaximumPercentDeviation instead of with the other
            // MatrixSpikeB columns above. No other block writes this property, so its position
            // changes the outcome only when an earlier setter throws.
            if (this._matrixSpikeBMaximumPercentDeviation_HasValue)
            {
                destRow.MatrixSpikeBMaximumPercentDeviation = this._matrixSpikeBMaximumPercentDeviation;
            }
            if (this._matrixSpikePercentRecoveryMaximum_HasValue)
            {
                destRow.MatrixSpikePercentRecoveryMaximum = this._matrixSpikePercentRecoveryMaximum;
            }
            if (this._matrixSpikePercentRecoveryMinimum_HasValue)
            {
                destRow.MatrixSpikePercentRecoveryMinimum = this._matrixSpikePercentRecoveryMinimum;
            }
            if (this._matrixTypeOverride_HasValue)
            {
                destRow.MatrixTypeOverride = this._matrixTypeOverride;
            }
            if (this._maximumAverageResponseFactorRSD_HasValue)
            {
                destRow.MaximumAverageResponseFactorRSD = this._maximumAverageResponseFactorRSD;
            }
            if (this._maximumBlankConcentration_HasValue)
            {
                destRow.MaximumBlankConcentration = this._maximumBlankConcentration;
            }
            if (this._maximumBlankResponse_HasValue)
            {
                destRow.MaximumBlankResponse = this._maximumBlankResponse;
            }
            if (this._maximumCCResponseFactorDeviation_HasValue)
            {
                destRow.MaximumCCResponseFactorDeviation = this._maximumCCResponseFactorDeviation;
            }
            if (this._maximumNumberOfHits_HasValue)
            {
                destRow.MaximumNumberOfHits = this._maximumNumberOfHits;
            }
            if (this._maximumPercentResidual_HasValue)
            {
                destRow.MaximumPercentResidual = this._maximumPercentResidual;
            }
            if (this._methodDetectionLimit_HasValue)
            {
                destRow.MethodDetectionLimit = this._methodDetectionLimit;
            }
            if (this._minimumAssignedNoise_HasValue)
            {
                destRow.MinimumAssignedNoise = this._minimumAssignedNoise;
            }
            if (this._minimumAverageResponseFactor_HasValue)
            {
                destRow.MinimumAverageResponseFactor = this._minimumAverageResponseFactor;
            }
            if (this._minimumCCRelativeResponseFactor_HasValue)
            {
                destRow.MinimumCCRelativeResponseFactor = this._minimumCCRelativeResponseFactor;
            }
            if (this._minimumPercentPurity_HasValue)
            {
                destRow.MinimumPercentPurity = this._minimumPercentPurity;
            }
            if (this._minimumSignalToNoiseRatio_HasValue)
            {
                destRow.MinimumSignalToNoiseRatio = this._minimumSignalToNoiseRatio;
            }
            if (this._molecularFormula_HasValue)
            {
                destRow.MolecularFormula = this._molecularFormula;
            }
            if (this._multiplier_HasValue)
            {
                destRow.Multiplier = this._multiplier;
            }
            // MZ, MZAdditional and the scan range bounds below are separate columns. Copying MZ
            // alone does not widen or narrow MZScanRangeHigh or MZScanRangeLow on destRow.
            if (this._mZ_HasValue)
            {
                destRow.MZ = this._mZ;
            }
            if (this._mZAdditional_HasValue)
            {
                destRow.MZAdditional = this._mZAdditional;
            }
            // The window edges and their units travel under three separate flags. Example: copying
            // new left and right edges while _mZExtractionWindowUnits_HasValue is false pairs
            // those edges with the units value the destination held before.
            if (this._mZExtractionWindowFilterLeft_HasValue)
            {
                destRow.MZExtractionWindowFilterLeft = this._mZExtractionWindowFilterLeft;
            }
            if (this._mZExtractionWindowFilterRight_HasValue)
            {
                destRow.MZExtractionWindowFilterRight = this._mZExtractionWindowFilterRight;
            }
            if (this._mZExtractionWindowUnits_HasValue)
            {
                destRow.MZExtractionWindowUnits = this._mZExtractionWindowUnits;
            }
            if (this._mZScanRangeHigh_HasValue)
            {
                destRow.MZScanRangeHigh = this._mZScanRangeHigh;
            }
            if (this._mZScanRangeLow_HasValue)
            {
                destRow.MZScanRangeLow = this._mZScanRangeLow;
            }
            if (this._neutralLossGain_HasValue)
            {
                destRow.NeutralLossGain = this._neutralLossGain;
            }
            // The noise columns, from NoiseAlgorithmType through NoiseStandardDeviationMultiplier,
            // are copied one at a time. An algorithm choice can therefore arrive without the
            // regions or multiplier it works with, and those then stay as the destination had
            // them.
            if (this._noiseAlgorithmType_HasValue)
            {
                destRow.NoiseAlgorithmType = this._noiseAlgorithmType;
            }
            if (this._noiseOfRawSignal_HasValue)
            {
                destRow.NoiseOfRawSignal = this._noiseOfRawSignal;
            }
            if (this._noiseReference_HasValue)
            {
                destRow.NoiseReference = this._noiseReference;
            }
            if (this._noiseRegions_HasValue)
            {
                destRow.NoiseRegions = this._noiseRegions;
            }
            if (this._noiseStandardDeviationMultiplier_HasValue)
            {
                destRow.NoiseStandardDeviationMultiplier = this._noiseStandardDeviationMultiplier;
            }
            // Each window override and its percent-or-minutes companion have separate flags, for
            // both the non-reference window here and the reference window further down. An
            // override value copied alone keeps the destination's earlier unit choice.
            if (this._nonReferenceWindowOverride_HasValue)
            {
                destRow.NonReferenceWindowOverride = this._nonReferenceWindowOverride;
            }
            if (this._nonReferenceWindowPercentOrMinutesOverride_HasValue)
            {
                destRow.NonReferenceWindowPercentOrMinutesOverride = this._nonReferenceWindowPercentOrMinutesOverride;
            }
            if (this._numberOfVerifiedIonsLimit_HasValue)
            {
                destRow.NumberOfVerifiedIonsLimit = this._numberOfVerifiedIonsLimit;
            }
            // Fifteen Outlier* blocks run from here down to OutlierResponseFactor, each copying
            // one outlier setting. No block sets or clears another, so a row can flag any mix of
            // them.
            if (this._outlierAlternativePeak_HasValue)
            {
                destRow.OutlierAlternativePeak = this._outlierAlternativePeak;
            }
            if (this._outlierAverageResponseFactor_HasValue)
            {
                destRow.OutlierAverageResponseFactor = this._outlierAverageResponseFactor;
            }
            if (this._outlierAverageResponseFactorRSD_HasValue)
            {
                destRow.OutlierAverageResponseFactorRSD = this._outlierAverageResponseFactorRSD;
            }
            if (this._outlierBlankResponseOutsideLimit_HasValue)
            {
                destRow.OutlierBlankResponseOutsideLimit = this._outlierBlankResponseOutsideLimit;
            }
            if (this._outlierCCAverageResponseFactor_HasValue)
            {
                destRow.OutlierCCAverageResponseFactor = this._outlierCCAverageResponseFactor;
            }
            if (this._outlierCCRelativeResponseFactor_HasValue)
            {
                destRow.OutlierCCRelativeResponseFactor = this._outlierCCRelativeResponseFactor;
            }
            if (this._outlierCurveFitR_HasValue)
            {
                destRow.OutlierCurveFitR = this._outlierCurveFitR;
            }
            if (this._outlierCustomCalculation_HasValue)
            {
                destRow.OutlierCustomCalculation = this._outlierCustomCalculation;
            }
            if (this._outlierMethodDetectionLimit_HasValue)
            {
                destRow.OutlierMethodDetectionLimit = this._outlierMethodDetectionLimit;
            }
            if (this._outlierMinimumCurveFitR2_HasValue)
            {
                destRow.OutlierMinimumCurveFitR2 = this._outlierMinimumCurveFitR2;
            }
            if (this._outlierPeakNotFound_HasValue)
            {
                destRow.OutlierPeakNotFound = this._outlierPeakNotFound;
            }
            if (this._outlierRelativeResponseFactor_HasValue)
            {
                destRow.OutlierRelativeResponseFactor = this._outlierRelativeResponseFactor;
            }
            if (this._outlierRelativeStandardError_HasValue)
            {
                destRow.OutlierRelativeStandardError = this._outlierRelativeStandardError;
            }
            if (this._outlierResponseCheckBelowLimit_HasValue)
            {
                destRow.OutlierResponseCheckBelowLimit = this._outlierResponseCheckBelowLimit;
            }
            if (this._outlierResponseFactor_HasValue)
            {
                destRow.OutlierResponseFactor = this._outlierResponseFactor;
            }
            // PeakFilterThreshold and PeakFilterThresholdValue are separate columns with separate
            // flags. One can change on destRow while the other keeps its earlier value.
            if (this._peakFilterThreshold_HasValue)
            {
                destRow.PeakFilterThreshold = this._peakFilterThreshold;
            }
            if (this._peakFilterThresholdValue_HasValue)
            {
                destRow.PeakFilterThresholdValue = this._peakFilterThresholdValue;
            }
            if (this._peakSelectionCriterion_HasValue)
            {
                destRow.PeakSelectionCriterion = this._peakSelectionCriterion;
            }
            if (this._platesCalculationType_HasValue)
            {
                destRow.PlatesCalculationType = this._platesCalculationType;
            }
            if (this._platesLimit_HasValue)
            {
                destRow.PlatesLimit = this._platesLimit;
            }
            if (this._primaryHitPeakID_HasValue)
            {
                destRow.PrimaryHitPeakID = this._primaryHitPeakID;
            }
            // The four QCLCS recovery bounds, maximum and minimum for A and for B, are each
            // assigned on their own flag. A new maximum can sit beside an old minimum, and no
            // comparison is made between them.
            if (this._qCLCSMaximumRecoveryA_HasValue)
            {
                destRow.QCLCSMaximumRecoveryA = this._qCLCSMaximumRecoveryA;
            }
            if (this._qCLCSMaximumRecoveryB_HasValue)
            {
                destRow.QCLCSMaximumRecoveryB = this._qCLCSMaximumRecoveryB;
            }
            if (this._qCLCSMinimumRecoveryA_HasValue)
            {
                destRow.QCLCSMinimumRecoveryA = this._qCLCSMinimumRecoveryA;
            }
            if (this._qCLCSMinimumRecoveryB_HasValue)
            {
                destRow.QCLCSMinimumRecoveryB = this._qCLCSMinimumRecoveryB;
            }
            if (this._qCMaximumDeviation_HasValue)
            {
                destRow.QCMaximumDeviation = this._qCMaximumDeviation;
            }
            if (this._qCMaximumPercentRSD_HasValue)
            {
                destRow.QCMaximumPercentRSD = this._qCMaximumPercentRSD;
            }
            if (this._qualifierRatioMethod_HasValue)
            {
                destRow.QualifierRatioMethod = this._qualifierRatioMethod;
            }
            // QuantitateByHeight is copied only when flagged. The nearby message and threshold
            // columns do not depend on it here, so switching it on destRow leaves
            // QuantitationMessage and QValueMinimum as they were unless they are flagged too.
            if (this._quantitateByHeight_HasValue)
            {
                destRow.QuantitateByHeight = this._quantitateByHeight;
            }
            if (this._quantitationMessage_HasValue)
            {
                destRow.QuantitationMessage = this._quantitationMessage;
            }
            if (this._qValueMinimum_HasValue)
            {
                destRow.QValueMinimum = this._qValueMinimum;
            }
            if (this._referenceMSPathName_HasValue)
            {
                destRow.ReferenceMSPathName = this._referenceMSPathName;
            }
            if (this._referenceWindowOverride_HasValue)
            {
                destRow.ReferenceWindowOverride = this._referenceWindowOverride;
            }
            if (this._referenceWindowPercentOrMinutesOverride_HasValue)
            {
                destRow.ReferenceWindowPercentOrMinutesOverride = this._referenceWindowPercentOrMinutesOverride;
            }
            // The relative multiplier and the percent-deviation limits that follow are copied as
            // stored numbers. None is rescaled or checked against another before assignment.
            if (this._relativeISTDMultiplier_HasValue)
            {
                destRow.RelativeISTDMultiplier = this._relativeISTDMultiplier;
            }
            if (this._relativeResponseFactorMaximumPercentDeviation_HasValue)
            {
                destRow.RelativeResponseFactorMaximumPercentDeviation = this._relativeResponseFactorMaximumPercentDeviation;
            }
            if (this._relativeRetentionTimeMaximumPercentDeviation_HasValue)
            {
                destRow.RelativeRetentionTimeMaximumPercentDeviation = this._relativeRetentionTimeMaximumPercentDeviation;
            }
            if (this._relativeStandardError_HasValue)
            {
                destRow.RelativeStandardError = this._relativeStandardError;
            }
            if (this._relativeStandardErrorMaximum_HasValue)
            {
                destRow.RelativeStandardErrorMaximum = this._relativeStandardErrorMaximum;
            }
            if (this._resolutionCalculationType_HasValue)
            {
                destRow.ResolutionCalculationType = this._resolutionCalculationType;
            }
            if (this._resolutionLimit_HasValue)
            {
                destRow.ResolutionLimit = this._resolutionLimit;
            }
            if (this._responseCheckMinimum_HasValue)
            {
                destRow.ResponseCheckMinimum = this._responseCheckMinimum;
            }
            if (this._responseFactorMaximumPercentDeviation_HasValue)
            {
                destRow.ResponseFactorMaximumPercentDeviation = this._responseFactorMaximumPercentDeviation;
            }
            if (this._retentionIndex_HasValue)
            {
                destRow.RetentionIndex = this._retentionIndex;
            }
            // RetentionTime, its delta units and the three window columns below are five separate
            // blocks. A new retention time copied alone keeps the destination's earlier window
            // width, CC window and units.
            if (this._retentionTime_HasValue)
            {
                destRow.RetentionTime = this._retentionTime;
            }
            if (this._retentionTimeDeltaUnits_HasValue)
            {
                destRow.RetentionTimeDeltaUnits = this._retentionTimeDeltaUnits;
            }
            if (this._retentionTimeWindow_HasValue)
            {
                destRow.RetentionTimeWindow = this._retentionTimeWindow;
            }
            if (this._retentionTimeWindowCC_HasValue)
            {
                destRow.RetentionTimeWindowCC = this._retentionTimeWindowCC;
            }
            if (this._retentionTimeWindowUnits_HasValue)
            {
                destRow.RetentionTimeWindowUnits = this._retentionTimeWindowUnits;
            }
            if (this._rightRetentionTimeDelta_HasValue)
            {
                destRow.RightRetentionTimeDelta = this._rightRetentionTimeDelta;
            }
            // RxUnlabeledIsotopicDilution and RyLabeledIsotopicDilution are two independent
            // assignments. No value is computed from the pair here.
            if (this._rxUnlabeledIsotopicDilution_HasValue)
            {
                destRow.RxUnlabeledIsotopicDilution = this._rxUnlabeledIsotopicDilution;
            }
            if (this._ryLabeledIsotopicDilution_HasValue)
            {
                destRow.RyLabeledIsotopicDilution = this._ryLabeledIsotopicDilution;
            }
            if (this._sampleAmountLimitHigh_HasValue)
            {
                destRow.SampleAmountLimitHigh = this._sampleAmountLimitHigh;
            }
            if (this._sampleAmountLimitLow_HasValue)
            {
                destRow.SampleAmountLimitLow = this._sampleAmountLimitLow;
            }
            if (this._sampleMaximumPercentRSD_HasValue)
            {
                destRow.SampleMaximumPercentRSD = this._sampleMaximumPercentRSD;
            }
            // ScanType and SelectedMZ are copied separately. A new scan type does not reset the
            // destination's selected m/z, and a new m/z does not reset the scan type.
            if (this._scanType_HasValue)
            {
                destRow.ScanType = this._scanType;
            }
            if (this._selectedMZ_HasValue)
            {
                destRow.SelectedMZ = this._selectedMZ;
            }
            // The five Signal* columns are assigned one by one. A new SignalName copied without
            // its SignalInstance or SignalType keeps those destination values, whatever signal
            // they described before.
            if (this._signalInstance_HasValue)
            {
                destRow.SignalInstance = this._signalInstance;
            }
            if (this._signalName_HasValue)
            {
                destRow.SignalName = this._signalName;
            }
            if (this._signalRetentionTimeOffset_HasValue)
            {
                destRow.SignalRetentionTimeOffset = this._signalRetentionTimeOffset;
            }
            if (this._signalToNoiseMultiplier_HasValue)
            {
                destRow.SignalToNoiseMultiplier = this._signalToNoiseMultiplier;
            }
            if (this._signalType_HasValue)
            {
                destRow.SignalType = this._signalType;
            }
            // Smoothing and its two width settings have separate flags. A width can be replaced
            // while the smoothing choice on destRow stays as it was, and the reverse is also
            // possible.
            if (this._smoothing_HasValue)
            {
                destRow.Smoothing = this._smoothing;
            }
            if (this._smoothingFunctionWidth_HasValue)
            {
                destRow.SmoothingFunctionWidth = this._smoothingFunctionWidth;
            }
            if (this._smoothingGaussianWidth_HasValue)
            {
                destRow.SmoothingGaussianWidth = this._smoothingGaussianWidth;
            }
            if (this._species_HasValue)
            {
                destRow.Species = this._species;
            }
            if (this._spectrumBaselineThreshold_HasValue)
            {
                destRow.SpectrumBaselineThreshold = this._spectrumBaselineThreshold;
            }
            // SpectrumExtractionOverride and its collision energy companion are handed over
            // independently. SpectrumScanInclusion comes next even though it falls later
            // alphabetically than the two threshold columns after it, which changes nothing unless
            // a setter throws.
            if (this._spectrumExtractionOverride_HasValue)
            {
                destRow.SpectrumExtractionOverride = this._spectrumExtractionOverride;
            }
            if (this._spectrumExtractionOverrideCollisionEnergy_HasValue)
            {
                destRow.SpectrumExtractionOverrideCollisionEnergy = this._spectrumExtractionOverrideCollisionEnergy;
            }
            if (this._spectrumScanInclusion_HasValue)
            {
                destRow.SpectrumScanInclusion = this._spectrumScanInclusion;
            }
            if (this._spectrumPeakHeightPercentThreshold_HasValue)
            {
                destRow.SpectrumPeakHeightPercentThreshold = this._spectrumPeakHeightPercentThreshold;
            }
            if (this._spectrumPercentSaturationThreshold_HasValue)
            {
                destRow.SpectrumPercentSaturationThreshold = this._spectrumPercentSaturationThreshold;
            }
            if (this._spectrumQuantifierQualifierOnly_HasValue)
            {
                destRow.SpectrumQuantifierQualifierOnly = this._spectrumQuantifierQualifierOnly;
            }
            if (this._sublist_HasValue)
            {
                destRow.Sublist = this._sublist;
            }
            // The surrogate concentration, its high and low limits, and the two percent recovery
            // bounds below are five independent blocks. Each destination column changes only when
            // its own flag is set.
            if (this._surrogateConcentration_HasValue)
            {
                destRow.SurrogateConcentration = this._surrogateConcentration;
            }
            if (this._surrogateConcentrationLimitHigh_HasValue)
            {
                destRow.SurrogateConcentrationLimitHigh = this._surrogateConcentrationLimitHigh;
            }
            if (this._surrogateConcentrationLimitLow_HasValue)
            {
                destRow.SurrogateConcentrationLimitLow = this._surrogateConcentrationLimitLow;
            }
            if (this._surrogatePercentRecoveryMaximum_HasValue)
            {
                destRow.SurrogatePercentRecoveryMaximum = this._surrogatePercentRecoveryMaximum;
            }
            if (this._surrogatePercentRecoveryMinimum_HasValue)
            {
                destRow.SurrogatePercentRecoveryMinimum = this._surrogatePercentRecoveryMinimum;
            }
            // SymmetryCalculationType and the symmetry limits are copied separately. A new
            // calculation type can leave destRow holding limits that were set for a different
            // type.
            if (this._symmetryCalculationType_HasValue)
            {
                destRow.SymmetryCalculationType = this._symmetryCalculationType;
            }
            if (this._symmetryLimitHigh_HasValue)
            {
                destRow.SymmetryLimitHigh = this._symmetryLimitHigh;
            }
            if (this._symmetryLimitLow_HasValue)
            {
                destRow.SymmetryLimitLow = this._symmetryLimitLow;
            }
            if (this._targetCompoundIDStatus_HasValue)
            {
                destRow.TargetCompoundIDStatus = this._targetCompoundIDStatus;
            }
            if (this._thresholdNumberOfPeaks_HasValue)
            {
                destRow.ThresholdNumberOfPeaks = this._thresholdNumberOfPeaks;
            }
            if (this._timeReferenceFlag_HasValue)
            {
                destRow.TimeReferenceFlag = this._timeReferenceFlag;
            }
            // TimeSegment, Transition and TriggeredTransitions are each copied under their own
            // flag. Nothing here keeps the three consistent with one another.
            if (this._timeSegment_HasValue)
            {
                destRow.TimeSegment = this._timeSegment;
            }
            if (this._transition_HasValue)
            {
                destRow.Transition = this._transition;
            }
            if (this._triggeredTransitions_HasValue)
            {
                destRow.TriggeredTransitions = this._triggeredTransitions;
            }
            if (this._uncertaintyRelativeOrAbsolute_HasValue)
            {
                destRow.UncertaintyRelativeOrAbsolute = this._uncertaintyRelativeOrAbsolute;
            }
            if (this._userAnnotation_HasValue)
            {
                destRow.UserAnnotation = this._userAnnotation;
            }
            // UserCustomCalculation and its high and low limits follow the same pattern: three
            // flags and three assignments, with no comparison between the limits.
            if (this._userCustomCalculation_HasValue)
            {
                destRow.UserCustomCalculation = this._userCustomCalculation;
            }
            if (this._userCustomCalculationLimitHigh_HasValue)
            {
                destRow.UserCustomCalculationLimitHigh = this._userCustomCalculationLimitHigh;
            }
            if (this._userCustomCalculationLimitLow_HasValue)
            {
                destRow.UserCustomCalculationLimitLow = this._userCustomCalculationLimitLow;
            }
            // UserDefined and UserDefined1 through UserDefined9 are ten separate columns, each
            // with its own flag. A flagged one replaces only its own destination column, and the
            // others keep their previous contents.
            if (this._userDefined_HasValue)
            {
                destRow.UserDefined = this._userDefined;
            }
            if (this._userDefined1_HasValue)
            {
                destRow.UserDefined1 = this._userDefined1;
            }
            if (this._userDefined2_HasValue)
            {
                destRow.UserDefined2 = this._userDefined2;
            }
            if (this._userDefined3_HasValue)
            {
                destRow.UserDefined3 = this._userDefined3;
            }
            if (this._userDefined4_HasValue)
            {
                destRow.UserDefined4 = this._userDefined4;
            }
            if (this._userDefined5_HasValue)
            {
                destRow.UserDefined5 = this._userDefined5;
            }
            if (this._userDefined6_HasValue)
            {
                destRow.UserDefined6 = this._userDefined6;
            }
            if (this._userDefined7_HasValue)
            {
                destRow.UserDefined7 = this._userDefined7;
            }
            if (this._userDefined8_HasValue)
            {
                destRow.UserDefined8 = this._userDefined8;
            }
            if (this._userDefined9_HasValue)
            {
                destRow.UserDefined9 = this._userDefined9;
            }
            if (this._userDefinedTargetCompoundID_HasValue)
            {
                destRow.UserDefinedTargetCompoundID = this._userDefinedTargetCompoundID;
            }
            if (this._verifiedIonType_HasValue)
            {
                destRow.VerifiedIonType = this._verifiedIonType;
            }
            // The last four blocks copy the extraction and reference wavelength bounds, each high
            // and low under its own flag. Nothing runs after the final assignment, so the method
            // returns once the last flagged column is written.
            if (this._wavelengthExtractionRangeHigh_HasValue)
            {
                destRow.WavelengthExtractionRangeHigh = this._wavelengthExtractionRangeHigh;
            }
            if (this._wavelengthExtractionRangeLow_HasValue)
            {
                destRow.WavelengthExtractionRangeLow = this._wavelengthExtractionRangeLow;
            }
            if (this._wavelengthReferenceRangeHigh_HasValue)
            {
                destRow.WavelengthReferenceRangeHigh = this._wavelengthReferenceRangeHigh;
            }
            if (this._wavelengthReferenceRangeLow_HasValue)
            {
                destRow.WavelengthReferenceRangeLow = this._wavelengthReferenceRangeLow;
            }
        }
    }
}
