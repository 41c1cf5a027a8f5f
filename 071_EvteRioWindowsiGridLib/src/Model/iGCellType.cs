namespace EvteRio.Windows.iGridLib {
	/// <summary>How a cell shows and edits its value; NotSet takes the type from the next style.</summary>
	public enum iGCellType {
		NotSet = 0,
		Text,
		Check,
	}
}
