namespace EvteRio.Windows.iGridLib {
	/// <summary>What happens to an edit being committed: commit it (the default), stay in edit, or cancel it.</summary>
	public enum iGEditResult {
		Commit = 0,
		Proceed,
		Cancel,
	}
}
