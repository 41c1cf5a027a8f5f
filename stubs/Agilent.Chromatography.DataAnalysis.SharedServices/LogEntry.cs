// Stand-in for the data analysis shared services contract LogEntry (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public class LogEntry
	{
		public string Application { get; set; }
		public string ComputerName { get; set; }
		public string Description { get; set; }
		public string Details { get; set; }
		public EventLevel Level { get; set; }
		public DateTime UniversalTime { get; set; }
		public string User { get; set; }
		public EventSubsystem Subsystem { get; set; }
	}
}
