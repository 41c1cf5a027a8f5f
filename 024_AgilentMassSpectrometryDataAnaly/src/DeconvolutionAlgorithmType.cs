namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Specifies the types of algorithms used in the native deconvolution processes.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DeconvolutionAlgorithmType
    {
        /// <summary>
        /// DeconvolutionAlgorithmType_MaximumEntropy
        /// </summary>
        [DisplayTextResource("DeconvolutionAlgorithmType_MaximumEntropy")]
        MaximumEntropy = 0,
        /// <summary>
        /// DeconvolutionAlgorithmType_PeakModeling
        /// </summary>
        [DisplayTextResource("DeconvolutionAlgorithmType_PeakModeling")]
        PeakModeling = 1,
        /// <summary>
        /// DeconvolutionAlgorithmType_LMFE
        /// </summary>
        [DisplayTextResource("DeconvolutionAlgorithmType_LMFE")]
        LMFE = 2,
        /// <summary>
        /// Resolved Isotope.  This deconvolution algorithm is suited for stand alone 
        /// protein eluting from LC when it was ionized with certain ion source.  
        /// Isotope groups are extracted from the protein mass spectrum based on 
        /// their isotope spacing and isotope pattern matching.  
        /// It makes it straight forward to quickly deconvolute the protein charge 
        /// envelopes into relative accurate protein molecular mass.         
        /// </summary>
        [DisplayTextResource("DeconvolutionAlgorithmType_ResolvedIsotope")]
        ResolvedIsotope = 3,
        /// <summary>
        /// Agilent patented and proprietary protein deconvolution software. Proteins Reconstructed from Isotopic Spacing and Multiple charges (PRISM) uses the unique mass defects of proteins in the “neutral mass” space to deconvolute them from one or more zero-charged proteins into their corresponding m/z values within the charge envelopes. It does not perform mathematical deconvolution; it is a de-convoluting model.
        /// </summary>
        [DisplayTextResource("DeconvolutionAlgorithmType_PRISM")]
        PRISM = 4,
    }
}
