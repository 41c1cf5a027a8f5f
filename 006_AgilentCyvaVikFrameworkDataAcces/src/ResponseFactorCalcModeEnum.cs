namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// How the response factor of a calibration curve is calculated.
	/// </summary>
	public enum ResponseFactorCalcModeEnum
	{
		unknown,
		ResponsePerAmount,
		AmountPerResponse
	}
}
