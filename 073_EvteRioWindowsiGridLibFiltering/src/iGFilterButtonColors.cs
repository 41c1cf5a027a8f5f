/*
 * Holds the two colours used to draw the filter buttons. Unlike the filter box colours, a change
 * takes effect by invalidating the target grid so the buttons repaint. The defaults are fixed
 * colours rather than system colours, and the ShouldSerialize/Reset pairs keep only changed values
 * in designer output.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering {
    public sealed class iGFilterButtonColors {
        private readonly iGAutoFilterManager fAFM;
        private Color fBackColorHot = cDefaultBackColorHot;
        private Color fForeColor = cDefaultForeColor;

        internal iGFilterButtonColors(iGAutoFilterManager afm) {
            fAFM = afm;
        }

        [Description("The basic color of the filter button background when the mouse pointer is over it " +
                     "or the filter box is opened.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color BackColorHot {
            get { return fBackColorHot; }
            set {
                fBackColorHot = value;
                InvalidateGrid();
            }
        }

        private bool ShouldSerializeBackColorHot() {
            return BackColorHot != cDefaultBackColorHot;
        }

        private void ResetBackColorHot() {
            BackColorHot = cDefaultBackColorHot;
        }

        [Description("The main color used to draw the filter button contents and its border.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color ForeColor {
            get { return fForeColor; }
            set {
                fForeColor = value;
                InvalidateGrid();
            }
        }

        private bool ShouldSerializeForeColor() {
            return ForeColor != cDefaultForeColor;
        }

        private void ResetForeColor() {
            ForeColor = cDefaultForeColor;
        }

        // -----
        private void InvalidateGrid() {
            if (!fAFM.IsDesignMode) {
                if (fAFM.Grid != null) {
                    ((Control) fAFM.Grid).Invalidate();
                }
            }
        }

        // -----
        private static readonly Color cDefaultBackColorHot = Color.BlanchedAlmond;
        private static readonly Color cDefaultForeColor = Color.FromArgb(30, 30, 30);
    }
}
