/*
 * Principal that carries only a user name and enforces nothing: every role test succeeds, logon
 * and validation do nothing, and no logon is required. ComplianceLocal.Connect(token) creates it
 * when the token's user differs from the current Windows identity. Copy yields a new instance with
 * the same name, while DuplicateFrom ignores its argument.
 */
using System;
using System.Security;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
    public class CommandPrincipalSlave : CommandPrincipalBase
    {
        String m_user;

        internal CommandPrincipalSlave(String user)
        {
            m_user = user;
        }

        public override void DuplicateFrom(CommandPrincipalBase pricipal)
        {

        }

        public override CommandPrincipalBase Copy()
        {
            return new CommandPrincipalSlave(m_user);
        }

        public override Boolean IsInRole(String role)
        {
            return true;
        }

        public override void Logon(String user, String domain, SecureString pwd)
        {

        }

        public override void Logon(String user, String domain, String pwd)
        {

        }

        public override Boolean LogonRequired
        {
            get { return false; }
        }

        public override String User
        {
            get { return m_user; }
        }

        public override void Validate(String user, SecureString pwd)
        {
        }

        public override void Validate(String user, String pwd)
        {
        }
    }
}
