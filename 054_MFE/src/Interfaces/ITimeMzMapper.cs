namespace Mfe
{
	public interface ITimeMzMapper
	{
	}
}
