// Stand-in for the data analysis shared services contract IProject (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.Chromatography.DataAnalysis.SharedServices
{
	public interface IProject : IDisposable
	{
		string Description { get; }
		int Id { get; }
		string Name { get; }
		IProjectSettings Settings { get; }
		void LogMessage(EventLevel level, string message, string details, bool failSilent);
		void LogProcessingMessage(EventLevel level, string message, string details, bool failSilent);
	}
}
