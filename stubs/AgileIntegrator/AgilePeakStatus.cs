// Stands in for the Agile integrator's peak status flags.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator
{
	[Flags]
	public enum AgilePeakStatus
	{
		Ok = 0,
		OutsideBaseline = 0x1,
		Unintegrated = 0x2,
		StartEqualsEnd = 0x4,
		Undetected = 0x8,
		BaselineOverlap = 0x10,
		IncludesSaturation = 0x20,
		// The version 1 names.
		AgilePeak_OK = Ok,
		AgilePeak_EdgeIsSignal = 0x40,
		AgilePeak_MinLengthFailure = 0x80,
		AgilePeak_MinAreaFailure = 0x100,
		AgilePeak_MinHeightFailure = 0x200,
		AgilePeak_PeakWidthThresholdError = 0x400,
		AgilePeak_PeakDuplicatedStart = 0x800
	}
}
