using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService
{
    /// <summary>
    /// The entry in audit trail file (audit trail 2.0).
    /// </summary>
    public interface IAuditTrailEntry
    {
        /// <summary>
        /// Record identifier
        /// </summary>
        string ID { get; }
        /// <summary>
        /// Current user's user name in operating system, must be not null
        /// </summary>
        string UserName { get; }
        /// <summary>
        /// The optional, transient service identity user full name.
        /// </summary>
        string FullName { get; }
        /// <summary>
        /// The computer name on which the record was generated.
        /// </summary>
        string HostName { get; }
        /// <summary>
        /// The time operation taken place in client computer. when write it will automatically converted to UTC time. when read will be got in client local time.
        /// </summary>
        DateTimeOffset LocalTime { get; }
        /// <summary>
        /// Determines what data (if any) there is to fill into the this entry's
        /// other fields. If you have a logical group of similar entries but with
        /// different entities audited, assign the same value to this property for 
        /// all of them, which is convenient when filtering these entries. 
        /// If you provide a value for this property, the value for the
        /// <see cref="P:Agilent.MassSpectrometry.Compliance.AuditTrailEntry.CommandName" /> field is overwritten with the value assigned here.
        /// </summary>
        string Category { get; }
        /// <summary>
        /// This value is assigned to the field if the value of the 
        /// <see cref="P:Agilent.MassSpectrometry.Compliance.AuditTrailEntry.Category" /> field
        /// is <see langword="Null" />, else the value of the Category field is used.
        /// The CommandName is a developer-specified value that can be aligned with the
        /// value of the <see cref="P:Agilent.MassSpectrometry.Compliance.AuditTrailEntry.Category" /> field 
        /// to enable easier filtering.
        /// </summary>
        string CommandName { get; }
        /// <summary>
        /// Detailed description for the record.
        /// </summary>
        string Description { get; }
        /// <summary>
        /// Reason from user to this action.
        /// </summary>
        string Reason { get; }
        /// <summary>
        /// The optional identifier for the entity being affected.
        /// Must be limited to 128 characters.
        /// </summary>
        string EntityName { get; }
        /// <summary>
        /// The optional value (not longer than 30) that identifies the revision 
        /// of the entity being affected.
        /// </summary>
        string EntityRevisionNumber { get; }
        /// <summary>
        /// The optional value (not longer than 50) used to identify the revision 
        /// of the entity being affected.
        /// </summary>
        string EntityVersion { get; }
        /// <summary>
        /// The optional string containing the version number of the software
        /// agent that is recording the audit operation. This value (not longer than 30) 
        /// is also supplied by the calling application.
        /// </summary>
        string SwVersion { get; }
        /// <summary>
        /// The optional name of the software from which display the audit trail records.
        /// This value (not longer than 30) is also supplied by the calling application.
        /// </summary>
        string SwName { get; }
        /// <summary>
        /// The optional identifier for the project with which this entry is associated.
        /// </summary>
        int ProjectId { get; }
        /// <summary>
        /// The optional name for the project this entry will be associated with.
        /// </summary>
        string ProjectName { get; }
        /// <summary>
        /// Instrument type of the instrument.
        /// </summary>
        string InstrumentType { get; }
        /// <summary>
        /// Name of the instrument associated with this record
        /// </summary>
        string InstrumentName { get; }
        /// <summary>
        /// The optional string containing the type of action being audited.  
        /// Must be limited to 20 characters.
        /// </summary>
        string EntryType { get; }
        /// <summary>
        /// Is new created when in current session.
        /// </summary>
        bool IsNew { get; }
        /// <summary>
        /// User's comment when reviewing the record entry
        /// </summary>
        string ReviewComment { get; }
        /// <summary>
        /// The supervisor who reviewed this record
        /// </summary>
        string ReviewedBy { get; }
        /// <summary>
        /// The time when record was reviewed
        /// </summary>
        System.Nullable<DateTimeOffset> ReviewTime { get; }
        /// <summary>
        /// Indicate whether this logged action is succeed, or fail with an exception.
        /// </summary>
        bool Succeeded { get; }
        /// <summary>
        ///  Failure error message
        /// </summary>
        string Error { get; }
        /// <summary>
        /// The exception when the action failed.
        /// </summary>
        string Exception { get; }
    }
}
