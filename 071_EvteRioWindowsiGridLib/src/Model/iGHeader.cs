/*
 * Collects the default values for the column header's look. These are mostly system colors and
 * one-pixel solid ControlDark pens, with a null image list and font, and Color.Empty for the
 * hot-track and pressed backgrounds. Height reads the whole header area height from the grid, but
 * writing it sets only the last header row, at index fHeaderRowCount - 1. With several header
 * rows, a read after a write can therefore return more than the written value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The column header settings of an iGrid (Header).</summary>
	public class iGHeader {
		public static readonly Color cDefaultForeColor = SystemColors.ControlText;
		public static readonly Color cDefaultSortInfoColor = SystemColors.ControlDark;
		public static readonly ImageList cDefaultImageList = null;
		public static readonly Color cDefaultHotTrackForeColor = SystemColors.HotTrack;
		public static readonly Color cDefaultHotTrackBackColor = Color.Empty;
		public static readonly Color cDefaultPressedItemBackColor = Color.Empty;
		public static readonly iGPenStyle cDefaultGridLinesStyle = new iGPenStyle(SystemColors.ControlDark, 1, DashStyle.Solid);
		public static readonly iGPenStyle cDefaultSeparatingLine = new iGPenStyle(SystemColors.ControlDark, 1, DashStyle.Solid);
		public static readonly Font cDefaultFont = null;
		private readonly iGrid fGrid;
		public iGHeader(iGrid grid) { fGrid = grid; }
		/// <summary>The height of the header area.</summary>
		public int Height { get { return fGrid.GetHeaderAreaHeight(); } set { fGrid.SetHeaderRowHeight(fGrid.fHeaderRowCount - 1, value, true); } }
	}
}
