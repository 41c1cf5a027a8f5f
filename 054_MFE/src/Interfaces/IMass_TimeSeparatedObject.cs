namespace Definitions
{
	/// <summary>
	/// An object separated by mass and by time (a compound or feature): its identity, mass, time and size.
	/// </summary>
	public interface IMass_TimeSeparatedObject
	{
		string ID { get; }
		double Mass { get; }
		double SeparationTime { get; }
		double Abundance { get; }
		double Height { get; }
	}
}
