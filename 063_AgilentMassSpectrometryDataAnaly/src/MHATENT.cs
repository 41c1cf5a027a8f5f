namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService
{
    /// <summary>
    /// MHA Audit Trail Entry
    /// </summary>
    public class MHATENT : Agilent.MassSpectrometry.Compliance.AuditTrailEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Agilent.MassSpectrometry.Compliance.AuditTrailEntry"/> class.
        /// </summary>
        public MHATENT() { }

        /// <summary>
        /// Initializes a new instance of the class with the data values copied to 
        /// each bound data field. The value of the <see cref="P:Agilent.MassSpectrometry.Compliance.AuditTrailEntry.Category"/> 
        /// field is used to assign the value of the <see cref="P:Agilent.MassSpectrometry.Compliance.AuditTrailEntry.CommandName"/> 
        /// field when the new instance is assigned to an existing instance
        /// by the generated code upon an Update operation call.  
        /// </summary>
        /// <param name="ent">An existing audit trail entry to copy.</param>
        public MHATENT(Agilent.MassSpectrometry.Compliance.AuditTrailEntry ent)
            : base(ent) { }

        /// <summary>
        /// The applicable revision number for the <see cref="T:Agilent.MassSpectrometry.Compliance.AuditTrailEntry"/> instance.
        /// </summary>
        public string EntityRevisionNumber { get; set; }
    }
}
