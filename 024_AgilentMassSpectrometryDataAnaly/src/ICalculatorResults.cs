using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Calculator results interface.
    /// </summary>
    public interface ICalculatorResults : IResult, IConvertibleValueContainer, IAdjustDelayTime {
        /// <summary>
        /// Gets the data set.
        /// </summary>
        DataSet DataSet { get; }

        /// <summary>
        /// Creates a deep copy of this object as an interface
        /// </summary>
        ICalculatorResults Clone();

        /// <summary>
        /// Gets the note and standard attribute definitions for the calculator hits.
        /// </summary>
        IResultAttributeDefinitions ItemAttributeDefinitions {
            // Getter only, so the definitions cannot be replaced through this interface; they
            // describe the calculator hits' attributes.
            get;
        }
    }
}
