namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    
    
    /// <summary>
    /// Zusammengesetzte Liste der Parameterwerte für die Basislinie
    ///</summary>
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class BaselineParametersType {
        
        private System.Collections.Generic.List<DoubleType> baselineParameterField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BaselineParameter")]
        public System.Collections.Generic.List<DoubleType> BaselineParameters {
            get {
                return this.baselineParameterField;
            }
            set {
                this.baselineParameterField = value;
            }
        }
    }
    
    /// <summary>
    /// &amp;lt;summary&amp;gt; Eine Liste von UVSpectrumLibraryType-Objekten&amp;lt;/summary&amp;gt;
    ///</summary>
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class UVSpectrumSearchResultsType: IUVSpectrumSearchResultsType {
        
        private System.Collections.Generic.List<UVSpectrumLibraryType> uVSpectrumLibraryField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UVSpectrumLibrary")]
        public System.Collections.Generic.List<UVSpectrumLibraryType> UVSpectrumLibraries {
            get {
                return this.uVSpectrumLibraryField;
            }
            set {
                this.uVSpectrumLibraryField = value;
            }
        }
    }
    
    /// <summary>
    /// Library for UV spectrum search
    ///</summary>
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class UVSpectrumLibraryType: IUVSpectrumLibraryType {
        
        private string libraryNameField;
        
        private string libraryPathField;
        
        private System.Collections.Generic.List<UVSpectrumLibraryHitType> uVSpectrumHitField;
        
        /// <remarks/>
        public string LibraryName {
            get {
                return this.libraryNameField;
            }
            set {
                this.libraryNameField = value;
            }
        }
        
        /// <remarks/>
        public string LibraryPath {
            get {
                return this.libraryPathField;
            }
            set {
                this.libraryPathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UVSpectrumHit")]
        public System.Collections.Generic.List<UVSpectrumLibraryHitType> UVSpectrumHits {
            get {
                return this.uVSpectrumHitField;
            }
            set {
                this.uVSpectrumHitField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class UVSpectrumLibraryHitType: IUVSpectrumLibraryHitType {
        
        private IntegerType libraryIDField;
        
        private string libraryCompoundNameField;
        
        private IntegerType matchNumberField;
        
        private DoubleType similarityField;
        
        private bool aboveThresholdField;
        
        private DoubleType retentionTimeField;
        
        private string referenceSubtractionModeField;
        
        /// <remarks/>
        public IntegerType LibraryID {
            get {
                if ((this.libraryIDField != null)) {
                    this.libraryIDField.SetResourceContext(this.GetType(), "LibraryID");
                }
                return this.libraryIDField;
            }
            set {
                this.libraryIDField = value;
            }
        }
        
        /// <remarks/>
        public string LibraryCompoundName {
            get {
                return this.libraryCompoundNameField;
            }
            set {
                this.libraryCompoundNameField = value;
            }
        }
        
        /// <remarks/>
        public IntegerType MatchNumber {
            get {
                if ((this.matchNumberField != null)) {
                    this.matchNumberField.SetResourceContext(this.GetType(), "MatchNumber");
                }
                return this.matchNumberField;
            }
            set {
                this.matchNumberField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType Similarity {
            get {
                if ((this.similarityField != null)) {
                    this.similarityField.SetResourceContext(this.GetType(), "Similarity");
                }
                return this.similarityField;
            }
            set {
                this.similarityField = value;
            }
        }
        
        /// <remarks/>
        public bool AboveThreshold {
            get {
                return this.aboveThresholdField;
            }
            set {
                this.aboveThresholdField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType RetentionTime {
            get {
                if ((this.retentionTimeField != null)) {
                    this.retentionTimeField.SetResourceContext(this.GetType(), "RetentionTime");
                }
                return this.retentionTimeField;
            }
            set {
                this.retentionTimeField = value;
            }
        }
        
        /// <remarks/>
        public string ReferenceSubtractionMode {
            get {
                return this.referenceSubtractionModeField;
            }
            set {
                this.referenceSubtractionModeField = value;
            }
        }
    }
    
    /// <summary>
    /// &amp;lt;summary&amp;gt; A List of MSSpectrumLibraryType objects&amp;lt;/summary&amp;gt;
    ///</summary>
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class MSSpectrumSearchResultsType: IMSSpectrumSearchResultsType {
        
        private System.Collections.Generic.List<MSSpectrumLibraryType> mSSpectrumLibraryField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MSSpectrumLibrary")]
        public System.Collections.Generic.List<MSSpectrumLibraryType> MSSpectrumLibraries {
            get {
                return this.mSSpectrumLibraryField;
            }
            set {
                this.mSSpectrumLibraryField = value;
            }
        }
    }
    
    /// <summary>
    /// &amp;lt;summary&amp;gt; Library for MS spectrum search &amp;lt;/summary&amp;gt;
    ///</summary>
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class MSSpectrumLibraryType: IMSSpectrumLibraryType {
        
        private string libraryNameField;
        
        private string libraryPathField;
        
        private System.Collections.Generic.List<MSSpectrumLibraryHitType> mSSpectrumHitField;
        
        /// <remarks/>
        public string LibraryName {
            get {
                return this.libraryNameField;
            }
            set {
                this.libraryNameField = value;
            }
        }
        
        /// <remarks/>
        public string LibraryPath {
            get {
                return this.libraryPathField;
            }
            set {
                this.libraryPathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MSSpectrumHit")]
        public System.Collections.Generic.List<MSSpectrumLibraryHitType> MSSpectrumHits {
            get {
                return this.mSSpectrumHitField;
            }
            set {
                this.mSSpectrumHitField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.40307.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class MSSpectrumLibraryHitType: IMSSpectrumLibraryHitType {
        
        private IntegerType libraryIDField;
        
        private string libraryCompoundNameField;
        
        private IntegerType matchNumberField;
        
        private string userCompoundNameField;
        
        private IntegerType reverseMatchNumberField;
        
        private DoubleType probabilityPercentField;
        
        private string cASNumberField;
        
        private IntegerType libaryNumberField;
        
        private IntegerType librarySpectrumRefTypeField;
        
        private IntegerType librarySpectrumRefLibField;
        
        private IntegerType librarySpectrumRefLocField;
        
        /// <remarks/>
        public IntegerType LibraryID {
            get {
                if ((this.libraryIDField != null)) {
                    this.libraryIDField.SetResourceContext(this.GetType(), "LibraryID");
                }
                return this.libraryIDField;
            }
            set {
                this.libraryIDField = value;
            }
        }
        
        /// <remarks/>
        public string LibraryCompoundName {
            get {
                return this.libraryCompoundNameField;
            }
            set {
                this.libraryCompoundNameField = value;
            }
        }
        
        /// <remarks/>
        public IntegerType MatchNumber {
            get {
                if ((this.matchNumberField != null)) {
                    this.matchNumberField.SetResourceContext(this.GetType(), "MatchNumber");
                }
                return this.matchNumberField;
            }
            set {
                this.matchNumberField = value;
            }
        }
        
        /// <remarks/>
        public string UserCompoundName {
            get {
                return this.userCompoundNameField;
            }
            set {
                this.userCompoundNameField = value;
            }
        }
        
        /// <remarks/>
        public IntegerType ReverseMatchNumber {
            get {
                if ((this.reverseMatchNumberField != null)) {
                    this.reverseMatchNumberField.SetResourceContext(this.GetType(), "ReverseMatchNumber");
                }
                return this.reverseMatchNumberField;
            }
            set {
                this.reverseMatchNumberField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType ProbabilityPercent {
            get {
                if ((this.probabilityPercentField != null)) {
                    this.probabilityPercentField.SetResourceContext(this.GetType(), "ProbabilityPercent");
                }
                return this.probabilityPercentField;
            }
            set {
                this.probabilityPercentField = value;
            }
        }
        
        /// <remarks/>
        public string CASNumber {
            get {
                return this.cASNumberField;
            }
            set {
                this.cASNumberField = value;
            }
        }
        
        /// <remarks/>
        public IntegerType LibaryNumber {
            get {
                if ((this.libaryNumberField != null)) {
                    this.libaryNumberField.SetResourceContext(this.GetType(), "LibaryNumber");
                }
                return this.libaryNumberField;
            }
            set {
                this.libaryNumberField = value;
            }
        }
        
        /// <remarks/>
        public IntegerType LibrarySpectrumRefType {
            get {
                if ((this.librarySpectrumRefTypeField != null)) {
                    this.librarySpectrumRefTypeField.SetResourceContext(this.GetType(), "LibrarySpectrumRefType");
                }
                return this.librarySpectrumRefTypeField;
            }
            set {
                this.librarySpectrumRefTypeField = value;
            }
        }
        
        /// <remarks/>
        public IntegerType LibrarySpectrumRefLib {
            get {
                if ((this.librarySpectrumRefLibField != null)) {
                    this.librarySpectrumRefLibField.SetResourceContext(this.GetType(), "LibrarySpectrumRefLib");
                }
                return this.librarySpectrumRefLibField;
            }
            set {
                this.librarySpectrumRefLibField = value;
            }
        }
        
        /// <remarks/>
        public IntegerType LibrarySpectrumRefLoc {
            get {
                if ((this.librarySpectrumRefLocField != null)) {
                    this.librarySpectrumRefLocField.SetResourceContext(this.GetType(), "LibrarySpectrumRefLoc");
                }
                return this.librarySpectrumRefLocField;
            }
            set {
                this.librarySpectrumRefLocField = value;
            }
        }
    }
    
    /// <summary>
    /// Abstract base type for all non-versioned interface objects.
    ///</summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualPeakType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InjectionSignalResultRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalibrationCurveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UVLibrarySpectrumType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InjectionCompoundRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SpectrumRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualPeakRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalibrationCurveRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PeakRefType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PeakType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericNonVersionedObjectType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InjectionCompoundType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SpectrumType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InjectionSignalResultType))]
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class NonVersionedObjectBaseType: ObjectBaseType, INonVersionedObjectBaseType {
    }
    
    /// <summary>
    /// A virtual peak, a construct for one or more peaks of the same peak group.
    /// <para>The virtual peak is identified by an id.</para>
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class VirtualPeakType: NonVersionedObjectBaseType, IVirtualPeakType {
        
        private System.Collections.Generic.List<PeakRefType> peak_IDField;
        
        private string typeField;
        
        private TimePeriodType retentionTimeField;
        
        private DoubleUnitType areaField;
        
        private DoubleType areaPercentField;
        
        private DoubleUnitType heightField;
        
        private DoubleType heightPercentField;
        
        private DoubleUnitType widthBaseField;
        
        private DoubleUnitType symmetryField;
        
        private TimePeriodType beginTimeField;
        
        private TimePeriodType endTimeField;
        
        private DoubleUnitType baselineField;
        
        private DoubleType baselineStartField;
        
        private DoubleType baselineEndField;
        
        private DoubleUnitType levelStartField;
        
        private DoubleUnitType levelEndField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Peak_ID")]
        public System.Collections.Generic.List<PeakRefType> Peak_IDs {
            get {
                return this.peak_IDField;
            }
            set {
                this.peak_IDField = value;
            }
        }
        
        /// <remarks/>
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public TimePeriodType RetentionTime {
            get {
                if ((this.retentionTimeField != null)) {
                    this.retentionTimeField.SetResourceContext(this.GetType(), "RetentionTime");
                }
                return this.retentionTimeField;
            }
            set {
                this.retentionTimeField = value;
            }
        }
        
        /// <remarks/>
        public DoubleUnitType Area {
            get {
                if ((this.areaField != null)) {
                    this.areaField.SetResourceContext(this.GetType(), "Area");
                }
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType AreaPercent {
            get {
                if ((this.areaPercentField != null)) {
                    this.areaPercentField.SetResourceContext(this.GetType(), "AreaPercent");
                }
                return this.areaPercentField;
            }
            set {
                this.areaPercentField = value;
            }
        }
        
        /// <remarks/>
        public DoubleUnitType Height {
            get {
                if ((this.heightField != null)) {
                    this.heightField.SetResourceContext(this.GetType(), "Height");
                }
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType HeightPercent {
            get {
                if ((this.heightPercentField != null)) {
                    this.heightPercentField.SetResourceContext(this.GetType(), "HeightPercent");
                }
                return this.heightPercentField;
            }
            set {
                this.heightPercentField = value;
            }
        }
        
        /// <remarks/>
        public DoubleUnitType WidthBase {
            get {
                if ((this.widthBaseField != null)) {
                    this.widthBaseField.SetResourceContext(this.GetType(), "WidthBase");
                }
                return this.widthBaseField;
            }
            set {
                this.widthBaseField = value;
            }
        }
        
        /// <remarks/>
        public DoubleUnitType Symmetry {
            get {
                if ((this.symmetryField != null)) {
                    this.symmetryField.SetResourceContext(this.GetType(), "Symmetry");
                }
                return this.symmetryField;
            }
            set {
                this.symmetryField = value;
            }
        }
        
        /// <remarks/>
        public TimePeriodType BeginTime {
            get {
                if ((beginTimeField != null)) {
                    this.beginTimeField.SetResourceContext(this.GetType(), "BeginTime");
                }
                return this.beginTimeField;
            }
            set {
                this.beginTimeField = value;
            }
        }
        
        /// <remarks/>
        public TimePeriodType EndTime {
            get {
                if ((endTimeField != null)) {
                    this.endTimeField.SetResourceContext(this.GetType(), "EndTime");
                }
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        /// <remarks/>
        public DoubleUnitType Baseline {
            get {
                if ((this.baselineField != null)) {
                    this.baselineField.SetResourceContext(this.GetType(), "Baseline");
                }
                return this.baselineField;
            }
            set {
                this.baselineField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType BaselineStart {
            get {
                if ((this.baselineStartField != null)) {
                    this.baselineStartField.SetResourceContext(this.GetType(), "BaselineStart");
                }
                return this.baselineStartField;
            }
            set {
                this.baselineStartField = value;
            }
        }
        
        /// <remarks/>
        public DoubleType BaselineEnd {
            get {
                if ((this.baselineEndField != null)) {
                    this.baselineEndField.SetResourceContext(this.GetType(), "BaselineEnd");
                }
                return this.baselineEndField;
            }
            set {
                this.baselineEndField = value;
            }
        }
        
        /// <remarks/>
        public DoubleUnitType LevelStart {
            get {
                if ((this.levelStartField != null)) {
                    this.levelStartField.SetResourceContext(this.GetType(), "LevelStart");
                }
                return this.levelStartField;
            }
            set {
                this.levelStartField = value;
            }
        }
        
        /// <remarks/>
        public DoubleUnitType LevelEnd {
            get {
                if ((this.levelEndField != null)) {
                    this.levelEndField.SetResourceContext(this.GetType(), "LevelEnd");
                }
                return this.levelEndField;
            }
            set {
                this.levelEndField = value;
            }
        }
    }
    
    /// <summary>
    /// A peak reference object.
    ///</summary>
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class PeakRefType: NonVersionedObjectBaseType, IPeakRefType {
        
        private CalibrationCurveRefType calibrationCurve_IDField;
        
        private CalibPeakRoleEnum calibPeakRoleField;
        
        private bool calibPeakRoleFieldSpecified;
        
        private bool qualifierPassedField;
        
        private bool qualifierPassedFieldSpecified;
        
        private double qualifierRatioRangeMaxField;
        
        private bool qualifierRatioRangeMaxFieldSpecified;
        
        private double qualifierRatioRangeMinField;
        
        private bool qualifierRatioRangeMinFieldSpecified;
        
        private QualifierRatioFitModeEnum qualifierRatioRangeFitModeField;
        
        private bool qualifierRatioRangeFitModeFieldSpecified;
        
        /// <remarks/>
        public CalibrationCurveRefType CalibrationCurve_ID {
            get {
                return this.calibrationCurve_IDField;
            }
            set {
                this.calibrationCurve_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="calibPeakRole")]
        public CalibPeakRoleEnum CalibPeakRole {
            get {
                return this.calibPeakRoleField;
            }
            set {
                this.calibPeakRoleField = value;
                this.calibPeakRoleFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="calibPeakRoleSpecified")]
        public bool CalibPeakRoleSpecified {
            get {
                return this.calibPeakRoleFieldSpecified;
            }
            set {
                this.calibPeakRoleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="qualifierPassed")]
        public bool QualifierPassed {
            get {
                return this.qualifierPassedField;
            }
            set {
                this.qualifierPassedField = value;
                this.qualifierPassedFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="qualifierPassedSpecified")]
        public bool QualifierPassedSpecified {
            get {
                return this.qualifierPassedFieldSpecified;
            }
            set {
                this.qualifierPassedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="qualifierRatioRangeMax")]
        public double QualifierRatioRangeMax {
            get {
                return this.qualifierRatioRangeMaxField;
            }
            set {
                this.qualifierRatioRangeMaxField = value;
                this.qualifierRatioRangeMaxFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="qualifierRatioRangeMaxSpecified")]
        public bool QualifierRatioRangeMaxSpecified {
            get {
                return this.qualifierRatioRangeMaxFieldSpecified;
            }
            set {
                this.qualifierRatioRangeMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="qualifierRatioRangeMin")]
        public double QualifierRatioRangeMin {
            get {
                return this.qualifierRatioRangeMinField;
            }
            set {
                this.qualifierRatioRangeMinField = value;
                this.qualifierRatioRangeMinFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="qualifierRatioRangeMinSpecified")]
        public bool QualifierRatioRangeMinSpecified {
            get {
                return this.qualifierRatioRangeMinFieldSpecified;
            }
            set {
                this.qualifierRatioRangeMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="qualifierRatioRangeFitMode")]
        public QualifierRatioFitModeEnum QualifierRatioRangeFitMode {
            get {
                return this.qualifierRatioRangeFitModeField;
            }
            set {
                this.qualifierRatioRangeFitModeField = value;
                this.qualifierRatioRangeFitModeFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="qualifierRatioRangeFitModeSpecified")]
        public bool QualifierRatioRangeFitModeSpecified {
            get {
                return this.qualifierRatioRangeFitModeFieldSpecified;
            }
            set {
                this.qualifierRatioRangeFitModeFieldSpecified = value;
            }
        }
    }
    
    /// <summary>
    /// A calibration curve reference object.
    ///</summary>
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class CalibrationCurveRefType: NonVersionedObjectBaseType {
    }
    
    /// <summary>
    /// An injection signal result reference object.
    ///</summary>
    [System.Xml.Serialization.XmlType(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class InjectionSignalResultRefType: NonVersionedObjectBaseType {
    }
}
