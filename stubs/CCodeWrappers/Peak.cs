// Stands in for the suspect flags of the native peak finder wrapper (values as the MFE maps them to
// its Peak.Tag: 1 saturated, 2 overlapping shoulders).
namespace CCodeWrappers
{
	public static class Peak
	{
		public const short OrdinaryPeak = 0;
		public const short SaturatedPeak = 1;
		public const short ShouldersMerged = 2;
		public const short ElectronicSpike = 4;
	}
}
