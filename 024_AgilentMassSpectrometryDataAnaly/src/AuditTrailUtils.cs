/*
 * Builds pre-filled compliance audit trail entries and supplies fixed relative file names for
 * stored method and results audit trails. Each Generate method takes the current user, software
 * name and build number from ComplianceUtils, adds the machine name, then sets the fields specific
 * to a method, results or sequence save. GetItemTitle picks a readable entity name from a data
 * item.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Security.AccessControl;
  using System.Security.Principal;

  using Agilent.MassSpectrometry.Compliance;
  
  public static class AuditTrailUtils
    {
        /// <summary>
        /// Get known child file path &apos;within&apos; Bio Method Directory
        ///  to store method audit trail.
        /// </summary>
        public static string AuditTrailBCMethodFile
        {
            get
            {
                return @"DaMethod\Bioconfirm\MethodAT.bin";
            }
        }

        public static string AuditTrailBCResultsFile
        {
            get
            {
                // A bare file name with no subfolder, unlike the method audit trail path above.
                return @"ResultsAT.bin";
            }
        }

        /// <summary>
        /// Extract title from IDataItem.InnerDataObject
        /// </summary>
        /// <remarks>
        /// Instead of directly polluting default entity name with IDataItem.ToFormattedString()
        /// extract some single units information from DataItem at this utility method
        /// to polished default entity name for auditable.
        /// </remarks>
        public static string GetItemTitle(IDataItem dataItem)
        {
            // The title is used only when the inner object is IFXData and its title is non-empty;
            // an empty title falls through to the next check.
            IFXData data = dataItem.InnerDataObject as IFXData;
            if (data != null && !string.IsNullOrEmpty(data.Title))
            {
                return data.Title;
            }

            // This checks DataObj, not InnerDataObject, so an analysis is found through a
            // different property than the IFXData title.
            IAnalysis analysis = dataItem.DataObj as IAnalysis;
            if (analysis != null)
            {
                return analysis.Name;
            }

            // Last fallback when neither a titled IFXData nor an IAnalysis is present.
            return dataItem.DisplayPreferences.Description;
        }

        /// <summary>
        /// Generate audit trail entry for save method
        /// </summary>
        public static AuditTrailEntry GenerateDefaultBCMethodAuditTrailEntry(string changeReason = "")
        {
            string userName;
            string fullName;
            // Without a compliance service, fullName becomes the domain and user name; for
            // example, user analyst on domain LAB gives LAB\analyst, and FullName below becomes
            // "LAB\analyst (analyst)".
            ComplianceUtils.GetUserNames(out userName, out fullName);

            AuditTrailEntry entry = new AuditTrailEntry();
            entry.EntryType = Resources.SystemEntryType;
            entry.UserName = userName;
            entry.FullName = ComplianceUtils.GetFormattedName(userName, fullName);
            entry.HostName = Environment.MachineName;
            string swName = ComplianceUtils.GetSoftwareName();
            entry.SwName = swName;
            entry.SwVersion = ComplianceUtils.GetBuildNumber();
            entry.Category = Resources.MethodUpdateCategory;

            // A null or empty reason leaves Reason at whatever AuditTrailEntry sets by default.
            if (!string.IsNullOrEmpty(changeReason))
                entry.Reason = changeReason;

            return entry;
        }

        public static AuditTrailEntry GenerateDefaultBCResultsAuditTrailEntry(string changeReason = "")
        {
            string userName;
            string fullName;
            ComplianceUtils.GetUserNames(out userName, out fullName);

            AuditTrailEntry entry = new AuditTrailEntry();
            entry.EntryType = Resources.SystemEntryType;
            entry.UserName = userName;
            entry.FullName = ComplianceUtils.GetFormattedName(userName, fullName);
            entry.HostName = Environment.MachineName;
            string swName = ComplianceUtils.GetSoftwareName();
            entry.SwName = swName;
            entry.SwVersion = ComplianceUtils.GetBuildNumber();
            // Results entries set EntityName but no Category, while method entries set Category
            // but no EntityName.
            entry.EntityName = Resources.ResultsEntityName;

            if (!string.IsNullOrEmpty(changeReason))
                entry.Reason = changeReason;

            return entry;
        }

        public static AuditTrailEntry GenerateDefaultSequenceAuditTrailEntry(string changeReason = "")
        {
            string userName;
            string fullName;
            ComplianceUtils.GetUserNames(out userName, out fullName);

            AuditTrailEntry entry = new AuditTrailEntry();
            entry.EntryType = Resources.SystemEntryType;
            entry.UserName = userName;
            entry.FullName = ComplianceUtils.GetFormattedName(userName, fullName);
            entry.HostName = Environment.MachineName;
            string swName = ComplianceUtils.GetSoftwareName();
            entry.SwName = swName;
            entry.SwVersion = ComplianceUtils.GetBuildNumber();
            entry.EntityName = Resources.DefaultEntityName;
            // This overwrites the SystemEntryType set a few lines above, so sequence entries carry
            // SequenceEntityType; the later assignment must stay after the earlier one.
            entry.EntryType = Resources.SequenceEntityType;
            entry.Category = Resources.SequenceCategory;
            entry.Description = Resources.SequenceUserInput;

            if (!string.IsNullOrEmpty(changeReason))
                entry.Reason = changeReason;

            return entry;
        }
    }
}
