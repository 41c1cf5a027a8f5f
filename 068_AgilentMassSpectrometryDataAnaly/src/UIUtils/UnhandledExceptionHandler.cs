/*
 * Installs one process-wide crash handler: Setup builds the static instance, which in a Windows
 * application subscribes to AppDomain and Windows Forms thread exceptions, and Cleanup
 * unsubscribes and disposes it. Every failure path, whether from those events or from
 * HandleConsoleException, ends in HandleException. HandleException dumps a compressed trace log
 * from whichever listener is active, can disable open windows and show the error window, and then
 * exits a Windows application. The m_abnormalExit flag links failure handling to cleanup: once a
 * failure sets it, Dispose skips its normal-exit log dump. Setup must run before anything is
 * handled, because every entry point does nothing while the instance is null.
 */
using System;
using System.Windows;
using Agilent.MassHunter.Quantitative.ErrorWindow;
using System.Reflection;
using Agilent.MassSpectrometry.Utilities;
using System.Security.Permissions;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
	public sealed class UnhandledExceptionHandler
	{
		public static readonly int QuantAppId = 5;

		/// <summary>
		/// Null before Setup and after Cleanup; each Setup call replaces whatever instance was
		/// stored.
		/// </summary>
		static private UnhandledExceptionHandler	s_instance;
		private int									m_appId;
		private bool								m_enableErrorReporting;
		private string								m_appName;
		private string								m_titleAppName;
		private string								m_emailAddress;
		private bool								m_dumpLogOnNormalExit;
		private bool								m_windowsApplication;
		/// <summary>
		/// Set by HandleException and never cleared, so Dispose does not write a second log after a
		/// crash has already dumped one.
		/// </summary>
		private bool								m_abnormalExit;


		//+-------------------------------------------------------------------------
		//
		//  Function:   Setup
		//
		//  Synopsis:   Init UnhandledExceptionHandler
		//
		//+-------------------------------------------------------------------------
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode | SecurityPermissionFlag.ControlAppDomain)]
		static public void Setup(bool enableErrorReporting, int appId, string appName, string emailAddress, bool dumpLogOnNormalExit, bool windowsApplication)
		{
			// The application name is also used as the title name here; the other overload takes a
			// separate title.
			s_instance = new UnhandledExceptionHandler(enableErrorReporting, appId, appName, appName, emailAddress, dumpLogOnNormalExit, windowsApplication);
		}

		//+-------------------------------------------------------------------------
		//
		//  Function:   Setup
		//
		//  Synopsis:   Init UnhandledExceptionHandler (this is used by Quantitative Analysis Lib which can have multiple window to specify the title
		//
		//+-------------------------------------------------------------------------
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode | SecurityPermissionFlag.ControlAppDomain)]
		static public void Setup(bool enableErrorReporting, int appId, string appName, string titleAppName, string emailAddress, bool dumpLogOnNormalExit, bool windowsApplication)
		{
			s_instance = new UnhandledExceptionHandler(enableErrorReporting, appId, appName, titleAppName, emailAddress, dumpLogOnNormalExit, windowsApplication);
		}


		//+-------------------------------------------------------------------------
		//
		//  Function:   Cleanup
		//
		//  Synopsis:   Cleanup UnhandledExceptionHandler
		//
		//+-------------------------------------------------------------------------
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode | SecurityPermissionFlag.ControlAppDomain)]
		static public void Cleanup()
		{
			System.Diagnostics.Trace.WriteLine("===============================================================");
			System.Diagnostics.Trace.WriteLine("Cleaning up - " + System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine("===============================================================");

			// The null check makes Cleanup harmless when Setup never ran or Cleanup was already
			// called.
			if (s_instance != null)
			{
				s_instance.Dispose();
				s_instance = null;
			}
		}


		//+-------------------------------------------------------------------------
		//
		//  Function:   HandleConsoleException
		//
		//  Synopsis:   Handle console exception. This is entrypoints for case when
		// certain normal processing failed or escalated to an error. 
		//+-------------------------------------------------------------------------
		static public void HandleConsoleException(Exception e)
		{
			// Without Setup this silently drops the exception: no log is dumped and no window is
			// shown.
			if (s_instance != null)
				s_instance.HandleException(e);
		}

		// constructor that takes in an option app title name to be used in the error message
		private UnhandledExceptionHandler(bool enableErrorReporting, int appId, string appName, string titleAppName, string emailAddress, bool dumpLogOnNormalExit, bool windowsApplication)
		{
			m_appId = appId;
			m_enableErrorReporting = enableErrorReporting;
			m_appName = appName;
			m_titleAppName = titleAppName;
			m_emailAddress = emailAddress;
			m_dumpLogOnNormalExit = dumpLogOnNormalExit;
			m_windowsApplication = windowsApplication;

			if (m_windowsApplication)
			{
				// Subscription happens only for Windows applications; otherwise errors reach the
				// handler only through HandleConsoleException.
				AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
				System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnThreadException);
			}
		}

		~UnhandledExceptionHandler() {}
		private void Dispose()
		{
			GC.SuppressFinalize(this);

			if (m_windowsApplication)
			{
				// A newly built delegate removes the earlier one because delegates compare equal
				// when their target and method match.
				AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(OnUnhandledException);
				System.Windows.Forms.Application.ThreadException -= new System.Threading.ThreadExceptionEventHandler(OnThreadException);
			}

			// Dump log file on normal app exit if indicated
			if (!m_abnormalExit && m_dumpLogOnNormalExit)
			{
				if (MemoryTraceListener.IsActive())
				{
					MemoryTraceListener.DumpCompressedLog();
				}
				else
				{
					LogfileTraceListener listener = LogfileTraceListener.ActiveInstance;
					if (listener != null)
						listener.DumpCompressedFile();
				}
			}
		}

		private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// A ThreadAbortException is ignored unless the runtime is terminating. Any other
			// exception is handled, and so is any exception when the runtime is terminating.
			if (e.IsTerminating || !(e.ExceptionObject is System.Threading.ThreadAbortException))
				HandleException((Exception)e.ExceptionObject);
		}

		private void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			HandleException(e.Exception);
		}

		private void HandleException(Exception e)
		{
			m_abnormalExit = true;

			// logFile stays null when no listener is active, and null is still passed to the error
			// window.
			string logFile = null;
			if (MemoryTraceListener.IsActive())
			{
				MemoryTraceListener.DumpCompressedLog();
				logFile = MemoryTraceListener.LastWrittenCompressedLogFile;
			}
			else
			{
				LogfileTraceListener listener = LogfileTraceListener.ActiveInstance;
				if (listener != null)
					logFile = listener.DumpCompressedFile();
			}

			if (m_enableErrorReporting)
			{
				// Windows are disabled before the error window opens, so the user cannot act in
				// application windows while it is shown.
				if (m_windowsApplication)
					DisableWindows();

				ErrorWindowModel.ShowErrorWindow(m_appName, Assembly.GetEntryAssembly(), e, logFile);
			}

			// Shutdown application - for the Windows App, we shutdown using the Application object
			// because the exception may occurr outside of the message pump
			if (m_windowsApplication)
			{
				// A running WPF application is ended with exit code -1; otherwise Windows Forms is
				// asked to exit. Non-Windows callers return from here and keep running.
				if (System.Windows.Application.Current != null)
					Environment.Exit(-1);
				else
					System.Windows.Forms.Application.Exit();
			}
		}

		static private void DisableWindows()
		{
			//Disable WPF windows
			if (System.Windows.Application.Current != null)
			{
				foreach (Window window in System.Windows.Application.Current.Windows)
				{
					// Each window gets its own try, so a failure on one window is swallowed and
					// does not stop the loop or prevent the error window from opening.
					try
					{
						window.IsEnabled = false;
					} catch {}
				}
			}

			//Disable Forms windows
			else
			{
				foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
				{
					try
					{
						form.Enabled = false;
					} catch {}
				}
			}
		}
	}
}
