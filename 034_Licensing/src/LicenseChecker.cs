/*
 * Decides whether this program may run: by a per-serial-number license from the license files, by
 * a user or domain license matched against the Windows environment, or by a grace period counted
 * from the first-use date. The constructor loads the lists from disk and then runs the domain
 * check. That check runs once per process because _checkedDomain is static, and it stores its
 * results in static fields that every instance shares and that LicenseLists reads to decide
 * whether to log errors. A checked serial number without a license is added to the without-license
 * list and its file.
 */
using AppSettingsCore;
using System;
using System.Linq;
using BrilaTro.Logging;

namespace Licensing
{
    /// <summary>
    /// Controls license for this software.
    /// License files (*.lic) in the license folder are read.
    /// Read the license keys on disc and find licensed and missing licenses
    /// </summary>
    public class LicenseChecker
    {
    
        /// <summary>
        /// Starts as the first-use date but is overwritten by the expiry date of the best matching
        /// user license, and that then drives IsInInstallationGraceTime and DemoDaysLeft too.
        /// </summary>
        private DateTime _firstUseDate;
        private static bool _checkedDomain;
   
        /// <summary>
        /// Example: a first use 10 days ago with 21 grace days gives 10 &lt;= 21, which is true;
        /// after 21.5 days it turns false.
        /// </summary>
        public bool IsInInstallationGraceTime => (DateTime.Now - _firstUseDate).TotalDays <= InstallationGraceDays;

        public int InstallationGraceDays = 21; // Default after installation you can use this program for x days

        public static bool IsElvibex;

        public int DataFileFreeLicenseAfterDays = 30; // Old files can be opened witout a license, 30 days


        private readonly LicenseLists _licenseLists;

        private LicenseLists LicenseLists => _licenseLists;

        /// <summary>
        /// The company from the license file
        /// </summary>
        public string Company => LicenseLists.Company;

        /// <summary>
        /// Copies the set into a new array on each read, so a caller cannot change the set through
        /// it.
        /// </summary>
        public string[] WithLicense => LicenseLists.WithLicense.ToArray();

        public string[] WithoutLicense => LicenseLists.WithoutLicense.ToArray();



        private static string _domainLicenseCompany;
        public static bool IsDomainLicense;

        /// <summary>
        /// With a domain license the company comes from the matched entry; otherwise it is the
        /// static company from the license files.
        /// </summary>
        public string LicensedCompany => IsDomainLicense ? _domainLicenseCompany : LicenseLists.Company;

      
        /// <summary>
        /// Example: 21 grace days with 5.7 days elapsed gives 15.3, and the cast truncates it to
        /// 15; once the period is over, Math.Max holds the result at 0.
        /// </summary>
        public int DemoDaysLeft => (int)Math.Max(InstallationGraceDays - (DateTime.Now - _firstUseDate).TotalDays, 0);


        /// <param name="licenseFolder"></param>
        /// <param name="firstUseDate"></param>
        public LicenseChecker(string licenseFolder, DateTime firstUseDate)
        {
            _firstUseDate = firstUseDate;

            _licenseLists = new LicenseLists(ProductNameService.ProductName, licenseFolder);
            _licenseLists.UpdateLicenseListsFromDisk();

            CheckDomainLicense();
        }

        public void CheckDomainLicense()
        {
            // Because _checkedDomain is static, only the first instance in the process runs the
            // check, and later instances keep its static results, including IsDomainLicense.
            if (_checkedDomain) return;

            _checkedDomain = true;
            // The values are upper-cased, and a missing variable becomes an empty string, so the
            // comparisons below never see null.
            string userDomain = Environment.GetEnvironmentVariable(@"USERDOMAIN")?.ToUpper() ?? string.Empty;
            string userDnsDomain = Environment.GetEnvironmentVariable(@"USERDNSDOMAIN")?.ToUpper() ?? string.Empty;
            string userName = Environment.GetEnvironmentVariable(@"USERNAME")?.ToUpper() ?? string.Empty;
            
            Logging.Info($@"UDD={userDnsDomain}");
            Logging.Info($@"UD={userDomain}");

            // A matching user name sets the domain license flags and a fixed company without
            // reading any license entry.
            if (IsForUserName(@"xSAMPLE"))
            {
                _domainLicenseCompany = @"Sample";
                IsDomainLicense = true;
                IsElvibex = true;
            }
            else
            {
                LicenseEntry license = GetBestLicenseEntry();
                
                if (license != null)
                {
                    _domainLicenseCompany = license.Company;
                    // An expired match leaves IsDomainLicense false, and the grace period then
                    // counts from the expiry date, so it ends InstallationGraceDays after that
                    // date.
                    _firstUseDate = license.ExpireDate; // Replace first use with expiration date
                    IsDomainLicense = DateTime.Now < _firstUseDate;
                    Logging.Info($@"User license={license.UserName}");
                    Logging.Info($@"Expire date={license.ExpireDate:yyyy-MM-dd}");
                    Logging.Info($@"Company name={license.Company}");
                }
            }

            if (IsDomainLicense)
                Logging.Info($@"CL={_domainLicenseCompany}");


          

            bool IsForUserName(string key) => string.Equals(userName, key, StringComparison.OrdinalIgnoreCase);

            bool IsForDomain(string key) => (string.Equals(userDomain, key, StringComparison.OrdinalIgnoreCase) || string.Equals(userDnsDomain, key, StringComparison.OrdinalIgnoreCase));

           

            // An entry's UserName can match the user name or either domain variable, and its
            // Company can match a domain; sorting by expiry descending makes FirstOrDefault return
            // the latest-expiring match, or null when nothing matches.
            LicenseEntry GetBestLicenseEntry() => LicenseLists.UserLicenses
                .OrderByDescending(l => l.ExpireDate)
                .FirstOrDefault(l => IsForUserName(l.UserName) || IsForDomain(l.UserName) || IsForDomain(l.Company));
        }



        public void UpdateLicenseListsFromDisk() => LicenseLists.UpdateLicenseListsFromDisk();

        /// <param name="serialNumber"></param>
        public bool IsSerialNumberLicensed(string serialNumber)
        {
            // An unlicensed serial number is recorded and written to the file even when a domain
            // license makes the result true.
            bool hasLicense = LicenseLists.WithLicense.Contains(serialNumber);
            if (!hasLicense)
                LicenseLists.AddSerialNumberToWithoutLicense(serialNumber);

            return IsDomainLicense || hasLicense;
        }

        /// <param name="acqDateTime"></param>
        public bool AllowedOlderData(DateTime acqDateTime) => (DateTime.Now - acqDateTime).TotalDays > DataFileFreeLicenseAfterDays;
    }
}
