/*
 * Upgrades a loaded quantitation dataset in place from an older batch schema version to a newer
 * one. ConvertDataSet raises the version by one on each pass and, for versions it has a case for,
 * runs a private step that fills new or changed columns in the target compound, batch, qualifier
 * and peak rows. Versions without a case pass through unchanged. Steps run in ascending order, so
 * each sees the data as left by earlier ones, and the target version is recorded in the
 * SchemaVersion extended property at the end.
 */
using System;
using System.Data;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Static class providing batch schema upgrade services.
    /// </summary>
    public static class BatchSchemaUpgrade
    {
        #region API
        /// <summary>
        /// Example: from 0x010002 to 0x010005 runs the 0x010002 and 0x010003 steps, then 0x010004
        /// matches no case and the loop stops at 0x010005. If fromVersion is already at or above
        /// toVersion, no step runs but SchemaVersion is still set to toVersion.
        /// </summary>
        public static void ConvertDataSet(IStreamProvider isp, QuantitationDataSet dataSet, int fromVersion, int toVersion)
        {
            // fail if 'fromVersion' and 'toVersion' versions are incompatible
            if (IncompatibleSchemaVersion(fromVersion, toVersion))
            {
                throw new ApplicationCommandException(String.Format(CultureInfo.CurrentUICulture,
                                                                    ExceptionMessages.IncompatibleSchemaVersions,
                                                                    fromVersion,
                                                                    toVersion));
            }

            // convert 'fromVersion' to 'toVersion' one version step at a time
            while (fromVersion < toVersion)
            {
                switch (fromVersion)
                {
                    case 0x010000:
                        Convert_0x10000_0x10001(dataSet);
                        break;

                    case 0x010001:
                        Convert_0x10001_0x10002(dataSet);
                        break;

                    case 0x010002:
                        Convert_0x10002_0x10003(isp, dataSet);
                        break;

                    case 0x010003:
                        Convert_0x10003_0x10004(dataSet);
                        break;

                    case 0x010008:
                        Convert_0x10008_0x10009(dataSet);
                        break;
                    case 0x01000A:
                        Convert_0x1000A_0x1000B(dataSet);
                        break;
                }

                // The increment happens whether or not a case matched, which is how versions such
                // as 0x010004 to 0x010007 and 0x010009 pass with no change.
                fromVersion++;
            }
            dataSet.ExtendedProperties["SchemaVersion"] = toVersion;
        }

        /// <summary>
        /// Method to determine if two versions are compatible for this batch
        /// </summary>
        /// <param name="fromVersion"></param>
        /// <param name="toVersion"></param>
        public static bool IncompatibleSchemaVersion(int fromVersion, int toVersion)
        {
            // Returns false for every pair, so ConvertDataSet accepts any combination of versions.
            return false;
        }
        #endregion

        #region Upgrade methods

        private static void Convert_0x10000_0x10001(QuantitationDataSet dataSet)
        {
            // Select() with no filter returns every row in the table, cast to the typed row array.
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select();
            foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
            {
                targetCompoundRow.AccuracyLimitMultiplierLOQ = 1.0;
            }
        }

        private static void Convert_0x10001_0x10002(QuantitationDataSet dataSet)
        {
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select();
            foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
            {
                targetCompoundRow.SignalType = "MS";
            }
        }

        /// <summary>
        /// Reaches compounds and qualifiers only through their parent batch rows, via the child-row
        /// accessors.
        /// </summary>
        private static void Convert_0x10002_0x10003(IStreamProvider isp, QuantitationDataSet dataSet)
        {
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])dataSet.Batch.Select();
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                batchRow.SampleApproved = false;
                QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = batchRow.GetTargetCompoundRows();
                foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
                {
                    targetCompoundRow.MZExtractionWindowUnits = Enums.MZDeltaUnits_Thomsons;
                    QuantitationDataSet.TargetQualifierRow[] targetQualifierRows = targetCompoundRow.GetTargetQualifierRows();
                    foreach (QuantitationDataSet.TargetQualifierRow targetQualifierRow in targetQualifierRows)
                    {
                        targetQualifierRow.MZExtractionWindowUnits = Enums.MZDeltaUnits_Thomsons;
                        // The qualifier keeps its own SelectedMZ when the compound's value is
                        // null.
                        if (!targetCompoundRow.IsSelectedMZNull())
                            targetQualifierRow.SelectedMZ = targetCompoundRow.SelectedMZ;
                        // Called once per qualifier, after its units and SelectedMZ are set, with
                        // the stream provider passed through from ConvertDataSet.
                        MethodDataSet.UpdateQualifierTransition(isp, targetQualifierRow);
                    }
                }
            }
        }

        private static void Convert_0x10003_0x10004(QuantitationDataSet dataSet)
        {
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select();
            foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
            {
                targetCompoundRow.Smoothing = Enums.SmoothingType_None;
                targetCompoundRow.SmoothingFunctionWidth = 15;
                targetCompoundRow.SmoothingGaussianWidth = 5.0;
            }
        }

        private static void Convert_0x10008_0x10009(QuantitationDataSet dataSet)
        {
            QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])dataSet.Peak.Select();
            foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
            {
                // Noise is derived only when both signal-to-noise and height are present; other
                // rows keep their Noise. Example: Height 1000 with ratio 50 gives Noise 20, while
                // an infinite ratio gives 0.
                if (!peakRow.IsSignalToNoiseRatioNull() && !peakRow.IsHeightNull())
                {
                    if (double.IsInfinity(peakRow.SignalToNoiseRatio))
                        peakRow.Noise = 0;
                    else
                        peakRow.Noise = peakRow.Height / peakRow.SignalToNoiseRatio;
                }
            }
            QuantitationDataSet.PeakQualifierRow[] peakQualifierRows = (QuantitationDataSet.PeakQualifierRow[])dataSet.PeakQualifier.Select();
            foreach (QuantitationDataSet.PeakQualifierRow peakQualifierRow in peakQualifierRows)
            {
                if (!peakQualifierRow.IsSignalToNoiseRatioNull() && !peakQualifierRow.IsHeightNull())
                {
                    if (double.IsInfinity(peakQualifierRow.SignalToNoiseRatio))
                        peakQualifierRow.Noise = 0;
                    else
                        peakQualifierRow.Noise = peakQualifierRow.Height / peakQualifierRow.SignalToNoiseRatio;
                }
            }

        }

        private static void Convert_0x1000A_0x1000B(QuantitationDataSet dataSet)
        {
            // Clears the flag on every target compound and on each of its qualifiers.
            foreach (QuantitationDataSet.TargetCompoundRow tcr in dataSet.TargetCompound.Rows)
            {
                tcr.IntegrationParametersModified = false;

                foreach (QuantitationDataSet.TargetQualifierRow qr in tcr.GetTargetQualifierRows())
                {
                    qr.IntegrationParametersModified = false;
                }
            }
        }
        #endregion
    }
}
