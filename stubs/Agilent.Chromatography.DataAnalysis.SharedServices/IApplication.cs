// Stand-in for the data analysis shared services contract IApplication (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface IApplication : IDisposable
	{
		IApplicationSettings Settings { get; }
		void LogMessage(EventLevel level, string message, string details, bool failSilent);
	}
}
