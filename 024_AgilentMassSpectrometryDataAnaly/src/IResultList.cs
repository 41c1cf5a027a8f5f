using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The results attached to a data object.
    /// </summary>
    public interface IResultList
    {
        /// <summary>The first result that is of the given type, or null.</summary>
        IResult ResultOfType(Type resultType);

        void Clear();
    }
}
