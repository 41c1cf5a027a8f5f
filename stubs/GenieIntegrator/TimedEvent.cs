// Stands in for the Genie integrator's timed event: at a time (minutes) an event code with its value.
namespace GenieIntegrator
{
	public class TimedEvent
	{
		public double time;
		public TimedEventCode event_code;
		public double value;
	}
}
