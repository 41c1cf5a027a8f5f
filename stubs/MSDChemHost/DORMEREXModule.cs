// Stands in for the data-system base class of macro plug-in modules (the object a CCpClient holds).
namespace Agilent.MassSpectrometry.MSDChem
{
	public class DORMEREXModule
	{
	}
}
