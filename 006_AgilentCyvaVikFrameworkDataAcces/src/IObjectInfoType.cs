namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IObjectInfoType
	{
		UserLinkType CreatedBy { get; set; }
		System.DateTime CreatedDate { get; set; }
		bool CreatedDateSpecified { get; set; }
		UserLinkType LastModifiedBy { get; set; }
		System.DateTime LastModifiedDate { get; set; }
		bool LastModifiedDateSpecified { get; set; }
		System.Collections.Generic.List<AuditTrailEntryType> AuditTrail { get; set; }
		ApprovalsType Approvals { get; set; }
		string Status { get; set; }
	}
}
