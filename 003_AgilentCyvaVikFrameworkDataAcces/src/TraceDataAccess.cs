/*
 * Supplies one lazily created tracer for this module, tied to the trace source named by
 * TraceSourceNameModule and reached through Log.
 */
using Agilent.CyvaVik.Framework.Diagnostics;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	public sealed class TraceDataAccess : TraceBase
	{
		public const string TraceSourceNameModule = "Framework.DataAccess";
		
		static readonly object SyncRoot = new object();
		static volatile TraceDataAccess instance;

		TraceDataAccess()
		{
			SetTraceSource(TraceSourceNameModule);
		}

		public static TraceDataAccess Log
		{
			get
			{
				if (instance == null)
				{
					lock (SyncRoot)
					{
						// Checked again under the lock so that threads racing past the first test
						// still create only one instance.
						if (instance == null)
							instance = new TraceDataAccess();
					}
				}
				return instance;
			}
		}
	}
}
