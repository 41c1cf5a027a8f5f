using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Caliper interface
    /// </summary>
    public interface ICaliper : IAnnotation 
    {
        /// <summary>
        /// Gets or sets the start X data value.
        /// </summary>
        /// <value>The start X data.</value>
        double StartDataX { get; set; }

        /// <summary>
        /// Gets or sets the start Y data value.
        /// </summary>
        /// <value>The start Y data.</value>
        double StartDataY { get; set; }

        /// <summary>
        /// Gets or sets the text orientation.
        /// </summary>
        /// <value>The text orientation.</value>
        Orientation TextOrientation { get; set; }

        /// <summary>
        /// Gets or sets the text font.
        /// </summary>
        /// <value>The text font.</value>
        Font TextFont { get; set; }

        #region Specific Methods
        /// <summary>
        /// Calculates the and generate text.
        /// </summary>
        /// <param name="startDataX">The start data X.</param>
        /// <param name="endDataX">The end data X.</param>
        /// <returns>The calculated text to display.</returns>
        string CalculateAndGenerateText(double startDataX, double endDataX);
        #endregion
    } // ICaliper interface

}
