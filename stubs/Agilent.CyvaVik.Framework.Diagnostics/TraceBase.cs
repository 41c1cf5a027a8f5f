// Stand-in for the CyvaVik framework TraceBase: a module trace over System.Diagnostics.TraceSource.
using System;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.CyvaVik.Framework.Diagnostics
{
	/// <summary>
	/// Base of the per-module trace singletons; derived classes call SetTraceSource with their module name.
	/// </summary>
	public abstract class TraceBase
	{
		private const string TraceSourceNameRoot = "Agilent.CyvaVik";

		private TraceSource source = new TraceSource(TraceSourceNameRoot);

		public TraceSource Source
		{
			get { return source; }
		}

		protected void SetTraceSource(string moduleName)
		{
			source = new TraceSource(TraceSourceNameRoot + "." + moduleName);
		}

		public void Verbose(string format, params object[] args)
		{
			Write(TraceEventType.Verbose, format, args);
		}

		public void Info(string format, params object[] args)
		{
			Write(TraceEventType.Information, format, args);
		}

		public void Warning(string format, params object[] args)
		{
			Write(TraceEventType.Warning, format, args);
		}

		public void Error(string format, params object[] args)
		{
			Write(TraceEventType.Error, format, args);
		}

		public void Exception(Exception exception)
		{
			if (exception != null)
				Write(TraceEventType.Error, "{0}", new object[] { exception });
		}

		public void ExceptionCritical(Exception exception)
		{
			if (exception != null)
				Write(TraceEventType.Critical, "{0}", new object[] { exception });
		}

		private void Write(TraceEventType type, string format, object[] args)
		{
			string message = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
			source.TraceEvent(type, 0, message);
		}
	}
}
