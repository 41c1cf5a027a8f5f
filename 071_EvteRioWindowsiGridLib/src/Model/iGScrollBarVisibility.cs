namespace EvteRio.Windows.iGridLib {
	/// <summary>When a grid scroll bar shows: when needed (Auto), always, or never (Hide/Never).</summary>
	public enum iGScrollBarVisibility {
		Auto = 0,
		Always,
		Hide,
		Never,
	}
}
