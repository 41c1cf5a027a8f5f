namespace Mfe
{
	/// <summary>
	/// A spectral peak finder over the signal events of a profile.
	/// </summary>
	public interface ISpectralPeakPicker
	{
		System.Collections.Generic.IList<PeakAdapter> FindPeaks(float[] spectrum, System.Collections.Generic.IList<Event> events, Agilent.MassSpectrometry.DataAnalysis.IFunction peakWidthModel, float minDistance, float maxValleyHeightForDecoupled, Agilent.MassSpectrometry.DataAnalysis.IFunction heightThreshold, bool rejectOverlappingPeaks);
	}
}
