namespace EvteRio.Windows.iGridLib {
	/// <summary>The iGCellStyle the designer creates and serializes (same settings).</summary>
	public class iGCellStyleDesign : iGCellStyle {
		public iGCellStyleDesign() : base(true) { }
	}
}
