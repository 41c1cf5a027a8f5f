using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Conversions between the data-system scan types and levels and the Quant scan types.
    /// </summary>
    public static class Enums
    {
        private static readonly MSScanType[] SingleScanTypes = new MSScanType[]
        {
            MSScanType.Scan, MSScanType.SelectedIon, MSScanType.HighResolutionScan, MSScanType.TotalIon,
            MSScanType.MultipleReaction, MSScanType.ProductIon, MSScanType.PrecursorIon,
            MSScanType.NeutralLoss, MSScanType.NeutralGain
        };

        /// <summary>The single scan types whose flags are set in scanType, lowest first.</summary>
        public static MSScanType[] ParseScanTypes(MSScanType scanType)
        {
            List<MSScanType> types = new List<MSScanType>();
            foreach (MSScanType t in SingleScanTypes)
            {
                if ((scanType & t) == t)
                {
                    types.Add(t);
                }
            }
            return types.ToArray();
        }

        /// <summary>The scan type's name, single types joined by ", " for a combination.</summary>
        public static string GetMSScanTypeString(MSScanType scanType)
        {
            MSScanType[] types = ParseScanTypes(scanType);
            if (types.Length == 0)
            {
                return MSScanType.Unspecified.ToString();
            }
            return string.Join(", ", Array.ConvertAll(types, t => t.ToString()));
        }

        /// <summary>The Quant scan type of a data-system scan type (its lowest flag); Ms1Scan when none fits.</summary>
        public static ScanType ToScanType(MSScanType scanType)
        {
            MSScanType[] types = ParseScanTypes(scanType);
            switch (types.Length > 0 ? types[0] : MSScanType.Unspecified)
            {
                case MSScanType.SelectedIon:
                    return ScanType.Ms1SIM;
                case MSScanType.MultipleReaction:
                    return ScanType.MRM;
                case MSScanType.ProductIon:
                    return ScanType.ProductIon;
                case MSScanType.PrecursorIon:
                    return ScanType.PrecursorIon;
                case MSScanType.NeutralLoss:
                    return ScanType.NeutralLoss;
                case MSScanType.NeutralGain:
                    return ScanType.NeutralGain;
                default:
                    return ScanType.Ms1Scan;
            }
        }

        /// <summary>MS for the single-stage scan types, MSMS for the tandem ones.</summary>
        public static MSLevel ToMSLevel(ScanType scanType)
        {
            return (scanType == ScanType.Ms1Scan || scanType == ScanType.Ms1SIM) ? MSLevel.MS : MSLevel.MSMS;
        }
    }
}
