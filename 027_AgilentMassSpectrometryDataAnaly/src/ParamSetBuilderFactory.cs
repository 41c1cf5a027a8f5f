/*
 * Hands out one shared parameter-set builder per scan-type string. The builders sit in a table
 * filled once by the static constructor, so repeated requests for the same scan type return the
 * same builder object. There are three overloads: one takes a compound row, one a qualifier row
 * and one a ScanType value. For a compound row, a missing or unmapped scan type is traced and
 * raises ApplicationException, while the qualifier and enum overloads return null for an unmapped
 * type. A qualifier row with no scan type of its own falls back to its parent compound row, and so
 * to the throwing overload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public static class ParamSetBuilderFactory
    {
        private const string CatBase = "ParamSetBuilderFactory"; //$NON-NLS-1
        private const string CatError = "[ERROR] " + CatBase;    //$NON-NLS-1

        #region fields and constructor
        /// <summary>
        /// Keyed by the scan-type strings from Enums and only read after the static constructor, so
        /// every lookup shares the builder instances stored here.
        /// </summary>
        private static readonly Dictionary<string, IParamSetBuilder> scanTypeTable;

        static ParamSetBuilderFactory()
        {
            // Dictionary.Add throws on a duplicate key, so two Enums constants with equal strings
            // would make type initialization fail.
            scanTypeTable = new Dictionary<string, IParamSetBuilder>();
            scanTypeTable.Add(Enums.ScanType_MRM, new MRMParamSetBuilder());
            scanTypeTable.Add(Enums.ScanType_Ms1Scan, new Ms1ScanParamSetBuilder());
            scanTypeTable.Add(Enums.ScanType_Ms2Scan, new Ms2ScanParamSetBuilder());
            // Neutral gain and neutral loss each get their own instance of the same builder class;
            // the two SIM entries below likewise hold separate SIMParamSetBuilder instances.
            scanTypeTable.Add(Enums.ScanType_NeutralGain, new NeutralLossScanParamSetBuilder()); // Use same PSet builder for NL and NG
            scanTypeTable.Add(Enums.ScanType_NeutralLoss, new NeutralLossScanParamSetBuilder());
            scanTypeTable.Add(Enums.ScanType_PrecursorIon, new PrecursorIonScanParamSetBuilder());
            scanTypeTable.Add(Enums.ScanType_ProductIon, new ProductIonScanParamSetBuilder());
            scanTypeTable.Add(Enums.ScanType_Ms1SIM, new SIMParamSetBuilder());
            scanTypeTable.Add(Enums.ScanType_Ms2SIM, new SIMParamSetBuilder());
        }
        #endregion

        #region factory methods
        public static IParamSetBuilder GetInstance(ITargetCompoundRow compoundRow)
        {
            // A null scan type is kept as null and never passed to ContainsKey, which throws
            // ArgumentNullException on a null key; it falls through to the error branch instead.
            string scanType = compoundRow.IsScanTypeNull() ? null : compoundRow.ScanType;
            if (scanType != null && scanTypeTable.ContainsKey(scanType))
            {
                return scanTypeTable[scanType];
            }
            else
            {
                Trace.WriteLineIf(ts.TraceError, "Unknown scan type: " + scanType, CatError);  //$NON-NLS-1
                // The localized UnknownScanType message is formatted with the UI culture and the
                // scan type, which shows as empty when it was null.
                throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture,
                    Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources.UnknownScanType, scanType));
            }
        }

        public static IParamSetBuilder GetInstance(ITargetQualifierRow qualifierRow)
        {
            // With no scan type on the qualifier, the parent compound row decides, so this path
            // can throw where an unknown qualifier scan type only yields null.
            if (qualifierRow.IsScanTypeNull())
            {
                return ParamSetBuilderFactory.GetInstance(qualifierRow.GetTargetCompoundRowParent());
            }
            string scanType = qualifierRow.ScanType;
            if (scanTypeTable.ContainsKey(scanType))
            {
                return scanTypeTable[scanType];
            }
            // Callers of this overload and the ScanType overload must handle a null builder.
            return null;
        }

        public static IParamSetBuilder GetInstance(ScanType scanType)
        {
            string scanTypeString = Enums.GetScanTypeString(scanType);
            if (scanTypeTable.ContainsKey(scanTypeString))
            {
                return scanTypeTable[scanTypeString];
            }
            return null;
        }
        #endregion
    }
}
