/*
 * Calibration curve contract that adds a fit type, object info and a response factor mode to the
 * object base, each settable.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface ICalibrationCurveType : IObjectBaseType
	{
		CalibrationCurveTypeEnum Type { get; set; }
		ObjectInfoType Info { get; set; }
		ResponseFactorCalcModeEnum ResponseFactorCalcMode { get; set; }
	}
}
