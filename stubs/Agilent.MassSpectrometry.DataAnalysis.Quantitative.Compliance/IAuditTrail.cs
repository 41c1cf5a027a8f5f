// Stands in for the quantitative compliance assembly's IAuditTrail contract, written from its local implementer (066 AuditTrail) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>Audit trail of application commands.</summary>
    public interface IAuditTrail
    {
        void AddEntry( IComplianceCommand command, Exception exception );
        bool AlwaysAuditTrail { get; }
        bool IsAuditTrailing { get; }
        bool IsReadOnly { get; }
        AuditTrailDataSet LockAuditTrail();
        void SaveAuditTrail();
        void UnlockAuditTrail();
    }
}
