namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;
    using CoreTypes;

    /// <summary>
    /// An information extension to an injection.
    /// </summary>
    [Serializable]
    public class InjectionMetaData : IInjectionMetaData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InjectionMetaData"/> class
        /// </summary>
        public InjectionMetaData()
        {
            this.BracketingType = BracketingTypeEnum.Undefined;
            // The legacy lists and new-format fields start empty so the lazy getters can convert
            // without null checks on a fresh instance.
            this.legacyDilutionFactors = new List<CorrectionFactorType>();
            this.legacyMultipliers = new List<CorrectionFactorType>();
            this.legacyInternalStandardAmounts = new List<StandardCompoundAmountType>();
            this.legacyCalibrationStandards = new List<StandardCompoundAmountType>();
            this.dilutionFactors = string.Empty;
            this.multipliers = string.Empty;
            this.istds = new List<string>();
            this.calibrationStandards = new List<string>();
        }

        /// <summary>Initializes a new instance of the <see cref="InjectionMetaData"/> class</summary>
        /// <param name="injectionSetupId">Injection setup id.</param>
        /// <param name="sampleSetupId">Sample setup id.</param>
        public InjectionMetaData(Guid injectionSetupId, Guid sampleSetupId)
        {
            // This constructor skips the list setup done by the parameterless one, so the backing
            // fields stay null and the getters may return null.
            this.InjectionId = injectionSetupId;
            this.SampleSetupId = sampleSetupId;
            this.BracketingType = BracketingTypeEnum.Undefined;
        }

        #region ACAML with custom tags

        /// <summary>
        /// Gets or sets the name of the acquisition method.
        /// </summary>
        [XmlAttribute]
        public string AcqMethodName { get; set; }

        /// <summary>
        /// Gets or sets the bracketing type.
        /// </summary>
        [XmlIgnore]
        public BracketingTypeEnum BracketingType { get; set; }

        /// <summary>
        /// Gets or sets the calibration level.
        /// </summary>
        [XmlElement]
        public IntegerType CalibrationLevel { get; set; }

        /// <summary>Gets or sets the calibration standards.</summary>
        [XmlElement("CalStd")]
        public List<string> CalibrationStandards
        {
            get
            {
                // An empty or null list is refilled from the legacy list on each read, so legacy
                // data loaded from XML is converted the first time it is asked for.
                if (this.calibrationStandards == null || !this.calibrationStandards.Any())
                {
                    // If the legacy list is null the result is null, not an empty list.
                    this.calibrationStandards = this.legacyCalibrationStandards == null
                                                    ? null
                                                    : this.legacyCalibrationStandards.Select(CreateAmountString).
                                                          ToList
                                                          ();
                }

                return this.calibrationStandards;
            }

            set
            {
                this.calibrationStandards = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the da method.
        /// </summary>
        [XmlAttribute]
        public string DaMethodName { get; set; }

        /// <summary>
        /// Gets or sets the injection barcode.
        /// </summary>
        [XmlAttribute]
        public string Barcode { get; set; }

        /// <summary>Gets or sets the expected barcode.</summary>
        [XmlAttribute]
        public string ExpectedBarcode { get; set; }

        /// <summary>
        /// Gets or sets the dilution factors.
        /// Dilution factors are stored in a string of semi column separated values.
        /// </summary>
        [XmlElement("Dil")]
        public string DilutionFactors
        {
            get
            {
                // Null or empty triggers conversion from the legacy factors; entries with no
                // CorrectionFactor are dropped, e.g. values 2 and 0.5 become "2;0.5".
                if (string.IsNullOrEmpty(this.dilutionFactors))
                {
                    this.dilutionFactors = CreateValueString(
                        this.legacyDilutionFactors == null
                            ? null
                            : this.legacyDilutionFactors.Where(
                                d => d.CorrectionFactor != null).Select(d => d.CorrectionFactor.Val).ToList());
                }

                return this.dilutionFactors;
            }

            set
            {
                this.dilutionFactors = value;
            }
        }

        /// <summary>
        /// Gets or sets the injection acq date time.
        /// </summary>
        [XmlAttribute]
        public DateTime InjectionAcqDateTime { get; set; }

        /// <summary>
        /// Gets or sets the injection id.
        /// </summary>
        [XmlAttribute]
        public Guid InjectionId { get; set; }

        /// <summary>
        /// Gets or sets the injector position.
        /// </summary>
        [XmlAttribute]
        public InjectorPositionEnum InjectorPosition { get; set; }

        /// <summary>
        /// Gets or sets the internal standard amounts which are stored in a string list whose
        /// elements contains the name and the concentration of 
        /// the respective calibration standard amounts.
        /// The format is: [Id];[value].
        /// </summary>
        [XmlElement("ISTD")]
        public List<string> InternalStandardAmounts
        {
            get
            {
                // Same lazy conversion as CalibrationStandards: each legacy entry becomes
                // "[Id];[value]", e.g. Id 3 with amount 1.5 gives "3;1.5".
                if (this.istds == null || !this.istds.Any())
                {
                    this.istds = this.legacyInternalStandardAmounts == null
                                     ? null
                                     : this.legacyInternalStandardAmounts.Select(CreateAmountString).ToList();
                }

                return this.istds;
            }

            set
            {
                this.istds = value;
            }
        }

        /// <summary>
        /// Gets or sets the last modified date time.
        /// </summary>
        [XmlAttribute]
        public DateTime LastModifiedDateTime { get; set; }

        /// <summary>
        /// Gets or sets the bracketing type as string.
        /// </summary>
        [XmlAttribute("BracketingType")]
        public string LegacyBracketingType
        {
            get
            {
                // The enum is written as its name so the XML attribute stays readable while
                // BracketingType itself is ignored by the serializer.
                return this.BracketingType.ToString();
            }

            set
            {
                try
                {
                    // Enum.Parse throws ArgumentException on null, empty or unknown names; those
                    // fall back to Undefined so deserialization does not fail. The match is
                    // case-sensitive.
                    this.BracketingType = (BracketingTypeEnum)Enum.Parse(typeof(BracketingTypeEnum), value);
                }
                catch (ArgumentException)
                {
                    this.BracketingType = BracketingTypeEnum.Undefined;
                }
            }
        }

        /// <summary>
        /// Gets or sets the legacy calibration standards.
        /// </summary>
        /// <remarks>This is deprecated. Use <see cref="CalibrationStandards"/> instead.</remarks>
        [XmlElement("CalibrationStandard")]
        public List<StandardCompoundAmountType> LegacyCalibrationStandards
        {
            get
            {
                // Once the new list has content, the legacy element is hidden so the serializer
                // writes only one form.
                if (this.calibrationStandards != null && this.calibrationStandards.Any())
                {
                    return null;
                }

                return this.legacyCalibrationStandards;
            }

            set
            {
                this.legacyCalibrationStandards = value;
            }
        }

        /// <summary>
        /// Gets or sets the legacy dilution factors.
        /// </summary>
        /// <remarks>This is deprecated. Use <see cref="DilutionFactors"/> instead.</remarks>
        [XmlElement("DilutionFactor")]
        public List<CorrectionFactorType> LegacyDilutionFactors
        {
            get
            {
                // A non-empty string form suppresses the legacy element on output.
                if (!string.IsNullOrEmpty(this.dilutionFactors))
                {
                    return null;
                }

                return this.legacyDilutionFactors;
            }

            set
            {
                this.legacyDilutionFactors = value;
            }
        }

        /// <summary>
        /// Gets or sets the legacy internal standard amounts.
        /// </summary>
        /// <remarks>This is deprecated. Use <see cref="InternalStandardAmounts"/> instead.</remarks>
        [XmlElement("InternalStandard")]
        public List<StandardCompoundAmountType> LegacyInternalStandardAmounts
        {
            get
            {
                // Legacy internal standards are written only while the new list is null or empty.
                if (this.istds != null && this.istds.Any())
                {
                    return null;
                }

                return this.legacyInternalStandardAmounts;
            }

            set
            {
                this.legacyInternalStandardAmounts = value;
            }
        }

        /// <summary>
        /// Gets or sets the legacy multipliers.
        /// </summary>
        /// <remarks>This is deprecated. Use <see cref="Multipliers"/> instead.</remarks>
        [XmlElement("Multiplier")]
        public List<CorrectionFactorType> LegacyMultipliers
        {
            get
            {
                // Legacy multipliers are written only while Multipliers is null or empty.
                if (!string.IsNullOrEmpty(this.multipliers))
                {
                    return null;
                }

                return this.legacyMultipliers;
            }

            set
            {
                this.legacyMultipliers = value;
            }
        }

        /// <summary>
        /// Gets or sets the injection lims ids.
        /// </summary>
        [XmlElement]
        public List<LimsIDType> LimsIds { get; set; }

        /// <summary>
        /// Gets or sets the multipliers.
        /// Multipliers are stored in a string of semi column separated values.
        /// </summary>
        [XmlElement("Mult")]
        public string Multipliers
        {
            get
            {
                if (string.IsNullOrEmpty(this.multipliers))
                {
                    // Same conversion as DilutionFactors, e.g. multipliers 1 and 10 become "1;10".
                    this.multipliers = CreateValueString(
                        this.legacyMultipliers == null
                            ? null
                            : this.legacyMultipliers.Where(
                                d => d.CorrectionFactor != null).Select(d => d.CorrectionFactor.Val).ToList());
                }

                return this.multipliers;
            }

            set
            {
                this.multipliers = value;
            }
        }


        /// <summary>
        /// Gets or sets the raw data file name.
        /// </summary>
        [XmlAttribute]
        public string RawDataFileName { get; set; }

        /// <summary>
        /// Gets or sets the replicate number.
        /// </summary>
        [XmlElement]
        public IntegerType ReplicateNumber { get; set; }

        /// <summary>
        /// Gets or sets the possibly multiple run type and replication for this injection.
        /// </summary>
        [XmlElement("RunType")]
        public List<RunTypeAndReplicationType> RunTypes { get; set; }

        /// <summary>
        /// Gets or sets the sample amount.
        /// </summary>
        [XmlElement]
        public DoubleUnitType SampleAmount { get; set; }

        /// <summary>
        /// Gets or sets the sample description.
        /// </summary>
        [XmlAttribute]
        public string SampleDescription { get; set; }

        /// <summary>
        /// Gets or sets the sample injections count.
        /// </summary>
        [XmlElement]
        public IntegerType SampleInjectionsCount { get; set; }

        /// <summary>
        /// Gets or sets the sample name.
        /// </summary>
        [XmlAttribute]
        public string SampleName { get; set; }

        /// <summary>
        /// Gets or sets the sample order number.
        /// </summary>
        [XmlElement]
        public IntegerType SampleOrderNumber { get; set; }

        /// <summary>
        /// Gets or sets the sample setup id.
        /// </summary>
        [XmlAttribute]
        public Guid SampleSetupId { get; set; }

        /// <summary>
        /// Gets or sets the sample type.
        /// </summary>
        [XmlAttribute]
        public SampleTypeEnum SampleType { get; set; }

        /// <summary>
        /// Gets or sets the name of the sequence.
        /// </summary>
        [XmlAttribute]
        public string SequenceName { get; set; }

        /// <summary>
        /// Gets or sets the vial number.
        /// </summary>
        [XmlAttribute]
        public string VialNumber { get; set; }

        #endregion ACAML with custom tags

        /// <summary>
        /// Create a string representing the amount of a calibration standard or internalStandardType.
        /// </summary>
        /// <param name="standardCompoundAmountType">The standard compound amount type.</param>
        /// <returns>The string.</returns>
        public static string CreateAmountString(StandardCompoundAmountType standardCompoundAmountType)
        {
            if (standardCompoundAmountType == null)
            {
                return null;
            }

            var amountString = new StringBuilder();
            // The identifier part is the integer value for IntegerType items and the item's
            // ToString otherwise; a missing identifier leaves it empty, e.g. ";2.5".
            if (standardCompoundAmountType.Identifier != null && standardCompoundAmountType.Identifier.Item != null)
            {
                var id = standardCompoundAmountType.Identifier.Item as IntegerType;
                if (id != null)
                {
                    amountString.Append(id.Val);
                }
                else
                {
                    amountString.Append(standardCompoundAmountType.Identifier.Item);
                }
            }

            // The separator is always written, so a missing amount yields "3;" and both missing
            // yield ";".
            amountString.Append(";");
            if (standardCompoundAmountType.Amount != null)
            {
                // Invariant culture keeps a dot as decimal mark, so the string parses back on any
                // locale.
                amountString.Append(
                    standardCompoundAmountType.Amount.Val.ToString(CultureInfo.InvariantCulture));
            }

            return amountString.ToString();
        }

        /// <summary> Create Standard compound amount type from string.</summary>
        /// <param name="amountString">The string containing the amount parameters.</param>
        /// <returns>Returns the StandardCompoundAmountType.</returns>
        public static StandardCompoundAmountType CreateStandardCompoundAmountType(string amountString)
        {
            if (string.IsNullOrEmpty(amountString))
            {
                return null;
            }

            // A leading separator means no identifier; all separators are removed and the rest
            // read as the amount, so ";2.5" gives amount 2.5 with an empty string identifier, and
            // ";" alone gives null.
            if (amountString.StartsWith(";", StringComparison.Ordinal))
            {
                string split = amountString.Replace(";", string.Empty);
                if (string.IsNullOrEmpty(split))
                {
                    return null;
                }

                var amount = new DoubleUnitType { Val = Convert.ToDouble(split, CultureInfo.InvariantCulture) };
                return new StandardCompoundAmountType { Amount = amount, Identifier = new StandardCompoundIdentifierType { Item = string.Empty } };
            }
            string[] amountStringSplit = amountString.Split(Convert.ToChar(";"));
            // Strings with no separator or more than one are rejected with null.
            if (amountStringSplit.Length != 2)
            {
                return null;
            }

            var identifier = new StandardCompoundIdentifierType();
            var identifierInt = 0;

            // The identifier might be a number or a string
            if (int.TryParse(amountStringSplit[0], out identifierInt))
            {
                // It is a number
                identifier.Item = new IntegerType { Val = identifierInt };
            }
            else
            {
                // It is a string
                identifier.Item = amountStringSplit[0];
            }

            double amountValue;
            try
            {
                // An unparsable amount becomes NaN instead of failing, so "3;abc" yields
                // identifier 3 with NaN. An empty amount, as in "3;", also throws FormatException
                // and becomes NaN.
                amountValue = Convert.ToDouble(amountStringSplit[1], CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                amountValue = Double.NaN;
            }

            var amount1 = new DoubleUnitType { Val = amountValue };

            return new StandardCompoundAmountType { Amount = amount1, Identifier = identifier };
        }

        /// <summary>
        /// Creates a value list from a string representation.
        /// </summary>
        /// <param name="valueString">the string representation of the value list.</param>
        /// <returns>an <see cref="IEnumerable{T}"/> containing the values.</returns>
        public static IEnumerable<double> CreateValueList(string valueString)
        {
            if (string.IsNullOrEmpty(valueString))
            {
                return null;
            }

            string[] values = valueString.Split(Convert.ToChar(";"));
            return values.Select(s => Convert.ToDouble(s, CultureInfo.InvariantCulture)).ToList();
        }

        /// <summary>
        /// Creates a string representing a value list, e.g. multipliers or dilution factors.
        /// </summary>
        /// <param name="valueList">the value list to be transformed into a string.</param>
        /// <returns>the value list as string.</returns>
        public static string CreateValueString(List<double> valueList)
        {
            // An empty list gives an empty string, while null gives null.
            if (valueList == null)
            {
                return null;
            }

            var correctionValeString = new StringBuilder();
            for (int i = 0; i <= valueList.Count - 1; i++)
            {
                correctionValeString.Append(valueList[i].ToString(CultureInfo.InvariantCulture));
                // The separator goes only between values, so no trailing semicolon: 1.5 and 2 give
                // "1.5;2".
                if (i < valueList.Count - 1)
                {
                    correctionValeString.Append(";");
                }
            }

            return correctionValeString.ToString();
        }

        private List<string> calibrationStandards;

        private string dilutionFactors;

        private List<string> istds;

        private List<StandardCompoundAmountType> legacyCalibrationStandards;

        private List<CorrectionFactorType> legacyDilutionFactors;

        private List<StandardCompoundAmountType> legacyInternalStandardAmounts;

        private List<CorrectionFactorType> legacyMultipliers;

        private string multipliers;
    }
}
