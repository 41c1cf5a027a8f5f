// Stands in for the quantitative compliance assembly's logon parameters: credentials or ticket in, error code and message out.
using System;
using System.Security;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface ILogonParameters
    {
        string User { get; set; }
        string Domain { get; set; }
        SecureString Password { get; set; }
        string ConnectionTicket { get; set; }
        /// <summary>No dialog may be shown; a missing credential fails.</summary>
        bool Silent { get; set; }
        IntPtr ParentWindow { get; set; }
        bool ErrorHasUserWhileNotRequired { get; set; }
        ILicenseRequest LicenseRequest { get; set; }
        ILicense License { get; set; }
        /// <summary>0 success, 1 logon rejected, 2 logon missing, 3 unexpected user, 4 licence failure.</summary>
        int ErrorCode { get; set; }
        string ErrorMessage { get; set; }
        Exception Exception { get; set; }
    }
}
