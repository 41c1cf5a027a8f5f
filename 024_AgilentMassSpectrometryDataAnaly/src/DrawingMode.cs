namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// drawing Mode
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DrawingMode
    {
        /// <summary>
        /// DrawingMode_Point
        /// </summary>
        [DisplayTextResource("DrawingMode_Point")]
        Point = 0,
        /// <summary>
        /// DrawingMode_Line
        /// </summary>
        [DisplayTextResource("DrawingMode_Line")]
        Line = 1,
        /// <summary>
        /// DrawingMode_Connected
        /// </summary>
        [DisplayTextResource("DrawingMode_Connected")]
        Connected = 2,
        // Names the .d reader (065) uses.
        Discrete = Point,
        Continuous = Line,
        Centroid = 3,
        // Names the Qual data-access fragment (023) uses.
        [DisplayTextResource("DrawingMode_Point")]
        Points = Point,
        Stick = Centroid,
    }
}
