namespace BasicTypes
{
	public enum RadicalCationOrAnion
	{
	}
}
