using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Agilent.ChemStation.Util.BspProxyLib
{
	/// <summary>
	/// BspInterop provides the basic interface into BSP.
	/// It makes the appropriate calls into BSP and returns the values.
	/// 
	/// </summary>
	public class BspInterop: MarshalByRefObject
	{
 		/// <summary>
 		/// Resolved on each use, so a server started or restarted later is picked up; each call
 		/// checks the handle with IsWindow before use.
 		/// </summary>
 		internal static IntPtr serverHandle { get { return BspGetWindowHandle(); } }
		/// <summary>
		/// Byte size of the buffer allocated for a native subject; also passed as the in/out length
		/// to BspStringToExtSubDesc.
		/// </summary>
		internal static readonly short maxLpSubjectLen = 1000;


        #region Native API
        /// <summary>
        /// Used only to confirm the stored server window still exists before sending anything to
        /// it.
        /// </summary>
        [DllImport("User32.dll")]
        static extern bool IsWindow(IntPtr handle);

		[DllImport("hpbsp_01.dll")]
		static extern short BspStringToExtSubDesc(uint dwDescType, IntPtr lpszString, IntPtr hCp, IntPtr lpSubject, ref short subjectLen);

		[DllImport("hpbsp_01.dll")]
		static extern IntPtr BspGetWindowHandle();

		[DllImport("hpbsp_01.dll")]
		static extern short BspConnect(IntPtr hwndBsp, IntPtr hwndApp, IntPtr lpSubject);

		[DllImport("hpbsp_01.dll")]
		static extern short BspDisconnect(IntPtr hwndBsp, IntPtr hwndApp, IntPtr lpSubject);

		[DllImport("hpbsp_01.dll")]
		static extern short BspUserMsg(IntPtr hwndBsp, IntPtr hwndApp, uint wUserMsg, IntPtr lpSubject, IntPtr lpUserMsgInfo);

		[DllImport("hpbsp_01.dll")]
		static extern uint BspGetExtSubDescType(IntPtr lpSubject);

		/// <summary>
		/// One overload per description struct; the caller must pick the one matching
		/// BspGetExtSubDescType, because the native side fills the fields by layout.
		/// </summary>
		[DllImport("hpbsp_01.dll")]
		static extern short BspGetExtSubDescPartsDOTNET(IntPtr lpSubject, ref 
			BspTypes.BSP_SUB_SDT_REG lpSubjectDesc);

		[DllImport("hpbsp_01.dll")]
		static extern short BspGetExtSubDescPartsDOTNET(IntPtr lpSubject, ref 
			BspTypes.BSP_SUB_SDT_REGOBJ lpSubjectDesc);

		[DllImport("hpbsp_01.dll")]
		static extern short BspGetExtSubDescPartsDOTNET(IntPtr lpSubject, ref 
			BspTypes.BSP_SUB_SDT_REGOBJANN lpSubjectDesc);

		[DllImport("hpbsp_01.dll")]
		static extern short BspGetExtSubDescPartsDOTNET(IntPtr lpSubject, ref 
			BspTypes.BSP_SUB_SDT_REGOBJDAT lpSubjectDesc);

		[DllImport("hpbsp_01.dll")]
		static extern short BspGetExtSubDescPartsDOTNET(IntPtr lpSubject, ref 
			BspTypes.BSP_SUB_SDT_REGOBJHDR lpSubjectDesc);

		[DllImport("hpbsp_01.dll")]
		static extern short BspGetExtSubDescPartsDOTNET(IntPtr lpSubject, ref 
			BspTypes.BSP_SUB_SDT_REGOBJTAB lpSubjectDesc);

		[DllImport("hpbsp_01.dll")]
		static extern short BspGetExtSubDescPartsDOTNET(IntPtr lpSubject, ref 
			BspTypes.BSP_SUB_SDT_REGOBJTABHDR lpSubjectDesc);

		[DllImport("hpbsp_01.dll")]
		static extern short BspGetExtSubDescPartsDOTNET(IntPtr lpSubject, ref 
			BspTypes.BSP_SUB_SDT_REGOBJTABROW lpSubjectDesc);

		[DllImport("hpbsp_01.dll")]
		static extern short BspGetExtSubDescPartsDOTNET(IntPtr lpSubject, ref 
			BspTypes.BSP_SUB_SDT_REGOBJTABCOL lpSubjectDesc);

		[DllImport("hpbsp_01.dll")]
		static extern short BspGetExtSubDescPartsDOTNET(IntPtr lpSubject, ref 
			BspTypes.BSP_SUB_SDT_REGOBJTABCELL lpSubjectDesc);

		[DllImport("hpbsp_01.dll")]
		static extern short BspGetExtSubDescPartsDOTNET(IntPtr lpSubject, ref 
			BspTypes.BSP_SUB_SDT_CPVAR lpSubjectDesc);

		[DllImport("hpbsp_01.dll")]
		static extern IntPtr BspGetUserMsgInfo(IntPtr hwndBsp);

		[DllImport("hpbsp_01.dll")]
		static extern int BspDetermineOverlap(IntPtr lpSubj1, IntPtr lpSubj2);

        #endregion

        #region Helper Interop Functions
        /// <summary>
		///  Performs the BspDetermineOverlap API call.
		/// For use with two unmanaged objects.
		/// Returns the result of Overlap.
		/// </summary>
		/// <param name="lpSubject1">Unmanaged Subject 1</param>
		/// <param name="lpSubject2">Unmanaged Subject 2</param>
		/// <returns>An enumerated type, with the value of Overlap</returns>
		internal static BspTypes.OverlapResult BspOverlap(IntPtr lpSubject1, IntPtr lpSubject2)
		{
			// The native int is cast straight to the enum, so a value with no named member passes
			// through unchecked.
			return (BspTypes.OverlapResult) BspDetermineOverlap(lpSubject1, lpSubject2);
		}
		
		/// <summary>
		///  Performs the BspDetermineOverlap API call.
		/// For use with two arbitrary subjects.
		/// Returns the result of Overlap.
		/// </summary>
		/// <param name="subject1">Subject 1</param>
		/// <param name="subject2">Subject 2</param>
		internal static BspTypes.OverlapResult BspOverlap(BspTypes.Subject subject1, BspTypes.Subject subject2)
		{
			IntPtr hCp1 = IntPtr.Zero;
			IntPtr hCp2 = IntPtr.Zero;
			// A null on either side is reported as no overlap rather than as an error.
			if ((subject1 == null) || (subject2 == null))
			{
				return BspTypes.OverlapResult.NO_OVERLAP;
			}			
			// Only CPVAR subjects carry a chip property handle; other types go through with
			// IntPtr.Zero.
			if (subject1.Type == (uint)Subjects.SELECT_CP_VAR_SUBJECT)
			{
				hCp1 = subject1.m_cpvar.hCp;
			}
			if (subject2.Type == (uint)Subjects.SELECT_CP_VAR_SUBJECT)
			{
				hCp2 = subject2.m_cpvar.hCp;
			}
			// Each subject is rebuilt from its string form, so the overlap is decided on what
			// ToString produces.
			return BspInterop.BspOverlap(subject1.ToString(), hCp1, subject2.ToString(), hCp2);
		}
		
		/// <summary>
		///  Performs the BspDetermineOverlap API call.
		/// For use with two strings which contain valid subjects to be compared.
		/// </summary>
		/// <param name="subject1">String representation of a BSP subject</param>
		/// <param name="hCp1">Handle to the Chip Property to be used with this subject</param>
		/// <param name="subject2">String representation of a BSP subject</param>
		/// <param name="hCp2">Handle to the Chip Property to be used with this subject</param>
		internal static BspTypes.OverlapResult BspOverlap(string subject1, IntPtr hCp1, string subject2, IntPtr hCp2)
		{
			BspTypes.UnmanagedSubject subj1 = new BspTypes.UnmanagedSubject(subject1, hCp1);
			BspTypes.UnmanagedSubject subj2 = new BspTypes.UnmanagedSubject(subject2, hCp2);
			// Both wrappers are converted to raw pointers for the call; the native side sees only
			// the pointers, not the managed objects.
			BspTypes.OverlapResult overlap = (BspTypes.OverlapResult) BspDetermineOverlap((IntPtr)subj1, (IntPtr)subj2);
			GC.KeepAlive(subj1);
			GC.KeepAlive(subj2);
			return overlap;
		}
		
		/// <summary>
		/// Performs the BspGetExtSubDestPartsDOTNET API call.
		/// Takes an unmanaged subject and returns with the 
		/// contents of the parts of its description set in 
		/// resultSubject.		
		/// </summary>
		/// <param name="resultSubject">Reference to the Subject in which the result is returned.</param>
		/// <param name="lpSubject">Pointer to the unmanaged Subject's description</param>
		internal static void BspGetSubjectDescription(ref BspTypes.Subject resultSubject, IntPtr lpSubject)
		{
			short result = 0;
			// The native type tag decides which struct layout is filled below.
			BspTypes.SubjectType type = (BspTypes.SubjectType) BspGetExtSubDescType(lpSubject);
			StringBuilder sbName = new StringBuilder(255);
			// Padding each builder to its full 255 chars gives every name field a pre-sized string
			// before marshalling.
			sbName.Append('\0', sbName.Capacity);
			StringBuilder sbPartName = new StringBuilder(255);
			sbPartName.Append('\0', sbPartName.Capacity);
			StringBuilder sbTabName = new StringBuilder(255);
			sbTabName.Append('\0', sbTabName.Capacity);

			// On a nonzero native result, each case breaks without assigning, so resultSubject
			// keeps its incoming value and the exception after the switch is thrown.
			switch (type)
			{
				// ALL has no parts to read, so an empty Subject is returned.
				case BspTypes.SubjectType.ALL:
					resultSubject = new BspTypes.Subject();
					break;
				case BspTypes.SubjectType.REG:
					BspTypes.BSP_SUB_SDT_REG reg = new BspTypes.BSP_SUB_SDT_REG();
					reg.lpName = sbName.ToString();
					reg.Data = new byte[255];
					result = BspGetExtSubDescPartsDOTNET(lpSubject, ref reg);
					if (result != 0)
					{
						break;
					}
					resultSubject = new BspTypes.Subject(reg);
					break;
				case BspTypes.SubjectType.REGOBJ:
					BspTypes.BSP_SUB_SDT_REGOBJ regobj = new BspTypes.BSP_SUB_SDT_REGOBJ();
					regobj.lpName = sbName.ToString();
					regobj.Data = new byte[255];
					result = BspGetExtSubDescPartsDOTNET(lpSubject, ref regobj);
					if (result != 0)
					{
						break;
					}
					resultSubject = new BspTypes.Subject(regobj);
					break;
				case BspTypes.SubjectType.REGOBJANN:
					BspTypes.BSP_SUB_SDT_REGOBJANN regobjann = new BspTypes.BSP_SUB_SDT_REGOBJANN();
					regobjann.lpName = sbName.ToString();
					regobjann.Data = new byte[255];
					result = BspGetExtSubDescPartsDOTNET(lpSubject, ref regobjann);
					if (result != 0)
					{
						break;
					}
					resultSubject = new BspTypes.Subject(regobjann);
					break;
				case BspTypes.SubjectType.REGOBJDAT:
					BspTypes.BSP_SUB_SDT_REGOBJDAT regobjdat = new BspTypes.BSP_SUB_SDT_REGOBJDAT();
					regobjdat.lpName = sbName.ToString();
					regobjdat.Data = new byte[255];
					result = BspGetExtSubDescPartsDOTNET(lpSubject, ref regobjdat);
					if (result != 0)
					{
						break;
					}
					resultSubject = new BspTypes.Subject(regobjdat);
					break;
				case BspTypes.SubjectType.REGOBJHDR:
					BspTypes.BSP_SUB_SDT_REGOBJHDR regobjhdr = new BspTypes.BSP_SUB_SDT_REGOBJHDR();
					regobjhdr.lpName = sbName.ToString();
					regobjhdr.lpHdrName = sbPartName.ToString();
					regobjhdr.Data = new byte[255];
					result = BspGetExtSubDescPartsDOTNET(lpSubject, ref regobjhdr);
					if (result != 0)
					{
						break;
					}
					resultSubject = new BspTypes.Subject(regobjhdr);
					break;
				case BspTypes.SubjectType.REGOBJTAB:
					BspTypes.BSP_SUB_SDT_REGOBJTAB regobjtab = new BspTypes.BSP_SUB_SDT_REGOBJTAB();
					regobjtab.lpName = sbName.ToString();
					// lpTabName reuses sbName here, so it is sized the same as lpName.
					regobjtab.lpTabName = sbName.ToString();
					regobjtab.Data = new byte[255];
					result = BspGetExtSubDescPartsDOTNET(lpSubject, ref regobjtab);
					if (result != 0)
					{
						break;
					}
					resultSubject = new BspTypes.Subject(regobjtab);
					break;
				case BspTypes.SubjectType.REGOBJTABCELL:
					BspTypes.BSP_SUB_SDT_REGOBJTABCELL regobjtabcell = new BspTypes.BSP_SUB_SDT_REGOBJTABCELL();
					regobjtabcell.lpName = sbName.ToString();
					regobjtabcell.lpTabColName = sbPartName.ToString();
					regobjtabcell.lpTabName = sbTabName.ToString();
					regobjtabcell.Data = new byte[255];
					result = BspGetExtSubDescPartsDOTNET(lpSubject, ref regobjtabcell);
					if (result != 0)
					{
						break;
					}
					resultSubject = new BspTypes.Subject(regobjtabcell);
					break;
				case BspTypes.SubjectType.REGOBJTABCOL:
					BspTypes.BSP_SUB_SDT_REGOBJTABCOL regobjtabcol = new BspTypes.BSP_SUB_SDT_REGOBJTABCOL();
					regobjtabcol.lpName = sbName.ToString();
					regobjtabcol.lpTabColName = sbPartName.ToString();
					regobjtabcol.lpTabName = sbTabName.ToString();
					regobjtabcol.Data = new byte[255];
					result = BspGetExtSubDescPartsDOTNET(lpSubject, ref regobjtabcol);
					if (result != 0)
					{
						break;
					}
					resultSubject = new BspTypes.Subject(regobjtabcol);
					break;
				case BspTypes.SubjectType.REGOBJTABHDR:
					BspTypes.BSP_SUB_SDT_REGOBJTABHDR regobjtabhdr = new BspTypes.BSP_SUB_SDT_REGOBJTABHDR();
					regobjtabhdr.lpName = sbName.ToString();
					regobjtabhdr.lpTabHdrName = sbPartName.ToString();
					regobjtabhdr.lpTabName = sbTabName.ToString();
					regobjtabhdr.Data = new byte[255];
					result = BspGetExtSubDescPartsDOTNET(lpSubject, ref regobjtabhdr);
					if (result != 0)
					{
						break;
					}
					resultSubject = new BspTypes.Subject(regobjtabhdr);
					break;
				case BspTypes.SubjectType.REGOBJTABROW:
					BspTypes.BSP_SUB_SDT_REGOBJTABROW regobjtabrow = new BspTypes.BSP_SUB_SDT_REGOBJTABROW();
					regobjtabrow.lpName = sbName.ToString();
					// For rows, the table name is filled from sbPartName.
					regobjtabrow.lpTabName = sbPartName.ToString();
					regobjtabrow.Data = new byte[255];
					result = BspGetExtSubDescPartsDOTNET(lpSubject, ref regobjtabrow);
					if (result != 0)
					{
						break;
					}
					resultSubject = new BspTypes.Subject(regobjtabrow);
					break;
				case BspTypes.SubjectType.CPVAR:
					BspTypes.BSP_SUB_SDT_CPVAR cpvar = new BspTypes.BSP_SUB_SDT_CPVAR();
					cpvar.lpName = sbName.ToString();
					cpvar.Data = new byte[255];
					result = BspGetExtSubDescPartsDOTNET(lpSubject, ref cpvar);
					if (result == 0)
					{
						resultSubject = new BspTypes.Subject(cpvar);
					}
					break;
				// An invalid subject is still returned, flagged through Invalid, not thrown.
				case BspTypes.SubjectType.INVALID:
					resultSubject = new BspTypes.Subject();
					resultSubject.Invalid = true;
					break;
				// An unrecognised type leaves resultSubject unchanged, and since result stays 0
				// nothing is thrown.
				default:					
					break;
			}
			// Every failed native read ends here, with the native code carried in the exception.
			if (result != 0)
			{
				BspServerException ex = new BspServerException("BspServer: GetDescription Error", result);
				throw ex;
			}
		}
		
		/// <summary>
		/// Finds if there is a BSP Server already running.
		/// If there is, invokes BspConnect.		
		/// </summary>
		/// <param name="hwnd">The HWND of our own application</param>
		/// <param name="sub">The subject to listen to</param>
		internal static void BspConnect(IntPtr hwnd, BspTypes.Subject sub)
		{
			short result = 0;
			
			BspTypes.UnmanagedSubject unmanagedSubject = new BspTypes.UnmanagedSubject(sub);

			// Code 7 marks a missing server; it is checked after the subject wrapper is built, so
			// a bad subject fails first.
			if (!IsWindow(serverHandle))
			{
				BspServerException ex = new BspServerException("BspServer: Server doesn't exist!", 7);
			    throw ex;
			}
				
				
			result = BspConnect(serverHandle, hwnd, (IntPtr)unmanagedSubject);
			// Keeps the wrapper reachable until the native call returns, so its memory is not
			// finalized while the server still reads the pointer.
			GC.KeepAlive(unmanagedSubject);


			
			
			if (result != 0)
			{
				BspServerException ex = new BspServerException("BspServer: Connect Error", result);
				throw ex;
			}
		}
		
		/// <summary>
		/// Performs the BspDisconnect API call.
		/// </summary>
		/// <param name="wnd">Your registered HWND</param>
		/// <param name="sub">The subject to listen to.</param>
		internal static void BspDisconnect(IntPtr wnd, BspTypes.Subject sub)
		{
			short result = 0;	
			
			BspTypes.UnmanagedSubject unmanagedSubject = new BspTypes.UnmanagedSubject(sub);
			// Same missing-server check and code 7 as BspConnect.
			if (!IsWindow(serverHandle))
			{
				BspServerException ex = new BspServerException("BspServer: Server doesn't exist!", 7);
				throw ex;
			}

			result = BspDisconnect(serverHandle, wnd, (IntPtr)unmanagedSubject);
			// Holds the wrapper alive across the native call for the same reason as in BspConnect.
			GC.KeepAlive(unmanagedSubject);
				
					
			if (result != 0)
			{
				BspServerException ex = new BspServerException("BspServer: Disconnect Error", result);
					throw ex;
			}
		}

		 /// <summary>
		/// Performs the BspUserMsg API call.
		/// For use with two string subjects.
		/// </summary>
		/// <param name="hwndCaller">In .NET land, the current AppDomain initiating the notification.</param>
		/// <param name="sub">The subject on which the event has occurred.</param>
		/// <param name="hCp">If sub is CPVAR, a Handle to the CP Module.</param>
		/// <param name="userMsg">The User Message Type.</param>
		/// <param name="sub2">The Subject which has indirectly been affected.</param>
		/// <param name="hCp2">If sub2 is a CPVAR, a Handle to the CP Module.</param>
		public static void BspNotifySubject(IntPtr hwndCaller, string sub, IntPtr hCp,
			BspTypes.NotificationType userMsg, string sub2, IntPtr hCp2)
		{
			// The server is checked before either subject is built, unlike Connect and Disconnect.
			if (!IsWindow(serverHandle))
			{
				BspServerException ex = new BspServerException("BspServer: Server doesn't exist!", 7);
				throw ex;
			}
			short result = 0;
			BspTypes.UnmanagedSubject unmanagedSubject = new BspTypes.UnmanagedSubject(sub, hCp);
			BspTypes.UnmanagedSubject unmanagedSubject2 = new BspTypes.UnmanagedSubject(sub2, hCp2);

			result = BspUserMsg(serverHandle, hwndCaller, (uint)userMsg,
				(IntPtr)unmanagedSubject, (IntPtr)unmanagedSubject2);
			// Both wrappers must stay reachable until BspUserMsg returns.
			GC.KeepAlive(unmanagedSubject);
			GC.KeepAlive(unmanagedSubject2);

			if (result != 0)
			{
				throw new BspServerException("BspServer: NotifySubject Error", result);
			}
		}
		
		/// <summary>
		/// Performs the BspUserMsg API call.
		/// For use with two managed subjects.
		/// </summary>
		/// <param name="hwndCaller">In .NET land, the current AppDomain initiating the notification.</param>
		/// <param name="sub">The subject on which the event has occurred.</param>
		/// <param name="userMsg">The User Message Type.</param>
		/// <param name="sub2">The Subject which has indirectly been affected.</param>
		public static void BspNotifySubject(IntPtr hwndCaller, BspTypes.Subject sub, 
			BspTypes.NotificationType userMsg, BspTypes.Subject sub2)
		{
			if (!IsWindow(serverHandle))
			{
				BspServerException ex = new BspServerException("BspServer: Server doesn't exist!", 7);
				throw ex;
			}
			short result = 0;
			
			BspTypes.UnmanagedSubject unmanagedSubject = new BspTypes.UnmanagedSubject(sub);
			BspTypes.UnmanagedSubject unmanagedSubject2 = new BspTypes.UnmanagedSubject(sub2);

			result = BspUserMsg(serverHandle, hwndCaller, (uint)userMsg,
				(IntPtr)unmanagedSubject, (IntPtr)unmanagedSubject2);
			// Both wrappers must stay reachable until BspUserMsg returns.
			GC.KeepAlive(unmanagedSubject);
			GC.KeepAlive(unmanagedSubject2);

			if (result != 0)
			{
				throw new BspServerException("BspServer: NotifySubject Error", result);
			}
		}

		/// <summary>
		/// Performs the BspGetUserMsgInfo API call.
		/// </summary>
		/// <returns>A pointer to the Base Window Procedure's BroadcastInfo data.</returns>
		internal static IntPtr BspGetUserMsgInfo()
		{
			if (!IsWindow(serverHandle))
			{
				BspServerException ex = new BspServerException("BspServer: Server doesn't exist!", 7);
				throw ex;
			}
			// The returned pointer belongs to the native side; nothing here copies or frees it.
			return BspGetUserMsgInfo(serverHandle);
		}

		/// <summary>
		/// Performs the BspStringToExtSubDesc API call.
		/// Gets an allocated unmanaged subject from a C# string.
		/// </summary>
		/// <param name="description">The string subject to be interpreted and passed in.</param>
		/// <param name="hCp">The HCP to use, or zero otherwise.</param>
		/// <returns>A pointer to the unmanaged Subject.</returns>
		internal static IntPtr BspGetAllocUnmanagedSubject(string description, IntPtr hCp)
		{
			IntPtr ptr = IntPtr.Zero;
			IntPtr temp = IntPtr.Zero;
			short result = 0;
			// Copied to a local because the native call overwrites it through ref.
			short maxLen = maxLpSubjectLen;
			
			
			BspTypes.SubjectType descType = BspTypes.SubjectType.ALL;

			string temps = "";
			// Prefix tests run in order REG, CP, ALL; the first match fixes both the type and the
			// prefix stripped by findDesc.
			if (BspTypes.SubjectBase.isStringReg(description))
			{
				descType = BspTypes.SubjectType.REG;
				temps = "REG:";
			}
			else if (BspTypes.SubjectBase.isStringCpVar(description))
			{
				descType = BspTypes.SubjectType.CPVAR;
				temps = "CP:";
				// A CP subject cannot be described without a chip property handle, so a zero
				// handle fails with code 99 before any allocation.
				if (hCp == IntPtr.Zero)
				{
					BspServerException ex = new BspServerException("BspServer: UnmanagedSubject Error!", 99);
					throw ex;
				}
			}
			else if (BspTypes.SubjectBase.isStringAll(description))
			{
				descType = BspTypes.SubjectType.ALL;
				temps = "ALL";
			}
			else
			{
				// Text matching no known prefix fails with code 6.
				BspServerException ex = new BspServerException("BspServer: UnmanagedSubject Error!", 6);
				throw ex;
			}
			description = BspTypes.SubjectBase.findDesc(description, temps);

			// The caller owns this buffer on success and must release it with
			// BspFreeUnmanagedSubject.
			ptr = Marshal.AllocHGlobal(maxLen);
			// Wide (UTF-16) copy of the text; it is released in the finally block on every path.
			temp = Marshal.StringToCoTaskMemUni(description);
			try
			{
				result = BspStringToExtSubDesc((uint)descType, temp, hCp, ptr, ref maxLen);	
			}
			catch(Exception)
			{
				// The subject buffer is freed here because it will never be returned; any failure
				// of the call is reported as code 3.
				Marshal.FreeHGlobal(ptr);
				throw new BspServerException("BspServer: Couldn't communicate with BSP server!", 3);
			}
			finally
			{
				Marshal.FreeCoTaskMem(temp);
			}

			if (result != 0)
			{
				// Freed before throwing, so a native error code leaves no leaked buffer.
				Marshal.FreeHGlobal(ptr);
				BspServerException ex = new BspServerException("BspServer: UnmanagedSubject Error!", result);
				throw ex;
			}
			return ptr;
		}

		/// <summary>
		/// Frees the Global Heap Memory allocated to the unmanaged Subject.
		/// </summary>
		/// <param name="unmanagedSubject">The memory handle of the unmanaged Subject.</param>
		internal static void BspFreeUnmanagedSubject(IntPtr unmanagedSubject)
		{
			// Only for pointers from BspGetAllocUnmanagedSubject, which allocates with
			// AllocHGlobal.
			Marshal.FreeHGlobal(unmanagedSubject);
		}
		#endregion
    }

    public delegate void BroadcastEventHandler(object sender, BspEventArgs e);

    public delegate void BspEventHandler(object sender, BspEventArgs e);
}
