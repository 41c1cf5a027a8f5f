using System;
using Agilent.ChemStation.Util.DopApiLib;
using Agilent.ChemStation.Util.BspProxyLib;
using BspTypes = Agilent.ChemStation.Util.BspProxyLib.BspTypes;

namespace Agilent.ChemStation.Util.DopFacade
{
    /// <summary>
    /// Data object management class Ndr.
    /// </summary>
    public class Ndr : MarshalByRefObject
	{	
        #region internal data

        /// <summary>
        /// While this is null the instance owns its store entry and the finalizer destroys it; once
        /// appended the parent owns it.
        /// </summary>
        internal Obj m_obj;      // associated Obj (null == unassociated)
        private long   m_LockSignature;   // current lock sequence nr
        /// <summary>
        /// Equal to m_LockSignature only while m_NdrId is known to be current for the present lock;
        /// -1 forces a lookup on the first lock.
        /// </summary>
        private long   m_LockSignatureId; // sequence nr when m_NdrId was found
        /// <summary>
        /// Only the outermost _lock and the matching last _unlock touch the parent, so nested calls
        /// on one instance are cheap.
        /// </summary>
        private long   m_LockCount;       // counts nested lock calls
        private DopApi.RegLockMode m_LockMode;// READ or WRITE lock

        /// <summary>
        /// Associated DOP ndr ID
        /// </summary>
        private IntPtr m_NdrId;
        private string m_name;


        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor with a double value as parameter.
        /// Example: Ndr ndr = new Ndr("MyValue", 4711.0);
        /// </summary>
        /// <param name="name">Name of the Ndr that is to be constructed.</param>
        /// <param name="dVal">Value of the Ndr.</param>
        public Ndr(string name, double dVal)
        {
            // Preset to a non-OK status: if the name is empty no entry is created and the
            // constructor throws instead of continuing with a null id.
            short NdrStatus = 1547;
            m_obj            = null;
            m_name           = name;
            m_LockCount      = 0;
            m_LockSignature  = 0;
            m_LockSignatureId= -1;
            m_LockMode       = 0;

            // An empty name never reaches the store; the preset status makes the constructor
            // throw.
            if (name.Length > 0)
            {
                NdrStatus = DopApi._NdrCreate(
                    (short)Ndr.NdrType.DOUBLE,
                    name,
                    ref m_NdrId);
            }

            if (NdrStatus != DopApi.RC_OK)
            {
                string ExceptionMessage = string.Format(
                    "error creating {0} (returns {1})",
                    ToString(), NdrStatus);

                DopFacadeException de = 
                    new DopFacadeException(
                          ExceptionMessage, 
                          (int)Ndr.Exceptions.CREATE, 
                          (int)NdrStatus);
                de.Source = "Ndr";
                throw de;
            }

            // The value is written only after creation succeeded, so a failed create never leaves
            // a half-built entry.
            DopApi._NdrSetDouble(m_NdrId, dVal);
        }

        /// <summary>
        /// Constructor with a string value as parameter.
        /// Example: Ndr ndr = new Ndr("MyString", "S00");
        /// </summary>
        /// <param name="name">Name of the Ndr that is to be constructed.</param>
        /// <param name="sVal">Value of the Ndr.</param>
        public Ndr(string name, string sVal)
        {
            // Same preset as the double constructor: an empty name ends in a CREATE exception.
            short NdrStatus = 1547;
            m_obj            = null;
            m_name           = name;
            m_LockCount      = 0;
            m_LockSignature  = 0;
            m_LockSignatureId= -1;
            m_LockMode       = 0;

            if (name.Length > 0)
            {
                NdrStatus = DopApi._NdrCreate(
                    (short)Ndr.NdrType.STRING,
                    name,
                    ref m_NdrId);
            }

            // Compares with 0 directly, while the other constructors compare with DopApi.RC_OK.
            if (NdrStatus != 0)
            {
                string ExceptionMessage = string.Format("error creating {0} (returns {1})",
                    ToString(), NdrStatus);

                DopFacadeException de = 
                    new DopFacadeException(
                            ExceptionMessage, 
                            (int)Ndr.Exceptions.CREATE, 
                            (int)NdrStatus);
                de.Source = "Ndr";
                throw de;
            }

            DopApi._NdrSetString(
                m_NdrId,
                sVal);
        }

