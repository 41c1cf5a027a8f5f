namespace Definitions
{
	/// <summary>
	/// An object separated by mass and by time (a compound or feature): its identity, mass and time.
	/// </summary>
	public interface IMass_TimeSeparatedObject
	{
		string ID { get; }
		double SeparationTime { get; }
	}
}
