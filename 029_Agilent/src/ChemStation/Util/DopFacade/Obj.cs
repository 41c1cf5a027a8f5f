using System;
using System.Collections;
using Agilent.ChemStation.Util.DopApiLib;
using Agilent.ChemStation.Util.BspProxyLib;
using BspTypes = Agilent.ChemStation.Util.BspProxyLib.BspTypes;

namespace Agilent.ChemStation.Util.DopFacade
{
    /// <summary>
    /// Object management class.
    /// </summary>
    public class Obj : MarshalByRefObject, IEnumerable
	{
        #region internal data

        internal Reg  m_reg;              // associated Reg (null == unassociated)
        private long  m_LockSignature;   // current lock sequence nr
        /// <summary>
        /// Equal to m_LockSignature only while m_ObjId is known current for this lock; -1 forces a
        /// lookup from the parent Reg.
        /// </summary>
        private long  m_LockSignatureId; // sequence nr when m_ObjId was found
        private long  m_LockCount;       // counts nested lock calls
        private DopApi.RegLockMode  m_LockMode;// READ or WRITE lock
        private IntPtr m_ObjId;
        /// <summary>
        /// Only a parent-attached instance uses this to find its id again; it also forms the "[n]"
        /// part of notification subjects.
        /// </summary>
        internal int  m_iObjNum;         // table or schedule index

        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// Default constructor.
        /// Example: Obj SubObj = new Obj();
        /// </summary>
        public Obj()
        {
            m_reg           = null;
            m_ObjId         = (System.IntPtr)0;
            m_iObjNum       = 0;
            m_LockCount     = 0;
            m_LockSignature = 0;
            m_LockSignatureId=-1;
            m_LockMode      = 0;

            short ObjStatus = DopApi._ObjCreate(
                (short)ObjType.OBJ_USER, 
                ref m_ObjId);

            if (ObjStatus != DopApi.RC_OK)
            {
                string ExceptionMessage = string.Format(
                    "error creating {0} (returns {1})",
                    ToString(), ObjStatus);

                DopFacadeException de = 
                    new DopFacadeException(
                        ExceptionMessage, 
                        (int)Obj.Exceptions.CREATE, 
                        (int)ObjStatus);
                de.Source = "Obj";
                throw de;
            }
        }

        /// <summary>
        /// Constructor with a object type as parameter.
        /// Example: Obj obj=new Obj(Obj.ObjType.OBJ_USER);
        /// </summary>
        /// <param name="objtype">Object type</param>
        public Obj(ObjType objtype)
        {
            m_reg           = null;
            m_ObjId         = (System.IntPtr)0;
            m_iObjNum       = 0;
            m_LockCount     = 0;
            m_LockSignature = 0;
            m_LockSignatureId=-1;
            m_LockMode      = 0;

            short ObjStatus = DopApi._ObjCreate(
                (short)objtype, 
                ref m_ObjId);

            if (ObjStatus != DopApi.RC_OK)
            {
                string ExceptionMessage = string.Format("error creating {0} (returns {1})",
                    ToString(), ObjStatus);

                DopFacadeException de = 
                    new DopFacadeException(
                    ExceptionMessage, 
                    (int)Obj.Exceptions.CREATE, 
                    (int)ObjStatus);
                de.Source = "Obj";
                throw de;
            }
        }

        /// <summary>
        /// Destructor of Obj class.
        /// </summary>
        ~Obj()
        {
            // Only an object without a parent Reg is destroyed here; an attached one is owned by
            // the Reg.
            if ((m_reg == null) && m_ObjId != (System.IntPtr)0)
            {
                DopApi._ObjDestroy(
                    m_ObjId);
                m_ObjId = (System.IntPtr)0;
            }
        }

        /// <summary>
        /// Constructor with a object id as parameter; internal use only.
        /// </summary>
        /// <param name="objid">Object ID</param>
        internal Obj(IntPtr objid)
        {
            m_reg           = null;
            m_ObjId         = objid;
            m_iObjNum       = 0;
            m_LockCount     = 0;
            m_LockSignature = 0;
            m_LockSignatureId=-1;
            m_LockMode      = 0;
        }

