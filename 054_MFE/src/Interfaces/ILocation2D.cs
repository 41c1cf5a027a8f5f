namespace BasicTypes
{
	/// <summary>
	/// A place in a two-dimensional (x = m/z or mass, y = time) plane.
	/// </summary>
	public interface ILocation2D
	{
		double XLocation { get; }
		double YLocation { get; }
	}
}
