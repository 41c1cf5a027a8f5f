/*
 * Local implementation of the compliance interfaces, backed by the file system, that hands out
 * data storage, file services, dialogs and the current principal. The constructor builds the
 * storage, permission, batch, unknowns, report and library components eagerly and starts with a
 * Windows principal. The qual-analysis service and the services returned by GetService are created
 * on first request and then cached. Logon and both Connect overloads act on or replace
 * m_principal, and UserName, IsInRole and GetToken read from it. ComplianceLocal reports itself
 * inactive under the name "None". ComplianceLocalActive also loads command permissions at
 * construction and reports itself active as "Local".
 */
using System;
using System.Globalization;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Security;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
    ///<summary>
    /// Implement ICompliance. 
    ///</summary>
    public class ComplianceLocal : ICompliance, IDisposable, IPrincipal, IComplianceUI
    {
        private const string CatError = "[ERROR] DataStorageLocal.Compliance";
        private const string CatWarning = "[WARNING] DataStorageLocal.Compliance";
        private const string CatVerbose = "[VERBOSE] DataStorageLocal.Compliance";

        DataStorage m_dataStorage;
        CommandPermission m_commandPermission;
        BatchFileService m_batchFileService;
        UnknownsFileService m_unknownsFileService;
        ReportFileService m_reportFileService;
        LibraryFileService m_libraryFileService;
        LogonService m_logonService;
        AuditTrailSettings m_auditTrailSettings;
        QualAnalysisFileService m_qualAnalysisFileService;
        AuditTrail m_auditTrail;

        /// <summary>
        /// Created lazily by GetService; Dispose releases it through an IDisposable cast, so the
        /// object held here has to implement IDisposable.
        /// </summary>
        ILicenseProvider m_licenseProvider;
        /// <summary>
        /// Current user identity, starting as a CommandWindowsPrincipal. The Connect overloads
        /// dispose it and assign a new principal in its place.
        /// </summary>
        CommandPrincipalBase m_principal;

        public ComplianceLocal()
        {
            // The storage, permission, batch and library components receive this instance so they
            // can query it back; for example, DataStorage reads IsActive for its checksum flag.
            m_dataStorage = new DataStorage(this);
            m_commandPermission = new CommandPermission(this);
            m_batchFileService = new BatchFileService(this);
            m_unknownsFileService = new UnknownsFileService();
            m_libraryFileService = new LibraryFileService(this);
            m_reportFileService = new ReportFileService();

            m_principal = new CommandWindowsPrincipal();
        }

        ~ComplianceLocal()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each owned component is disposed once and its field set to null, so a second Dispose
        /// call finds nothing left to release. The finalizer path passes false and releases
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose managed resources

                if (m_dataStorage != null)
                {
                    m_dataStorage.Dispose();
                    m_dataStorage = null;
                }

                if (m_licenseProvider != null)
                {
                    ((IDisposable)m_licenseProvider).Dispose();
                    m_licenseProvider = null;
                }

                if (m_batchFileService != null)
                {
                    m_batchFileService.Dispose();
                    m_batchFileService = null;
                }

                if (m_unknownsFileService != null)
                {
                    m_unknownsFileService.Dispose();
                    m_unknownsFileService = null;
                }

                if (m_reportFileService != null)
                {
                    m_reportFileService.Dispose();
                    m_reportFileService = null;
                }

                if (m_libraryFileService != null)
                {
                    m_libraryFileService.Dispose();
                    m_libraryFileService = null;
                }

                if (m_qualAnalysisFileService != null)
                {
                    m_qualAnalysisFileService.Dispose();
                    m_qualAnalysisFileService = null;
                }

                if (m_commandPermission != null)
                {
                    m_commandPermission.Dispose();
                    m_commandPermission = null;
                }

                if (m_principal != null)
                {
                    m_principal.Dispose();
                    m_principal = null;
                }

                if (m_auditTrail != null)
                {
                    m_auditTrail.Dispose();
                    m_auditTrail = null;
                }
            }
        }

        internal CommandPermission _CommandPermission
        {
            get { return m_commandPermission; }
        }

        internal BatchFileService _BatchFileService
        {
            get { return m_batchFileService; }
        }

        /// <summary>
        /// Does nothing in the inactive variant; ComplianceLocalActive overrides it to raise a
        /// permission-loading error.
        /// </summary>
        public virtual void InitQuantCommandPermission()
        {
        }

        #region Internal functions

        internal CommandPrincipalBase Principal
        {
            get { return m_principal; }
        }

        #endregion

        #region ICompliance members

        public ICompliance Compliance
        {
            get { return this; }
        }

        public IDataStorage DataStorage
        {
            get { return m_dataStorage; }
        }

        public IBatchFileService BatchFileService
        {
            get { return m_batchFileService; }
        }

        public IUnknownsFileService UnknownsFileService
        {
            get
            {
                return m_unknownsFileService;
            }
        }

        public IReportFileService ReportFileService
        {
            get
            {
                return m_reportFileService;
            }
        }

        public ILibraryFileService LibraryFileService
        {
            get
            {
               return m_libraryFileService;
            }
        }

        public IQualAnalysisFileService QualAnalysisFileService
        {
            get
            {
                // Created on first access and reused afterwards; Dispose releases it only if it
                // was ever created.
                if (m_qualAnalysisFileService == null)
                    m_qualAnalysisFileService = new QualAnalysisFileService(this);

                return m_qualAnalysisFileService;
            }
        }

        ///<summary>
        ///Gets the info of command group and permission assignment.
        ///</summary>
        public ICommandPermission CommandPermission
        {
            get { return m_commandPermission; }
        }

        ///<summary>
        /// Gets compliance IO components name. 
        ///</summary>
        ///<remarks>
        /// Possible values are:
        /// None
        /// Local
        ///</remarks>
        public virtual String Name
        {
            get { return "None"; }
        }

        public virtual String DisplayName
        {
            get { return null; }
        }

        public String Version
        {
            // Version of the assembly that contains this code, rendered as dotted numbers such as
            // 1.2.3.4.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public virtual Boolean IsConnected
        {
            get { return true; }
        }

        public virtual Boolean IsActive
        {
            get { return false; }
        }

        public String UserName
        {
            get { return m_principal.User; }
        }

        public String UserFullName
        {
            // Same value as UserName, because this implementation keeps no separate full name.
            get { return m_principal.User; }
        }

        public String ClientHostName
        {
            get { return Environment.MachineName; }
        }

        public String LogonInfo
        {
            get
            {
                // Returns null when no principal is set; otherwise it inserts UserName into the
                // LogonInfo resource format using the current culture.
                if (m_principal == null)
                    return null;
                return String.Format(CultureInfo.CurrentCulture, Properties.Resources.LogonInfo, UserName);
            }
        }

        public String ApplicationName { get; set; }

        public String Server
        {
            get { return null; }
        }

        public CultureInfo ServerCulture
        {
            get { return CultureInfo.CurrentCulture; }
        }

        public Boolean LogonRequired
        {
            get
            {
                // Read from the permission map on every access, so it reflects the last
                // configuration loaded by the permission component.
                return m_commandPermission.PermissionMap.LogonRequired;
            }
        }

        /// <summary>
        /// Logon to ECM without username and password dialog.
        /// Parameter "xml" include the username and password.
        /// This function will throw exception if logon failed.
        /// </summary>
        public void LogonXml(String xml)
        {
            // Reads the direct children DomainName, UserName and Password of the root element, and
            // a missing element gives null. For example,
            // <Logon><UserName>user1</UserName><Password>x</Password></Logon> logs on user1 with a
            // null domain.
            using (StringReader reader = new StringReader(xml))
            {
                XPathDocument doc = new XPathDocument(reader);

                XPathNavigator nav = doc.CreateNavigator().SelectSingleNode("/*/DomainName");
                string domain = (nav == null) ? null : nav.Value;

                nav = doc.CreateNavigator().SelectSingleNode("/*/UserName");
                string user = (nav == null) ? null : nav.Value;

                nav = doc.CreateNavigator().SelectSingleNode("/*/Password");
                string pwd = (nav == null) ? null : nav.Value;

                // The plain-text password is converted to a SecureString and passed to the shared
                // Logon path, so a Win32 failure surfaces as ComplianceException.
                Logon(user, domain, Quantitative.Compliance.ComplianceUtils.ToSecureString(pwd));
            }
        }

        public void ValidateUser(String username, SecureString password)
        {
            this.Principal.Validate(username, password);
        }

        public IComplianceCommand CurrentCommand { get; private set; }

        /// <summary>
        /// Logon the data storage with specified user and password.
        /// This function will throw exception if logon fail.
        /// </summary>
        public void Logon(String user, String domain, SecureString password)
        {
            Trace.WriteLineIf(TraceLevels.TraceVerbose, "Logon", CatVerbose);
            // Only a Win32Exception is wrapped, into a ComplianceException that keeps the original
            // as its inner exception. Other exceptions from the principal propagate unchanged.
            try
            {
                m_principal.Logon(user, domain, password);
            }
            catch (Win32Exception ex)
            {
                throw new ComplianceException(ex.Message, ex);
            }
        }

        public void Connect(ICompliance compliance)
        {
            Trace.WriteLineIf(TraceLevels.TraceVerbose, "Connect", CatVerbose);

            // Only a ComplianceLocal or a subclass can share its principal; any other ICompliance,
            // or null, throws InvalidOperationException.
            ComplianceLocal local = compliance as ComplianceLocal;
            if (local == null)
            {
                throw new InvalidOperationException();
            }
            // The copy is taken before the current principal is disposed, so connecting an
            // instance to itself still copies a live principal.
            CommandPrincipalBase newPrincipal = local.Principal.Copy();
            if (m_principal != null)
            {
                m_principal.Dispose();
            }
            m_principal = newPrincipal;
        }

        public void CommandStart(IComplianceCommand command)
        {
            CurrentCommand = command;
        }

        public void CommandEnd(IComplianceCommand command)
        {
            // The current command is cleared whatever command is passed in, and then the
            // permission component is told that the command ended.
            CurrentCommand = null;
            m_commandPermission.CommandEnd();
        }

        public T GetUI<T>() where T : class
        {
            // Returns this instance when it implements T, such as IComplianceUI, and null
            // otherwise.
            return this as T;
        }

        ///<summary>
        /// Returns an instance by specified type T.
        ///</summary>
        public T GetService<T>() where T : class
        {
            // Each listed service type is created on first request and cached in its field, so
            // repeated calls return the same object. Types not listed fall through to this
            // instance cast to T, or null.
            if (typeof(T) == typeof(ILogonService))
            {
                if (m_logonService == null)
                {
                    m_logonService = new LogonService(this);
                }
                return m_logonService as T;
            }

            if (typeof(T) == typeof(IAuditTrailSettings))
            {
                if (m_auditTrailSettings == null)
                {
                    m_auditTrailSettings = new AuditTrailSettings(this);
                }
                return m_auditTrailSettings as T;
            }

            if (typeof(T) == typeof(IAuditTrail))
            {
                if (m_auditTrail == null)
                {
                    m_auditTrail = new AuditTrail(this);
                }
                return m_auditTrail as T;
            }

            if (typeof(T) == typeof(ILicenseProvider))
            {
                if (m_licenseProvider == null)
                {
                    m_licenseProvider = new LicenseProvider();
                }
                return m_licenseProvider as T;
            }

            return this as T;
        }

        public ILogonDialog CreateLogonDialog()
        {
            return new LogonDialog(this);
        }

        public IBatchDialog CreateBatchDialog(FileDialogMode mode)
        {
            return new BatchDialog(this, mode);
        }

        public IImpersonationContext Impersonate()
        {
            // The returned context does nothing on disposal, so code inside its using block keeps
            // running under the current identity.
            return new ImpersonateContext();
        }

        public IMethodDialog CreateMethodDialog(FileDialogMode mode)
        {
            return new MethodDialog(this, mode);
        }

        public IFolderDialog CreateFolderDialog()
        {
            return new FolderDialog();
        }

        ///<summary>
        /// Create a generic file dialog with specified mode.
        ///</summary>
        public IFileDialog CreateFileDialog(FileDialogMode mode)
        {
            return new UI.FileDialog(mode);
        }

        ///<summary>
        /// Create a dialog to open a sample file.
        ///</summary>
        public ISampleFileDialog CreateSampleFileDialog()
        {
            return new SampleFileDialog();
        }

        public ILibraryDialog CreateLibraryDialog(FileDialogMode mode)
        {
            return new LibraryDialog(mode);
        }

        public IUnknownsFileDialog CreateUnknownsFileDialog(FileDialogMode mode)
        {
            return new UnknownsFileDialog(this, mode);
        }

        public IFileAndFolderDialog CreateFileAndFolderDialog(FileDialogMode mode)
        {
            return new FileAndFolderDialog(mode);
        }

        public IComplianceConfigurationEdit CreateComplianceConfigurationEdit()
        {
            return new ComplianceConfigurationEdit(this);
        }

        ///<summary>
        /// Create a ValidateUserReasonDialog.
        ///</summary>
        public IValidateUserReasonDialog CreateValidateUserReasonDialog(AuditTrailTarget target)
        {
            return new ValidateUserReasonDialog(this, target);
        }

        public T CreateDialog<T>() where T : class
        {
            throw new NotImplementedException();
        }

        public void CheckConnection()
        {
        }

        public String GetToken()
        {
            return m_principal.User + ":" + Guid.NewGuid().ToString();
        }

        public void Connect(String token)
        {
            Trace.WriteLineIf(TraceLevels.TraceVerbose, "Connect", CatVerbose);

            if (!String.IsNullOrEmpty(token))
            {
                string[] parts = token.Split(new char[] { ':' });
                // Exactly two colon-separated parts are required, so a user name that contains ':'
                // yields three parts and is rejected. The GUID part is not checked.
                if (parts.Length == 2)
                {
                    CommandPrincipalBase newPrincipal = null;
                    if (String.Compare(System.Security.Principal.WindowsIdentity.GetCurrent().Name, parts[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        newPrincipal = new CommandWindowsPrincipal();
                    }
                    else
                    {
                        newPrincipal = new CommandPrincipalSlave(parts[0]);
                    }
                    // The previous principal is disposed only after the token is accepted; a
                    // rejected token leaves m_principal unchanged.
                    if (m_principal != null)
                    {
                        m_principal.Dispose();
                    }
                    m_principal = newPrincipal;
                    return;
                }
            }
            // Reached for null, empty or malformed tokens.
            throw new ComplianceException(Properties.Resources.Exp_InvalidToken);
        }

        public Boolean IsInRole(String role)
        {
            return this.Principal.IsInRole(role);
        }

        public IUserSession UserSession
        {
            get
            {
                // A new session object is built on each access, and it holds only the user name.
                return new UserSession()
                {
                    UserName = m_principal.User,
                    FullName = null,
                    Domain = null
                };
            }
        }

        public IServerInfo ServerInfo
        {
            get { return null; }
        }

        #endregion
    }

    /// <summary>
    /// Active local variant: it loads command permissions when constructed, reports itself active
    /// under the name "Local", and counts as connected while a principal is set.
    /// </summary>
    public class ComplianceLocalActive : ComplianceLocal
    {
        private const string CatError = "[ERROR] ComplianceLocalActive";

        public ComplianceLocalActive()
        {
            try
            {
                // Errors of these two types are only traced here, so construction still succeeds.
                // InitQuantCommandPermission raises any InitializeError that the permission
                // component reports.
                this._CommandPermission.Initialize();
            }
            catch (ComplianceException ex)
            {
                Trace.WriteLineIf(TraceLevels.TraceError, ex, CatError);
            }
            catch (SecurityException ex)
            {
                Trace.WriteLineIf(TraceLevels.TraceError, ex, CatError);
            }
        }

        public override void InitQuantCommandPermission()
        {
            // Rethrows the reported error as a ComplianceException with the same message and the
            // error as its inner exception. With no error reported, the call does nothing.
            if (_CommandPermission.InitializeError != null)
            {
                throw new ComplianceException(_CommandPermission.InitializeError.Message,
                    _CommandPermission.InitializeError);
            }
        }

        public override String Name
        {
            get { return "Local"; }
        }

        public override Boolean IsActive
        {
            get { return true; }
        }

        public override Boolean IsConnected
        {
            get
            {
                // False only after Dispose has cleared the principal, since the constructor and
                // both Connect overloads always assign one.
                return (this.Principal != null);
            }
        }
    }
}
