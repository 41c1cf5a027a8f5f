using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security;
using Agilent.CyvaVik.Framework.Diagnostics;
using Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
    /// <summary>
    /// Provides centralized global access to services (i.e. authenticated users, logging, licensing, application settings, project storage, security permissions, etc.).
    /// </summary>
    [SuppressMessage("Microsoft.Naming",
        "CA1724:TypeNamesShouldNotMatchNamespaces",
        Justification = "Too ubiquituous to change")]
    [SecurityCritical]
    public sealed class Services : IServices, IDisposable
    {
        private const string ServicesFileName = "services.config";

        private readonly Application application;
        private readonly ProjectsGroup projectsGroups;
        private readonly Authentication authentication = new Authentication();
        private readonly Licensing licensing = new Licensing();
        private readonly EventLog log = new EventLog();
        private readonly Permissions permissions = new Permissions();

        private User user;
        private IStorageProvider storageProvider;

        /// <summary>
        /// Constructor: initializes the services
        /// </summary>
        public Services()
        {
            // Opening the per-user roaming-and-local configuration only serves to locate the
            // per-user settings folder; services.config is kept in that same folder.
            System.Configuration.Configuration myConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

            var configFilePath = Path.Combine(Path.GetDirectoryName(myConfiguration.FilePath), ServicesFileName);
            // The file is created only when missing, so an existing services.config and the values
            // saved in it are never overwritten here.
            if (!File.Exists(configFilePath))
            {
                // Saving first means the mapped open below always reads a file that exists on
                // disk.
                myConfiguration.SaveAs(configFilePath);
            }

            // Application and ProjectsGroup get this same Configuration instance, so both read
            // from and save to the one services.config file.
            System.Configuration.Configuration test = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap {ExeConfigFilename = configFilePath}, ConfigurationUserLevel.None);
            this.application = new Application(test);
            this.projectsGroups = new ProjectsGroup(test);
            // Storage is always the local file system; no other assignment of this field appears
            // in this class.
            this.storageProvider = new LocalFsStorageProvider();

            var topologyProperties = new TopologyEventProperties();
            // Usage context is reported to analytics every time a Services instance is
            // constructed.
            Analytics.TrackTopologyContext(topologyProperties);
        }

        #region IApplication

        /// <summary>
        /// Gets the application
        /// </summary>
        public IApplication Application
        {
            get { return this.application; }
        }

        /// <summary>
        /// Gets the assigned roles; always empty.
        /// </summary>
        /// <value>The assigned roles.</value>
        public ICollection<string> AssignedRoles
        {
            // A new empty array is returned on each read; because it is an array, Add or Remove on
            // the returned collection throws NotSupportedException.
            get { return new string[0]; }
        }

        #endregion

        #region IAuthentication

        /// <summary>
        /// Gets authentication service
        /// </summary>
        public IAuthentication Authentication
        {
            get { return this.authentication; }
        }

        #endregion

        #region IProjectsGroup Members

        /// <summary>
        /// Gets the currently selected project
        /// </summary>
        public IProject CurrentProject
        {
            // First() throws InvalidOperationException when the root group holds no projects.
            get { return RootProjectsGroup.Projects.First(); }
        }

        /// <summary>
        /// Gets the current user
        /// </summary>
        public IUser CurrentUser
        {
            // The user is created on first access, and the same instance is returned afterwards.
            get { return this.user ?? (this.user = new User()); }
        }

        /// <summary>
        /// Gets the storage provider
        /// </summary>
        public IStorageProvider StorageProvider
        {
            get { return this.storageProvider; }
        }

        #endregion

        #region IServices Members

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnected
        {
            // This reflects the authentication flag, which CloseConnection clears.
            get { return this.Authentication.IsAuthenticated; }
        }

        /// <summary>
        /// Returns user auto-lock time in minutes.
        /// </summary>
        /// <value>The autolock.</value>
        public int UserAutoLockTimeMinutes
        {
            // Fixed at 10 minutes; it is not read from configuration.
            get { return 10; }
        }

        /// <summary>
        /// Gets the licensing service
        /// </summary>
        public ILicensing Licensing
        {
            get { return this.licensing; }
        }

        /// <summary>
        /// Gets the log
        /// </summary>
        public ILog Log
        {
            get { return this.log; }
        }

        /// <summary>
        /// Gets the permissions service
        /// </summary>
        public IPermissions Permissions
        {
            get { return this.permissions; }
        }

        /// <summary>
        /// Gets the projects group
        /// </summary>
        public IProjectsGroup RootProjectsGroup
        {
            get { return this.projectsGroups; }
        }

        /// <summary>
        /// If true, asks for user settings reset.
        /// </summary>
        /// <value><c>true</c> if [ask for user settings reset]; otherwise, <c>false</c>.</value>
        public bool MustResetUserSettings { get; set; }

        #endregion

        #region IServices

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void CloseConnection()
        {
            this.authentication.IsAuthenticated = false;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the resources held by the services.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // No finalizer is declared here; the call follows the standard dispose pattern.
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Establishes a new connection.
        /// </summary>
        public void EstablishConnection()
        {
            this.Authentication.Authenticate();
        }

        /// <summary>
        /// Establishes a new connection; the given credentials are not used.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="domain">The user's domain.</param>
        /// <param name="password">The user's password.</param>
        /// <param name="id">Audit trail unique user identifier.</param>
        public void EstablishConnection(string userName, string domain, string password, string id)
        {
            this.Authentication.Authenticate();
        }

        /// <summary>
        /// Establishes a new connection; the given parameters are not used.
        /// </summary>
        /// <param name="parameters">The connection parameters.</param>
        public void EstablishConnection(string[] parameters)
        {
            this.Authentication.Authenticate();
        }

        /// <summary>
        /// Returns currently used connection parameters; always null.
        /// </summary>
        public string[] GetConnectionParameters()
        {
            return null;
        }

        /// <summary>
        /// Establishes a new connection; the given parameters are not used.
        /// </summary>
        /// <param name="serverUri"></param>
        /// <param name="userToken"></param>
        /// <param name="projectId"></param>
        public void EstablishConnection(string serverUri, string userToken, int? projectId)
        {
            this.Authentication.Authenticate();
        }

        /// <summary>
        /// Change the current user: authenticates the new user, restores the previously selected project
        /// and raises <see cref="UserChangedEvent"/>.
        /// </summary>
        /// <param name="newUserName">New name of the user.</param>
        /// <param name="newUserPassword">New user's password.</param>
        public void ChangeUser(string newUserName, string newUserPassword)
        {
            // The project is captured before authenticating so that the selection made under the
            // previous user can be passed back afterwards. If CurrentProject throws,
            // authentication is never attempted.
            IProject selectedProject = this.CurrentProject;

            this.Authentication.Authenticate(newUserName, newUserPassword);

            // Runs after authentication so the project is set for the new user.
            this.SetCurrentProject(selectedProject.Id);

            // The event field is null when there are no subscribers, hence the check before
            // raising it.
            if (this.UserChangedEvent != null) this.UserChangedEvent(this, new UserChangedEventArgs(newUserName, newUserPassword));
        }

        /// <summary>
        /// Checks the authentication for a user; always returns the same fixed result.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The user's password.</param>
        public AuthenticationCheckResult CheckAuthentication(string userName, string password)
        {
            return AuthenticationCheckResult.IncorrectUsernameOrPassword;
        }

        /// <summary>
        /// Checks the authentication for a user; always returns the same fixed result.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="domain">The user's domain.</param>
        /// <param name="password">The user's password.</param>
        public AuthenticationCheckResult CheckAuthentication(string userName, string domain, string password)
        {
            return AuthenticationCheckResult.IncorrectUsernameOrPassword;
        }

        /// <summary>
        /// Resets the settings of the application that was built from services.config.
        /// </summary>
        public void ResetUserSettings()
        {
            this.Application.Settings.Reset();
        }

        /// <summary>
        /// Registers a log file; this implementation does nothing.
        /// </summary>
        /// <param name="id">The log id.</param>
        /// <param name="path">Complete path where the log file is located.</param>
        public void RegisterLogFile(string id, string path)
        {
        }

        /// <summary>
        /// Sets the current project; this implementation does nothing.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        public void SetCurrentProject(int projectId)
        {
        }

        /// <summary>
        /// Reauthenticates a user for a permission; this implementation performs no check and returns a fixed result.
        /// </summary>
        /// <param name="userName">The name of the user requesting asserting permissions.</param>
        /// <param name="password">The password of the user.</param>
        /// <param name="permissionToCheck">The permission to check.</param>
        /// <param name="checkAdditionalConditionsFunc">The check additional conditions func.</param>
        public ReauthenticateRequestResult Reauthenticate(string userName, string password, string permissionToCheck, Func<string, bool> checkAdditionalConditionsFunc)
        {
            return ReauthenticateRequestResult.Unknown;
        }

        #region Event

        /// <summary>
        /// Fired when the user changes.
        /// </summary>
        public event EventHandler<UserChangedEventArgs> UserChangedEvent;

        #endregion

        #region Private methods

        /// <summary>
        /// Only the two configuration-backed members are released, and only when called from
        /// Dispose(); with disposing false, nothing is done.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The order follows construction: application first, then the projects group.
                this.application.Dispose();
                this.projectsGroups.Dispose();
            }
        }

        #endregion

    }
}
