namespace CommonAlgorithms
{
	public enum SpectraType
	{
	}
}
