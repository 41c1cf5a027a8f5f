using System;
using System.Reflection;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    using Agilent.MassSpectrometry.Compliance;

    /// <summary>
    /// Identity and version values shared by all audit trail entries.
    /// </summary>
    public static class ComplianceUtils
    {
        private static string m_templateName = string.Empty;
        private static string m_templateVersion = string.Empty;
        /// <summary>
        /// Get the software&apos;s build number.
        /// </summary>
        /// <returns>string of version</returns>
        public static string GetBuildNumber()
        {
            // Uses the process entry assembly, so the version reflects the hosting executable, not
            // this library; this is null when called from unmanaged hosts.
            Assembly assm = Assembly.GetEntryAssembly();
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(assm.Location);

            return info.FileVersion;
        }

        /// <summary>
        /// Get the software name
        /// </summary>
        /// <returns>Name of the software</returns>
        public static string GetSoftwareName()
        {
            // Order matters: automation is checked before the single-product flags, so a
            // Bioconfirm automation run reports the automation name.
            if (AppFeatureConfig.IsQualAutomation())
            {
                if(!AppFeatureConfig.IsBioconfirm())
                    return Resources.SoftwareName_QualAutomation;
                else
                    return Resources.SoftwareName_BCAutomation;
            }

            if (AppFeatureConfig.IsBioconfirm())
            {
                return Resources.SoftwareName_BioConfirm;
            }

            if (AppFeatureConfig.IsQual())
            {
                return Resources.SoftwareName_Qual;
            }

            if (AppFeatureConfig.IsSequenceManager())
            {
                return Resources.SoftwareName_SequenceManager;
            }

            Assembly assm = Assembly.GetEntryAssembly();
            // Fallback when no product flag is set; assumes the entry assembly carries a title
            // attribute, otherwise indexing the empty array throws.
            AssemblyTitleAttribute att = assm.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0] as AssemblyTitleAttribute;

            return att.Title;
        }

        /// <summary>
        /// Get user name and full user name
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="fullName">Full user name</param>
        public static void GetUserNames(out string userName, out string fullName)
        {
            if (BaseIOUtils.IBaseCompliance == null)
            {
                // Without a compliance service the Windows session user is used, with the full
                // name given as domain and user, e.g. "LAB\jsmith".
                userName = System.Environment.UserName;
                // The concatenated string is passed as a format string, so braces in a domain or
                // user name would break formatting.
                fullName = string.Format(System.Environment.UserDomainName + @"\" + userName);
                return;
            }

            string location;
            string domain;
            // Domain and location are read but not returned.
            BaseIOUtils.IBaseCompliance.CurrentUser(out userName, out domain, out fullName, out location);
        }

        /// <summary>
        /// This function just format the user name as &quot;FullName (Username)&quot;
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="fullName">Full User Name</param>
        /// <returns>User name in the format of &quot;FullName (Username)&quot;</returns>
        public static string GetFormattedName(string userName, string fullName)
        {
            // Example: user "jsmith", full name "Jane Smith" gives "Jane Smith (jsmith)".
            return string.Format("{0} ({1})", fullName, userName);
        }

    }
}
