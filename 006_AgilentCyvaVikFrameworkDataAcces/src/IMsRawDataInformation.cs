namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IMsRawDataInformation
	{
		IEnumerable<ChromatogramExtractionParameters> BasicSignalExtractionParams { get; }
		double[] FragmentVoltages { get; }
		double[] SIMIons { get; set; }
	}
}
