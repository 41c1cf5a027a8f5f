/*
 * Result data information with a raw data file path and a trace id, both of which can be set.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IGenericAnalyticalResultDataInfo
	{
		string RawDataFilePath { get; set; }
		string TraceId { get; set; }
	}
}