        /// <summary>
        /// Constructor with a register and index object number as parameters; internal use only.
        /// </summary>
        /// <param name="reg">Register object ID</param>
        /// <param name="iObjNum"> Index number of the register</param>
        internal Obj(Reg reg, int iObjNum)
        {
            m_iObjNum       = iObjNum;
            // The id is fetched from the Reg by index on the first lock, not at construction.
            m_ObjId         = (System.IntPtr)0;
            m_reg           = reg;
            m_LockCount     = 0;
            m_LockSignature = 0;
            m_LockSignatureId=-1;
            m_LockMode      = 0;
        }
        #endregion

        #region Members

        /// <summary>
        /// Enumeration of possible exceptions thrown by this class. You could catch
        /// them if you are interested in the specific cause for an exception thrown
        /// from this class.
        /// </summary>
        public enum Exceptions
        {
            /// <summary>
            /// method failed with unnamed reason
            /// </summary>
            UNSPECIFIED		    = 0,
            /// <summary>
            /// failed due to unknown internal problems
            /// </summary>
            INTERNAL            = 201,
            /// <summary>
            /// Already appended to an Obj
            /// </summary>
            ALREADY_APPENDED	= 202,
            /// <summary>
            /// can't append to Obj
            /// </summary>
            APPEND		        = 203,
            /// <summary>
            /// copying of this Obj failed
            /// </summary>
            COPY		        = 204,
            /// <summary>
            /// failed to delete a Ndr or Tab from Obj
            /// </summary>
            DELETE		        = 205,
            /// <summary>
            /// READ and WRITE lock mixed
            /// </summary>
            LOCKING             = 206,
            /// <summary>
            /// error extracting a Ndr from an Obj
            /// </summary>
            EXTRACT             = 207,
            /// <summary>
            /// tried to copy an inexisting Obj
            /// </summary>
            NOTEXIST            = 208,
            /// <summary>
            /// error creating Obj
            /// </summary>
            CREATE              = 209
        }

        /// <summary>
        /// Enumeration of object types.
        /// </summary>
        public enum ObjType
        {
            OBJ_LC = 772,
            OBJ_GC = 771,
            OBJ_USER = 769,
        }

        /// <summary>
        /// Returns the parent object.
        /// </summary>
        /// <returns>An <see cref="Reg"/> object.</returns>
        public Reg GetParent()
        {
            return m_reg;
        }

        /// <summary>
        /// Returns the extracted child subject object.
        /// </summary>
        /// <param name="TabName">a Table external name/type (Ndr type) with Tab name compatibility</param>
        /// <returns>An extracted <see cref="Tab"/> object.</returns>
        public Tab ExtractTab(string TabName)
        {
            return ExtractTab(TabName, null);
        }

        /// <summary>
        /// Returns the extracted child subject object.
        /// </summary>
        /// <param name="TabName">a Table external name/type (Ndr type) with Tab name compatibility</param>
        /// <param name="NewTabName">a Table internal name for a new Table object</param>
        /// <returns>An extracted <see cref="Tab"/> object.</returns>
        public Tab ExtractTab(string TabName, string NewTabName)
        {
            Tab index = null;
            Tab indexnew = null;
            short DopStatus = (short)DopApi.RC_OK;
            if (NewTabName == null)
            {
                NewTabName = TabName;
            }
            // WRITE on this object before READ on the child: the child's lock nests inside this
            // one, which is already held, so it never needs the WRITE itself.
            this._lock(DopApi.RegLockMode.WRITE);
            index = this.tab(TabName);
            index._lock(DopApi.RegLockMode.READ);
            IntPtr newtab_id = index.GetId();
            index._unlock();

            // A zero id means no entry by that name; the status stays OK, so the test below must
            // also check the id.
            if (newtab_id != (System.IntPtr)0)
            {
                DopStatus = DopApi._ObjExtractNdr(m_ObjId, newtab_id);
            }
            if (DopStatus != DopApi.RC_OK ||
                newtab_id == (System.IntPtr)0)
            {
                this._unlock();

                string ExceptionMessage = string.Format("error extracting {0} (returns {1})",
                    ToString(), DopStatus);

                DopFacadeException de =
                    new DopFacadeException(
                    ExceptionMessage,
                    (int)Obj.Exceptions.EXTRACT,
                    (int)DopStatus);
                de.Source = "Obj";
                throw de;
            }

            this._unlock();

            // The extracted table is detached from this object and given the new name, so its
            // finalizer now owns the store entry.
            indexnew = new Tab(newtab_id, NewTabName);

            BspNotifyTab(
                BspTypes.NotificationType.BSP_NOTIFY_DOP_OBJ_COMPLETED,
                TabName, null);
            return indexnew;
        }

