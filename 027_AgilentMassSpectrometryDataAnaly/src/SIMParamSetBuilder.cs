/*
 * Builds extraction parameter sets for selected-ion monitoring. The chromatogram template is
 * preset with level and scan-type filters in the static constructor, and every access hands out a
 * clone of it. Chromatogram mass ranges come from a compound's m/z plus any extra values in its
 * MZAdditional text, or from a qualifier's single m/z. For spectra, the base settings are applied
 * and the mass range is then replaced with a new MinMaxRange.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal class SIMParamSetBuilder : ParamSetBuilder
    {
        #region fields
        private static IPSetExtractChrom sParamSet;
        private static IPSetExtractSpectrum sRequest;
        #endregion

        static SIMParamSetBuilder()
        {
            sParamSet = new PSetExtractChrom();
            sRequest = new PSetExtractSpectrum();
            // These filters are set once here, so every cloned chromatogram template starts with
            // this MS level and the SelectedIon scan-type filter.
            sParamSet.MSLevelFilter = MSLevel.MS;
            sParamSet.MSScanTypeFilter = MSScanType.SelectedIon;
        }

        protected override IPSetExtractChrom ExtractChromPSetTemplate
        {
            get
            {
                return sParamSet.Clone();
            }
        }

        protected override IPSetExtractSpectrum ExtractSpectrumPSetTemplate
        {
            get
            {
                return sRequest.Clone();
            }
        }

        protected override void DefineChromMassRange(IPSetExtractChrom paramSet, ITargetCompoundRow compoundRow)
        {
            // Nothing is set when the m/z is null or not positive, and MZAdditional is then
            // ignored even if it holds values.
            if (!compoundRow.IsMZNull() && 0 < compoundRow.MZ)
            {
                RangeCollection mzRangeCollection = new RangeCollection();
                IRange mzRange = GetMZRange(compoundRow);
                mzRangeCollection.DataUnit = ((IUnitsAndPrecision)mzRange).DataUnit;
                mzRangeCollection.DataValueType = ((IUnitsAndPrecision)mzRange).DataValueType;
                mzRangeCollection.Add(mzRange);
                // The extra ranges below are added to this same collection, so they share the unit
                // and value type taken from the primary range.
                paramSet.IncludeMassRanges = mzRangeCollection;
                // may have multiple targets
                if (!compoundRow.IsMZAdditionalNull())
                {
                    // Extra m/z values are separated by ';'. Entries that fail to parse are
                    // skipped silently. Parsing tries the invariant culture, then the current one.
                    string[] mzAdditionalArray = compoundRow.MZAdditional.Split(';');
                    foreach (string mzOfInterestString in mzAdditionalArray)
                    {
                        double mzOfInterest;
                        // Example: "150.1;200.5" adds two ranges after the primary one, three in
                        // all, and a trailing ';' yields an empty entry that neither parse
                        // accepts. The invariant parse reads '.' as the decimal point whatever the
                        // current culture is.
                        if (double.TryParse(mzOfInterestString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out mzOfInterest) || double.TryParse(mzOfInterestString, out mzOfInterest))
                        {
                            IRange mzOfInterestRange = GetMZRange(mzOfInterest, compoundRow);
                            paramSet.IncludeMassRanges.Add(mzOfInterestRange);
                        }
                    }
                }
            }
        }

        protected override void DefineChromMassRange(IPSetExtractChrom paramSet, ITargetQualifierRow qualifierRow)
        {
            // Unlike the compound overload, there is no positive-value check here, so a qualifier
            // m/z of 0 still produces a range.
            if (!qualifierRow.IsMZNull())
            {
                RangeCollection mzRangeCollection = new RangeCollection();
                IRange mzRange = GetMZRange(qualifierRow);
                mzRangeCollection.DataUnit = ((IUnitsAndPrecision)mzRange).DataUnit;
                mzRangeCollection.DataValueType = ((IUnitsAndPrecision)mzRange).DataValueType;
                mzRangeCollection.Add(mzRange);
                paramSet.IncludeMassRanges = mzRangeCollection;
            }
        }

        protected override void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet, ITargetCompoundRow compoundRow)
        {
            base.DefineSpectrumMassRange(paramSet, compoundRow);
            // Whatever mass range the base call set is discarded and replaced by a newly
            // constructed MinMaxRange.
            paramSet.MassRange = new MinMaxRange();
        }
    }
}
