namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.IO;
    using System.Globalization;
#if GUILIB
    using Agilent.MassSpectrometry.DataAnalysis.Framework.Applications;
#else
    using Agilent.MassSpectrometry.DataAnalysis;
#endif

    public class PeakQualifierRecord
    {
        #region Write

        public static int Write(QuantitationDataSet.PeakQualifierRow row, BinaryWriter bw)
        {
            long BinaryWriter_Position = bw.BaseStream.Position;

            bw.Write(row.BatchID);
            bw.Write(row.SampleID);
            bw.Write(row.CompoundID);
            bw.Write(row.QualifierID);
            bw.Write(row.PeakID);
            bw.Write(row.IsAreaNull() ? double.MinValue : row.Area);
            bw.Write(row.IsBaselineEndNull() ? double.MinValue : row.BaselineEnd);
            bw.Write(row.IsBaselineEndOriginalNull() ? double.MinValue : row.BaselineEndOriginal);
            bw.Write(row.IsBaselineStandardDeviationNull() ? double.MinValue : row.BaselineStandardDeviation);
            bw.Write(row.IsBaselineStartNull() ? double.MinValue : row.BaselineStart);
            bw.Write(row.IsBaselineStartOriginalNull() ? double.MinValue : row.BaselineStartOriginal);
            bw.Write(row.IsCoelutionScoreNull() ? double.MinValue : row.CoelutionScore);
            bw.Write(row.IsFullWidthHalfMaximumNull() ? double.MinValue : row.FullWidthHalfMaximum);
            bw.Write(row.IsHeightNull() ? double.MinValue : row.Height);
            bw.Write(row.IsIntegrationEndTimeNull() ? double.MinValue : row.IntegrationEndTime);
            bw.Write(row.IsIntegrationEndTimeOriginalNull() ? double.MinValue : row.IntegrationEndTimeOriginal);
            bw.Write(row.IsIntegrationMetricQualityFlagsNull() ? "" : row.IntegrationMetricQualityFlags);
            bw.Write(row.IsIntegrationQualityMetricNull() ? "" : row.IntegrationQualityMetric);
            bw.Write(row.IsIntegrationStartTimeNull() ? double.MinValue : row.IntegrationStartTime);
            bw.Write(row.IsIntegrationStartTimeOriginalNull() ? double.MinValue : row.IntegrationStartTimeOriginal);
            bw.Write(row.IsManuallyIntegratedNull() ? byte.MaxValue : Convert.ToByte(row.ManuallyIntegrated));
            bw.Write(row.IsMassAccuracyNull() ? double.MinValue : row.MassAccuracy);
            bw.Write(row.IsMZNull() ? double.MinValue : row.MZ);
            bw.Write(row.IsNoiseNull() ? double.MinValue : row.Noise);
            bw.Write(row.IsNoiseRegionsNull() ? "" : row.NoiseRegions);
            bw.Write(row.IsOutlierQualifierCoelutionScoreNull() ? "" : row.OutlierQualifierCoelutionScore);
            bw.Write(row.IsOutlierQualifierFullWidthHalfMaximumNull() ? "" : row.OutlierQualifierFullWidthHalfMaximum);
            bw.Write(row.IsOutlierQualifierIntegrationQualityMetricNull() ? "" : row.OutlierQualifierIntegrationQualityMetric);
            bw.Write(row.IsOutlierQualifierMassAccuracyNull() ? "" : row.OutlierQualifierMassAccuracy);
            bw.Write(row.IsOutlierQualifierOutOfLimitsNull() ? "" : row.OutlierQualifierOutOfLimits);
            bw.Write(row.IsOutlierQualifierResolutionFrontNull() ? "" : row.OutlierQualifierResolutionFront);
            bw.Write(row.IsOutlierQualifierResolutionRearNull() ? "" : row.OutlierQualifierResolutionRear);
            bw.Write(row.IsOutlierQualifierSignalToNoiseRatioNull() ? "" : row.OutlierQualifierSignalToNoiseRatio);
            bw.Write(row.IsOutlierQualifierSymmetryNull() ? "" : row.OutlierQualifierSymmetry);
            bw.Write(row.IsOutlierSaturationRecoveryNull() ? "" : row.OutlierSaturationRecovery);
            bw.Write(row.IsQualifierResponseRatioNull() ? double.MinValue : row.QualifierResponseRatio);
            bw.Write(row.IsQualifierResponseRatioOriginalNull() ? double.MinValue : row.QualifierResponseRatioOriginal);
            bw.Write(row.IsResolutionFrontNull() ? double.MinValue : row.ResolutionFront);
            bw.Write(row.IsResolutionRearNull() ? double.MinValue : row.ResolutionRear);
            bw.Write(row.IsRetentionTimeNull() ? double.MinValue : row.RetentionTime);
            bw.Write(row.IsRetentionTimeOriginalNull() ? double.MinValue : row.RetentionTimeOriginal);
            bw.Write(row.IsSaturationRecoveryRatioNull() ? double.MinValue : row.SaturationRecoveryRatio);
            bw.Write(row.IsSignalToNoiseRatioNull() ? double.MinValue : row.SignalToNoiseRatio);
            bw.Write(row.IsSymmetryNull() ? double.MinValue : row.Symmetry);
            bw.Write(row.IsUserCustomCalculationNull() ? double.MinValue : row.UserCustomCalculation);

            return (int)(bw.BaseStream.Position - BinaryWriter_Position);
        }
        #endregion Write

        #region Read

        /// <summary>
        /// Reads a PeakQualifier row with the reader that matches the QuantDB file schema version.
        /// </summary>
        public static QuantitationDataSet.PeakQualifierRow Read(QuantitationDataSet ds, BinaryReader br, Int32 schemaVersion)
        {
            switch (schemaVersion)
            {
                case 0x10005: return Read_0x10005(ds, br, schemaVersion);
                case 0x10006:
                case 0x10007:
                case 0x10008: return Read_0x10006(ds, br, schemaVersion);
                case 0x10009:
                case 0x1000A:
                case 0x1000B: return Read_0x10009(ds, br, schemaVersion);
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
                    return Read_0x1000C(ds, br, schemaVersion);

                default:
                    throw new ApplicationCommandException(string.Format(
                        CultureInfo.CurrentUICulture, ExceptionMessages.IncompatibleSchemaVersions,
                        new object[] { schemaVersion, 0x10050 }));
            }
        }

        /// <summary>
        /// PKQ 0x10005 is Custom Application Schema Version
        /// </summary>
        public static QuantitationDataSet.PeakQualifierRow Read_0x10005(QuantitationDataSet ds, BinaryReader br, Int32 schemaVersion)
        {
            short i;
            double d;
            byte b;
            string s;

            QuantitationDataSet.PeakQualifierRow row = ds.PeakQualifier.NewPeakQualifierRow();

            i = br.ReadInt16();
            if (i != short.MinValue) { row.BatchID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.SampleID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.CompoundID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.QualifierID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.PeakID = i; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Area = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineEnd = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStandardDeviation = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStart = d; }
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
            b = br.ReadByte();
            if (b != byte.MaxValue) { row.ManuallyIntegrated = Convert.ToBoolean(b); }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierIntegrationQualityMetric = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierOutOfLimits = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.QualifierResponseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SignalToNoiseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Symmetry = d; }
            s = br.ReadString();
            if (s != "" && double.TryParse(s, out d)) { row.UserCustomCalculation = d; }

            return row;
        }

        /// <summary>
        /// 0x10006 is LCMS-Native Schema Version
        /// </summary>
        public static QuantitationDataSet.PeakQualifierRow Read_0x10006(QuantitationDataSet ds, BinaryReader br, Int32 schemaVersion)
        {
            short i;
            double d;
            byte b;
            string s;

            QuantitationDataSet.PeakQualifierRow row = ds.PeakQualifier.NewPeakQualifierRow();

            i = br.ReadInt16();
            if (i != short.MinValue) { row.BatchID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.SampleID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.CompoundID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.QualifierID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.PeakID = i; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Area = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineEnd = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStandardDeviation = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStart = d; }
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
            b = br.ReadByte();
            if (b != byte.MaxValue) { row.ManuallyIntegrated = Convert.ToBoolean(b); }
            // 0x10006 intentionally does not read OutlierQualifierMassAccuracy and OutlierQualifierResponseRatio
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierIntegrationQualityMetric = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierOutOfLimits = s; }
            // 0x10006 intentionally does not read OutlierQualifierResolutionFront, OutlierQualifierResolutionRear, OutlierQualifierSignalToNoiseRatio
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierSymmetry = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.QualifierResponseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SignalToNoiseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Symmetry = d; }
            s = br.ReadString();
            if (s != "" && double.TryParse(s, out d)) { row.UserCustomCalculation = d; }

            return row;
        }

        /// <summary>
        /// 0x10009 is LCMS-Native Schema Version ManuallyIntegrated Metric
        /// </summary>
        public static QuantitationDataSet.PeakQualifierRow Read_0x10009(QuantitationDataSet ds, BinaryReader br, Int32 schemaVersion)
        {
            short i;
            double d;
            byte b;
            string s;

            QuantitationDataSet.PeakQualifierRow row = ds.PeakQualifier.NewPeakQualifierRow();

            i = br.ReadInt16();
            if (i != short.MinValue) { row.BatchID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.SampleID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.CompoundID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.QualifierID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.PeakID = i; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Area = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineEnd = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStandardDeviation = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStart = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.FullWidthHalfMaximum = d; }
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
            b = br.ReadByte();
            if (b != byte.MaxValue) { row.ManuallyIntegrated = Convert.ToBoolean(b); }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Noise = d; }
            // 0x10009 intentionally does not read OutlierQualifierMassAccuracy and OutlierQualifierResponseRatio
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierFullWidthHalfMaximum = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierIntegrationQualityMetric = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierOutOfLimits = s; }
            // 0x10009 intentionally does not read OutlierQualifierResolutionFront, OutlierQualifierResolutionRear, OutlierQualifierSignalToNoiseRatio
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierSymmetry = s; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.QualifierResponseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RetentionTime = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SignalToNoiseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Symmetry = d; }
            if (schemaVersion >= 0x1000A)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.UserCustomCalculation = d; }
            }
            else
            {
                s = br.ReadString();
                if (s != "" && double.TryParse(s, out d)) { row.UserCustomCalculation = d; }
            }

            return row;
        }

        /// <summary>
        /// 0x1000C and later schema versions
        /// 
        /// Order of the PeakQualifier table must match the column named parameter Insert command ordering
        /// </summary>
        public static QuantitationDataSet.PeakQualifierRow Read_0x1000C(QuantitationDataSet ds, BinaryReader br, Int32 schemaVersion)
        {
            short i;
            double d;
            byte b;
            string s;

            QuantitationDataSet.PeakQualifierRow row = ds.PeakQualifier.NewPeakQualifierRow();

            i = br.ReadInt16();
            if (i != short.MinValue) { row.BatchID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.SampleID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.CompoundID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.QualifierID = i; }
            i = br.ReadInt16();
            if (i != short.MinValue) { row.PeakID = i; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Area = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineEnd = d; }
            if (schemaVersion >= 0x1001B)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.BaselineEndOriginal = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStandardDeviation = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.BaselineStart = d; }

            if (schemaVersion >= 0x1001B)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.BaselineStartOriginal = d; }
            }
            if (schemaVersion >= 0x10028)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.CoelutionScore = d; }
            }

            d = br.ReadDouble();
            if (d != double.MinValue) { row.FullWidthHalfMaximum = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Height = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.IntegrationEndTime = d; }
            if (schemaVersion >= 0x1001B)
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
            if (schemaVersion >= 0x1001B)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.IntegrationStartTimeOriginal = d; }
            }
            b = br.ReadByte();
            if (b != byte.MaxValue) { row.ManuallyIntegrated = Convert.ToBoolean(b); }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.MassAccuracy = d; }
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
            if (schemaVersion >= 0x10028)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierQualifierCoelutionScore = s; }
            }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierFullWidthHalfMaximum = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierIntegrationQualityMetric = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierMassAccuracy = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierOutOfLimits = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierResolutionFront = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierResolutionRear = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierSignalToNoiseRatio = s; }
            s = br.ReadString();
            if (s != "") { row.OutlierQualifierSymmetry = s; }
            if (schemaVersion >= 0x10032)
            {
                s = br.ReadString();
                if (s != "") { row.OutlierSaturationRecovery = s; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.QualifierResponseRatio = d; }
            if (schemaVersion >= 0x1001B)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.QualifierResponseRatioOriginal = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ResolutionFront = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.ResolutionRear = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.RetentionTime = d; }
            if (schemaVersion >= 0x1001B)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.RetentionTimeOriginal = d; }
            }
            if (schemaVersion >= 0x10026)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.SaturationRecoveryRatio = d; }
            }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.SignalToNoiseRatio = d; }
            d = br.ReadDouble();
            if (d != double.MinValue) { row.Symmetry = d; }
            if (schemaVersion >= 0x1000A)
            {
                d = br.ReadDouble();
                if (d != double.MinValue) { row.UserCustomCalculation = d; }
            }
            else
            {
                s = br.ReadString();
                if (s != "" && double.TryParse(s, out d)) { row.UserCustomCalculation = d; }
            }

            return row;
        }
        #endregion Read
    }
}
