// Stands in for the compliance assembly's audit-trail entry contract: read access to one entry.
using System;

namespace Agilent.MassSpectrometry.Compliance
{
    public interface IAuditTrailEntry
    {
        DateTime TimeStamp { get; }
        string EntryType { get; }
        string UserName { get; }
        string FullName { get; }
        string HostName { get; }
        string SwName { get; }
        string SwVersion { get; }
        string Category { get; }
        string CommandName { get; }
        string EntityName { get; }
        string Description { get; }
        string Reason { get; }
    }
}
