// Stand-in for the CyvaVik framework services contract IProject (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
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
