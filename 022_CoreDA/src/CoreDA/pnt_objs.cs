using System;
using System.Drawing;
using Agilent.MassSpectrometry.MSDChem;

namespace CoreDA
{
    public class PI_I64RECT
    {
        /// <summary>
        /// Uses 64-bit longs, unlike the int-based Rectangle fields, so zoom bounds beyond int
        /// range still fit.
        /// </summary>
        public long left, top, right, bottom;
    }

    public class PAINTINFO
    {
        public short version;
        public bool toClip; // True if drawing to Clipboard
        public IntPtr hWnd = IntPtr.Zero;
        public Graphics hDC;
        public Graphics hIC;
        public OBJ_BASECLASS pObj;
        /// <summary>
        /// Both rectangles start as Rectangle.Empty, and data_color as Color.Empty, meaning not yet
        /// set.
        /// </summary>
        public Rectangle rectDraw = Rectangle.Empty;
        public Rectangle rectZoom = Rectangle.Empty;
        /// <summary>
        /// Created per instance, so each PAINTINFO owns a separate zoom rectangle.
        /// </summary>
        public PI_I64RECT lrectZoom = new PI_I64RECT();
        public Color data_color = Color.Empty;
        public int datascalex;
        public int type;
        public int maxinty;          // max intensity of spectrum;
        public int maxintx;
        public int drawWidth;     // this followings are mainly in pixels
        public int drawHeight;    // the width of the plot
        public int charWidth;             // average character width
        public int charHeight;            // chararacter height
        public int objnum;              // the obj number of the caller.
        public bool separated;
        public int nObjs;           // the total number of an object (used for tic)

    };
}
