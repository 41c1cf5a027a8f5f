namespace Agilent.MassSpectrometry.PeltetecWS
{
    /// <summary>    
    /// Contains values describing how the origin is treated in a curve fit.
    /// </summary>
    public enum PeltetecCurveFitOrigin
    {
        /// <summary>
        /// The enumeration's value is not known.
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// Force is 1, Include is 2 and Ignore is 3. Keep this order to preserve the numeric
        /// values.
        /// </summary>
        Force, 
        Include, 
        Ignore
    }

    /// <summary>
    /// Contains values describing the curve fit types that can be used.
    /// </summary>
    public enum PeltetecCurveFitType
    {      
        /// <summary>
        /// The enumeration's value is not known.
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// Linear is 1, Quadratic is 2 and Cubic is 3.
        /// </summary>
        Linear,
        Quadratic,
        Cubic,
    }
}
