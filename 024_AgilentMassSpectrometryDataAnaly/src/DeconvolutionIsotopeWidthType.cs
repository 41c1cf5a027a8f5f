namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Indicates how the isotopic width should be set for the deconvolution process.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DeconvolutionIsotopeWidthType
    {
        /// <summary>
        /// DeconvolutionIsotopeWidthType_Automatic
        /// </summary>
        [DisplayTextResource("DeconvolutionIsotopeWidthType_Automatic")]
        Automatic,
        /// <summary>
        /// DeconvolutionIsotopeWidthType_OldAutomatic
        /// </summary>
        [DisplayTextResource("DeconvolutionIsotopeWidthType_OldAutomatic")]
        OldAutomatic,
        /// <summary>
        /// DeconvolutionIsotopeWidthType_Specified
        /// </summary>
        [DisplayTextResource("DeconvolutionIsotopeWidthType_Specified")]
        Specified
    }
}
