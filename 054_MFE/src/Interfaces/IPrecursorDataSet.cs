namespace BasicTypes
{
	/// <summary>
	/// The product data of one precursor at its collision energies.
	/// </summary>
	public interface IPrecursorDataSet
	{
		System.Collections.Generic.ICollection<float> GetCollisionEnergies();
	}
}
