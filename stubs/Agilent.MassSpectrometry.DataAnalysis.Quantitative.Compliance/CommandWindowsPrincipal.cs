// Stands in for the quantitative compliance assembly's Windows-logon principal. Windows logon cannot be had here:
// the account that runs the process (already signed in to the operating system) is the only one that can log on
// or be validated, and its roles are the operating-system groups of that account.
using System;
using System.Security;
using System.Security.Principal;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public class CommandWindowsPrincipal : CommandPrincipalBase
    {
        private WindowsIdentity m_identity;

        public CommandWindowsPrincipal()
        {
            m_identity = WindowsIdentity.GetCurrent();
        }

        public override string User
        {
            get { return m_identity.Name; }
        }

        public override bool LogonRequired
        {
            get { return true; }
        }

        public override void Logon(string user, string domain, SecureString pwd)
        {
            CheckAccount(user, domain);
        }

        public override void Logon(string user, string domain, string pwd)
        {
            CheckAccount(user, domain);
        }

        public override void Validate(string user, SecureString pwd)
        {
            CheckAccount(user, null);
        }

        public override void Validate(string user, string pwd)
        {
            CheckAccount(user, null);
        }

        public override bool IsInRole(string role)
        {
            return new WindowsPrincipal(m_identity).IsInRole(role);
        }

        public override CommandPrincipalBase Copy()
        {
            var copy = new CommandWindowsPrincipal();
            copy.DuplicateFrom(this);
            return copy;
        }

        public override void DuplicateFrom(CommandPrincipalBase pricipal)
        {
            var other = pricipal as CommandWindowsPrincipal;
            if (other != null)
                m_identity = other.m_identity;
        }

        /// <summary>
        /// Accepts "user", "domain\user" or user plus domain when the account is the one running the
        /// process; any other account is refused.
        /// </summary>
        private void CheckAccount(string user, string domain)
        {
            if (string.IsNullOrEmpty(user))
                throw new ComplianceException(Properties.Resources.ErrMsg_LogonRequired);
            string name = m_identity.Name;
            string shortName = name.Substring(name.LastIndexOf('\\') + 1);
            string given = string.IsNullOrEmpty(domain) ? user : domain + "\\" + user;
            if (string.Equals(given, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(user, shortName, StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(domain))
                return;
            throw new ComplianceException(string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.ErrMsg_LogonRefused, given));
        }
    }
}
