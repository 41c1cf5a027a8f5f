namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Specifies the level of precursor ion coincidence caused by the declared width of the
    /// mass filter.
    /// </summary>
    /// <remarks>
    /// If the unit mass filter for a QQQ is set to a relatively narrow window (less than 1 amu)
    /// there is little chance that multiple unrelated precursor ions will let through to the
    /// collision cell.  If the mass window is set to a relatively wide window ( 4amu or more)
    /// than there is very high chance that the declared precursor ion be actually the sum of
    /// multiple unrelated precursor ion.
    /// <br/>
    /// The levels are defined strongly to the GUI, which simply displays the associated display text
    /// for each.
    /// </remarks>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DataIsolationWidth
    {
        /// <summary>
        /// DataIsolationWidth_Narrow
        /// </summary>
        [DisplayTextResource( "DataIsolationWidth_Narrow" )]       
        Narrow,
        /// <summary>
        /// DataIsolationWidth_Medium
        /// </summary>
        [DisplayTextResource( "DataIsolationWidth_Medium" )]
        Medium,
        /// <summary>
        /// DataIsolationWidth_Wide
        /// </summary>
        [DisplayTextResource( "DataIsolationWidth_Wide" )]
        Wide,
    }
}
