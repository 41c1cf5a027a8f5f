using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

namespace DORMEREX
{
	public partial class CoreDA
	{
		/// <summary>
		/// CMI: integrates every signal of the compound's chromatogram within its retention window
		/// (minutes) with the current integrator, and sets NPEAKS. The m/z bounds, the SIL ISTD
		/// pause and the qualifier settings name the extraction the chromatogram came from; they
		/// are not used again here.
		/// </summary>
		void da_command_cmi(CommandProcessor cp, OBJ_CHROMATOGRAM chromatogram, double lowRTMinutes, double highRTMinutes,
			double lowMz, double highMz, int silIstd, bool userChromPause, int singleCompoundQualifier)
		{
			int peaks;
			IntegrateChromatogramSignals(chromatogram, 0, Math.Min(lowRTMinutes, highRTMinutes), Math.Max(lowRTMinutes, highRTMinutes), out peaks);
			cp.SetScalar(g_NPeaks, peaks);
		}
	}
}
