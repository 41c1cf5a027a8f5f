using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security;
using Agilent.Chromatography.DataAnalysis.SharedServices;

namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    /// <summary>
    /// The default services usable without StorageServer.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Too ubiquituous to change")]
    [SecurityCritical]
    public sealed class Services : IServices
    {
        private const string ServicesFileName = "services.config";
        private readonly Application application;
        private readonly ProjectsGroup projectsGroups;
        private User user;
        private readonly Authentication authentication = new Authentication();
        private readonly Licensing licensing = new Licensing();
        private readonly EventLog log = new EventLog();
        private readonly Permissions permissions = new Permissions();


        /// <summary>
        /// Initializes a new instance of the <see cref="Services"/> class.
        /// </summary>
        public Services()
        {
            var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

            // services.config sits next to the per-user configuration file.
            var fileName = Path.Combine(Path.GetDirectoryName(configuration.FilePath), ServicesFileName);

            // On first run the per-user configuration is copied to services.config. An existing
            // copy is never overwritten, so its saved settings persist.
            if(!File.Exists(fileName))
                configuration.SaveAs(fileName);

            var mapping = new ExeConfigurationFileMap {ExeConfigFilename = fileName};
            // The file is opened as an exe-level configuration, so settings are read from and
            // saved to services.config rather than the per-user file.
            var userReader = ConfigurationManager.OpenMappedExeConfiguration(mapping, ConfigurationUserLevel.None);

            // Application and projects group share one Configuration instance, so they read and
            // write the same file.
            application = new Application(userReader);
            projectsGroups = new ProjectsGroup(userReader);
        }

        #region IServices Members

        /// <summary>
        /// Gets the application.
        /// </summary>
        public IApplication Application { get { return application; } }

        /// <summary>
        /// Gets the assigned roles.
        /// </summary>
        public ICollection<string> AssignedRoles { get { return new string[0]; } }

        /// <summary>
        /// Gets the authentication.
        /// </summary>
        public IAuthentication Authentication { get { return authentication; } }

        /// <summary>
        /// Gets the current project.
        /// </summary>
        public IProject CurrentProject { get { return RootProjectsGroup.Projects.First(); } }

        /// <summary>
        /// Gets the current user.
        /// </summary>
        public IUser CurrentUser { get { return user ?? (user = new User()); } }

        /// <summary>
        /// Gets a value indicating whether this instance is connected or not.
        /// </summary>
        public bool IsConnected { get { return Authentication.IsAuthenticated; } }

        /// <summary>
        /// Gets the user auto lock time in range 1..60 min.
        /// </summary>
        public int UserAutoLockTimeMinutes { get { return 10; } }

        /// <summary>
        /// Gets the licensing.
        /// </summary>
        public ILicensing Licensing { get { return licensing; } }

        /// <summary>
        /// Gets the log.
        /// </summary>
        public ILog Log { get { return log; } }

        /// <summary>
        /// Gets the permissions.
        /// </summary>
        public IPermissions Permissions { get { return permissions; } }

        /// <summary>
        /// Gets the root projects group.
        /// </summary>
        public IProjectsGroup RootProjectsGroup { get { return projectsGroups; } }

        /// <summary>
        /// Must returns TRUE if user settings must be recreated
        /// </summary>
        public bool MustResetUserSettings { get; set; }

        /// <summary>
        /// Occurs when the user has been changed.
        /// </summary>
        public event EventHandler<UserChangedEventArgs> UserChangedEvent;

        #endregion

        #region IServices Members

        public void CloseConnection()
        {
            // The connection is represented only by the authentication flag; nothing else is
            // released.
            authentication.IsAuthenticated = false;
        }

        #endregion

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

        #region IServices Members

        public void EstablishConnection()
        {
            // All EstablishConnection overloads ignore their arguments and authenticate the same
            // way.
            Authentication.Authenticate();
        }

        public void EstablishConnection(string userName, string domain, string password, string id)
        {
            Authentication.Authenticate();
        }

        public void EstablishConnection(string[] parameters)
        {
            Authentication.Authenticate();
        }

        public void ChangeUser(string newUserName, string newUserPassword)
        {
            // The project is captured before authenticating so the same one is reselected
            // afterwards. SetCurrentProject does nothing here.
            var project = CurrentProject;
            Authentication.Authenticate(newUserName, newUserPassword);
            SetCurrentProject(project.Id);
            // The event fires only after Authenticate returns; an exception from it skips the
            // event.
            if (UserChangedEvent != null)
            {
                UserChangedEvent(this, new UserChangedEventArgs(newUserName, newUserPassword));
            }
        }

        public void ResetUserSettings()
        {
            // Only the application settings are reset; project settings are left untouched.
            Application.Settings.Reset();
        }

        public void RegisterLogFile(string id, string path)
        {}

        public void SetCurrentProject(int projectId)
        {}

        public UnlockUserInterfaceRequestResult TryUnlockUserInterface(string userName, string password)
        {
            // Unlocking is denied for any user name and password.
            return UnlockUserInterfaceRequestResult.Deny;
        }

        #endregion

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The application is disposed before the projects group.
                application.Dispose();
                projectsGroups.Dispose();
            }
        }
    }
}
