namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Conversions between parameter sets / data objects and BDA types.
    /// </summary>
    public interface IBDAConversion {
        /// <summary>
        /// Converts to a BDA spectrum filter.
        /// </summary>
        IBDASpecFilter ToBdaSpecFilter( IPSetExtractSpectrum psetSpectrum );

        /// <summary>
        /// Converts to a BDA peak spectrum filter.
        /// </summary>
        IBDAPeakSpecFilter ToBdaPeakSpecFilter( IPSetPeakSpectrumExtraction psetApse, SpecType specType, MSLevel msLevel );

        /// <summary>
        /// Converts to BDA peak spectrum parameters.
        /// </summary>
        IBDAPeakSpectrumParameters ToBdaPeakSpectrumParameters( IPSetPeakSpectrumExtraction psetApse, IPSetExtractSpectrum psetSpectrum, IChromatogram sourceChromatogram, ISpectrum[] backgroundSpectrum, int peakIndex );

        /// <summary>
        /// Converts to BDA peak spectrum parameters.
        /// </summary>
        IBDAPeakSpectrumParameters ToBdaPeakSpectrumParameters( IBDAPeakSpecFilter peakSpecFilter, IBDASpecFilter specFilter, IBDAChromData chromData, ILwChromPeakList chromPeakList, int peakIndex );

        /// <summary>
        /// Creates a spectrum from BDA spectrum data.
        /// </summary>
        ISpectrum FromBdaSpecData( IBDASpecData specData );

        /// <summary>
        /// Converts to a BDA chromatogram filter.
        /// </summary>
        IBDAChromFilter ToBdaChromFilter( IPSetExtractChrom psetChrom );

        /// <summary>
        /// Creates a chromatogram from BDA chromatogram data.
        /// </summary>
        IChromatogram FromBdaChromData( IBDAChromData chromData );
    }
}
