using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService
{
    /// <summary>
    /// The view in the audit trail file in file object, used to hide access to previous records in the audit trail file opened by multiple users.
    /// </summary>
    public interface IAuditTrailView : IDisposable
    {
        /// <summary>
        /// Get all entries as a simple dimension (no nested elements) array of AuditTrailEntry.
        /// </summary>
        IAuditTrailEntry[] GetEntries();
        /// <summary>
        /// Get all entries as a simple dimension (no nested elements) array of T (T: IAuditTrailEntry)
        /// </summary>
        /// <typeparam name="T">The type of enties, must derive from IAuditTrailEntry</typeparam>
        T[] GetEntries<T>();
        /// <summary>
        /// Filter the audit trail entries view by specified XPath
        /// </summary>
        /// <param name="xpathFilter">The XPath expression to filter entries</param>
        void SetFilter(string xpathFilter);
    }
}
