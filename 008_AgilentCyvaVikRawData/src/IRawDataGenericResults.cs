using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Generic results, e.g data sources for GPC results
    /// </summary>
    public interface IRawDataGenericResults:IRawData
    {
        /// <summary>
        /// content, as held in the GenericParts items in the package
        /// </summary>
        byte[] Content { get; }
    }
}
