namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
	/// <summary>
	/// One isotope peak of a feature, as the MFE hands it out: the base library's IIsotope plus the
	/// 3D signals the peak is made of.
	/// </summary>
	[System.CLSCompliant(false)]
	public interface IIsotope
	{
		double RetentionTime { get; }
		double MZ { get; }
		double Abundance { get; }
		double MaxHeight { get; }
		double RetentionTimePeakWidth { get; }
		bool Saturated { get; }
		float QualityScore { get; }
		BasicTypes.ISignal3D[] Signal3Ds { get; }
	}
}
