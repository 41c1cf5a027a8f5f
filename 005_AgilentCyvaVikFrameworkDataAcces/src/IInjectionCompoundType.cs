namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.Common.Exceptions;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.DataAccess.Serialization;
    
    [GeneratedCode("XsdObjectModelGenerator", "1.0.3856.30196")]
    public interface IInjectionCompoundType : IGenericNonVersionedObjectType
    {
        InjectionCompoundIdentificationType Identification { get; set; }

        CompoundTypeEnum Type { get; set; }

        DoubleUnitType Amount { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType NormAmount { get; set; }

        DoubleUnitType Area { get; set; }

        DoubleUnitType Concentration { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType CorrectedArea { get; set; }

        DoubleUnitType Height { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType ResponseFactor { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.ResponseFactorCalcModeEnum ResponseFactorCalcMode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool ResponseFactorCalcModeSpecified { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType AverageResponseFactor { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("UsedInternalStandard")]
        List<StandardCompoundIdentifierType> UsedInternalStandards { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType LOD { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType LOQ { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType CalibWeight { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType CalibMarginPercent { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType LowConcentration { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType HighConcentration { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool QuantitationTypeSpecified { get; set; }

        TimePeriodType ExpectedRetTime { get; set; }

        TimePeriodType CorrExpectedRetTime { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Multiplier { get; set; }

        bool IsInternalStandard { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool IsInternalStandardSpecified { get; set; }

        bool IsTimeRef { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool IsTimeRefSpecified { get; set; }

        DoubleUnitType LowerAmountLimit { get; set; }

        DoubleUnitType UpperAmountLimit { get; set; }

        CalibrationCurveRefType CalibrationCurve_ID { get; set; }

        DoubleUnitType CalibrationAmount { get; set; }

        string ExpectedSignal { get; set; }

        string Comment { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("TimeRange")]
        List<TimeRangeType> TimeRanges { get; set; }

        InjectionCompoundTechSpecType TechSpec { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType ResponseCorrectionFactor { get; set; }

        InjectionCompoundQuantitationTypeEnum QuantitationType { get; set; }

        string CompoundName { get; set; }

        SpectraConfirmResultEnum SpectraConfirmResult { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool SpectraConfirmResultFieldSpecified { get; set; }

        Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType SpectraConfirmMatchFactor { get; set; }
    }
}
