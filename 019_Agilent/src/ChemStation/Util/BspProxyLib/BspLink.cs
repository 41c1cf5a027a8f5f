/*
 * Keeps the set of subjects a client watches and raises MySubjectChanged when a broadcast subject
 * overlaps any of them. Subjects are added or removed as Subject objects or description strings,
 * and strings are resolved by buildSubject. The + and - operators do the same and return the
 * modified link. When the link holds a BspProxy, every add and remove is mirrored as a
 * registration with that proxy, and ChangeBroadcasted is the entry point for incoming broadcasts.
 * Dispose detaches all handlers, then unregisters all subjects. As a remoting object, its lease
 * starts at 5 seconds and is extended to at least 3 seconds on each call.
 */
using System;
using System.Collections;
using Agilent.ChemStation.Util.BspProxyLib.BspTypes;

namespace Agilent.ChemStation.Util.BspProxyLib
{
    /// <summary>
    /// Summary description for BspLink.
    /// </summary>
    public class BspLink : MarshalByRefObject, IDisposable
    {
        public delegate void BspLinkHandler(object sender, BspEventArgs e);
        public event BspLinkHandler MySubjectChanged;

        /// <summary>
        /// Holds subjects in insertion order, with no duplicates as judged by Subject.Equals, which
        /// compares string forms.
        /// </summary>
        protected ArrayList m_subjects;
        
        /// <summary>
        /// Null unless set by an internal constructor or MyProxy. While null, subjects are kept
        /// locally only and nothing is registered.
        /// </summary>
        protected BspProxy  m_myProxy;

        public override System.Object InitializeLifetimeService()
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
        
        internal BspProxy MyProxy
        {
            set
            {
                m_myProxy = value;
            }

            get
            {
                return m_myProxy;
            }
        }

        public bool LinkConnected
        {
            get
            {
                // Reports only whether a proxy reference is held, not whether the native side
                // responds.
                if (m_myProxy != null)
                    return true;
                else
                    return false;
            }
        }
        
        public ArrayList Subjects
        {
            get
            {
                return m_subjects;
            }
        }

        /// <summary>
        /// The operators modify the left operand in place and return that same object, so a - s
        /// changes a as well as producing the result.
        /// </summary>
        public static BspLink operator -(BspLink link, Subject subj)
        {
            link.RemoveSubject(subj);
            return link;
        }
        
        public static BspLink operator -(BspLink link, string substr)
        {
            link.RemoveSubject(substr);
            return link;
        }
        public static BspLink operator +(BspLink link, Subject subj)
        {
            link.AddSubject(subj);
            return link;
        }

        public static BspLink operator +(BspLink link, string substr)
        {
            link.AddSubject(substr);
            return link;
        }

        public BspLink()
        {
            m_subjects = new ArrayList();
        }
        
        public BspLink(Subject sub)
        {
            m_subjects = new ArrayList();
            AddSubject(sub);
        }

        public BspLink(Subject sub, BspLinkHandler fun) 
            : this(sub)
        {
            this.MySubjectChanged += fun;
        }
        
        /// <summary>
        /// The string goes through buildSubject, which uses a zero Cp handle. A string that cannot
        /// be resolved leaves the list empty without raising an error.
        /// </summary>
        public BspLink(string substr)
        {
            m_subjects = new ArrayList();
            
            Subject sub = buildSubject(substr);
            if (sub != null)
                AddSubject(sub);
        }

        public BspLink(string substr, BspLinkHandler fun) 
            : this(substr)
        {
            this.MySubjectChanged += fun;
        }
        
        internal BspLink(BspProxy proxy) 
            : this()
        {
            m_myProxy = proxy;
        }
        
        internal BspLink(BspProxy proxy, Subject sub) 
            : this(proxy)
        {
            AddSubject(sub);
        }

        internal BspLink(BspProxy proxy, Subject sub, BspLinkHandler fun) 
            : this(proxy, sub)
        {
            this.MySubjectChanged += fun;
        }
        
        internal BspLink(BspProxy proxy, string substr) 
            : this(proxy)
        {
            // no subject passed, register as registered global one 
            // and add subject
            Subject sub = null;
            // Unlike buildSubject, this resolves the description against the proxy's Cp handle and
            // gives no special treatment to a CP: prefix.
            UnmanagedSubject us = new UnmanagedSubject(substr, proxy.HandleCp);
            BspInterop.BspGetSubjectDescription(ref sub, us);
            // Keeps the unmanaged copy reachable until the lookup returns, because its finalizer
            // frees the native memory.
            GC.KeepAlive(us);
            // If the description lookup left sub null, nothing is added to the list.
            if (sub != null)
                AddSubject(sub);
        }
        
        internal BspLink(BspProxy proxy, string substr, BspLinkHandler fun) 
            : this(proxy, substr)
        {
            this.MySubjectChanged += fun;
        }
        
