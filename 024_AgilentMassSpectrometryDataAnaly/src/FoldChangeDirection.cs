namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Direction of the fold chnage in region
    /// </summary>
    [DisplayTextResourceAssembly( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources" )]
    public enum FoldChangeDirection
    {
        /// <summary>
        /// ResultAttribute_UpRegulation
        /// </summary>
        [DisplayTextResource( "ResultAttribute_UpRegulation" )]
        UpRegulation,
        /// <summary>
        /// ResultAttribute_DownRegulation
        /// </summary>
        [DisplayTextResource( "ResultAttribute_DownRegulation" )]
        DownRegulation,
        /// <summary>
        /// ResultAttribute_NoChange
        /// </summary>
        [DisplayTextResource( "ResultAttribute_NoChange" )]
        NoChange,
        /// <summary>
        /// ResultAttribute_Indeterminant
        /// </summary>
        [DisplayTextResource( "ResultAttribute_Indeterminant" )]
        Indeterminant,
    }
}
