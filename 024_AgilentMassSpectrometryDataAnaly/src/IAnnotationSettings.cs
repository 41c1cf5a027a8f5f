namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Original and current state of an annotation.
    /// </summary>
    public interface IAnnotationSettings {
        /// <summary>
        /// Gets or sets the original annotation.
        /// </summary>
        IAnnotation OriginalAnnotation { get; set; }

        /// <summary>
        /// Gets or sets the current annotation.
        /// </summary>
        IAnnotation CurrentAnnotation { get; set; }
    }
}
