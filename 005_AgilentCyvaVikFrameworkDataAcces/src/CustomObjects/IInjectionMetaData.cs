/*
 * Declares the metadata one injection carries, as a single contract of read-write properties with
 * XML serialization attributes: scalar values such as names, ids, timestamps and enum choices map
 * to XML attributes, while counts, amounts and lists map to child elements. Some values appear
 * twice, once in a compact form under a short element name and once as a list of typed items under
 * a longer name, so each form has its own element name.
 */
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    public interface IInjectionMetaData
    {
        [XmlAttribute]
        string AcqMethodName { get; set; }

        [XmlAttribute]
        BracketingTypeEnum BracketingType { get; set; }

        [XmlElement]
        IntegerType CalibrationLevel { get; set; }

        /// <summary>
        /// Each string becomes its own repeated CalStd element with no wrapping element, because
        /// XmlElement on a List flattens the items.
        /// </summary>
        [XmlElement("CalStd")]
        List<string> CalibrationStandards { get; set; }

        [XmlAttribute]
        string DaMethodName { get; set; }

        /// <summary>
        /// The whole value is one string under Dil, kept apart from LegacyDilutionFactors, which
        /// uses the DilutionFactor element name.
        /// </summary>
        [XmlElement("Dil")]
        string DilutionFactors { get; set; }

        [XmlAttribute]
        DateTime InjectionAcqDateTime { get; set; }

        [XmlAttribute]
        System.Guid InjectionId { get; set; }

        [XmlAttribute]
        InjectorPositionEnum InjectorPosition { get; set; }

        [XmlElement("ISTD")]
        List<string> InternalStandardAmounts { get; set; }

        [XmlAttribute]
        DateTime LastModifiedDateTime { get; set; }

        /// <summary>
        /// Typed counterpart of CalibrationStandards; the element name CalibrationStandard keeps it
        /// from clashing with CalStd.
        /// </summary>
        [XmlElement("CalibrationStandard")]
        List<StandardCompoundAmountType> LegacyCalibrationStandards { get; set; }

        [XmlElement("DilutionFactor")]
        List<CorrectionFactorType> LegacyDilutionFactors { get; set; }

        [XmlElement("InternalStandard")]
        List<StandardCompoundAmountType> LegacyInternalStandardAmounts { get; set; }

        [XmlElement("Multiplier")]
        List<CorrectionFactorType> LegacyMultipliers { get; set; }

        [XmlElement]
        List<LimsIDType> LimsIds { get; set; }

        [XmlElement("Mult")]
        string Multipliers { get; set; }

        [XmlAttribute]
        string RawDataFileName { get; set; }

        [XmlElement]
        IntegerType ReplicateNumber { get; set; }

        /// <summary>
        /// Each entry is written as a repeated singular RunType element.
        /// </summary>
        [XmlElement("RunType")]
        List<RunTypeAndReplicationType> RunTypes { get; set; }

        [XmlElement]
        DoubleUnitType SampleAmount { get; set; }

        [XmlAttribute]
        string SampleDescription { get; set; }

        [XmlElement]
        IntegerType SampleInjectionsCount { get; set; }

        [XmlAttribute]
        string SampleName { get; set; }

        [XmlElement]
        IntegerType SampleOrderNumber { get; set; }

        [XmlAttribute]
        System.Guid SampleSetupId { get; set; }

        [XmlAttribute]
        SampleTypeEnum SampleType { get; set; }

        [XmlAttribute]
        string SequenceName { get; set; }

        [XmlAttribute]
        string VialNumber { get; set; }

        [XmlAttribute]
        string Barcode { get; set; }

        [XmlAttribute]
        string ExpectedBarcode { get; set; }
    }
}
