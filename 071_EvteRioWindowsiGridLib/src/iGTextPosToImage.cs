namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Where a cell's image sits relative to its text. NotSet defers to the header's own image
	/// position setting rather than picking a layout.
	/// </summary>
	public enum iGTextPosToImage
	{
		/// <summary>
		/// The image is on the left side of the text, they are horizontally aligned. The whole 
		/// content (image and text) can be aligned to the left or to the right.
		/// </summary>
		Horizontally,
		/// <summary>
		/// The image is above the text, they are vertically aligned. The whole 
		/// content (image and text) can be aligned to the top or to the bottom.
		/// </summary>
		Vertically,
		/// <summary>
		/// The image overlaps the text.
		/// </summary>
		Over,
		/// <summary>
		/// The position is depend on the iGColHdrImagePos or iGRowHdrImagePos value of the header.
		/// </summary>
		NotSet,
	}
}
