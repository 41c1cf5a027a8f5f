namespace EvteRio.Windows.iGridLib {
	/// <summary>The kind of the running edit: text box (TextEdit, also named Text/TextBox), check box or drop-down.</summary>
	public enum iGEditType {
		None = 0,
		TextEdit = 1,
		Text = TextEdit,
		TextBox = TextEdit,
		CheckEdit = 2,
		DropDownEdit = 3,
		Default = 4,
		Custom = 5,
	}
}
