using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Bit mask representing how formulas can be determined.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum FormulaSource
    {
        /// <summary>
        /// FormulaSource_None
        /// </summary>
        [DisplayTextResource("FormulaSource_None")]
        None                  = 0x0000,
        /// <summary>
        /// FormulaSource_Formulas
        /// </summary>
        [DisplayTextResource("FormulaSource_Formulas")]
        Formulas              = 0x0001,
        /// <summary>
        /// FormulaSource_Database
        /// </summary>
        [DisplayTextResource("FormulaSource_Database")]
        Database              = 0x0002,
        /// <summary>
        /// FormulaSource_Worklist
        /// </summary>
        [DisplayTextResource("FormulaSource_Worklist")]
        Worklist              = 0x0004,
        /// <summary>
        /// FormulaSource_CompoundExchangeFile
        /// </summary>
        [DisplayTextResource("FormulaSource_CompoundExchangeFile")]
        CompoundExchangeFile  = 0x0008,
        /// <summary>
        /// FormulaSource_ExistingCpd
        /// </summary>
        [DisplayTextResource("FormulaSource_ExistingCpd")]
        ExistingCpd           = 0x0010,
        /// <summary>
        /// FormulaSource_CompoundGroups
        /// </summary>
        [DisplayTextResource("FormulaSource_CompoundGroups")]
        CompoundGroups        = 0x0020,
        /// <summary>
        /// FormulaSource_DatabaseInMethod
        /// </summary>
        [DisplayTextResource("FormulaSource_DatabaseInMethod")]
        DatabaseInMethod      = 0x0040,
        /// <summary>
        /// FormulaSource_OligoTargetPlusImpurities
        /// </summary>
        [DisplayTextResource("FormulaSource_OligoTargetPlusImpurities")]
        OligoTargetPlusImpurities = 0x0080,
    }
}