        /// <summary>
        /// Returns the extracted Ndr subject object.
        /// </summary>
        /// <param name="NdrName">a Ndr external name/type</param>
        /// <returns>An extracted <see cref="Ndr"/> object.</returns>
        public Ndr ExtractNdr(string NdrName)
        {
            return ExtractNdr(NdrName, null);
        }

        /// <summary>
        /// Returns the extracted Ndr subject object.
        /// </summary>
        /// <param name="NdrName">a Ndr external name/type</param>
        /// <param name="NewNdrName">a Ndr internal name for a new Ndr object</param>
        /// <returns>An extracted <see cref="Ndr"/> object.</returns>
        public Ndr ExtractNdr(string NdrName, string NewNdrName)
        {
            Ndr index = null;
            Ndr indexnew = null;
            short DopStatus = (short)DopApi.RC_OK;
            // Without a new name the extracted entry keeps the original one.
            if (NewNdrName == null)
            {
                NewNdrName = NdrName;
            }
            this._lock(DopApi.RegLockMode.WRITE);
            index = this.ndr(NdrName);
            index._lock(DopApi.RegLockMode.READ);
            IntPtr newndr_id = index.GetId();
            index._unlock();

            if (newndr_id != (System.IntPtr)0)
            {
                DopStatus = DopApi._ObjExtractNdr(m_ObjId, newndr_id);
            }
            if (DopStatus != DopApi.RC_OK ||
                newndr_id == (System.IntPtr)0)
            {
                this._unlock();

                string ExceptionMessage = String.Format(
                    "error extracting {0} (returns {1})",
                    ToString(), DopStatus);

                DopFacadeException de =
                    new DopFacadeException(
                    ExceptionMessage,
                    (int)Obj.Exceptions.EXTRACT,
                    (int)DopStatus);
                de.Source = "Obj";
                throw de;
            }

            this._unlock();

            // The returned entry has no parent, so dropping it destroys the extracted data in its
            // finalizer.
            indexnew = new Ndr(newndr_id, NewNdrName);

            BspNotifyNdr(
                BspTypes.NotificationType.BSP_NOTIFY_DOP_OBJ_COMPLETED,
                NdrName, null);
            return indexnew;
        }

        /// <summary>
        /// Returns true if this object exists; false otherwise.
        /// </summary>
        public bool Exists
        {
            get
            {
                bool ret = false;
                this._lock(DopApi.RegLockMode.READ);
                // Only the cached id is checked; when attached to a Reg the lock has just
                // refreshed it.
                if (m_ObjId == (System.IntPtr)0)
                {
                    // adress of the Obj is invalid
                    ret = false;
                }
                else
                {
                    ret = true;
                }
                this._unlock();

                return ret;
            }
        }
		#endregion

		#region Method members

        /// <summary>
        /// Returns a copy of the Obj. It is still detached.
        /// </summary>
        /// <returns>An Obj object.</returns>
        public Obj Copy()
        {
            Obj ret = null;
            int DopStatus;
            IntPtr copyid = new IntPtr(0);

            this._lock(DopApi.RegLockMode.READ);
            if (m_ObjId == (System.IntPtr)0)
            {
                this._unlock();

                string ExceptionMessage = string.Format("error copying {0} => does not exist",
                    ToString());

                DopFacadeException de = 
                    new DopFacadeException(
                    ExceptionMessage, 
                    (int)Obj.Exceptions.NOTEXIST);
                de.Source = "Obj";
                throw de;
            }
            // A zero filter argument copies the whole object.
            DopStatus = DopApi._ObjCopy(
                m_ObjId, 
                ref copyid, 
                (System.IntPtr)0); // no filter
            // Unlock before building the result, so an error path below needs no extra unlock.
            this._unlock();

            if (DopStatus == DopApi.RC_OK &&
                copyid != (System.IntPtr)0)
            {
                // The copy has no Reg, so it is detached and destroyed by its finalizer unless
                // appended elsewhere.
                ret = new Obj(copyid);
            }
            else
            {
                string ExceptionMessage = string.Format("error copying {0} (returns {1})",
                    ToString(), DopStatus);

                DopFacadeException de = 
                    new DopFacadeException(
                    ExceptionMessage, 
                    (int)Obj.Exceptions.COPY, 
                    DopStatus);
                de.Source = "Obj";
                throw de;
            }

            return ret;
        }

