using System;
using System.Configuration;
using Agilent.Chromatography.DataAnalysis.SharedServices;

namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    /// <summary>
    /// The default project.
    /// </summary>
    public sealed class Project : IProject
    {
        /// <summary>
        /// This project's settings are released by Dispose; the class has no finalizer.
        /// </summary>
        private readonly ProjectSettings settings;

        /// <summary>
        /// Initializes a new instance of the <see cref="Project"/> class.
        /// </summary>
        public Project()
            : this(null)
        {
        }

        private readonly EventLog eventLog = new EventLog();

        /// <summary>
        /// Initializes a new instance of the <see cref="Project"/> class for internal use.
        /// </summary>
        /// <param name="configuration">The configuration, or null for the per-user configuration.</param>
        internal Project(Configuration configuration)
        {
            // A null configuration falls back to the per-user roaming and local configuration
            // file.
            settings = new ProjectSettings(configuration ?? ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal));
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description { get { return "Default project"; } }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        public int Id { get { return 0; } }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get { return "Default"; } }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public IProjectSettings Settings { get { return settings; } }

        #region IDisposable Members

        /// <summary>
        /// Destroys the object.
        /// </summary>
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
        /// Processing messages go to the same event log as ordinary messages, with no separate
        /// channel.
        /// </summary>
        public void LogProcessingMessage(EventLevel level, string message, string details, bool failSilent)
        {
            LogMessage(level, message, details, failSilent);
        }

        /// <summary>
        /// Dispose(bool) is private and only called with true, so explicit disposal is the only
        /// path that disposes the settings.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
                settings.Dispose();
        }
    }
}
