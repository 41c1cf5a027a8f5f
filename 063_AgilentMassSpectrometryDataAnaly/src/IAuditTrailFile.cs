using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService
{
    /// <summary>
    /// The audit trail file 2.0
    /// </summary>
    public interface IAuditTrailFile : IDisposable
    {
        /// <summary>
        /// The leatest schema version supported
        /// </summary>
        int CurrentSchemaVersion { get; }
        /// <summary>
        /// Schem version for this file
        /// </summary>
        int SchemaVersion { get; }
        /// <summary>
        /// Specifies whether current file is converted from an another version of audit trail file object
        /// </summary>
        bool Migrated { get; }
        /// <summary>
        /// Indicates whether the backing stream has not been closed and disposed.
        /// </summary>
        bool IsStreamOpened { get; }
        /// <summary>
        /// Indicates whether the file is opened in readonly mode
        /// </summary>
        bool IsReadOnly { get; }
        /// <summary>
        /// Indicates whether the file is reviewed
        /// </summary>
        bool IsReviewed { get; }
        /// <summary>
        /// Calculate and return the hash code for current file content.
        /// </summary>
        /// <returns></returns>
        string CheckHashCode();
        /// <summary>
        /// Validate the hash code of the stream content, see whether it is the same as the supplied one.
        /// No builtin prohibits that stream is positioned at non-begining place.
        /// </summary>
        /// <param name="hashCode">The hash code we calculated</param>
        /// <returns>false if not same, otherwise true.</returns>
        bool CheckHashCode(out string hashCode);

        /// <summary>
        /// Close the content stream
        /// </summary>
        void Close();

        /// <summary>
        /// Save in current(or current specified) stream.
        /// Please set backing stream to null in 'SetStreamAfterUpload' method when upload to storage server successfully.
        /// Or, it will overrite the later download file content.
        /// </summary>
        /// <returns>The hash code after saving.</returns>
        string Save();

        /// <summary>
        /// Save in the specified stream
        /// Events Opened, ReadOnly etc will works on the new stream (Or new file handle).
        /// Please set backing stream to null in 'SetStreamAfterUpload' method when upload to storage server successfully.
        /// Or, it will overrite the later download file content.
        /// </summary>
        /// <param name="stream">The stream to save the AT.</param>
        /// <returns>The hash code after saving.</returns>
        string SaveAs(Stream stream);
        /// <summary>
        /// Save AT without close or change backing stream.
        /// It's suitable for saving to local backups when upload to storage server.
        /// </summary>
        /// <param name="stream">The stream to save the AT.</param>
        /// <returns>The hash code after saving.</returns>
        string SaveTo(Stream stream);

        /// <summary>
        /// Set the commonly used properties of all entries
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="fullName"></param>
        /// <param name="hostName"></param>
        /// <param name="projectId"></param>
        /// <param name="projectName"></param>
        /// <param name="swName"></param>
        /// <param name="swVersion"></param>
        /// <param name="instrumentType"></param>
        /// <param name="instrumentName"></param>
        void SetCommonInfo(string userName, string fullName, string hostName, int projectId, string projectName, string swName, string swVersion, string instrumentType, string instrumentName);
        /// <summary>
        /// Add audit trail entry with the specified parameters.
        /// The EntityName and EntityRevisionNumber properties on the new AuditTrailEntry are set equal 
        /// to the supplied entityName and entityRevisionNumber parameters, respectively.  
        /// The supplied exception parameter is used to supply the Error and Exception properties 
        /// on the created AuditTrailEntry. When value supplied is Nothing, the Success field 
        /// is set to CommandSucceeded and exception is set to an empty string.  
        /// </summary>
        /// <param name="entityName">The identifier for the entity being affected.</param>
        /// <param name="entityRevisionNumber">The optional version identifier for the version of the entity being audited.</param>
        /// <param name="entityVersion">The optional revision identifier for the version of the instance being audited.</param>
        /// <param name="commandName">The supplied name of the command or action being performed.</param>
        /// <param name="description">The description of the action.</param>
        /// <param name="reason">The reason from the user for this action.</param>
        /// <param name="exception">Supplied exception conveyed by this enry</param>
        void AddEntry(string entityName, string entityRevisionNumber, string entityVersion, string commandName, string description, string reason, System.Exception exception);

        /// <summary>
        /// Overload of the Audit method that adds an AuditTrailEntry to the AuditTrailEntries collection
        /// </summary>
        /// <param name="entry">An AuditTrailEntry instance that will be added to the Audit Trail file.</param>
        void AddEntry(IAuditTrailEntry entry);

        /// <summary>
        /// Overload of the Audit method that adds all AuditTrailEntries contained in the specified collection
        /// to the AuditTrailEntries collection
        /// </summary>
        /// <param name="entries">The collection of audit trail entries to add to the file collection.</param>
        void AddEntries(IEnumerable<IAuditTrailEntry> entries);

        /// <summary>
        /// Dump all new added audit trail entries to specified TextWriter
        /// </summary>
        /// <param name="writer">The TextWriter to dump to</param>
        void DumpNewEntries(TextWriter writer);

        /// <summary>
        /// Prepare to upload to storage server, dispose opened backing stream and file locks.
        /// Must be invoked before upload.
        /// </summary>
        void CloseStreamForUpload();

        /// <summary>
        /// Use brand new stream object from original location, if stream argument is null(Or original file with different contents.
        /// Else when specified a new stream (same to upload file content) by argument , 
        ///   just dispose the original backing stream(Or file handle).
        /// Must be invoked after upload to update the AT instance status.
        /// This File object then can be used to save new records again.
        /// </summary>
        /// <param name="stream"></param>
        void SetStreamAfterUpload(Stream stream);

        /// <summary>
        /// Return a brand new view of audti trail file, lock all records against saving and record adding.
        /// </summary>
        /// <returns>A new view of audit trail file</returns>
        IAuditTrailView GetView();

        /// <summary>
        /// Review items
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        bool ReviewItems(object[] items);
    }
}
