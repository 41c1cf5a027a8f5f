// Stand-in for the data analysis shared services contract IProjectAuditTrailSettings (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface IProjectAuditTrailSettings
	{
		bool AllowAddReasons { get; }
		bool AuditTrailEnabled { get; }
		PromptType PromptType { get; }
		IEnumerable<string> Reasons { get; }
	}
}
