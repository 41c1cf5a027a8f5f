using Mathematics;

namespace BasicTypes
{
	/// <summary>
	/// A spectrum of the MFE (profile or peak list) with its own TOF calibration type; the base
	/// library's ISpectrum names that library's TOFCalib.
	/// </summary>
	public interface ISpectrum
	{
		int SignalCount { get; }
		float RT { get; set; }
		float SummedHeight { get; }
		float CalculateSummmedHeight(RangeDouble XRange, ref int searchStartSignalIndex);
		TOFCalib Calib { get; set; }
	}
}
