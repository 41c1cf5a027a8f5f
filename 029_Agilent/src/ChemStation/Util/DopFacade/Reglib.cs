namespace Agilent.ChemStation.Util.DopFacade
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	using Agilent.ChemStation.Util.DopApiLib;
	using Agilent.ChemStation.Util.BspProxyLib;
	using BspTypes = Agilent.ChemStation.Util.BspProxyLib.BspTypes;
	using Agilent.ChemStation.Util.WinSDKLib;

	///<summary>This class represents the DOP register library
	/// that stores all the DOP data.
	///</summary>
	public partial class RegLib : MarshalByRefObject, IEnumerable
	{
		internal enum ExceptionBase
		{
			REGLIB = 0,
			REG = 100,
			OBJ = 200,
			NDR = 300,
			TAB = 400,
			HELPER = 500,
			DAT = 600
		}
		
		///<summary>Direct public access to the exceptions in this class
		///(convenience for the programmer)
		///</summary>
		public enum Exceptions
		{
			UNSPECIFIED = (int) ExceptionBase.REGLIB,
			INTERNAL,
			ALREADY_APPENDED,
			APPEND,
			LOCKING,
			UNLOCKING,
			DELETE,
			EXTRACT
		}

		
		private int m_RegLibId;
		private int m_bspId;
		private bool m_bPrivateLib;
		private BspCache m_bspCache;

		///<param name="RegLibId">The register libary Id of an existing register library
		/// that can access the same register library in a foreign process.
		///</param>
		public RegLib( int RegLibId )
		{
			m_RegLibId = RegLibId;
			m_bPrivateLib = false;
			m_bspCache = new BspCache();
		}

		///<summary>This one creates a private register library, which is
		/// removed again when this instance is finalized.
		///</summary>
		public RegLib ()
		{
			m_RegLibId = 0;
			m_bspId = DopApi.BspInit();
			DopApi._RegInitLib (ref m_RegLibId, m_bspId);
			m_bPrivateLib = true;

			// With no cache, BspNotify, BspDisabled, BspEnable, BspDisable and the lock and unlock
			// bookkeeping all do nothing for a private library.
			m_bspCache = null;	// private reglib cannot notify
		}

		~RegLib()
		{
			// Only a private library removes its BSP and library here; one opened by id belongs to
			// another owner and is left alone.
			if (m_bPrivateLib)	// remove BSP if it was our initiative
			{
				DopApi.BspRemove(m_bspId);
				DopApi._RegRemoveLib (m_RegLibId);
			}
		}


		///<summary>This command is the primary method of reading a register from
		/// the register library.
		///</summary>
		///<param name="RegName">The name of the register to access.
		///</param>
		///<returns>A new register object for the given name.
		///</returns>
		public Reg reg ( String RegName )
		{
			return new Reg (this, RegName);
		}

		///<summary>This method does the same as 'reg()', except that it is accessed
		/// through the '[]'-operator.
		///</summary>
		///<param name="RegName">The name of the register to access.
		///</param>
		///<seealso cref="reg" />
		///<returns>A new register object for the given name.
		///</returns>
		public Reg this[string RegName]
		{
			get { return new Reg(this, RegName); }
		}



		///<summary>This method returns the absolute number of registers stored in the
		/// reg library.
		///</summary>
		public int NumRegs
		{
	        get
			{
				// An id of 0 means no library was opened or created, so the count is 0 without
				// calling into the DOP API.
				if (m_RegLibId == 0)
					return 0; // does not exist
				return DopApi._reglibRegGetNumRegisters(m_RegLibId);
			}
		}

		///<summary>Returns true if the register library is private, false otherwise
		///</summary>
		public bool IsPrivate
		{
			get { return m_bPrivateLib; }
		}
        
		///<summary>Returns the reg library ID which can be uses in another
		/// Facade process for the register munipulation.
		///</summary>
		internal int GetId()
		{
			return m_RegLibId;
		}
        
		///<summary>Method for internal use only</summary>
		internal string BspSubjectString(string subject)
		{
			if (subject == null)
				subject = "";
			return "REG:" + subject;
		}
        
		///<summary>Method for internal use only</summary>
		internal void BspNotify(BspTypes.NotificationType notifyType, string subject, string subject2)
		{
			if (m_bspCache != null)
			{
				// This adds the same "REG:" prefix as BspSubjectString, so notified subjects match
				// the strings that method builds.
				subject = "REG:" + subject;
				m_bspCache.BspNotify (notifyType, subject, subject2);
			}
		}
        
		///<summary>Extracts a register: its content is copied to a register with
		/// the same name and the source register is deleted afterwards.
		///</summary>
		///<exception cref="DopFacadeException" />
		///<param name="RegName">The name of the register from which the data should be extracted</param>
		///<returns>After a succesful operation, an instance to the new register is
		/// returned. If the register does not exist, an exception is thrown; if the
		/// copy yields no register, null is returned.
		///</returns>
		public Reg ExtractReg (string RegName)
		{
			return ExtractReg (RegName, null);
		}


		///<summary>The same as 'ExtractReg(RegName)', but the new reg name
		/// can be specified.
		///</summary>
		///<param name="NewRegName">The new specified destination name for the extracted register.</param>
		public Reg ExtractReg (string RegName, string NewRegName)
		{
			Reg r = null;
			Reg r2 = null;

			// With no new name, the content is copied onto the same name and then that name is
			// deleted.
			if (NewRegName == null)
				NewRegName = RegName;

			r  = reg (RegName);

			if (r.Exists)
			{
				r2 = r.Copy (NewRegName); // will throw an exception if failure!
				// The source is deleted only after the copy returned a register, so a null copy
				// leaves the source in place.
				if (r2 != null)
					DeleteReg (RegName);
				return r2; // N.B.: this is NOT the same as 'r', since we changed the name!
			}
			else
			{
				string msg = string.Format ("Reg \"{0}\" does not exist!", r.ToString());
				DopFacadeException d = new DopFacadeException (msg, (int) Exceptions.EXTRACT);
				d.Source = "RegLib";
				throw d;
			}
		}
        

		///<summary>Adds a register to the register library. Throws if the register
		/// is locked, already part of a reg library or could not be added.
		///</summary>
		///<param name="reg"> The reg object</param> 
		///<summary>Removes the register RegName from this library and tells the
		/// other clients that it is gone.</summary>
		public void DeleteReg (string RegName)
		{
			if (DopApi._reglibRegRemoveEx (m_RegLibId, RegName, 0) == 0)
				this.BspNotify (BspTypes.NotificationType.BSP_NOTIFY_DELETED, RegName, null);
		}

		public void Append (Reg reg)
		{
			short result = -1;

			// A register that already belongs to a library is refused, so it is never added twice.
			if (reg.m_reglib == null)
			{
				try
				{
					if (reg.m_LockCount > 0)
					{
						string msg = string.Format("Reg {0} is locked. Can not append locked register!", reg.ToString());
						DopFacadeException d = new DopFacadeException (msg, (int) Exceptions.LOCKING);
						d.Source = "RegLib";
						throw d;
					}
					result = DopApi._reglibRegisterAdd (m_RegLibId, reg.m_name, reg.m_RegId);
					// The register is bound to this library only when the add returned 0.
					// The CREATED notification is sent only when the add returned 0.
					if (result == 0)
					{
						reg.m_reglib = this;
						this.BspNotify (BspTypes.NotificationType.CREATED, reg.m_name, null);
					}
				}
				catch
				{
					result = -1; // FAIL
				}

				finally
				{
					// Only a result of 0 lets Append return normally.
					if (result != 0)
					{
						string msg2 = string.Format ("error in appending reg \"{0}\" (returns {1})", reg.m_name, result);
						DopFacadeException d = new DopFacadeException (msg2, (int) Exceptions.APPEND, result);
						d.Source = "RegLib";
						throw d;
					}
				}
			}
			else
			{
				DopFacadeException d = new DopFacadeException ("Reg is already part of the reglib", (int) Exceptions.ALREADY_APPENDED);
				d.Source = "RegLib";
				throw d;
			}
		}
		
		///<summary>Gets or sets whether notification to the bsp slave is turned off</summary>
		public bool BspDisabled
		{
			get
			{
				if (m_bspCache != null)
					return m_bspCache.Disabled;
			
				return false;
			}
			set
			{
				if (m_bspCache != null)
					m_bspCache.Disabled = value;
			}	
		}
		
		///<summary>Turn notification back to the bsp slave</summary>
		public void BspEnable()
		{
			if (m_bspCache != null)
				m_bspCache.Disabled = false;
		}

		///<summary>Turn off notification to the bsp slave</summary>
		public void BspDisable()
		{
			if (m_bspCache != null)
				m_bspCache.Disabled = true;
		}

		internal void LockReg (string sRegName, ref DopApi.RegDesc rd, DopApi.RegLockMode LockMode)
		{
			short result = 0;
			MSG msg = new MSG();

			// Result 25 is the only code that retries. Between tries, a pending Windows message, if
			// any, is fetched and dispatched so the calling thread keeps pumping while it waits. Any other
			// nonzero result leaves the loop without the lock.
			do
			{
				// The lock call is repeated until it stops returning 25.
				result = DopApi._reglibRegLockRegEx (m_RegLibId, ref rd, sRegName, 0, LockMode);
				if (result != 25)
					break;
				if (PeekMessage (ref msg, IntPtr.Zero, 0, 0, 1))
				{
					WinSDK.TranslateMessage(ref msg);
					WinSDK.DispatchMessage (ref msg);
				}
				else
					System.Threading.Thread.Sleep (0);
			}
			while (result != 0);

			// The cache's lock bookkeeping runs only on a successful lock, so it stays paired with
			// UnlockReg below.
			if (result == 0)
			{
				if (m_bspCache != null)
					m_bspCache.Lock();
			}
		}


		[DllImport ("user32.dll")]
		private static extern bool PeekMessage (ref MSG lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

		internal void UnlockReg (ref DopApi.RegDesc rd, string regname)
		{
			short result = DopApi._reglibRegUnlockReg (m_RegLibId, ref rd);
			// The cache is unlocked only when the DOP unlock returned 0.
			if (result == 0)
			{
				if (m_bspCache != null)
					m_bspCache.Unlock();
			}
		}
		
		///<summary>Implementation of IEnumerable::GetEnumerator.
		/// Returns all registers.
		///</summary>
		public IEnumerator GetEnumerator() 
		{ 
			return new RegEnumerator (this); 
		} 
	}

	/// <summary>
	/// Each call to GetEnumerator returns a new enumerator, and each step asks the DOP API for the
	/// name at the next index.
	/// </summary>
	internal class RegEnumerator : MarshalByRefObject, IEnumerator
	{
		private RegLib m_reglib;
		private Reg m_reg;
		private int m_index;
   
		public RegEnumerator (RegLib reglib)
		{
			m_reglib = reglib;
			Reset();
		}
		public void Reset()
		{
			// Current is null until the first successful MoveNext.
			m_reg = null;
			m_index = 0;
		}

		public object Current
		{
			get { return m_reg; }
		}
    
		public bool MoveNext ()
		{
			string name = "";
			short result;
    
			// The pre-increment makes the first index asked for 1, not 0. The first nonzero result
			// ends the enumeration.
			result = DopApi._reglibRegGetNameByIndex (m_reglib.GetId(), ++m_index, ref name);
			if (result == 0)
			{
				m_reg = new Reg (m_reglib, name);
        
				return true;
			}
			return false;
		}
	}
}
