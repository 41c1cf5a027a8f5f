// Stands in for the quantitative compliance assembly's base of the user principals: logon, validation and roles of one user.
using System;
using System.Security;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public abstract class CommandPrincipalBase : IDisposable
    {
        public abstract string User { get; }
        public abstract bool LogonRequired { get; }
        public abstract void Logon(string user, string domain, SecureString pwd);
        public abstract void Logon(string user, string domain, string pwd);
        public abstract void Validate(string user, SecureString pwd);
        public abstract void Validate(string user, string pwd);
        public abstract bool IsInRole(string role);
        public abstract CommandPrincipalBase Copy();
        public abstract void DuplicateFrom(CommandPrincipalBase pricipal);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