        public void AddSubject(string substr)
        {
            Subject sub = buildSubject(substr);
            if (sub != null)
                AddSubject(sub);
        }

        public void AddSubject(Subject sub)
        {
            try
            {
                // The duplicate check compares string forms, so a subject that is already present
                // is neither added again nor registered with the proxy a second time.
                if (!SubjectRegistered(sub))
                {
                    m_subjects.Add(sub);
                    // The subject enters the list before the proxy call. If registration throws,
                    // the catch leaves it in the list without a registration.
                    if (m_myProxy != null)
                        m_myProxy.RegisterSubject(sub, this);
                }
            }
            catch {}
        }
        
        public void RemoveAllSubjects()
        {
            try
            {
                if (m_subjects != null)
                {
                    // Each subject is unregistered before the list is cleared. If an
                    // unregistration throws part way through, the catch skips Clear and the list
                    // keeps all its entries.
                    if (m_myProxy != null)
                        foreach(Subject item in m_subjects)
                            m_myProxy.UnregisterSubject(item, this);
    
                    m_subjects.Clear();
                }
            }
            catch {}
        }

        public void RemoveSubject(string substr)
        {
            Subject sub = buildSubject(substr);
            if (sub != null)
                RemoveSubject(sub);
        }
        
        public void RemoveSubject(Subject sub)
        {
            // Unlike AddSubject, this has no catch, so an exception from the proxy reaches the
            // caller after the subject has already left the list.
            if (SubjectRegistered(sub))
            {
                // ArrayList.Remove uses Equals, so a freshly built subject with the same string
                // form removes the stored instance.
                m_subjects.Remove(sub);
                if (m_myProxy != null)
                    m_myProxy.UnregisterSubject(sub, this);
            }
        }
        
        private Subject buildSubject(string substr)
        {
            Subject sub = null;
            try
            {
                // A string starting with CP: becomes a variable subject named by the text after
                // the prefix, with a zero Cp handle. For example, "CP:Var" yields a subject whose
                // ToString is "CP:Var". Any other string, such as one starting with REG:, goes
                // through the native description lookup.
                if (SubjectBase.isStringCpVar(substr))
                {
                    // instance variable, create Cp variable link 
                    sub = new Subject();
                    sub.cpvar(SubjectBase.findCpVarName(substr), (IntPtr)0);
                }
                else
                {
                    // for the 'registered subject' we need to make an extra step
                    UnmanagedSubject us = new UnmanagedSubject(substr, (IntPtr)0);
                    BspInterop.BspGetSubjectDescription(ref sub, us);
                    GC.KeepAlive(us);
                }
            }
            catch {}
            
            // Null when substr is null (StartsWith throws and the catch absorbs it), when the
            // lookup fails, or when the lookup leaves sub unassigned.
            return sub;

        }

        public bool SubjectRegistered(string substr)
        {
            bool bReg = false;
            Subject sub = buildSubject(substr);
            if (sub != null)
                bReg = SubjectRegistered(sub);
            
            return bReg;
        }
        
        public bool SubjectRegistered(Subject sub)
        {
            bool bReg = false;
            try
            {
                // This is a linear scan, and each comparison builds both string forms. Any
                // exception is absorbed and counts as not registered.
                foreach(Subject item in m_subjects)
                {
                    if (item.Equals(sub))
                    {
                        bReg = true;
                        break;
                    }
                }
            }
            catch
            {}

            return bReg;
        }
        
        internal void ChangeBroadcasted(object sender, BspEventArgs e)
        {
            foreach (Subject subj in m_subjects)
            {
                // Only e.m_subject is tested and m_subject2 is ignored. IsAffectedBySubject
                // returns true when a native copy cannot be made or the overlap call throws, so
                // such cases raise the event.
                if (subj.IsAffectedBySubject(e.m_subject))
                {
                    this.OnMySubjectChanged(e);
                    // The event is raised at most once per broadcast, even when several of the
                    // link's subjects overlap.
                    break;
                }
            }
        } 

        protected virtual void OnMySubjectChanged(BspEventArgs e) 
        {
            if (MySubjectChanged != null)
                MySubjectChanged(this, e);
        }

        public void ClearMySubjectChanged()
        {
            if (MySubjectChanged == null)
                return;
            
            // Each entry of the invocation list is removed in turn, leaving the event with no
            // handlers.
            Delegate[] delegatesToRemove = MySubjectChanged.GetInvocationList();
            foreach (Delegate deleg in delegatesToRemove)
                MySubjectChanged -= (BspLinkHandler)deleg;
        }

        // to get rid of unmanaged line
        public void Dispose()
        {
            this.ClearMySubjectChanged();
            try
            {
                // Handlers are cleared first, so nothing is notified while the subjects are being
                // unregistered.
                RemoveAllSubjects();
            }
            catch(BspServerException)    // exception that might actually propagate
            {}
        }
    }
}
