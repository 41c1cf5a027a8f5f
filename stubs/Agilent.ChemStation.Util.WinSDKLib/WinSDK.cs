// Stand-in for the data-station WinSDKLib WinSDK helper: the user32 message calls its callers use.
// Under Mono these go through the WinForms message queue (PostMessage) or do nothing (no queue to pump).
using System;
using System.Windows.Forms;

namespace Agilent.ChemStation.Util.WinSDKLib
{
	public static class WinSDK
	{
		public static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			NativeWindow window = NativeWindow.FromHandle(hWnd);
			if (window == null)
				return false;
			Message m = Message.Create(hWnd, msg, wParam, lParam);
			// Posted: handled after the caller returns, on the UI thread's queue.
			Application.Idle += Deliver;
			void Deliver(object sender, EventArgs e)
			{
				Application.Idle -= Deliver;
				typeof(NativeWindow).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(window, new object[] { m });
			}
			return true;
		}

		public static bool GetMessage(ref MSG msg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
		{
			Application.DoEvents();
			return false;
		}

		public static bool TranslateMessage(ref MSG msg)
		{
			return false;
		}

		public static IntPtr DispatchMessage(ref MSG msg)
		{
			return IntPtr.Zero;
		}
	}
}
