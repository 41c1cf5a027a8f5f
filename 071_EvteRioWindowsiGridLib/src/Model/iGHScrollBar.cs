namespace EvteRio.Windows.iGridLib {
	/// <summary>The grid's horizontal scroll bar.</summary>
	public class iGHScrollBar : iGScrollBarControl {
		public iGHScrollBar(bool p0, bool p1, bool p2) : base(false) { }
	}
}
