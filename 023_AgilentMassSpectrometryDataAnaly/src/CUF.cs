/*
 * Checks parameter sets before they are used. An exclude-mass set is only checked when one is
 * given. An extract-chromatogram set must be non-null, pass its own Validate, and name both a scan
 * type and an ion polarity, and each failure raises its own exception.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.CommonAlgorithm;


using BUF = Agilent.MassSpectrometry.DataAnalysis.DataAccess.BDADbgUtilityFunctions;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines the CUF (Common Utility Functions) class.
    /// </summary>
    internal static class CUF
    {
        private static void Validate(IPSetExcludeMass excludeParamSet)
        {
            if (excludeParamSet != null)
            {
                if (!excludeParamSet.Validate())
                    throw new ArgumentException(Resources.ExcludeParamSet_Not_Valid);
            }
        }

        public static void Validate(IPSetExtractChrom extractParamSet)
        {
            if (extractParamSet == null)
                throw new ArgumentNullException(Resources.PSetExtractChrom_Object);

            // The set's own Validate runs first, so the scan type and polarity checks below only
            // see sets that pass it.
            if (!extractParamSet.Validate())
                throw new System.IO.InvalidDataException(Resources.PSetExtractChrom_Object_Not_Valid);

            //ScanType
            if (extractParamSet.MSScanTypeFilter == MSScanType.NotSpecified)
                throw new InvalidDataException(BUF.FormatMessageString("ScanType_Unspecified", null));
            if (IonPolarity.Unassigned == extractParamSet.IonPolarityFilter)
                throw new System.IO.InvalidDataException(BUF.FormatMessageString("Ionpolarity_Unassigned", null));
        }
    }
}
