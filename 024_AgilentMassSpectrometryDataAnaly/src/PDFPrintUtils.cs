using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.IO;
using Microsoft.Win32;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Prints PDF reports by starting the Adobe Reader executable with print arguments, one report
	/// at a time, on a background worker. IsAdobeReaderInstalled must succeed first, because it
	/// sets the executable path used to start the process.
	/// </summary>
	public static class PDFPrintUtils
	{
		#region Show_Window imports
		[System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = false)]
		private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

		[System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = false)]
		private static extern bool IsIconic(IntPtr hWnd);

		private const int SW_HIDE = 0;
		private const int SW_SHOWNORMAL = 1;
		private const int SW_SHOWMINIMIZED = 2;
		private const int SW_SHOWMAXIMIZED = 3;
		private const int SW_SHOWNOACTIVATE = 4;
		private const int SW_RESTORE = 9;
		private const int SW_SHOWDEFAULT = 10;
		#endregion

		/// <summary>
		/// With 1000 ms steps and the 30000 ms limit, the throttle waits at most 31 s per report
		/// before giving up. It then pauses another 1 s.
		/// </summary>
		private const int SLEEP_AMOUNT = 1000;
		private const int MAX_ADOBE_PROCESSES = 2;
		private const int MAX_WAIT_TIME_BEFORE_REPORTING = 30000; // 30 seconds

		private static string m_AdobeReaderInstallPath = string.Empty;
		private static List<KeyValuePair<int, DateTime>> m_AdobeReaderProcessIds = new List<KeyValuePair<int, DateTime>>();

        public static bool IsAdobeReaderInstalled()
		{
			bool res = false;

            #region try to find Adobe reader install path from registry
            try
			{
				// A missing parent key makes the chained OpenSubKey throw. The exception is
				// swallowed and the HKLM fallback below runs. Quotes are stripped from the
				// registered value, and its file name replaces AdobeReaderExeName.
				RegistryKey rk = Registry.ClassesRoot.OpenSubKey("Software\\Adobe\\Acrobat").OpenSubKey("Exe");
				if (rk != null)
				{
                    m_AdobeReaderInstallPath = rk.GetValue(null).ToString().Replace("\"", "");
                    AdobeReaderExeName = Path.GetFileName(m_AdobeReaderInstallPath);
					res = true;
				}


			}
			catch
			{ }
            #endregion

            if (!res)
            {
                try
                {
                    // Fallback order: the 32-bit view of HKLM\Software\Adobe, then
                    // HKLM\Software\Policies\Adobe.
                    RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    RegistryKey adobeKey = rk.OpenSubKey("Software").OpenSubKey("Adobe");
                    if(adobeKey == null)
                    {
                        var machineKey = Registry.LocalMachine.OpenSubKey("Software").OpenSubKey("Policies");
                        if(machineKey == null)
                        {
                            return res;
                        }
                        adobeKey = machineKey.OpenSubKey("Adobe");
                    }

                    if (adobeKey != null)
                    {
                        var acrobatReaderKey = adobeKey.OpenSubKey("Acrobat Reader");
                        // If found Acrobat Reader key, find the latest version.
                        if (acrobatReaderKey != null)
                        {
                            // Version subkeys are compared as numbers, so "11.0" is tried after
                            // "10.0". Non-numeric names are skipped, and only a number above every
                            // one seen so far is tried.
                            double maxId = -1;

                            var readerVersionKeys = acrobatReaderKey.GetSubKeyNames();
                            foreach (var version in readerVersionKeys)
                            {
                                double versionId = -1;
                                bool hasId = double.TryParse(version, out versionId);
                                if (hasId && versionId > maxId)
                                {
                                    maxId = versionId;
                                    using (var readerVersion = acrobatReaderKey.OpenSubKey(version))
                                    {
                                        if(readerVersion != null)
                                        {
                                            using (var installPath = readerVersion.OpenSubKey("InstallPath"))
                                            {
                                                if(installPath != null)
                                                {
                                                    var readerPath = installPath.GetValue(null).ToString();
                                                    // AdobeReaderExeName keeps its default here unless
                                                    // the HKCR lookup changed it.
                                                    m_AdobeReaderInstallPath = Path.Combine(readerPath, AdobeReaderExeName);
                                                    res = true;
                                                }
                                            }
                                        }
                                    } 
                                }
                            }
                        }
                    }

                }
                catch { }
            }			
			return res;
		}

		public static string AdobeReaderInstallPath
		{
			get { return m_AdobeReaderInstallPath; }
		}

        public static string AdobeReaderExeName = "AcroRd32.exe";

		/// <summary>
		/// A new worker starts only while mbBackgroundThreadAlive is false. Any extra worker blocks
		/// on mProcessingThreadMutex until the running one finishes.
		/// </summary>
		public static void SendReportToPrinter(string pdfFileName, string printerName)
		{
			mQueueAccessMutex.WaitOne();
			mPrintQueue.Enqueue(new KeyValuePair<string, string>(pdfFileName, printerName));
			mQueueAccessMutex.ReleaseMutex();

			// When a Report is requested through SendReportToPrinter, then we are back printing anyway.
			// Hence I set mKeepPrinting to true.
			mKeepPrinting = true;

            // Only create a new thread if needed.
            if (!mbBackgroundThreadAlive)
            {
                System.ComponentModel.BackgroundWorker myBackgroundThread = new System.ComponentModel.BackgroundWorker();
                myBackgroundThread.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundPrint_DoWork);

                myBackgroundThread.RunWorkerAsync();
            }
		}

		/// <summary>
		/// Runs on a thread-pool thread when a reader exits. Removing the entry lets the throttle
		/// count drop. An unknown id makes Find return a default pair, which Remove ignores.
		/// </summary>
		static void m_Process_Exited(object sender, EventArgs e)
		{
			mMutex.WaitOne();

			Process pr = sender as Process;
			if (pr != null)
			{
				m_AdobeReaderProcessIds.Remove(m_AdobeReaderProcessIds.Find(kvp => kvp.Key == pr.Id));
			}


			mMutex.ReleaseMutex();
		}

        private static bool mbBackgroundThreadAlive = false;

		private static bool mKeepPrinting = false;

		private static Queue<KeyValuePair<string, string>> mPrintQueue = new Queue<KeyValuePair<string, string>>();

		private static void BackgroundPrint_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			mbBackgroundThreadAlive = true;

			// Accessing mPrintQueue[Head] from multiple threads can corrupt indexes used to slice items 
			// in the case where multiple browser windows are up, all with invokable print buttons.
			// Use mProcessingThreadMutex to make sure the dequeuing is synchronous.
			mProcessingThreadMutex.WaitOne();

			// When we get into a situation where Adobe takes a long time to pop up, either becuase of a bad installation
			// or becuase its pooper is being slow, then we have seen instances where bursts of 2-3 sent for printing calls
			// all happen in the span of < 0.5 seconds, and after 10 seconds Adobe printing has still not appeared (We're guessing
			// the printer driver dialog is getting stuck. Besides,Adobe is hung in CheckConnectionSpeed()). When we return to our application, 
			// those calls are still on the stack for execution, and 2-3 reports are about to get printed. 
			// The fix here is to check of more than X seconds has elapsed since printing has started.
			// If a certain time threshold is reached, simply stop waiting.
			int iNbMsElapsedBeforeReporting = 0;

			// Loop while there still items needing to be processed inside mPrintQueue.
			while (mPrintQueue.Count > 0)
			{
				// Syncrhonizing the Queue dequeueing. This is needed when 2 different BackgroundPrint_DoWork threads dequeue at t0(dequeue is implemented with reads query) then Dequeue at t0 + 0.5s (dequeue is implemented with a write operation).
				// At that point the second BackgroundPrint_DoWork doest not receive a valid queue item and a NULL exception occurs in "iFinalDestination = (int)iFinalDestinationObject;"
				mQueueAccessMutex.WaitOne();
				var push = mPrintQueue.Dequeue();
				mQueueAccessMutex.ReleaseMutex();

				if (mKeepPrinting)
				{
                    Process process = new Process();
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.StartInfo.Verb = "PrintTo";

                    process.StartInfo.FileName = m_AdobeReaderInstallPath;
					// Quotes are stripped from the file and printer names so neither can close its
					// quoted argument early. A null name becomes empty.
					process.StartInfo.Arguments = string.Format(@"/n /h /s /t ""{0}"" ""{1}""", (push.Key ?? "").Replace("\"", ""), (push.Value ?? "").Replace("\"", ""));
					// With shell execute off, Verb is not used and FileName must be the executable
					// itself.
					process.StartInfo.UseShellExecute = false;
					process.EnableRaisingEvents = true;
					process.Exited += m_Process_Exited;
					try
					{
						iNbMsElapsedBeforeReporting = 0;

						bool bRes = process.Start();

						// The reader is recorded before the wait below so that the wait counts it.
						// If Start throws, nothing is recorded.
						m_AdobeReaderProcessIds.Add(new KeyValuePair<int, DateTime>(process.Id, DateTime.Now));

						// If the right Adobe version is the one used, the printer setup window will show up somewhere in front of other windows. 
						// However, the user might have flipped to another application, like Notepad, corresponding to the hover effect
						// on the HTML Pdf Icon. Adobe's window will go in the background and users will not know that it should be dealt with.
						// So lets make sure that is the case, bring up the window to the taskbar and let users know the window needs attention.
						IntPtr hWnd = process.MainWindowHandle;
						if (!IsIconic(hWnd))
						{
							// Minimize the window then this will be treated by its default policy
							// which is to make the taskbar icon of the Adobe Reader blink or glow intermittently with orange background.
							ShowWindowAsync(hWnd, SW_SHOWMINIMIZED);
						}

					}
					catch (Exception exe)
					{
					}

                    // We start too many reports, print dialogs might take longer to show ...
                    while (m_AdobeReaderProcessIds.Count >= MAX_ADOBE_PROCESSES)
                    {
                        iNbMsElapsedBeforeReporting += SLEEP_AMOUNT;

                        System.Threading.Thread.Sleep(SLEEP_AMOUNT);

                        if (iNbMsElapsedBeforeReporting > MAX_WAIT_TIME_BEFORE_REPORTING)
                        {
                            break;
                        }
                    }

                    // Keeps a 1 s gap between reports even under the limit.
                    System.Threading.Thread.Sleep(SLEEP_AMOUNT);
                }
            }

            // Cleared before cleanup, so a request arriving now starts another worker. That worker
            // waits on mProcessingThreadMutex.
            mbBackgroundThreadAlive = false;

            List<KeyValuePair<int,DateTime>>itemsToRemove = new List<KeyValuePair<int,DateTime>>();
            // Readers older than 10 s are killed and dropped, polling once a second until none
            // remain. Removal happens after the foreach because changing a List while enumerating
            // it throws.
            while(m_AdobeReaderProcessIds.Count > 0)
            {
                itemsToRemove.Clear();

                mMutex.WaitOne();
                foreach(KeyValuePair<int,DateTime> dude in m_AdobeReaderProcessIds)
                {
                    TimeSpan howLong = DateTime.Now.Subtract(dude.Value);
                    if (howLong > TimeSpan.FromMilliseconds(10000))
                    {
                        try
                        {
                            Process printProcess = Process.GetProcessById(dude.Key);
                            if (!printProcess.HasExited)
                            {
                                printProcess.Kill();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Can occur if Adobe process has already exited or been killed.
                        }
                        finally
                        {
                            // Dropped in finally so an entry whose process is gone or cannot be
                            // killed does not keep the loop running.
                            itemsToRemove.Add(dude);
                        }
                    }
                }

                foreach(KeyValuePair<int, DateTime> dude in itemsToRemove)
                {
                    m_AdobeReaderProcessIds.Remove(dude);
                }

                mMutex.ReleaseMutex();

                Thread.Sleep(1000);
            }

            mProcessingThreadMutex.ReleaseMutex();
        }

		#region Other methods for access outside BackgroundPrint_DoWork
		/// <summary>
		/// Entries are left in the list. m_Process_Exited removes each one as its process ends.
		/// </summary>
		public static void KillAdobe()
		{
			foreach (KeyValuePair<int, DateTime> pid in m_AdobeReaderProcessIds.ToArray())
			{
				Process p = null;
				try
				{
					p = Process.GetProcessById(pid.Key);
				}
				catch { }
				if (p != null)
				{
					try
					{
						p.Kill();
					}
					catch { }
				}
			}
		}
		#endregion


		/// <summary>
		/// mMutex guards m_AdobeReaderProcessIds, mProcessingThreadMutex admits one print worker at
		/// a time, and mQueueAccessMutex guards mPrintQueue. A Mutex is owned by a thread, so each
		/// must be released on the thread that acquired it.
		/// </summary>
		private static Mutex mMutex = new Mutex();

        private static Mutex mProcessingThreadMutex = new Mutex();

		private static Mutex mQueueAccessMutex = new Mutex();
	}
}
