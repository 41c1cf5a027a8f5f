/*
 * Wraps a register handle from the DopApi library together with the objects inside it. A Reg
 * either owns a standalone register, created through _RegCreate and destroyed on dispose, or
 * belongs to a RegLib. In the RegLib case the handle is fetched from the library on each outermost
 * lock and released on the matching unlock. A reentrant lock count guards every handle access:
 * public operations wrap their DopApi calls in _lock/_unlock, and GetId and GetObjId throw unless
 * a lock is already held. Changes to a library-backed Reg are announced through RegLib
 * notifications, ObjEnumerator walks the objects by 1-based position, and DopFacadeException
 * carries both a facade error id and the library status.
 */
using System;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Collections;

using Agilent.ChemStation.Util.BspProxyLib;
using Agilent.ChemStation.Util.DopApiLib;
using Agilent.ChemStation.Util.BspProxyLib.BspTypes;


namespace Agilent.ChemStation.Util.DopFacade
{
    public class Reg : MarshalByRefObject, IEnumerable, IDisposable
    {
        // --------------------------------
        // TYPES
        // --------------------------------
        public enum Exceptions
        {
            /// <summary>
            /// Facade error ids carried in DopFacadeException.Id; TabHdr uses 408 and 409, which
            /// lie outside this enum.
            /// </summary>
            UNSPECIFIED = 0,
            INTERNAL = 101,
            ALREADY_APPENDED = 102,
            APPEND = 103,
            COPY = 104,
            DELETE = 105,
            LOCKING = 106,
            NOTEXIST = 107,
            CREATE = 108,
            EXTRACT = 109
        }

        public enum RegSaveMode
        {
            /// <summary>
            /// SaveObj converts this to DopApi.RegSaveMode by numeric value, so the numbers have to
            /// match that enum.
            /// </summary>
            APPEND = 1,
            NEW = 2
        }


        // --------------------------------
        // MEMBERS
        // --------------------------------
        internal RegLib m_reglib;               // parent register library (null for a standalone register)
        /// <summary>
        /// Ticks of the outermost lock for a library-backed register; stays 0 for a standalone one
        /// and is reset to 0 on the last unlock.
        /// </summary>
        private long m_LockSignature;
        /// <summary>
        /// Signature that was current when GetId last handed out the handle; -1 until then.
        /// </summary>
        private long m_LockSignatureId;
        /// <summary>
        /// Depth of nested _lock calls; only the step from 0 to 1 and back to 0 involves the
        /// library.
        /// </summary>
        internal long m_LockCount;
        /// <summary>
        /// Mode of the outermost lock; nested requests may not ask for a higher one.
        /// </summary>
        private DopApi.RegLockMode m_LockMode;
        /// <summary>
        /// For a library-backed register this is refreshed from m_rd on each outermost lock and
        /// keeps its last value after unlock; zero means no register.
        /// </summary>
        internal IntPtr m_RegId;
        internal string m_name;
        /// <summary>
        /// Descriptor filled by RegLib.LockReg and handed back to UnlockReg.
        /// </summary>
        private DopApi.RegDesc m_rd;


        // --------------------------------
        // METHODS
        // --------------------------------
        public Reg(string sRegName)
        {
            m_reglib = null;
            m_name = sRegName;
            m_LockCount = 0;
            m_LockSignature = 0;
            m_LockSignatureId = -1;
            m_LockMode = DopApi.RegLockMode.NONE;
            // Standalone register: this Reg owns the handle and _dispose destroys it.
            m_RegId = DopApi._RegCreate();
        }

        internal Reg(RegLib reglib, string RegName)
        {
            // m_LockCount keeps its default of 0; the handle is known only once _lock asks the
            // library.
            m_RegId = (IntPtr)0;
            m_reglib = reglib;
            m_name = RegName;
            m_LockSignature = 0;
            m_LockSignatureId = -1;
            m_LockMode = DopApi.RegLockMode.NONE;
        }

        internal Reg(IntPtr regid, string RegName)
        {
            // Wraps an existing handle, as _copy does; the Reg owns it like a standalone register.
            m_RegId = regid;
            m_reglib = null;
            m_name = RegName;
            m_LockCount = 0;
            m_LockSignature = 0;
            m_LockSignatureId = -1;
            m_LockMode = DopApi.RegLockMode.NONE;
        }

        ~Reg()
        {
            _dispose(false);
        }

        public void Dispose()
        {
            _dispose(true);
        }

