/*
 * Serializes one quantitation peak row to a binary stream, and rebuilds such rows from streams
 * written under a range of schema versions. Write emits every column in one fixed order and
 * replaces a null column with a marker value: double.MinValue for doubles, Int32.MinValue or
 * Int16.MinValue for integers, an empty string for text, and 255 for the manually-integrated flag.
 * Read picks one of three readers by schema version. Each reader consumes fields in the exact
 * order its layout was written and turns a marker back into an unset column, so one skipped or
 * reordered field misaligns every field after it. Write stores no version number, so the version
 * Read needs has to come from outside the record.
 */
using System;
using System.IO;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Holds only static methods and no fields. Calls share nothing except the stream and data set
    /// passed into them.
    /// </summary>
    public class PeakRecord
    {

        /// <summary>
        /// Writes the row's columns in the sequence that Read_0x10009 uses when every one of its
        /// version tests passes, which is schema 0x10047 or later. Data written here must therefore
        /// be read back with such a version. The method returns the number of bytes written, taken
        /// as the difference in stream position before and after. For example, a stream at position
        /// 100 before the call and 1,340 after gives 1,240. The base stream must report Position,
        /// so a stream that cannot seek throws here.
        /// </summary>
        public static int Write(QuantitationDataSet.PeakRow row, BinaryWriter bw)
        {
            // Start position of this record. The return statement subtracts it from the end
            // position.
            long offset = bw.BaseStream.Position;
            // The four ID columns are written with no null check, unlike every later column. The
            // readers take each of them back as an Int16 and treat Int16.MinValue as absent.
            bw.Write(row.BatchID);
            bw.Write(row.SampleID);
            bw.Write(row.CompoundID);
            bw.Write(row.PeakID);
            // A null double is written as double.MinValue, and the readers treat that same value
            // as absent. A stored real value equal to double.MinValue therefore comes back as an
            // unset column. Every double costs 8 bytes, null or not.
            bw.Write(row.IsAccuracyNull() ? double.MinValue : row.Accuracy);
            bw.Write(row.IsAlternativePeakRTDiffNull() ? double.MinValue : row.AlternativePeakRTDiff);
            // A null string is written as the empty string, which BinaryWriter stores as a single
            // zero length byte. A non-null empty string is written the same way, so it also reads
            // back as unset.
            bw.Write(row.IsAlternativeTargetHitNull() ? "" : row.AlternativeTargetHit);
            bw.Write(row.IsAreaNull() ? double.MinValue : row.Area);
            bw.Write(row.IsAreaCorrectionResponseNull() ? double.MinValue : row.AreaCorrectionResponse);
            bw.Write(row.IsBaselineDrawNull() ? "" : row.BaselineDraw);
            bw.Write(row.IsBaselineEndNull() ? double.MinValue : row.BaselineEnd);
            bw.Write(row.IsBaselineEndOriginalNull() ? double.MinValue : row.BaselineEndOriginal);
            bw.Write(row.IsBaselineStandardDeviationNull() ? double.MinValue : row.BaselineStandardDeviation);
            bw.Write(row.IsBaselineStartNull() ? double.MinValue : row.BaselineStart);
            bw.Write(row.IsBaselineStartOriginalNull() ? double.MinValue : row.BaselineStartOriginal);
            // Within each layout, the readers expect the numeric and text columns in exactly this
            // interleaving. Moving any write shifts every later byte for the reader.
            bw.Write(row.IsCalculatedConcentrationNull() ? double.MinValue : row.CalculatedConcentration);
            bw.Write(row.IsCapacityFactorNull() ? double.MinValue : row.CapacityFactor);
            bw.Write(row.IsCCISTDResponseRatioNull() ? double.MinValue : row.CCISTDResponseRatio);
            bw.Write(row.IsCCResponseRatioNull() ? double.MinValue : row.CCResponseRatio);
            bw.Write(row.IsEstimatedConcentrationNull() ? "" : row.EstimatedConcentration);
            bw.Write(row.IsFinalConcentrationNull() ? double.MinValue : row.FinalConcentration);
            bw.Write(row.IsFullWidthHalfMaximumNull() ? double.MinValue : row.FullWidthHalfMaximum);
            // Int32 columns use Int32.MinValue as their null marker and take 4 bytes each.
            bw.Write(row.IsGroupNumberNull() ? Int32.MinValue : row.GroupNumber);
            bw.Write(row.IsHeightNull() ? double.MinValue : row.Height);
            bw.Write(row.IsIntegrationEndTimeNull() ? double.MinValue : row.IntegrationEndTime);
            bw.Write(row.IsIntegrationEndTimeOriginalNull() ? double.MinValue : row.IntegrationEndTimeOriginal);
            bw.Write(row.IsIntegrationMetricQualityFlagsNull() ? "" : row.IntegrationMetricQualityFlags);
            bw.Write(row.IsIntegrationQualityMetricNull() ? "" : row.IntegrationQualityMetric);
            bw.Write(row.IsIntegrationStartTimeNull() ? double.MinValue : row.IntegrationStartTime);
            bw.Write(row.IsIntegrationStartTimeOriginalNull() ? double.MinValue : row.IntegrationStartTimeOriginal);
            bw.Write(row.IsIonSpeciesNull() ? "" : row.IonSpecies);
            bw.Write(row.IsISTDConcentrationRatioNull() ? double.MinValue : row.ISTDConcentrationRatio);
            bw.Write(row.IsISTDResponsePercentDeviationNull() ? double.MinValue : row.ISTDResponsePercentDeviation);
            bw.Write(row.IsISTDResponseRatioNull() ? double.MinValue : row.ISTDResponseRatio);
            // The flag is stored as one byte. Convert.ToByte maps true to 1 and false to 0, and
            // 255 marks null. The readers turn any byte other than 255 into a bool, where nonzero
            // means true.
            bw.Write(row.IsManuallyIntegratedNull() ? (Byte)255 : Convert.ToByte(row.ManuallyIntegrated));
            bw.Write(row.IsMassAbundanceScoreNull() ? double.MinValue : row.MassAbundanceScore);
            bw.Write(row.IsMassAccuracyNull() ? double.MinValue : row.MassAccuracy);
            bw.Write(row.IsMassAccuracyScoreNull() ? double.MinValue : row.MassAccuracyScore);
            bw.Write(row.IsMassMatchScoreNull() ? double.MinValue : row.MassMatchScore);
            bw.Write(row.IsMassSpacingScoreNull() ? double.MinValue : row.MassSpacingScore);
            bw.Write(row.IsMatrixSpikePercentDeviationNull() ? double.MinValue : row.MatrixSpikePercentDeviation);
            bw.Write(row.IsMatrixSpikePercentRecoveryNull() ? double.MinValue : row.MatrixSpikePercentRecovery);
            bw.Write(row.IsMZNull() ? double.MinValue : row.MZ);
            bw.Write(row.IsNoiseNull() ? double.MinValue : row.Noise);
            bw.Write(row.IsNoiseRegionsNull() ? "" : row.NoiseRegions);
            // Int16.MinValue is the null marker here. The reader takes this column as an Int16
            // from schema 0x10039 on.
            bw.Write(row.IsNumberOfVerifiedIonsNull() ? Int16.MinValue : row.NumberOfVerifiedIons);
            // The outlier columns are all text and follow the empty-string null rule. Their order
            // here must mirror the string reads in Read_0x10009 one for one.
            bw.Write(row.IsOutlierAccuracyNull() ? "" : row.OutlierAccuracy);
            bw.Write(row.IsOutlierBelowLimitOfDetectionNull() ? "" : row.OutlierBelowLimitOfDetection);
            bw.Write(row.IsOutlierBelowLimitOfQuantitationNull() ? "" : row.OutlierBelowLimitOfQuantitation);
            bw.Write(row.IsOutlierBlankConcentrationOutsideLimitNull() ? "" : row.OutlierBlankConcentrationOutsideLimit);
            bw.Write(row.IsOutlierCapacityFactorNull() ? "" : row.OutlierCapacityFactor);
            bw.Write(row.IsOutlierCCISTDResponseRatioNull() ? "" : row.OutlierCCISTDResponseRatio);
            bw.Write(row.IsOutlierCCResponseRatioNull() ? "" : row.OutlierCCResponseRatio);
            bw.Write(row.IsOutlierCCRetentionTimeNull() ? "" : row.OutlierCCRetentionTime);
            bw.Write(row.IsOutlierFullWidthHalfMaximumNull() ? "" : row.OutlierFullWidthHalfMaximum);
            bw.Write(row.IsOutlierIntegrationQualityMetricNull() ? "" : row.OutlierIntegrationQualityMetric);
            bw.Write(row.IsOutlierISTDResponseNull() ? "" : row.OutlierISTDResponse);
            bw.Write(row.IsOutlierISTDResponsePercentDeviationNull() ? "" : row.OutlierISTDResponsePercentDeviation);
            bw.Write(row.IsOutlierLibraryMatchScoreNull() ? "" : row.OutlierLibraryMatchScore);
            bw.Write(row.IsOutlierMassAccuracyNull() ? "" : row.OutlierMassAccuracy);
            bw.Write(row.IsOutlierMassMatchScoreNull() ? "" : row.OutlierMassMatchScore);
            bw.Write(row.IsOutlierMatrixSpikeGroupRecoveryNull() ? "" : row.OutlierMatrixSpikeGroupRecovery);
            bw.Write(row.IsOutlierMatrixSpikeOutOfLimitsNull() ? "" : row.OutlierMatrixSpikeOutOfLimits);
            bw.Write(row.IsOutlierMatrixSpikeOutsidePercentDeviationNull() ? "" : row.OutlierMatrixSpikeOutsidePercentDeviation);
            bw.Write(row.IsOutlierMatrixSpikePercentRecoveryNull() ? "" : row.OutlierMatrixSpikePercentRecovery);
            bw.Write(row.IsOutlierNumberOfVerifiedIonsNull() ? "" : row.OutlierNumberOfVerifiedIons);
            bw.Write(row.IsOutlierOutOfCalibrationRangeNull() ? "" : row.OutlierOutOfCalibrationRange);
            bw.Write(row.IsOutlierPlatesNull() ? "" : row.OutlierPlates);
            bw.Write(row.IsOutlierPurityNull() ? "" : row.OutlierPurity);
            bw.Write(row.IsOutlierQCLCSRecoveryOutOfLimitsNull() ? "" : row.OutlierQCLCSRecoveryOutOfLimits);
            bw.Write(row.IsOutlierQCOutOfLimitsNull() ? "" : row.OutlierQCOutOfLimits);
            bw.Write(row.IsOutlierQCOutsideRSDNull() ? "" : row.OutlierQCOutsideRSD);
            bw.Write(row.IsOutlierQValueNull() ? "" : row.OutlierQValue);
            bw.Write(row.IsOutlierRelativeRetentionTimeNull() ? "" : row.OutlierRelativeRetentionTime);
            bw.Write(row.IsOutlierResolutionFrontNull() ? "" : row.OutlierResolutionFront);
            bw.Write(row.IsOutlierResolutionRearNull() ? "" : row.OutlierResolutionRear);
            bw.Write(row.IsOutlierRetentionTimeNull() ? "" : row.OutlierRetentionTime);
            bw.Write(row.IsOutlierSampleAmountOutOfLimitsNull() ? "" : row.OutlierSampleAmountOutOfLimits);
            bw.Write(row.IsOutlierSampleOutsideRSDNull() ? "" : row.OutlierSampleOutsideRSD);
            bw.Write(row.IsOutlierSaturationRecoveryNull() ? "" : row.OutlierSaturationRecovery);
            bw.Write(row.IsOutlierSignalToNoiseRatioBelowLimitNull() ? "" : row.OutlierSignalToNoiseRatioBelowLimit);
            bw.Write(row.IsOutlierSurrogateOutOfLimitsNull() ? "" : row.OutlierSurrogateOutOfLimits);
            bw.Write(row.IsOutlierSurrogatePercentRecoveryNull() ? "" : row.OutlierSurrogatePercentRecovery);
            bw.Write(row.IsOutlierSymmetryNull() ? "" : row.OutlierSymmetry);
            // Plates is an Int32 column, read only from schema 0x10026 on.
            bw.Write(row.IsPlatesNull() ? Int32.MinValue : row.Plates);
            bw.Write(row.IsPromoteHitNull() ? "" : row.PromoteHit);
            bw.Write(row.IsPurityNull() ? double.MinValue : row.Purity);
            // Both Q-value columns are Int32 and are present in every layout, from Read_0x10005
            // onward.
            bw.Write(row.IsQValueComputedNull() ? Int32.MinValue : row.QValueComputed);
            bw.Write(row.IsQValueSortNull() ? Int32.MinValue : row.QValueSort);
            bw.Write(row.IsReferenceLibraryMatchScoreNull() ? double.MinValue : row.ReferenceLibraryMatchScore);
            bw.Write(row.IsRelativeRetentionTimeNull() ? double.MinValue : row.RelativeRetentionTime);
            bw.Write(row.IsResolutionFrontNull() ? double.MinValue : row.ResolutionFront);
            bw.Write(row.IsResolutionRearNull() ? double.MinValue : row.ResolutionRear);
            bw.Write(row.IsResponseRatioNull() ? double.MinValue : row.ResponseRatio);
            bw.Write(row.IsRetentionIndexNull() ? double.MinValue : row.RetentionIndex);
            bw.Write(row.IsRetentionTimeNull() ? double.MinValue : row.RetentionTime);
            bw.Write(row.IsRetentionTimeDifferenceNull() ? double.MinValue : row.RetentionTimeDifference);
            // RetentionTimeDifferenceKey is an Int32 that every layout carries right after
            // RetentionTimeDifference.
            bw.Write(row.IsRetentionTimeDifferenceKeyNull() ? Int32.MinValue : row.RetentionTimeDifferenceKey);
            bw.Write(row.IsRetentionTimeOriginalNull() ? double.MinValue : row.RetentionTimeOriginal);
            bw.Write(row.IsSampleRSDNull() ? double.MinValue : row.SampleRSD);
            bw.Write(row.IsSaturationRecoveryRatioNull() ? double.MinValue : row.SaturationRecoveryRatio);
            bw.Write(row.IsSelectedGroupRetentionTimeNull() ? double.MinValue : row.SelectedGroupRetentionTime);
            bw.Write(row.IsSelectedTargetRetentionTimeNull() ? double.MinValue : row.SelectedTargetRetentionTime);
            bw.Write(row.IsSignalToNoiseRatioNull() ? double.MinValue : row.SignalToNoiseRatio);
            bw.Write(row.IsSurrogatePercentRecoveryNull() ? double.MinValue : row.SurrogatePercentRecovery);
            bw.Write(row.IsSymmetryNull() ? double.MinValue : row.Symmetry);
            bw.Write(row.IsTargetResponseNull() ? double.MinValue : row.TargetResponse);
            bw.Write(row.IsTargetResponseOriginalNull() ? double.MinValue : row.TargetResponseOriginal);
            // UserCustomCalculation is written as a double. Only Read_0x10009 at schema 0x1000A or
            // later reads it that way; the older layouts hold it as text.
            bw.Write(row.IsUserCustomCalculationNull() ? double.MinValue : row.UserCustomCalculation);
            bw.Write(row.IsUserCustomCalculation1Null() ? double.MinValue : row.UserCustomCalculation1);
            bw.Write(row.IsUserCustomCalculation2Null() ? double.MinValue : row.UserCustomCalculation2);
            bw.Write(row.IsUserCustomCalculation3Null() ? double.MinValue : row.UserCustomCalculation3);
            bw.Write(row.IsUserCustomCalculation4Null() ? double.MinValue : row.UserCustomCalculation4);
            // Width is the last column in every layout handled here, so this write closes the
            // record.
            bw.Write(row.IsWidthNull() ? double.MinValue : row.Width);
            // Narrowed from long to int. The result is this record's byte count, not an absolute
            // stream position.
            return (int)(bw.BaseStream.Position - offset);
        }

        /// <summary>
        /// Dispatches on the schema version to the reader whose field order matches that version's
        /// layout. It passes the version on so Read_0x10009 can decide which optional fields are
        /// present. For example, 0x10007 goes to Read_0x10006, and 0x10020 goes to Read_0x10009.
        /// The returned row comes from ds.Peak.NewPeakRow and is not added to the table here.
        /// </summary>
        public static QuantitationDataSet.PeakRow Read(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            // Any value not listed as a case reaches default and throws. A new schema version must
            // therefore be added here as well as to the field tests in Read_0x10009.
            switch (schemaVersion)
            {
                // Oldest layout accepted; anything lower throws.
                case 0x10005:
                    return Read_0x10005(ds, br, schemaVersion);
                // Versions 0x10006 through 0x10008 share one field sequence.
                case 0x10006:
                case 0x10007:
                case 0x10008:
                    return Read_0x10006(ds, br, schemaVersion);
                // Every remaining listed version shares one reader, which handles the differences
                // between them with a version test before each field added later.
                case 0x10009:
                case 0x1000A:
                case 0x1000B:
                case 0x1000C:
                case 0x1000D:
                case 0x1000E:
                case 0x1000F:
                case 0x10010:
                case 0x10011:
                case 0x10012:
                case 0x10013:
                case 0x10014:
                case 0x10015:
                case 0x10016:
                case 0x10017:
                case 0x10018:
                case 0x10019:
                case 0x1001A:
                case 0x1001B:
                case 0x1001C:
                case 0x1001D:
                case 0x1001E:
                case 0x1001F:
                case 0x10020:
                case 0x10021:
                case 0x10022:
                case 0x10023:
                case 0x10024:
                case 0x10025:
                case 0x10026:
                case 0x10027:
                case 0x10028:
                case 0x10029:
                case 0x10030:
                case 0x10031:
                case 0x10032:
                case 0x10033:
                case 0x10034:
                case 0x10035:
                case 0x10036:
                case 0x10037:
                case 0x10038:
                case 0x10039:
                case 0x10040:
                case 0x10041:
                case 0x10042:
                case 0x10043:
                case 0x10044:
                case 0x10045:
                case 0x10046:
                case 0x10047:
                case 0x10048:
                case 0x10049:
                case 0x10050:
                    return Read_0x10009(ds, br, schemaVersion);
                // The message is built in the current UI culture from the rejected version and
                // 0x10050, the highest version listed above.
                default:
                    throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, ExceptionMessages.IncompatibleSchemaVersions,
                        schemaVersion, 0x10050));
            }
        }

        /// <summary>
        /// Reads the oldest layout. Compared with Read_0x10006, it lacks the CC ISTD response
        /// ratio, CC response ratio, CC retention time, matrix-spike group recovery, purity and
        /// symmetry outlier strings, and the Purity value. Columns missing from this layout are
        /// left as NewPeakRow created them.
        /// </summary>
        private static QuantitationDataSet.PeakRow Read_0x10005(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            // Scratch variables reused for every field. Each value is read first and assigned only
            // when it differs from its null marker.
            Int16 i16;
            Int32 i32;
            Double d;
            Byte b;
            String s;

            // The new row takes ds.Peak's columns but is returned without being added to the
            // table.
            QuantitationDataSet.PeakRow row = ds.Peak.NewPeakRow();
            // IDs are stored as Int16, and Int16.MinValue leaves the column unset.
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.BatchID = i16; }
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.SampleID = i16; }
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.CompoundID = i16; }
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.PeakID = i16; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Accuracy = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Area = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.AreaCorrectionResponse = d; }
            // An empty string leaves the column unset, reversing Write's mapping of null to empty.
            s = br.ReadString();
            if (s != "") { row.BaselineDraw = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineEnd = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStandardDeviation = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStart = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.CalculatedConcentration = d; }
            s = br.ReadString();
            if (s != "") { row.EstimatedConcentration = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.FinalConcentration = d; }
            // GroupNumber is the first Int32 in the layout, with Int32.MinValue as its null
            // marker.
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.GroupNumber = i32; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Height = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.IntegrationEndTime = d; }
            s = br.ReadString();
            if (s != "") { row.IntegrationMetricQualityFlags = s; }
            s = br.ReadString();
            if (s != "") { row.IntegrationQualityMetric = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.IntegrationStartTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ISTDConcentrationRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ISTDResponseRatio = d; }
            // Byte 255 means null. Any other byte becomes a bool through Convert.ToBoolean, where
            // 0 is false and anything else is true.
            b = br.ReadByte();
            if (b != (Byte)255) { row.ManuallyIntegrated = Convert.ToBoolean(b); }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.MatrixSpikePercentDeviation = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.MatrixSpikePercentRecovery = d; }
            // The outlier strings come in this fixed sequence. Adding or removing one read shifts
            // every field after it.
            s = br.ReadString();
            if (s != "") { row.OutlierAccuracy = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierBelowLimitOfDetection = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierBelowLimitOfQuantitation = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierBlankConcentrationOutsideLimit = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierIntegrationQualityMetric = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierISTDResponse = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierMatrixSpikeOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierMatrixSpikeOutsidePercentDeviation = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierMatrixSpikePercentRecovery = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierOutOfCalibrationRange = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQCOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQCOutsideRSD = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierRelativeRetentionTime = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierRetentionTime = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSampleAmountOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSignalToNoiseRatioBelowLimit = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSurrogateOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSurrogatePercentRecovery = s; }
            // The two Q-value integers come right after the last outlier string in this layout.
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.QValueComputed = i32; }
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.QValueSort = i32; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RelativeRetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ResponseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RetentionTimeDifference = d; }
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.RetentionTimeDifferenceKey = i32; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SelectedGroupRetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SelectedTargetRetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SignalToNoiseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SurrogatePercentRecovery = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Symmetry = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.TargetResponse = d; }
            // This layout stores the user custom calculation as text. double.TryParse without a
            // culture argument parses with the current culture. Text that does not parse, such as
            // n/a, leaves the column unset instead of failing the read. For example, 12.5 parses
            // to 12.5 under a culture that uses a period as its decimal separator.
            s = br.ReadString();
            if (s != "") { double ucc; if (double.TryParse(s, out ucc)) { row.UserCustomCalculation = ucc; } }
            // Width ends the record, leaving the reader positioned just past it.
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Width = d; }
            return row;
        }

        /// <summary>
        /// Reads the layout of versions 0x10006 to 0x10008. This is the Read_0x10005 sequence plus
        /// six outlier strings and a Purity double read straight after the outliers. The method is
        /// public, so a direct call skips the version check in Read.
        /// </summary>
        public static QuantitationDataSet.PeakRow Read_0x10006(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            Int16 i16;
            Int32 i32;
            Double d;
            Byte b;
            String s;

            // Same detached-row creation and ID handling as the oldest reader.
            QuantitationDataSet.PeakRow row = ds.Peak.NewPeakRow();
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.BatchID = i16; }
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.SampleID = i16; }
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.CompoundID = i16; }
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.PeakID = i16; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Accuracy = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Area = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.AreaCorrectionResponse = d; }
            s = br.ReadString();
            if (s != "") { row.BaselineDraw = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineEnd = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStandardDeviation = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStart = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.CalculatedConcentration = d; }
            s = br.ReadString();
            if (s != "") { row.EstimatedConcentration = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.FinalConcentration = d; }
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.GroupNumber = i32; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Height = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.IntegrationEndTime = d; }
            s = br.ReadString();
            if (s != "") { row.IntegrationMetricQualityFlags = s; }
            s = br.ReadString();
            if (s != "") { row.IntegrationQualityMetric = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.IntegrationStartTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ISTDConcentrationRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ISTDResponseRatio = d; }
            b = br.ReadByte();
            if (b != (Byte)255) { row.ManuallyIntegrated = Convert.ToBoolean(b); }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.MatrixSpikePercentDeviation = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.MatrixSpikePercentRecovery = d; }
            s = br.ReadString();
            if (s != "") { row.OutlierAccuracy = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierBelowLimitOfDetection = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierBelowLimitOfQuantitation = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierBlankConcentrationOutsideLimit = s; }
            // First of three outlier strings not present in Read_0x10005; the group continues with
            // the CC response ratio and CC retention time outliers.
            s = br.ReadString();
            if (s != "") { row.OutlierCCISTDResponseRatio = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierCCResponseRatio = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierCCRetentionTime = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierIntegrationQualityMetric = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierISTDResponse = s; }
            // Matrix-spike group recovery outlier, also new compared with Read_0x10005.
            s = br.ReadString();
            if (s != "") { row.OutlierMatrixSpikeGroupRecovery = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierMatrixSpikeOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierMatrixSpikeOutsidePercentDeviation = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierMatrixSpikePercentRecovery = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierOutOfCalibrationRange = s; }
            // The purity outlier is new in this layout and sits between the calibration-range and
            // QC outliers.
            s = br.ReadString();
            if (s != "") { row.OutlierPurity = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQCOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQCOutsideRSD = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierRelativeRetentionTime = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierRetentionTime = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSampleAmountOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSignalToNoiseRatioBelowLimit = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSurrogateOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSurrogatePercentRecovery = s; }
            // The symmetry outlier closes the outlier block in this layout.
            s = br.ReadString();
            if (s != "") { row.OutlierSymmetry = s; }
            // Purity is the one numeric field this layout adds; it is read before the Q-value
            // integers.
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Purity = d; }
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.QValueComputed = i32; }
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.QValueSort = i32; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RelativeRetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ResponseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RetentionTimeDifference = d; }
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.RetentionTimeDifferenceKey = i32; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SelectedGroupRetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SelectedTargetRetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SignalToNoiseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SurrogatePercentRecovery = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Symmetry = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.TargetResponse = d; }
            // Still stored as text here, with the same parse-or-leave-unset rule as the oldest
            // reader.
            s = br.ReadString();
            if (s != "") { double ucc; if (double.TryParse(s, out ucc)) { row.UserCustomCalculation = ucc; } }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Width = d; }
            return row;
        }

        /// <summary>
        /// Reads every version from 0x10009 up. Fields added in later versions sit behind a
        /// schemaVersion test; when the test fails, nothing is read or assigned. At 0x10047 and
        /// above every test passes, and the sequence equals Write's. For example, at 0x10020 the
        /// tests for 0x1000A, 0x1000C, 0x10010, 0x10012, 0x10017, 0x10018 and 0x1001A pass, while
        /// those for 0x10022 and later fail, so RetentionIndex, the alternative-peak fields and
        /// CapacityFactor are skipped. Unlike Read_0x10006, it always reads FullWidthHalfMaximum,
        /// ISTDResponsePercentDeviation, MassAccuracy, Noise, SampleRSD and four extra outlier
        /// strings.
        /// </summary>
        public static QuantitationDataSet.PeakRow Read_0x10009(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
        {
            Int16 i16;
            Int32 i32;
            Double d;
            Byte b;
            String s;

            // Same detached-row creation and Int16 ID handling as the other readers.
            QuantitationDataSet.PeakRow row = ds.Peak.NewPeakRow();
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.BatchID = i16; }
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.SampleID = i16; }
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.CompoundID = i16; }
            i16 = br.ReadInt16();
            if (i16 != Int16.MinValue) { row.PeakID = i16; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Accuracy = d; }
            // The alternative-peak difference and target hit both start at 0x10025. The two tests
            // use the same threshold, so the fields are either both present or both absent.
            if (schemaVersion >= 0x10025)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.AlternativePeakRTDiff = d; }
            }
            if (schemaVersion >= 0x10025)
            {
                s = br.ReadString();
                if (s != "") { row.AlternativeTargetHit = s; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Area = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.AreaCorrectionResponse = d; }
            s = br.ReadString();
            if (s != "") { row.BaselineDraw = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineEnd = d; }
            // From 0x10018 each baseline, integration-time, retention-time and target-response
            // value is followed by a copy with the Original suffix, placed right after its current
            // value.
            if (schemaVersion >= 0x10018)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.BaselineEndOriginal = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStandardDeviation = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStart = d; }
            if (schemaVersion >= 0x10018)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.BaselineStartOriginal = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.CalculatedConcentration = d; }
            // CapacityFactor exists only from 0x10026, the version that adds the largest group of
            // fields in this reader.
            if (schemaVersion >= 0x10026)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.CapacityFactor = d; }
            }
            // The numeric CC ISTD response ratio starts at 0x1001A and the CC response ratio at
            // 0x10035, while their outlier strings are read unconditionally further down.
            if (schemaVersion >= 0x1001A)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.CCISTDResponseRatio = d; }
            }
            if (schemaVersion >= 0x10035)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.CCResponseRatio = d; }
            }
            s = br.ReadString();
            if (s != "") { row.EstimatedConcentration = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.FinalConcentration = d; }
            // FullWidthHalfMaximum is read for every version this reader handles, although neither
            // older layout contains it.
            d = br.ReadDouble();
            if (d != double.MinValue) { row.FullWidthHalfMaximum = d; }
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.GroupNumber = i32; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Height = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.IntegrationEndTime = d; }
            // Original copy of the integration end time, present from 0x10018 like the other
            // Original fields.
            if (schemaVersion >= 0x10018)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.IntegrationEndTimeOriginal = d; }
            }
            s = br.ReadString();
            if (s != "") { row.IntegrationMetricQualityFlags = s; }
            s = br.ReadString();
            if (s != "") { row.IntegrationQualityMetric = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.IntegrationStartTime = d; }
            if (schemaVersion >= 0x10018)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.IntegrationStartTimeOriginal = d; }
            }
            // IonSpecies, from 0x10047, has the highest threshold in this reader. From that
            // version on, the read sequence matches Write field for field.
            if (schemaVersion >= 0x10047)
            {
                s = br.ReadString();
                if (s != "") { row.IonSpecies = s; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ISTDConcentrationRatio = d; }
            // ISTDResponsePercentDeviation is unconditional here and absent from both older
            // layouts.
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ISTDResponsePercentDeviation = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ISTDResponseRatio = d; }
            // Same 255-means-null byte rule for the manually-integrated flag.
            b = br.ReadByte();
            if (b != (Byte)255) { row.ManuallyIntegrated = Convert.ToBoolean(b); }
            // Four mass scores start at 0x10012. MassAccuracy itself is unconditional and sits
            // between the abundance score and the other three.
            if (schemaVersion >= 0x10012)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.MassAbundanceScore = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.MassAccuracy = d; }
            if (schemaVersion >= 0x10012)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.MassAccuracyScore = d; }
            }
            if (schemaVersion >= 0x10012)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.MassMatchScore = d; }
            }
            if (schemaVersion >= 0x10012)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.MassSpacingScore = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.MatrixSpikePercentDeviation = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.MatrixSpikePercentRecovery = d; }
            // MZ and NoiseRegions start at 0x10026, while Noise between them is always read.
            if (schemaVersion >= 0x10026)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.MZ = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Noise = d; }
            if (schemaVersion >= 0x10026)
            {
                s = br.ReadString();
                if (s != "") { row.NoiseRegions = s; }
            }
            // The verified-ion count is an Int16 starting at 0x10039, with Int16.MinValue as its
            // null marker.
            if (schemaVersion >= 0x10039)
            {
                i16 = br.ReadInt16();
                if (i16 != Int16.MinValue) { row.NumberOfVerifiedIons = i16; }
            }
            s = br.ReadString();
            if (s != "") { row.OutlierAccuracy = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierBelowLimitOfDetection = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierBelowLimitOfQuantitation = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierBlankConcentrationOutsideLimit = s; }
            // The capacity-factor outlier joins the outlier block at 0x10026, matching its numeric
            // column.
            if (schemaVersion >= 0x10026)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierCapacityFactor = s; }
            }
            // These three CC outlier strings are unconditional, unlike the numeric CC columns
            // gated earlier.
            s = br.ReadString();
            if (s != "") { row.OutlierCCISTDResponseRatio = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierCCResponseRatio = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierCCRetentionTime = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierFullWidthHalfMaximum = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierIntegrationQualityMetric = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierISTDResponse = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierISTDResponsePercentDeviation = s; }
            // The library-match and mass-match outliers arrive with the mass scores at 0x10012.
            if (schemaVersion >= 0x10012)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierLibraryMatchScore = s; }
            }
            s = br.ReadString();
            if (s != "") { row.OutlierMassAccuracy = s; }
            if (schemaVersion >= 0x10012)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierMassMatchScore = s; }
            }
            s = br.ReadString();
            if (s != "") { row.OutlierMatrixSpikeGroupRecovery = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierMatrixSpikeOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierMatrixSpikeOutsidePercentDeviation = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierMatrixSpikePercentRecovery = s; }
            // Paired with the Int16 verified-ion count; both start at 0x10039.
            if (schemaVersion >= 0x10039)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierNumberOfVerifiedIons = s; }
            }
            s = br.ReadString();
            if (s != "") { row.OutlierOutOfCalibrationRange = s; }
            // The plates outlier starts at 0x10026, like the Plates integer read after the outlier
            // block.
            if (schemaVersion >= 0x10026)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierPlates = s; }
            }
            s = br.ReadString();
            if (s != "") { row.OutlierPurity = s; }
            // The QC LCS recovery outlier starts at 0x10017, the only field gated on that version.
            if (schemaVersion >= 0x10017)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierQCLCSRecoveryOutOfLimits = s; }
            }
            s = br.ReadString();
            if (s != "") { row.OutlierQCOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQCOutsideRSD = s; }
            // The Q-value outlier starts at 0x10025, together with the alternative-peak fields.
            if (schemaVersion >= 0x10025)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierQValue = s; }
            }
            s = br.ReadString();
            if (s != "") { row.OutlierRelativeRetentionTime = s; }
            // Both resolution outliers, and later the two resolution doubles, start at 0x1000C.
            if (schemaVersion >= 0x1000C)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierResolutionFront = s; }
            }
            if (schemaVersion >= 0x1000C)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierResolutionRear = s; }
            }
            s = br.ReadString();
            if (s != "") { row.OutlierRetentionTime = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSampleAmountOutOfLimits = s; }
            s = br.ReadString();
            // The sample-outside-RSD outlier is unconditional in this reader and missing from both
            // older layouts.
            if (s != "") { row.OutlierSampleOutsideRSD = s; }
            // The saturation-recovery outlier starts at 0x10032, six versions after
            // SaturationRecoveryRatio itself.
            if (schemaVersion >= 0x10032)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierSaturationRecovery = s; }
            }
            s = br.ReadString();
            if (s != "") { row.OutlierSignalToNoiseRatioBelowLimit = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSurrogateOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSurrogatePercentRecovery = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierSymmetry = s; }
            // Plates is an Int32 with Int32.MinValue as its null marker, present from 0x10026.
            if (schemaVersion >= 0x10026)
            {
                i32 = br.ReadInt32();
                if (i32 != Int32.MinValue) { row.Plates = i32; }
            }
            // PromoteHit is text and starts at 0x10043.
            if (schemaVersion >= 0x10043)
            {
                s = br.ReadString();
                if (s != "") { row.PromoteHit = s; }
            }
            // Purity follows the outlier block, as in Read_0x10006.
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Purity = d; }
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.QValueComputed = i32; }
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.QValueSort = i32; }
            // The reference library match score starts at 0x10010.
            if (schemaVersion >= 0x10010)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.ReferenceLibraryMatchScore = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RelativeRetentionTime = d; }
            if (schemaVersion >= 0x1000C)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.ResolutionFront = d; }
            }
            if (schemaVersion >= 0x1000C)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.ResolutionRear = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ResponseRatio = d; }
            // RetentionIndex starts at 0x10022 and sits between ResponseRatio and RetentionTime.
            if (schemaVersion >= 0x10022)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.RetentionIndex = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RetentionTimeDifference = d; }
            i32 = br.ReadInt32();
            if (i32 != Int32.MinValue) { row.RetentionTimeDifferenceKey = i32; }
            if (schemaVersion >= 0x10018)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.RetentionTimeOriginal = d; }
            }
            // SampleRSD is unconditional here and missing from both older layouts.
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SampleRSD = d; }
            // The saturation recovery ratio starts at 0x10026.
            if (schemaVersion >= 0x10026)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.SaturationRecoveryRatio = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SelectedGroupRetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SelectedTargetRetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SignalToNoiseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SurrogatePercentRecovery = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Symmetry = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.TargetResponse = d; }
            // Last of the Original copies, gated on 0x10018 like the others.
            if (schemaVersion >= 0x10018)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.TargetResponseOriginal = d; }
            }
            // The storage type of the user custom calculation changes at 0x1000A. Read only sends
            // 0x10009 and above here, so the text branch runs only for 0x10009. Every later
            // version reads an 8-byte double with the usual double.MinValue null marker.
            if (schemaVersion >= 0x1000A)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.UserCustomCalculation = d; }
            }
            else
            {
                // Text form, with the same parse-or-leave-unset handling as the older readers.
                s = br.ReadString();
                if (s != "") { double ucc; if (double.TryParse(s, out ucc)) { row.UserCustomCalculation = ucc; } }
            }
            // The four numbered custom calculations arrive as one block from 0x10026, just before
            // Width.
            if (schemaVersion >= 0x10026)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.UserCustomCalculation1 = d; }
                d = br.ReadDouble();
                if (d != double.MinValue) { row.UserCustomCalculation2 = d; }
                d = br.ReadDouble();
                if (d != double.MinValue) { row.UserCustomCalculation3 = d; }
                d = br.ReadDouble();
                if (d != double.MinValue) { row.UserCustomCalculation4 = d; }
            }
            // Width is the last field in every version, so the stream ends up just past this
            // record.
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Width = d; }
            // The row is returned detached; adding it to ds.Peak is left to the caller.
            return row;
        }
    }
}
