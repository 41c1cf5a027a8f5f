// Stands in for the compliance assembly's audit-trail entry: a plain record of who changed what, where and why.
using System;

namespace Agilent.MassSpectrometry.Compliance
{
    [Serializable]
    public class AuditTrailEntry : IAuditTrailEntry
    {
        public AuditTrailEntry()
        {
            TimeStamp = DateTime.Now;
            Reason = string.Empty;
        }

        /// <summary>Copies every value of an existing entry.</summary>
        public AuditTrailEntry(AuditTrailEntry entry)
        {
            TimeStamp = entry.TimeStamp;
            EntryType = entry.EntryType;
            UserName = entry.UserName;
            FullName = entry.FullName;
            HostName = entry.HostName;
            SwName = entry.SwName;
            SwVersion = entry.SwVersion;
            Category = entry.Category;
            CommandName = entry.CommandName;
            EntityName = entry.EntityName;
            Description = entry.Description;
            Reason = entry.Reason;
        }

        public DateTime TimeStamp { get; set; }

        public string EntryType { get; set; }

        public string UserName { get; set; }

        public string FullName { get; set; }

        public string HostName { get; set; }

        public string SwName { get; set; }

        public string SwVersion { get; set; }

        public string Category { get; set; }

        public string CommandName { get; set; }

        public string EntityName { get; set; }

        public string Description { get; set; }

        public string Reason { get; set; }
    }
}
