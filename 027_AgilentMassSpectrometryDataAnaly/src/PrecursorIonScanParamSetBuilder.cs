/*
 * Builds extraction parameter sets for precursor-ion scans by overriding the template and
 * mass-range hooks of ParamSetBuilder. For chromatograms, the row's selected m/z becomes the
 * included mass range and its m/z becomes the m/z-of-interest filter. For spectra, the base
 * settings are applied first, and a positive m/z then replaces the filter. Each template access
 * returns Clone() of a static instance rather than the instance itself.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal class PrecursorIonScanParamSetBuilder : ParamSetBuilder
    {
        #region fields
        private static IPSetExtractChrom sParamSet = new PSetExtractChrom();
        private static IPSetExtractSpectrum sRequest = new PSetExtractSpectrum();
        #endregion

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
            // The two columns are handled independently, and when one is null the matching
            // property keeps whatever the cloned template holds.
            if (!compoundRow.IsSelectedMZNull())
            {
                RangeCollection selectedMZRangeCollection = new RangeCollection();
                IRange selectedMZRange = GetSelectedMZRange(compoundRow);
                // The new collection takes its unit and value type from the range itself, which
                // must implement IUnitsAndPrecision or the cast throws InvalidCastException.
                selectedMZRangeCollection.DataUnit = ((IUnitsAndPrecision)selectedMZRange).DataUnit;
                selectedMZRangeCollection.DataValueType = ((IUnitsAndPrecision)selectedMZRange).DataValueType;
                selectedMZRangeCollection.Add(selectedMZRange);
                paramSet.IncludeMassRanges = selectedMZRangeCollection;
            }
            if (!compoundRow.IsMZNull())
            {
                RangeCollection mzRangeCollection = new RangeCollection();
                IRange mzRange = GetMZRange(compoundRow);
                mzRangeCollection.DataUnit = ((IUnitsAndPrecision)mzRange).DataUnit;
                mzRangeCollection.DataValueType = ((IUnitsAndPrecision)mzRange).DataValueType;
                mzRangeCollection.Add(mzRange);
                paramSet.MzOfInterestFilter = mzRangeCollection;    // product ions
            }
        }

        protected override void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet, ITargetCompoundRow compoundRow)
        {
            base.DefineSpectrumMassRange(paramSet, compoundRow);
            // Unlike the chromatogram path, an m/z of 0 or below leaves the filter from the base
            // call in place.
            if (!compoundRow.IsMZNull() && 0 < compoundRow.MZ)   // mz = 0 is OK for PIS/PePIS and should be skipped
            {
                RangeCollection mzRangeCollection = new RangeCollection();
                IRange mzRange = GetMZRange(compoundRow);
                mzRangeCollection.DataUnit = ((IUnitsAndPrecision)mzRange).DataUnit;
                mzRangeCollection.DataValueType = ((IUnitsAndPrecision)mzRange).DataValueType;
                mzRangeCollection.Add(mzRange);
                paramSet.MzOfInterestFilter = mzRangeCollection;    // product ions
            }
        }

        /// <summary>
        /// Appends one m/z range for each qualifier flagged AreaSum with a non-null m/z to the
        /// existing MzOfInterestFilter. That filter must already be non-null, for example after
        /// DefineSpectrumMassRange has set it from a positive m/z.
        /// </summary>
        private void AddSummedQualifiers(ITargetCompoundRow compoundRow, IPSetExtractSpectrum paramSet)
        {
            ITargetQualifierRow[] qualifierRows = compoundRow.GetQualifierRows();
            foreach (ITargetQualifierRow qualifier in qualifierRows)
            {
                if (!qualifier.IsAreaSumNull() && qualifier.AreaSum && !qualifier.IsMZNull())
                {
                    paramSet.MzOfInterestFilter.Add(GetMZRange(qualifier));
                }
            }
        }
    }
}
