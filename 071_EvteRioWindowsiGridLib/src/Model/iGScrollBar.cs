namespace EvteRio.Windows.iGridLib {
	/// <summary>The settings of the grid's vertical (VScrollBar) or horizontal (HScrollBar) scroll bar: when it shows and its position.</summary>
	public class iGScrollBar {
		private readonly iGrid fGrid;
		private readonly bool fVertical;

		public iGScrollBar(iGrid grid, bool vertical) { fGrid = grid; fVertical = vertical; }

		private iGScrollBarControl Bar { get { return fVertical ? fGrid.fVScrollBar : fGrid.fHScrollBar; } }

		public iGScrollBarVisibility Visibility {
			get { return fVertical ? fGrid.fVScrollBarVisibility : fGrid.fHScrollBarVisibility; }
			set {
				if (fVertical) fGrid.fVScrollBarVisibility = value; else fGrid.fHScrollBarVisibility = value;
				fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}

		public int Value { get { return Bar.Value; } set { Bar.Value = value; } }
	}
}