        /// <summary>
        /// Returns a string representation of the Obj object.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
            if (m_reg != null)
                ret = ret + m_reg.ToString() + ".";

            ret = ret + "obj(" + m_iObjNum.ToString() + ")";
            return ret;
        }

        internal IntPtr GetId()
        {
            IntPtr objId = m_ObjId;

            if (m_LockCount > 0)
            {                
                // if we lost the reference to the associated DOP OBJ-ID we are forced
                // to ask the associated Reg object for our ID => SLOW
                if (m_reg != null && m_LockSignature != m_LockSignatureId)
                {
                    // A changed signature means the Reg was relocked since the id was cached; the
                    // object is looked up again by its index.
                    objId = m_reg.GetObjId(m_iObjNum);
                }

                m_ObjId = objId;
                m_LockSignatureId = m_LockSignature;
            }
            else
            {
                // there was no preceding lock function call
                DopFacadeException de = new DopFacadeException(
                    "Call to GetId(): previous lock missing", (int)Obj.Exceptions.INTERNAL);
                de.Source = "Obj";
                throw de;
            }

            return objId;
        }

        /// <summary>
        /// Returns the object's data, or null if it has none. Setting appends the data.
        /// </summary>
        public Dat Data
        {
            get
            {
                Dat ret = new Dat(
                    this);
                // An object without data reports DAT_NODAT; that case returns null instead of an
                // empty wrapper.
                if (Dat.DatType.DAT_NODAT == ret.Type)
                {
                    return null;
                }

                return ret;
            }
            set
            {
                Append(value);
            }
        }

        /// <summary>
        /// Return a BSP subject for the Obj.
        /// </summary>
        public String BspSubject
        {
            get
            {
                return BspSubjectString("");
            }
        }

        /// <summary>
        /// Constructs and returns the specified Ndr subject object.
        /// </summary>
        /// <param name="name">a Ndr internal name</param>
        /// <returns>A <see cref="Ndr"/> object.</returns>
        public Ndr ndr(string name)
        {
            return new Ndr(this, name);
        }

        /// <summary>
        /// Constructs and returns the specified Tab subject object.
        /// </summary>
        /// <param name="name">a Table internal name</param>
        /// <returns>A <see cref="Tab"/> object.</returns>
        public Tab tab(string name)
        {
            return new Tab(this, name);
        }

        /// <summary>
        /// Append a Ndr to an Obj.
        /// </summary>
        /// <param name="ndr">A Ndr object.</param>
        public void Append(Ndr ndr)
        {
            short DopStatus;
            IntPtr ndr_id;
            bool bAppended = false;

            // An entry can belong to only one object; a second append throws ALREADY_APPENDED.
            if (ndr.m_obj == null)
            {
                // An existing entry of the same name is replaced; checking and deleting happen
                // before this method's own lock is taken.
                if (this.ndr(ndr.Name).Exists)
                {
                    DeleteNdr(ndr.Name);
                }

                this._lock(DopApi.RegLockMode.WRITE);
                ndr._lock(DopApi.RegLockMode.READ);
                ndr_id = ndr.GetId();
                ndr._unlock();

                // If either id is zero nothing is appended, yet the entry is still marked as owned
                // below and no notification is sent.
                if (m_ObjId != (System.IntPtr)0 &&
                    ndr_id != (System.IntPtr)0)
                {
                    DopStatus = DopApi._ObjAppendNdr(m_ObjId, ndr_id);

                    if (DopStatus != DopApi.RC_OK)
                    {
                        this._unlock();
                        string ExceptionMessage = string.Format(
                            "error appending Ndr \"{0}\" to \"{1}\" (returns {2})",
                            ndr.Name, ToString(), DopStatus);

                        DopFacadeException de =
                            new DopFacadeException(
                            ExceptionMessage,
                            (int)(Obj.Exceptions.APPEND),
                            (int)DopStatus);
                        de.Source = "Obj";
                        throw de;
                    }

                    bAppended = true;
                }

                // now we tell the ndr who is its DOP parent.
                // note: The ndr's DOP ID does not change as it was copied
                ndr.m_obj = this;
                this._unlock();

                if (bAppended)
                {
                    BspNotifyNdr(
                        BspTypes.NotificationType.BSP_NOTIFY_DOP_OBJ_MODIFIED,
                        ndr.Name, null);
                }
            }
            else
            {
                DopFacadeException de =
                    new DopFacadeException(
                    "Ndr is already part of an object",
                    (int)(Obj.Exceptions.ALREADY_APPENDED));
                de.Source = "Obj";
                throw de;
            }
        }

