/*
 * Describes a Windows user from a UserPrincipal and a WindowsIdentity, either passed in or read
 * for the current user. The parameterless constructor catches failures from those lookups and
 * keeps the exceptions. The private Identity and UserPrincipal properties rethrow them when a
 * member needs the missing object. UserName and FullName read the fields directly and fall back to
 * Environment.UserName instead.
 */
using System;
using System.Security;
using System.Security.Principal;
using System.Diagnostics.CodeAnalysis;
using Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces;
using System.DirectoryServices.AccountManagement;

namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
	[SecurityCritical]
    public class User : IUser
    {
        private readonly Exception identityException;
        private readonly Exception principalException;
        
        private WindowsIdentity identity;
        private string userDisplayName;
        private string userName;
        private UserPrincipal userPrincipal ;

        /// <summary>
        /// Captured when the object is created, before either constructor body runs.
        /// </summary>
        private readonly string environmentUserName = Environment.UserName;

        /// <summary>
        /// Both arguments must be non-null, or the property setters throw ArgumentNullException.
        /// </summary>
        public User(UserPrincipal userPrincipal, WindowsIdentity identity)
        {
            UserPrincipal = userPrincipal;
            Identity = identity;
        }

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Interface to OLSS must not throw")]
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "Replaced by attribute SecurityCritical")]
        public User()
        {
            try
            {
                UserPrincipal = UserPrincipal.Current;
            }
            catch (Exception error)
            {
                principalException = error;
            }

            try
            {
                Identity = WindowsIdentity.GetCurrent();
            }
            catch (Exception error)
            {
                identityException = error;
            }
        }

        private WindowsIdentity Identity
        {
            get
            {
                if (identity == null)
                {
                    throw identityException;
                }

                return identity;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                identity = value;
            }
        }

		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        private UserPrincipal UserPrincipal
        {
            get
            {
                if (userPrincipal == null)
                {
                    throw principalException;
                }

                return userPrincipal;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                // The field is set first because the next line reads DisplayName through the
                // property getter, which throws while the field is null.
                userPrincipal = value;
                userName = userPrincipal.SamAccountName;
                userDisplayName = UserPrincipal.DisplayName;
            }
        }

        public string Domain
        {
            get { return Identity.Name.Substring(0, Identity.Name.IndexOf('\\')); }
        }

        public string DomainAndName
        {
            get { return Identity.Name; }
        }

        public string FullName
        {
            get
            {
                if (userPrincipal == null)
                {
                    return environmentUserName;
                }
                // Prefers the display name and uses the account name when it is empty.
                return string.IsNullOrEmpty(userDisplayName) ? UserName : userDisplayName;
            }
        }

		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        public bool IsExpired
        {
            // Reports whether the account is locked out, not whether its expiration date has
            // passed.
            get { return UserPrincipal.IsAccountLockedOut(); }
        }

        public string PrintableName
        {
            get { return FullName; }
        }

        public int UserId
        {
            // Returns the numeric value of the identity's access token handle; ToInt32 throws
            // OverflowException if that value does not fit in 32 bits.
            get { return Identity.Token.ToInt32(); }
        }

        public string UserName
        {
            get { return userPrincipal == null ? environmentUserName : userName; }
        }

		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        public DateTime UtcExpirationTime
        {
            get
            {
                // A principal with no expiration date yields a fixed far-future value, so
                // comparisons against now treat the account as not expiring.
                return UserPrincipal.AccountExpirationDate ?? new DateTime(2999, 12, 31);
            }
        }
    }
}
