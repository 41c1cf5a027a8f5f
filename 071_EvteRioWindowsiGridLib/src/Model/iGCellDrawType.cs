namespace EvteRio.Windows.iGridLib {
	/// <summary>How a cell is drawn (the style's Type as the drawing code reads it); same values as iGCellType.</summary>
	public enum iGCellDrawType {
		NotSet = iGCellType.NotSet,
		Text = iGCellType.Text,
		Check = iGCellType.Check,
	}
}