        /// <summary>
        /// Appends a Tab to an Obj.
        /// </summary>
        /// <param name="tab">A Tab object.</param>
        public void Append(Tab tab)
        {
            IntPtr tab_id;
            short DopStatus;
            bool bAppended = false;

            if (tab.m_obj == null)
            {
                // A table with the same name is deleted first, so appending replaces it.
                if (this.tab(tab.Name).Exists)
                {
                    DeleteTable(tab.Name);
                }

                this._lock(DopApi.RegLockMode.WRITE);
                tab._lock(DopApi.RegLockMode.READ);
                tab_id = tab.GetId();
                tab._unlock();

                if (m_ObjId != (System.IntPtr)0 &&
                    tab_id != (System.IntPtr)0)
                {
                    // Tables are appended with the same call as plain entries; a table is stored
                    // as an entry with the TABLE type code.
                    DopStatus = DopApi._ObjAppendNdr(m_ObjId, tab_id);

                    if (DopStatus != DopApi.RC_OK)
                    {
                        this._unlock();
                        string ExceptionMessage = String.Format(
                            "error appending Tab \"{0}\" to \"{1}\" (returns {2})",
                            tab.Name, ToString(), DopStatus);

                        DopFacadeException de =
                            new DopFacadeException(
                            ExceptionMessage,
                            (int)(Obj.Exceptions.APPEND),
                            (int)DopStatus);
                        de.Source = "Obj";
                        throw de;
                    }

                    bAppended = true;
                }

                // now we tell the table who is its DOP parent.
                // note: The table's DOP ID does not change as it was copied
                tab.m_obj = this;
                this._unlock();

                if (bAppended)
                {
                    BspNotifyTab(
                        BspTypes.NotificationType.BSP_NOTIFY_DOP_OBJ_MODIFIED,
                        tab.Name, null);
                }
            }
            else
            {
                DopFacadeException de =
                    new DopFacadeException(
                    "Tab is already part of an object",
                    (int)(Obj.Exceptions.ALREADY_APPENDED));
                de.Source = "Obj";
                throw de;
            }
        }

        // <summary>
        // <para>Appends a Dat to an Obj.</para>
        // </summary>
        // <param name="dat">A Dat object.</param>
        internal void Append(Dat dat)
        {
            short DopStatus;
            IntPtr dat_id;
            // Unlike the Ndr and Tab overloads, there is no name check, and no notification is
            // sent after the data is attached.
            if (dat.m_obj == null)
            {
                this._lock(DopApi.RegLockMode.WRITE);
                dat._lock(DopApi.RegLockMode.READ);
                dat_id = dat.GetId();
                dat._unlock();

                if (m_ObjId != (System.IntPtr)0 &&
                    dat_id != (System.IntPtr)0)
                {
                    DopStatus = DopApi._ObjSetDatId(
                        m_ObjId, dat_id, true);

                    if (DopStatus != DopApi.RC_OK)
                    {
                        this._unlock();
                        String ExceptionMessage = String.Format(
                            "error appending Dat to \"{0}\" (returns {1})",
                            ToString(), DopStatus);

                        DopFacadeException de =
                            new DopFacadeException(
                            ExceptionMessage,
                            (int)(Obj.Exceptions.APPEND),
                            (int)DopStatus);
                        de.Source = "Obj";
                        throw de;
                    }
                }

                // now we tell the dat who is its DOP parent.
                // note: The dat's DOP ID does not change as it was copied
                dat.m_obj = this;
                this._unlock();
            }
            else
            {
                DopFacadeException de =
                    new DopFacadeException(
                    "Dat is already part of an object",
                    (int)(Obj.Exceptions.ALREADY_APPENDED));
                de.Source = "Obj";
                throw de;
            }
        }

