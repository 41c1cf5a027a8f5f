#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    public partial class OptimizedQuantDataSet : global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.IQuantDataSet {

        public partial class TargetCompoundRow : global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.ITargetCompoundRow                        {

            public void CopyFrom(QuantitationDataSet.TargetCompoundRow sourceRow)
            {
                this.BatchID = sourceRow.BatchID;
                this.SampleID = sourceRow.SampleID;
                this.CompoundID = sourceRow.CompoundID;

                if (!sourceRow.IsAccuracyLimitMultiplierLOQNull())
                    this.AccuracyLimitMultiplierLOQ = sourceRow.AccuracyLimitMultiplierLOQ;
                if (!sourceRow.IsAccuracyMaximumPercentDeviationNull())
                    this.AccuracyMaximumPercentDeviation = sourceRow.AccuracyMaximumPercentDeviation;
                if (!sourceRow.IsAgilentIDNull())
                    this.AgilentID = sourceRow.AgilentID;
                if (!sourceRow.IsAlternativePeakCriteriaNull())
                    this.AlternativePeakCriteria = sourceRow.AlternativePeakCriteria;
                if (!sourceRow.IsAlternativePeakIDNull())
                    this.AlternativePeakID = sourceRow.AlternativePeakID;
                if (!sourceRow.IsAreaCorrectionFactorNull())
                    this.AreaCorrectionFactor = sourceRow.AreaCorrectionFactor;
                if (!sourceRow.IsAreaCorrectionSelectedMZNull())
                    this.AreaCorrectionSelectedMZ = sourceRow.AreaCorrectionSelectedMZ;
                if (!sourceRow.IsAreaCorrectionMZNull())
                    this.AreaCorrectionMZ = sourceRow.AreaCorrectionMZ;
                if (!sourceRow.IsAverageRelativeRetentionTimeNull())
                    this.AverageRelativeRetentionTime = sourceRow.AverageRelativeRetentionTime;
                if (!sourceRow.IsAverageResponseFactorNull())
                    this.AverageResponseFactor = sourceRow.AverageResponseFactor;
                if (!sourceRow.IsAverageResponseFactorRSDNull())
                    this.AverageResponseFactorRSD = sourceRow.AverageResponseFactorRSD;
                if (!sourceRow.IsBlankResponseOffsetNull())
                    this.BlankResponseOffset = sourceRow.BlankResponseOffset;
                if (!sourceRow.IsCalibrationRangeFilterNull())
                    this.CalibrationRangeFilter = sourceRow.CalibrationRangeFilter;
                if (!sourceRow.IsCalibrationReferenceCompoundIDNull())
                    this.CalibrationReferenceCompoundID = sourceRow.CalibrationReferenceCompoundID;
                if (!sourceRow.IsCapacityFactorLimitNull())
                    this.CapacityFactorLimit = sourceRow.CapacityFactorLimit;
                if (!sourceRow.IsCASNumberNull())
                    this.CASNumber = sourceRow.CASNumber;
                if (!sourceRow.IsCCISTDResponseRatioLimitHighNull())
                    this.CCISTDResponseRatioLimitHigh = sourceRow.CCISTDResponseRatioLimitHigh;
                if (!sourceRow.IsCCISTDResponseRatioLimitLowNull())
                    this.CCISTDResponseRatioLimitLow = sourceRow.CCISTDResponseRatioLimitLow;
                if (!sourceRow.IsCCResponseRatioLimitHighNull())
                    this.CCResponseRatioLimitHigh = sourceRow.CCResponseRatioLimitHigh;
                if (!sourceRow.IsCCResponseRatioLimitLowNull())
                    this.CCResponseRatioLimitLow = sourceRow.CCResponseRatioLimitLow;
                if (!sourceRow.IsCellAcceleratorVoltageNull())
                    this.CellAcceleratorVoltage = sourceRow.CellAcceleratorVoltage;
                if (!sourceRow.IsCoelutionScoreLimitNull())
                    this.CoelutionScoreLimit = sourceRow.CoelutionScoreLimit;
                if (!sourceRow.IsCollisionEnergyNull())
                    this.CollisionEnergy = sourceRow.CollisionEnergy;
                if (!sourceRow.IsCollisionEnergyDeltaNull())
                    this.CollisionEnergyDelta = sourceRow.CollisionEnergyDelta;
                if (!sourceRow.IsColumnVoidTimeNull())
                    this.ColumnVoidTime = sourceRow.ColumnVoidTime;
                if (!sourceRow.IsCompoundApprovedNull())
                    this.CompoundApproved = sourceRow.CompoundApproved;
                if (!sourceRow.IsCompoundGroupNull())
                    this.CompoundGroup = sourceRow.CompoundGroup;
                if (!sourceRow.IsCompoundMathNull())
                    this.CompoundMath = sourceRow.CompoundMath;
                if (!sourceRow.IsCompoundNameNull())
                    this.CompoundName = sourceRow.CompoundName;
                if (!sourceRow.IsCompoundTypeNull())
                    this.CompoundType = sourceRow.CompoundType;
                if (!sourceRow.IsConcentrationUnitsNull())
                    this.ConcentrationUnits = sourceRow.ConcentrationUnits;
                if (!sourceRow.IsCurveFitNull())
                    this.CurveFit = sourceRow.CurveFit;
                if (!sourceRow.IsCurveFitFormulaNull())
                    this.CurveFitFormula = sourceRow.CurveFitFormula;
                if (!sourceRow.IsCurveFitLimitHighNull())
                    this.CurveFitLimitHigh = sourceRow.CurveFitLimitHigh;
                if (!sourceRow.IsCurveFitLimitLowNull())
                    this.CurveFitLimitLow = sourceRow.CurveFitLimitLow;
                if (!sourceRow.IsCurveFitMinimumRNull())
                    this.CurveFitMinimumR = sourceRow.CurveFitMinimumR;
                if (!sourceRow.IsCurveFitMinimumR2Null())
                    this.CurveFitMinimumR2 = sourceRow.CurveFitMinimumR2;
                if (!sourceRow.IsCurveFitOriginNull())
                    this.CurveFitOrigin = sourceRow.CurveFitOrigin;
                if (!sourceRow.IsCurveFitRNull())
                    this.CurveFitR = sourceRow.CurveFitR;
                if (!sourceRow.IsCurveFitR2Null())
                    this.CurveFitR2 = sourceRow.CurveFitR2;
                if (!sourceRow.IsCurveFitStatusNull())
                    this.CurveFitStatus = sourceRow.CurveFitStatus;
                if (!sourceRow.IsCurveFitWeightNull())
                    this.CurveFitWeight = sourceRow.CurveFitWeight;
                if (!sourceRow.IsDilutionHighestConcentrationNull())
                    this.DilutionHighestConcentration = sourceRow.DilutionHighestConcentration;
                if (!sourceRow.IsDilutionPatternNull())
                    this.DilutionPattern = sourceRow.DilutionPattern;
                if (!sourceRow.IsDynamicTargetCompoundIDNull())
                    this.DynamicTargetCompoundID = sourceRow.DynamicTargetCompoundID;
                if (!sourceRow.IsDynamicTargetRankNull())
                    this.DynamicTargetRank = sourceRow.DynamicTargetRank;
                if (!sourceRow.IsExpectedConcentrationNull())
                    this.ExpectedConcentration = sourceRow.ExpectedConcentration;
                if (!sourceRow.IsFragmentorVoltageNull())
                    this.FragmentorVoltage = sourceRow.FragmentorVoltage;
                if (!sourceRow.IsFragmentorVoltageDeltaNull())
                    this.FragmentorVoltageDelta = sourceRow.FragmentorVoltageDelta;
                if (!sourceRow.IsFullWidthHalfMaximumLimitHighNull())
                    this.FullWidthHalfMaximumLimitHigh = sourceRow.FullWidthHalfMaximumLimitHigh;
                if (!sourceRow.IsFullWidthHalfMaximumLimitLowNull())
                    this.FullWidthHalfMaximumLimitLow = sourceRow.FullWidthHalfMaximumLimitLow;
                if (!sourceRow.IsFullWidthHalfMaximumNoiseRangeMultiplierNull())
                    this.FullWidthHalfMaximumNoiseRangeMultiplier = sourceRow.FullWidthHalfMaximumNoiseRangeMultiplier;
                if (!sourceRow.IsGraphicPeakChromatogramNull())
                    this.GraphicPeakChromatogram = sourceRow.GraphicPeakChromatogram;
                if (!sourceRow.IsGraphicPeakQualifiersNull())
                    this.GraphicPeakQualifiers = sourceRow.GraphicPeakQualifiers;
                if (!sourceRow.IsGraphicPeakSpectrumNull())
                    this.GraphicPeakSpectrum = sourceRow.GraphicPeakSpectrum;
                if (!sourceRow.IsGraphicTargetCompoundCalibrationNull())
                    this.GraphicTargetCompoundCalibration = sourceRow.GraphicTargetCompoundCalibration;
                if (!sourceRow.IsIDNull())
                    this.ID = sourceRow.ID;
                if (!sourceRow.IsIntegrationParametersNull())
                    this.IntegrationParameters = sourceRow.IntegrationParameters;
                if (!sourceRow.IsIntegrationParametersModifiedNull())
                    this.IntegrationParametersModified = sourceRow.IntegrationParametersModified;
                if (!sourceRow.IsIntegratorNull())
                    this.Integrator = sourceRow.Integrator;
                if (!sourceRow.IsIonPolarityNull())
                    this.IonPolarity = sourceRow.IonPolarity;
                if (!sourceRow.IsIonSourceNull())
                    this.IonSource = sourceRow.IonSource;
                if (!sourceRow.IsISTDCompoundIDNull())
                    this.ISTDCompoundID = sourceRow.ISTDCompoundID;
                if (!sourceRow.IsISTDConcentrationNull())
                    this.ISTDConcentration = sourceRow.ISTDConcentration;
                if (!sourceRow.IsISTDFlagNull())
                    this.ISTDFlag = sourceRow.ISTDFlag;
                if (!sourceRow.IsISTDResponseLimitHighNull())
                    this.ISTDResponseLimitHigh = sourceRow.ISTDResponseLimitHigh;
                if (!sourceRow.IsISTDResponseLimitLowNull())
                    this.ISTDResponseLimitLow = sourceRow.ISTDResponseLimitLow;
                if (!sourceRow.IsISTDResponseMaximumPercentDeviationNull())
                    this.ISTDResponseMaximumPercentDeviation = sourceRow.ISTDResponseMaximumPercentDeviation;
                if (!sourceRow.IsISTDResponseMinimumPercentDeviationNull())
                    this.ISTDResponseMinimumPercentDeviation = sourceRow.ISTDResponseMinimumPercentDeviation;
                if (!sourceRow.IsKEGGIDNull())
                    this.KEGGID = sourceRow.KEGGID;
                if (!sourceRow.IsLeftRetentionTimeDeltaNull())
                    this.LeftRetentionTimeDelta = sourceRow.LeftRetentionTimeDelta;
                if (!sourceRow.IsLibraryMatchScoreNull())
                    this.LibraryMatchScore = sourceRow.LibraryMatchScore;
                if (!sourceRow.IsLibraryMatchScoreMinimumNull())
                    this.LibraryMatchScoreMinimum = sourceRow.LibraryMatchScoreMinimum;
                if (!sourceRow.IsLibraryRetentionIndexNull())
                    this.LibraryRetentionIndex = sourceRow.LibraryRetentionIndex;
                if (!sourceRow.IsLibraryRetentionTimeNull())
                    this.LibraryRetentionTime = sourceRow.LibraryRetentionTime;
                if (!sourceRow.IsLimitOfDetectionNull())
                    this.LimitOfDetection = sourceRow.LimitOfDetection;
                if (!sourceRow.IsLimitOfQuantitationNull())
                    this.LimitOfQuantitation = sourceRow.LimitOfQuantitation;
                if (!sourceRow.IsLinearResponseRangeMaxNull())
                    this.LinearResponseRangeMax = sourceRow.LinearResponseRangeMax;
                if (!sourceRow.IsLinearResponseRangeMinNull())
                    this.LinearResponseRangeMin = sourceRow.LinearResponseRangeMin;
                if (!sourceRow.IsMassAccuracyLimitNull())
                    this.MassAccuracyLimit = sourceRow.MassAccuracyLimit;
                if (!sourceRow.IsMassMatchScoreMinimumNull())
                    this.MassMatchScoreMinimum = sourceRow.MassMatchScoreMinimum;
                if (!sourceRow.IsMatrixAConcentrationLimitHighNull())
                    this.MatrixAConcentrationLimitHigh = sourceRow.MatrixAConcentrationLimitHigh;
                if (!sourceRow.IsMatrixAConcentrationLimitLowNull())
                    this.MatrixAConcentrationLimitLow = sourceRow.MatrixAConcentrationLimitLow;
                if (!sourceRow.IsMatrixBConcentrationLimitHighNull())
                    this.MatrixBConcentrationLimitHigh = sourceRow.MatrixBConcentrationLimitHigh;
                if (!sourceRow.IsMatrixBConcentrationLimitLowNull())
                    this.MatrixBConcentrationLimitLow = sourceRow.MatrixBConcentrationLimitLow;
                if (!sourceRow.IsMatrixSpikeBConcentrationNull())
                    this.MatrixSpikeBConcentration = sourceRow.MatrixSpikeBConcentration;
                if (!sourceRow.IsMatrixSpikeBPercentRecoveryMaximumNull())
                    this.MatrixSpikeBPercentRecoveryMaximum = sourceRow.MatrixSpikeBPercentRecoveryMaximum;
                if (!sourceRow.IsMatrixSpikeBPercentRecoveryMinimumNull())
                    this.MatrixSpikeBPercentRecoveryMinimum = sourceRow.MatrixSpikeBPercentRecoveryMinimum;
                if (!sourceRow.IsMatrixSpikeConcentrationNull())
                    this.MatrixSpikeConcentration = sourceRow.MatrixSpikeConcentration;
                if (!sourceRow.IsMatrixSpikeMaximumPercentDeviationNull())
                    this.MatrixSpikeMaximumPercentDeviation = sourceRow.MatrixSpikeMaximumPercentDeviation;
                if (!sourceRow.IsMatrixSpikeBMaximumPercentDeviationNull())
                    this.MatrixSpikeBMaximumPercentDeviation = sourceRow.MatrixSpikeBMaximumPercentDeviation;
                if (!sourceRow.IsMatrixSpikePercentRecoveryMaximumNull())
                    this.MatrixSpikePercentRecoveryMaximum = sourceRow.MatrixSpikePercentRecoveryMaximum;
                if (!sourceRow.IsMatrixSpikePercentRecoveryMinimumNull())
                    this.MatrixSpikePercentRecoveryMinimum = sourceRow.MatrixSpikePercentRecoveryMinimum;
                if (!sourceRow.IsMatrixTypeOverrideNull())
                    this.MatrixTypeOverride = sourceRow.MatrixTypeOverride;
                if (!sourceRow.IsMaximumAverageResponseFactorRSDNull())
                    this.MaximumAverageResponseFactorRSD = sourceRow.MaximumAverageResponseFactorRSD;
                if (!sourceRow.IsMaximumBlankConcentrationNull())
                    this.MaximumBlankConcentration = sourceRow.MaximumBlankConcentration;
                if (!sourceRow.IsMaximumBlankResponseNull())
                    this.MaximumBlankResponse = sourceRow.MaximumBlankResponse;
                if (!sourceRow.IsMaximumCCResponseFactorDeviationNull())
                    this.MaximumCCResponseFactorDeviation = sourceRow.MaximumCCResponseFactorDeviation;
                if (!sourceRow.IsMaximumNumberOfHitsNull())
                    this.MaximumNumberOfHits = sourceRow.MaximumNumberOfHits;
                if (!sourceRow.IsMaximumPercentResidualNull())
                    this.MaximumPercentResidual = sourceRow.MaximumPercentResidual;
                if (!sourceRow.IsMethodDetectionLimitNull())
                    this.MethodDetectionLimit = sourceRow.MethodDetectionLimit;
                if (!sourceRow.IsMinimumAssignedNoiseNull())
                    this.MinimumAssignedNoise = sourceRow.MinimumAssignedNoise;
                if (!sourceRow.IsMinimumAverageResponseFactorNull())
                    this.MinimumAverageResponseFactor = sourceRow.MinimumAverageResponseFactor;
                if (!sourceRow.IsMinimumCCRelativeResponseFactorNull())
                    this.MinimumCCRelativeResponseFactor = sourceRow.MinimumCCRelativeResponseFactor;
                if (!sourceRow.IsMinimumPercentPurityNull())
                    this.MinimumPercentPurity = sourceRow.MinimumPercentPurity;
                if (!sourceRow.IsMinimumSignalToNoiseRatioNull())
                    this.MinimumSignalToNoiseRatio = sourceRow.MinimumSignalToNoiseRatio;
                if (!sourceRow.IsMolecularFormulaNull())
                    this.MolecularFormula = sourceRow.MolecularFormula;
                if (!sourceRow.IsMultiplierNull())
                    this.Multiplier = sourceRow.Multiplier;
                if (!sourceRow.IsMZNull())
                    this.MZ = sourceRow.MZ;
                if (!sourceRow.IsMZAdditionalNull())
                    this.MZAdditional = sourceRow.MZAdditional;
                if (!sourceRow.IsMZExtractionWindowFilterLeftNull())
                    this.MZExtractionWindowFilterLeft = sourceRow.MZExtractionWindowFilterLeft;
                if (!sourceRow.IsMZExtractionWindowFilterRightNull())
                    this.MZExtractionWindowFilterRight = sourceRow.MZExtractionWindowFilterRight;
                if (!sourceRow.IsMZExtractionWindowUnitsNull())
                    this.MZExtractionWindowUnits = sourceRow.MZExtractionWindowUnits;
                if (!sourceRow.IsMZScanRangeHighNull())
                    this.MZScanRangeHigh = sourceRow.MZScanRangeHigh;
                if (!sourceRow.IsMZScanRangeLowNull())
                    this.MZScanRangeLow = sourceRow.MZScanRangeLow;
                if (!sourceRow.IsNeutralLossGainNull())
                    this.NeutralLossGain = sourceRow.NeutralLossGain;
                if (!sourceRow.IsNoiseAlgorithmTypeNull())
                    this.NoiseAlgorithmType = sourceRow.NoiseAlgorithmType;
                if (!sourceRow.IsNoiseOfRawSignalNull())
                    this.NoiseOfRawSignal = sourceRow.NoiseOfRawSignal;
                if (!sourceRow.IsNoiseReferenceNull())
                    this.NoiseReference = sourceRow.NoiseReference;
                if (!sourceRow.IsNoiseRegionsNull())
                    this.NoiseRegions = sourceRow.NoiseRegions;
                if (!sourceRow.IsNoiseStandardDeviationMultiplierNull())
                    this.NoiseStandardDeviationMultiplier = sourceRow.NoiseStandardDeviationMultiplier;
                if (!sourceRow.IsNonReferenceWindowOverrideNull())
                    this.NonReferenceWindowOverride = sourceRow.NonReferenceWindowOverride;
                if (!sourceRow.IsNonReferenceWindowPercentOrMinutesOverrideNull())
                    this.NonReferenceWindowPercentOrMinutesOverride = sourceRow.NonReferenceWindowPercentOrMinutesOverride;
                if (!sourceRow.IsNumberOfVerifiedIonsLimitNull())
                    this.NumberOfVerifiedIonsLimit = sourceRow.NumberOfVerifiedIonsLimit;
                if (!sourceRow.IsOutlierAlternativePeakNull())
                    this.OutlierAlternativePeak = sourceRow.OutlierAlternativePeak;
                if (!sourceRow.IsOutlierAverageResponseFactorNull())
                    this.OutlierAverageResponseFactor = sourceRow.OutlierAverageResponseFactor;
                if (!sourceRow.IsOutlierAverageResponseFactorRSDNull())
                    this.OutlierAverageResponseFactorRSD = sourceRow.OutlierAverageResponseFactorRSD;
                if (!sourceRow.IsOutlierBlankResponseOutsideLimitNull())
                    this.OutlierBlankResponseOutsideLimit = sourceRow.OutlierBlankResponseOutsideLimit;
                if (!sourceRow.IsOutlierCCAverageResponseFactorNull())
                    this.OutlierCCAverageResponseFactor = sourceRow.OutlierCCAverageResponseFactor;
                if (!sourceRow.IsOutlierCCRelativeResponseFactorNull())
                    this.OutlierCCRelativeResponseFactor = sourceRow.OutlierCCRelativeResponseFactor;
                if (!sourceRow.IsOutlierCurveFitRNull())
                    this.OutlierCurveFitR = sourceRow.OutlierCurveFitR;
                if (!sourceRow.IsOutlierCustomCalculationNull())
                    this.OutlierCustomCalculation = sourceRow.OutlierCustomCalculation;
                if (!sourceRow.IsOutlierMethodDetectionLimitNull())
                    this.OutlierMethodDetectionLimit = sourceRow.OutlierMethodDetectionLimit;
                if (!sourceRow.IsOutlierMinimumCurveFitR2Null())
                    this.OutlierMinimumCurveFitR2 = sourceRow.OutlierMinimumCurveFitR2;
                if (!sourceRow.IsOutlierPeakNotFoundNull())
                    this.OutlierPeakNotFound = sourceRow.OutlierPeakNotFound;
                if (!sourceRow.IsOutlierRelativeResponseFactorNull())
                    this.OutlierRelativeResponseFactor = sourceRow.OutlierRelativeResponseFactor;
                if (!sourceRow.IsOutlierRelativeStandardErrorNull())
                    this.OutlierRelativeStandardError = sourceRow.OutlierRelativeStandardError;
                if (!sourceRow.IsOutlierResponseCheckBelowLimitNull())
                    this.OutlierResponseCheckBelowLimit = sourceRow.OutlierResponseCheckBelowLimit;
                if (!sourceRow.IsOutlierResponseFactorNull())
                    this.OutlierResponseFactor = sourceRow.OutlierResponseFactor;
                if (!sourceRow.IsPeakFilterThresholdNull())
                    this.PeakFilterThreshold = sourceRow.PeakFilterThreshold;
                if (!sourceRow.IsPeakFilterThresholdValueNull())
                    this.PeakFilterThresholdValue = sourceRow.PeakFilterThresholdValue;
                if (!sourceRow.IsPeakSelectionCriterionNull())
                    this.PeakSelectionCriterion = sourceRow.PeakSelectionCriterion;
                if (!sourceRow.IsPlatesCalculationTypeNull())
                    this.PlatesCalculationType = sourceRow.PlatesCalculationType;
                if (!sourceRow.IsPlatesLimitNull())
                    this.PlatesLimit = sourceRow.PlatesLimit;
                if (!sourceRow.IsPrimaryHitPeakIDNull())
                    this.PrimaryHitPeakID = sourceRow.PrimaryHitPeakID;
                if (!sourceRow.IsQCLCSMaximumRecoveryANull())
                    this.QCLCSMaximumRecoveryA = sourceRow.QCLCSMaximumRecoveryA;
                if (!sourceRow.IsQCLCSMaximumRecoveryBNull())
                    this.QCLCSMaximumRecoveryB = sourceRow.QCLCSMaximumRecoveryB;
                if (!sourceRow.IsQCLCSMinimumRecoveryANull())
                    this.QCLCSMinimumRecoveryA = sourceRow.QCLCSMinimumRecoveryA;
                if (!sourceRow.IsQCLCSMinimumRecoveryBNull())
                    this.QCLCSMinimumRecoveryB = sourceRow.QCLCSMinimumRecoveryB;
                if (!sourceRow.IsQCMaximumDeviationNull())
                    this.QCMaximumDeviation = sourceRow.QCMaximumDeviation;
                if (!sourceRow.IsQCMaximumPercentRSDNull())
                    this.QCMaximumPercentRSD = sourceRow.QCMaximumPercentRSD;
                if (!sourceRow.IsQualifierRatioMethodNull())
                    this.QualifierRatioMethod = sourceRow.QualifierRatioMethod;
                if (!sourceRow.IsQuantitateByHeightNull())
                    this.QuantitateByHeight = sourceRow.QuantitateByHeight;
                if (!sourceRow.IsQuantitationMessageNull())
                    this.QuantitationMessage = sourceRow.QuantitationMessage;
                if (!sourceRow.IsQValueMinimumNull())
                    this.QValueMinimum = sourceRow.QValueMinimum;
                if (!sourceRow.IsReferenceMSPathNameNull())
                    this.ReferenceMSPathName = sourceRow.ReferenceMSPathName;
                if (!sourceRow.IsReferenceWindowOverrideNull())
                    this.ReferenceWindowOverride = sourceRow.ReferenceWindowOverride;
                if (!sourceRow.IsReferenceWindowPercentOrMinutesOverrideNull())
                    this.ReferenceWindowPercentOrMinutesOverride = sourceRow.ReferenceWindowPercentOrMinutesOverride;
                if (!sourceRow.IsRelativeISTDMultiplierNull())
                    this.RelativeISTDMultiplier = sourceRow.RelativeISTDMultiplier;
                if (!sourceRow.IsRelativeResponseFactorMaximumPercentDeviationNull())
                    this.RelativeResponseFactorMaximumPercentDeviation = sourceRow.RelativeResponseFactorMaximumPercentDeviation;
                if (!sourceRow.IsRelativeRetentionTimeMaximumPercentDeviationNull())
                    this.RelativeRetentionTimeMaximumPercentDeviation = sourceRow.RelativeRetentionTimeMaximumPercentDeviation;
                if (!sourceRow.IsRelativeStandardErrorNull())
                    this.RelativeStandardError = sourceRow.RelativeStandardError;
                if (!sourceRow.IsRelativeStandardErrorMaximumNull())
                    this.RelativeStandardErrorMaximum = sourceRow.RelativeStandardErrorMaximum;
                if (!sourceRow.IsResolutionCalculationTypeNull())
                    this.ResolutionCalculationType = sourceRow.ResolutionCalculationType;
                if (!sourceRow.IsResolutionLimitNull())
                    this.ResolutionLimit = sourceRow.ResolutionLimit;
                if (!sourceRow.IsResponseCheckMinimumNull())
                    this.ResponseCheckMinimum = sourceRow.ResponseCheckMinimum;
                if (!sourceRow.IsResponseFactorMaximumPercentDeviationNull())
                    this.ResponseFactorMaximumPercentDeviation = sourceRow.ResponseFactorMaximumPercentDeviation;
                if (!sourceRow.IsRetentionIndexNull())
                    this.RetentionIndex = sourceRow.RetentionIndex;
                if (!sourceRow.IsRetentionTimeNull())
                    this.RetentionTime = sourceRow.RetentionTime;
                if (!sourceRow.IsRetentionTimeDeltaUnitsNull())
                    this.RetentionTimeDeltaUnits = sourceRow.RetentionTimeDeltaUnits;
                if (!sourceRow.IsRetentionTimeWindowNull())
                    this.RetentionTimeWindow = sourceRow.RetentionTimeWindow;
                if (!sourceRow.IsRetentionTimeWindowCCNull())
                    this.RetentionTimeWindowCC = sourceRow.RetentionTimeWindowCC;
                if (!sourceRow.IsRetentionTimeWindowUnitsNull())
                    this.RetentionTimeWindowUnits = sourceRow.RetentionTimeWindowUnits;
                if (!sourceRow.IsRightRetentionTimeDeltaNull())
                    this.RightRetentionTimeDelta = sourceRow.RightRetentionTimeDelta;
                if (!sourceRow.IsRxUnlabeledIsotopicDilutionNull())
                    this.RxUnlabeledIsotopicDilution = sourceRow.RxUnlabeledIsotopicDilution;
                if (!sourceRow.IsRyLabeledIsotopicDilutionNull())
                    this.RyLabeledIsotopicDilution = sourceRow.RyLabeledIsotopicDilution;
                if (!sourceRow.IsSampleAmountLimitHighNull())
                    this.SampleAmountLimitHigh = sourceRow.SampleAmountLimitHigh;
                if (!sourceRow.IsSampleAmountLimitLowNull())
                    this.SampleAmountLimitLow = sourceRow.SampleAmountLimitLow;
                if (!sourceRow.IsSampleMaximumPercentRSDNull())
                    this.SampleMaximumPercentRSD = sourceRow.SampleMaximumPercentRSD;
                if (!sourceRow.IsScanTypeNull())
                    this.ScanType = sourceRow.ScanType;
                if (!sourceRow.IsSelectedMZNull())
                    this.SelectedMZ = sourceRow.SelectedMZ;
                if (!sourceRow.IsSignalInstanceNull())
                    this.SignalInstance = sourceRow.SignalInstance;
                if (!sourceRow.IsSignalNameNull())
                    this.SignalName = sourceRow.SignalName;
                if (!sourceRow.IsSignalRetentionTimeOffsetNull())
                    this.SignalRetentionTimeOffset = sourceRow.SignalRetentionTimeOffset;
                if (!sourceRow.IsSignalToNoiseMultiplierNull())
                    this.SignalToNoiseMultiplier = sourceRow.SignalToNoiseMultiplier;
                if (!sourceRow.IsSignalTypeNull())
                    this.SignalType = sourceRow.SignalType;
                if (!sourceRow.IsSmoothingNull())
                    this.Smoothing = sourceRow.Smoothing;
                if (!sourceRow.IsSmoothingFunctionWidthNull())
                    this.SmoothingFunctionWidth = sourceRow.SmoothingFunctionWidth;
                if (!sourceRow.IsSmoothingGaussianWidthNull())
                    this.SmoothingGaussianWidth = sourceRow.SmoothingGaussianWidth;
                if (!sourceRow.IsSpeciesNull())
                    this.Species = sourceRow.Species;
                if (!sourceRow.IsSpectrumBaselineThresholdNull())
                    this.SpectrumBaselineThreshold = sourceRow.SpectrumBaselineThreshold;
                if (!sourceRow.IsSpectrumExtractionOverrideNull())
                    this.SpectrumExtractionOverride = sourceRow.SpectrumExtractionOverride;
                if (!sourceRow.IsSpectrumExtractionOverrideCollisionEnergyNull())
                    this.SpectrumExtractionOverrideCollisionEnergy = sourceRow.SpectrumExtractionOverrideCollisionEnergy;
                if (!sourceRow.IsSpectrumScanInclusionNull())
                    this.SpectrumScanInclusion = sourceRow.SpectrumScanInclusion;
                if (!sourceRow.IsSpectrumPeakHeightPercentThresholdNull())
                    this.SpectrumPeakHeightPercentThreshold = sourceRow.SpectrumPeakHeightPercentThreshold;
                if (!sourceRow.IsSpectrumPercentSaturationThresholdNull())
                    this.SpectrumPercentSaturationThreshold = sourceRow.SpectrumPercentSaturationThreshold;
                if (!sourceRow.IsSpectrumQuantifierQualifierOnlyNull())
                    this.SpectrumQuantifierQualifierOnly = sourceRow.SpectrumQuantifierQualifierOnly;
                if (!sourceRow.IsSublistNull())
                    this.Sublist = sourceRow.Sublist;
                if (!sourceRow.IsSurrogateConcentrationNull())
                    this.SurrogateConcentration = sourceRow.SurrogateConcentration;
                if (!sourceRow.IsSurrogateConcentrationLimitHighNull())
                    this.SurrogateConcentrationLimitHigh = sourceRow.SurrogateConcentrationLimitHigh;
                if (!sourceRow.IsSurrogateConcentrationLimitLowNull())
                    this.SurrogateConcentrationLimitLow = sourceRow.SurrogateConcentrationLimitLow;
                if (!sourceRow.IsSurrogatePercentRecoveryMaximumNull())
                    this.SurrogatePercentRecoveryMaximum = sourceRow.SurrogatePercentRecoveryMaximum;
                if (!sourceRow.IsSurrogatePercentRecoveryMinimumNull())
                    this.SurrogatePercentRecoveryMinimum = sourceRow.SurrogatePercentRecoveryMinimum;
                if (!sourceRow.IsSymmetryCalculationTypeNull())
                    this.SymmetryCalculationType = sourceRow.SymmetryCalculationType;
                if (!sourceRow.IsSymmetryLimitHighNull())
                    this.SymmetryLimitHigh = sourceRow.SymmetryLimitHigh;
                if (!sourceRow.IsSymmetryLimitLowNull())
                    this.SymmetryLimitLow = sourceRow.SymmetryLimitLow;
                if (!sourceRow.IsTargetCompoundIDStatusNull())
                    this.TargetCompoundIDStatus = sourceRow.TargetCompoundIDStatus;
                if (!sourceRow.IsThresholdNumberOfPeaksNull())
                    this.ThresholdNumberOfPeaks = sourceRow.ThresholdNumberOfPeaks;
                if (!sourceRow.IsTimeReferenceFlagNull())
                    this.TimeReferenceFlag = sourceRow.TimeReferenceFlag;
                if (!sourceRow.IsTimeSegmentNull())
                    this.TimeSegment = sourceRow.TimeSegment;
                if (!sourceRow.IsTransitionNull())
                    this.Transition = sourceRow.Transition;
                if (!sourceRow.IsTriggeredTransitionsNull())
                    this.TriggeredTransitions = sourceRow.TriggeredTransitions;
                if (!sourceRow.IsUncertaintyRelativeOrAbsoluteNull())
                    this.UncertaintyRelativeOrAbsolute = sourceRow.UncertaintyRelativeOrAbsolute;
                if (!sourceRow.IsUserAnnotationNull())
                    this.UserAnnotation = sourceRow.UserAnnotation;
                if (!sourceRow.IsUserCustomCalculationNull())
                    this.UserCustomCalculation = sourceRow.UserCustomCalculation;
                if (!sourceRow.IsUserCustomCalculationLimitHighNull())
                    this.UserCustomCalculationLimitHigh = sourceRow.UserCustomCalculationLimitHigh;
                if (!sourceRow.IsUserCustomCalculationLimitLowNull())
                    this.UserCustomCalculationLimitLow = sourceRow.UserCustomCalculationLimitLow;
                if (!sourceRow.IsUserDefinedNull())
                    this.UserDefined = sourceRow.UserDefined;
                if (!sourceRow.IsUserDefined1Null())
                    this.UserDefined1 = sourceRow.UserDefined1;
                if (!sourceRow.IsUserDefined2Null())
                    this.UserDefined2 = sourceRow.UserDefined2;
                if (!sourceRow.IsUserDefined3Null())
                    this.UserDefined3 = sourceRow.UserDefined3;
                if (!sourceRow.IsUserDefined4Null())
                    this.UserDefined4 = sourceRow.UserDefined4;
                if (!sourceRow.IsUserDefined5Null())
                    this.UserDefined5 = sourceRow.UserDefined5;
                if (!sourceRow.IsUserDefined6Null())
                    this.UserDefined6 = sourceRow.UserDefined6;
                if (!sourceRow.IsUserDefined7Null())
                    this.UserDefined7 = sourceRow.UserDefined7;
                if (!sourceRow.IsUserDefined8Null())
                    this.UserDefined8 = sourceRow.UserDefined8;
                if (!sourceRow.IsUserDefined9Null())
                    this.UserDefined9 = sourceRow.UserDefined9;
                if (!sourceRow.IsUserDefinedTargetCompoundIDNull())
                    this.UserDefinedTargetCompoundID = sourceRow.UserDefinedTargetCompoundID;
                if (!sourceRow.IsVerifiedIonTypeNull())
                    this.VerifiedIonType = sourceRow.VerifiedIonType;
                if (!sourceRow.IsWavelengthExtractionRangeHighNull())
                    this.WavelengthExtractionRangeHigh = sourceRow.WavelengthExtractionRangeHigh;
                if (!sourceRow.IsWavelengthExtractionRangeLowNull())
                    this.WavelengthExtractionRangeLow = sourceRow.WavelengthExtractionRangeLow;
                if (!sourceRow.IsWavelengthReferenceRangeHighNull())
                    this.WavelengthReferenceRangeHigh = sourceRow.WavelengthReferenceRangeHigh;
                if (!sourceRow.IsWavelengthReferenceRangeLowNull())
                    this.WavelengthReferenceRangeLow = sourceRow.WavelengthReferenceRangeLow;
            }
        }
    }
}

#pragma warning restore 1591
