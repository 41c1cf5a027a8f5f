/*
 * Builds event data from a window message. LParam is read as a pointer to a native subject and
 * described into m_subject. For WM_BSP4_USER_2 and WM_BSP4_USER_3, a second pointer fetched from
 * BspGetUserMsgInfo is described into m_subject2. The message number then becomes m_messageType.
 * Any exception in the constructor is swallowed, and the fields not yet set keep their defaults.
 */
using System;
using System.Windows.Forms;
using Agilent.ChemStation.Util.WinSDKLib;
using Agilent.ChemStation.Util.BspProxyLib.BspTypes;

namespace Agilent.ChemStation.Util.BspProxyLib
{
	/// <summary>
	/// Summary description for BspEventArgs.
	/// </summary>
	[Serializable]
	public class BspEventArgs : EventArgs 
	{
		public Subject m_subject;
		public Subject m_subject2;
		
		private IntPtr m_lpSubject;
		private IntPtr m_lpSubject2;

		public NotificationType m_messageType;
		
		public string Who
		{
			get
			{
				// Throws NullReferenceException when m_subject is still null, for example when the
				// constructor's lookup failed before assigning it.
				return m_subject.ToString();
			}
		}

		public BspEventArgs(ref Message m) 
		{ 
			m_lpSubject = m.LParam; // This is the pointer to CS32 subject

			try
			{
				BspInterop.BspGetSubjectDescription(ref m_subject, m_lpSubject);

				// Enum.ToObject accepts any integer, so a message number without a named
				// WindowsMessages member passes through unchanged.
				WindowsMessages bspMessage = (WindowsMessages)Enum.ToObject(typeof(WindowsMessages), m.Msg);
				switch ((UInt32)bspMessage)
				{
					case (UInt32)WindowsMessages.WM_BSP4_USER_2:
					case (UInt32)WindowsMessages.WM_BSP4_USER_3:
						m_lpSubject2= BspInterop.BspGetUserMsgInfo();
						BspInterop.BspGetSubjectDescription(ref m_subject2, m_lpSubject2);
						break;
					default:break;
				}
                // The raw message number is reused directly as the NotificationType value.
                m_messageType = (NotificationType)bspMessage;
			}
			catch {}					
	        
        }
	}
} // Agilent.ChemStation.Util.BspProxyLib
