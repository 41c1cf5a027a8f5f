/*
 * Wraps one native table handle from DopApi and exposes its cells, columns, rows and headers. A
 * table is either standalone, created by name or by Copy, in which case it owns its handle and the
 * finalizer destroys it, or embedded in a parent Obj, in which case its handle is fetched again
 * from the parent by name whenever a new parent lock signature appears. Every operation brackets
 * its DopApi calls in _lock/_unlock; these calls nest through a counter, and only the outermost
 * lock locks the parent and refreshes the handle through GetId. Cell access turns 1-based column
 * indexes into names, wraps binary data in binArray and shifts LINK values by a row offset.
 * Failures raise DopFacadeException with a code from Exceptions, and successful changes to an
 * embedded table are reported through the parent's BspNotify as subject strings.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Agilent.ChemStation.Util.DopApiLib;
using Agilent.ChemStation.Util.BspProxyLib;
using BspTypes = Agilent.ChemStation.Util.BspProxyLib.BspTypes;

namespace Agilent.ChemStation.Util.DopFacade
{
    /// <summary>
    /// Derives from MarshalByRefObject, so callers across application domain boundaries reach an
    /// instance by reference, and enumerating it walks the table's headers.
    /// </summary>
    public class Tab : MarshalByRefObject, IEnumerable
    {
        #region constants and enums
        /// <summary>
        /// Error codes passed as the integer code of each DopFacadeException this class raises;
        /// when a native return value exists, it is passed separately as the third argument.
        /// </summary>
        public enum Exceptions
        {
            UNSPECIFIED = 0, INTERNAL = 401, ALREADY_APPENDED = 402,
            APPEND = 403, COPY = 404, DELETE = 405, LOCKING = 406,
            EXTRACT = 407, VALUE = 408, NOTEXIST = 409, CREATE = 410,
        }

        /// <summary>
        /// Column type codes; GetColType casts the short code from _GetColType straight to this
        /// enum, and MapColType folds several members into a smaller set.
        /// </summary>
        public enum ColTypes
        {
            INVALID = 0, STRING = 3, FIXED_STRING = 2, DOUBLE = 8, FLOAT = 4,
            LONG = 13, LINK = 1, ULONG = 14, BOOL = 7, INT = 5,
            SHORT = 11, USHORT = 12, CHAR = 9, UCHAR = 10,
            TIME = 15, DATE = 16, BINARY = 0
        };

        #endregion

        #region internal member variables
        /// <summary>
        /// Parent object of an embedded table, or null for one created by name or by Copy; it
        /// decides whether locks, handle lookups and notifications go through a parent.
        /// </summary>
        internal Obj   m_obj;
        /// <summary>
        /// Signature returned by the parent's most recent outermost lock; it stays 0 for standalone
        /// tables because no parent supplies one.
        /// </summary>
        private long    m_LockSignature  = 0;
        /// <summary>
        /// Signature at which m_TabId was last resolved; the constructors set -1 while
        /// m_LockSignature is 0, so any parent signature other than -1 forces the first lookup.
        /// </summary>
        private long    m_LockSignatureId= 0;
        /// <summary>
        /// Nesting depth of _lock calls; only the step up from 0 and the step back down to 0
        /// involve the parent.
        /// </summary>
        private long    m_LockCount  = 0;
        /// <summary>
        /// Mode of the outermost active lock; a nested lock may ask for this mode or a lower-valued
        /// one, and the mode resets to 0 when the count returns to 0.
        /// </summary>
        private DopApi.RegLockMode  m_LockMode      = 0;
        /// <summary>
        /// Native table handle; 0 means no table. An embedded table starts at 0 and gets its value
        /// inside _lock.
        /// </summary>
        private IntPtr  m_TabId;
        private string  m_name;
        #endregion

        #region constructors (external access)

        //! constructor - creates an empty table and connects to it
        public Tab(string name)
        {
            // Starts nonzero so that an empty name, which skips _TabCreate, still ends in the
            // CREATE exception; Tab("") therefore always throws.
            short ret = 1547;

            m_obj      = null;
            m_name     = name;
            m_LockCount      = 0;
            m_LockSignature  = 0;
            m_LockSignatureId= -1;
            m_LockMode       = (DopApi.RegLockMode) 0;

            if (name.Length > 0)
            {
                // _TabCreate fills m_TabId. With m_obj null this instance owns the handle, and the
                // finalizer destroys it.
                ret = DopApi._TabCreate(name, ref m_TabId);
            }

            if (ret != 0)
            {
                // With no parent, ToString gives just tab("name") here.
                string sErrorMsg = string.Format("error creating {0} (returns {1})", this.ToString(), ret);
                DopFacadeException ex = new DopFacadeException(sErrorMsg, (int)DopFacade.Tab.Exceptions.CREATE, ret);
                ex.Source = "Tab";
                throw ex;
            }
        }
        /// <summary>
        /// Embedded table with no handle yet: the first _lock asks the parent for it through GetId,
        /// so every use must lock first, as all members here do.
        /// </summary>
        internal Tab(Obj obj, string name)
        { m_obj = obj; m_TabId = (IntPtr) 0; m_name = name;
            m_LockCount = 0; m_LockSignature = 0; m_LockSignatureId=-1;
            m_LockMode = (DopApi.RegLockMode) 0;
        }

        /// <summary>
        /// Wraps an existing handle with no parent, as _copy does; the instance then owns that
        /// handle and its finalizer destroys it.
        /// </summary>
        internal Tab(IntPtr tabid, string name)
        { m_obj = null; m_TabId = tabid; m_name = name;
            m_LockCount = 0; m_LockSignature = 0; m_LockSignatureId=-1;
            m_LockMode = (DopApi.RegLockMode) 0;
        }

        //! destructor - disconnects from the table (if not embedded)
        ~Tab()
        {
            // Only standalone tables that hold a handle are destroyed; an embedded table's handle
            // is left to its parent.
            if (m_obj == null && m_TabId != (IntPtr) 0)
            {
                DopApi._TabDestroy(m_TabId);
                m_TabId = (IntPtr) 0;
            }
        }
        #endregion

        #region public functions
        /// <summary>
        /// Null for standalone tables, including those returned by Copy.
        /// </summary>
        public Obj    GetParent ()
        { return m_obj; }

        //! extracts a TabHdr to a new variable name and removes it from this table
        public TabHdr ExtractHdr(string HdrName)
        { return ExtractHdr(HdrName, null); }
        //! extracts a TabHdr to a new variable name and removes it from this table
        public TabHdr ExtractHdr(string HdrName, string NewHdrHdame)
        {
            TabHdr HdrOriginal = null, hdrNew;

            // A null new name keeps the original name, so ExtractHdr(name) detaches the header
            // under the name it already has.
            if (NewHdrHdame == null) NewHdrHdame = HdrName;

            HdrOriginal = hdr(HdrName);
            if (HdrOriginal.Exists)
            {
                // The new TabHdr takes the original's stored value before DeleteHdr removes the
                // item, so the value survives in the returned object after the table no longer
                // holds it.
                hdrNew = new TabHdr(NewHdrHdame, HdrOriginal.m_ovalue);
                DeleteHdr(HdrName);
                return hdrNew;
            }
            else
            {
                string sErrorMsg = string.Format("TabHdr \"{0}\" does not exist!",HdrOriginal.ToString());
                DopFacadeException ex = new DopFacadeException(sErrorMsg, (int)DopFacade.Tab.Exceptions.EXTRACT);
                ex.Source = "Tab";
                throw ex;
            }
        }

        //! returns the Table Cell value
        public object this[int Row, int Col]
        {
            get
            {
                object val = null;
                string ColName = "";
                // Locking comes first because, for an embedded table, _lock refreshes m_TabId from
                // the parent, so the zero check below sees the current handle.
                _lock(DopApi.RegLockMode.READ);
                if (m_TabId == (IntPtr) 0)
                {
                    _unlock();
                    string sException = string.Format("error getting value of {0} => does not exist", this.ToString());
                    DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.NOTEXIST);
                    ex.Source = "Tab";
                    throw ex;
                }

                // Columns are 1-based here and 0-based natively, so Col 1 asks for name index 0;
                // the cell is then read by that name. A failed lookup leaves ret nonzero and skips
                // the read.
                short ret = DopApi._TabGetNVName(GetId(), (UInt16)(Col-1), ref ColName);
                if (ret == 0)
                {
                    ret = DopApi._TabGetCell(GetId(), Row, ColName, ref val);
                    // Binary cells come back as byte[] and are wrapped in binArray; the setters
                    // unwrap it again before writing.
                    if (val != null && val.GetType() == typeof(byte[])) val = new binArray((byte[]) val);
                }

                // if this is a LINK column and resolution is wanted -> try to resolve
                if (Row > 0 && ret == 0)
                {
                    short type = 0;
                    DopApi._GetColType(GetId(), ColName, ref type);
                    // Resolution needs all three conditions: a LINK column, a stored value above 0
                    // and a parent object. Row 0, a value of 0 and standalone tables return the
                    // raw stored value.
                    if (type == (short) DopApi.NvType.TYPE_LINK && Helper.ConvertToInt(val) > 0 && m_obj != null)
                    {
                        Tab     tabTest;
                        string  strTabName = ColName;
                        int     numSkipRows;

                        // try to determine the tab name
                        TabHdr HdrTest = new TabHdr(this, ColName+"_");
                        // The target table's name comes from a header named after the column plus
                        // an underscore, so column X reads header X_. If that header is missing or
                        // its value is not a string, the column name itself is used.
                        if (HdrTest.Exists)
                        {
                            try { strTabName = (string) HdrTest.Value; }
                            catch { strTabName = ColName; }
                        }

                        // build the test table
                        tabTest = new Tab(m_obj, strTabName);
                        // The offset is the target table's _TabGetNumberOfApplRows count, or this
                        // table's own count when the parent has no table of that name.
                        if (tabTest.Exists)
                        {
                            tabTest._lock(DopApi.RegLockMode.READ);
                            // Stored link values carry this offset and the getter subtracts it: a
                            // stored 7 with a count of 2 is returned as 5, which the setter turns
                            // back into 7.
                            numSkipRows = DopApi._TabGetNumberOfApplRows(tabTest.GetId());
                            tabTest._unlock();
                        }
                        else
                            numSkipRows = DopApi._TabGetNumberOfApplRows(GetId());

                        // correct the row value
                        val = (Helper.ConvertToInt(val) - numSkipRows);
                    }
                }

                // Unlocking happens before the error check, so a failed read never leaves the lock
                // count raised.
                _unlock();

                // A null value counts as an error even when the native call returned 0, so callers
                // never receive null from this indexer.
                if (val == null || ret != 0)
                {
                    string sError = string.Format("error getting value of {0}[{1},{2}] (returns {3})", this.ToString(), Row, Col, ret);
                    DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.VALUE, ret);
                    ex.Source = "Tab";
                    throw ex;
                }
                return val;
            }
            set
            {
                // The setter takes a READWRITE lock; if a READ lock is already held on this table,
                // _lock refuses it.
                _lock(DopApi.RegLockMode.READWRITE);
                string ColName = "";
                if (m_TabId == (IntPtr) 0)
                {
                    _unlock();
                    string sException = string.Format("error setting value of {0} => does not exist", this.ToString());
                    DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.NOTEXIST);
                    ex.Source = "Tab";
                    throw ex;
                }

                // A failed name lookup leaves ret nonzero, skips the write and ends in the VALUE
                // exception below.
                short ret = DopApi._TabGetNVName(GetId(), (UInt16)(Col-1), ref ColName);

                if(ret == 0)
                {
                    // if this is a LINK column and resolution is wanted -> try to resolve
                    if (Row > 0)
                    {
                        short type = 0;
                        DopApi._GetColType(GetId(), ColName, ref type);
                        // Same conditions as the getter, tested on the incoming value rather than
                        // the stored one.
                        if (type == (short) DopApi.NvType.TYPE_LINK && Helper.ConvertToInt(value) > 0 && m_obj != null)
                        {
                            Tab     tabTest;
                            string  strTabName = ColName;
                            int     numSkipRows;

                            // try to determine the tab name
                            TabHdr HdrTest = new TabHdr(this, ColName+"_");
                            if (HdrTest.Exists)
                            {
                                try { strTabName = (string) HdrTest.Value; }
                                catch { strTabName = ColName; }
                            }

                            // build the test table
                            tabTest = new Tab(m_obj, strTabName);
                            if (tabTest.Exists)
                            {
                                // The range check compares the caller's value, before any offset
                                // is added, with the target table's Rows: a value of 6 against 5
                                // rows throws.
                                if (Helper.ConvertToInt(value) > tabTest.Rows)
                                {
                                    // Every early throw in this setter unlocks this table first,
                                    // so the nesting count stays balanced.
                                    _unlock();
                                    string sError = string.Format("error setting value of {0}[{1},{2}] (value out of range)", this.ToString(), Row, Col);
                                    DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.VALUE);
                                    ex.Source = "Tab";
                                    throw ex;
                                }

                                tabTest._lock(DopApi.RegLockMode.READ);
                                // The setter adds the offset that the getter subtracts, so writing
                                // 5 with a count of 2 stores 7.
                                numSkipRows = DopApi._TabGetNumberOfApplRows(tabTest.GetId());
                                tabTest._unlock();
                            }
                            else
                                numSkipRows = DopApi._TabGetNumberOfApplRows(GetId());

                            // correct the row value
                            value = (Helper.ConvertToInt(value) + numSkipRows);
                        }
                    }

                    object val = value;
                    // binArray is unwrapped to its byte[] because the native call takes the raw
                    // bytes, mirroring the wrapping in the getter.
                    if(val.GetType() == typeof(binArray)) val = ((binArray) val).Data;
                    ret = DopApi._TabSetCell(GetId(), Row, ColName, val);
                }
                _unlock();

                if(ret != 0)
                {
                    string sError = string.Format("error setting value of {0}[{1},{2}] (returns {3})", this.ToString(), Row, Col, ret);
                    DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.VALUE, ret);
                    ex.Source = "Tab";
                    throw ex;
                }
                // Reached only after a successful write; sends subject [Row,ColName] through the
                // parent. Standalone tables send nothing.
                BspNotifyCell(Row, ColName);	// notify others via the BSP
            }
        }

        //! returns the Table Cell value
        public object this[int Row, string Col]
        {
            get
            {
                _lock(DopApi.RegLockMode.READ);
                if (m_TabId == (IntPtr) 0)
                {
                    _unlock();
                    string sException = string.Format("error getting value of {0} => does not exist", this.ToString());
                    DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.NOTEXIST);
                    ex.Source = "Tab";
                    throw ex;
                }
                
                object val = null;
				
                // Unlike the index overload, the column name goes straight to the native call and
                // no name lookup is needed; m_TabId has just been refreshed by _lock.
                short ret = DopApi._TabGetCell(m_TabId, Row, Col, ref val);
                // Because of the else that follows, binary values never enter LINK resolution;
                // otherwise the steps match the integer-column getter.
                if (val != null && val.GetType() == typeof(byte[])) val = new binArray((byte[]) val);

                // if this is a LINK column and resolution is wanted -> try to resolve
                else if (Row > 0 && ret == 0)
                {
                    short type = 0;
                    DopApi._GetColType(GetId(), Col, ref type);
                    // Same conditions as the integer-column getter: a LINK column, a stored value
                    // above 0 and a parent.
                    if (type == (short) DopApi.NvType.TYPE_LINK && Helper.ConvertToInt(val) > 0 && m_obj != null)
                    {
                        Tab     tabTest;
                        string  strTabName = Col;
                        int     numSkipRows;

                        // try to determine the tab name
                        TabHdr HdrTest = new TabHdr(this, Col+"_");
                        // The target name again comes from header Col_, falling back to the column
                        // name when that header is missing or not a string.
                        if (HdrTest.Exists)
                        {
                            try { strTabName = (string) HdrTest.Value; }
                            catch { strTabName = Col; }
                        }

                        // build the test table
                        tabTest = new Tab(m_obj, strTabName);
                        // Offset source as in the integer-column getter: the target table's
                        // application row count, or this table's own when the target does not
                        // exist.
                        if (tabTest.Exists)
                        {
                            tabTest._lock(DopApi.RegLockMode.READ);
                            numSkipRows = DopApi._TabGetNumberOfApplRows(tabTest.GetId());
                            tabTest._unlock();
                        }
                        else
                            numSkipRows = DopApi._TabGetNumberOfApplRows(GetId());

                        // correct the row value
                        val = (Helper.ConvertToInt(val) - numSkipRows);
                    }
                }

                _unlock();

                // Null or a nonzero return both raise VALUE; the lock has already been released
                // above.
                if (val == null || ret != 0)
                {
                    string sError = string.Format("error getting value of {0}[{1},\"{2}\"] (returns {3})", this.ToString(), Row, Col, ret);
                    DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.VALUE, ret);
                    ex.Source = "Tab";
                    throw ex;
                }
                return val;
            }
            set
            {
                _lock(DopApi.RegLockMode.READWRITE);
                if (m_TabId == (IntPtr) 0)
                {
                    _unlock();
                    string sException = string.Format("error setting value of {0} => does not exist", this.ToString());
                    DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.NOTEXIST);
                    ex.Source = "Tab";
                    throw ex;
                }


                // if this is a LINK column and resolution is wanted -> try to resolve
                if (Row > 0)
                {
                    short type = 0;
                    DopApi._GetColType(GetId(), Col, ref type);
                    // type starts at 0, so if _GetColType does not set it, no LINK adjustment is
                    // made and the value is written as given.
                    if (type == (short) DopApi.NvType.TYPE_LINK && Helper.ConvertToInt(value) > 0 && m_obj != null)
                    {
                        Tab     tabTest;
                        string  strTabName = Col;
                        int     numSkipRows;

                        // try to determine the tab name
                        TabHdr HdrTest = new TabHdr(this, Col+"_");
                        if (HdrTest.Exists)
                        {
                            try { strTabName = (string) HdrTest.Value; }
                            catch { strTabName = Col; }
                        }

                        // build the test table
                        tabTest = new Tab(m_obj, strTabName);
                        if (tabTest.Exists)
                        {
                            // The caller's unadjusted value must not exceed the target table's
                            // Rows; 6 against 5 rows throws VALUE after unlocking.
                            if (Helper.ConvertToInt(value) > tabTest.Rows)
                            {
                                _unlock();
                                string sError = string.Format("error setting value of {0}[{1},{2}] (value out of range)", this.ToString(), Row, Col);
                                DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.VALUE);
                                ex.Source = "Tab";
                                throw ex;
                            }

                            tabTest._lock(DopApi.RegLockMode.READ);
                            numSkipRows = DopApi._TabGetNumberOfApplRows(tabTest.GetId());
                            tabTest._unlock();
                        }
                        else
                            numSkipRows = DopApi._TabGetNumberOfApplRows(GetId());

                        // correct the row value
                        value = (Helper.ConvertToInt(value) + numSkipRows);
                    }
                }

                // binArray values are written as their raw bytes.
                object val = value;
                if(val.GetType() == typeof(binArray)) val = ((binArray) val).Data;

                // Writes through m_TabId directly; a nonzero return raises VALUE after the unlock.
                short ret = DopApi._TabSetCell(m_TabId, Row, Col, val);
                _unlock();
                if(ret != 0)
                {
                    string sError = string.Format("error setting value of {0}[{1},\"{2}\"] (returns {3})", this.ToString(), Row, Col, ret);
                    DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.VALUE, ret);
                    ex.Source = "Tab";
                    throw ex;
                }
                // Only successful writes notify, with subject [Row,Col].
                BspNotifyCell(Row, Col);	// notify others via the BSP
            }
        }

        //! returns true if the table exists
        public bool Exists
        {
            get
            {
                bool bRet = false;
                _lock(DopApi.RegLockMode.READ);
                // Only the code 1539 from _NdrGetCode counts as existing; every other code gives
                // false. Locking first lets an embedded table refresh its handle before the check.
                short ret = DopApi._NdrGetCode(m_TabId);
                if (ret == 1539)
                    bRet = true;
                else
                    bRet = false;
                _unlock();
                return bRet;
            }
        }

        //! returns true if a column exists
        //! \param ColName name of the column to check
        public bool ColExists(string ColName)
        {
            // A zero handle and an exception from DopApi.ColExists both yield false instead of
            // propagating.
            bool    bRet = false;

            _lock(DopApi.RegLockMode.READ);
            if (m_TabId != (IntPtr) 0)
            {
                try { bRet = DopApi.ColExists(m_TabId, ColName); }
                catch { bRet = false; }
            }
            _unlock();
            return bRet;
        }

        //! Get the column-index of a column by name
        //! Column index starts with 1
        //! if column does not exist, function returns 0
        //! \param ColName name of a column
        public int GetColIndex(string ColName)
        {
            string sName;
            // Linear scan over columns 1..Cols using exact, case-sensitive string comparison; with
            // columns A, B, C, asking for B returns 2 and asking for D returns 0. Each GetColName
            // call locks and unlocks on its own.
            int iCol = this.Cols;
            int i;
            for (i = 1; i <= iCol; i++)
            {
                sName = this.GetColName(i);
                if (ColName == sName) break;
            }
            // After a full scan i equals Cols+1, which marks the name as not found; a table with
            // no handle has 0 columns and also gives 0.
            if (i <= iCol) return i;
            else           return 0;
        }

        //! Get the column name from column-index.
        //! Column index starts with 1
        public string GetColName(int ColIndex)
        {
            string sName = "";
            _lock(DopApi.RegLockMode.READ);
            if (m_TabId == (IntPtr) 0)
            {
                _unlock();
                string sException = string.Format("error accessing table {0} => does not exist", this.ToString());
                DopFacadeException ex = new DopFacadeException(sException, (int)DopFacade.Tab.Exceptions.NOTEXIST);
                ex.Source = "Tab";
                throw ex;
            }
                                                
            // Converts the 1-based index to 0-based; in an unchecked context, index 0 wraps to
            // 65535 through the UInt16 cast.
            short ret = DopApi._TabGetNVName(GetId(), (UInt16)(ColIndex-1), ref sName);
            _unlock();

            // An unknown index raises NOTEXIST and carries the native return value.
            if(ret != 0)
            {
                string sErrorMsg = string.Format("error accessing column with index {0}. Does not exist", ColIndex);
                DopFacadeException ex = new DopFacadeException(sErrorMsg, (int)DopFacade.Tab.Exceptions.NOTEXIST, ret);
                ex.Source = "Tab";
                throw ex;
            } 
            return sName;
        }


        /// <summary>
        /// Uses no table state and folds related types into a smaller set: FIXED_STRING becomes
        /// STRING; LINK, LONG and ULONG become INT; UCHAR becomes CHAR; USHORT becomes SHORT; TIME
        /// becomes LONG. The map is applied once, so TIME stays LONG even though LONG itself maps
        /// to INT, and every other value is returned unchanged.
        /// </summary>
        public Tab.ColTypes MapColType (Tab.ColTypes colType)
        {
            Tab.ColTypes mappedColType = colType;

            switch (colType)
            {
                case Tab.ColTypes.FIXED_STRING: mappedColType = Tab.ColTypes.STRING; break;
                case Tab.ColTypes.LINK:         mappedColType = Tab.ColTypes.INT; break;
                case Tab.ColTypes.LONG:         mappedColType = Tab.ColTypes.INT; break;
                case Tab.ColTypes.TIME:         mappedColType = Tab.ColTypes.LONG; break;
                case Tab.ColTypes.UCHAR:        mappedColType = Tab.ColTypes.CHAR; break;
                case Tab.ColTypes.ULONG:        mappedColType = Tab.ColTypes.INT; break;
                case Tab.ColTypes.USHORT:       mappedColType = Tab.ColTypes.SHORT; break;
            }

            return mappedColType;
        }

        //! get the type of a column from column-index.
        //! Column index starts with 1
        public Tab.ColTypes GetColType(int ColIndex)
        {
            // The name is resolved first, so a bad index throws from GetColName before any type
            // lookup.
            string Name = GetColName(ColIndex);
            ColTypes type = GetColType(Name);
            return type;
        }

        //! get the type of a column from column-name
        public Tab.ColTypes GetColType(string ColName)
        {
            // Starts nonzero so that an exception from _GetColType, swallowed below, still ends in
            // the NOTEXIST exception.
            short ret = 1792;
            short type = 0;
            _lock(DopApi.RegLockMode.READ);

            if (m_TabId == (IntPtr) 0)
            {
                _unlock();
                string sException = string.Format("error getting column type! Table {0} does not exist",this.ToString());
                DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.NOTEXIST);
                ex.Source = "Tab";
                throw ex;
            }

            try
            {
                ret = DopApi._GetColType(m_TabId, ColName, ref type);
            }
            catch {} // eat exception to ensure unlock

            _unlock();
            if(ret != 0)
            {
                string sException = string.Format("error getting type of column {0} of table {1} => does not exist", ColName,this.ToString());
                DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.NOTEXIST);
                ex.Source = "Tab";
                throw ex;
            }
            // The short code is cast directly, so a code with no ColTypes member comes back as an
            // unnamed enum value; codes 0 read as INVALID.
            return (Tab.ColTypes)type;
        }

        //! Return a string representation of the table.
        //! Format is: [parent-string].tab("name")
        public override string ToString()
        {
            // With a parent whose ToString gives P and a table named T, the result is P.tab("T");
            // a standalone table gives tab("T").
            string sName = "";
            if (m_obj != null)
                sName = sName + m_obj.ToString() + ".";
            sName = sName + "tab(\"" + m_name + "\")";
            return sName;
        }

        //! Copy a table to a new table with the same name
        public Tab Copy()
        { 
            // Passes the empty string, which _copy reads as a request to reuse this table's name.
            return _copy(""); 
        }
        //! Copy a table to a new table
        //! \param NewTabName name of the new table
        public Tab Copy(string NewTabName)
        { 
            return _copy(NewTabName); 
        }
        private Tab _copy(string NewTabName)
        {
            Tab    tabNew = null;
            int    ret;
            IntPtr TabId = (IntPtr) 0;
            string name;

            // Only a non-empty argument replaces m_name; the copy never receives a parent, even
            // when this table has one.
            if (NewTabName.Length > 0)	name=NewTabName;	// new (full) name
            else                        name=m_name;		// no new name ->reuse

            // Only this table is locked; the new handle belongs to the returned Tab and needs no
            // lock here.
            _lock(DopApi.RegLockMode.READ);	// lock this for READ
            ret = DopApi._TabCopy(m_TabId, name, ref TabId);
            _unlock();

            // Success needs both a zero return and a non-zero handle. The result is standalone, so
            // its finalizer destroys the copied table.
            if (ret == 0 && TabId != (IntPtr) 0)
                tabNew = new Tab(TabId, name);
            else
            {
                string sError = string.Format("error copying {0} (returns {1})", this.ToString(), ret);
                DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.COPY, ret);
                ex.Source = "Tab";
                throw ex;
            }

            return tabNew;
        }

        //! get a TabHdr object
        public TabHdr hdr(string name)
        {
            return new TabHdr(this, name);
        }

        //! append new rows to the end of a table
        //! \param NumOfRows The number of rows to add to the table. Must greater or equal zero.
        public void AddRows(int NumOfRows)
        {
            short ret;

            // A negative count throws APPEND before any lock is taken, and zero returns without
            // touching the table or sending a notification.
            if (NumOfRows < 0)
            {
                string sException = string.Format("error adding rows in {0} (negative index)", this.ToString());
                DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.APPEND);
                ex.Source = "Tab";
                throw ex;
            }

            if (NumOfRows == 0) return;

            _lock(DopApi.RegLockMode.READWRITE);

            if (m_TabId == (IntPtr) 0)
            {
                _unlock();
                string sException = string.Format("error adding rows in {0} => does not exist", this.ToString());
                DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.NOTEXIST);
                ex.Source = "Tab";
                throw ex;
            }
            // The count is appended at the end of the table in a single native call.
            ret = DopApi._TabAppendRow(m_TabId, (Int32) NumOfRows);

            _unlock();

            if(ret != 0)
            {
                string sError = string.Format("error adding rows in {0} (returns {1})", this.ToString(), ret);
                DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.APPEND, ret);
                ex.Source = "Tab";
                throw ex;
            }
            // A start row of -1 tells BspNotifyRow this was an append, so the subject reads [1:N],
            // for example [1:3] for three rows.
            BspNotifyRow(BspTypes.NotificationType.BSP_NOTIFY_CREATED, -1, NumOfRows);	// notify others via the BSP
        }

        //! insert new rows into an existing table
        //! \param NumOfRows The number of rows to add to the table. Must greater or equal zero.
        //! \param StartRow Start index of the new rows. Index starts at 1.
        public void AddRows(int StartRow, int NumOfRows)
        {
            short ret;
            int iCount;

            // StartRow is 1-based and may be one past the last row: with 4 rows, StartRow 5
            // appends and StartRow 6 throws.
            if (NumOfRows < 0 || StartRow < 1)
            {
                string sException = string.Format("error adding rows in {0} (negative index or zero)", this.ToString());
                DopFacadeException ex = new DopFacadeException(sException, (int)DopFacade.Tab.Exceptions.APPEND);
                ex.Source = "Tab";
                throw ex;
            }
            // The row count is read through Rows, which takes and releases its own lock before the
            // insertion lock below.
            iCount = this.Rows;
            if (StartRow > iCount+1)
            {
                string sException = string.Format("error adding rows in {0} (index too large)", this.ToString());
                DopFacadeException ex = new DopFacadeException(sException, (int)DopFacade.Tab.Exceptions.APPEND);
                ex.Source = "Tab";
                throw ex;
            }

            // Zero rows return only after the range checks, so an out-of-range start still throws
            // even when nothing would be inserted.
            if (NumOfRows == 0) return;

            // if table is empty or rows are appended at the end -> redirect
            if ((iCount == 0 && StartRow <= 1) || StartRow == iCount+1)
            {
                // Appends go to the other overload, which also sends the [1:N] notification
                // instead of [StartRow:N].
                AddRows (NumOfRows);
                return;
            }

            _lock(DopApi.RegLockMode.READWRITE);

            if (m_TabId == (IntPtr)0)
            {
                _unlock();
                string sException = string.Format("error adding rows in {0} => does not exist", this.ToString());
                DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.NOTEXIST);
                ex.Source = "Tab";
                throw ex;
            }
            // _TabInsertRow receives the 1-based StartRow unchanged.
            ret = DopApi._TabInsertRow(m_TabId, (Int32) StartRow, (Int32) NumOfRows);
            _unlock();

            if(ret != 0)
            {
                string sError = string.Format("error adding {0} rows in {1} at row {2} (returns {3})", NumOfRows, this.ToString(), StartRow, ret);
                DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.APPEND, (int)ret);
                ex.Source = "Tab";
                throw ex;
            }
            // The subject is [StartRow:NumOfRows], for example [2:3] for three rows inserted at
            // row 2.
            BspNotifyRow(BspTypes.NotificationType.BSP_NOTIFY_CREATED, StartRow, NumOfRows);	// notify others via the BSP
        }


        //! private auxiliary function
        private void _addColumn(string ColName, DopApi.NvType type, object odefault)
        {
            // Shared by every AddColumn overload; each overload fixes the native column type from
            // the C# type of its default value.
            _lock(DopApi.RegLockMode.READWRITE);

            if (m_TabId == (IntPtr) 0)
            {
                _unlock();
                string sException = string.Format("error adding column {0} in {1} => does not exist", ColName, this.ToString());
                DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.NOTEXIST);
                ex.Source = "Tab";
                throw ex;
            }
            // The default is passed boxed; binArray defaults arrive here already unwrapped to
            // byte[].
            short ret = DopApi._TabInsertCol(m_TabId, ColName, type, odefault);
            _unlock();

            if(ret != 0)
            {
                string sError = string.Format("error adding column {0} in {1} (returns {2})", ColName, this.ToString(), ret);
                DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.APPEND, ret);
                ex.Source = "Tab";
                throw ex;
			}

            // Column subjects leave the row part empty, as in [,Name], and are sent only after a
            // successful insert.
            BspNotifyCol(BspTypes.NotificationType.BSP_NOTIFY_CREATED, ColName, null);	// notify others via the BSP
        }
        //! Add a new column to the table
        public void AddColumn(string ColName, System.DateTime Default)
        { _addColumn(ColName, DopApi.NvType.TYPE_DATE, Default); }
        //! Add a new column to the table
        public void AddColumn(string ColName, double Default)
        { _addColumn(ColName, DopApi.NvType.TYPE_DOUBLE, Default); }
        //! Add a new column to the table
        public void AddColumn(string ColName, bool Default)
        { _addColumn(ColName, DopApi.NvType.TYPE_BOOL, Default); }
        //! Add a new column to the table
        public void AddColumn(string ColName, string Default)
        { _addColumn(ColName,DopApi.NvType.TYPE_STRING, Default); }
        //! Add a new column to the table
        public void AddColumn(string ColName, int Default)
        { _addColumn(ColName, DopApi.NvType.TYPE_INT, Default); }
        //! Add a new column to the table
        public void AddColumn(string ColName, char Default)
        { _addColumn(ColName, DopApi.NvType.TYPE_CHAR, Default); }
        //! Add a new column to the table
        public void AddColumn(string ColName, binArray Default)
        {
            // binArray is unwrapped to its bytes before the native call, the same way cell values
            // are written.
            byte[] binaryData = Default.Data;
            _addColumn(ColName, DopApi.NvType.TYPE_BINARY, binaryData);
        }

        //! delete a TabHdr object
        public void DeleteHdr(string HdrName)
        {
            _lock(DopApi.RegLockMode.READWRITE);
            short ret;
            // Only a zero handle raises DELETE. A nonzero native return is not turned into an
            // exception; it only suppresses the notification, so ExtractHdr performs its own
            // existence check first.
            if (m_TabId != (IntPtr) 0)
            {
                ret = DopApi._TabDeleteHeaderItem (m_TabId,(string)HdrName);
            }
            else
            {
                _unlock();
                string sError = string.Format("error deleting TabHdr \"{0}\" in {1}", HdrName, this.ToString());
                DopFacadeException ex = new DopFacadeException(sError, (int) DopFacade.Tab.Exceptions.DELETE);
                ex.Source = "Tab";
                throw ex;
            }
            _unlock();
            if(ret == 0)
                BspNotifyHdr(BspTypes.NotificationType.BSP_NOTIFY_DELETED, HdrName, null);	// notify others via the BSP
        }

        //! delete a whole column in the table
        public void DeleteColumn(string ColName)
        {
            _lock(DopApi.RegLockMode.READWRITE);
            short ret;
            // As with headers, a native failure is silent apart from the missing [,ColName]
            // notification; only a zero handle throws.
            if (m_TabId != (IntPtr) 0)
            {
                ret = DopApi._TabDeleteCol (m_TabId, ColName);
            }
            else
            {
                _unlock();
                string sError = string.Format("error deleting column \"{0}\" in {1}", ColName, this.ToString());
                DopFacadeException ex = new DopFacadeException(sError, (int) DopFacade.Tab.Exceptions.DELETE);
                ex.Source = "Tab";
                throw ex;
            }
            _unlock();
            if(ret == 0)
                BspNotifyCol(BspTypes.NotificationType.BSP_NOTIFY_DELETED, ColName, null);	// notify others via the BSP
        }

        //! delete row(s) in the table
        public void DeleteRows(int StartRow, int NumberOfRows)
        {
            short ret;
            int count;

            // Rows are 1-based. A StartRow one past the last row is accepted as a no-op, and
            // anything further throws.
            if (NumberOfRows < 0 || StartRow < 1)
            {
                string sException = string.Format("error deleting rows in {0} (negative index or zero)",this.ToString());
                DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.DELETE);
                ex.Source = "Tab";
                throw ex;
            }
            // The row count is read before the delete lock is taken, through Rows' own lock.
            count = Rows;
            if (StartRow > count+1)
            {
                string sException = string.Format("error deleting rows in {0} (index too large)", this.ToString());
                DopFacadeException ex = new DopFacadeException(sException, (int) DopFacade.Tab.Exceptions.DELETE);
                ex.Source = "Tab";
                throw ex;
            }

            // Counts that run past the end are clamped next: with 10 rows, StartRow 8 and 5 rows
            // requested, 3 rows (8 to 10) are deleted.
            if (NumberOfRows == 0 || StartRow == count+1) return;  // nothing to be done
            // check for deleting more rows than really exist
            if (NumberOfRows > count-StartRow+1) NumberOfRows = count-StartRow+1;

            _lock(DopApi.RegLockMode.READWRITE);
            if (m_TabId != (IntPtr) 0)
            {
                // The clamped count is passed, so the notification below reports the rows actually
                // removed, for example [8:3].
                ret = DopApi._TabDeleteRow(m_TabId, (Int32) StartRow, (Int32) NumberOfRows);
            }
            else
            {
                _unlock();
                string sError = string.Format("error deleting {0} rows in {1} starting at {2}", NumberOfRows, this.ToString(), StartRow);
                DopFacadeException ex = new DopFacadeException(sError, (int) DopFacade.Tab.Exceptions.DELETE);
                ex.Source = "Tab";
                throw ex;
            }
            _unlock();
            if(ret == 0)
                BspNotifyRow(BspTypes.NotificationType.BSP_NOTIFY_DELETED, StartRow, NumberOfRows);	// notify others via the BSP
        }

        //! append a TabHdr to the table
        //! if a TabHdr has the same name as an existing one, the old one is deleted automatically!
        //! \param tabhdr TabHdr to append
        public void Append(TabHdr tabhdr)
        {
            short ret;

            // check if TabHdr is already part of a table
            if (tabhdr.m_tab != null)
            {
                // A TabHdr already attached to a table (m_tab set) is rejected before the table
                // changes.
                string sError = string.Format("Table {0}: TabHdr \"{1}\" already part of a table", this.ToString(), tabhdr.ToString());
                DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.ALREADY_APPENDED);
                throw ex;
            }

            // if a TabHdr with the same name exists, it is deleted automatically
            if ( this.hdr(tabhdr.Name).Exists )
                this.DeleteHdr(tabhdr.Name);

            // insert the new item with the correct type
            _lock(DopApi.RegLockMode.READWRITE);
            // The native type follows the exact runtime type of the stored value: double, string,
            // int, char, bool, long, DateTime or binArray. Any other type, such as float or a
            // boxed enum, unlocks and throws.
            if (tabhdr.m_ovalue.GetType() == typeof(double))
                ret = DopApi._TabInsertHeaderItem (m_TabId, tabhdr.m_name, DopApi.NvType.TYPE_DOUBLE, (double) tabhdr.m_ovalue);
            else if (tabhdr.m_ovalue.GetType() == typeof(string))
                ret = DopApi._TabInsertHeaderItem (m_TabId, tabhdr.m_name, DopApi.NvType.TYPE_STRING, (string) tabhdr.m_ovalue);
            else if (tabhdr.m_ovalue.GetType() == typeof(int))
                ret = DopApi._TabInsertHeaderItem (m_TabId, tabhdr.m_name, DopApi.NvType.TYPE_INT, (int) tabhdr.m_ovalue);
            else if (tabhdr.m_ovalue.GetType() == typeof(char))
                ret = DopApi._TabInsertHeaderItem (m_TabId, tabhdr.m_name, DopApi.NvType.TYPE_CHAR, (char) tabhdr.m_ovalue);
            else if (tabhdr.m_ovalue.GetType() == typeof(Boolean))
                ret = DopApi._TabInsertHeaderItem (m_TabId, tabhdr.m_name, DopApi.NvType.TYPE_BOOL, (bool) tabhdr.m_ovalue);
            else if (tabhdr.m_ovalue.GetType() == typeof(long))
                ret = DopApi._TabInsertHeaderItem (m_TabId, tabhdr.m_name, DopApi.NvType.TYPE_LONG, (long) tabhdr.m_ovalue);
            else if (tabhdr.m_ovalue.GetType() == typeof(System.DateTime))
                ret = DopApi._TabInsertHeaderItem (m_TabId, tabhdr.m_name, DopApi.NvType.TYPE_DATE, tabhdr.m_ovalue);
            else if (tabhdr.m_ovalue.GetType() == typeof(binArray))
                {
                    // binArray values are stored as their raw bytes.
                    object o = ((binArray) tabhdr.m_ovalue).Data;
                    ret = DopApi._TabInsertHeaderItem (m_TabId, tabhdr.m_name, DopApi.NvType.TYPE_BINARY, o);
                }
            else
            {
                _unlock();
                DopFacadeException ex = new DopFacadeException("Invalid TabHdr data type");
                ex.Source = "Tab";
                throw ex;
            }
            // The lock is released before the return code is checked, so a failed insert leaves no
            // lock held.
            _unlock();

            if(ret != 0)
            {
                string sError = string.Format("error appending TabHdr \"{0}\" in {1} (returns {2})", tabhdr.m_name, this.ToString(), ret);
                DopFacadeException ex = new DopFacadeException(sError, (int)DopFacade.Tab.Exceptions.APPEND, ret);
                ex.Source = "Tab";
                throw ex;
            }

            // mark as now part of this table
            tabhdr.m_tab = this;

            // The header subject is .Name, and BspNotify places ._TAB.<table> in front of it. By
            // this point ret is 0, because nonzero returns have already thrown.
            if(ret == 0)
                BspNotifyHdr(BspTypes.NotificationType.BSP_NOTIFY_CREATED, tabhdr.m_name, null);	// notify others via the BSP
        }

        //! get number of rows
        public int Rows
        {
            get
            {
                // A zero handle gives 0 rows instead of an exception, and the range checks in
                // AddRows and DeleteRows then work with that 0.
                int iRows = 0;
                _lock(DopApi.RegLockMode.READ);
                if (m_TabId != (IntPtr) 0)
                    iRows = DopApi._TabGetNumberOfRows(m_TabId);
                _unlock();
                return iRows;
            }
        }

        //! get number of columns
        public int Cols
        {
            get
            {
                // A zero handle gives 0 columns, so GetColIndex scans nothing and returns 0.
                int iCols = 0;
                _lock(DopApi.RegLockMode.READ);
                if (m_TabId != (IntPtr) 0)
                    iCols = DopApi._TabGetNumberOfCols (m_TabId);
                _unlock();
                return iCols;
            }
        }

        //! get name of the table
        public string Name
        {
            get { return m_name; }
        }

        //! get the number of table headers (TabHdr)
        public int NumHdrs
        {
            get 
            { 
                // GetId is valid here because the READ lock is held; a zero handle gives 0
                // headers.
                int iHeaders = 0;
                _lock(DopApi.RegLockMode.READ);
                IntPtr hTest = this.GetId();
                if (hTest != (IntPtr) 0) 
                    iHeaders = DopApi._TabGetNumberOfHeaderItems(hTest); 
                _unlock();
                return iHeaders;
            }
        }

        //! get the BSP subject of the table (including its parents)
        public string BspSubject
        { get { return BspSubjectString(""); } }

        #endregion

        #region internal functions

        /// <summary>
        /// Valid only while m_LockCount is above 0, and throws INTERNAL otherwise. For an embedded
        /// table whose stored signature differs from the current lock's signature, the id is
        /// fetched from the parent by name and cached, and the signature is recorded so later calls
        /// under the same lock skip the lookup. Standalone tables return m_TabId unchanged.
        /// </summary>
        internal IntPtr GetId()	// get table id taking the parent into acount (if locked)
        {
            IntPtr tabid = m_TabId;
            if (m_LockCount > 0)
            {
                if (m_obj != null && m_LockSignature != m_LockSignatureId)
                    tabid = m_obj.GetNdrId(m_name);
                m_TabId = tabid; // save it permanently
                m_LockSignatureId = m_LockSignature;
            }
            else
            {
                // GetId() must only be called while the table is locked
                DopFacadeException ex = new DopFacadeException("Call to GetId(): previous lock missing", 
                    (int)DopFacade.Tab.Exceptions.INTERNAL);
                ex.Source = "Tab";
                throw ex;

            }	
            return tabid;
        }

        //! append tab BspSubject and recurse to deeper instances
        internal string BspSubjectString(string subjectBase)
        {
            // Builds the subject from the inside out: for table T with base B this level yields
            // ._TAB.TB, and the parent then wraps that in its own part. BspSubject starts from an
            // empty base.
            string subject = ("._TAB."+m_name)+subjectBase;
            if (m_obj != null)
                subject = m_obj.BspSubjectString(subject);
            return subject;
        }

        //! notify others via the bsp (path is passed through)
        internal void BspNotify(BspTypes.NotificationType notifyType, string sSubject, string sSubject2)
        {
            // Standalone tables send no notifications at all; embedded tables put ._TAB.<name> in
            // front of both subjects and forward them to the parent, which adds its own path.
            if(m_obj!=null)
            {
                string subject = "._TAB."+m_name+sSubject;
                string subject2 = null;
                if(sSubject2 != null)
                    subject2 = "._TAB."+m_name+sSubject2;
                m_obj.BspNotify(notifyType, subject, subject2);
            }
        }

        //! notify others via the bsp
        internal void BspNotifyCell(int Row, string sCol)
        {
            // Row 3 and column C give [3,C], forwarded as ._TAB.<name>[3,C] with the CHANGED type.
            string sSubject = "[" + Row.ToString() + "," + sCol + "]";
            BspNotify(BspTypes.NotificationType.BSP_NOTIFY_CHANGED, sSubject, null);
        }

        //! notify others via the bsp
        internal void BspNotifyCol(BspTypes.NotificationType notifyType, string sColName, string sColName2)
        {
            // Column subjects leave the row empty, as in [,Name]; the second subject is built only
            // when a second name is given.
            string sSubject = "[" + "," + sColName + "]";
            string sSubject2 = null;
            if (sColName2 != null)
                sSubject2 = "[" + "," + sColName2 + "]";
            BspNotify(notifyType, sSubject, sSubject2);
        }

        //! notify others via the bsp
        internal void BspNotifyHdr(BspTypes.NotificationType notifyType, string sHdrName, string sHdrName2)
        {
            // Header subjects are a dot followed by the header name, for example .H.
            string sSubject = "." + sHdrName;
            string sSubject2 = null;
            if (sHdrName2 != null)
                sSubject2 = "." + sHdrName2;
            BspNotify(notifyType, sSubject, sSubject2);
        }

        //! notify others via the bsp
        internal void BspNotifyRow(BspTypes.NotificationType notifyType, int iStartRow, int iNumRows)
        {
            string sSubject;
            // A start row above 0 gives [start:count]. Appends pass -1 and report [1:count], so
            // appending 2 rows reads [1:2] regardless of where the rows landed.
            if (iStartRow > 0)
                sSubject = "[" + iStartRow.ToString () + ":" + iNumRows.ToString () + "]";
            else
                sSubject = "[1:" + iNumRows.ToString () + "]";
            BspNotify(notifyType, sSubject, null);
        }

        //! Lock the table
        internal long _lock(DopApi.RegLockMode LockMode)
        {
            // Returns the parent's new signature on the outermost lock, otherwise the signature
            // stored earlier, which is 0 for standalone tables.
            long lockSignature = m_LockSignature;

            // Post-increment: only the call that finds the count at 0 locks the parent; nested
            // calls only count.
            if (m_LockCount++ == 0)	// lock parent obj
            {
                // The outermost mode is kept so that nested requests can be compared with it.
                m_LockMode = LockMode;
                if (m_obj != null)
                {
                    try
                    {
                        lockSignature = m_obj._lock(LockMode);
                    }
                    catch
                    {
                        // A lock that failed is not counted, so the next lock tries again.
                        m_LockCount--;
                        throw;
                    }
                    m_LockSignature = lockSignature;
                    // GetId requires m_LockCount above 0, which the increment above has already
                    // ensured.
                    GetId(); // re-derive the table's id
                }
                // Stored before GetId for embedded tables, so GetId compares against the new
                // signature; stored here as well for standalone tables.
                m_LockSignature = lockSignature;
            }
            else if ((int) LockMode > (int) m_LockMode)
            {
                // A nested request with a larger mode value than the held one is refused with
                // LOCKING; equal or smaller modes nest freely.
                string sError = string.Format("Tab locking: can not lock for WRITE during lock for READ in {0}", this.ToString());
                DopFacadeException ex = new DopFacadeException(sError, (int) DopFacade.Tab.Exceptions.LOCKING);
                ex.Source = "Tab";
                throw ex;
            }
            return lockSignature;
        }

        //! unlock the table
        internal void _unlock()
        {
            // Extra unlocks at count 0 are ignored.
            if (m_LockCount > 0)
            {
                if (--m_LockCount == 0)
                {
                    // The parent is released only when the outermost lock ends; m_TabId stays
                    // cached, and the next lock's signature decides whether it is fetched again.
                    if (m_obj != null) m_obj._unlock();
                    m_LockMode = 0;
                }
            }
        }

        #endregion

        #region class functionality extensions

        //! get a TabHdrFilterObject
        public TabHdrFilter HdrFilter()
        {
            // Returns a filter object bound to this table for selecting headers.
            return new TabHdrFilter(this);
        }
        //! get a TabColFilterObject
        public TabColFilter ColFilter()
        {
            // Returns a filter object bound to this table for selecting columns.
            return new TabColFilter(this);
        }
        //! get an enumerator over all headers in a table
        public IEnumerator GetEnumerator()
        {
            // Enumeration covers the table's headers, not its rows or columns.
            return new TabEnumerator(this, TabEnumerator.TabEnumType.HEADER);
        }
        #endregion
    }
}
