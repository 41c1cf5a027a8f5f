namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface ICalibrationCurveType : IObjectBaseType
	{
		DoubleType CorrCoefficient { get; set; }
		CalibrationCurveOriginEnum Origin { get; set; }
		CalibrationCurveTypeEnum Type { get; set; }
		string TypeDescription { get; set; }
		string Formula { get; set; }
		CalibrationCurveCoeffType Coefficients { get; set; }
		string WeightType { get; set; }
		string Scale { get; set; }
		DoubleType ResponseFactorStdDev { get; set; }
		DoubleType ResponseFactorRSDPercent { get; set; }
		DoubleType Residual { get; set; }
		System.Collections.Generic.List<CalibrationLevelType> CalibrationLevels { get; set; }
		ObjectInfoType Info { get; set; }
		ResponseFactorCalcModeEnum ResponseFactorCalcMode { get; set; }
		bool ResponseFactorCalcModeSpecified { get; set; }
		DoubleType DetermCoefficient { get; set; }
		bool AreRelativeValues { get; set; }
		bool AreRelativeValuesSpecified { get; set; }
	}
}
