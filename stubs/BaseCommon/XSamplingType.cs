// Stands in for the data-system enum telling how the x values of a profile spectrum are sampled
// (shared base library).
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public enum XSamplingType
	{
		None = 0,
		/// <summary>Each x value is the centre of its bin (peak lists and mid-bin profiles).</summary>
		YValue = 1,
		/// <summary>Each x value is the left/upper bound of its bin.</summary>
		Edge = 2,
	}
}