        /// <summary>
        /// Constructor with a "date" value as parameter.
        /// Example: Ndr ndr = new Ndr("MyDate", dt);
        /// </summary>
        /// <param name="name">Name of the Ndr that is to be constructed.</param>
        /// <param name="dt">Value of the Ndr.</param>
        public Ndr(string name, DateTime dt)
        {
            short NdrStatus = 1547;
            m_obj            = null;
            m_name           = name;
            m_LockCount      = 0;
            m_LockSignature  = 0;
            m_LockSignatureId= -1;
            m_LockMode       = 0;

            if (name.Length > 0)
            {
                NdrStatus = DopApi._NdrCreate(
                    (short)Ndr.NdrType.DATE,
                    name,
                    ref m_NdrId);
            }

            if (NdrStatus != DopApi.RC_OK)
            {
                string ExceptionMessage = string.Format(
                    "error creating {0} (returns {1})",
                    ToString(), NdrStatus);

                DopFacadeException de =
                    new DopFacadeException(
                    ExceptionMessage,
                    (int)Ndr.Exceptions.CREATE,
                    (int)NdrStatus);
                de.Source = "Ndr";
                throw de;
            }

            // Dates are stored as OLE Automation doubles, so 1899-12-30 midnight becomes 0.0 and
            // noon a day later becomes 1.5.
            double dVal = dt.ToOADate();
            DopApi._NdrSetDate(
                m_NdrId, dVal);
        }

        /// <summary>
        /// Internal constructor for internal purposes.
        /// </summary>
        /// <param name="obj">the Obj object that will be the parent</param>
        /// <param name="name">the Ndr's name</param>
        internal Ndr(Obj obj, string name)
        {
            m_obj             = obj;
            // The id stays zero until the first lock, when GetId looks it up by name in the
            // parent.
            m_NdrId           = new System.IntPtr(0);
            m_name            = name;
            m_LockCount       = 0;
            m_LockSignature   = 0;
            m_LockSignatureId = -1;
            m_LockMode        = 0;
        }

        /// <summary>
        /// Internal constructor for internal purposes.
        /// </summary>
        /// <param name="ndrid">ID of the ndr</param>
        /// <param name="name">the Ndr's name</param>
        internal Ndr(IntPtr ndrid, string name)
        {
            m_obj             = null;
            m_NdrId           = ndrid;
            m_name            = name;
            m_LockCount       = 0;
            m_LockSignature   = 0;
            m_LockSignatureId = -1;
            m_LockMode        = 0;
        }

        /// <summary>
        /// Destructor of Ndr class
        /// </summary>
        ~Ndr()
        {
            // Only an unattached entry is destroyed here; an appended one belongs to its parent,
            // and destroying it would leave the parent holding a dead id.
            if ((m_obj == null) && m_NdrId != (System.IntPtr)0)
            {
                DopApi._NdrDestroy(
                    m_NdrId);
                m_NdrId = (System.IntPtr)0;
            }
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
            INTERNAL            = 301,
            /// <summary>
            /// Already appended to an Obj
            /// </summary>
            ALREADY_APPENDED	= 302,
            /// <summary>
            /// can't append to Obj
            /// </summary>
            APPEND		        = 303,
            /// <summary>
            /// copying of this Ndr failed
            /// </summary>
            COPY		        = 304,
            /// <summary>
            /// failed to delete Ndr from Obj
            /// </summary>
            DELETE		        = 305,
            /// <summary>
            /// READ and WRITE lock mixed
            /// </summary>
            LOCKING             = 306,
            /// <summary>
            /// extraction of a Ndr of non-basic type is not possible
            /// </summary>
            EXTRACT             = 307,
            /// <summary>
            /// error writing/reading Ndr to Ndr file
            /// </summary>
            VALUE               = 308,
            /// <summary>
            /// referenced Ndr does not exist
            /// </summary>
            NOTEXIST            = 309,
            /// <summary>
            /// error creating Ndr
            /// </summary>
            CREATE              = 310
        }

        /// <summary>
        /// Definition of Ndr types.
        /// </summary>
        public enum NdrType
        {   /*
            * ndr types / object classes
            */
            NONE		=	0,
            STRING		=	1537,
            DOUBLE		=	1538,
            TABLE		=	1539,
            DATE		=	1540
        }

        ///<summary>
        ///Returns the parent object.
        ///</summary>
        /// <returns>An <see cref="Obj"/> object.</returns>
        public Obj GetParent()
        {
            return m_obj;
        }

        /// <summary>
        /// Returns a string representation of the Ndr object.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
            if (m_obj != null)
                ret = ret + m_obj.ToString() + ".";

            ret = ret + "ndr(\"" + m_name + "\")";
            return ret;
        }

        /// <summary>
        /// Returns the cached id unless a new parent lock has started since it was fetched, then
        /// looks the name up again; throws if called outside a lock.
        /// </summary>
        internal IntPtr GetId()
        {
            IntPtr ndrId = m_NdrId;

            if (m_LockCount > 0)
            {                
                // if we lost the reference to the associated DOP NDR-ID we are forced to ask
                // the associated Obj object for our ID => SLOW
                if (m_obj != null && m_LockSignature != m_LockSignatureId)
                {
                    ndrId = m_obj.GetNdrId(m_name);
                }

                m_NdrId = ndrId;
                // Marks the id as valid for this lock sequence so later calls in the same lock
                // skip the lookup.
                m_LockSignatureId = m_LockSignature;
            }
            else
            {
                // there was no preceding lock function call
                DopFacadeException de = new DopFacadeException(
                    "Call to GetId(): previous lock missing", (int)Ndr.Exceptions.INTERNAL);
                de.Source = "Ndr";
                throw de;
            }

            return ndrId;
        }

