// Stand-in for the data-station WinSDKLib MSG: the Win32 message record filled by WinSDK.GetMessage.
using System;
using System.Runtime.InteropServices;

namespace Agilent.ChemStation.Util.WinSDKLib
{
	[StructLayout(LayoutKind.Sequential)]
	public struct MSG
	{
		public IntPtr hwnd;
		public uint message;
		public IntPtr wParam;
		public IntPtr lParam;
		public uint time;
		public int ptX;
		public int ptY;
	}
}
