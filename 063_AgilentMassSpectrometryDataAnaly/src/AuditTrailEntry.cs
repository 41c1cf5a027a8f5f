using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService
{
    /// <summary>
    /// One audit record per change; every property is a public setter, so fields are filled by the
    /// caller and nothing is validated or required here. Reference fields start null and Succeeded
    /// and IsNew start false, so an entry counts as failed until Succeeded is set.
    /// </summary>
    public class AuditTrailEntry : IAuditTrailEntry
    {
        /// <summary>
        /// unique ID of Audit trail entry
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Represents the user name used to update the entity
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Represents the full name of the user who update the entity
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// Represents the host name which result in entity update
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Represents the local time of client machine when entity are updated.
        /// </summary>
        public DateTimeOffset LocalTime { get; set; }

        /// <summary>
        /// Represents the audit entry category
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Parameter name of audit types:
        /// Create, update, delete methods
        /// Create, update, delete, lock, unlock results
        /// </summary>
        public string CommandName { get; set; }

        /// <summary>
        /// Description of the action being audited. Comments for these actions are recorded here:
        /// Create, update, delete methods
        /// Lock, unlock results
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Reason for the action being audited. Reasons for these actions are recorded here:
        /// Create, update, delete methods
        /// Lock, unlock results
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// Name of the entity being updated
        /// </summary>
        public string EntityName { get; set; }

        /// <summary>
        /// Revision number of the entity being updated
        /// </summary>
        public string EntityRevisionNumber { get; set; }

        /// <summary>
        /// Version of the entity being updated
        /// </summary>
        public string EntityVersion { get; set; }

        /// <summary>
        /// Version string of the software that is updating the entity
        /// </summary>
        public string SwVersion { get; set; }

        /// <summary>
        /// Name of the software that is updating the entity
        /// </summary>
        public string SwName { get; set; }

        /// <summary>
        /// ID of the project the entity being updated belongs to
        /// </summary>
        public int ProjectId { get; set; }

        /// <summary>
        /// Name of the project the entity being updated belongs to
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// Type identifier of the instrument that was used to acquire the data being updated
        /// </summary>
        public string InstrumentType { get; set; }

        /// <summary>
        /// Name of the instrument that was used to acquire the data being updated
        /// </summary>
        public string InstrumentName { get; set; }

        /// <summary>
        /// Type identifier of the data type being updated
        /// </summary>
        public string EntryType { get; set; }

        /// <summary>
        /// Indicates whether the entry refers to new data or is replacing existing data.
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// Comment of the review to results
        /// </summary>
        public string ReviewComment { get; set; }

        /// <summary>
        /// User name who does the review to results
        /// </summary>
        public string ReviewedBy { get; set; }

        /// <summary>
        /// Review timestamp
        /// </summary>
        public DateTimeOffset? ReviewTime { get; set; }

        /// <summary>
        /// Indicates if the entity has been successfully updated
        /// </summary>
        public bool Succeeded { get; set; }

        /// <summary>
        /// Error information for entity update
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// Exception information for entity update
        /// </summary>
        public string Exception { get; set; }

        /// <summary>
        /// Returns a shallow copy: value fields such as LocalTime, ReviewTime, ProjectId, IsNew and
        /// Succeeded are copied, and the string fields share the same instances, which is harmless
        /// because strings are immutable. A reference-type property added later would be shared
        /// between the copy and the original.
        /// </summary>
        public AuditTrailEntry Clone()
        {
            // MemberwiseClone keeps the runtime type, so calling Clone on a subclass instance
            // returns that subclass. The "as" cast therefore never yields null here. ID is copied
            // unchanged, so a clone keeps the same ID unless the caller assigns a new one.
            return this.MemberwiseClone() as AuditTrailEntry;
        }
    }
}
