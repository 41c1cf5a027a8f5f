namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	/// <summary>
	/// Builds a glycan tree from a structure specification text.
	/// </summary>
	public interface GlycanParser
	{
		GlycanTree ParseStructureSpec(string structureSpec);
	}
}
