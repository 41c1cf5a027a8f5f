using System;

namespace Biochemistry
{
    /// <summary>
    /// A minimal interface providing access to useful isotope weight information
    /// commonly used (IE, in proteomics to get "the mass"...
    /// </summary>
    public interface IIsotopeLW
    {
        /// <summary>
        /// Mass of the isotope, together with its natural abundance.
        /// </summary>
        double Mass { get; }
        Single Abundance { get; }
    }
}
