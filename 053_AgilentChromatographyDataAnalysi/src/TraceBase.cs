namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
	using System;
	using System.Diagnostics;
	using System.Resources;

	/// <summary>
	/// Tracing base class.  Implements rootname and tracing methods.  Uses separate
	/// trace source for each module and a common Internal module trace when tracing fails.  Must
	/// be derived from to use.
	/// </summary>
	public class TraceBase: IDisposable
	{

		#region Constructors (1) 

		/// <summary>
		/// Default constructor
		/// </summary>
		public TraceBase () {
			// Setup the root of all trace names for this assembly
			m_traceSourceNameRoot = "Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator";
		}

		#endregion Constructors 

		/// <summary>
		/// Only reached from Dispose(true), so all teardown goes through DestroyMe.
		/// </summary>
		private void DestroyInstance()
		{
			DestroyMe();
		}

		#region Properties (5) 

		/// <summary>
		/// Gets or sets the CountErrors.
		/// </summary>
		/// <value>The CountErrors.</value>
		public int CountErrors {
			get {return m_countErrors;}
			set {m_countErrors = value;}
		}

		/// <summary>
		/// Gets or sets the CountInternal.
		/// </summary>
		/// <value>The CountInternal.</value>
		public int CountInternal {
			get {return m_countInternal;}
			set {m_countInternal = value;}
		}

		/// <summary>
		/// Gets or sets the CountInfo.
		/// </summary>
		/// <value>The CountInfo.</value>
		public int CountInfo {
			get {return m_countInformaions;}
			set {m_countInformaions = value;}
		}

		/// <summary>
		/// Gets or sets the count of all tracings.
		/// </summary>
		/// <value>The count all.</value>
		public int CountAll {
			get {return m_countAll;}
			// Setting CountAll moves the id sequence: set it to 10 and the next info or error
			// event is traced with id 11.
			set {m_countAll = value;}
		}

		/// <summary>
		/// Gets the trace source for this module.
		/// </summary>
		/// <value>The source.</value>
		public System.Diagnostics.TraceSource Source
		{
			get {return m_traceSource;}
		}

		#endregion Properties 

		#region Methods (9) 

		/// <summary>
		/// Close down the trace sources.
		/// </summary>
		public void Close()
		{
			// The module source stays null until a derived class calls SetTraceSource, so both
			// sources are checked before use. Flush comes first so listener buffers are written
			// before the source closes.
			TraceSource traceSource = m_traceSource;
			if (null != traceSource) {
				traceSource.Flush();
				m_traceSource.Close();
			}
			if (null != m_internalTraceSource) {
				m_internalTraceSource.Flush();
				m_internalTraceSource.Close();
			}
		}

		/// <summary>
		/// Singleton critical exception tracing.
		/// </summary>
		/// <param name='exception'>The exception.</param>
		public void ExceptionCritical(Exception exception)
		{
			this.ExceptionEvent(exception, TraceEventType.Critical);
		}

		/// <summary>
		/// Singleton simplistic exception tracing.
		/// </summary>
		/// <param name='exceptionToTrace'>The exception.</param>
		public void ExceptionSimplistic(Exception exceptionToTrace)
		{
			this.ExceptionEvent(exceptionToTrace, TraceEventType.Error);
		}

		/// <summary>
		/// Singleton informational tracing.
		/// </summary>
		/// <param name='format'>The message to tracing.</param>
		public void Info(string format)
		{
			try {
				this.IncrementCounterInfo();
				// The id is the shared total, not the info count: after two errors the next info
				// event gets id 3.
				int id = m_countAll;
				DateTime timestamp = DateTime.Now;
				// If SetTraceSource was never called this throws, and the catch sends it to the
				// internal source instead of the caller.
				m_traceSource.TraceEvent(TraceEventType.Information, id, "Time Stamp: " + timestamp.ToString() + " Message : " + format);
			} catch (Exception exception) {
				this.HandleInternalError("Informative exception", exception);
			}
		}

		/// <summary>
		/// Destroys this instance.
		/// </summary>
		private void DestroyMe()
		{
			// The sources are always flushed and closed; the shared internal source is released
			// once HandleInternalError has raised the static count.
			Close();
			if (null != m_internalTraceSource && m_traceBaseCount > 0) {
				m_traceBaseCount--;
				m_internalTraceSource = null;
			}
		}

		/// <summary>
		/// Increments the counter all.
		/// </summary>
		private void IncrementCounterAll()
		{
			// At Int32.MaxValue the counter restarts at zero before the increment, so the next
			// value is 1 and it never goes negative.
			if (m_countAll >= Int32.MaxValue) {
				m_countAll = 0;
			}
			m_countAll++;
		}

		/// <summary>
		/// Increments the counter info.
		/// </summary>
		private void IncrementCounterInfo()
		{
			if (m_countInformaions >= int.MaxValue) {
				m_countInformaions = 0;
			}
			m_countInformaions++;
			// Every info event also bumps the total, so CountAll spans both info and error events.
			if (m_countAll >= int.MaxValue) {
				m_countAll = 0;
			}
			m_countAll++;
		}

		/// <summary>
		/// Increments the counter error.
		/// </summary>
		private void IncrementCounterError()
		{
			if (m_countErrors >= int.MaxValue) {
				m_countErrors = 0;
			}
			m_countErrors++;
			if (m_countAll >= int.MaxValue) {
				m_countAll = 0;
			}
			m_countAll++;
		}

		/// <summary>
		/// Exceptions the tracing.
		/// </summary>
		/// <param name='exception'>The exception.</param>
		/// <param name='eventType'>Type of the trace event.</param>
		private void ExceptionEvent(Exception exception, TraceEventType eventType)
		{
			System.DateTime timeStamp;
			int id;
			try {
				object[] arguments = new object[3];
				// timeStamped time stamp
				timeStamp = System.DateTime.Now;
				arguments[0] = "Time Stamp: " + timeStamp.ToString();
				// Exception message
				arguments[1] = " Message : " + exception.ToString();
				// Stack trace
				arguments[2] = "Stack Trace :" + exception.StackTrace;

				// Counting happens after the arguments are built, so the id matches the event
				// about to be written.
				this.IncrementCounterError();
				id = m_countAll;
				// TraceData passes all three strings to the listeners as separate data items.
				m_traceSource.TraceData(eventType, id, arguments);
			} catch (Exception exceptionFailed) {
				this.HandleInternalError(exception.ToString(), exceptionFailed);
			}
		}

		/// <summary>
		/// Handles internal trace error.
		/// </summary>
		/// <param name='tryingToTrace'>The Message tracing attempt.</param>
		/// <param name='exception'>The exception that occured.</param>
		private void HandleInternalError(string tryingToTrace, Exception exception)
		{
			if (null == m_syncRootTraceBase) {
				m_syncRootTraceBase = new object();
			}
			lock (m_syncRootTraceBase) {
				m_countInternal++;
				// A new internal source replaces the static one on each failure; with ".Internal"
				// its name is "Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Internal".
				m_internalTraceSource = new TraceSource(ModuleTraceSourceName(".Internal"));
				string[] arguments = new string[2];
				if (null == exception) {
					arguments[0] = string.Empty;
				} else {
					arguments[0] = "Stack Trace : " + exception.StackTrace;
				}
				arguments[1] = tryingToTrace;

				string szException;
				if (null == exception) {
					szException = string.Empty;
				} else {
					DateTime timestamp = System.DateTime.Now;
					szException = "Time Stamp: " + timestamp.ToString() + " Message : " +
						exception.ToString();
				}
				int id = ++m_countInternal;
				// Internal failures are always traced as Critical, whatever type the original
				// event had.
				m_internalTraceSource.TraceEvent(TraceEventType.Critical, id, szException, (object [])arguments);
				m_traceBaseCount++;
				// Closing after the write flushes both sources so the failure record reaches the
				// listeners.
				Close();
			}
		}
		
		/// <summary>
		/// Generates a unique nameed trace source name for the module.
		/// </summary>
		/// <param name='moduleName'>Name of the module.</param>
		private string ModuleTraceSourceName(string moduleName)
		{
			// No separator is inserted, so module names must begin with a dot, as ".Internal"
			// does.
			return m_traceSourceNameRoot + moduleName;
		}

		/// <summary>
		/// Define a root trace source to use for all publicly called trace methods.
		/// </summary>
		/// <param name='moduleName'>Name of module.</param>
		protected void SetTraceSource(string moduleName)
		{
			// Derived classes must call this before any Info or exception call; the name is built
			// the same way as in ModuleTraceSourceName.
			string traceSource_name;

			traceSource_name = m_traceSourceNameRoot + moduleName;
			m_traceSource = new TraceSource(traceSource_name);
		}

		/// <summary>
		/// Nothing is released when disposing is false.
		/// </summary>
		protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				this.DestroyInstance();
			}
		}

		public void Dispose ()  {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion Methods 

		#region Fields (4) 

		/// <summary>
		/// The count of tracing errors since loaded.
		/// </summary>
		private int m_countErrors;

		/// <summary>
		/// The count informations tracings since loaded.
		/// </summary>
		private int m_countInformaions;

		/// <summary>
		/// The internal trace source.
		/// </summary>
		private static TraceSource m_internalTraceSource;

		/// <summary>
		/// The internal trace counter.
		/// </summary>
		private int m_countInternal;

		/// <summary>
		/// The forced close count.
		/// </summary>
		private static Int32 m_traceBaseCount;

		/// <summary>
		/// The synchronization object for accessing the TraceBase object.
		/// </summary>
		private static object m_syncRootTraceBase;

		/// <summary>
		/// The total count of traces since loaded.
		/// </summary>
		private int m_countAll;

		/// <summary>
		/// The module trace source.
		/// </summary>
		private TraceSource m_traceSource;

		/// <summary>
		/// The trace source name root.
		/// </summary>
		private readonly String m_traceSourceNameRoot;

		#endregion Fields 
	}
}
