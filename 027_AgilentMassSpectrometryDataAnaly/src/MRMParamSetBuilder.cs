/*
 * Supplies extraction parameter sets for MRM data, and each request starts from a clone of one of
 * two shared static templates. The chromatogram template is preset for MS/MS, multiple-reaction
 * scans and the MRM chromatogram type. Spectrum requests are narrowed to a compound's or
 * qualifier's selected m/z.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    // This creator is for MRM Source Files
    internal class MRMParamSetBuilder : ParamSetBuilder
    {
        // Create templates that can be cloned later
        private static IPSetExtractChrom sParamSet = new PSetExtractChrom();
        private static IPSetExtractSpectrum sRequest = new PSetExtractSpectrum();

        /// <summary>
        /// Runs once before the class is first used, so every chromatogram clone carries these
        /// filters; the spectrum template keeps the defaults of a new PSetExtractSpectrum.
        /// </summary>
        static MRMParamSetBuilder()
        {
            sParamSet.MSLevelFilter = MSLevel.MSMS;
            sParamSet.MSScanTypeFilter = MSScanType.MultipleReaction;
            sParamSet.ChromatogramType = ChromType.MultipleReactionMode;
        }

        protected override IPSetExtractChrom ExtractChromPSetTemplate
        {
            get { return MRMParamSetBuilder.sParamSet.Clone(); }
        }

        protected override IPSetExtractSpectrum ExtractSpectrumPSetTemplate
        {
            get { return MRMParamSetBuilder.sRequest.Clone(); }
        }

        // Build ParamSet Requests

        protected override void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet, ITargetCompoundRow compoundRow)
        {
            // An unset mass range becomes 0 to double.MaxValue, which leaves the m/z-of-interest
            // filter to do the narrowing.
            if (paramSet.MassRange == null)
                paramSet.MassRange = new MinMaxRange(0, double.MaxValue);
            // A null or non-positive selected m/z, e.g. 0, adds nothing. Otherwise the range is
            // appended, so repeated calls on one parameter set accumulate ranges.
            if (!compoundRow.IsSelectedMZNull() && 0 < compoundRow.SelectedMZ)
            {
                IRange selectedMZRange = ParamSetBuilder.GetSelectedMZRange(compoundRow);
                if (paramSet.MzOfInterestFilter == null)
                {
                    RangeCollection mzOfInterestFilter = new RangeCollection();
                    mzOfInterestFilter.DataValueType = DataValueType.LowPrecisionValues;
                    mzOfInterestFilter.DataUnit = DataUnit.Da;
                    mzOfInterestFilter.Add(selectedMZRange);
                    paramSet.MzOfInterestFilter = mzOfInterestFilter;
                }
                else
                    paramSet.MzOfInterestFilter.Add(selectedMZRange);
            }
        }

        protected override void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet, ITargetQualifierRow qualifierRow)
        {
            if (paramSet.MassRange == null)
                paramSet.MassRange = new MinMaxRange(0, double.MaxValue);
            // Clearing first leaves at most the qualifier's own range. The filter is left empty
            // when the qualifier's selected m/z is null or not positive.
            paramSet.MzOfInterestFilter.Clear();
            if (!qualifierRow.IsSelectedMZNull() && 0 < qualifierRow.SelectedMZ)
            {
                IRange selectedMZRange = ParamSetBuilder.GetSelectedMZRange(qualifierRow);
                paramSet.MzOfInterestFilter.Add(selectedMZRange);

            }
        }
    }
}
