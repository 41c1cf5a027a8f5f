/*
 * Snapshots, via reflection on private SystemEvents fields, the handler entries registered for
 * UserPreferenceChanged when constructed. CollectHandlers later compares the current entries
 * against that snapshot and records any added since. CleanHandlers, also run by Dispose,
 * unsubscribes each recorded entry's delegate. The expected order is: construct, create whatever
 * subscribes, call CollectHandlers, then Dispose.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Collections;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Helper class to prevent PC memory leak when using ReportViewer. 
    /// REFERENCE: https://www.codeproject.com/Tips/1066063/Avoiding-Handle-Leak-with-SystemEvents
    /// </summary>
    public class ReportViewerCleaner: IDisposable
    {
        /// <summary>
        /// Entries present at construction. Membership uses the entries' own equality.
        /// </summary>
        private HashSet<object> m_handlers;
        /// <summary>
        /// Entries found by CollectHandlers that were not in the snapshot. These are the only ones
        /// CleanHandlers removes.
        /// </summary>
        private List<object> m_handlersToRemove;
        private const string EVENTHANDLER_ON_USER_PREFERENCE_CHANGED = "OnUserPreferenceChanged";
        private const string LIST_HANDLERS = "_handlers";
        private const string ON_USER_PREFERENCE_CHANGED_EVENT = "OnUserPreferenceChangedEvent";
        private const string SYSTEM_EVENT_INVOKE_INFO = "SystemEventInvokeInfo";
        private const string TARGET_DELEGATE = "_delegate";

        public ReportViewerCleaner()
        {
            m_handlers = new HashSet<object>();
            m_handlersToRemove = new List<object>();
            // Always remember original events.
            var handlerList = typeof(SystemEvents).GetField(LIST_HANDLERS, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var key = typeof(SystemEvents).GetField(ON_USER_PREFERENCE_CHANGED_EVENT, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var EventInvokeInfoType = typeof(SystemEvents).GetNestedType(SYSTEM_EVENT_INVOKE_INFO, BindingFlags.NonPublic | BindingFlags.Instance);
            // The dictionary maps the event key to a list of wrapper entries, each holding a
            // subscribed delegate.
            var handlers = ((IDictionary)handlerList)[key];
            foreach (var handler in (IList)handlers)
            {
                m_handlers.Add(handler);
            }
        }

        ~ReportViewerCleaner()
        {
            // The finalizer passes false, so no handlers are unsubscribed on that path.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if(disposing)
            {
                CleanHandlers();
                // With the lists nulled, a later CleanHandlers returns early, so a second Dispose
                // unsubscribes nothing more.
                m_handlers = null;
                m_handlersToRemove = null;
            }
        }

        public void CollectHandlers()
        {
            // Collect all handlers added after construction.
            var handlerList = typeof(SystemEvents).GetField(LIST_HANDLERS, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var key = typeof(SystemEvents).GetField(ON_USER_PREFERENCE_CHANGED_EVENT, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var EventInvokeInfoType = typeof(SystemEvents).GetNestedType(SYSTEM_EVENT_INVOKE_INFO, BindingFlags.NonPublic | BindingFlags.Instance);
            var handlers = ((IDictionary)handlerList)[key];
            foreach (var handler in (IList)handlers)
            {
                // Entries already in the snapshot stay subscribed.
                if ( false == m_handlers.Contains(handler))
                {
                    m_handlersToRemove.Add(handler);
                }
            }
        }

        public void CleanHandlers()
        {
            if (m_handlersToRemove == null)
            {
                return;
            }
            foreach (var handler in m_handlersToRemove)
            {
                // The wrapper's private field holds the delegate as originally subscribed, and the
                // -= below needs that delegate to remove it.
                var soureTarget = (Delegate)handler.GetType().GetField(TARGET_DELEGATE, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(handler);
                SystemEvents.UserPreferenceChanged -= (UserPreferenceChangedEventHandler)soureTarget;
            }
        }

    }
}
