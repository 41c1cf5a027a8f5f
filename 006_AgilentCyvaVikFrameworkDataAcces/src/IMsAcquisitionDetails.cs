namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IMsAcquisitionDetails
	{
		double CollisionEnergy { get; set; }
		bool FragmentorIsDynamic { get; set; }
		double FragmentorVoltage { get; set; }
		IonPolarity IonPolarity { get; set; }
		IonizationMode IonizationMode { get; set; }
		MsLevel MsLevels { get; set; }
		MsScanType MsScanType { get; set; }
	}
}
