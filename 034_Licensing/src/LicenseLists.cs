/*
 * Keeps, for one product and one folder, in-memory sets of licensed and unlicensed serial numbers
 * plus a list of user licenses. Licensed numbers and user licenses come from every *.lic file in
 * the folder, read through ZipDataSet as a table named License and filtered on its Product column.
 * Unlicensed numbers come from a plain text file in the same folder that holds one number per
 * line. An update reads both sources, skipping a file whose write time matches its entry in
 * CachedFileTimes, and then removes licensed numbers from the unlicensed set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BrilaTro.Logging;
using BrilaTro.Utils;

namespace Licensing
{
    public class LicenseLists
    {
        /// <summary>
        /// Static, so every instance shares it, and it is set only while still blank: the first
        /// non-blank company, from the first file that has one, wins.
        /// </summary>
        public static string Company;

        private readonly string _productName;
        private readonly string _licenseFolder;
        private readonly string _withoutLicenseFileName;

        private const string WithoutLicenseName = "withoutlicense.txt";

        /// <summary>
        /// Keyed by full file path; a file is skipped when its current write time minus the cached
        /// time is under one second, which includes earlier times.
        /// </summary>
        public Dictionary<string, DateTime> CachedFileTimes = new Dictionary<string, DateTime>();
   
        public HashSet<string> WithLicense = new HashSet<string>();

        public HashSet<string> WithoutLicense = new HashSet<string>();

        public List<LicenseEntry> UserLicenses = new List<LicenseEntry>();

        /// <param name="productName"></param>
        /// <param name="licenseFolder"></param>
        public LicenseLists(string productName, string licenseFolder)
        {
            _productName = productName;
            _licenseFolder = licenseFolder;
            _withoutLicenseFileName = Path.Combine(licenseFolder, WithoutLicenseName);
        }

        /// <summary>
        /// The subtraction must follow both reads, because ReadMissingLicenses replaces
        /// WithoutLicense with the file contents, which can still hold numbers that have since
        /// gained a license; the text file itself is not changed here.
        /// </summary>
        public void UpdateLicenseListsFromDisk()
        {
            ReadActiveLicenses();
            ReadMissingLicenses();

            // Remove those with licenses from those without
            WithoutLicense.ExceptWith(WithLicense);
        }

        /// <param name="licenseFile"></param>
        private LicenseEntry[] ReadLicenseFile(string licenseFile)
        {
            // ReadFromZip runs outside the try, so its exceptions reach the caller, where
            // ReadActiveLicenses catches them for each file.
            DataSet dataSet = ZipDataSet.ReadFromZip(licenseFile);
            try
            {
                DataTable dtLicense = dataSet.Tables[@"License"];
                // Keeps the rows whose Product equals the product name, ignoring case; UserName is
                // null when its column is missing or its cell is null, and SerialNumber is null
                // when its cell is null. A missing table or column, or an ExpireDate that is not a
                // date, throws, and the whole file then yields an empty array.
                LicenseEntry[] result = dtLicense.Select()
                    .Where(r => $@"{r[@"Product"]}".Equals(_productName, StringComparison.InvariantCultureIgnoreCase))
                    .Select(dr => new LicenseEntry
                    {
                        UserName = dtLicense.Columns.Contains(@"UserName") && !dr.IsNull(@"UserName") ? $@"{dr[@"UserName"]}" : null,
                        SerialNumber = dr.IsNull(@"SerialNumber") ? null : $@"{dr[@"SerialNumber"]}",
                        ExpireDate = (DateTime)dr[@"ExpireDate"],
                        Company = $@"{dr[@"Company"]}"
                    })
                    .ToArray();

                return result;
            }
            catch (Exception ex)
            {
                // Errors are logged only while no domain license is in effect.
                if(!LicenseChecker.IsDomainLicense)
                    Logging.Error($@"Invalid table: {licenseFile}: {ex.Message}", nameof(ReadLicenseFile));
                return Array.Empty<LicenseEntry>();
            }
        }
     
        private void ReadActiveLicenses()
        {
            // Make sure the folder exists before bailing out
            try
            {
                // CreateDirectory does nothing when the folder already exists; if it fails, the
                // error is logged and GetFiles below can still throw to the caller.
                Directory.CreateDirectory(_licenseFolder);
            }
            catch (Exception ex)
            {
                Logging.Error($@"Unable to create the license folder, {_licenseFolder}, {ex.Message}", nameof(ReadActiveLicenses));
            }

            foreach (string fileName in Directory.GetFiles(_licenseFolder, @"*.lic"))
            {
                DateTime fileTime = File.GetLastWriteTime(fileName);

                // Filetime is that same
                if (CachedFileTimes.TryGetValue(fileName, out DateTime cachedFileTime))
                {
                    if ((fileTime - cachedFileTime).TotalSeconds < 1)
                        continue; // No update
                }

                try
                {
                    LicenseEntry[] entries = ReadLicenseFile(fileName);

                    // Get the user licenses
                    UserLicenses.AddRange(entries.Where(l => !string.IsNullOrEmpty(l.UserName)));

                    // The serial number licenses
                    LicenseEntry[] snLicenses = entries.Where(l => !string.IsNullOrEmpty(l.SerialNumber)).ToArray();
                    // One entry can feed both lists, because an entry with both a UserName and a
                    // SerialNumber counts as a user license and as a licensed number; UnionWith
                    // ignores duplicates.
                    WithLicense.UnionWith(snLicenses.Select(l => l.SerialNumber));
                  
                    // Get the company from the license
                    if (string.IsNullOrWhiteSpace(Company))
                        Company = entries.FirstOrDefault(l => !string.IsNullOrWhiteSpace(l.Company))?.Company;
                }
                catch (Exception)
                {
                    if (!LicenseChecker.IsDomainLicense)
                        Logging.Error($@"Invalid file: {fileName}", nameof(ReadActiveLicenses));
                }
            }
        }

        private void ReadMissingLicenses()
        {
            string fileName = _withoutLicenseFileName;
            // For a missing file GetLastWriteTime returns a fixed placeholder time instead of
            // throwing, so this line is safe to call before the File.Exists check.
            DateTime fileTime = File.GetLastWriteTime(fileName);

            // File modification time is that same
            if (CachedFileTimes.TryGetValue(fileName, out DateTime cachedFileTime))
            {
                if ((fileTime - cachedFileTime).TotalSeconds < 1)
                    return; // No update
            }

            // The set is rebuilt from scratch: blank lines are skipped and duplicates collapse,
            // and numbers that were only added in memory are dropped.
            HashSet<string> without = new HashSet<string>();      
            try
            {
                if (File.Exists(_withoutLicenseFileName))
                {
                    foreach (string line in File.ReadLines(_withoutLicenseFileName).Where(l => !string.IsNullOrWhiteSpace(l)))
                    {
                        without.Add(line);
                    }
                }
            }
            catch
            {
                if (!LicenseChecker.IsDomainLicense)
                    Logging.Error($@"Unable to read: {_withoutLicenseFileName}", nameof(ReadMissingLicenses));
            }

           // If reading fails, the partly filled set still replaces WithoutLicense.
           WithoutLicense = without;
        }

        /// <param name="serialNumber"></param>
        public void AddSerialNumberToWithoutLicense(string serialNumber)
        {
            // Add returns false for a number already in the set, so the file is rewritten only for
            // a new number, and each write replaces the whole file with the current set.
            if (WithoutLicense.Add(serialNumber))
            {
                // Write it to file
                try
                {
                    File.WriteAllLines(_withoutLicenseFileName, WithoutLicense);
                }
                catch (Exception)
                {
                    if (!LicenseChecker.IsDomainLicense)
                        Logging.Error($@"Unable to write: {_withoutLicenseFileName}", nameof(AddSerialNumberToWithoutLicense));
                }
            }
        }
    }
}
