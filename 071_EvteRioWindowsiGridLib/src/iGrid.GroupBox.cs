/*
 * Computes the height, bounds and drawing offsets of the group box strip above the column headers.
 * Its height is zero unless both the group box and the header are shown, and the drawing offsets
 * are all derived from the single column-header spacing value.
 */
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;

namespace EvteRio.Windows.iGridLib {
    public partial class iGrid {
	
        #region Internal Methods ****************************************************************

        /// <summary>
        /// Returns zero unless both the group box and the header are visible. Otherwise it adds one
        /// group box column header height, padding above and below, one vertical step per grouped
        /// column after the first in Steps layout, and the header horizontal grid line width when
        /// that line is visible. Example: header 20, padding 4, three grouped columns, step 6 gives
        /// 20 + 8 + 12 = 40.
        /// </summary>
        internal int GetGroupBoxHeight() {
            if (!fGroupBoxVisible || !fHeaderVisible)
                return 0;
            int gh = GetGroupBoxColHdrHeight() + 2 * fGroupBoxDrawPadding;
            int gc = GetGroupObjectColCount();
            if (gc > 0 && fGroupBoxLayout == iGGroupBoxLayout.Steps)
                gh += fGroupBoxDrawColHdrDY * (gc - 1);
            if (GetGridLineStyleParams(fHeaderHGridLinesStyle).Visible)
                gh += fHeaderHGridLinesStyle.Width;
            return gh;
        }

        /// <summary>
        /// The strip spans the client width minus both borders and the vertical scrollbar. In
        /// right-to-left mode it starts after the scrollbar, which then sits on the left.
        /// </summary>
        private System.Drawing.Rectangle GetGroupBoxBounds(bool rightToLeft) {
            if (!fGroupBoxVisible)
                return System.Drawing.Rectangle.Empty;
            int bw = GetEffectiveBorderWidth();
            int vbw = GetVScrollBarWidth();
            return new System.Drawing.Rectangle(rightToLeft ? bw + vbw : bw, bw, this.Width - 2 * bw - vbw, GetGroupBoxHeight());
        }

        internal void UpdateGroupBoxDrawParams() {
            fGroupBoxDrawPadding = fGroupBoxColHdrSpace;
            fGroupBoxDrawColHdrDX = fGroupBoxColHdrSpace;
            // The step is truncated to an int, so a spacing of 5 gives 7.
            fGroupBoxDrawColHdrDY = (int)(fGroupBoxColHdrSpace * 1.5);
            fGroupBoxDrawHLineWidth = fGroupBoxColHdrSpace + cDefaultHScrollSmallChange;
        }
        #endregion Internal Methods
    }
}
