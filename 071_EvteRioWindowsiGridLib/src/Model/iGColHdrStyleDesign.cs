namespace EvteRio.Windows.iGridLib {
	/// <summary>The iGColHdrStyle the designer creates and serializes (same settings).</summary>
	public class iGColHdrStyleDesign : iGColHdrStyle {
		public iGColHdrStyleDesign() : base(true) { }
	}
}
