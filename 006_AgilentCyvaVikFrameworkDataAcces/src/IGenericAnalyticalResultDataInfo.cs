namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IGenericAnalyticalResultDataInfo
	{
		string DataChannelDescription { get; set; }
		string DataChannelId { get; set; }
		string DataChannelName { get; set; }
		string DataContentId { get; set; }
		string DataContentSequenceNumber { get; set; }
		string DataContentType { get; set; }
		string RawDataFilePath { get; set; }
		string TraceId { get; set; }
	}
}
