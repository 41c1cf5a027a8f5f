namespace EvteRio.Windows.iGridLib {
	/// <summary>A normal (data) row, or a group row made by Group() or by code.</summary>
	public enum iGRowType {
		Normal = 0,
		Data = Normal,
		AutoGroupRow = 1,
		ManualGroupRow = 2,
	}
}
