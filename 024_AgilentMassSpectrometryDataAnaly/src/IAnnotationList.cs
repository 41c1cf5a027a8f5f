using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// List of annotations.
    /// </summary>
    public interface IAnnotationList : System.ICloneable {
        /// <summary>
        /// Gets the annotations.
        /// </summary>
        List<IAnnotation> Annotations { get; }

        /// <summary>
        /// Creates and initializes an annotation of the specified category.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="iAnnotation">The annotation to initialize from.</param>
        /// <returns>The new annotation.</returns>
        IAnnotation CreateAndInit( AnnotationCategory category, IAnnotation iAnnotation );

        /// <summary>
        /// Adds the specified annotation.
        /// </summary>
        /// <param name="annotation">The annotation.</param>
        void Add( IAnnotation annotation );

        /// <summary>
        /// Deletes the specified annotation.
        /// </summary>
        /// <param name="annotation">The annotation.</param>
        void Delete( IAnnotation annotation );

        /// <summary>
        /// Gets the annotation with the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The annotation.</returns>
        IAnnotation GetAnnotationWithID( int id );
    }
}
