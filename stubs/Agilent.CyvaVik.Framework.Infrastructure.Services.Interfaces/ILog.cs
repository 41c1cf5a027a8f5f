// Stand-in for the CyvaVik framework services contract ILog (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
{
	public interface ILog
	{
		IList<LogEntry> AllEntries { get; }
		bool IsEnabled { get; }
		IList<LogEntry> SearchEntries(object searchInfo, int maxCount);
		void LogMessage(EventLevel level, string message, string details, bool failSilent);
	}
}