        /// <summary>
        /// Returns true if this Ndr exists, false otherwise.
        /// </summary>
        public bool Exists
        {
            get
            {
                bool ret = false;
                _lock(DopApi.RegLockMode.READ);
                // The type code doubles as an existence test: RC_OK as a code means no entry, and
                // a table code counts as not existing for a plain value.
                switch (DopApi._NdrGetCode(m_NdrId))
                {
                        case DopApi.RC_OK:
                        case (short)NdrType.TABLE:          ret = false; break;
                        default:                            ret = true; break;
                }
                _unlock();
                return ret;
            }
        }

        /// <summary>
        /// Returns or sets the value of the Ndr. Supported types are string, double
        /// or DateTime. Setting the value automatically triggers an BSP data notification.
        /// </summary>
        public object Value
        {
            get
            {
                object ret;
                _lock(DopApi.RegLockMode.READ);
                double d = 0;
                short ndrType = DopApi._NdrGetCode(m_NdrId);
                switch (ndrType)
                {
                    case (short)NdrType.DOUBLE:
                        {
                            DopApi._NdrGetDouble(m_NdrId, ref d);
                            ret = d;
                            break;
                        }
                    case (short)NdrType.STRING:
                        {
                            string s = "";
                            DopApi._NdrGetString(m_NdrId, ref s);
                            ret = s;
                            break;
                        }
                    case (short)NdrType.DATE:
                        {
                            DopApi._NdrGetDate(m_NdrId, ref d);
                            DateTime dt = DateTime.FromOADate(d);
                            ret = dt;
                            break;
                        }
                    // A code equal to RC_OK means the name has no entry in the store.
                    case DopApi.RC_OK:
                        {
                            // Each throwing branch unlocks first so the nested lock count stays
                            // balanced for the caller.
                            _unlock();
                            string ExceptionMessage = string.Format(
                                "error getting value of {0} => does not exist",
                                ToString());

                            DopFacadeException de =
                                new DopFacadeException(
                                ExceptionMessage,
                                (int)(Ndr.Exceptions.NOTEXIST));
                            de.Source = "Ndr";
                            throw de;
                        }
                    default:
                        {
                            _unlock();
                            string ExceptionMessage = string.Format(
                                "error getting value of {0} (unhandled data type)",
                                ToString());

                            DopFacadeException de =
                                new DopFacadeException(
                                ExceptionMessage,
                                (int)(Ndr.Exceptions.VALUE));
                            de.Source = "Ndr";
                            throw de;
                        }
                }

                _unlock();
                return ret;
            }

            set
            {
                _lock(DopApi.RegLockMode.WRITE);
                // The stored type decides the conversion, so the entry never changes type; reading
                // Value here takes a nested READ lock inside the WRITE lock, which _lock allows.
                Type t;
                try
                {
                    t = Value.GetType();
                }
                catch
                {
                    _unlock();
                    throw;
                }

                if (t == typeof(double))
                {
                    Double val;

                    // Exact type checks, not conversions: a double entry takes double, float, int
                    // or short, and anything else, such as long or decimal, is rejected.
                    if (value.GetType() == typeof(double))
                    {
                        val = (double)value;
                    }
                    else if (value.GetType() == typeof(float))
                    {
                        val = (float)value;
                    }
                    else if (value.GetType() == typeof(int))
                    {
                        val = (int)value;
                    }
                    else if (value.GetType() == typeof(short))
                    {
                        val = (short)value;
                    }
                    else
                    {
                        _unlock();
                        string ExceptionMessage = string.Format(
                            "error setting value of {0} (wrong data type '{1}')",
                            ToString(),
                            value.GetType().ToString());

                        DopFacadeException de =
                            new DopFacadeException(
                            ExceptionMessage,
                            (int)(Ndr.Exceptions.VALUE));
                        de.Source = "Ndr";
                        throw de;
                    }

                    DopApi._NdrSetDouble(m_NdrId, val);
                }
                else if (t == typeof(string))
                {
                    // A string entry only accepts a string; any other type fails this cast with an
                    // InvalidCastException after the lock is released.
                    String val;
                    try
                    {
                        val = (String)value;
                    }
                    catch
                    {
                        _unlock();
                        throw;
                    }

                    DopApi._NdrSetString(m_NdrId, val);
                }
                else if (t == typeof(DateTime))
                {
                    DateTime dt;
                    try
                    {
                        dt = (DateTime)value;
                    }
                    catch
                    {
                        _unlock();
                        throw;
                    }
                    double val = dt.ToOADate();

                    DopApi._NdrSetDate(m_NdrId, val);
                }
                else
                {
                    _unlock();
                    string ExceptionMessage = string.Format(
                        "error setting value of {0} (wrong data type)",
                        ToString());

                    DopFacadeException de =
                        new DopFacadeException(
                        ExceptionMessage,
                        (int)(Ndr.Exceptions.VALUE));
                    de.Source = "Ndr";
                    throw de;
                }

                // The lock is released before notifying, so subscribers that read the value back
                // do not find it still held.
                _unlock();

                BspNotify(
                    BspTypes.NotificationType.BSP_NOTIFY_DOP_VALUE_CHANGE);
            }
        }

