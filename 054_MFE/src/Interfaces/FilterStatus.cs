namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
	/// <summary>
	/// What a compound filter does with the compounds it matches: nothing, remove them, or keep only them.
	/// </summary>
	public enum FilterStatus : byte
	{
		NotApplied = 0,
		Block = 1,
		PassOnlyThese = 2,
	}
}