        private void _dispose(bool bDisposing)
        {
            // Only a standalone register owns its handle; a library-backed one is only unlocked
            // here, never destroyed.
            if (m_reglib == null)
            {
                if (m_RegId != (IntPtr)0)
                {
                    DopApi._reglibRegDestroy(m_RegId);
                    m_RegId = (IntPtr)0;
                }
            }
            else if (m_LockCount > 0)
            {
                // A finalizer that finds the register still locked trips an assertion before
                // releasing it.
                if (!bDisposing)
                    Trace.Assert(false, "finalizing: register \"" + ToString() + "\" locked (should be unlocked!)");
                // The count is reset, so a second Dispose or the finalizer does not call UnlockReg
                // a second time.
                m_reglib.UnlockReg(ref m_rd, m_name);
                m_LockCount = 0;
            }
        }

        public RegLib GetParent()
        {
            return m_reglib;
        }

        internal IntPtr GetId()
        {
            // The handle is only valid inside a lock, because m_RegId is reassigned on each
            // outermost lock of a library-backed register.
            if (m_LockCount <= 0)
            {
                DopFacadeException e = new DopFacadeException("Call to GetId(): previous lock missing", (int)Exceptions.INTERNAL);
                e.Source = "Reg";
                throw e;
            }
            // Records which lock the handle was handed out under.
            m_LockSignatureId = m_LockSignature;
            return m_RegId;
        }

        public long Lock(bool bForWrite)
        {
            long signature = _lock(bForWrite ? DopApi.RegLockMode.WRITE : DopApi.RegLockMode.READ);
            // The lock is left held on success; callers must call Unlock. On failure it is
            // released again before the exception.
            if (m_RegId == (IntPtr)0)
            {
                _unlock();
                DopFacadeException e = new DopFacadeException("error locking reg " + ToString() + " => does not exist", (int)Exceptions.LOCKING);
                e.Source = "Reg";
                throw e;
            }
            return signature;
        }

        public void Unlock()
        {
            _unlock();
        }

        public Obj obj(int ObjNum)
        {
            // No range check; the position is passed to Obj as given.
            return new Obj(this, ObjNum);
        }

        public bool LoadObj(string FromFile, int FirstObj, int LastObj)
        {
            short status;

            // The WRITE lock is held for the whole load, including the wait on the mutex.
            _lock(DopApi.RegLockMode.WRITE);
            if (m_RegId == (IntPtr)0)
            {
                _unlock();
                DopFacadeException e = new DopFacadeException("error locking reg " + ToString() + " => does not exist", (int)Exceptions.LOCKING);
                e.Source = "Reg";
                throw e;
            }

            // one named mutex per file serializes access across processes
            string mutexName = FromFile.Replace('\\', '_').Replace(':', '_').Replace(' ', '_').ToUpper();
            // Example: C:\Data\My File.reg becomes C__DATA_MY_FILE.REG, so spellings of one path
            // that differ only in letter case share one mutex.
            Mutex mutex = new Mutex(false, mutexName);
            try
            {
                // Any exception from WaitOne is swallowed and the call goes ahead.
                mutex.WaitOne();
            }
            catch
            {
            }
            status = DopApi._RegLoadObj(FromFile, FirstObj, LastObj, m_RegId);
            mutex.ReleaseMutex();
            mutex.Close();

            _unlock();
            // Only status 0 counts as success; other statuses give false instead of an exception.
            return status == 0;
        }

        public bool SaveObj(string ToFile, RegSaveMode Mode, int FirstObj, int LastObj)
        {
            short status;

            _lock(DopApi.RegLockMode.WRITE);
            if (m_RegId == (IntPtr)0)
            {
                _unlock();
                DopFacadeException e = new DopFacadeException("error locking reg " + ToString() + " => does not exist", (int)Exceptions.LOCKING);
                e.Source = "Reg";
                throw e;
            }

            // one named mutex per file serializes access across processes
            string mutexName = ToFile.Replace('\\', '_').Replace(':', '_').Replace(' ', '_').ToUpper();
            Mutex mutex = new Mutex(false, mutexName);
            try
            {
                mutex.WaitOne();
            }
            catch
            {
            }
            // Same mutex handling as LoadObj; only status 0 returns true.
            status = DopApi._RegSaveObj(ToFile, (DopApi.RegSaveMode)Mode, FirstObj, LastObj, m_RegId);
            mutex.ReleaseMutex();
            mutex.Close();

            _unlock();
            return status == 0;
        }

