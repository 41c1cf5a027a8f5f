// Stands in for the data-system marker interface of the core data-analysis module.
namespace Agilent.MassSpectrometry.MSDChem
{
	public interface IHIACore
	{
	}
}
