namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Target ID result status
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdStatus
    {
        /// <summary>
        /// CpdStatus_Unspecified
        /// </summary>
        [DisplayTextResource("CpdStatus_Unspecified")]
        Unspecified,
        /// <summary>
        /// CpdStatus_Accepted
        /// </summary>
        [DisplayTextResource("CpdStatus_Accepted")]
        Accepted,
        /// <summary>
        /// CpdStatus_AcceptedManual
        /// </summary>
        [DisplayTextResource("CpdStatus_AcceptedManual")]
        AcceptedManual,
        /// <summary>
        /// CpdStatus_Inspect
        /// </summary>
        [DisplayTextResource("CpdStatus_Inspect")]
        Inspect,
        /// <summary>
        /// CpdStatus_Rejected
        /// </summary>
        [DisplayTextResource("CpdStatus_Rejected")]
        Rejected,
        /// <summary>
        /// CpdStatus_RejectedManual
        /// </summary>
        [DisplayTextResource("CpdStatus_RejectedManual")]
        RejectedManual,
    }
}
