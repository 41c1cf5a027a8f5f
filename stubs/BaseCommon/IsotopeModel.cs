// Stands in for the data-system isotope model used to group ions into isotope clusters.
namespace Agilent.MassSpectrometry
{
	public enum IsotopeModel
	{
		/// <summary>Common organic molecules: isotope spacing of about 1.003355 / z.</summary>
		Traditional = 0,
		/// <summary>Peptides (averagine): cluster heights must follow a single rise and fall.</summary>
		Averagine = 1,
	}
}
