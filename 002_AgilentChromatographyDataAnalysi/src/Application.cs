/*
 * Exposes application settings read from a given configuration and forwards each log message to
 * its own event log; disposing the application disposes those settings, which is its only cleanup.
 */
using System;
using System.Configuration;
using Agilent.Chromatography.DataAnalysis.SharedServices;

namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    internal sealed class Application : IApplication
    {
        private readonly ApplicationSettings settings;
        private readonly EventLog eventLog = new EventLog();

        internal Application(Configuration configuration)
        {
            settings = new ApplicationSettings(configuration);
        }

        public IApplicationSettings Settings
        {
            get { return settings; }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        public void LogMessage(EventLevel level, string message, string details, bool failSilent)
        {
            eventLog.LogMessage(level, message, details, failSilent);
        }

        /// <summary>
        /// Only the path from Dispose() reaches this, and the class has no finalizer, so disposing
        /// is always true here.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
                settings.Dispose();
        }
    }
}
