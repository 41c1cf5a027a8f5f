// Stands in for the Genie integrator's timed events: an event kind at a time with a value. The
// kinds carry the several names the data-analysis commands, the events table and the tabulation use.
namespace GenieIntegrator
{
	public class TimedEvent
	{
		public double time;
		public double value;
		public TimedEventCode event_code;
	}
}
