/*
 * Builds extraction parameter sets for product-ion scans from cloned static templates, leaving
 * chromatogram mass ranges to the base ParamSetBuilder. For spectra it applies the base settings,
 * then narrows the m/z-of-interest filter to the row's selected m/z.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal class ProductIonScanParamSetBuilder : ParamSetBuilder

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

        protected override void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet, ITargetCompoundRow compoundRow)
        {
            base.DefineSpectrumMassRange(paramSet, compoundRow);

            // A single-range collection replaces any filter set by the base call, and a null or
            // non-positive selected m/z keeps the base result. Unit and value type come from the
            // range, which must implement IUnitsAndPrecision.
            if (!compoundRow.IsSelectedMZNull() && 0 < compoundRow.SelectedMZ)  // export quant transition selected mz = 0 shall be skipped
            {
                RangeCollection selectedMZRangeCollection = new RangeCollection();
                IRange selectedMZRange = GetSelectedMZRange(compoundRow);
                selectedMZRangeCollection.DataUnit = ((IUnitsAndPrecision)selectedMZRange).DataUnit;
                selectedMZRangeCollection.DataValueType = ((IUnitsAndPrecision)selectedMZRange).DataValueType;
                selectedMZRangeCollection.Add(selectedMZRange);
                paramSet.MzOfInterestFilter = selectedMZRangeCollection;    // precursor ions
            }
        }
    }
}
