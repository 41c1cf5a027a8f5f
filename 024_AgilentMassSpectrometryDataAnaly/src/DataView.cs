namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Describes the main presenting orientation of the tools in the main data analysis
    /// session. Either the user is analyzing a/group/set of acquired data files to understand
    /// what compounds are in them, or is understanding what the samples mean to these compounds.
    /// While tools may still be used in either view, how they are exhibited varies between the two.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DataView
    {
        /// <summary>
        /// DataView_AnalysisCentric
        /// </summary>
        [DisplayTextResource("DataView_AnalysisCentric")]
        AnalysisCentric,
        /// <summary>
        /// DataView_DataCentric
        /// </summary>
        [DisplayTextResource("DataView_DataCentric")]
        DataCentric
    }
}
