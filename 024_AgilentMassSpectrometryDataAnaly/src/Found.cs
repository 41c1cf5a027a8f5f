namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Define compound flag in the spectra of the spectral difference region for comparative compounds
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum Found
    {
        /// <summary>
        /// Found_InReference
        /// </summary>
        [DisplayTextResource("Found_InReference")]
        InReference,
        /// <summary>
        /// Found_InSample
        /// </summary>
        [DisplayTextResource("Found_InSample")]
        InSample,
        /// <summary>
        /// Found_InBoth
        /// </summary>
        [DisplayTextResource("Found_InBoth")]
        InBoth
    }
}
