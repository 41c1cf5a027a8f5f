using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// specifies the degree of isolation used
    /// </summary>
    public enum IsolationWindow : byte
    {
        /// <summary>
        /// unknown
        /// </summary>
        Unknown,
        /// <summary>
        /// isolates only lowest isotope
        /// </summary>
        LowestIsotopeOnly,
        /// <summary>
        /// some isotopes
        /// </summary>
        SomeIsotopes,
        /// <summary>
        /// all isotopes
        /// </summary>
        AllIsotopes,
    }
        
}
