namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    #region Imports
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.DirectoryServices.AccountManagement;
    using System.Security;
    using Agilent.Chromatography.DataAnalysis.SharedServices;
    #endregion

    /// <summary>
    /// Represents the user of the system.
    /// </summary>
    [SecurityCritical]
    public class User : IUser
    {
        #region Fields (7) 

        /// <summary>
        /// Captured at construction and used as the name whenever no principal could be obtained.
        /// </summary>
        private readonly string environmentUserName = Environment.UserName;
        private readonly Exception identityException;
        private readonly Exception principalException;
        private System.Security.Principal.WindowsIdentity identity;
        private string userDisplayName;
        private string userName;
        private UserPrincipal userPrincipal;

        #endregion Fields 

        #region Properties (11) 

        /// <summary>
        /// Gets the domain name portion of the user.
        /// </summary>
        public string Domain
        {
            get
            {
                // The text before the first backslash is the domain, so "LAB\jdoe" gives "LAB". If
                // the name holds no backslash, IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException.
                return Identity.Name.Substring(0, Identity.Name.IndexOf('\\'));
            }
        }

        /// <summary>
        /// Gets the domain name and other user information.
        /// </summary>
        public string DomainAndName
        {
            get
            {
                return Identity.Name;
            }
        }

        /// <summary>
        /// Full name of user for display.
        /// </summary>			
        public string FullName
        {
            get
            {
                // in a local instance (no OLSS present, principal is null, return the name
                if (this.userPrincipal == null)
                {
                    return this.environmentUserName;
                }

                // An empty or missing display name falls back to the login name.
                if (!String.IsNullOrEmpty(this.userDisplayName))
                {
                    return this.userDisplayName;
                }
                return this.UserName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user's account is expired.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        public bool IsExpired
        {
            get
            {
                return UserPrincipal.IsAccountLockedOut();
            }
        }

        /// <summary>
        /// Gets the user's name for printing.
        /// </summary>
        public string PrintableName
        {
            get
            {
                return this.FullName;
            }
        }

        /// <summary>
        /// Gets an value used to uniquely identify the user. 
        /// </summary>
        public int UserId
        {
            get
            {
                // IntPtr.ToInt32 throws OverflowException in a 64-bit process when the token
                // handle value does not fit in an int.
                return this.Identity.Token.ToInt32();
            }
        }

        /// <summary>
        /// Gets user's login name. 
        /// </summary>
        public string UserName
        {
            get
            {
                // in a local instance (no OLSS present, principal is null, return the name
                if (this.userPrincipal == null)
                {
                    return this.environmentUserName;
                }
                return this.userName;
            }
        }

        /// <summary>
        /// Gets the expiration time in UTC. 
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        public DateTime UtcExpirationTime
        {
            get
            {
                // A null expiration date means the account has no expiry, so a far-future date
                // stands in and callers can compare without checking for null.
                return this.UserPrincipal.AccountExpirationDate ?? new DateTime(2999, 12, 31);
            }
        }

        private System.Security.Principal.WindowsIdentity Identity
        {
            get
            {
                if (this.identity == null)
                {
                    // Rethrows the exception caught in the constructor. Throwing it again replaces
                    // its original stack trace.
                    throw this.identityException;
                }
                return this.identity;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                this.identity = value;
            }
        }

        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        private UserPrincipal UserPrincipal
        {
            get
            {
                if (this.userPrincipal == null)
                {
                    // Rethrows the exception caught while reading UserPrincipal.Current, so
                    // Domain-independent members such as UserName keep working through their own
                    // null checks.
                    throw this.principalException;
                }
                return this.userPrincipal;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                this.userPrincipal = value;
                // The names are copied once when the principal is assigned, so later reads of
                // UserName and FullName do not query the directory again.
                this.userName = this.userPrincipal.SamAccountName;
                this.userDisplayName = this.UserPrincipal.DisplayName;
            }
        }

        #endregion Properties 

        #region Constructors (2) 

        // hook-up for unit test
        /// <summary>
        /// Initializes a new instance of the <see cref="User"/> class.
        /// </summary>
        /// <param name="userPrincipal">The user principal.</param>
        /// <param name="identity">Windows user identity.</param>
        public User(UserPrincipal userPrincipal, System.Security.Principal.WindowsIdentity identity)
        {
            // Both setters throw ArgumentNullException on null, so this constructor either fails
            // at once or leaves no stored exceptions behind.
            this.UserPrincipal = userPrincipal;
            this.Identity = identity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="User"/> class
        /// for the current Windows user.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Interface to OLSS must not throw")]
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "Replaced by attribute SecurityCritical")]
        public User()
        {
            // Each lookup is caught on its own so that a directory failure does not stop the
            // Windows identity from being read. Errors are stored and only surface when a property
            // that needs the missing object is read.
            try
            {
                this.UserPrincipal = UserPrincipal.Current;
            }
            catch (Exception pEx)
            {
                // if there are problems with getting the user name, mark it so we can report a
                // problem if a request for the user name is made
                this.principalException = pEx;
            }
            try
            {
                this.Identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            }
            catch (Exception ex)
            {
                // Identity and principal failures are kept apart so each property reports the
                // failure of the source it depends on.
                this.identityException = ex;
            }
        }

        #endregion Constructors 
    }
}
