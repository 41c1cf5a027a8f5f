namespace EvteRio.Windows.iGridLib {
	/// <summary>The grid's vertical scroll bar.</summary>
	public class iGVScrollBar : iGScrollBarControl {
		public iGVScrollBar(bool p0, bool p1, bool p2) : base(true) { }
	}
}
