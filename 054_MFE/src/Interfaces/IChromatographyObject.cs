namespace BasicTypes
{
	public interface IChromatographyObject
	{
	}
}
