namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface ICalibrationHistoryType : IObjectRoot
	{
		string SampleName { get; set; }
		DoubleType Amount { get; set; }
		DoubleType AmountAbs { get; set; }
		DoubleType Response { get; set; }
		DoubleType ResponseAbs { get; set; }
		DoubleType Residual { get; set; }
		DoubleType RelativeResidual { get; set; }
		DoubleType RelativeResidualPercent { get; set; }
		UserLinkType ProcessedBy { get; set; }
		System.DateTime ProcessedDate { get; set; }
		bool ProcessedDateSpecified { get; set; }
		string DataFileName { get; set; }
		bool Valid { get; set; }
		bool ValidSpecified { get; set; }
	}
}
