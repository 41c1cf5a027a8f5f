namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IMsRawDataInformation
	{
		IMsAcquisitionDetails AcquisitionDetails { get; }
		IEnumerable<ChromatogramExtractionParameters> BasicSignalExtractionParams { get; }
		double[] FragmentVoltages { get; }
		double[] SIMIons { get; set; }
	}
}
