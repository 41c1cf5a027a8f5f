namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// specifies the source of fragment ions when we show (in AnalysisAmdisHitInfoDialog)
    /// the chart showing which fragments are present for each file involved and match the
    /// library fragments.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum FragmentIonSource
    {
        /// <summary>
        /// FragmentIonSource_Unknown
        /// </summary>
        [DisplayTextResource("FragmentIonSource_Unknown")]
        Unknown,
        /// <summary>
        /// FragmentIonSource_Library
        /// </summary>
        [DisplayTextResource("FragmentIonSource_Library")]
        Library,
        /// <summary>
        /// FragmentIonSource_HighESpectrum
        /// </summary>
        [DisplayTextResource("FragmentIonSource_HighESpectrum")]
        HighESpectrum,
        /// <summary>
        /// FragmentIonSource_CEFSpectrum
        /// </summary>
        [DisplayTextResource("FragmentIonSource_CEFSpectrum")]
        CefSpectrum
    }
}
