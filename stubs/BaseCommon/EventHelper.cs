// Stands in for the data-system base event helper (shared BaseCommon assembly): raises an event on the caller's thread.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class EventHelper
    {
        /// <summary>Calls each handler of the event in turn, on this thread; a null event does nothing.</summary>
        public static void FireEventSynchronously(Delegate eventDelegate, object sender, EventArgs args)
        {
            if (eventDelegate == null)
                return;
            foreach (Delegate handler in eventDelegate.GetInvocationList())
                handler.DynamicInvoke(sender, args);
        }
    }
}
