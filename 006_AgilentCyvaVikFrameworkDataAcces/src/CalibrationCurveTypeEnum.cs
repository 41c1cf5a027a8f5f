namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Calibration curve fit type.
	/// </summary>
	public enum CalibrationCurveTypeEnum
	{
		Linear,
		Quadratic,
		Cubic,
		Exponential,
		Logarithmic,
		Power,
		AverageResponseFactor,
		PointToPoint
	}
}
