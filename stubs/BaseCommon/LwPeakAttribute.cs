// Stands in for the data-system light-weight peak attribute ids (used to sort peak lists and to ask
// whether a peak holds a value).
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public enum LwPeakAttribute
	{
		CenterX,
		ParentCenterX,
		MZ,
		Height,
		Area,
		Start,
		End,
		Retention,
		PeakChargeState,
		ClusterID,
	}
}
