/*
 * Declares the painting contract the grid uses for its built-in visual parts: the size box, tree
 * buttons, column headers, combo and ellipsis buttons, check boxes and group box backgrounds. Each
 * Draw method takes a Graphics and a target area given as x, y, width and height. The Get methods
 * return sizes and header indents for layout, and the fore colors can be read and written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public interface IiGControlPaint {
		void DrawSizeBox(Graphics g, int x, int y, int width, int height, iGSizeBoxAlign align, bool hasSizeGrip);
		void DrawTreeButton(System.Drawing.Graphics g, int x, int y, int width, int height, bool isTreeButtonExpanded);
		void DrawHeader(Graphics g, int x, int y, int width, int height, iGHeaderPart part, iGControlState state, Color foreColor, Color hotTrackBackColor, Color pressedBackColor, bool drawBackground, bool drawSystemBackground, bool rightToLeft);
		System.Drawing.Size GetHeaderSortIconSize(System.Drawing.Size size);
		iGIndent GetHeaderIndent(bool rightToLeft);
		bool HeaderHasBorder { get; }
		void DrawComboButton(System.Drawing.Graphics g, int x, int y, int width, int height, iGControlState buttonState, bool headerBg);
		void DrawEllipsisButton(System.Drawing.Graphics g, int x, int y, int width, int height, iGControlState ellipsisState);
		System.Drawing.Color ControlsDisabledForeColor { get; set; }
		System.Drawing.Color ControlsForeColor { get; set; }
		bool OffsetScrollBarCustomButtonImageWhenPressed { get; }
		Size GetCheckBoxSize(System.Drawing.Size size);
		void DrawCheckBox(System.Drawing.Graphics g, int x, int y, int width, int height, System.Windows.Forms.CheckState checkState, iGControlState checkState_Priv);
		Size GetTreeButtonSize(System.Drawing.Size size);
		iGControlPaintFunctions SupportedFunctions { get; }
		void DrawGroupBoxBackground(System.Drawing.Graphics g, int x, int y, int width, int height, bool rightToLeft);
	}
}
