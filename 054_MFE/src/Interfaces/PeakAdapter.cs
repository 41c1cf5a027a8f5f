namespace Mfe
{
	public class PeakAdapter
	{
	}
}
