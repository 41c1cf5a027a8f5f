/*
 * Models BSP subjects as a managed tree whose string form is what the native layer receives. A
 * Subject holds either a variable part (SubjectCpVar, "CP:name") or a register part
 * (SubjectRegister, "REG:name"). The register part can carry an object index range, which carries
 * annotation, data, header or table detail, and a table can carry header, row, column or cell
 * detail. ToString concatenates the parts and Type ORs their SubjectType flags, each following
 * only the first non-null child in a fixed order. Equality, native allocation through
 * UnmanagedSubject and the BspOverlap checks all work from that string. LinkList is a typed list
 * of BspLink.
 */
using System;
using System.Collections;

namespace Agilent.ChemStation.Util.BspProxyLib.BspTypes
{
	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	public class SubjectBase : System.MarshalByRefObject
	{
		/// <summary>
		/// Prefixes recognised in description strings. SubjectCpVar.ToString and
		/// SubjectRegister.ToString begin with the same literal text as CPVAR_PRFX and REG_PRFX.
		/// </summary>
		public const string REG_PRFX = "REG:";
		public const string CPVAR_PRFX = "CP:";
		public const string ALL_PRFX = "ALL";

		/// <summary>
		/// Raw type value copied from the native structure by the constructors. Subject.Type
		/// computes its result from the parts and does not read this field.
		/// </summary>
		internal uint m_type;
		protected internal short  nMiscInfoSize;
		protected internal short wMiscInfoQualifier;

		public override Object InitializeLifetimeService()
		{
			System.Runtime.Remoting.Lifetime.ILease life = 
				(System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
                    
			// set delta time for expiration
			life.InitialLeaseTime           = TimeSpan.FromSeconds(5.0);
                     
			// set delta time for time of extension if clients calls object 
			life.RenewOnCallTime            = TimeSpan.FromSeconds(3.0);
            
			// set delta time for time needed to register sponsor (if none specified)
			life.SponsorshipTimeout         = TimeSpan.FromSeconds(10.0);
       
			return life;
		}
 
		/// <summary>
		/// These checks are case-sensitive StartsWith calls and throw NullReferenceException on a
		/// null string. Because isStringAll tests only the first three characters, any longer word
		/// beginning with "ALL" also matches.
		/// </summary>
		public static bool isStringCpVar(string sub)
		{
			if (sub.StartsWith(CPVAR_PRFX))
				return true;
			else
				return false;
		}
		
		public static bool isStringReg(string sub)
		{
			if (sub.StartsWith(REG_PRFX))
				return true;
			else
				return false;
		}
		
		public static bool isStringAll(string sub)
		{
			if (sub.StartsWith(ALL_PRFX))
				return true;
			else
				return false;
		}
		
		public static string findCpVarName(string sub)
		{
			return findDesc(sub, CPVAR_PRFX);
		}

		public static string findRegDescription(string sub)
		{
			return findDesc(sub, REG_PRFX);
		}
		
		/// <summary>
		/// Returns the text after the first occurrence of prefix anywhere in sub, or sub unchanged
		/// when the prefix is absent. Example: findDesc("xCP:Var", "CP:") finds index 1, takes the
		/// substring from 1+3=4 and returns "Var"; findDesc("Var", "CP:") returns "Var".
		/// </summary>
		public static string findDesc(string sub, string prefix)
		{
			int index = sub.IndexOf(prefix);
			if (index >= 0)
				sub = sub.Substring(prefix.Length+index);
			
			return sub;
		}

		public SubjectBase()
		{}
		
		public SubjectBase(uint t, short miscSize, short miscQual)
		{
			m_type = t;
			nMiscInfoSize = miscSize;
			wMiscInfoQualifier = miscQual;
		}
		
		public SubjectBase(uint t)
		{
			m_type = t;
		}
	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	public class Subject : SubjectBase
	{
		internal SubjectCpVar m_cpvar;
		internal SubjectRegister m_reg;

		/// <summary>
		/// When set, Type reports UInt32.MaxValue and UnmanagedSubject allocates no native copy.
		/// </summary>
		protected internal bool    m_subjectInvalid;

		public bool Invalid
		{
			set
			{
				m_subjectInvalid = value;
			}
			
			get
			{
				return m_subjectInvalid;
			}
		}

		public UInt32 Type
		{
			get
			{
				UInt32 subjectType = 0;
				// Invalid takes precedence over any parts. Otherwise the variable part wins over
				// the register part, and with neither part set the result is STR_NONE.
				if (m_subjectInvalid)
					return System.UInt32.MaxValue;

				if(!System.Object.Equals(m_cpvar,(System.Object)null))
			   		subjectType |= m_cpvar.Type;
				else if(!System.Object.Equals(m_reg,(System.Object)null))
					subjectType |= m_reg.Type;
				else
					return (UInt32)BspTypes.SubjectType.STR_NONE;
			
				return subjectType;
			}
		}
		
		public Subject()
		{
			m_subjectInvalid = false;
			m_cpvar = null;
			m_reg = null;
		}
		
		internal Subject(uint t) 
			: base (t)
		{
			m_subjectInvalid = false;
			
			m_cpvar = null;
			m_reg = null;
		}
			
			
		internal Subject(uint t, short a, short b) 
			: base (t, a, b)
		{
			m_subjectInvalid = false;
			m_cpvar = null;
			m_reg = null;
		}		

		/// <summary>
		/// reg and cpvar each discard the other part, so a subject built through these methods
		/// holds at most one of them.
		/// </summary>
		public SubjectRegister reg(string name)
		{
			m_reg = new SubjectRegister(name);
			m_cpvar = null;

			return m_reg;
		}
		
		public SubjectCpVar cpvar(string name, IntPtr hCp)
		{
			m_cpvar = new SubjectCpVar(hCp, name);
			m_reg = null;
			
			return m_cpvar;
		}
		
		public SubjectCpVar cpvar(string name)
		{
			m_cpvar = new SubjectCpVar((IntPtr)0, name);
			m_reg = null;
			
			return m_cpvar;
		}
		
		/// <summary>
		/// Each native-structure constructor copies the type and misc fields, then rebuilds the
		/// managed chain of parts from the structure's names and index bounds.
		/// </summary>
		internal Subject(BSP_SUB_SDT_REG bspSub)
			: this(bspSub.Type, bspSub.nMiscInfoSize, bspSub.wMiscInfoQualifier)
		{
			this.reg(bspSub.lpName).Create();
		}
		
		internal Subject(BSP_SUB_SDT_REGOBJ bspSub)
			: this(bspSub.Type, bspSub.nMiscInfoSize, bspSub.wMiscInfoQualifier)
		{
			this.reg(bspSub.lpName).obj(bspSub.lObjIdxLower, bspSub.lObjIdxUpper).Create();
		}
		
		internal Subject(BSP_SUB_SDT_REGOBJANN bspSub)
			: this(bspSub.Type, bspSub.nMiscInfoSize, bspSub.wMiscInfoQualifier)
		{
			this.reg(bspSub.lpName).obj(bspSub.lObjIdxLower, bspSub.lObjIdxUpper).ann(bspSub.lAnnIdxLower, bspSub.lAnnIdxUpper).Create();
		}
		
		internal Subject(BSP_SUB_SDT_REGOBJDAT bspSub)
			: this(bspSub.Type, bspSub.nMiscInfoSize, bspSub.wMiscInfoQualifier)
		{
			this.reg(bspSub.lpName).obj(bspSub.lObjIdxLower, bspSub.lObjIdxUpper).data(bspSub.lDatXIdxLower, bspSub.lDatXIdxUpper, bspSub.lDatYIdxLower, bspSub.lDatYIdxUpper).Create();
		}
		
		internal Subject(BSP_SUB_SDT_REGOBJHDR bspSub)
			: this(bspSub.Type, bspSub.nMiscInfoSize, bspSub.wMiscInfoQualifier)
		{
			this.reg(bspSub.lpName).obj(bspSub.lObjIdxLower, bspSub.lObjIdxUpper).ndr(bspSub.lpHdrName).Create();
		}
		
		internal Subject(BSP_SUB_SDT_REGOBJTAB bspSub)
			: this(bspSub.Type, bspSub.nMiscInfoSize, bspSub.wMiscInfoQualifier)
		{
			this.reg(bspSub.lpName).obj(bspSub.lObjIdxLower, bspSub.lObjIdxUpper).tab(bspSub.lpTabName).Create();
		}
		
		internal Subject(BSP_SUB_SDT_REGOBJTABCOL bspSub)
			: this(bspSub.Type, bspSub.nMiscInfoSize, bspSub.wMiscInfoQualifier)
		{
			this.reg(bspSub.lpName).obj(bspSub.lObjIdxLower, bspSub.lObjIdxUpper).tab(bspSub.lpTabName).col(bspSub.lpTabColName).Create();
		}
		
		internal Subject(BSP_SUB_SDT_REGOBJTABHDR bspSub)
			: this(bspSub.Type, bspSub.nMiscInfoSize, bspSub.wMiscInfoQualifier)
		{
			this.reg(bspSub.lpName).obj(bspSub.lObjIdxLower, bspSub.lObjIdxUpper).tab(bspSub.lpTabName).hdr(bspSub.lpTabHdrName).Create();
		}
		
		internal Subject(BSP_SUB_SDT_REGOBJTABROW bspSub)
			: this(bspSub.Type, bspSub.nMiscInfoSize, bspSub.wMiscInfoQualifier)
		{
			this.reg(bspSub.lpName).obj(bspSub.lObjIdxLower, bspSub.lObjIdxUpper).tab(bspSub.lpTabName).row(bspSub.lTabRowIdxLower, bspSub.lTabRowIdxUpper).Create();
		}

		internal Subject(BSP_SUB_SDT_REGOBJTABCELL bspSub)
			: this(bspSub.Type, bspSub.nMiscInfoSize, bspSub.wMiscInfoQualifier)
		{
			this.reg(bspSub.lpName).obj(bspSub.lObjIdxLower, bspSub.lObjIdxUpper).tab(bspSub.lpTabName).cell(bspSub.lTabRowIdxLower, bspSub.lTabRowIdxUpper,bspSub.lpTabColName).Create();
		}

		internal Subject(BSP_SUB_SDT_CPVAR bspSub)
			: this(bspSub.Type, bspSub.nMiscInfoSize, bspSub.wMiscInfoQualifier)
		{
			// Only the variable form keeps a native Cp handle; the register forms carry none.
			this.cpvar(bspSub.lpName, bspSub.hCp).Create();
		}
		
		public override string ToString()
		{
			string subjectString = "";
			// Empty when neither part is set, so two subjects without parts compare equal.
			if (!System.Object.Equals(m_cpvar,(System.Object)null))
			    subjectString += m_cpvar.ToString();
			else if (!System.Object.Equals(m_reg,(System.Object)null))
			    subjectString += m_reg.ToString();

			return subjectString;
		}
		
		/// <summary>
		/// Compares string forms, so two separately built subjects with the same parts are equal,
		/// and a string argument is compared directly with ToString. Any other non-null type fails
		/// the cast with InvalidCastException.
		/// </summary>
		public override bool Equals(object obj) 
		{
			if (obj == null)
				return false;
			
			if (obj is string)
				return this.ToString() == (string)obj;

			if (this.ToString() == ((Subject)obj).ToString())
				return true;

			return false;
		}
		
		/// <summary>
		/// Defaults to true. A zero pointer on either side, or any exception from BspOverlap,
		/// counts as affected, and only an explicit NO_OVERLAP result returns false.
		/// </summary>
		public bool IsAffectedBy(IntPtr lpSubject)
		{
			bool bOverlap = true;
			OverlapResult res = OverlapResult.NO_OVERLAP;

			UnmanagedSubject us1 = new UnmanagedSubject(this);
			// this self reference to appModel object is needed in case 
			// subsequent operations will do GC
			if(lpSubject != (IntPtr)0 && us1.CS32Pointer != (IntPtr)0)
			{
				try
				{
					// GC.KeepAlive after the call keeps us1 reachable, so its finalizer cannot
					// free the native pointer while BspOverlap is using it.
					res = BspInterop.BspOverlap(us1.CS32Pointer, lpSubject);
					// object is no more needed
					GC.KeepAlive(us1);
					if (res == OverlapResult.NO_OVERLAP)
						// if comparing with another data area
						bOverlap = false;
				}
				catch {}
			}
			return bOverlap;
		}
		
		public bool IsAffectedBySubject(Subject sub)
		{
			bool bOverlap = true;
			
			OverlapResult res = OverlapResult.NO_OVERLAP;

			// Both subjects are copied to native memory. If either copy is zero, the method
			// returns true without comparing.
			UnmanagedSubject us1 = new UnmanagedSubject(sub);
			UnmanagedSubject us2 = new UnmanagedSubject(this);
			// this self reference to appModel object is needed in case 
			// subsequent operations will do GC
			if(us1.CS32Pointer != (IntPtr)0 && us2.CS32Pointer != (IntPtr)0)
			{
				try
				{
					// This subject's pointer is passed first and the broadcast subject second.
					// Only NO_OVERLAP turns the result false.
					res = BspInterop.BspOverlap(us2.CS32Pointer, us1.CS32Pointer);
					// object is no more needed
					GC.KeepAlive(us1);
					GC.KeepAlive(us2);
					if (res == OverlapResult.NO_OVERLAP)
						// if comparing with another data area
						bOverlap = false;
				}
				catch {}
			}
			return bOverlap;
		}
	}

	/// <summary>
	///********************** SubjectCpVar
	/// </summary>
	public class SubjectCpVar : MarshalByRefObject
	{
		internal string name;
		internal IntPtr hCp;
		
		internal SubjectCpVar()
		{
		}
		internal SubjectCpVar(IntPtr hCp, string name)
		{
			this.name = name;
			this.hCp = hCp;
		}
		
		public void Create()
		{}
		
		public override string ToString()
		{
			string subjectString = "";
			// Example: name "Var" gives "CP:Var". The Cp handle is not part of the string, so
			// variable subjects with equal names compare equal whatever their handles.
			subjectString += ("CP:" + name);

			return subjectString;
		}
		
		public UInt32 Type
		{
			get
			{
				// A variable subject always reports both flags together, whatever its name or
				// handle.
				return (UInt32)(BspTypes.SubjectType.STR_CPVAR | BspTypes.SubjectType.STR_CPVAR_FORM);
			}
		}
	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	public class SubjectRegister : MarshalByRefObject
	{
		internal string name; 
		internal SubjectRegisterObj m_obj;
		
		internal SubjectRegister()
		{
		}
		internal SubjectRegister(string name)
		{
			this.name = name;
			m_obj = null;
		}
		/// <summary>
		/// Each call replaces any previous object part; obj(low) stores a single index as an equal
		/// lower and upper bound.
		/// </summary>
		public SubjectRegisterObj obj(int low, int up)
		{
			m_obj = new SubjectRegisterObj(low,up);

			return m_obj;
		}
		public SubjectRegisterObj obj(int low)
		{
			m_obj = new SubjectRegisterObj(low, low);

			return m_obj;
		}
		
		public void Create()
		{}
		
		/// <summary>
		/// Example: register "R" with object range 1 to 3 gives "REG:R[1:3]"; with no object part,
		/// just "REG:R".
		/// </summary>
		public override string ToString()
		{
			string subjectString = "";
			subjectString += ("REG:" + name);
			if (!System.Object.Equals(m_obj, (System.Object)null))
				subjectString += (m_obj.ToString());
			return subjectString;
		}
 
		public UInt32 Type
		{
			get
			{
				UInt32 subjectType = (UInt32)BspTypes.SubjectType.STR_REG;

				if(!System.Object.Equals(m_obj,(System.Object)null))
					subjectType |= m_obj.Type;
			
				return subjectType;
			}
		}

	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	public class SubjectRegisterObj : MarshalByRefObject
	{
		internal int indexLower;
		internal int indexUpper;
		/// <summary>
		/// ann, data, ndr and tab can each be set independently, but ToString and Type use only the
		/// first non-null child in that order.
		/// </summary>
		internal SubjectAnnotation m_ann;
		internal SubjectData m_data;
		internal SubjectNdr m_ndr;
		internal SubjectTable m_tab;

		internal SubjectRegisterObj()
		{
		}
		
		internal SubjectRegisterObj(int low, int up)
		{
			indexLower = low;
			indexUpper = up;
			m_ann = null;
			m_data = null;
			m_ndr = null;
			m_tab = null;
		}

		public SubjectNdr ndr(string name)
		{
			m_ndr = new SubjectNdr(name);
			return m_ndr;
		}

		public SubjectData data(int xlow, int xup,int ylow, int yup)
		{
			m_data = new SubjectData(xlow,xup, ylow, yup);

			return m_data;
		}
		
		public SubjectAnnotation ann(int low, int up)
		{
			m_ann = new SubjectAnnotation(low, up);

			return m_ann;
		}

		public SubjectAnnotation ann(int low)
		{
			m_ann = new SubjectAnnotation(low, low);

			return m_ann;
		}

		public SubjectTable tab(string name)
		{
			m_tab = new SubjectTable(name);

			return m_tab;
		}

		public void Create()
		{}

		/// <summary>
		/// A single index prints as [n] and a range as [low:up], followed by "." and the first
		/// non-null child. Example: indices 2 and 2 with a table "T" give "[2]._TAB.T".
		/// </summary>
		public override string ToString()
		{
			string subjectString = "";
			subjectString += "[";
			if (indexLower == indexUpper)
				subjectString += indexLower.ToString();
			else
				subjectString += (indexLower.ToString() + ":" + indexUpper.ToString());
			subjectString += "]";
			if (!System.Object.Equals(m_ann, (System.Object)null))
				subjectString += ("." + m_ann.ToString());
			else if (!System.Object.Equals(m_data, (System.Object)null))
				subjectString += ("." + m_data.ToString());
			else if (!System.Object.Equals(m_ndr, (System.Object)null))
				subjectString += ("." + m_ndr.ToString());
			else if (!System.Object.Equals(m_tab, (System.Object)null))
				subjectString += ("." + m_tab.ToString());

			return subjectString;
		}
		
		public UInt32 Type
		{
			get
			{
				UInt32 subjectType = (UInt32)	(BspTypes.SubjectType.STR_REG_OBJ | 
					BspTypes.SubjectType.STR_REG_OBJ_FORM);
			
				// Follows the same child order as ToString, so the flags always describe the part
				// that appears in the string.
				if(!System.Object.Equals(m_ann,(System.Object)null))
					subjectType |= m_ann.Type;
				else if(!System.Object.Equals(m_data,(System.Object)null))
					subjectType |= m_data.Type;
				else if(!System.Object.Equals(m_ndr,(System.Object)null))
					subjectType |= m_ndr.Type;
				else if(!System.Object.Equals(m_tab,(System.Object)null))
					subjectType |= m_tab.Type;

				return subjectType;
			}
		}
	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	public class SubjectAnnotation : MarshalByRefObject
	{
		int indexLower;
		int indexUpper;

		internal SubjectAnnotation()
		{
		}
		internal SubjectAnnotation(int low, int up)
		{
			indexLower = low;
			indexUpper = up;
		}
		public void Create()
		{}

		public override string ToString()
		{
			string subjectString = "";
			subjectString += "_ANN[";
			// Example: annotation range 2 to 4 under register "R" with object 1 gives
			// "REG:R[1]._ANN[2:4]".
			if (indexLower == indexUpper)
				subjectString += indexLower.ToString();
			else
				subjectString += (indexLower.ToString() + ":" + indexUpper.ToString());
			subjectString += "]";
			
			return subjectString;
		}
		
		public UInt32 Type
		{
			get
			{
				return (UInt32)BspTypes.SubjectType.STR_REG_OBJ_ANN;
			}
		}
	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	public class SubjectData : MarshalByRefObject
	{
		int indexXLower;
		int indexXUpper;
		int indexYLower;
		int indexYUpper;

		public SubjectData()
		{
		}
		
		internal SubjectData(int xlow, int xup, int ylow, int yup)
		{
			indexXLower = xlow;
			indexXUpper = xup;
			indexYLower = ylow;
			indexYUpper = yup;
		}
		public void Create()
		{}
      
		/// <summary>
		/// Both axes use the single-or-range format, separated by a comma. Example: x from 0 to 4
		/// and y from 7 to 7 give "_DAT[0:4,7]".
		/// </summary>
		public override string ToString()
		{
			string subjectString = "";
			subjectString += "_DAT[";
			if (indexXLower == indexXUpper)
				subjectString += indexXLower.ToString();
			else
				subjectString += (indexXLower.ToString() + ":" + indexXUpper.ToString());
			subjectString += ",";
			if (indexYLower == indexYUpper)
				subjectString += indexYLower.ToString();
			else
				subjectString += (indexYLower.ToString() + ":" + indexYUpper.ToString());
			subjectString += "]";
			
			return subjectString;
		}

		public UInt32 Type
		{
			get
			{
				return (UInt32)BspTypes.SubjectType.STR_REG_OBJ_DAT;
			}
		}
	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>      
	public class SubjectNdr : MarshalByRefObject
	{
		string name;
		internal SubjectNdr()
		{
		}
		internal SubjectNdr(string name)
		{
			this.name = name;
		}

		public void Create()
		{}

		public override string ToString()
		{
			string subjectString = "";
			subjectString += name;			

			return subjectString;
		}

		public UInt32 Type
		{
			get
			{
				return (UInt32)BspTypes.SubjectType.STR_REG_OBJ_NDR;
			}
		}
	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	public class SubjectTable : MarshalByRefObject
	{
		string name;

		/// <summary>
		/// Any combination can be set, but ToString and Type use only the first non-null member in
		/// the order header, row, column, cell.
		/// </summary>
		SubjectTabHdr m_hdr;
		SubjectTabRow m_row;
		SubjectTabCol m_col;
		SubjectTabCell m_cell;
		
		internal SubjectTable()
		{
		}
		internal SubjectTable(string name)
		{
			this.name = name;
			m_cell = null;
			m_col = null;
			m_hdr = null;
			m_row = null;
		}
		
		public void Create()
		{}

		public SubjectTabHdr hdr(string name)
		{
			m_hdr = new SubjectTabHdr(name);

			return m_hdr;
		}
		
		public SubjectTabCol col(string name)
		{
			m_col = new SubjectTabCol(name);

			return m_col;
		}
		
		public SubjectTabRow row(int low, int up)
		{
			m_row = new SubjectTabRow(low, up);

			return m_row;
		}
		
		public SubjectTabRow row(int low)
		{
			m_row = new SubjectTabRow(low, low);

			return m_row;
		}
	
		public SubjectTabCell cell(int low, int up, string col)
		{
			m_cell = new SubjectTabCell(low, up, col);

			return m_cell;
		}
		public SubjectTabCell cell(int row, string col)
		{
			m_cell = new SubjectTabCell(row,row,col);

			return m_cell;
		}

		/// <summary>
		/// A header appends ".name", a row "[r]", a column "[,c]" and a cell "[r,c]". Example:
		/// table "T" with row 5 gives "_TAB.T[5]"; with only column "C" it gives "_TAB.T[,C]".
		/// </summary>
		public override string ToString()
		{
			string subjectString = "";
			subjectString += "_TAB." + name;
			if (!System.Object.Equals(m_hdr, (System.Object)null))
				subjectString += ("." + m_hdr.ToString());
			else if (!System.Object.Equals(m_row, (System.Object)null))
				subjectString += ("[" + m_row.ToString() + "]");
			else if (!System.Object.Equals(m_col, (System.Object)null))
				subjectString += ("[," + m_col.ToString() + "]");
			else if (!System.Object.Equals(m_cell, (System.Object)null))
				subjectString += ("[" + m_cell.ToString() + "]");

			return subjectString;
		}

		public UInt32 Type
		{
			get
			{
				UInt32 subjectType = (UInt32)BspTypes.SubjectType.STR_REG_OBJ_TAB;
				
				if(!System.Object.Equals(m_hdr,(System.Object)null))
					subjectType |= m_hdr.Type;
				else if(!System.Object.Equals(m_row,(System.Object)null))
					subjectType |= m_row.Type;
				else if(!System.Object.Equals(m_col,(System.Object)null))
					subjectType |= m_col.Type;
				else if(!System.Object.Equals(m_cell,(System.Object)null))
					subjectType |= m_cell.Type;
			
				return subjectType;
			}
		}
	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	public class SubjectTabHdr : MarshalByRefObject
	{
		string name;
		internal SubjectTabHdr()
		{
		}
		internal SubjectTabHdr(string name)
		{
			this.name = name;
		}
		public void Create()
		{}

		public override string ToString()
		{
			string subjectString = "";
			subjectString += name;			

			return subjectString;
		}
		
		public UInt32 Type
		{
			get
			{
				return (UInt32)BspTypes.SubjectType.STR_REG_OBJ_TAB_HDR;
			}
		}
	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	public class SubjectTabRow : MarshalByRefObject
	{
		int indexLower;
		int indexUpper;
		internal SubjectTabRow()
		{
		}
		
		internal SubjectTabRow(int low, int up)
		{
			indexLower = low;
			indexUpper = up;
		}

		public void Create()
		{}

		public override string ToString()
		{
			string subjectString = "";

			if (indexLower == indexUpper)
				subjectString += indexLower.ToString();
			else
				subjectString += (indexLower.ToString() + ":" + indexUpper.ToString());

			return subjectString;
		}
		
		public UInt32 Type
		{
			get
			{
				return (UInt32)BspTypes.SubjectType.STR_REG_OBJ_TAB_ROW;
			}
		}
	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	public class SubjectTabCol : MarshalByRefObject
	{
		string name;

		internal SubjectTabCol()
		{
		}
		internal SubjectTabCol(string name)
		{
			this.name = name;
		}
		public void Create()
		{}
		public override string ToString()
		{
			return name;
		}
		public UInt32 Type
		{
			get
			{
				return (UInt32)BspTypes.SubjectType.STR_REG_OBJ_TAB_COL;
			}
		}
	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	public class SubjectTabCell : MarshalByRefObject
	{
		SubjectTabRow m_row;
		SubjectTabCol m_col;

		internal SubjectTabCell()
		{
			m_col = null;
			m_row = null;
		}
		internal SubjectTabCell(int low, int up, string col)
		{
			m_col = new SubjectTabCol(col);
			m_row = new SubjectTabRow(low,up);
		}
		public void Create()
		{}
		public override string ToString()
		{
			// Needs both parts; the parameterless constructor leaves them null, and this line then
			// throws NullReferenceException.
			string subjectString = m_row.ToString() + "," + m_col.ToString();
			return subjectString;
		}
		public UInt32 Type
		{
			get
			{
				return (UInt32)BspTypes.SubjectType.STR_REG_OBJ_TAB_CELL;
			}
		}
	}

	/// <summary>
	/// Summary description for BspSubject.
	/// </summary>
	internal class UnmanagedSubject
	{
		/// <summary>
		/// Native copy of a subject's string form, owned by this object and released in the
		/// finalizer. It is zero when allocation was skipped or failed.
		/// </summary>
		private IntPtr lpSubject;

		/// <summary>
		/// Lets an instance be passed wherever an IntPtr is expected. Callers must keep the object
		/// alive with GC.KeepAlive until the native call returns, or the finalizer may free the
		/// memory first.
		/// </summary>
		public static implicit operator IntPtr(UnmanagedSubject subject)
		{
			return subject.CS32Pointer;
		}

		internal IntPtr CS32Pointer
		{
			get
			{
				return lpSubject;
			}
		}
	
		internal UnmanagedSubject(Subject sub)
		{
			// A null or invalid subject leaves the pointer at zero, which the overlap checks treat
			// as affected.
			IntPtr hCp = (IntPtr)0;
			lpSubject = (IntPtr)0;
			if (sub == null)
				return;
			
			if (sub.Invalid)
				return;
			
			// The Cp handle is passed for a variable subject, whose type is STR_CPVAR | STR_CPVAR_FORM.
			if (sub.Type == (UInt32)Subjects.SELECT_CP_VAR_SUBJECT)
				hCp = sub.m_cpvar.hCp;
			
			try
			{
				// Only BspServerException is absorbed; other exception types propagate to the
				// caller, and the pointer stays zero either way.
				lpSubject = BspInterop.BspGetAllocUnmanagedSubject(sub.ToString(), hCp);
			}
			catch (BspServerException)
			{
				// Don't care if we failed to allocate.
			}

		}
		
		internal UnmanagedSubject(string description, IntPtr hCp)
		{
			// A null description leaves the pointer at its default of zero. Otherwise hCp is
			// passed through as given.
			if (description == null)
				return;

			try
			{
				lpSubject = BspInterop.BspGetAllocUnmanagedSubject(description, hCp);
			}
			catch (BspServerException)
			{
				// Don't care if we failed to allocate.
			}

		}
		
		/// <summary>
		/// Frees the native copy only when one was allocated. There is no Dispose, so the memory is
		/// released only when the object is collected.
		/// </summary>
		~UnmanagedSubject()
		{
		   if (lpSubject != (IntPtr)0)
				BspInterop.BspFreeUnmanagedSubject(lpSubject);
		}
	}
}

namespace Agilent.ChemStation.Util.BspProxyLib
{
	/// <summary>
	/// Typed wrapper over CollectionBase. Remove and Contains rely on BspLink's equality, which it
	/// inherits without overriding, so they match the same instance only.
	/// </summary>
	public class LinkList : System.Collections.CollectionBase
	{
		public LinkList()
		{
		}
		public void Add(BspLink link)
		{
			List.Add(link);
		}
		
		public BspLink this[int index]
		{
			get {return (BspLink)List[index];}
			set {List[index] = value;}
		}

		public void Remove(BspLink link)
		{
			List.Remove(link);
		}

		public bool Contains(BspLink link)
		{
			return List.Contains(link);
		}
	}
}
