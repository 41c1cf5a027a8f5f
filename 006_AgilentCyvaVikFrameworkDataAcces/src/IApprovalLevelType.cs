namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IApprovalLevelType
	{
		int LevelNo { get; set; }
		string LevelName { get; set; }
		UserLinkType EntryBy { get; set; }
		System.DateTime EntryDate { get; set; }
		string Reason { get; set; }
		string Comment { get; set; }
	}
}
