// Stand-in for the CyvaVik framework services contract IApplication (members as the default services implement them).
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces
{
	public interface IApplication : IDisposable
	{
		ISettings Settings { get; }
		void LogMessage(EventLevel level, string message, string details, bool failSilent);
	}
}
