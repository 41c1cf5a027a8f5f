// Stand-in for the data analysis shared services contract ILog (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface ILog
	{
		IList<LogEntry> AllEntries { get; }
		bool IsEnabled { get; }
		IList<LogEntry> SearchEntries(object searchInfo, int maxCount);
		void LogMessage(EventLevel level, string message, string details, bool failSilent);
	}
}
