namespace BasicTypes
{
	/// <summary>
	/// Whether a parent ion is a radical ion.
	/// </summary>
	public enum RadicalCationOrAnion
	{
		No,
		Yes,
	}
}
