namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Boolean parameter.
    /// </summary>
    public interface IBoolParameter : IParameter, ICollectionElement, System.ICloneable {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        bool Value { get; set; }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        bool DefaultValue { get; set; }

        /// <summary>
        /// Determines whether the specified parameter is equal to this one.
        /// </summary>
        bool Equals( IBoolParameter other );

        /// <summary>
        /// Creates a copy of this object as an interface.
        /// </summary>
        IBoolParameter Clone();
    }
}
