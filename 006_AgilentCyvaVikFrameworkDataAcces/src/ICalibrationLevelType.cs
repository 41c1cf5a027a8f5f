namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface ICalibrationLevelType : IObjectRoot
	{
		IntegerType Level { get; set; }
		DoubleType Amount { get; set; }
		DoubleType AverageAmountAbs { get; set; }
		DoubleType AverageResponse { get; set; }
		DoubleType AverageResponseAbs { get; set; }
		DoubleType ResponseFactor { get; set; }
		DoubleType ResponseFactorStdDev { get; set; }
		DoubleType ResponseFactorRelStdDev { get; set; }
		DoubleType Residual { get; set; }
		DoubleType RelativeResidual { get; set; }
		DoubleType RelativeResidualPercent { get; set; }
		System.Collections.Generic.List<CalibrationHistoryType> CalibrationHistories { get; set; }
		bool Valid { get; set; }
		bool ValidSpecified { get; set; }
	}
}
