using System.Drawing;

namespace EvteRio.Windows.iGridLib {
	/// <summary>An item of an iGDropDownList: its value, the text shown (the value's text by default), colors and image.</summary>
	public class iGDropDownListItem {
		public iGDropDownListItem(object value) { Value = value; }
		public object Value { get; set; }
		private string fText;
		public string Text { get { return fText ?? (Value == null ? "" : Value.ToString()); } set { fText = value; } }
		public Color BackColor { get; set; } = Color.Empty;
		public Color ForeColor { get; set; } = Color.Empty;
		public int ImageIndex { get; set; } = -1;
		public override string ToString() { return Text; }
	}
}
