namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// How was the Total EIC baseline assigned.
    /// </summary>
    public enum IsotopologueEicBaselineType
    { 
        /// <summary>
        /// The baseline has not yet been assigned.
        /// </summary>
        Unassigned, 
        /// <summary>
        /// No baseline was used.
        /// </summary>
        None, 
        /// <summary>
        /// A flat baseline was used.
        /// </summary>
        Flat, 
        /// <summary>
        /// A sloped baseline was used.
        /// </summary>
        Sloped 
    }
}
