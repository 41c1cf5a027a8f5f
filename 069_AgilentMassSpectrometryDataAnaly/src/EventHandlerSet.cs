using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A collection (single level) manages event handlers. 
    /// </summary>
    public class EventHandlerSet : IDisposable
    {
        /// <summary>
        /// Logging category names for this class.
        /// </summary>
        private const string CatBase = "AppCommand.Event.EventHandlerSet";       // category name for this class
        private const string CatWarning = "[WARNING] " + CatBase;  // category name to set logging file option

        /// <summary>
        /// Serializes AddHandler, RemoveHandler, GetInvocationList and Dispose against each other.
        /// </summary>
        private object lockObject = new Object();           // lock object for avoiding callbacks simultaneously



        /// <summary>
        /// One combined (multicast) delegate per key. Keys use their own Equals and GetHashCode,
        /// and a null key throws from the dictionary.
        /// </summary>
        private Dictionary<Object, Delegate> m_events;    // delegate holder

        /// <summary>
        /// Creates an empty set of event handlers.
        /// </summary>
        /// <method>public</method>
        public EventHandlerSet()
        {
            m_events = new Dictionary<object, Delegate>();
        }

        /// <summary>
        /// Passes false, so the finalizer releases nothing. The only state held is the managed
        /// dictionary.
        /// </summary>
        ~EventHandlerSet()
        {
            Dispose(false);
        }

        /// <summary>
        /// Free instance resource.
        /// </summary>
        /// <method>public, non-static</method>
        public void Dispose()
        {
            // Suppressing finalization after a full dispose means the finalizer never runs for
            // this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Free resources
        /// </summary>
        /// <param name="disposing"></param>
        /// <method>protected, non-static, virtual</method>
        protected virtual void Dispose(bool disposing)
        {
            // Members other than Dispose must not be called after disposal, because they
            // dereference m_events. A second Dispose skips the clear through the null check.
            if (disposing)
            {
                lock (lockObject)
                {
                    if (m_events != null)
                    {
                        m_events.Clear();
                        m_events = null;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Indexer of event handlers.
        /// </summary>
        /// <param name="key">key of handler</param>
        /// <returns>delegate</returns>
        /// <method>public, non-static, virtual</method>
        public virtual Delegate this[object key]
        {
            // A missing key returns null instead of throwing KeyNotFoundException.
            get
            {
                lock (lockObject)
                {
                    if (!m_events.ContainsKey(key))
                    {
                        return null;
                    }
                    return m_events[key];
                }
            }
            set
            {
                // Replaces every handler under the key with this single delegate.
                m_events[key] = value;
            }
        }

        public bool Empty
        {
            get
            {
                // Counts keys. RemoveHandler drops a key when its last handler goes, so handlers
                // removed that way do not keep the set non-empty.
                return m_events.Count == 0;
            }
        }

        /// <summary>
        /// Returns handlers in call order, or null when the key has none.
        /// </summary>
        public Delegate[] GetInvocationList(object key)
        {
            lock (lockObject)
            {
                Delegate del = m_events.ContainsKey(key) ? m_events[key] : null;
                return del != null ? del.GetInvocationList() : null;
            }
        }

        /// <summary>
        /// Drops every key and its handlers at once.
        /// </summary>
        public void Clear()
        {
            m_events.Clear();
        }

        /// <summary>
        /// Add event handler.
        /// </summary>
        /// <param name="key">key of handler.</param>
        /// <param name="handler">event handler.</param>
        /// <method>public, non-static, virtual</method>
        public virtual void AddHandler(object key, Delegate handler)
        {
            lock (lockObject)
            {
                // Adds a null placeholder so Combine below has an entry to read. Combine(null,
                // handler) returns handler itself.
                if (!m_events.ContainsKey(key))
                {
                    m_events.Add(key, null);
                }
                m_events[key] = Delegate.Combine(m_events[key], handler);
            }
        }

        /// <summary>
        /// Remove event handler.
        /// </summary>
        /// <param name="key">key of handler.</param>
        /// <param name="handler">event handler.</param>
        /// <method>public, non-static, virtual</method>
        public virtual void RemoveHandler(object key, Delegate handler)
        {
            lock (lockObject)
            {
                if (!m_events.ContainsKey(key))
                {
                    return;
                }
                // Removes the last matching occurrence. If the handler is absent, the existing
                // delegate comes back unchanged.
                Delegate del = Delegate.Remove(m_events[key], handler);
                // Remove returns null once the last handler is gone. The key is then dropped so
                // Empty and the indexer see no entry.
                if (del == null && m_events.ContainsKey(key))
                {
                    m_events.Remove(key);
                    return;
                }
                m_events[key] = del;
            }
        }

        /// <summary>
        /// Fire delegates.
        /// </summary>
        /// <param name="key">key of a target delegate.</param>
        /// <param name="args">arguments.</param>
        /// <method>public, non-static, virtual</method>
        public virtual void Fire(object key, params object[] args)
        {
            // Delegates are immutable, so handlers added or removed while this one runs do not
            // change the current call.
            Delegate del = this[key];
            if (del != null)
            {
                // Calls each handler in order. Arguments must match the delegate's parameters in
                // count and type. A throwing handler stops the rest, and its exception arrives
                // wrapped in TargetInvocationException.
                del.DynamicInvoke(args);
            }
        }
    }
}