        /// <summary>
        /// Deletes a child subject table from an Obj.
        /// </summary>
        /// <param name="TableName">a Table external name</param>
        public void DeleteTable(string TableName)
        {
            bool bDeleted = false;
            bDeleted = Delete(
                TableName,
                true);		// table
            if (bDeleted)
            {
                BspNotifyTab(
                    BspTypes.NotificationType.BSP_NOTIFY_DOP_OBJ_COMPLETED,
                    TableName, null);
            }
        }

        /// <summary>
        /// Deletes a child subject data field from an Obj.
        /// </summary>
        /// <param name="NdrName">a Ndr external name</param>
        public void DeleteNdr(string NdrName)
        {
            bool bDeleted = false;
            bDeleted = Delete(
                NdrName,
                false);		// ndr
            if (bDeleted)
            {
                BspNotifyNdr(
                    BspTypes.NotificationType.BSP_NOTIFY_DOP_OBJ_COMPLETED,
                    NdrName, null);
            }
        }

        /// <summary>
        /// Deletes only when the entry's kind matches the request, so DeleteNdr never removes a
        /// table and DeleteTable never removes a plain entry; returns false when nothing matched.
        /// </summary>
        private bool Delete(string name, bool bTable)
        {
            short DopStatus;
            bool ret = false;
            IntPtr ndrId = (System.IntPtr)0;
            IntPtr objId = (System.IntPtr)0;

            this._lock(DopApi.RegLockMode.WRITE);

            // get ndr/tab id and obj id for deletion
            ndrId = this.GetNdrId(name);
            objId = this.GetId();

            // A missing object or entry is not an error: nothing happens and no notification is
            // sent.
            if (objId != (System.IntPtr)0 && ndrId != (System.IntPtr)0)
            {
                Ndr.NdrType nt = (Ndr.NdrType)DopApi._NdrGetCode(ndrId);
                if ((bTable && (nt == Ndr.NdrType.TABLE)) ||
                    ((!(bTable)) && (nt != Ndr.NdrType.TABLE)))
                {
                    DopStatus = DopApi._ObjDestroyNdr(
                        objId, ndrId);

                    if (DopStatus != DopApi.RC_OK)
                    {
                        this._unlock();
                        string ExceptionMessage = string.Format(
                            "error deleting Tab/Ndr \"{0}\" in \"{1}\" (returns {2})",
                            name, ToString(), DopStatus);

                        DopFacadeException de =
                            new DopFacadeException(
                            ExceptionMessage,
                            (int)Obj.Exceptions.DELETE,
                            (int)DopStatus);
                        de.Source = "Obj";
                        throw de;
                    }

                    ret = true;
                }
            }
            this._unlock();

            return ret;
        }

        /// <summary>
        /// Must be called under a lock; returns zero when the object or the named entry does not
        /// exist.
        /// </summary>
        internal IntPtr GetNdrId(string name)
        {
            IntPtr objId = m_ObjId;
            IntPtr ndrId = (System.IntPtr)0;

            if (m_LockCount > 0)
            {                
                // if we lost the reference to the associated DOP OBJ-ID we are forced
                // to ask the associated Reg object for our ID => SLOW
                if (m_reg != null && m_LockSignature != m_LockSignatureId)
                {
                    objId = m_reg.GetObjId(m_iObjNum);
                }

                m_ObjId = objId;
                m_LockSignatureId = m_LockSignature;

                if (objId == (System.IntPtr)0)
                {
                    // Obj does not exist, so a subject Ndr can't be found either
                    return (System.IntPtr)0;
                }

                // Reset before the lookup, so a failed find leaves zero rather than a stale value.
                ndrId = (System.IntPtr)0;
                DopApi._ObjFindNdr(objId, name, ref ndrId);
            }
            else
            {
                // there was no preceding lock function call
                DopFacadeException de = new DopFacadeException(
                    "Call to GetNdrId(): previous lock missing", (int)Obj.Exceptions.INTERNAL);
                de.Source = "Obj";
                throw de;
            }

            return ndrId;
        }

