// Stand-in for the CyvaVik framework services contract IProjectAuditTrailSettings (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
{
	public interface IProjectAuditTrailSettings
	{
		bool AllowAddReasons { get; }
		bool AuditTrailEnabled { get; }
		PromptType PromptType { get; }
		IEnumerable<string> Reasons { get; }
	}
}
