namespace EvteRio.Windows.iGridLib {
	/// <summary>What typing in the grid does: nothing, move to the matching row, or show only matching rows.</summary>
	public enum iGSearchAsTypeMode {
		None = 0,
		Seek,
		Filter,
	}
}
