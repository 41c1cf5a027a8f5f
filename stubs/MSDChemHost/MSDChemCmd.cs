// Stands in for the host program's print-job access. No command of this repository starts a print
// job, so a processor never holds one and the pass key is null (callers then report that a print
// job must be started first).
namespace Agilent.MassSpectrometry.MSDChem
{
	public static class MSDChemCmd
	{
		public static IStartJobContext OBJOP_GETPASSKEY(CommandProcessor cp)
		{
			return null;
		}
	}
}
