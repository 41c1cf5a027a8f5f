/*
 * Copies the values stored in an OptimizedQuantDataSet.PeakRow into a QuantitationDataSet.PeakRow,
 * one field at a time. Each private field is paired with a boolean _HasValue flag, and CopyTo
 * writes the matching destination property only when that flag is set. The flag, not the field's
 * content, decides what is transferred, so a set flag on a zero or default value still copies it.
 * Destination properties whose source flag is clear are not written and keep whatever they held
 * before the call. The method only reads this row's private fields and only assigns properties on
 * destRow; it returns nothing.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class OptimizedQuantDataSet : IQuantDataSet
    {
        /// <summary>
        /// OptimizedQuantDataSet.PeakRow class.
        /// </summary> 
        public partial class PeakRow : IPeakRow
        {
            /// <summary>
            /// Transfers every field whose presence flag is set into destRow, in a fixed order: the
            /// four ID fields first, then the measured, computed and outlier fields. This is a
            /// partial copy, not a reset. For example, if this row has _area set and _height not
            /// set, and destRow already has Height from an earlier load, destRow.Height stays as it
            /// was while destRow.Area is overwritten. To get a destination that mirrors only this
            /// row, pass a row whose properties have not been filled yet.
            /// </summary>
            public void CopyTo(QuantitationDataSet.PeakRow destRow)
            { 
                // Every block in this method has the same shape: test the field's own _HasValue
                // flag, and only then assign the field to the property of the same name. When
                // adding a field, pair a new field with a new flag and add a block here. Otherwise
                // the new value is never copied, even when the source row holds it.
                if (_batchID_HasValue)
                {
                    // If destRow is null, the first assignment whose flag is set throws a
                    // NullReferenceException. If no flag is set at all, no property is touched, so
                    // the call returns without error.
                    destRow.BatchID = _batchID;
                }
            
                // SampleID is tested separately from BatchID. A row can have BatchID set and
                // SampleID unset, in which case destRow keeps its previous SampleID alongside the
                // new BatchID.
                if (_sampleID_HasValue)
                {
                    destRow.SampleID = _sampleID;
                }
            
                // As with the other IDs, an unset CompoundID leaves the destination's value alone
                // instead of clearing it. Copying onto a row that already belongs to another
                // compound can therefore mix identifiers.
                if (_compoundID_HasValue)
                {
                    destRow.CompoundID = _compoundID;
                }
            
                // PeakID is the last of the four ID fields copied before any measured value. If
                // one of these ID setters throws, none of the later fields are written.
                if (_peakID_HasValue)
                {
                    destRow.PeakID = _peakID;
                }
            
                // From here on the blocks run through the remaining fields in sequence.
                // Assignments happen one by one with no rollback, so an exception from any setter
                // leaves destRow holding the fields assigned before it and none of those after.
                if (_accuracy_HasValue)
                {
                    destRow.Accuracy = _accuracy;
                }
            
                if (_alternativePeakRTDiff_HasValue)
                {
                    destRow.AlternativePeakRTDiff = _alternativePeakRTDiff;
                }
            
                if (_alternativeTargetHit_HasValue)
                {
                    destRow.AlternativeTargetHit = _alternativeTargetHit;
                }
            
                // Because the test reads the flag and not the value, an area of 0 with
                // _area_HasValue set is copied as 0. An area of 1500 with the flag clear is not
                // copied at all.
                if (_area_HasValue)
                {
                    destRow.Area = _area;
                }
            
                if (_areaCorrectionResponse_HasValue)
                {
                    destRow.AreaCorrectionResponse = _areaCorrectionResponse;
                }
            
                // The baseline values are copied independently of each other. Setting
                // BaselineStart without BaselineEnd leaves destRow with a start from this row and
                // an end from whatever it held before.
                if (_baselineDraw_HasValue)
                {
                    destRow.BaselineDraw = _baselineDraw;
                }
            
                if (_baselineEnd_HasValue)
                {
                    destRow.BaselineEnd = _baselineEnd;
                }
            
                if (_baselineEndOriginal_HasValue)
                {
                    // Each Original field has its own flag, separate from its working counterpart.
                    // So BaselineEnd can be copied while BaselineEndOriginal is skipped, or the
                    // reverse, depending only on the two flags.
                    destRow.BaselineEndOriginal = _baselineEndOriginal;
                }
            
                if (_baselineStandardDeviation_HasValue)
                {
                    destRow.BaselineStandardDeviation = _baselineStandardDeviation;
                }
            
                if (_baselineStart_HasValue)
                {
                    destRow.BaselineStart = _baselineStart;
                }
            
                if (_baselineStartOriginal_HasValue)
                {
                    destRow.BaselineStartOriginal = _baselineStartOriginal;
                }
            
                // None of the concentration fields below are derived from each other here. Each
                // one is copied as stored, so the relationship between calculated, estimated and
                // final values depends on how this row was filled.
                if (_calculatedConcentration_HasValue)
                {
                    destRow.CalculatedConcentration = _calculatedConcentration;
                }
            
                if (_capacityFactor_HasValue)
                {
                    destRow.CapacityFactor = _capacityFactor;
                }
            
                if (_cCISTDResponseRatio_HasValue)
                {
                    destRow.CCISTDResponseRatio = _cCISTDResponseRatio;
                }
            
                if (_cCResponseRatio_HasValue)
                {
                    destRow.CCResponseRatio = _cCResponseRatio;
                }
            
                if (_estimatedConcentration_HasValue)
                {
                    destRow.EstimatedConcentration = _estimatedConcentration;
                }
            
                if (_finalConcentration_HasValue)
                {
                    destRow.FinalConcentration = _finalConcentration;
                }
            
                if (_fullWidthHalfMaximum_HasValue)
                {
                    destRow.FullWidthHalfMaximum = _fullWidthHalfMaximum;
                }
            
                if (_groupNumber_HasValue)
                {
                    destRow.GroupNumber = _groupNumber;
                }
            
                if (_height_HasValue)
                {
                    destRow.Height = _height;
                }
            
                if (_integrationEndTime_HasValue)
                {
                    destRow.IntegrationEndTime = _integrationEndTime;
                }
            
                if (_integrationEndTimeOriginal_HasValue)
                {
                    destRow.IntegrationEndTimeOriginal = _integrationEndTimeOriginal;
                }
            
                // The quality flags value is assigned as a single property. This method does no
                // merging with destRow's existing flags, so a set source value replaces the
                // destination value whole.
                if (_integrationMetricQualityFlags_HasValue)
                {
                    destRow.IntegrationMetricQualityFlags = _integrationMetricQualityFlags;
                }
            
                if (_integrationQualityMetric_HasValue)
                {
                    destRow.IntegrationQualityMetric = _integrationQualityMetric;
                }
            
                if (_integrationStartTime_HasValue)
                {
                    // The start and end integration times are copied without any ordering check.
                    // If this row holds a start later than its end, destRow receives the same pair
                    // unchanged.
                    destRow.IntegrationStartTime = _integrationStartTime;
                }
            
                if (_integrationStartTimeOriginal_HasValue)
                {
                    destRow.IntegrationStartTimeOriginal = _integrationStartTimeOriginal;
                }
            
                if (_ionSpecies_HasValue)
                {
                    destRow.IonSpecies = _ionSpecies;
                }
            
                if (_iSTDConcentrationRatio_HasValue)
                {
                    destRow.ISTDConcentrationRatio = _iSTDConcentrationRatio;
                }
            
                if (_iSTDResponsePercentDeviation_HasValue)
                {
                    destRow.ISTDResponsePercentDeviation = _iSTDResponsePercentDeviation;
                }
            
                if (_iSTDResponseRatio_HasValue)
                {
                    destRow.ISTDResponseRatio = _iSTDResponseRatio;
                }
            
                if (_manuallyIntegrated_HasValue)
                {
                    destRow.ManuallyIntegrated = _manuallyIntegrated;
                }
            
                if (_massAbundanceScore_HasValue)
                {
                    destRow.MassAbundanceScore = _massAbundanceScore;
                }
            
                if (_massAccuracy_HasValue)
                {
                    destRow.MassAccuracy = _massAccuracy;
                }
            
                if (_massAccuracyScore_HasValue)
                {
                    destRow.MassAccuracyScore = _massAccuracyScore;
                }
            
                if (_massMatchScore_HasValue)
                {
                    destRow.MassMatchScore = _massMatchScore;
                }
            
                if (_massSpacingScore_HasValue)
                {
                    destRow.MassSpacingScore = _massSpacingScore;
                }
            
                if (_matrixSpikePercentDeviation_HasValue)
                {
                    destRow.MatrixSpikePercentDeviation = _matrixSpikePercentDeviation;
                }
            
                if (_matrixSpikePercentRecovery_HasValue)
                {
                    destRow.MatrixSpikePercentRecovery = _matrixSpikePercentRecovery;
                }
            
                // MZ follows the same flag rule as the other numeric fields. Nothing here checks
                // range or sign, so whatever value was stored, including 0, passes through when
                // its flag is set.
                if (_mZ_HasValue)
                {
                    destRow.MZ = _mZ;
                }
            
                if (_noise_HasValue)
                {
                    destRow.Noise = _noise;
                }
            
                if (_noiseRegions_HasValue)
                {
                    destRow.NoiseRegions = _noiseRegions;
                }
            
                if (_numberOfVerifiedIons_HasValue)
                {
                    destRow.NumberOfVerifiedIons = _numberOfVerifiedIons;
                }
            
                // The Outlier fields that follow each have their own flag and are copied one by
                // one. This method never computes any outlier state from the measured values. For
                // example, an OutlierRetentionTime copied here stays whatever it was on this row,
                // even if RetentionTime is also copied and differs.
                if (_outlierAccuracy_HasValue)
                {
                    destRow.OutlierAccuracy = _outlierAccuracy;
                }
            
                if (_outlierBelowLimitOfDetection_HasValue)
                {
                    destRow.OutlierBelowLimitOfDetection = _outlierBelowLimitOfDetection;
                }
            
                if (_outlierBelowLimitOfQuantitation_HasValue)
                {
                    destRow.OutlierBelowLimitOfQuantitation = _outlierBelowLimitOfQuantitation;
                }
            
                if (_outlierBlankConcentrationOutsideLimit_HasValue)
                {
                    destRow.OutlierBlankConcentrationOutsideLimit = _outlierBlankConcentrationOutsideLimit;
                }
            
                if (_outlierCapacityFactor_HasValue)
                {
                    destRow.OutlierCapacityFactor = _outlierCapacityFactor;
                }
            
                if (_outlierCCISTDResponseRatio_HasValue)
                {
                    destRow.OutlierCCISTDResponseRatio = _outlierCCISTDResponseRatio;
                }
            
                if (_outlierCCResponseRatio_HasValue)
                {
                    destRow.OutlierCCResponseRatio = _outlierCCResponseRatio;
                }
            
                if (_outlierCCRetentionTime_HasValue)
                {
                    destRow.OutlierCCRetentionTime = _outlierCCRetentionTime;
                }
            
                if (_outlierFullWidthHalfMaximum_HasValue)
                {
                    destRow.OutlierFullWidthHalfMaximum = _outlierFullWidthHalfMaximum;
                }
            
                if (_outlierIntegrationQualityMetric_HasValue)
                {
                    destRow.OutlierIntegrationQualityMetric = _outlierIntegrationQualityMetric;
                }
            
                if (_outlierISTDResponse_HasValue)
                {
                    destRow.OutlierISTDResponse = _outlierISTDResponse;
                }
            
                if (_outlierISTDResponsePercentDeviation_HasValue)
                {
                    destRow.OutlierISTDResponsePercentDeviation = _outlierISTDResponsePercentDeviation;
                }
            
                if (_outlierLibraryMatchScore_HasValue)
                {
                    destRow.OutlierLibraryMatchScore = _outlierLibraryMatchScore;
                }
            
                if (_outlierMassAccuracy_HasValue)
                {
                    destRow.OutlierMassAccuracy = _outlierMassAccuracy;
                }
            
                if (_outlierMassMatchScore_HasValue)
                {
                    destRow.OutlierMassMatchScore = _outlierMassMatchScore;
                }
            
                if (_outlierMatrixSpikeGroupRecovery_HasValue)
                {
                    destRow.OutlierMatrixSpikeGroupRecovery = _outlierMatrixSpikeGroupRecovery;
                }
            
                if (_outlierMatrixSpikeOutOfLimits_HasValue)
                {
                    destRow.OutlierMatrixSpikeOutOfLimits = _outlierMatrixSpikeOutOfLimits;
                }
            
                if (_outlierMatrixSpikeOutsidePercentDeviation_HasValue)
                {
                    destRow.OutlierMatrixSpikeOutsidePercentDeviation = _outlierMatrixSpikeOutsidePercentDeviation;
                }
            
                if (_outlierMatrixSpikePercentRecovery_HasValue)
                {
                    destRow.OutlierMatrixSpikePercentRecovery = _outlierMatrixSpikePercentRecovery;
                }
            
                if (_outlierNumberOfVerifiedIons_HasValue)
                {
                    destRow.OutlierNumberOfVerifiedIons = _outlierNumberOfVerifiedIons;
                }
            
                if (_outlierOutOfCalibrationRange_HasValue)
                {
                    destRow.OutlierOutOfCalibrationRange = _outlierOutOfCalibrationRange;
                }
            
                if (_outlierPlates_HasValue)
                {
                    destRow.OutlierPlates = _outlierPlates;
                }
            
                if (_outlierPurity_HasValue)
                {
                    destRow.OutlierPurity = _outlierPurity;
                }
            
                if (_outlierQCLCSRecoveryOutOfLimits_HasValue)
                {
                    destRow.OutlierQCLCSRecoveryOutOfLimits = _outlierQCLCSRecoveryOutOfLimits;
                }
            
                if (_outlierQCOutOfLimits_HasValue)
                {
                    destRow.OutlierQCOutOfLimits = _outlierQCOutOfLimits;
                }
            
                if (_outlierQCOutsideRSD_HasValue)
                {
                    destRow.OutlierQCOutsideRSD = _outlierQCOutsideRSD;
                }
            
                // OutlierQValue is independent of QValueComputed and QValueSort further down. Any
                // of the three may be copied without the others.
                if (_outlierQValue_HasValue)
                {
                    destRow.OutlierQValue = _outlierQValue;
                }
            
                if (_outlierRelativeRetentionTime_HasValue)
                {
                    destRow.OutlierRelativeRetentionTime = _outlierRelativeRetentionTime;
                }
            
                if (_outlierResolutionFront_HasValue)
                {
                    destRow.OutlierResolutionFront = _outlierResolutionFront;
                }
            
                if (_outlierResolutionRear_HasValue)
                {
                    destRow.OutlierResolutionRear = _outlierResolutionRear;
                }
            
                if (_outlierRetentionTime_HasValue)
                {
                    destRow.OutlierRetentionTime = _outlierRetentionTime;
                }
            
                if (_outlierSampleAmountOutOfLimits_HasValue)
                {
                    destRow.OutlierSampleAmountOutOfLimits = _outlierSampleAmountOutOfLimits;
                }
            
                if (_outlierSampleOutsideRSD_HasValue)
                {
                    destRow.OutlierSampleOutsideRSD = _outlierSampleOutsideRSD;
                }
            
                if (_outlierSaturationRecovery_HasValue)
                {
                    destRow.OutlierSaturationRecovery = _outlierSaturationRecovery;
                }
            
                if (_outlierSignalToNoiseRatioBelowLimit_HasValue)
                {
                    destRow.OutlierSignalToNoiseRatioBelowLimit = _outlierSignalToNoiseRatioBelowLimit;
                }
            
                if (_outlierSurrogateOutOfLimits_HasValue)
                {
                    destRow.OutlierSurrogateOutOfLimits = _outlierSurrogateOutOfLimits;
                }
            
                if (_outlierSurrogatePercentRecovery_HasValue)
                {
                    destRow.OutlierSurrogatePercentRecovery = _outlierSurrogatePercentRecovery;
                }
            
                if (_outlierSymmetry_HasValue)
                {
                    destRow.OutlierSymmetry = _outlierSymmetry;
                }
            
                if (_plates_HasValue)
                {
                    destRow.Plates = _plates;
                }
            
                if (_promoteHit_HasValue)
                {
                    destRow.PromoteHit = _promoteHit;
                }
            
                if (_purity_HasValue)
                {
                    destRow.Purity = _purity;
                }
            
                // QValueComputed and QValueSort are tested and copied separately, with no check
                // here that one agrees with the other.
                if (_qValueComputed_HasValue)
                {
                    destRow.QValueComputed = _qValueComputed;
                }
            
                if (_qValueSort_HasValue)
                {
                    destRow.QValueSort = _qValueSort;
                }
            
                if (_referenceLibraryMatchScore_HasValue)
                {
                    destRow.ReferenceLibraryMatchScore = _referenceLibraryMatchScore;
                }
            
                if (_relativeRetentionTime_HasValue)
                {
                    destRow.RelativeRetentionTime = _relativeRetentionTime;
                }
            
                if (_resolutionFront_HasValue)
                {
                    destRow.ResolutionFront = _resolutionFront;
                }
            
                if (_resolutionRear_HasValue)
                {
                    destRow.ResolutionRear = _resolutionRear;
                }
            
                if (_responseRatio_HasValue)
                {
                    destRow.ResponseRatio = _responseRatio;
                }
            
                if (_retentionIndex_HasValue)
                {
                    destRow.RetentionIndex = _retentionIndex;
                }
            
                // RetentionTime, RetentionTimeDifference, RetentionTimeDifferenceKey and
                // RetentionTimeOriginal are four separate fields with four separate flags. Copying
                // one never implies copying the others.
                if (_retentionTime_HasValue)
                {
                    destRow.RetentionTime = _retentionTime;
                }
            
                if (_retentionTimeDifference_HasValue)
                {
                    destRow.RetentionTimeDifference = _retentionTimeDifference;
                }
            
                // RetentionTimeDifferenceKey is assigned as stored. This method does not recompute
                // it from RetentionTimeDifference or any other field.
                if (_retentionTimeDifferenceKey_HasValue)
                {
                    destRow.RetentionTimeDifferenceKey = _retentionTimeDifferenceKey;
                }
            
                if (_retentionTimeOriginal_HasValue)
                {
                    destRow.RetentionTimeOriginal = _retentionTimeOriginal;
                }
            
                if (_sampleRSD_HasValue)
                {
                    destRow.SampleRSD = _sampleRSD;
                }
            
                if (_saturationRecoveryRatio_HasValue)
                {
                    destRow.SaturationRecoveryRatio = _saturationRecoveryRatio;
                }
            
                if (_selectedGroupRetentionTime_HasValue)
                {
                    destRow.SelectedGroupRetentionTime = _selectedGroupRetentionTime;
                }
            
                if (_selectedTargetRetentionTime_HasValue)
                {
                    destRow.SelectedTargetRetentionTime = _selectedTargetRetentionTime;
                }
            
                if (_signalToNoiseRatio_HasValue)
                {
                    destRow.SignalToNoiseRatio = _signalToNoiseRatio;
                }
            
                if (_surrogatePercentRecovery_HasValue)
                {
                    destRow.SurrogatePercentRecovery = _surrogatePercentRecovery;
                }
            
                if (_symmetry_HasValue)
                {
                    destRow.Symmetry = _symmetry;
                }
            
                if (_targetResponse_HasValue)
                {
                    destRow.TargetResponse = _targetResponse;
                }
            
                // TargetResponseOriginal is skipped or copied on its own flag. A row with only
                // TargetResponse set leaves the destination's original response untouched.
                if (_targetResponseOriginal_HasValue)
                {
                    destRow.TargetResponseOriginal = _targetResponseOriginal;
                }
            
                // UserCustomCalculation and the four numbered variants after it are five unrelated
                // slots as far as this method goes. Each is copied only when its own flag is set.
                if (_userCustomCalculation_HasValue)
                {
                    destRow.UserCustomCalculation = _userCustomCalculation;
                }
            
                if (_userCustomCalculation1_HasValue)
                {
                    destRow.UserCustomCalculation1 = _userCustomCalculation1;
                }
            
                if (_userCustomCalculation2_HasValue)
                {
                    destRow.UserCustomCalculation2 = _userCustomCalculation2;
                }
            
                if (_userCustomCalculation3_HasValue)
                {
                    destRow.UserCustomCalculation3 = _userCustomCalculation3;
                }
            
                if (_userCustomCalculation4_HasValue)
                {
                    destRow.UserCustomCalculation4 = _userCustomCalculation4;
                }
            
                // Width is the last field copied. Once its block runs, or is skipped, the method
                // returns without touching any of the flags, so this row's state is the same
                // before and after the call.
                if (_width_HasValue)
                {
                    destRow.Width = _width;
                }
            }
        }
    }
}
