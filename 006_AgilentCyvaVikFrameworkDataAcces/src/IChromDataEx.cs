namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IChromDataEx : IChromData, ICloneableData<IChromDataEx>
	{
		double? DataIntercept { get; }
		double? DataSlope { get; }
		string OrginalName { get; }
		double? YScalingFactor { get; }
	}
}
