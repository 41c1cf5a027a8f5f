// Stands in for the quantitative compliance assembly's ILicenseProvider contract, written from its local implementer (066 LicenseProvider) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>Licence of the compliance provider.</summary>
    public interface ILicenseProvider
    {
        bool IsInitialized { get; }
        int CheckTrialPeriod(string feature);
        ILicense[] GetCurrentLicenses();
        void Initialize(ILogonParameters logonParameters);
        void ReleaseLicense(ILicense license);
        ILicense RequestLicense(ILicenseRequest request);
    }
}
