namespace BasicTypes
{
	/// <summary>
	/// One isotope cluster (one charge state or ion species) of a compound.
	/// </summary>
	public interface IIsotopeCluster
	{
		bool Saturated { get; }
	}
}