        /// <summary>
        /// Same rule as GetNdrId: needs a lock and returns zero when the object has no id.
        /// </summary>
        internal IntPtr GetDatId()
        {
            IntPtr objId = m_ObjId;
            IntPtr ndrId = (System.IntPtr)0;

            if (m_LockCount > 0)
            {                
                // if we lost the reference to the associated DOP OBJ-ID we are forced
                // to ask the associated Reg object for our ID => SLOW
                if (m_reg != null && m_LockSignature != m_LockSignatureId)
                {
                    objId = m_reg.GetObjId(m_iObjNum);
                }

                m_ObjId = objId;
                m_LockSignatureId = m_LockSignature;

                if (objId == (System.IntPtr)0)
                {
                    // Obj does not exist, so a subject Dat can't be found either
                    return (System.IntPtr)0;
                }

                ndrId = (System.IntPtr)0;
                DopApi._ObjGetDatId(objId, out ndrId);
            }
            else
            {
                // there was no preceding lock function call
                DopFacadeException de = new DopFacadeException(
                    "Call to GetDatId(): previous lock missing", (int)Obj.Exceptions.INTERNAL);
                de.Source = "Obj";
                throw de;
            }

            return ndrId;
        }
        #endregion
        #region Internal method members

        internal string BspSubjectString(string subjectBase)
        {
            if (subjectBase == null)
            {
                subjectBase = "";
            }
            // Subjects are built inside out: an entry "X" in object 3 becomes "[3].X" before the
            // Reg adds its own prefix.
            string subject = "[" + m_iObjNum.ToString() + "]" + subjectBase;
            if (m_reg != null)
            {
                subject = m_reg.BspSubjectString(subject);
            }
            return subject;
        }

        internal void BspNotify(
            BspTypes.NotificationType notifyType,
            string sSubject,
            string sSubject2)
        {
            // An object without a Reg has no subject path, so changes to it send no notification.
            if (m_reg != null)
            {
                string notifySubj;
                string notifySubj2 = null;
                notifySubj = "[" + m_iObjNum.ToString() + "]" + sSubject;
                if (sSubject2 != null)
                {
                    notifySubj2 = "[" + m_iObjNum.ToString() + "]" + sSubject2;
                }
                m_reg.BspNotify(notifyType, notifySubj, notifySubj2);
            }
        }

        internal void BspNotifyNdr(
            BspTypes.NotificationType notifyType, string ndrname, string ndrname2)
        {
            string notifySubj;
            string notifySubj2 = null;
            notifySubj = "." + ndrname;
            if (ndrname2 != null)
            {
                notifySubj2 = "." + ndrname2;
            }
            BspNotify(notifyType, notifySubj, notifySubj2);
        }

        internal void BspNotifyTab(
            BspTypes.NotificationType notifyType, string tabname, string tabname2)
        {
            string notifySubj;
            string notifySubj2 = null;
            // Tables use a ".TAB." prefix so a table and a plain entry of the same name get
            // different subjects.
            notifySubj = ".TAB." + tabname;
            if (tabname2 != null)
            {
                notifySubj2 = ".TAB." + tabname2;
            }
            BspNotify(notifyType, notifySubj, notifySubj2);
        }
        #endregion

        #region internal lock functions

