/*
 * Converts one target-compound row of a QuantitationDataSet into a flat binary record and rebuilds
 * rows from such records. Write emits every column in one fixed order, with no field tags or
 * lengths; a null column is written as a marker value chosen by its type. The Read methods take
 * fields in the same positional order and set a column only when the value read differs from that
 * marker. Read chooses one of three layout parsers from a schema version supplied by the caller,
 * and Read_0x10009 also skips fields whose version threshold is above that version. Position is
 * the only framing, so the writer and every reader must list fields in exactly the same order and
 * with the same byte widths.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.IO;
    using System.Globalization;

    /// <summary>
    /// Holds only static methods and no fields, so no state is shared between calls. A stream has
    /// to be read with the same schema version its records were written under, because nothing
    /// inside a record names its own version.
    /// </summary>
    public class TargetCompoundRecord
    {
        /// <summary>
        /// Appends one row in the newest layout and returns how many bytes that added to the
        /// stream. This is the layout Read_0x10009 parses when the version is 65609 or higher,
        /// where every version-gated block runs. Each column is written even when it is null. A
        /// null column becomes its type's marker value instead of being left out, so the sequence
        /// of fields never depends on the row's contents.
        /// </summary>
        public static Int32 Write(QuantitationDataSet.TargetCompoundRow row, BinaryWriter bw)
        {
            // The start offset is saved so the method can return the size of the record. Reading
            // Position needs a base stream that reports it; a stream that cannot seek throws
            // NotSupportedException here, before anything is written.
            long p0 = bw.BaseStream.Position;
            // These three key columns are the only ones written without a null test. All three
            // readers read them back with ReadInt16 and compare each with Int16.MinValue, so the
            // record stays aligned only while these values take two bytes on the wire.
            bw.Write(row.BatchID);
            bw.Write(row.SampleID);
            bw.Write(row.CompoundID);
            // Doubles take eight bytes each, and a null column is written as double.MinValue. The
            // readers compare against that exact value, so a real value equal to double.MinValue
            // reads back as null. NaN is kept, because NaN never compares equal to the marker.
            bw.Write((row.IsAccuracyLimitMultiplierLOQNull() ? double.MinValue : row.AccuracyLimitMultiplierLOQ));
            bw.Write((row.IsAccuracyMaximumPercentDeviationNull() ? double.MinValue : row.AccuracyMaximumPercentDeviation));
            // Strings are written length-prefixed in the writer's encoding, and a null string is
            // written as "", which costs a single zero length byte. The readers treat "" as null,
            // so a column holding an empty but non-null string also comes back unset. Read_0x10009
            // reads AgilentID only when the version is 65574 or higher.
            bw.Write((row.IsAgilentIDNull() ? "" : row.AgilentID));
            // AlternativePeakCriteria and the AlternativePeakID after it are both read only at
            // version 65573 or higher, in this order.
            bw.Write((row.IsAlternativePeakCriteriaNull() ? "" : row.AlternativePeakCriteria));
            // Int16.MinValue is the null marker for short columns. Read_0x10009 reads this value
            // with ReadInt16, so it must stay two bytes wide to keep the fields after it aligned.
            bw.Write((row.IsAlternativePeakIDNull() ? Int16.MinValue : row.AlternativePeakID));
            bw.Write((row.IsAreaCorrectionFactorNull() ? double.MinValue : row.AreaCorrectionFactor));
            bw.Write((row.IsAreaCorrectionMZNull() ? double.MinValue : row.AreaCorrectionMZ));
            // AreaCorrectionSelectedMZ is read only at version 65562 or higher. At a lower version
            // the next eight bytes are taken as AverageRelativeRetentionTime.
            bw.Write((row.IsAreaCorrectionSelectedMZNull() ? double.MinValue : row.AreaCorrectionSelectedMZ));
            bw.Write((row.IsAverageRelativeRetentionTimeNull() ? double.MinValue : row.AverageRelativeRetentionTime));
            bw.Write((row.IsAverageResponseFactorNull() ? double.MinValue : row.AverageResponseFactor));
            // Read_0x10009 reads AverageResponseFactorRSD only from version 65551. Read_0x10005
            // and Read_0x10006 have no slot for it.
            bw.Write((row.IsAverageResponseFactorRSDNull() ? double.MinValue : row.AverageResponseFactorRSD));
            bw.Write((row.IsBlankResponseOffsetNull() ? double.MinValue : row.BlankResponseOffset));
            // The two columns that follow have thresholds of 65562 and 65592 in Read_0x10009.
            // CapacityFactorLimit after them needs 65574, so a record at 65563 contains
            // CalibrationRangeFilter but neither of the next two fields.
            bw.Write((row.IsCalibrationRangeFilterNull() ? "" : row.CalibrationRangeFilter));
            bw.Write((row.IsCalibrationReferenceCompoundIDNull() ? Int16.MinValue : row.CalibrationReferenceCompoundID));
            bw.Write((row.IsCapacityFactorLimitNull() ? double.MinValue : row.CapacityFactorLimit));
            bw.Write((row.IsCASNumberNull() ? "" : row.CASNumber));
            // The four CC ratio limits are read unconditionally by Read_0x10006 and Read_0x10009,
            // between CASNumber and the next fields. Read_0x10005 goes straight from CASNumber to
            // CollisionEnergy.
            bw.Write((row.IsCCISTDResponseRatioLimitHighNull() ? double.MinValue : row.CCISTDResponseRatioLimitHigh));
            bw.Write((row.IsCCISTDResponseRatioLimitLowNull() ? double.MinValue : row.CCISTDResponseRatioLimitLow));
            bw.Write((row.IsCCResponseRatioLimitHighNull() ? double.MinValue : row.CCResponseRatioLimitHigh));
            bw.Write((row.IsCCResponseRatioLimitLowNull() ? double.MinValue : row.CCResponseRatioLimitLow));
            // CellAcceleratorVoltage needs version 65565 and CoelutionScoreLimit needs 65576.
            // Between them they decide whether zero, one or two doubles sit before
            // CollisionEnergy.
            bw.Write((row.IsCellAcceleratorVoltageNull() ? double.MinValue : row.CellAcceleratorVoltage));
            bw.Write((row.IsCoelutionScoreLimitNull() ? double.MinValue : row.CoelutionScoreLimit));
            bw.Write((row.IsCollisionEnergyNull() ? double.MinValue : row.CollisionEnergy));
            // CollisionEnergyDelta is read from version 65546. ColumnVoidTime and CompoundApproved
            // after it are read from 65574.
            bw.Write((row.IsCollisionEnergyDeltaNull() ? double.MinValue : row.CollisionEnergyDelta));
            bw.Write((row.IsColumnVoidTimeNull() ? double.MinValue : row.ColumnVoidTime));
            // A boolean is written as one byte: Convert.ToByte gives 1 for true and 0 for false,
            // and 255 (byte.MaxValue) marks null. On read, Convert.ToBoolean turns any byte other
            // than 255 into true unless it is 0.
            bw.Write((row.IsCompoundApprovedNull() ? byte.MaxValue : Convert.ToByte(row.CompoundApproved)));
            bw.Write((row.IsCompoundGroupNull() ? "" : row.CompoundGroup));
            // CompoundMath is read only at version 65567 or higher. It sits between CompoundGroup
            // and CompoundName, so an older record goes straight from the group string to the name
            // string.
            bw.Write((row.IsCompoundMathNull() ? "" : row.CompoundMath));
            bw.Write((row.IsCompoundNameNull() ? "" : row.CompoundName));
            bw.Write((row.IsCompoundTypeNull() ? "" : row.CompoundType));
            bw.Write((row.IsConcentrationUnitsNull() ? "" : row.ConcentrationUnits));
            bw.Write((row.IsCurveFitNull() ? "" : row.CurveFit));
            bw.Write((row.IsCurveFitFormulaNull() ? "" : row.CurveFitFormula));
            bw.Write((row.IsCurveFitLimitHighNull() ? double.MinValue : row.CurveFitLimitHigh));
            bw.Write((row.IsCurveFitLimitLowNull() ? double.MinValue : row.CurveFitLimitLow));
            // CurveFitMinimumR here, and CurveFitR three fields later, are each read only at
            // version 65600 or higher.
            bw.Write((row.IsCurveFitMinimumRNull() ? double.MinValue : row.CurveFitMinimumR));
            bw.Write((row.IsCurveFitMinimumR2Null() ? double.MinValue : row.CurveFitMinimumR2));
            bw.Write((row.IsCurveFitOriginNull() ? "" : row.CurveFitOrigin));
            bw.Write((row.IsCurveFitRNull() ? double.MinValue : row.CurveFitR));
            bw.Write((row.IsCurveFitR2Null() ? double.MinValue : row.CurveFitR2));
            bw.Write((row.IsCurveFitStatusNull() ? "" : row.CurveFitStatus));
            bw.Write((row.IsCurveFitWeightNull() ? "" : row.CurveFitWeight));
            bw.Write((row.IsDilutionHighestConcentrationNull() ? double.MinValue : row.DilutionHighestConcentration));
            bw.Write((row.IsDilutionPatternNull() ? "" : row.DilutionPattern));
            // The two dynamic-target shorts are read only at version 65588 or higher, one after
            // the other.
            bw.Write((row.IsDynamicTargetCompoundIDNull() ? Int16.MinValue : row.DynamicTargetCompoundID));
            bw.Write((row.IsDynamicTargetRankNull() ? Int16.MinValue : row.DynamicTargetRank));
            bw.Write((row.IsExpectedConcentrationNull() ? double.MinValue : row.ExpectedConcentration));
            bw.Write((row.IsFragmentorVoltageNull() ? double.MinValue : row.FragmentorVoltage));
            // FragmentorVoltageDelta shares the 65546 threshold with CollisionEnergyDelta.
            bw.Write((row.IsFragmentorVoltageDeltaNull() ? double.MinValue : row.FragmentorVoltageDelta));
            // The two FWHM limits are read unconditionally by Read_0x10009, but neither older
            // parser has them. Records at 65544 and below therefore go straight from the
            // fragmentor fields to the four graphic strings.
            bw.Write((row.IsFullWidthHalfMaximumLimitHighNull() ? double.MinValue : row.FullWidthHalfMaximumLimitHigh));
            bw.Write((row.IsFullWidthHalfMaximumLimitLowNull() ? double.MinValue : row.FullWidthHalfMaximumLimitLow));
            bw.Write((row.IsGraphicPeakChromatogramNull() ? "" : row.GraphicPeakChromatogram));
            bw.Write((row.IsGraphicPeakQualifiersNull() ? "" : row.GraphicPeakQualifiers));
            bw.Write((row.IsGraphicPeakSpectrumNull() ? "" : row.GraphicPeakSpectrum));
            bw.Write((row.IsGraphicTargetCompoundCalibrationNull() ? "" : row.GraphicTargetCompoundCalibration));
            // ID is read only at version 65570 or higher. IntegrationParametersModified, two lines
            // down, is read from 65547.
            bw.Write((row.IsIDNull() ? Int16.MinValue : row.ID));
            bw.Write((row.IsIntegrationParametersNull() ? "" : row.IntegrationParameters));
            bw.Write((row.IsIntegrationParametersModifiedNull() ? byte.MaxValue : Convert.ToByte(row.IntegrationParametersModified)));
            bw.Write((row.IsIntegratorNull() ? "" : row.Integrator));
            bw.Write((row.IsIonPolarityNull() ? "" : row.IonPolarity));
            bw.Write((row.IsIonSourceNull() ? "" : row.IonSource));
            bw.Write((row.IsISTDCompoundIDNull() ? Int16.MinValue : row.ISTDCompoundID));
            bw.Write((row.IsISTDConcentrationNull() ? double.MinValue : row.ISTDConcentration));
            // ISTDFlag is the one boolean that all three parsers read unconditionally, using the
            // same 255 null marker.
            bw.Write((row.IsISTDFlagNull() ? byte.MaxValue : Convert.ToByte(row.ISTDFlag)));
            bw.Write((row.IsISTDResponseLimitHighNull() ? double.MinValue : row.ISTDResponseLimitHigh));
            bw.Write((row.IsISTDResponseLimitLowNull() ? double.MinValue : row.ISTDResponseLimitLow));
            // ISTDResponseMaximumPercentDeviation is unconditional in Read_0x10009 and absent from
            // the older layouts. The minimum deviation after it is read from 65555, and KEGGID
            // from 65574.
            bw.Write((row.IsISTDResponseMaximumPercentDeviationNull() ? double.MinValue : row.ISTDResponseMaximumPercentDeviation));
            bw.Write((row.IsISTDResponseMinimumPercentDeviationNull() ? double.MinValue : row.ISTDResponseMinimumPercentDeviation));
            bw.Write((row.IsKEGGIDNull() ? "" : row.KEGGID));
            bw.Write((row.IsLeftRetentionTimeDeltaNull() ? double.MinValue : row.LeftRetentionTimeDelta));
            bw.Write((row.IsLibraryMatchScoreNull() ? double.MinValue : row.LibraryMatchScore));
            // LibraryMatchScoreMinimum is read only from version 65554. The two library retention
            // values after it are unconditional in Read_0x10009, while Read_0x10006 reads them
            // only at 65544.
            bw.Write((row.IsLibraryMatchScoreMinimumNull() ? double.MinValue : row.LibraryMatchScoreMinimum));
            bw.Write((row.IsLibraryRetentionIndexNull() ? double.MinValue : row.LibraryRetentionIndex));
            bw.Write((row.IsLibraryRetentionTimeNull() ? double.MinValue : row.LibraryRetentionTime));
            bw.Write((row.IsLimitOfDetectionNull() ? double.MinValue : row.LimitOfDetection));
            bw.Write((row.IsLimitOfQuantitationNull() ? double.MinValue : row.LimitOfQuantitation));
            // The linear response range pair is read only at version 65588 or higher.
            // MassAccuracyLimit is always read by Read_0x10009, and MassMatchScoreMinimum from
            // 65554.
            bw.Write((row.IsLinearResponseRangeMaxNull() ? double.MinValue : row.LinearResponseRangeMax));
            bw.Write((row.IsLinearResponseRangeMinNull() ? double.MinValue : row.LinearResponseRangeMin));
            bw.Write((row.IsMassAccuracyLimitNull() ? double.MinValue : row.MassAccuracyLimit));
            bw.Write((row.IsMassMatchScoreMinimumNull() ? double.MinValue : row.MassMatchScoreMinimum));
            bw.Write((row.IsMatrixAConcentrationLimitHighNull() ? double.MinValue : row.MatrixAConcentrationLimitHigh));
            bw.Write((row.IsMatrixAConcentrationLimitLowNull() ? double.MinValue : row.MatrixAConcentrationLimitLow));
            bw.Write((row.IsMatrixBConcentrationLimitHighNull() ? double.MinValue : row.MatrixBConcentrationLimitHigh));
            bw.Write((row.IsMatrixBConcentrationLimitLowNull() ? double.MinValue : row.MatrixBConcentrationLimitLow));
            // These three MatrixSpikeB values form a single 65556 block in Read_0x10009. All three
            // are present together or all absent.
            bw.Write((row.IsMatrixSpikeBConcentrationNull() ? double.MinValue : row.MatrixSpikeBConcentration));
            bw.Write((row.IsMatrixSpikeBPercentRecoveryMaximumNull() ? double.MinValue : row.MatrixSpikeBPercentRecoveryMaximum));
            bw.Write((row.IsMatrixSpikeBPercentRecoveryMinimumNull() ? double.MinValue : row.MatrixSpikeBPercentRecoveryMinimum));
            bw.Write((row.IsMatrixSpikeConcentrationNull() ? double.MinValue : row.MatrixSpikeConcentration));
            bw.Write((row.IsMatrixSpikeMaximumPercentDeviationNull() ? double.MinValue : row.MatrixSpikeMaximumPercentDeviation));
            // MatrixSpikeBMaximumPercentDeviation comes after MatrixSpikeMaximumPercentDeviation
            // rather than next to the other B columns, and it is read from 65564. Moving it would
            // misalign the recovery limits after it.
            bw.Write((row.IsMatrixSpikeBMaximumPercentDeviationNull() ? double.MinValue : row.MatrixSpikeBMaximumPercentDeviation));
            bw.Write((row.IsMatrixSpikePercentRecoveryMaximumNull() ? double.MinValue : row.MatrixSpikePercentRecoveryMaximum));
            bw.Write((row.IsMatrixSpikePercentRecoveryMinimumNull() ? double.MinValue : row.MatrixSpikePercentRecoveryMinimum));
            // MatrixTypeOverride needs version 65576, MaximumAverageResponseFactorRSD needs 65551,
            // and MaximumBlankResponse, two lines later, needs 65548.
            bw.Write((row.IsMatrixTypeOverrideNull() ? "" : row.MatrixTypeOverride));
            bw.Write((row.IsMaximumAverageResponseFactorRSDNull() ? double.MinValue : row.MaximumAverageResponseFactorRSD));
            bw.Write((row.IsMaximumBlankConcentrationNull() ? double.MinValue : row.MaximumBlankConcentration));
            bw.Write((row.IsMaximumBlankResponseNull() ? double.MinValue : row.MaximumBlankResponse));
            bw.Write((row.IsMaximumCCResponseFactorDeviationNull() ? double.MinValue : row.MaximumCCResponseFactorDeviation));
            // Int32 columns use int.MinValue as the null marker and take four bytes. The readers
            // use ReadInt32 for them.
            bw.Write((row.IsMaximumNumberOfHitsNull() ? int.MinValue : row.MaximumNumberOfHits));
            bw.Write((row.IsMaximumPercentResidualNull() ? double.MinValue : row.MaximumPercentResidual));
            bw.Write((row.IsMethodDetectionLimitNull() ? double.MinValue : row.MethodDetectionLimit));
            // MinimumAssignedNoise is read only at version 65604 or higher. It sits between
            // MethodDetectionLimit and MinimumAverageResponseFactor.
            bw.Write((row.IsMinimumAssignedNoiseNull() ? double.MinValue : row.MinimumAssignedNoise));
            bw.Write((row.IsMinimumAverageResponseFactorNull() ? double.MinValue : row.MinimumAverageResponseFactor));
            bw.Write((row.IsMinimumCCRelativeResponseFactorNull() ? double.MinValue : row.MinimumCCRelativeResponseFactor));
            bw.Write((row.IsMinimumPercentPurityNull() ? double.MinValue : row.MinimumPercentPurity));
            bw.Write((row.IsMinimumSignalToNoiseRatioNull() ? double.MinValue : row.MinimumSignalToNoiseRatio));
            // MolecularFormula is read from version 65553 and MZAdditional from 65574. Both are
            // strings, each at least one byte even when null.
            bw.Write((row.IsMolecularFormulaNull() ? "" : row.MolecularFormula));
            bw.Write((row.IsMultiplierNull() ? double.MinValue : row.Multiplier));
            bw.Write((row.IsMZNull() ? double.MinValue : row.MZ));
            bw.Write((row.IsMZAdditionalNull() ? "" : row.MZAdditional));
            bw.Write((row.IsMZExtractionWindowFilterLeftNull() ? double.MinValue : row.MZExtractionWindowFilterLeft));
            bw.Write((row.IsMZExtractionWindowFilterRightNull() ? double.MinValue : row.MZExtractionWindowFilterRight));
            bw.Write((row.IsMZExtractionWindowUnitsNull() ? "" : row.MZExtractionWindowUnits));
            bw.Write((row.IsMZScanRangeHighNull() ? double.MinValue : row.MZScanRangeHigh));
            bw.Write((row.IsMZScanRangeLowNull() ? double.MinValue : row.MZScanRangeLow));
            bw.Write((row.IsNeutralLossGainNull() ? double.MinValue : row.NeutralLossGain));
            bw.Write((row.IsNoiseAlgorithmTypeNull() ? "" : row.NoiseAlgorithmType));
            // NoiseOfRawSignal is read from 65569 and NoiseReference from 65574. The short after
            // them needs 65608.
            bw.Write((row.IsNoiseOfRawSignalNull() ? double.MinValue : row.NoiseOfRawSignal));
            bw.Write((row.IsNoiseReferenceNull() ? "" : row.NoiseReference));
            // This short sits between NoiseReference and NoiseRegions. Only versions 65608 and up
            // carry its two bytes.
            bw.Write((row.IsFullWidthHalfMaximumNoiseRangeMultiplierNull() ? Int16.MinValue : row.FullWidthHalfMaximumNoiseRangeMultiplier));
            bw.Write((row.IsNoiseRegionsNull() ? "" : row.NoiseRegions));
            bw.Write((row.IsNoiseStandardDeviationMultiplierNull() ? double.MinValue : row.NoiseStandardDeviationMultiplier));
            // The window override double is read from 65591 and its percent-or-minutes string from
            // 65609. 65609 is the highest threshold in Read_0x10009.
            bw.Write((row.IsNonReferenceWindowOverrideNull() ? double.MinValue : row.NonReferenceWindowOverride));
            bw.Write((row.IsNonReferenceWindowPercentOrMinutesOverrideNull() ? "" : row.NonReferenceWindowPercentOrMinutesOverride));
            // NumberOfVerifiedIonsLimit is read only from version 65593.
            bw.Write((row.IsNumberOfVerifiedIonsLimitNull() ? Int16.MinValue : row.NumberOfVerifiedIonsLimit));
            // Several of the outlier strings below are version-gated in Read_0x10009:
            // AlternativePeak from 65573, AverageResponseFactorRSD from 65551,
            // BlankResponseOutsideLimit from 65548, CurveFitR from 65600, PeakNotFound from 65556
            // and RelativeStandardError from 65587. The others are read at every version it
            // handles.
            bw.Write((row.IsOutlierAlternativePeakNull() ? "" : row.OutlierAlternativePeak));
            bw.Write((row.IsOutlierAverageResponseFactorNull() ? "" : row.OutlierAverageResponseFactor));
            bw.Write((row.IsOutlierAverageResponseFactorRSDNull() ? "" : row.OutlierAverageResponseFactorRSD));
            bw.Write((row.IsOutlierBlankResponseOutsideLimitNull() ? "" : row.OutlierBlankResponseOutsideLimit));
            bw.Write((row.IsOutlierCCAverageResponseFactorNull() ? "" : row.OutlierCCAverageResponseFactor));
            bw.Write((row.IsOutlierCCRelativeResponseFactorNull() ? "" : row.OutlierCCRelativeResponseFactor));
            bw.Write((row.IsOutlierCurveFitRNull() ? "" : row.OutlierCurveFitR));
            bw.Write((row.IsOutlierCustomCalculationNull() ? "" : row.OutlierCustomCalculation));
            bw.Write((row.IsOutlierMethodDetectionLimitNull() ? "" : row.OutlierMethodDetectionLimit));
            bw.Write((row.IsOutlierMinimumCurveFitR2Null() ? "" : row.OutlierMinimumCurveFitR2));
            bw.Write((row.IsOutlierPeakNotFoundNull() ? "" : row.OutlierPeakNotFound));
            bw.Write((row.IsOutlierRelativeResponseFactorNull() ? "" : row.OutlierRelativeResponseFactor));
            bw.Write((row.IsOutlierRelativeStandardErrorNull() ? "" : row.OutlierRelativeStandardError));
            bw.Write((row.IsOutlierResponseCheckBelowLimitNull() ? "" : row.OutlierResponseCheckBelowLimit));
            bw.Write((row.IsOutlierResponseFactorNull() ? "" : row.OutlierResponseFactor));
            bw.Write((row.IsPeakFilterThresholdNull() ? "" : row.PeakFilterThreshold));
            bw.Write((row.IsPeakFilterThresholdValueNull() ? double.MinValue : row.PeakFilterThresholdValue));
            bw.Write((row.IsPeakSelectionCriterionNull() ? "" : row.PeakSelectionCriterion));
            // The plates string and the Int32 after it form one 65574 block in Read_0x10009. An
            // older record has neither.
            bw.Write((row.IsPlatesCalculationTypeNull() ? "" : row.PlatesCalculationType));
            bw.Write((row.IsPlatesLimitNull() ? int.MinValue : row.PlatesLimit));
            bw.Write((row.IsPrimaryHitPeakIDNull() ? Int16.MinValue : row.PrimaryHitPeakID));
            // The four QC LCS recovery limits form one 65559 block, read in this A-max, B-max,
            // A-min, B-min order.
            bw.Write((row.IsQCLCSMaximumRecoveryANull() ? double.MinValue : row.QCLCSMaximumRecoveryA));
            bw.Write((row.IsQCLCSMaximumRecoveryBNull() ? double.MinValue : row.QCLCSMaximumRecoveryB));
            bw.Write((row.IsQCLCSMinimumRecoveryANull() ? double.MinValue : row.QCLCSMinimumRecoveryA));
            bw.Write((row.IsQCLCSMinimumRecoveryBNull() ? double.MinValue : row.QCLCSMinimumRecoveryB));
            bw.Write((row.IsQCMaximumDeviationNull() ? double.MinValue : row.QCMaximumDeviation));
            bw.Write((row.IsQCMaximumPercentRSDNull() ? double.MinValue : row.QCMaximumPercentRSD));
            bw.Write((row.IsQualifierRatioMethodNull() ? int.MinValue : row.QualifierRatioMethod));
            bw.Write((row.IsQuantitateByHeightNull() ? byte.MaxValue : Convert.ToByte(row.QuantitateByHeight)));
            bw.Write((row.IsQuantitationMessageNull() ? "" : row.QuantitationMessage));
            // QValueMinimum is an Int32 read from 65573. Read_0x10009 puts it between
            // QuantitationMessage and ReferenceMSPathName.
            bw.Write((row.IsQValueMinimumNull() ? int.MinValue : row.QValueMinimum));
            bw.Write((row.IsReferenceMSPathNameNull() ? "" : row.ReferenceMSPathName));
            // The reference window override double is read from 65591 and its units string from
            // 65609.
            bw.Write((row.IsReferenceWindowOverrideNull() ? double.MinValue : row.ReferenceWindowOverride));
            bw.Write((row.IsReferenceWindowPercentOrMinutesOverrideNull() ? "" : row.ReferenceWindowPercentOrMinutesOverride));
            bw.Write((row.IsRelativeISTDMultiplierNull() ? double.MinValue : row.RelativeISTDMultiplier));
            bw.Write((row.IsRelativeResponseFactorMaximumPercentDeviationNull() ? double.MinValue : row.RelativeResponseFactorMaximumPercentDeviation));
            bw.Write((row.IsRelativeRetentionTimeMaximumPercentDeviationNull() ? double.MinValue : row.RelativeRetentionTimeMaximumPercentDeviation));
            // The relative standard error pair needs 65587. ResolutionCalculationType needs 65574
            // and ResolutionLimit needs 65548, so a 65560 record has ResolutionLimit but not the
            // type string.
            bw.Write((row.IsRelativeStandardErrorNull() ? double.MinValue : row.RelativeStandardError));
            bw.Write((row.IsRelativeStandardErrorMaximumNull() ? double.MinValue : row.RelativeStandardErrorMaximum));
            bw.Write((row.IsResolutionCalculationTypeNull() ? "" : row.ResolutionCalculationType));
            bw.Write((row.IsResolutionLimitNull() ? double.MinValue : row.ResolutionLimit));
            bw.Write((row.IsResponseCheckMinimumNull() ? double.MinValue : row.ResponseCheckMinimum));
            bw.Write((row.IsResponseFactorMaximumPercentDeviationNull() ? double.MinValue : row.ResponseFactorMaximumPercentDeviation));
            // RetentionIndex is unconditional in Read_0x10009. Read_0x10006 reads it only at
            // 65544, and Read_0x10005 has no slot for it.
            bw.Write((row.IsRetentionIndexNull() ? double.MinValue : row.RetentionIndex));
            bw.Write((row.IsRetentionTimeNull() ? double.MinValue : row.RetentionTime));
            bw.Write((row.IsRetentionTimeDeltaUnitsNull() ? "" : row.RetentionTimeDeltaUnits));
            bw.Write((row.IsRetentionTimeWindowNull() ? double.MinValue : row.RetentionTimeWindow));
            bw.Write((row.IsRetentionTimeWindowCCNull() ? double.MinValue : row.RetentionTimeWindowCC));
            bw.Write((row.IsRetentionTimeWindowUnitsNull() ? "" : row.RetentionTimeWindowUnits));
            bw.Write((row.IsRightRetentionTimeDeltaNull() ? double.MinValue : row.RightRetentionTimeDelta));
            bw.Write((row.IsRxUnlabeledIsotopicDilutionNull() ? double.MinValue : row.RxUnlabeledIsotopicDilution));
            bw.Write((row.IsRyLabeledIsotopicDilutionNull() ? double.MinValue : row.RyLabeledIsotopicDilution));
            bw.Write((row.IsSampleAmountLimitHighNull() ? double.MinValue : row.SampleAmountLimitHigh));
            bw.Write((row.IsSampleAmountLimitLowNull() ? double.MinValue : row.SampleAmountLimitLow));
            // SampleMaximumPercentRSD is unconditional in Read_0x10009 but missing from both older
            // layouts.
            bw.Write((row.IsSampleMaximumPercentRSDNull() ? double.MinValue : row.SampleMaximumPercentRSD));
            bw.Write((row.IsScanTypeNull() ? "" : row.ScanType));
            bw.Write((row.IsSelectedMZNull() ? double.MinValue : row.SelectedMZ));
            bw.Write((row.IsSignalInstanceNull() ? int.MinValue : row.SignalInstance));
            bw.Write((row.IsSignalNameNull() ? "" : row.SignalName));
            // SignalRetentionTimeOffset is present from Read_0x10006 onwards.
            // SignalToNoiseMultiplier after it is read only from 65577.
            bw.Write((row.IsSignalRetentionTimeOffsetNull() ? double.MinValue : row.SignalRetentionTimeOffset));
            bw.Write((row.IsSignalToNoiseMultiplierNull() ? double.MinValue : row.SignalToNoiseMultiplier));
            bw.Write((row.IsSignalTypeNull() ? "" : row.SignalType));
            bw.Write((row.IsSmoothingNull() ? "" : row.Smoothing));
            bw.Write((row.IsSmoothingFunctionWidthNull() ? int.MinValue : row.SmoothingFunctionWidth));
            bw.Write((row.IsSmoothingGaussianWidthNull() ? double.MinValue : row.SmoothingGaussianWidth));
            // Species is read from 65592. The spectrum fields after it are nested gates: the
            // baseline threshold group needs 65557, the extraction override string inside it needs
            // 65558, and the override collision energy needs 65602.
            bw.Write((row.IsSpeciesNull() ? "" : row.Species));
            bw.Write((row.IsSpectrumBaselineThresholdNull() ? double.MinValue : row.SpectrumBaselineThreshold));
            bw.Write((row.IsSpectrumExtractionOverrideNull() ? "" : row.SpectrumExtractionOverride));
            bw.Write((row.IsSpectrumExtractionOverrideCollisionEnergyNull() ? double.MinValue : row.SpectrumExtractionOverrideCollisionEnergy));
            bw.Write((row.IsSpectrumScanInclusionNull() ? "" : row.SpectrumScanInclusion));
            bw.Write((row.IsSpectrumPeakHeightPercentThresholdNull() ? double.MinValue : row.SpectrumPeakHeightPercentThreshold));
            // SpectrumPercentSaturationThreshold has its own 65555 gate and
            // SpectrumQuantifierQualifierOnly needs 65592. A 65555 or 65556 record therefore holds
            // the saturation threshold without the baseline group before it.
            bw.Write((row.IsSpectrumPercentSaturationThresholdNull() ? double.MinValue : row.SpectrumPercentSaturationThreshold));
            bw.Write((row.IsSpectrumQuantifierQualifierOnlyNull() ? byte.MaxValue : Convert.ToByte(row.SpectrumQuantifierQualifierOnly)));
            bw.Write((row.IsSublistNull() ? byte.MaxValue : Convert.ToByte(row.Sublist)));
            bw.Write((row.IsSurrogateConcentrationNull() ? double.MinValue : row.SurrogateConcentration));
            bw.Write((row.IsSurrogateConcentrationLimitHighNull() ? double.MinValue : row.SurrogateConcentrationLimitHigh));
            bw.Write((row.IsSurrogateConcentrationLimitLowNull() ? double.MinValue : row.SurrogateConcentrationLimitLow));
            bw.Write((row.IsSurrogatePercentRecoveryMaximumNull() ? double.MinValue : row.SurrogatePercentRecoveryMaximum));
            bw.Write((row.IsSurrogatePercentRecoveryMinimumNull() ? double.MinValue : row.SurrogatePercentRecoveryMinimum));
            // SymmetryCalculationType is read from 65574. The two symmetry limits are
            // unconditional in Read_0x10009, while Read_0x10006 reads only the low one.
            bw.Write((row.IsSymmetryCalculationTypeNull() ? "" : row.SymmetryCalculationType));
            bw.Write((row.IsSymmetryLimitHighNull() ? double.MinValue : row.SymmetryLimitHigh));
            bw.Write((row.IsSymmetryLimitLowNull() ? double.MinValue : row.SymmetryLimitLow));
            bw.Write((row.IsTargetCompoundIDStatusNull() ? "" : row.TargetCompoundIDStatus));
            bw.Write((row.IsThresholdNumberOfPeaksNull() ? int.MinValue : row.ThresholdNumberOfPeaks));
            bw.Write((row.IsTimeReferenceFlagNull() ? byte.MaxValue : Convert.ToByte(row.TimeReferenceFlag)));
            bw.Write((row.IsTimeSegmentNull() ? int.MinValue : row.TimeSegment));
            bw.Write((row.IsTransitionNull() ? "" : row.Transition));
            // TriggeredTransitions is read only at version 65550 or higher.
            bw.Write((row.IsTriggeredTransitionsNull() ? "" : row.TriggeredTransitions));
            bw.Write((row.IsUncertaintyRelativeOrAbsoluteNull() ? "" : row.UncertaintyRelativeOrAbsolute));
            // UserAnnotation is unconditional in Read_0x10009 but absent from both older layouts.
            bw.Write((row.IsUserAnnotationNull() ? "" : row.UserAnnotation));
            // UserCustomCalculation is written as a double. Read_0x10009 expects a double from
            // 65546 onwards, but expects a string at 65545, and so do both older parsers.
            bw.Write((row.IsUserCustomCalculationNull() ? double.MinValue : row.UserCustomCalculation));
            bw.Write((row.IsUserCustomCalculationLimitHighNull() ? double.MinValue : row.UserCustomCalculationLimitHigh));
            bw.Write((row.IsUserCustomCalculationLimitLowNull() ? double.MinValue : row.UserCustomCalculationLimitLow));
            bw.Write((row.IsUserDefinedNull() ? "" : row.UserDefined));
            // UserDefined1 to 4 need version 65574 and UserDefined5 to 9 need 65584. A record
            // between those versions carries only the first four.
            bw.Write((row.IsUserDefined1Null() ? "" : row.UserDefined1));
            bw.Write((row.IsUserDefined2Null() ? "" : row.UserDefined2));
            bw.Write((row.IsUserDefined3Null() ? "" : row.UserDefined3));
            bw.Write((row.IsUserDefined4Null() ? "" : row.UserDefined4));
            bw.Write((row.IsUserDefined5Null() ? "" : row.UserDefined5));
            bw.Write((row.IsUserDefined6Null() ? "" : row.UserDefined6));
            bw.Write((row.IsUserDefined7Null() ? "" : row.UserDefined7));
            bw.Write((row.IsUserDefined8Null() ? "" : row.UserDefined8));
            bw.Write((row.IsUserDefined9Null() ? "" : row.UserDefined9));
            // UserDefinedTargetCompoundID is read from 65588 and VerifiedIonType from 65606.
            bw.Write((row.IsUserDefinedTargetCompoundIDNull() ?  Int16.MinValue : row.UserDefinedTargetCompoundID));
            bw.Write((row.IsVerifiedIonTypeNull()?"":row.VerifiedIonType));
            // The four wavelength range doubles close the record, and all three parsers read them
            // unconditionally.
            bw.Write((row.IsWavelengthExtractionRangeHighNull() ? double.MinValue : row.WavelengthExtractionRangeHigh));
            bw.Write((row.IsWavelengthExtractionRangeLowNull() ? double.MinValue : row.WavelengthExtractionRangeLow));
            bw.Write((row.IsWavelengthReferenceRangeHighNull() ? double.MinValue : row.WavelengthReferenceRangeHigh));
            bw.Write((row.IsWavelengthReferenceRangeLowNull() ? double.MinValue : row.WavelengthReferenceRangeLow));
            // The size of the record is the change in stream position. For example, a CompoundName
            // of "ABC" adds 4 bytes under UTF-8 (one length byte and three characters) while a
            // null name adds 1, so two rows that differ only there return counts 3 apart.
            return (int)(bw.BaseStream.Position - p0);
        }

        /// <summary>
        /// Picks the parser for the stream's schema version and returns a row filled from one
        /// record. The version comes from the caller, not from the record, so it has to match the
        /// version the record was written under or every field after the first difference will be
        /// misread.
        /// </summary>
        public static QuantitationDataSet.TargetCompoundRow Read(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            // Versions map to three layouts: 65541 alone, 65542 to 65544, and a larger set up to
            // 65616 that shares one parser with internal version checks.
            switch (schemaVersion)
            {
                case 65541: // 0x10005
                    return Read_0x10005(ds, br, schemaVersion);
                // These three versions share one parser; inside it, only 65544 reads the extra
                // retention fields.
                case 65542: // 0x10006
                case 65543: // 0x10007
                case 65544: // 0x10008
                    return Read_0x10006(ds, br, schemaVersion);
                // From here on every listed version uses Read_0x10009, which compares
                // schemaVersion against per-field thresholds to decide how many fields it reads.
                case 65545: // 0x10009
                case 65546: // 0x1000A
                case 65547: // 0x1000B
                case 65548: // 0x1000C
                case 65549: // 0x1000D
                case 65550: // 0x1000E
                case 65551: // 0x1000F
                case 65552: // 0x10010
                case 65553: // 0x10011
                case 65554: // 0x10012
                case 65555: // 0x10013
                case 65556: // 0x10014
                case 65557: // 0x10015
                case 65558: // 0x10016
                case 65559: // 0x10017
                case 65560: // 0x10018
                case 65561: // 0x10019
                case 65562: // 0x1001A
                case 65563: // 0x1001B
                case 65564: // 0x1001C
                case 65565: // 0x1001D
                case 65566: // 0x1001E
                case 65567: // 0x1001F
                case 65568: // 0x10020
                case 65569: // 0x10021
                case 65570: // 0x10022
                case 65571: // 0x10023
                case 65572: // 0x10024
                case 65573: // 0x10025
                case 65574: // 0x10026
                case 65575: // 0x10027
                case 65576: // 0x10028
                case 65577: // 0x10029
                // 65578 to 65583 have no case and fall through to the default branch.
                case 65584: // 0x10030
                case 65585: // 0x10031
                case 65586: // 0x10032
                case 65587: // 0x10033
                case 65588: // 0x10034
                case 65589: // 0x10035
                case 65590: // 0x10036
                case 65591: // 0x10037
                case 65592: // 0x10038
                case 65593: // 0x10039
                // 65594 to 65599 also have no case and are rejected.
                case 65600: // 0x10040
                case 65601: // 0x10041
                case 65602: // 0x10042
                case 65603: // 0x10043
                case 65604: // 0x10044
                case 65605: // 0x10045
                case 65606: // 0x10046
                case 65607: // 0x10047
                case 65608: // 0x10048
                case 65609: // 0x10049
                // 65610 to 65615 are rejected too, and 65616 is the highest version accepted.
                case 65616: // 0x10050
                    return Read_0x10009(ds, br, schemaVersion);
                // Any other version, including anything below 65541 or above 65616, throws before
                // a byte is read, so the reader's position is unchanged. The message is formatted
                // in the current UI culture with the rejected version and 65616 as its arguments.
                default:
                    throw (new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, ExceptionMessages.IncompatibleSchemaVersions, schemaVersion, 65616)));
            }
        }

        /// <summary>
        /// Parses the single layout routed here for version 65541. It holds far fewer fields than
        /// Write emits: no CC ratio limits, no FWHM or symmetry limits, no library retention or
        /// RetentionIndex, and UserCustomCalculation is stored as text. Each field is read in order
        /// and set only when it differs from its type's marker, so every column this layout lacks
        /// keeps whatever the new row started with. The schemaVersion argument is not consulted in
        /// this method.
        /// </summary>
        public static QuantitationDataSet.TargetCompoundRow Read_0x10005(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            // Scratch values are reused for every field of the same type. Each is overwritten by
            // the next read of that type before it is tested, so no value carries over from one
            // field to another.
            double doubleValue = 0.0;
            string s = null;
            int intValue = 0;
            short shortValue = 0;
            // The row takes its shape from the TargetCompound table's schema. This method returns
            // it without adding it to ds.TargetCompound.
            QuantitationDataSet.TargetCompoundRow result = ds.TargetCompound.NewTargetCompoundRow();
            // The key columns use the same Int16.MinValue test as every other short, so a stored
            // key equal to that value leaves the column unset.
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.BatchID = shortValue;
            }
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.SampleID = shortValue;
            }
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.CompoundID = shortValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AccuracyLimitMultiplierLOQ = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AccuracyMaximumPercentDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AreaCorrectionFactor = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AreaCorrectionMZ = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AverageRelativeRetentionTime = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AverageResponseFactor = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.BlankResponseOffset = doubleValue;
            }
            // Text columns use "" as their null marker, so an empty value and a null value both
            // leave CASNumber unset.
            s = br.ReadString();
            if (s != "")
            {
                result.CASNumber = s;
            }
            // In this layout CollisionEnergy follows CASNumber directly. The four CC ratio limits
            // that the newer parsers read in between are not present.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CollisionEnergy = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CompoundGroup = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CompoundName = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CompoundType = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.ConcentrationUnits = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFit = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitFormula = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitMinimumR2 = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitOrigin = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitR2 = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitStatus = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitWeight = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.DilutionHighestConcentration = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.DilutionPattern = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ExpectedConcentration = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.FragmentorVoltage = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicPeakChromatogram = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicPeakQualifiers = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicPeakSpectrum = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicTargetCompoundCalibration = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.IntegrationParameters = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.Integrator = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.IonPolarity = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.IonSource = s;
            }
            // ISTDCompoundID is the first short after the key columns. Like every short, it takes
            // two bytes and is tested against Int16.MinValue.
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.ISTDCompoundID = shortValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ISTDConcentration = doubleValue;
            }
            // byteValue is declared at its first use and reused for the later boolean fields.
            // Reading 255 leaves the flag unset; 0 gives false and any other byte gives true.
            byte byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.ISTDFlag = Convert.ToBoolean(byteValue);
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ISTDResponseLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ISTDResponseLimitLow = doubleValue;
            }
            // This layout has no library retention fields, so LibraryMatchScore is followed
            // straight by LimitOfDetection.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LeftRetentionTimeDelta = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LibraryMatchScore = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LimitOfDetection = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LimitOfQuantitation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixAConcentrationLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixAConcentrationLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixBConcentrationLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixBConcentrationLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikeConcentration = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikeMaximumPercentDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikePercentRecoveryMaximum = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikePercentRecoveryMinimum = doubleValue;
            }
            // MaximumBlankConcentration is followed directly by the Int32 hit count, with no
            // MaximumCCResponseFactorDeviation between them as Read_0x10006 has.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MaximumBlankConcentration = doubleValue;
            }
            // An Int32 of int.MinValue marks null.
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.MaximumNumberOfHits = intValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MaximumPercentResidual = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MinimumAverageResponseFactor = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MinimumSignalToNoiseRatio = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.Multiplier = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZ = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZExtractionWindowFilterLeft = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZExtractionWindowFilterRight = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.MZExtractionWindowUnits = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZScanRangeHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZScanRangeLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.NeutralLossGain = doubleValue;
            }
            // No NoiseRegions string follows here: the noise algorithm type is followed straight
            // by NoiseStandardDeviationMultiplier.
            s = br.ReadString();
            if (s != "")
            {
                result.NoiseAlgorithmType = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.NoiseStandardDeviationMultiplier = doubleValue;
            }
            // Only five outlier strings exist in this layout, in this order. The CC and
            // custom-calculation outlier strings are read only by the later parsers.
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierAverageResponseFactor = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierMinimumCurveFitR2 = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierRelativeResponseFactor = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierResponseCheckBelowLimit = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierResponseFactor = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.PeakFilterThreshold = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.PeakFilterThresholdValue = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.PeakSelectionCriterion = s;
            }
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.PrimaryHitPeakID = shortValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.QCMaximumDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.QCMaximumPercentRSD = doubleValue;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.QualifierRatioMethod = intValue;
            }
            byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.QuantitateByHeight = Convert.ToBoolean(byteValue);
            }
            s = br.ReadString();
            if (s != "")
            {
                result.QuantitationMessage = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.ReferenceMSPathName = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RelativeISTDMultiplier = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RelativeResponseFactorMaximumPercentDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RelativeRetentionTimeMaximumPercentDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ResponseCheckMinimum = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ResponseFactorMaximumPercentDeviation = doubleValue;
            }
            // RetentionTime is not preceded by a RetentionIndex double in this layout.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RetentionTime = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.RetentionTimeDeltaUnits = s;
            }
            // This layout has no separate CC window, so RetentionTimeWindow is followed directly
            // by its units string.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RetentionTimeWindow = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.RetentionTimeWindowUnits = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RightRetentionTimeDelta = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RxUnlabeledIsotopicDilution = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RyLabeledIsotopicDilution = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SampleAmountLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SampleAmountLimitLow = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.ScanType = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SelectedMZ = doubleValue;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.SignalInstance = intValue;
            }
            // SignalName is followed by SignalType without the retention time offset double that
            // later layouts place between them.
            s = br.ReadString();
            if (s != "")
            {
                result.SignalName = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.SignalType = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.Smoothing = s;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.SmoothingFunctionWidth = intValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SmoothingGaussianWidth = doubleValue;
            }
            byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.Sublist = Convert.ToBoolean(byteValue);
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogateConcentration = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogateConcentrationLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogateConcentrationLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogatePercentRecoveryMaximum = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogatePercentRecoveryMinimum = doubleValue;
            }
            // This layout has no symmetry limits, so TargetCompoundIDStatus follows the surrogate
            // recovery limits directly.
            s = br.ReadString();
            if (s != "")
            {
                result.TargetCompoundIDStatus = s;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.ThresholdNumberOfPeaks = intValue;
            }
            byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.TimeReferenceFlag = Convert.ToBoolean(byteValue);
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.TimeSegment = intValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.Transition = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.UncertaintyRelativeOrAbsolute = s;
            }
            // UserCustomCalculation is stored as text here and converted with double.TryParse
            // using the current culture's number format. Empty or unparsable text leaves the
            // column unset. For example, "2.5" gives 2.5 where the decimal separator is a period,
            // while "abc" sets nothing. The same text can give different values under different
            // cultures.
            s = br.ReadString();
            if (s != "" && double.TryParse(s, out doubleValue))
            {
                result.UserCustomCalculation = doubleValue;
            }
            // The UserCustomCalculation limits and UserAnnotation are absent here, so UserDefined
            // is followed by the four wavelength doubles that end the record.
            s = br.ReadString();
            if (s != "")
            {
                result.UserDefined = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthExtractionRangeHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthExtractionRangeLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthReferenceRangeHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthReferenceRangeLow = doubleValue;
            }
            // The caller gets the row still detached from ds.TargetCompound.
            return result;
        }

        /// <summary>
        /// Parses the layout routed here for versions 65542 to 65544. Compared with Read_0x10005 it
        /// has, each at a fixed position: the four CC ratio limits,
        /// MaximumCCResponseFactorDeviation, MinimumCCRelativeResponseFactor, MinimumPercentPurity,
        /// NoiseRegions, three more outlier strings, RetentionTimeWindowCC,
        /// SignalRetentionTimeOffset, SymmetryLimitLow and the two UserCustomCalculation limits.
        /// Only version 65544 adds more: LibraryRetentionIndex, LibraryRetentionTime and
        /// RetentionIndex, behind two version checks.
        /// </summary>
        public static QuantitationDataSet.TargetCompoundRow Read_0x10006(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            double doubleValue = 0.0;
            string s = null;
            int intValue = 0;
            short shortValue = 0;
            // As in the other parsers, the row is created from the table schema and only columns
            // whose stored value is not a null marker are assigned.
            QuantitationDataSet.TargetCompoundRow result = ds.TargetCompound.NewTargetCompoundRow();
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.BatchID = shortValue;
            }
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.SampleID = shortValue;
            }
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.CompoundID = shortValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AccuracyLimitMultiplierLOQ = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AccuracyMaximumPercentDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AreaCorrectionFactor = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AreaCorrectionMZ = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AverageRelativeRetentionTime = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AverageResponseFactor = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.BlankResponseOffset = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CASNumber = s;
            }
            // The four CC ratio limits sit between CASNumber and CollisionEnergy in this layout
            // and in Read_0x10009.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CCISTDResponseRatioLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CCISTDResponseRatioLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CCResponseRatioLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CCResponseRatioLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CollisionEnergy = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CompoundGroup = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CompoundName = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CompoundType = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.ConcentrationUnits = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFit = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitFormula = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitMinimumR2 = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitOrigin = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitR2 = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitStatus = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitWeight = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.DilutionHighestConcentration = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.DilutionPattern = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ExpectedConcentration = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.FragmentorVoltage = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicPeakChromatogram = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicPeakQualifiers = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicPeakSpectrum = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicTargetCompoundCalibration = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.IntegrationParameters = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.Integrator = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.IonPolarity = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.IonSource = s;
            }
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.ISTDCompoundID = shortValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ISTDConcentration = doubleValue;
            }
            // The boolean marker rule is the same as elsewhere: 255 leaves ISTDFlag unset, and any
            // other byte goes through Convert.ToBoolean.
            byte byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.ISTDFlag = Convert.ToBoolean(byteValue);
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ISTDResponseLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ISTDResponseLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LeftRetentionTimeDelta = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LibraryMatchScore = doubleValue;
            }
            // The two library retention doubles exist only in 65544 records, the highest version
            // routed here. At 65542 or 65543 the next eight bytes belong to LimitOfDetection, so
            // reading these anyway would shift every later field by sixteen bytes.
            if (schemaVersion >= 65544)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                    result.LibraryRetentionIndex = doubleValue;
                }
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                    result.LibraryRetentionTime = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LimitOfDetection = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LimitOfQuantitation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixAConcentrationLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixAConcentrationLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixBConcentrationLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixBConcentrationLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikeConcentration = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikeMaximumPercentDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikePercentRecoveryMaximum = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikePercentRecoveryMinimum = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MaximumBlankConcentration = doubleValue;
            }
            // MaximumCCResponseFactorDeviation sits between MaximumBlankConcentration and the
            // Int32 hit count.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MaximumCCResponseFactorDeviation = doubleValue;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.MaximumNumberOfHits = intValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MaximumPercentResidual = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MinimumAverageResponseFactor = doubleValue;
            }
            // MinimumCCRelativeResponseFactor and MinimumPercentPurity both sit between
            // MinimumAverageResponseFactor and MinimumSignalToNoiseRatio.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MinimumCCRelativeResponseFactor = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MinimumPercentPurity = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MinimumSignalToNoiseRatio = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.Multiplier = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZ = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZExtractionWindowFilterLeft = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZExtractionWindowFilterRight = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.MZExtractionWindowUnits = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZScanRangeHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZScanRangeLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.NeutralLossGain = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.NoiseAlgorithmType = s;
            }
            // NoiseRegions comes after the noise algorithm type and before
            // NoiseStandardDeviationMultiplier.
            s = br.ReadString();
            if (s != "")
            {
                result.NoiseRegions = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.NoiseStandardDeviationMultiplier = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierAverageResponseFactor = s;
            }
            // The CC average and CC relative response factor outlier strings, and the
            // custom-calculation one after them, fall between OutlierAverageResponseFactor and
            // OutlierMinimumCurveFitR2.
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierCCAverageResponseFactor = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierCCRelativeResponseFactor = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierCustomCalculation = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierMinimumCurveFitR2 = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierRelativeResponseFactor = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierResponseCheckBelowLimit = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierResponseFactor = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.PeakFilterThreshold = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.PeakFilterThresholdValue = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.PeakSelectionCriterion = s;
            }
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.PrimaryHitPeakID = shortValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.QCMaximumDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.QCMaximumPercentRSD = doubleValue;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.QualifierRatioMethod = intValue;
            }
            byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.QuantitateByHeight = Convert.ToBoolean(byteValue);
            }
            s = br.ReadString();
            if (s != "")
            {
                result.QuantitationMessage = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.ReferenceMSPathName = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RelativeISTDMultiplier = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RelativeResponseFactorMaximumPercentDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RelativeRetentionTimeMaximumPercentDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ResponseCheckMinimum = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ResponseFactorMaximumPercentDeviation = doubleValue;
            }
            // RetentionIndex is read only at 65544. For a 65543 record the next double is
            // RetentionTime, so skipping this read keeps the two apart.
            if (schemaVersion >= 65544)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                    result.RetentionIndex = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RetentionTime = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.RetentionTimeDeltaUnits = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RetentionTimeWindow = doubleValue;
            }
            // RetentionTimeWindowCC sits between RetentionTimeWindow and its units string.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RetentionTimeWindowCC = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.RetentionTimeWindowUnits = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RightRetentionTimeDelta = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RxUnlabeledIsotopicDilution = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RyLabeledIsotopicDilution = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SampleAmountLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SampleAmountLimitLow = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.ScanType = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SelectedMZ = doubleValue;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.SignalInstance = intValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.SignalName = s;
            }
            // SignalRetentionTimeOffset sits between SignalName and SignalType.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SignalRetentionTimeOffset = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.SignalType = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.Smoothing = s;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.SmoothingFunctionWidth = intValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SmoothingGaussianWidth = doubleValue;
            }
            byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.Sublist = Convert.ToBoolean(byteValue);
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogateConcentration = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogateConcentrationLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogateConcentrationLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogatePercentRecoveryMaximum = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogatePercentRecoveryMinimum = doubleValue;
            }
            // Only the low symmetry limit exists in this layout. Read_0x10009 reads a high limit
            // before it.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SymmetryLimitLow = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.TargetCompoundIDStatus = s;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.ThresholdNumberOfPeaks = intValue;
            }
            byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.TimeReferenceFlag = Convert.ToBoolean(byteValue);
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.TimeSegment = intValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.Transition = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.UncertaintyRelativeOrAbsolute = s;
            }
            // The same text-to-double conversion as Read_0x10005: it uses the current culture, and
            // empty or unparsable text leaves the column unset.
            s = br.ReadString();
            if (s != "" && double.TryParse(s, out doubleValue))
            {
                result.UserCustomCalculation = doubleValue;
            }
            // The two limits are plain doubles, unlike the text-encoded value before them.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.UserCustomCalculationLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.UserCustomCalculationLimitLow = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.UserDefined = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthExtractionRangeHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthExtractionRangeLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthReferenceRangeHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthReferenceRangeLow = doubleValue;
            }
            // The caller gets the row still detached from ds.TargetCompound.
            return result;
        }

        /// <summary>
        /// Parses every version from 65545 to 65616 that Read routes here. Fields read
        /// unconditionally exist at all these versions; each "schemaVersion &gt;= N" block reads a
        /// field present only from version N on. For example, at 65560 it reads
        /// AverageResponseFactorRSD (65551), CollisionEnergyDelta (65546), the MatrixSpikeB group
        /// (65556), the QC LCS group (65559) and SpectrumExtractionOverride (65558). At that
        /// version it skips AgilentID (65574), AreaCorrectionSelectedMZ (65562) and the override
        /// collision energy (65602). From 65609 up every block runs, and the layout matches Write
        /// field for field.
        /// </summary>
        public static QuantitationDataSet.TargetCompoundRow Read_0x10009(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            double doubleValue = 0.0;
            string s = null;
            int intValue = 0;
            short shortValue = 0;
            // byteValue is declared at the top because its first use is inside a version-gated
            // block. A declaration there would be out of scope for the unconditional boolean reads
            // later on.
            byte byteValue = 0;
            QuantitationDataSet.TargetCompoundRow result = ds.TargetCompound.NewTargetCompoundRow();
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.BatchID = shortValue;
            }
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.SampleID = shortValue;
            }
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.CompoundID = shortValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AccuracyLimitMultiplierLOQ = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AccuracyMaximumPercentDeviation = doubleValue;
            }
            // For an older record the AgilentID string is simply absent. Skipping the read leaves
            // the column unset and keeps the next field aligned.
            if (schemaVersion >= 65574)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.AgilentID = s;
                }
            }
            // The criteria string and the short below it are gated separately with the same 65573
            // threshold, so they are present or absent together.
            if (schemaVersion >= 65573)
            {
                s = br.ReadString();
                if (s != "")
                {
                    result.AlternativePeakCriteria = s;
                }
            }
            if (schemaVersion >= 65573)
            {
                shortValue = br.ReadInt16();
                if (shortValue != Int16.MinValue)
                {
                    result.AlternativePeakID = shortValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AreaCorrectionFactor = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AreaCorrectionMZ = doubleValue;
            }
            // Between AreaCorrectionMZ and AverageRelativeRetentionTime, only records of 65562 and
            // up carry this double.
            if (schemaVersion >= 65562)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                    result.AreaCorrectionSelectedMZ = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AverageRelativeRetentionTime = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.AverageResponseFactor = doubleValue;
            }
            // AverageResponseFactorRSD needs 65551; a record at 65545 to 65550 goes from
            // AverageResponseFactor straight to BlankResponseOffset.
            if (schemaVersion >= 65551)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                    result.AverageResponseFactorRSD = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.BlankResponseOffset = doubleValue;
            }
            // The three fields before CASNumber have different thresholds (65562, 65592 and
            // 65574), so a record can hold any one of the combinations those thresholds allow.
            if (schemaVersion >= 65562)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.CalibrationRangeFilter = s;
                }
            }
            // CalibrationReferenceCompoundID is a two-byte short, present from 65592.
            if (schemaVersion >= 65592)
            {
                shortValue = br.ReadInt16();
                if (shortValue != Int16.MinValue)
                {
                    result.CalibrationReferenceCompoundID = shortValue;
                }
            }
            if (schemaVersion >= 65574)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.CapacityFactorLimit = doubleValue;
                }
            }
            // CASNumber and the four CC ratio limits after it are read at every version handled
            // here.
            s = br.ReadString();
            if (s != "")
            {
                result.CASNumber = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CCISTDResponseRatioLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CCISTDResponseRatioLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CCResponseRatioLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CCResponseRatioLimitLow = doubleValue;
            }
            // CellAcceleratorVoltage needs 65565 and CoelutionScoreLimit needs 65576; both come
            // before CollisionEnergy.
            if (schemaVersion >= 65565)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.CellAcceleratorVoltage = doubleValue;
                }
            }
            if (schemaVersion >= 65576)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.CoelutionScoreLimit = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CollisionEnergy = doubleValue;
            }
            // 65546 is the lowest threshold in this method. Only a 65545 record lacks
            // CollisionEnergyDelta here, FragmentorVoltageDelta later, and the double-typed
            // UserCustomCalculation.
            if (schemaVersion >= 65546)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.CollisionEnergyDelta = doubleValue;
                }
            }
            // ColumnVoidTime and the CompoundApproved byte after it are read only from 65574, each
            // in its own block.
            if (schemaVersion >= 65574)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.ColumnVoidTime = doubleValue;
                }
            }
            if (schemaVersion >= 65574)
            {
                // 255 leaves CompoundApproved unset; 0 gives false and any other byte gives true.
                byteValue = br.ReadByte();
                if (byteValue != byte.MaxValue)
                {
                   result.CompoundApproved = Convert.ToBoolean(byteValue);
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CompoundGroup = s;
            }
            // CompoundMath needs 65567 and sits between CompoundGroup and CompoundName.
            if (schemaVersion >= 65567)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.CompoundMath = s;
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CompoundName = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CompoundType = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.ConcentrationUnits = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFit = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitFormula = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitLimitLow = doubleValue;
            }
            // CurveFitMinimumR is read before CurveFitMinimumR2, and CurveFitR before CurveFitR2;
            // both need 65600.
            if (schemaVersion >= 65600)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.CurveFitMinimumR = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitMinimumR2 = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitOrigin = s;
            }
            if (schemaVersion >= 65600)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.CurveFitR = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.CurveFitR2 = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitStatus = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.CurveFitWeight = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.DilutionHighestConcentration = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.DilutionPattern = s;
            }
            // The two dynamic-target shorts follow DilutionPattern only in records of 65588 and
            // up.
            if (schemaVersion >= 65588)
            {
                shortValue = br.ReadInt16();
                if (shortValue != Int16.MinValue)
                {
                    result.DynamicTargetCompoundID = shortValue;
                }
            }
            if (schemaVersion >= 65588)
            {
                shortValue = br.ReadInt16();
                if (shortValue != Int16.MinValue)
                {
                    result.DynamicTargetRank = shortValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ExpectedConcentration = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.FragmentorVoltage = doubleValue;
            }
            // FragmentorVoltageDelta shares the 65546 threshold with CollisionEnergyDelta.
            if (schemaVersion >= 65546)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.FragmentorVoltageDelta = doubleValue;
                }
            }
            // The two FWHM limits are read at every version handled here, though neither older
            // parser reads them.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.FullWidthHalfMaximumLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.FullWidthHalfMaximumLimitLow = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicPeakChromatogram = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicPeakQualifiers = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicPeakSpectrum = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.GraphicTargetCompoundCalibration = s;
            }
            // The ID short is present from 65570, between the graphic strings and
            // IntegrationParameters.
            if (schemaVersion >= 65570)
            {
                shortValue = br.ReadInt16();
                if (shortValue != Int16.MinValue)
                {
                    result.ID = shortValue;
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.IntegrationParameters = s;
            }
            // The IntegrationParametersModified byte needs 65547 and follows the same 255 null
            // rule as the other booleans.
            if (schemaVersion >= 65547)
            {
                byteValue = br.ReadByte();
                if (byteValue != byte.MaxValue)
                {
                   result.IntegrationParametersModified = Convert.ToBoolean(byteValue);
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.Integrator = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.IonPolarity = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.IonSource = s;
            }
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.ISTDCompoundID = shortValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ISTDConcentration = doubleValue;
            }
            byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.ISTDFlag = Convert.ToBoolean(byteValue);
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ISTDResponseLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ISTDResponseLimitLow = doubleValue;
            }
            // ISTDResponseMaximumPercentDeviation is read at every version handled here; the
            // minimum deviation after it needs 65555.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ISTDResponseMaximumPercentDeviation = doubleValue;
            }
            if (schemaVersion >= 65555)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.ISTDResponseMinimumPercentDeviation = doubleValue;
                }
            }
            // KEGGID needs 65574 and comes before the retention-time deltas.
            if (schemaVersion >= 65574)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.KEGGID = s;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LeftRetentionTimeDelta = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LibraryMatchScore = doubleValue;
            }
            // LibraryMatchScoreMinimum needs 65554. The two library retention doubles after it are
            // read even at 65545, unlike Read_0x10006, which needs 65544 for them.
            if (schemaVersion >= 65554)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.LibraryMatchScoreMinimum = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LibraryRetentionIndex = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LibraryRetentionTime = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LimitOfDetection = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.LimitOfQuantitation = doubleValue;
            }
            // The linear response range pair needs 65588, and is read maximum first.
            if (schemaVersion >= 65588)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.LinearResponseRangeMax = doubleValue;
                }
            }
            if (schemaVersion >= 65588)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.LinearResponseRangeMin = doubleValue;
                }
            }
            // MassAccuracyLimit is read at every version handled here; MassMatchScoreMinimum after
            // it needs 65554.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MassAccuracyLimit = doubleValue;
            }
            if (schemaVersion >= 65554)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.MassMatchScoreMinimum = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixAConcentrationLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixAConcentrationLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixBConcentrationLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixBConcentrationLimitLow = doubleValue;
            }
            // The three MatrixSpikeB doubles share one 65556 block, so all three are present
            // together or all absent.
            if (schemaVersion >= 65556)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                    result.MatrixSpikeBConcentration = doubleValue;
                }
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                    result.MatrixSpikeBPercentRecoveryMaximum = doubleValue;
                }
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                    result.MatrixSpikeBPercentRecoveryMinimum = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikeConcentration = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikeMaximumPercentDeviation = doubleValue;
            }
            // This B deviation sits between MatrixSpikeMaximumPercentDeviation and the recovery
            // limits, and needs 65564.
            if (schemaVersion >= 65564)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.MatrixSpikeBMaximumPercentDeviation = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikePercentRecoveryMaximum = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MatrixSpikePercentRecoveryMinimum = doubleValue;
            }
            // MatrixTypeOverride needs 65576 and MaximumAverageResponseFactorRSD needs 65551, so a
            // 65560 record has the second but not the first.
            if (schemaVersion >= 65576)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.MatrixTypeOverride = s;
                }
            }
            if (schemaVersion >= 65551)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.MaximumAverageResponseFactorRSD = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MaximumBlankConcentration = doubleValue;
            }
            // MaximumBlankResponse needs 65548 and sits between the blank concentration and the CC
            // response factor deviation.
            if (schemaVersion >= 65548)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.MaximumBlankResponse = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MaximumCCResponseFactorDeviation = doubleValue;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.MaximumNumberOfHits = intValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MaximumPercentResidual = doubleValue;
            }
            // MethodDetectionLimit is read at every version handled here; MinimumAssignedNoise
            // after it needs 65604.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MethodDetectionLimit = doubleValue;
            }
            if (schemaVersion >= 65604)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.MinimumAssignedNoise = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MinimumAverageResponseFactor = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MinimumCCRelativeResponseFactor = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MinimumPercentPurity = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MinimumSignalToNoiseRatio = doubleValue;
            }
            // MolecularFormula needs 65553 and comes before Multiplier.
            if (schemaVersion >= 65553)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.MolecularFormula = s;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.Multiplier = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZ = doubleValue;
            }
            // MZAdditional needs 65574 and sits between MZ and the extraction window.
            if (schemaVersion >= 65574)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.MZAdditional = s;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZExtractionWindowFilterLeft = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZExtractionWindowFilterRight = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.MZExtractionWindowUnits = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZScanRangeHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.MZScanRangeLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.NeutralLossGain = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.NoiseAlgorithmType = s;
            }
            // NoiseOfRawSignal needs 65569 and NoiseReference needs 65574; both come before
            // NoiseRegions.
            if (schemaVersion >= 65569)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.NoiseOfRawSignal = doubleValue;
                }
            }
            if (schemaVersion >= 65574)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.NoiseReference = s;
                }
            }
            // FullWidthHalfMaximumNoiseRangeMultiplier is a two-byte short placed among the noise
            // fields, read from 65608.
            if (schemaVersion >= 65608)
            {
                shortValue = br.ReadInt16();
                if (shortValue != Int16.MinValue)
                {
                    result.FullWidthHalfMaximumNoiseRangeMultiplier = shortValue;
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.NoiseRegions = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.NoiseStandardDeviationMultiplier = doubleValue;
            }
            // NonReferenceWindowOverride needs 65591; its percent-or-minutes string needs 65609.
            if (schemaVersion >= 65591)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.NonReferenceWindowOverride = doubleValue;
                }
            }
            // 65609 is the highest threshold in this method, so versions 65609 and 65616 both run
            // every block and read the full layout Write produces.
            if (schemaVersion >= 65609)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.NonReferenceWindowPercentOrMinutesOverride = s;
                }
            }
            // NumberOfVerifiedIonsLimit is a two-byte short present from 65593.
            if (schemaVersion >= 65593)
            {
                shortValue = br.ReadInt16();
                if (shortValue != Int16.MinValue)
                {
                    result.NumberOfVerifiedIonsLimit = shortValue;
                }
            }
            // OutlierAlternativePeak needs 65573 and leads the outlier strings.
            if (schemaVersion >= 65573)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.OutlierAlternativePeak = s;
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierAverageResponseFactor = s;
            }
            // The RSD outlier needs 65551 and the blank-response outlier needs 65548; both sit
            // between OutlierAverageResponseFactor and the CC outliers.
            if (schemaVersion >= 65551)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.OutlierAverageResponseFactorRSD = s;
                }
            }
            if (schemaVersion >= 65548)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.OutlierBlankResponseOutsideLimit = s;
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierCCAverageResponseFactor = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierCCRelativeResponseFactor = s;
            }
            // OutlierCurveFitR needs 65600.
            if (schemaVersion >= 65600)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.OutlierCurveFitR = s;
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierCustomCalculation = s;
            }
            // OutlierMethodDetectionLimit is read at every version handled here; neither older
            // parser has it.
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierMethodDetectionLimit = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierMinimumCurveFitR2 = s;
            }
            // OutlierPeakNotFound needs 65556 and OutlierRelativeStandardError needs 65587.
            if (schemaVersion >= 65556)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.OutlierPeakNotFound = s;
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierRelativeResponseFactor = s;
            }
            if (schemaVersion >= 65587)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.OutlierRelativeStandardError = s;
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierResponseCheckBelowLimit = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.OutlierResponseFactor = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.PeakFilterThreshold = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.PeakFilterThresholdValue = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.PeakSelectionCriterion = s;
            }
            // The plates calculation type string and the Int32 plates limit share one 65574 block.
            if (schemaVersion >= 65574)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.PlatesCalculationType = s;
                }
                intValue = br.ReadInt32();
                if (intValue != int.MinValue)
                {
                   result.PlatesLimit = intValue;
                }
            }
            // PrimaryHitPeakID is read at every version; it is a short checked against
            // Int16.MinValue.
            shortValue = br.ReadInt16();
            if (shortValue != Int16.MinValue)
            {
                result.PrimaryHitPeakID = shortValue;
            }
            // The four QC LCS recovery limits share one 65559 block, read in A-max, B-max, A-min,
            // B-min order as Write emits them.
            if (schemaVersion >= 65559)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.QCLCSMaximumRecoveryA = doubleValue;
                }
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.QCLCSMaximumRecoveryB = doubleValue;
                }
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.QCLCSMinimumRecoveryA = doubleValue;
                }
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.QCLCSMinimumRecoveryB = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.QCMaximumDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.QCMaximumPercentRSD = doubleValue;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.QualifierRatioMethod = intValue;
            }
            byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.QuantitateByHeight = Convert.ToBoolean(byteValue);
            }
            s = br.ReadString();
            if (s != "")
            {
                result.QuantitationMessage = s;
            }
            // QValueMinimum is an Int32 present from 65573, between QuantitationMessage and
            // ReferenceMSPathName.
            if (schemaVersion >= 65573)
            {
                intValue = br.ReadInt32();
                if (intValue != int.MinValue)
                {
                   result.QValueMinimum = intValue;
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.ReferenceMSPathName = s;
            }
            // ReferenceWindowOverride needs 65591 and its percent-or-minutes string needs 65609,
            // mirroring the non-reference pair.
            if (schemaVersion >= 65591)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.ReferenceWindowOverride = doubleValue;
                }
            }
            if (schemaVersion >= 65609)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.ReferenceWindowPercentOrMinutesOverride = s;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RelativeISTDMultiplier = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RelativeResponseFactorMaximumPercentDeviation = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RelativeRetentionTimeMaximumPercentDeviation = doubleValue;
            }
            // Both relative standard error doubles need 65587 and are gated separately, so they
            // are present together.
            if (schemaVersion >= 65587)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.RelativeStandardError = doubleValue;
                }
            }
            if (schemaVersion >= 65587)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.RelativeStandardErrorMaximum = doubleValue;
                }
            }
            // ResolutionCalculationType needs 65574 but ResolutionLimit only 65548. A 65560
            // record, for instance, holds the limit without the type string.
            if (schemaVersion >= 65574)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.ResolutionCalculationType = s;
                }
            }
            if (schemaVersion >= 65548)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.ResolutionLimit = doubleValue;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ResponseCheckMinimum = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.ResponseFactorMaximumPercentDeviation = doubleValue;
            }
            // RetentionIndex is read at every version handled here, without the 65544 gate
            // Read_0x10006 applies.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RetentionIndex = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RetentionTime = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.RetentionTimeDeltaUnits = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RetentionTimeWindow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RetentionTimeWindowCC = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.RetentionTimeWindowUnits = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RightRetentionTimeDelta = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RxUnlabeledIsotopicDilution = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.RyLabeledIsotopicDilution = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SampleAmountLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SampleAmountLimitLow = doubleValue;
            }
            // SampleMaximumPercentRSD is read at every version handled here; neither older parser
            // has it.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SampleMaximumPercentRSD = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.ScanType = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SelectedMZ = doubleValue;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.SignalInstance = intValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.SignalName = s;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SignalRetentionTimeOffset = doubleValue;
            }
            // SignalToNoiseMultiplier needs 65577 and sits between the signal retention time
            // offset and SignalType.
            if (schemaVersion >= 65577)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.SignalToNoiseMultiplier = doubleValue;
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.SignalType = s;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.Smoothing = s;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.SmoothingFunctionWidth = intValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SmoothingGaussianWidth = doubleValue;
            }
            // Species needs 65592 and comes before the spectrum settings.
            if (schemaVersion >= 65592)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.Species = s;
                }
            }
            // The spectrum group needs 65557. Its inner checks (65558 and 65602) are higher than
            // the outer one, so each inner field behaves as if gated by its own threshold alone.
            if (schemaVersion >= 65557)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.SpectrumBaselineThreshold = doubleValue;
                }
                if (schemaVersion >= 65558)
                {
                    s = br.ReadString();
                    if (s != "")
                    {
                       result.SpectrumExtractionOverride = s;
                    }
                }
                if (schemaVersion >= 65602)
                {
                    doubleValue = br.ReadDouble();
                    if (doubleValue != double.MinValue)
                    {
                       result.SpectrumExtractionOverrideCollisionEnergy = doubleValue;
                    }
                }
                // The scan inclusion string and the peak height threshold are present whenever the
                // outer 65557 check passes.
                s = br.ReadString();
                if (s != "")
                {
                   result.SpectrumScanInclusion = s;
                }
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.SpectrumPeakHeightPercentThreshold = doubleValue;
                }
            }
            // Saturation threshold has its own lower 65555 gate outside the group above. At 65555
            // or 65556 it is read even though the whole 65557 group is skipped.
            if (schemaVersion >= 65555)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                   result.SpectrumPercentSaturationThreshold = doubleValue;
                }
            }
            // SpectrumQuantifierQualifierOnly is a byte present from 65592; Sublist after it is
            // read at every version.
            if (schemaVersion >= 65592)
            {
                byteValue = br.ReadByte();
                if (byteValue != byte.MaxValue)
                {
                   result.SpectrumQuantifierQualifierOnly = Convert.ToBoolean(byteValue);
                }
            }
            byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.Sublist = Convert.ToBoolean(byteValue);
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogateConcentration = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogateConcentrationLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogateConcentrationLimitLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogatePercentRecoveryMaximum = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SurrogatePercentRecoveryMinimum = doubleValue;
            }
            // SymmetryCalculationType needs 65574. Both symmetry limits after it are read at every
            // version handled here, the high one first.
            if (schemaVersion >= 65574)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.SymmetryCalculationType = s;
                }
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SymmetryLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.SymmetryLimitLow = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.TargetCompoundIDStatus = s;
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.ThresholdNumberOfPeaks = intValue;
            }
            byteValue = br.ReadByte();
            if (byteValue != byte.MaxValue)
            {
                result.TimeReferenceFlag = Convert.ToBoolean(byteValue);
            }
            intValue = br.ReadInt32();
            if (intValue != int.MinValue)
            {
                result.TimeSegment = intValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.Transition = s;
            }
            // TriggeredTransitions needs 65550 and sits between Transition and
            // UncertaintyRelativeOrAbsolute.
            if (schemaVersion >= 65550)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.TriggeredTransitions = s;
                }
            }
            s = br.ReadString();
            if (s != "")
            {
                result.UncertaintyRelativeOrAbsolute = s;
            }
            // UserAnnotation is read at every version handled here; neither older parser has it.
            s = br.ReadString();
            if (s != "")
            {
                result.UserAnnotation = s;
            }
            // The storage of UserCustomCalculation depends on the version. From 65546 it is an
            // eight-byte double with the usual marker test. Since 65545 is the lowest version
            // routed here, the string branch runs only for 65545 records.
            if (schemaVersion >= 65546)
            {
                doubleValue = br.ReadDouble();
                if (doubleValue != double.MinValue)
                {
                    result.UserCustomCalculation = doubleValue;
                }
            }
            else
            {
                // At 65545 the value is length-prefixed text converted with the current culture;
                // empty or unparsable text leaves the column unset.
                s = br.ReadString();
                if (s != "" && double.TryParse(s, out doubleValue))
                {
                    result.UserCustomCalculation = doubleValue;
                }
            }
            // The two UserCustomCalculation limits are doubles at every version handled here.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.UserCustomCalculationLimitHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.UserCustomCalculationLimitLow = doubleValue;
            }
            s = br.ReadString();
            if (s != "")
            {
                result.UserDefined = s;
            }
            // UserDefined1 to 4 share one 65574 block.
            if (schemaVersion >= 65574)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.UserDefined1 = s;
                }
                s = br.ReadString();
                if (s != "")
                {
                   result.UserDefined2 = s;
                }
                s = br.ReadString();
                if (s != "")
                {
                   result.UserDefined3 = s;
                }
                s = br.ReadString();
                if (s != "")
                {
                   result.UserDefined4 = s;
                }
            }
            // UserDefined5 to 9 need 65584, the first version accepted after the 65578 to 65583
            // gap that Read rejects.
            if (schemaVersion >= 65584)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.UserDefined5 = s;
                }
                s = br.ReadString();
                if (s != "")
                {
                   result.UserDefined6 = s;
                }
                s = br.ReadString();
                if (s != "")
                {
                   result.UserDefined7 = s;
                }
                s = br.ReadString();
                if (s != "")
                {
                   result.UserDefined8 = s;
                }
                s = br.ReadString();
                if (s != "")
                {
                   result.UserDefined9 = s;
                }
            }
            // UserDefinedTargetCompoundID is a two-byte short present from 65588, and
            // VerifiedIonType needs 65606.
            if (schemaVersion >= 65588)
            {
                shortValue = br.ReadInt16();
                if (shortValue != Int16.MinValue)
                {
                    result.UserDefinedTargetCompoundID = shortValue;
                }
            }
            if (schemaVersion >= 65606)
            {
                s = br.ReadString();
                if (s != "")
                {
                   result.VerifiedIonType = s;
                }
            }
            // The four wavelength doubles end every record at every version, so after them the
            // reader sits at the start of whatever follows.
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthExtractionRangeHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthExtractionRangeLow = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthReferenceRangeHigh = doubleValue;
            }
            doubleValue = br.ReadDouble();
            if (doubleValue != double.MinValue)
            {
                result.WavelengthReferenceRangeLow = doubleValue;
            }
            // The caller gets the row still detached from ds.TargetCompound, with only columns
            // whose stored value was not a null marker assigned.
            return result;
        }
    }
}
