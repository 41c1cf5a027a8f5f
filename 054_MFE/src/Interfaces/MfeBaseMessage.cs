namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// The user messages of the MFE (the first ones have texts MfeBaseMessage_0.. in Properties.Resources).
	/// </summary>
	public enum MfeBaseMessage
	{
		UnsupportedFeatureBlockFormat = 0,
		UnsupportedFeatureBlockVersion = 1,
		NoProteinFeature = 2,
		UnsupportedProteinFeatureVersion = 3,
		PeaksBlockFormatVersion = 4,
		Peaks3DBlockFormatVersion = 5,
		NoThreeDFeature = 6,
		UserInternalStandardNotFound,
		NoQualifiedEicFoundInPeakWidthEstimate,
		NoQualifiedPeakFoundInPeakWidthEstimate,
		NoFullRankFeatureFoundForNormalization,
	}
}
