using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib {
	/// <summary>Places images inside an area and mirrors alignments and indents for right-to-left layout.</summary>
	public static class iGAligner {
		public static iGIndent RtlTranslateIndent(iGIndent indent) { return new iGIndent(indent.Right, indent.Top, indent.Left, indent.Bottom); }

		public static ContentAlignment RtlTranslateContentAlignment(ContentAlignment align) {
			switch (align) {
				case ContentAlignment.TopLeft: return ContentAlignment.TopRight;
				case ContentAlignment.TopRight: return ContentAlignment.TopLeft;
				case ContentAlignment.MiddleLeft: return ContentAlignment.MiddleRight;
				case ContentAlignment.MiddleRight: return ContentAlignment.MiddleLeft;
				case ContentAlignment.BottomLeft: return ContentAlignment.BottomRight;
				case ContentAlignment.BottomRight: return ContentAlignment.BottomLeft;
				default: return align;
			}
		}

		/// <summary>
		/// Moves (x, y), the top left of an area width x height, to where an image of the given size
		/// stands with the alignment inside the area less the indent.
		/// </summary>
		public static void AdjustImageLocation(ref int x, ref int y, int width, int height, int imageWidth, int imageHeight, ContentAlignment align, iGIndent indent, bool rightToLeft) {
			if (rightToLeft) { align = RtlTranslateContentAlignment(align); indent = RtlTranslateIndent(indent); }
			int left = x + Math.Max(indent.Left, 0), top = y + Math.Max(indent.Top, 0);
			int w = width - Math.Max(indent.Left, 0) - Math.Max(indent.Right, 0), h = height - Math.Max(indent.Top, 0) - Math.Max(indent.Bottom, 0);
			switch (align) {
				case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter: x = left + (w - imageWidth) / 2; break;
				case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight: x = left + w - imageWidth; break;
				default: x = left; break;
			}
			switch (align) {
				case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight: y = top + (h - imageHeight) / 2; break;
				case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight: y = top + h - imageHeight; break;
				default: y = top; break;
			}
		}
	}
}