        public Obj ExtractObj(int ObjNum)
        {
            short status = 0;

            // The register stays WRITE-locked from the lookup through the extraction, so the
            // position cannot shift in between.
            _lock(DopApi.RegLockMode.WRITE);
            Obj source = new Obj(this, ObjNum);
            source._lock(DopApi.RegLockMode.READ);
            IntPtr objid = source.GetId();
            source._unlock();

            // A zero handle means no object at ObjNum; it is reported with status 0 in the
            // message.
            if (objid != (IntPtr)0)
                status = DopApi._RegExtractObj(m_RegId, objid, (IntPtr)0);

            if (status != 0 || objid == (IntPtr)0)
            {
                _unlock();
                DopFacadeException e = new DopFacadeException("error extracting " + ToString() + " (returns " + status + ")", (int)Exceptions.EXTRACT, status);
                e.Source = "Reg";
                throw e;
            }
            _unlock();

            // The result is wrapped by handle rather than by position, and OBJDELETE is sent after
            // unlocking because the object has left the register.
            Obj extracted = new Obj(objid);
            BspNotifyObj(NotificationType.OBJDELETE, ObjNum, 0);
            return extracted;
        }

        public Reg Copy(string NewRegName)
        {
            return _copy(NewRegName);
        }

        public Reg Copy()
        {
            return _copy("");
        }

        private Reg _copy(string NewRegName)
        {
            // An empty name keeps the current one; Copy() passes an empty string.
            string name = (NewRegName.Length > 0) ? NewRegName : m_name;
            // NumObjs locks and unlocks on its own, before the copy lock is taken.
            int numobjs = NumObjs;

            // An empty register copies to a fresh standalone register from the Reg(string)
            // constructor.
            if (numobjs <= 0)
                return new Reg(name);

            IntPtr firstid = (IntPtr)0;
            IntPtr lastid = (IntPtr)0;
            IntPtr copyid = (IntPtr)0;

            _lock(DopApi.RegLockMode.READ);
            // Positions are 1-based: with 4 objects the range runs from the handle at 1 to the
            // handle at 4, covering the whole register.
            DopApi._RegGetNthObj(m_RegId, 1, ref firstid);
            DopApi._RegGetNthObj(m_RegId, numobjs, ref lastid);
            short status = DopApi._RegCopyRange(m_RegId, firstid, lastid, ref copyid, (IntPtr)0);
            _unlock();

            if (status != 0 || copyid == (IntPtr)0)
            {
                DopFacadeException e = new DopFacadeException("error in copying register \"" + m_name + "\" (returns " + status + ")", (int)Exceptions.COPY, status);
                e.Source = "Reg";
                throw e;
            }
            // The copy is always standalone, so its Dispose destroys the new handle even when the
            // source belongs to a RegLib.
            return new Reg(copyid, name);
        }

        internal IntPtr GetObjId(int iObjNum)
        {
            IntPtr objid = (IntPtr)0;
            if (m_LockCount <= 0)
            {
                DopFacadeException e = new DopFacadeException("Call to GetObjId(): previous lock missing", (int)Exceptions.INTERNAL);
                e.Source = "Reg";
                throw e;
            }
            // The lookup status is ignored; objid starts at zero, so a lookup that leaves it unset
            // returns zero.
            DopApi._RegGetNthObj(m_RegId, iObjNum, ref objid);
            return objid;
        }

        public void Append(Obj obj, int Position)
        {
            // Public positions start at 1; 0 is kept for Append(obj), which appends at the end.
            if (Position < 1)
            {
                DopFacadeException e = new DopFacadeException("error inserting/appending obj to register \"" + m_name + "\" (index out of range)", (int)Exceptions.APPEND);
                e.Source = "Reg";
                throw e;
            }
            _append(obj, Position);
        }

        public void Append(Obj obj)
        {
            _append(obj, 0);
        }

        protected void _append(Obj obj, int Position)
        {
            // An Obj can be in only one register; m_reg is set only after a successful insert.
            if (obj.m_reg != null)
            {
                DopFacadeException e = new DopFacadeException("Obj is already part of a register", (int)Exceptions.ALREADY_APPENDED);
                e.Source = "Reg";
                throw e;
            }

            IntPtr beforeid = (IntPtr)0;

            _lock(DopApi.RegLockMode.WRITE);
            // Valid positions are 0 to NumObjs+1. NumObjs nests a READ lock inside this WRITE
            // lock, which _lock allows because it refuses only a mode higher than the one held.
            if (Position < 0 || Position > NumObjs + 1)
            {
                _unlock();
                DopFacadeException e = new DopFacadeException("error inserting/appending obj to register \"" + m_name + "\" (index out of range)", (int)Exceptions.APPEND);
                e.Source = "Reg";
                throw e;
            }

            // Example with 3 objects: Position 2 inserts before the current object 2, and the new
            // object becomes number 2; Position 0 or 4 leaves beforeid zero and appends it as
            // number 4.
            if (Position > 0 && Position <= NumObjs)
            {
                Obj before = new Obj(this, Position);
                before._lock(DopApi.RegLockMode.READ);
                beforeid = before.GetId();
                before._unlock();
                obj.m_iObjNum = Position;
            }
            else
                obj.m_iObjNum = NumObjs + 1;

            obj._lock(DopApi.RegLockMode.READ);
            IntPtr objid = obj.GetId();
            obj._unlock();

            short status = DopApi._RegInsertObj(m_RegId, objid, beforeid);
            if (status != 0)
            {
                _unlock();
                DopFacadeException e = new DopFacadeException("error inserting/appending obj to register \"" + m_name + "\" (returns " + status + ")", (int)Exceptions.APPEND, status);
                e.Source = "Reg";
                throw e;
            }

            obj.m_reg = this;
            _unlock();
            // Sent after the lock is released, using the new object's position.
            BspNotifyObj(NotificationType.OBJAPPEND, obj.m_iObjNum, 0);
        }

