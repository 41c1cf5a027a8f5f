namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Indicates which handle of a graphical object is to be resized.
    /// </summary>
    [DisplayTextResourceAssembly( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources" )]
    public enum GrabHandleClickPosition
    {
        /// <summary>
        /// GrabHandleClickPosition_TopLeft
        /// </summary>
        [DisplayTextResource( "GrabHandleClickPosition_TopLeft" )]
        TopLeft,
        /// <summary>
        /// GrabHandleClickPosition_BottomRight
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_BottomRight")]
        BottomRight,
        /// <summary>
        /// GrabHandleClickPosition_BottomLeft
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_BottomLeft")]
        BottomLeft,
        /// <summary>
        /// GrabHandleClickPosition_TopRight
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_TopRight")]
        TopRight,
        /// <summary>
        /// GrabHandleClickPosition_Top
        /// </summary>
        [DisplayTextResource( "GrabHandleClickPosition_Top" )]
        Top,
        /// <summary>
        /// GrabHandleClickPosition_Bottom
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_Bottom")]
        Bottom,
        /// <summary>
        /// GrabHandleClickPosition_Left
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_Left")]
        Left,
        /// <summary>
        /// GrabHandleClickPosition_Right
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_Right")]
        Right,
        /// <summary>
        /// GrabHandleClickPosition_PointerHead
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_PointerHead")]
        PointerHead,
        /// <summary>
        /// GrabHandleClickPosition_None
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_None")]
        None
    }
}