        // ask parent object to lock first unless we have the lock already
        internal long _lock(DopApi.RegLockMode LockMode)
        {
            long lockSignature = m_LockSignature;
            // Post-increment: only the outermost lock goes to the Reg and refreshes the id.
            if (m_LockCount++ == 0)
            {
                // the first lock
                m_LockMode = LockMode;

                if (m_reg != null)
                {
                    // ask the parent object to lock itself unless we have the lock
                    // already. We get the objects lock signature.
                    try
                    {
                        lockSignature = m_reg._lock(LockMode);
                    }
                    catch
                    {
                        // A lock that failed is not counted, so the next lock tries again.
                        m_LockCount--;
                        throw;
                    }
                    m_LockSignature = lockSignature;

                    // our current objId may be outdated so we ask our parent for an
                    // update
                    this.GetId();
                }
                m_LockSignature = lockSignature;
            }
            else
            {
                // there was already a preceding lock by THIS object
                if (LockMode > m_LockMode)
                {
                    string ExceptionMessage = string.Format(
                        "Obj locking: can not lock for WRITE during lock for READ in {0}",
                        ToString());

                    DopFacadeException de =
                        new DopFacadeException(
                        ExceptionMessage,
                        (int)(Obj.Exceptions.LOCKING));
                    de.Source = "Obj";
                    throw de;
                }
            }
            return lockSignature;
        }

        // unlock this and parent object if neccessary
        internal void _unlock()
        {
            if (m_LockCount > 0)
            {
                // The Reg is released only when the last nested unlock brings the count to zero.
                if (--m_LockCount == 0)
                {
                    if (m_reg != null)
                    {
                        m_reg._unlock();
                    }
                    m_LockMode = 0;
                }
            }
        }
        #endregion

        #region internal filter functions

        /// <summary>
        /// Returns an iterator object for Ndr filtering.
        /// This way you may iterate through all Ndr object children of a particular Obj.
        /// </summary>
        public ObjNdrFilter NdrFilter()
        {
            return new ObjNdrFilter(this);
        }

        /// <summary>
        /// Returns an iterator object for Table filtering.
        /// This way you may iterate through all Tab object children of a particular Obj.
        /// </summary>
        public ObjTabFilter TabFilter()
        {
            return new ObjTabFilter(this);
        }
        #endregion

        #region internal enumerator function

        /// <summary>
        /// Returns an object enumerator for object filtering.
        /// This way you may iterate through all Ndr object children of a particular Obj.
        /// </summary>
        public IEnumerator GetEnumerator() 
        {
            return new NdrEnumerator(this, NdrEnumerator.NdrEnumType.NDR);
        }
        #endregion

        /// <summary>
        /// Returns the internal object number.
        /// </summary>
        public int ObjIndex
        {
            get
            {
                return m_iObjNum;
            }
        }

        /// <summary>
        /// Returns the number of Ndr child objects of a particular Obj.
        /// </summary>
        public int NumNdrs
        {
            get
            {
                int nndrs = 0;
                _lock(DopApi.RegLockMode.READ);
                // Counting walks all children, so the cost grows with the number of entries; a
                // missing object counts as zero.
                if (m_ObjId != (System.IntPtr)0)
                {
                    ObjNdrFilter ndrs = new ObjNdrFilter(this);

                    foreach (Ndr ndr in ndrs)
                    {
                        nndrs++;
                    }
                }
                _unlock();
                return nndrs;
            }
        }

        /// <summary>
        /// Returns the number of Table child objects of a particular Obj.
        /// </summary>
        public int NumTables
        {
            get
            {
                int ntabs = 0;
                _lock(DopApi.RegLockMode.READ);
                if (m_ObjId != (System.IntPtr)0)
                {
                    ObjTabFilter tabs = new ObjTabFilter(this);

                    foreach (Tab tab in tabs)
                    {
                        ntabs++;
                    }
                }
                _unlock();
                return ntabs;
            }
        }

        /// <summary>
        /// Returns the type of the Obj. Supported types are <see cref="Obj.ObjType"/> OBJ_LC,
        /// OBJ_GC and OBJ_USER.
        /// </summary>
        public ObjType Type
        {
            get
            {
                // ObjClass holds the type offset from 768, so a stored 1.0 maps to 769, OBJ_USER;
                // a non-double value throws an InvalidCastException.
                ObjType ret = (ObjType)((double)this["ObjClass"].Value + 768);
                return ret;
            }
        }

        /// <summary>
        /// Returns the Ndr subject object with the given name.
        /// </summary>
        /// <param name="sNdrName">a Ndr internal name</param>
        public Ndr this[string sNdrName]
        {
            get
            {
                // A new wrapper every time: no store lookup happens until it is first locked.
                return new Ndr(this, sNdrName);
            }
        }
    }
}
