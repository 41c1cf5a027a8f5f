// Stand-ins for the parameter wrappers of the native BaseTof TOF peak finder (only the settings the
// callers make).
namespace CsUtils.MsUtils.BaseTof
{
	public class SpectrumParamWrapper
	{
		public bool XIsTime { get; set; }
		public double CalA { get; set; }
		public double CalTo { get; set; }
	}

	public class BaselineParamWrapper
	{
	}

	public class PeakLocateParamWrapper
	{
		/// <summary>Minimum depth of the valley between two neighbouring peaks (abundance units).</summary>
		public double RequiredValley { get; set; }
	}

	public class PeakFilterParamWrapper
	{
		/// <summary>Maximum number of peaks kept, largest first; 0 keeps all.</summary>
		public int MaxPeakCount { get; set; }
		public double PkHtThresholdAbs { get; set; }
		public double PkHtThresholdPct { get; set; }
	}

	public class AdvancedParamWrapper
	{
		public double EP2 { get; set; }
		public double EP4 { get; set; }
	}
}
