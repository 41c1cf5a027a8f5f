namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Batch extractor file filter parameter.
    /// </summary>
    public interface IBatchExtractorFileFilter : IParameter, ICollectionElement, System.ICloneable {
        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        ICoreList<IBatchExtractorFileSelect> DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        ICoreList<IBatchExtractorFileSelect> Value { get; set; }

        /// <summary>
        /// Creates a copy of this object as an interface.
        /// </summary>
        IBatchExtractorFileFilter Clone();

        /// <summary>
        /// Determines whether the specified filter is equal to this one.
        /// </summary>
        bool Equals( IBatchExtractorFileFilter other );
    }
}
