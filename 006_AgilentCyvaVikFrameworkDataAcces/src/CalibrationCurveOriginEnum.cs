namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// How a calibration curve treats the origin.
	/// </summary>
	public enum CalibrationCurveOriginEnum
	{
		Ignore,
		Include,
		Force,
		Connect
	}
}
