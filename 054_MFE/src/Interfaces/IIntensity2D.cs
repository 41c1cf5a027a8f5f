namespace BasicTypes
{
	public interface IIntensity2D
	{
	}
}
