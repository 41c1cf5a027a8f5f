using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public interface IiGControlPaint {
		void DrawSizeBox(System.Drawing.Graphics g, int x, int y, object width, object height, object align, bool hasSizeGrip);
		void DrawTreeButton(System.Drawing.Graphics g, int x, int y, int width, int height, bool isTreeButtonExpanded);
		void DrawHeader(System.Drawing.Graphics g, int x, int y, int width, int height, object xButton, object headerControlState, object controlsForeColor, System.Drawing.Color empty, System.Drawing.Color empty9, bool p10, bool p11, bool rightToLeft);
		void DrawHeader(System.Drawing.Graphics g, int x2, int y, int xx, int height1, object itemRight, object normal, System.Drawing.Color empty, System.Drawing.Color empty8, System.Drawing.Color empty9, bool p10, bool p11, bool rightToLeft);
		void DrawHeader(System.Drawing.Graphics g, int contentsAndFillX, int contentsAndFillY, int contentsAndFillWidth, int contentsAndFillHeight, object item, iGControlState state, System.Drawing.Color empty, System.Drawing.Color headerHotTrackBackColor, System.Drawing.Color headerPressedItemBackColor, bool drawBackground, bool drawSystemBackground, bool rightToLeft);
		System.Drawing.Size GetHeaderSortIconSize(System.Drawing.Size p0);
		void GetHeaderIndent(bool rightToLeft);
		bool HeaderHasBorder { get; set; }
		void DrawComboButton(System.Drawing.Graphics g, int x, int y, int width, int height, iGControlState buttonState, bool headerBg);
		void DrawEllipsisButton(System.Drawing.Graphics g, int x, int y, int width, int height, iGControlState ellipsisState);
		System.Drawing.Color ControlsDisabledForeColor { get; set; }
		System.Drawing.Color ControlsForeColor { get; set; }
		bool OffsetScrollBarCustomButtonImageWhenPressed { get; set; }
		Size GetCheckBoxSize(System.Drawing.Size p0);
		void DrawCheckBox(System.Drawing.Graphics g, int x, int y, int width, int height, System.Windows.Forms.CheckState checkState, iGControlState checkState_Priv);
		Size GetTreeButtonSize(System.Drawing.Size p0);
		object SupportedFunctions { get; set; }
		void DrawGroupBoxBackground(System.Drawing.Graphics g, int x, int y, int width, int height, bool rightToLeft);
	}
}
