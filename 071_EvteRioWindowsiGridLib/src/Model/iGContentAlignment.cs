namespace EvteRio.Windows.iGridLib {
	/// <summary>Where contents stand in a cell; NotSet takes the value from the next style.</summary>
	public enum iGContentAlignment {
		NotSet = 0,
		TopLeft = 1,
		TopCenter = 2,
		TopRight = 4,
		MiddleLeft = 16,
		MiddleCenter = 32,
		MiddleRight = 64,
		BottomLeft = 256,
		BottomCenter = 512,
		BottomRight = 1024,
	}
}
