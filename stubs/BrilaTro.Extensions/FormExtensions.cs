// Stands in for the form extensions of the BrilaTro.Extensions helper assembly: saving a form's
// bounds and putting it back where it was, but only onto a screen that exists.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrilaTro.Extensions
{
    public static class FormExtensions
    {
        /// <summary>The bounds to store: the normal (not minimised or maximised) bounds.</summary>
        public static Rectangle SaveBounds(this Form form) =>
            form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;

        /// <summary>
        /// Applies stored bounds when they are not empty and lie on one of the screens; otherwise
        /// the form keeps its own position.
        /// </summary>
        public static void EnsureOnDesktop(this Form form, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            if (!Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(bounds)))
                return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = bounds;
        }

        public static void RestoreIfMinimized(this Form form)
        {
            if (form.WindowState == FormWindowState.Minimized)
                form.WindowState = FormWindowState.Normal;
        }
    }
}
