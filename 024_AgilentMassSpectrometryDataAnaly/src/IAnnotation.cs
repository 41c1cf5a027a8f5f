using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Annotation drawn on a plot pane.
    /// </summary>
    public interface IAnnotation : System.ICloneable {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Draws the annotation.
        /// </summary>
        /// <param name="g">The graphics.</param>
        /// <param name="pane">The pane.</param>
        /// <param name="paneRect">The pane rectangle.</param>
        void Draw( Graphics g, Agilent.MassSpectrometry.GUI.Plot.Pane pane, Rectangle paneRect );

        /// <summary>
        /// Determines whether the annotation is hit by the specified rectangle.
        /// </summary>
        /// <param name="rect">The rectangle.</param>
        /// <param name="pane">The pane.</param>
        /// <returns>true if hit.</returns>
        bool IsHit( Rectangle rect, Agilent.MassSpectrometry.GUI.Plot.Pane pane );

        /// <summary>
        /// Determines whether the annotation is hit at the specified control coordinates.
        /// </summary>
        /// <param name="xInControlCoor">The x coordinate.</param>
        /// <param name="yInControlCoor">The y coordinate.</param>
        /// <param name="pane">The pane.</param>
        /// <returns>true if hit.</returns>
        bool IsHit( int xInControlCoor, int yInControlCoor, Agilent.MassSpectrometry.GUI.Plot.Pane pane );

        /// <summary>
        /// Gets or sets the normalization information.
        /// </summary>
        INormalizationInfo NormalizationInformation { get; set; }
    }
}