        public void DeleteObj(int ObjNum)
        {
            IntPtr objid = (IntPtr)0;

            if (ObjNum < 1)
            {
                DopFacadeException e = new DopFacadeException("error deleting obj " + ObjNum + " of reg \"" + m_name + "\" (index out of range)", (int)Exceptions.DELETE);
                e.Source = "Reg";
                throw e;
            }

            _lock(DopApi.RegLockMode.WRITE);
            // Each step runs only if the previous one returned 0, so the exception carries the
            // first failing status; after extraction the object handle is destroyed.
            short status = DopApi._RegGetNthObj(GetId(), ObjNum, ref objid);
            if (status == 0)
                status = DopApi._RegExtractObj(m_RegId, objid, (IntPtr)0);
            if (status == 0)
                status = DopApi._ObjDestroy(objid);

            if (status != 0)
            {
                _unlock();
                DopFacadeException e = new DopFacadeException("error deleting obj " + ObjNum + " of reg \"" + m_name + "\" (returns " + status + ")", (int)Exceptions.DELETE, status);
                e.Source = "Reg";
                throw e;
            }
            _unlock();
            BspNotifyObj(NotificationType.OBJDELETE, ObjNum, 0);
        }

        public bool Exists
        {
            get
            {
                // For a library-backed register the lock is what loads m_RegId, so existence can
                // only be read while locked.
                _lock(DopApi.RegLockMode.READ);
                bool exists = (m_RegId != (IntPtr)0);
                _unlock();
                return exists;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public int NumObjs
        {
            get
            {
                int numobjs = 0;
                _lock(DopApi.RegLockMode.READ);
                if (m_RegId != (IntPtr)0)
                    numobjs = DopApi._RegGetNumObjs(GetId());
                _unlock();
                return numobjs;
            }
        }

        public Obj this[int iObjNum]
        {
            get
            {
                // No range check, as in obj(int).
                return new Obj(this, iObjNum);
            }
        }

        public string BspSubject
        {
            get
            {
                return BspSubjectString("");
            }
        }

        public override string ToString()
        {
            return "reg(\"" + m_name + "\")";
        }

        // notification
        internal string BspSubjectString(string subjectBase)
        {
            // Example: register Results with base [2] gives Results[2], which a parent RegLib then
            // extends; a standalone register returns it unextended.
            if (subjectBase == null)
                subjectBase = "";
            string subject = m_name + subjectBase;
            if (m_reglib != null)
                subject = m_reglib.BspSubjectString(subject);
            return subject;
        }

        internal void BspNotify(NotificationType notifyType, string subject, string subject2)
        {
            // Standalone registers send no notifications.
            if (m_reglib != null)
                m_reglib.BspNotify(notifyType, m_name + subject, subject2);
        }

        internal void BspNotifyObj(NotificationType notifyType, int iObjNum, int iObjNum2)
        {
            // Example: iObjNum 3 with iObjNum2 0 sends [3] and a null second subject; iObjNum2 5
            // would add [5].
            string subject2 = (iObjNum2 > 0) ? "[" + iObjNum2.ToString() + "]" : null;
            BspNotify(notifyType, "[" + iObjNum.ToString() + "]", subject2);
        }

        // locking
        internal long _lock(DopApi.RegLockMode LockMode)
        {
            // Returned unchanged for nested locks, so nested callers get the outermost lock's
            // signature; a standalone register always returns 0.
            long signature = m_LockSignature;

            if (m_LockCount++ == 0)
            {
                m_LockMode = LockMode;
                if (m_reglib != null)
                {
                    try
                    {
                        // Only the outermost lock asks the library; the descriptor it fills
                        // supplies the handle.
                        m_reglib.LockReg(m_name, ref m_rd, LockMode);
                    }
                    catch
                    {
                        // A lock that failed is not counted, so the next lock tries again.
                        m_LockCount--;
                        throw;
                    }
                    m_RegId = m_rd.RegisterId;
                    signature = DateTime.Now.Ticks;
                }
                m_LockSignature = signature;
            }
            else if (LockMode > m_LockMode)
            {
                // A nested request for a higher mode is refused, and the increment is undone first
                // so the count still matches the locks actually held.
                m_LockCount--;
                DopFacadeException e = new DopFacadeException("Reg locking: can not lock for WRITE during lock for READ in " + ToString(), (int)Exceptions.LOCKING);
                e.Source = "Reg";
                throw e;
            }
            return signature;
        }

        internal void _unlock()
        {
            // Extra unlocks at count 0 do nothing; only the last unlock releases the library lock
            // and clears the mode and signature.
            if (m_LockCount > 0 && --m_LockCount == 0)
            {
                if (m_reglib != null)
                    m_reglib.UnlockReg(ref m_rd, m_name);
                m_LockMode = DopApi.RegLockMode.NONE;
                m_LockSignature = 0;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return new ObjEnumerator(this);
        }
    }


    /// <summary>
    /// Walks objects by 1-based position and takes a short READ lock for each step.
    /// </summary>
    internal class ObjEnumerator : MarshalByRefObject, IEnumerator
    {


        // --------------------------------
        // MEMBERS
        // --------------------------------
        private Reg m_reg;			// the register to be enumerated
        private Obj m_obj;			// pointer to current tab (to be returned by enumeration)
        int m_index;		// index of current tab 

        // --------------------------------
        // METHODS
        // --------------------------------
        internal ObjEnumerator(Reg reg)
        {
            m_reg = reg;
            m_obj = null;
            Reset();
        }

        public void Reset()
        {
            // 0 so the first MoveNext reads position 1; -1 marks a register that did not exist at
            // Reset.
            if (m_reg.Exists)
                m_index = 0;
            else
                m_index = -1;
        }

        public Object Current
        {
            get
            {
                return m_obj;
            }
        }

        public bool MoveNext()
        {
            short status;
            IntPtr objectid = new IntPtr();

            if (m_index == -1)
                return false;

            m_reg._lock(DopApi.RegLockMode.READ);
            // Pre-increment: the first call reads position 1.
            status = DopApi._RegGetNthObj(m_reg.GetId(), ++m_index, ref objectid);
            m_reg._unlock();

            // Only status 515 ends the enumeration; any other status still yields an Obj for this
            // position.
            if (status == 515)
                return false;

            // The Obj is bound by position, so inserting or deleting objects during the loop
            // changes what later positions refer to.
            m_obj = new Obj(m_reg, m_index);
            return true;
        }
    }

    /// <include file='doc/DopFacadeClass.xml' path='docs/class[@name="DopFacadeException"]/*'/>
    [Serializable()]
    public class DopFacadeException : ApplicationException
    {
        /// <summary>
        /// Facade error id, such as a Reg.Exceptions value or 408/409 from TabHdr.
        /// </summary>
        int m_id;
        /// <summary>
        /// Status returned by the failing DopApi call, or 0 when there was none.
        /// </summary>
        int m_dopid;

        /// <summary>
        /// Leaves both ids at 0 and the message at the base default.
        /// </summary>
        public DopFacadeException() : base() { }

        /// <summary>
        /// Every message gets the prefix "DopFacade: ".
        /// </summary>
        internal DopFacadeException(string sMessage)
            : base("DopFacade: " + sMessage)
        {
            m_id = 0;
            m_dopid = 0;
        }

        internal DopFacadeException(String sMessage, int id)
            : base("DopFacade: " + sMessage)
        {
            m_id = id;
            m_dopid = 0;
        }

        internal DopFacadeException(String sMessage, int id, int dopid)
            : base("DopFacade: " + sMessage)
        {
            m_id = id;
            m_dopid = dopid;
        }

        // This constructor is needed for serialization.
        internal DopFacadeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Reads the two ids stored by GetObjectData; the key names must match on both sides.
            m_id = info.GetInt32("m_id");
            m_dopid = info.GetInt32("m_dopid");
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("m_id", m_id);
            info.AddValue("m_dopid", m_dopid);
        }

        public int Id
        {
            get
            {
                return m_id;
            }
        }

        public int DopId
        {
            get
            {
                return m_dopid;
            }
        }
    }

}
