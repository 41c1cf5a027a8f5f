namespace BasicTypes
{
	/// <summary>
	/// An object eluting at a retention time.
	/// </summary>
	public interface IChromatographyObject
	{
		float RT { get; }
	}
}
