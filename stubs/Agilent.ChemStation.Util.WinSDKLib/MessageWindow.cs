// Stand-in for the data-station WinSDKLib MessageWindow: a hidden window whose messages are handed
// to OnMessage; a message the handler does not take goes on to the default window procedure.
using System;
using System.Windows.Forms;

namespace Agilent.ChemStation.Util.WinSDKLib
{
	public class MessageWindow : NativeWindow, IDisposable
	{
		public delegate bool OnMessageHandler(ref Message m);

		public event OnMessageHandler OnMessage;

		public MessageWindow()
		{
			CreateHandle(new CreateParams());
		}

		protected override void WndProc(ref Message m)
		{
			OnMessageHandler handler = OnMessage;
			if (handler != null && handler(ref m))
				return;
			base.WndProc(ref m);
		}

		public void Dispose()
		{
			DestroyHandle();
		}
	}
}
