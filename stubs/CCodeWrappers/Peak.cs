// Stands in for the suspect flags of the native peak finder wrapper (values as the MFE maps them to
// its Peak.Tag: 1 saturated, 2 overlapping shoulders).
namespace CCodeWrappers
{
	public static class Peak
	{
		public const byte OrdinaryPeak = 0;
		public const byte SaturatedPeak = 1;
		public const byte ShouldersMerged = 2;
		public const byte ElectronicSpike = 4;
	}
}