        /// <summary>
        /// Returns the name of the Ndr within the parent Obj.
        /// </summary>
        public string Name
        {
            get 
            {
                return m_name;
            }
        }

        /// <summary>
        /// Returns the type of the Ndr. Supported types are <see cref="Ndr.NdrType"/> string, 
        /// double, Table or DateTime.
        /// </summary>
        public NdrType Type
        {
            get 
            {
                _lock(DopApi.RegLockMode.READ);
                NdrType ret = (NdrType)DopApi._NdrGetCode(m_NdrId);
                _unlock();
                return ret;
            }
        }

        /// <summary>
        /// Returns an BSP data notification subject for the Ndr.
        /// </summary>
        public String BspSubject
        {
            get
            {
                return BspSubjectString();
            }
        }
        #endregion
        #region Method members

        /// <summary>
        /// Copies the Ndr: returns a copy to be appended to another object.
        /// </summary>
        public Ndr Copy()
        {
            return _copy("");
        }

        /// <summary>
        /// Copies the Ndr: returns a copy to be appended to another object.
        /// </summary>
        public Ndr Copy(string NewNdrName)
        {
            return _copy(NewNdrName);
        }

        // <remarks>
        // If the new name is not defined, the copy will have the same name as the original.
        // </remarks>
        private Ndr _copy(string NewNdrName)
        {
            Ndr retNdr = null;
            string newname;
            if (NewNdrName.Length > 0)
            {
                newname = NewNdrName;
            }
            else
            {
                newname = m_name;
            }

            // Only the three basic types are copied; for a table or missing entry the result is
            // null.
            NdrType nt = this.Type;
            switch (nt)
            {
                case NdrType.DATE:
                    // The copy is a new unattached entry, so the caller must append it before it
                    // is owned by any object.
                    retNdr = new Ndr(newname, (DateTime)(this.Value));
                    break;
                case NdrType.DOUBLE:
                    retNdr = new Ndr(newname, (double)(this.Value));
                    break;
                case NdrType.STRING:
                    retNdr = new Ndr(newname, (string)(this.Value));
                    break;
            }

            return retNdr;
        }
        #endregion

        #region Internal method members

        internal string BspSubjectString()
        {
            // A detached entry's subject is just ".name"; the parent adds its own index prefix.
            string subject = "." + m_name;
            if (m_obj != null)
            {
                subject = m_obj.BspSubjectString(subject);
            }
            return subject;
        }

        // <summary>
        // <param name="notifyType"       >the notification type</param>
        // </summary>
        internal void BspNotify(
            BspTypes.NotificationType notifyType)
        {
            // Detached entries send no notification, since they have no subject path.
            if (m_obj != null)
            {
                m_obj.BspNotify(notifyType, "." + m_name, null);
            }
        }

        // ask parent object to lock first unless we have the lock already
        internal long _lock(DopApi.RegLockMode LockMode)
        {
            long lockSignature = m_LockSignature;
            // Post-increment: only the first call in a nested sequence takes the parent lock and
            // records the mode.
            if (m_LockCount++ == 0)
            {
                // the first lock
                m_LockMode = LockMode;

                if (m_obj != null)
                {
                    // ask the parent object to lock itself unless we have the lock
                    // already. We get the objects lock signature.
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

                    // our current ndrId may be outdated so we ask our parent for an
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
                        "Ndr locking: can not lock for WRITE during lock for READ in {0}",
                        ToString());

                    DopFacadeException de =
                        new DopFacadeException(
                        ExceptionMessage,
                        (int)(Ndr.Exceptions.LOCKING));
                    de.Source = "Ndr";
                    throw de;
                }
            }
            return lockSignature;
        }

        internal void _unlock()
        {
            // Extra unlocks when the count is already zero are ignored rather than going negative.
            if (m_LockCount > 0)
            {
                if (--m_LockCount == 0)
                {
                    if (m_obj != null)
                    {
                        m_obj._unlock();
                    }
                    m_LockMode = 0;
                }
            }
        }

        #endregion
    }
}
