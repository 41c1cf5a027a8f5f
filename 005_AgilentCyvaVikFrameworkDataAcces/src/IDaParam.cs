/*
 * Collects data analysis parameters: the calibration level and standards, internal standards,
 * dilution factors and multipliers, order number, sample amount, run types, and the modes and
 * weights for updating response factors and retention times.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    using CoreTypes;
    
    public interface IDaParam
    {
        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType CalibrationLevel { get; set; }

        /// <summary>
        /// CalibrationStandards and InternalStandards share StandardCompoundAmountType but map to
        /// different element names, so the element name decides which list an entry goes into.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CalibrationStandard")]
        List<StandardCompoundAmountType> CalibrationStandards { get; set; }

        /// <summary>
        /// DilutionFactors and Multipliers likewise share CorrectionFactorType and are told apart
        /// only by their element names.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DilutionFactor")]
        List<CorrectionFactorType> DilutionFactors { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("InternalStandard")]
        List<StandardCompoundAmountType> InternalStandards { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Multiplier")]
        List<CorrectionFactorType> Multipliers { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType OrderNo { get; set; }

        ResponseFactorUpdateEnum ResponseFactorUpdate { get; set; }

        /// <summary>
        /// ResponseFactorUpdate is written only when this is true; while it is false, the enum's
        /// value is ignored on output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool ResponseFactorUpdateSpecified { get; set; }

        /// <summary>
        /// Pairs with RetentionTimeUpdate, which is declared last. Both must be set together for
        /// that enum to be written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool RetentionTimeUpdateSpecified { get; set; }

        /// <summary>
        /// The weights use the CoreTypes DoubleType wrapper rather than a plain double.
        /// </summary>
        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType RetentionTimeUpdateWeight { get; set; }

        /// <summary>
        /// Repeated RunType elements with no wrapper element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RunType")]
        List<RunTypeAndReplicationType> RunTypes { get; set; }

        DoubleUnitType SampleAmount { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType ResponseFactorUpdateWeight { get; set; }

        RetentionTimeUpdateEnum RetentionTimeUpdate { get; set; }
    }
}
