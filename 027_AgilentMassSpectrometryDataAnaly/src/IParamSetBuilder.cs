/*
 * Declares a builder that turns a target compound row, a qualifier row, an area correction, or
 * explicit retention-time and ion values into extraction parameter sets. Chromatogram builders
 * return IPSetExtractChrom and spectrum builders return IPSetExtractSpectrum. These are the same
 * types that IMSDataAccess's GetChromatogram and GetSpectrum overloads take, so a caller can build
 * a set here and pass it there.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// For converting a target compound, qualifier or area correction to IPSet objects that can be used for extracting data
    /// </summary>
    public interface IParamSetBuilder
    {
        IPSetExtractChrom GetTargetCompoundChromatogramParameters(ITargetCompoundRow compoundRow);

        IPSetExtractChrom GetTargetCompoundChromatogramParameters(ITargetCompoundRow compoundRow, bool optimizeForQuant);

        IPSetExtractChrom GetTargetQualifierChromatogramParameters(ITargetQualifierRow qualifierRow);

        IPSetExtractChrom GetTargetQualifierChromatogramParameters(ITargetQualifierRow qualifierRow, bool optimizeForQuant);

        IPSetExtractChrom GetAreaCorrectionChromatogramParameters(ITargetCompoundRow compoundRow, bool optimizeForQuant);

        IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(ITargetCompoundRow compoundRow, bool optimizeForQuant);

        IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(ITargetCompoundRow compoundRow, IChromPeak selectedPeak, bool optimizeForQuant);

        IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(ITargetCompoundRow compoundRow, double startRT, double endRT, bool optimizeForQuant);

        IPSetExtractSpectrum GetTargetQualifierSpectrumParameters(ITargetQualifierRow qualifierRow, bool optimizeForQuant);

        /// <summary>
        /// Takes the same retention window, precursor, product ions, polarity and compound row as
        /// the matching IMSDataAccess.GetChromatogram overload, plus the optimizeForQuant flag.
        /// </summary>
        IPSetExtractChrom GetChromatogramParameters(
            double rtStart,
            double rtEnd,
            double precursorIon,
            double[] productIons,
            IonPolarity ionPolarity,
            ITargetCompoundRow compoundRow,
            bool optimizeForQuant);
    }
}
