// Stand-in for the data analysis shared services contract UnlockUserInterfaceRequestResult.
namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public enum UnlockUserInterfaceRequestResult
	{
		Deny,
		Allow
	}
}
