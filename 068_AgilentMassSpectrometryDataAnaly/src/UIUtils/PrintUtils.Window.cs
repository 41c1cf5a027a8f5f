namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// The preview dialog and window lookups PrintDataGridViewUtil names; the window calls take the managed path
    /// (the control tree) so they work without the native window manager.
    /// </summary>
    public static partial class PrintUtils
    {
        public class PrintPreviewDialog : System.Windows.Forms.PrintPreviewDialog
        {
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>The window's parent (1), root (2) or root owner (3) window; zero when the handle is no control.</summary>
        public static IntPtr GetAncestor(IntPtr hwnd, uint flags)
        {
            Control c = Control.FromHandle(hwnd);
            if (null == c)
            {
                return IntPtr.Zero;
            }
            if (1 == flags)
            {
                return null == c.Parent ? IntPtr.Zero : c.Parent.Handle;
            }
            while (null != c.Parent)
            {
                c = c.Parent;
            }
            Form f = c as Form;
            while (3 == flags && null != f && null != f.Owner)
            {
                f = f.Owner;
                c = f;
            }
            return c.Handle;
        }

        /// <summary>The window's bounds on the screen.</summary>
        public static bool GetWindowRect(HandleRef hwnd, out RECT rect)
        {
            rect = new RECT();
            Control c = Control.FromHandle(hwnd.Handle);
            if (null == c)
            {
                return false;
            }
            var r = null == c.Parent ? c.Bounds : c.Parent.RectangleToScreen(c.Bounds);
            rect.Left = r.Left;
            rect.Top = r.Top;
            rect.Right = r.Right;
            rect.Bottom = r.Bottom;
            return true;
        }
    }
}
