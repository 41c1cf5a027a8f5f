namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Indicates whether the assebibly (in case of a mixture of ions) owns mass
    /// by adduct, deduct or is neutral.
    /// </summary>
    public enum AdductDeductStatus
    {
        /// <summary>
        /// Mixed covers assemblies that combine both adducts and deducts.
        /// </summary>
        None,
        Adduct,
        Deduct,
        Mixed
    }
}
