using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Algorithm information data structure.
    /// </summary>
    public interface IAlgorithmInfo : System.ICloneable {
        /// <summary>
        /// Name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// VariationName.
        /// </summary>
        string VariationName { get; }

        /// <summary>
        /// Version.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Author.
        /// </summary>
        string Author { get; }

        /// <summary>
        /// A A <see cref="IParameterSet"/>
        /// </summary>
        List<IParameterSet> ParameterSets { get; }

        /// <summary>
        /// The spectrum extract details.
        /// </summary>
        SpectrumExtractDetails SpectrumDetails { get; }

        /// <summary>
        /// Create a clone of this object, returned as the interface type for ease in GUI code.
        /// </summary>
        /// <returns>clone as interface</returns>
        IAlgorithmInfo Clone();
    }
}
