namespace BasicTypes
{
	/// <summary>
	/// An intensity at a place of the two-dimensional (mass, time) plane.
	/// </summary>
	public interface IIntensity2D
	{
		double XLocation { get; }
		double YLocation { get; }
		double Intensity { get; }
	}
}
