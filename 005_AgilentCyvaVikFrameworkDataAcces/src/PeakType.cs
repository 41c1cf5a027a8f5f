namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel {
    #pragma warning disable 1591

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdObjectModelGenerator", "0.1.20711.9999")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-agilent-com:acaml21")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeakType : NonVersionedObjectBaseType, IPeakType {

        private TimePeriodType retentionTimeField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType numberField;

        private PeakTypeEnum typeField;

        private TimePeriodType relativeRetentionTimeField;
        
        private TimePeriodType relativeRetentionTime_EPField;
        
        private TimePeriodType corrExpRetTimeField;
        
        private string referencePeakIdentifierField;
        
        private DoubleUnitType areaField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType areaPercentField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType areaSumField;
        
        private DoubleUnitType heightField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType heightPercentField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType heightSumField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType heightToValleyRatioBeforeField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType heightToValleyRatioAfterField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType symmetryField;
        
        private TimePeriodType beginTimeField;

        private TimePeriodType endTimeField;
        
        private string baselineCodeField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType baselineStartField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType baselineEndField;
        
        private DoubleUnitType levelStartField;
        
        private DoubleUnitType levelEndField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType capacityFactorField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType excessField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType statisticalMoment0Field;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType statisticalMoment1Field;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType statisticalMoment2Field;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType statisticalMoment3Field;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType statisticalMoment4Field;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType plate2SigmaField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType plate3SigmaField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType plate4SigmaField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType plate5SigmaField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType platesPerMeter_EPField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType platesPerMeter_USPField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType platesPerMeter_JPField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType platesPerMeter_AOHField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType platesStatisticalField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType platesPerMeter_EMGField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType platesPerColumn_FoleyDorseyField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType platesPerMeter_FoleyDorseyField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType theoreticalPlates_EPField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType theoreticalPlates_USPField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType theoreticalPlates_JPField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType theoreticalPlates_AOHField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType theoreticalPlates_EMGField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType resolution_EPField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType resolution5SigmaField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType resolution_USPField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType resolution_USP_HHField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType resolution_AOHField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType resolution_DABField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType resolution_JPField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType resolution_EMGField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType resolutionStatisticalField;

        private DoubleUnitType selectivityField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType skewField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType tailingFactorField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType widthBaseField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType width2SigmaField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType width3SigmaField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType width4SigmaField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType width5SigmaField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType width_5PercField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType width_10PercField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType width_50PercField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType widthTangentField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType noiseField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType noise6SigmaField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType signalToNoiseField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType signalToNoise6SigmaField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType signalToNoiseUSPField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType signalToNoiseEPField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType rSDPercentField;
        
        private TimePeriodType downInflectionBaselineTimeField;
        
        private DoubleUnitType downInflectionBaselineYField;
        
        private TimePeriodType upInflectionBaselineTimeField;
        
        private DoubleUnitType upInflectionBaselineYField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType downSlopeSimilarityField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType upSlopeSimilarityField;

        private TimePeriodType inflectionTimeField;

        private DoubleUnitType inflectionYField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType asymmetry_10PercField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType asymmetry_5SigmaPercField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType lambdaMaxField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType lambdaMinField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType similarityIndexField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType peakValleyRatioField;
        
        private TimePeriodType centroidTimeField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType purityField;
        
        private bool purityPassedField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType threePointPurityField;
        
        private BaselineModelEnum baselineModelField;
        
        private bool baselineModelFieldSpecified;

        private BaselineParametersType baselineParametersField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType baselineRetentionHeightField;

        private UVSpectrumSearchResultsType uVSpectrumSearchResultsField;
        
        private MSSpectrumSearchResultsType mSSpectrumSearchResultsField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType kovatsIndexField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType responseRatioField;

        private AssociatedSpectraType associatedSpectraField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType frontTangentSlopeField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType frontTangentOffsetField;

        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType tailTangentSlopeField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType tailTangentOffsetField;
        
        private Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType qualifierMass;
        
        private System.Collections.Generic.List<CustomFieldType> complexCustomFieldsField;
        
        private SimpleCustomFieldsType simpleCustomFieldsField;

        private PeakTechSpecType techSpecField;

        public PeakType() {
            this.typeField = Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.PeakTypeEnum.Unknown;
        }

        public TimePeriodType RetentionTime {
            get {
                if (this.retentionTimeField != null) this.retentionTimeField.SetResourceContext(this.GetType(), "RetentionTime");
                return this.retentionTimeField;
            }
            set {
                this.retentionTimeField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IntegerType Number {
            get {
                if (this.numberField != null) this.numberField.SetResourceContext(this.GetType(), "Number");
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.PeakTypeEnum.Unknown)]
        public PeakTypeEnum Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        public TimePeriodType RelativeRetentionTime {
            get {
                if (this.relativeRetentionTimeField != null) this.relativeRetentionTimeField.SetResourceContext(this.GetType(), "RelativeRetentionTime");
                return this.relativeRetentionTimeField;
            }
            set {
                this.relativeRetentionTimeField = value;
            }
        }

        public TimePeriodType RelativeRetentionTime_EP {
            get {
                if (this.relativeRetentionTime_EPField != null) this.relativeRetentionTime_EPField.SetResourceContext(this.GetType(), "RelativeRetentionTime_EP");
                return this.relativeRetentionTime_EPField;
            }
            set {
                this.relativeRetentionTime_EPField = value;
            }
        }
        
        public TimePeriodType CorrExpRetTime {
            get {
                if (this.corrExpRetTimeField != null) this.corrExpRetTimeField.SetResourceContext(this.GetType(), "CorrExpRetTime");
                return this.corrExpRetTimeField;
            }
            set {
                this.corrExpRetTimeField = value;
            }
        }
        
        public string ReferencePeakIdentifier {
            get {
                return this.referencePeakIdentifierField;
            }
            set {
                this.referencePeakIdentifierField = value;
            }
        }
        
        public DoubleUnitType Area {
            get {
                if (this.areaField != null) this.areaField.SetResourceContext(this.GetType(), "Area");
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType AreaPercent {
            get {
                if (this.areaPercentField != null) this.areaPercentField.SetResourceContext(this.GetType(), "AreaPercent");
                return this.areaPercentField;
            }
            set {
                this.areaPercentField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType AreaSum {
            get {
                if (this.areaSumField != null) this.areaSumField.SetResourceContext(this.GetType(), "AreaSum");
                return this.areaSumField;
            }
            set {
                this.areaSumField = value;
            }
        }
        
        public DoubleUnitType Height {
            get {
                if (this.heightField != null) this.heightField.SetResourceContext(this.GetType(), "Height");
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType HeightPercent {
            get {
                if (this.heightPercentField != null) this.heightPercentField.SetResourceContext(this.GetType(), "HeightPercent");
                return this.heightPercentField;
            }
            set {
                this.heightPercentField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType HeightSum {
            get {
                if (this.heightSumField != null) this.heightSumField.SetResourceContext(this.GetType(), "HeightSum");
                return this.heightSumField;
            }
            set {
                this.heightSumField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType HeightToValleyRatioBefore {
            get {
                if (this.heightToValleyRatioBeforeField != null) this.heightToValleyRatioBeforeField.SetResourceContext(this.GetType(), "HeightToValleyRatioBefore");
                return this.heightToValleyRatioBeforeField;
            }
            set {
                this.heightToValleyRatioBeforeField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType HeightToValleyRatioAfter {
            get {
                if (this.heightToValleyRatioAfterField != null) this.heightToValleyRatioAfterField.SetResourceContext(this.GetType(), "HeightToValleyRatioAfter");
                return this.heightToValleyRatioAfterField;
            }
            set {
                this.heightToValleyRatioAfterField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Symmetry {
            get {
                if (this.symmetryField != null) this.symmetryField.SetResourceContext(this.GetType(), "Symmetry");
                return this.symmetryField;
            }
            set {
                this.symmetryField = value;
            }
        }

        public TimePeriodType BeginTime {
            get {
                if (this.beginTimeField != null) this.beginTimeField.SetResourceContext(this.GetType(), "BeginTime");
                return this.beginTimeField;
            }
            set {
                this.beginTimeField = value;
            }
        }

        public TimePeriodType EndTime {
            get {
                if (this.endTimeField != null) this.endTimeField.SetResourceContext(this.GetType(), "EndTime");
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        public string BaselineCode {
            get {
                return this.baselineCodeField;
            }
            set {
                this.baselineCodeField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType BaselineStart {
            get {
                if (this.baselineStartField != null) this.baselineStartField.SetResourceContext(this.GetType(), "BaselineStart");
                return this.baselineStartField;
            }
            set {
                this.baselineStartField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType BaselineEnd {
            get {
                if (this.baselineEndField != null) this.baselineEndField.SetResourceContext(this.GetType(), "BaselineEnd");
                return this.baselineEndField;
            }
            set {
                this.baselineEndField = value;
            }
        }
        
        public DoubleUnitType LevelStart {
            get {
                if (this.levelStartField != null) this.levelStartField.SetResourceContext(this.GetType(), "LevelStart");
                return this.levelStartField;
            }
            set {
                this.levelStartField = value;
            }
        }
        
        public DoubleUnitType LevelEnd {
            get {
                if (this.levelEndField != null) this.levelEndField.SetResourceContext(this.GetType(), "LevelEnd");
                return this.levelEndField;
            }
            set {
                this.levelEndField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType CapacityFactor {
            get {
                if (this.capacityFactorField != null) this.capacityFactorField.SetResourceContext(this.GetType(), "CapacityFactor");
                return this.capacityFactorField;
            }
            set {
                this.capacityFactorField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Excess {
            get {
                if (this.excessField != null) this.excessField.SetResourceContext(this.GetType(), "Excess");
                return this.excessField;
            }
            set {
                this.excessField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType StatisticalMoment0 {
            get {
                if (this.statisticalMoment0Field != null) this.statisticalMoment0Field.SetResourceContext(this.GetType(), "StatisticalMoment0");
                return this.statisticalMoment0Field;
            }
            set {
                this.statisticalMoment0Field = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType StatisticalMoment1 {
            get {
                if (this.statisticalMoment1Field != null) this.statisticalMoment1Field.SetResourceContext(this.GetType(), "StatisticalMoment1");
                return this.statisticalMoment1Field;
            }
            set {
                this.statisticalMoment1Field = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType StatisticalMoment2 {
            get {
                if (this.statisticalMoment2Field != null) this.statisticalMoment2Field.SetResourceContext(this.GetType(), "StatisticalMoment2");
                return this.statisticalMoment2Field;
            }
            set {
                this.statisticalMoment2Field = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType StatisticalMoment3 {
            get {
                if (this.statisticalMoment3Field != null) this.statisticalMoment3Field.SetResourceContext(this.GetType(), "StatisticalMoment3");
                return this.statisticalMoment3Field;
            }
            set {
                this.statisticalMoment3Field = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType StatisticalMoment4 {
            get {
                if (this.statisticalMoment4Field != null) this.statisticalMoment4Field.SetResourceContext(this.GetType(), "StatisticalMoment4");
                return this.statisticalMoment4Field;
            }
            set {
                this.statisticalMoment4Field = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Plate2Sigma {
            get {
                if (this.plate2SigmaField != null) this.plate2SigmaField.SetResourceContext(this.GetType(), "Plate2Sigma");
                return this.plate2SigmaField;
            }
            set {
                this.plate2SigmaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Plate3Sigma {
            get {
                if (this.plate3SigmaField != null) this.plate3SigmaField.SetResourceContext(this.GetType(), "Plate3Sigma");
                return this.plate3SigmaField;
            }
            set {
                this.plate3SigmaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Plate4Sigma {
            get {
                if (this.plate4SigmaField != null) this.plate4SigmaField.SetResourceContext(this.GetType(), "Plate4Sigma");
                return this.plate4SigmaField;
            }
            set {
                this.plate4SigmaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Plate5Sigma {
            get {
                if (this.plate5SigmaField != null) this.plate5SigmaField.SetResourceContext(this.GetType(), "Plate5Sigma");
                return this.plate5SigmaField;
            }
            set {
                this.plate5SigmaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType PlatesPerMeter_EP {
            get {
                if (this.platesPerMeter_EPField != null) this.platesPerMeter_EPField.SetResourceContext(this.GetType(), "PlatesPerMeter_EP");
                return this.platesPerMeter_EPField;
            }
            set {
                this.platesPerMeter_EPField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType PlatesPerMeter_USP {
            get {
                if (this.platesPerMeter_USPField != null) this.platesPerMeter_USPField.SetResourceContext(this.GetType(), "PlatesPerMeter_USP");
                return this.platesPerMeter_USPField;
            }
            set {
                this.platesPerMeter_USPField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType PlatesPerMeter_JP {
            get {
                if (this.platesPerMeter_JPField != null) this.platesPerMeter_JPField.SetResourceContext(this.GetType(), "PlatesPerMeter_JP");
                return this.platesPerMeter_JPField;
            }
            set {
                this.platesPerMeter_JPField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType PlatesPerMeter_AOH {
            get {
                if (this.platesPerMeter_AOHField != null) this.platesPerMeter_AOHField.SetResourceContext(this.GetType(), "PlatesPerMeter_AOH");
                return this.platesPerMeter_AOHField;
            }
            set {
                this.platesPerMeter_AOHField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType PlatesStatistical {
            get {
                if (this.platesStatisticalField != null) this.platesStatisticalField.SetResourceContext(this.GetType(), "PlatesStatistical");
                return this.platesStatisticalField;
            }
            set {
                this.platesStatisticalField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType PlatesPerMeter_EMG {
            get {
                if (this.platesPerMeter_EMGField != null) this.platesPerMeter_EMGField.SetResourceContext(this.GetType(), "PlatesPerMeter_EMG");
                return this.platesPerMeter_EMGField;
            }
            set {
                this.platesPerMeter_EMGField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType PlatesPerColumn_FoleyDorsey {
            get {
                if (this.platesPerColumn_FoleyDorseyField != null) this.platesPerColumn_FoleyDorseyField.SetResourceContext(this.GetType(), "PlatesPerColumn_FoleyDorsey");
                return this.platesPerColumn_FoleyDorseyField;
            }
            set {
                this.platesPerColumn_FoleyDorseyField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType PlatesPerMeter_FoleyDorsey {
            get {
                if (this.platesPerMeter_FoleyDorseyField != null) this.platesPerMeter_FoleyDorseyField.SetResourceContext(this.GetType(), "PlatesPerMeter_FoleyDorsey");
                return this.platesPerMeter_FoleyDorseyField;
            }
            set {
                this.platesPerMeter_FoleyDorseyField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType TheoreticalPlates_EP {
            get {
                if (this.theoreticalPlates_EPField != null) this.theoreticalPlates_EPField.SetResourceContext(this.GetType(), "TheoreticalPlates_EP");
                return this.theoreticalPlates_EPField;
            }
            set {
                this.theoreticalPlates_EPField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType TheoreticalPlates_USP {
            get {
                if (this.theoreticalPlates_USPField != null) this.theoreticalPlates_USPField.SetResourceContext(this.GetType(), "TheoreticalPlates_USP");
                return this.theoreticalPlates_USPField;
            }
            set {
                this.theoreticalPlates_USPField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType TheoreticalPlates_JP {
            get {
                if (this.theoreticalPlates_JPField != null) this.theoreticalPlates_JPField.SetResourceContext(this.GetType(), "TheoreticalPlates_JP");
                return this.theoreticalPlates_JPField;
            }
            set {
                this.theoreticalPlates_JPField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType TheoreticalPlates_AOH {
            get {
                if (this.theoreticalPlates_AOHField != null) this.theoreticalPlates_AOHField.SetResourceContext(this.GetType(), "TheoreticalPlates_AOH");
                return this.theoreticalPlates_AOHField;
            }
            set {
                this.theoreticalPlates_AOHField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType TheoreticalPlates_EMG {
            get {
                if (this.theoreticalPlates_EMGField != null) this.theoreticalPlates_EMGField.SetResourceContext(this.GetType(), "TheoreticalPlates_EMG");
                return this.theoreticalPlates_EMGField;
            }
            set {
                this.theoreticalPlates_EMGField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Resolution_EP {
            get {
                if (this.resolution_EPField != null) this.resolution_EPField.SetResourceContext(this.GetType(), "Resolution_EP");
                return this.resolution_EPField;
            }
            set {
                this.resolution_EPField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Resolution5Sigma {
            get {
                if (this.resolution5SigmaField != null) this.resolution5SigmaField.SetResourceContext(this.GetType(), "Resolution5Sigma");
                return this.resolution5SigmaField;
            }
            set {
                this.resolution5SigmaField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Resolution_USP {
            get {
                if (this.resolution_USPField != null) this.resolution_USPField.SetResourceContext(this.GetType(), "Resolution_USP");
                return this.resolution_USPField;
            }
            set {
                this.resolution_USPField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Resolution_USP_HH {
            get {
                if (this.resolution_USP_HHField != null) this.resolution_USP_HHField.SetResourceContext(this.GetType(), "Resolution_USP_HH");
                return this.resolution_USP_HHField;
            }
            set {
                this.resolution_USP_HHField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Resolution_AOH {
            get {
                if (this.resolution_AOHField != null) this.resolution_AOHField.SetResourceContext(this.GetType(), "Resolution_AOH");
                return this.resolution_AOHField;
            }
            set {
                this.resolution_AOHField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Resolution_DAB {
            get {
                if (this.resolution_DABField != null) this.resolution_DABField.SetResourceContext(this.GetType(), "Resolution_DAB");
                return this.resolution_DABField;
            }
            set {
                this.resolution_DABField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Resolution_JP {
            get {
                if (this.resolution_JPField != null) this.resolution_JPField.SetResourceContext(this.GetType(), "Resolution_JP");
                return this.resolution_JPField;
            }
            set {
                this.resolution_JPField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Resolution_EMG {
            get {
                if (this.resolution_EMGField != null) this.resolution_EMGField.SetResourceContext(this.GetType(), "Resolution_EMG");
                return this.resolution_EMGField;
            }
            set {
                this.resolution_EMGField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType ResolutionStatistical {
            get {
                if (this.resolutionStatisticalField != null) this.resolutionStatisticalField.SetResourceContext(this.GetType(), "ResolutionStatistical");
                return this.resolutionStatisticalField;
            }
            set {
                this.resolutionStatisticalField = value;
            }
        }

        public DoubleUnitType Selectivity {
            get {
                if (this.selectivityField != null) this.selectivityField.SetResourceContext(this.GetType(), "Selectivity");
                return this.selectivityField;
            }
            set {
                this.selectivityField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Skew {
            get {
                if (this.skewField != null) this.skewField.SetResourceContext(this.GetType(), "Skew");
                return this.skewField;
            }
            set {
                this.skewField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType TailingFactor {
            get {
                if (this.tailingFactorField != null) this.tailingFactorField.SetResourceContext(this.GetType(), "TailingFactor");
                return this.tailingFactorField;
            }
            set {
                this.tailingFactorField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType WidthBase {
            get {
                if (this.widthBaseField != null) this.widthBaseField.SetResourceContext(this.GetType(), "WidthBase");
                return this.widthBaseField;
            }
            set {
                this.widthBaseField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Width2Sigma {
            get {
                if (this.width2SigmaField != null) this.width2SigmaField.SetResourceContext(this.GetType(), "Width2Sigma");
                return this.width2SigmaField;
            }
            set {
                this.width2SigmaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Width3Sigma {
            get {
                if (this.width3SigmaField != null) this.width3SigmaField.SetResourceContext(this.GetType(), "Width3Sigma");
                return this.width3SigmaField;
            }
            set {
                this.width3SigmaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Width4Sigma {
            get {
                if (this.width4SigmaField != null) this.width4SigmaField.SetResourceContext(this.GetType(), "Width4Sigma");
                return this.width4SigmaField;
            }
            set {
                this.width4SigmaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Width5Sigma {
            get {
                if (this.width5SigmaField != null) this.width5SigmaField.SetResourceContext(this.GetType(), "Width5Sigma");
                return this.width5SigmaField;
            }
            set {
                this.width5SigmaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Width_5Perc {
            get {
                if (this.width_5PercField != null) this.width_5PercField.SetResourceContext(this.GetType(), "Width_5Perc");
                return this.width_5PercField;
            }
            set {
                this.width_5PercField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Width_10Perc {
            get {
                if (this.width_10PercField != null) this.width_10PercField.SetResourceContext(this.GetType(), "Width_10Perc");
                return this.width_10PercField;
            }
            set {
                this.width_10PercField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Width_50Perc {
            get {
                if (this.width_50PercField != null) this.width_50PercField.SetResourceContext(this.GetType(), "Width_50Perc");
                return this.width_50PercField;
            }
            set {
                this.width_50PercField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType WidthTangent {
            get {
                if (this.widthTangentField != null) this.widthTangentField.SetResourceContext(this.GetType(), "WidthTangent");
                return this.widthTangentField;
            }
            set {
                this.widthTangentField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Noise {
            get {
                if (this.noiseField != null) this.noiseField.SetResourceContext(this.GetType(), "Noise");
                return this.noiseField;
            }
            set {
                this.noiseField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Noise6Sigma {
            get {
                if (this.noise6SigmaField != null) this.noise6SigmaField.SetResourceContext(this.GetType(), "Noise6Sigma");
                return this.noise6SigmaField;
            }
            set {
                this.noise6SigmaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType SignalToNoise {
            get {
                if (this.signalToNoiseField != null) this.signalToNoiseField.SetResourceContext(this.GetType(), "SignalToNoise");
                return this.signalToNoiseField;
            }
            set {
                this.signalToNoiseField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType SignalToNoise6Sigma {
            get {
                if (this.signalToNoise6SigmaField != null) this.signalToNoise6SigmaField.SetResourceContext(this.GetType(), "SignalToNoise6Sigma");
                return this.signalToNoise6SigmaField;
            }
            set {
                this.signalToNoise6SigmaField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType SignalToNoiseUSP {
            get {
                if (this.signalToNoiseUSPField != null) this.signalToNoiseUSPField.SetResourceContext(this.GetType(), "SignalToNoiseUSP");
                return this.signalToNoiseUSPField;
            }
            set {
                this.signalToNoiseUSPField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType SignalToNoiseEP {
            get {
                if (this.signalToNoiseEPField != null) this.signalToNoiseEPField.SetResourceContext(this.GetType(), "SignalToNoiseEP");
                return this.signalToNoiseEPField;
            }
            set {
                this.signalToNoiseEPField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType RSDPercent {
            get {
                if (this.rSDPercentField != null) this.rSDPercentField.SetResourceContext(this.GetType(), "RSDPercent");
                return this.rSDPercentField;
            }
            set {
                this.rSDPercentField = value;
            }
        }

        public TimePeriodType DownInflectionBaselineTime {
            get {
                if (this.downInflectionBaselineTimeField != null) this.downInflectionBaselineTimeField.SetResourceContext(this.GetType(), "DownInflectionBaselineTime");
                return this.downInflectionBaselineTimeField;
            }
            set {
                this.downInflectionBaselineTimeField = value;
            }
        }

        public DoubleUnitType DownInflectionBaselineY {
            get {
                if (this.downInflectionBaselineYField != null) this.downInflectionBaselineYField.SetResourceContext(this.GetType(), "DownInflectionBaselineY");
                return this.downInflectionBaselineYField;
            }
            set {
                this.downInflectionBaselineYField = value;
            }
        }

        public TimePeriodType UpInflectionBaselineTime {
            get {
                if (this.upInflectionBaselineTimeField != null) this.upInflectionBaselineTimeField.SetResourceContext(this.GetType(), "UpInflectionBaselineTime");
                return this.upInflectionBaselineTimeField;
            }
            set {
                this.upInflectionBaselineTimeField = value;
            }
        }

        public DoubleUnitType UpInflectionBaselineY {
            get {
                if (this.upInflectionBaselineYField != null) this.upInflectionBaselineYField.SetResourceContext(this.GetType(), "UpInflectionBaselineY");
                return this.upInflectionBaselineYField;
            }
            set {
                this.upInflectionBaselineYField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType DownSlopeSimilarity {
            get {
                if (this.downSlopeSimilarityField != null) this.downSlopeSimilarityField.SetResourceContext(this.GetType(), "DownSlopeSimilarity");
                return this.downSlopeSimilarityField;
            }
            set {
                this.downSlopeSimilarityField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType UpSlopeSimilarity {
            get {
                if (this.upSlopeSimilarityField != null) this.upSlopeSimilarityField.SetResourceContext(this.GetType(), "UpSlopeSimilarity");
                return this.upSlopeSimilarityField;
            }
            set {
                this.upSlopeSimilarityField = value;
            }
        }

        public TimePeriodType InflectionTime {
            get {
                if (this.inflectionTimeField != null) this.inflectionTimeField.SetResourceContext(this.GetType(), "InflectionTime");
                return this.inflectionTimeField;
            }
            set {
                this.inflectionTimeField = value;
            }
        }

        public DoubleUnitType InflectionY {
            get {
                if (this.inflectionYField != null) this.inflectionYField.SetResourceContext(this.GetType(), "InflectionY");
                return this.inflectionYField;
            }
            set {
                this.inflectionYField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Asymmetry_10Perc {
            get {
                if (this.asymmetry_10PercField != null) this.asymmetry_10PercField.SetResourceContext(this.GetType(), "Asymmetry_10Perc");
                return this.asymmetry_10PercField;
            }
            set {
                this.asymmetry_10PercField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Asymmetry_5SigmaPerc {
            get {
                if (this.asymmetry_5SigmaPercField != null) this.asymmetry_5SigmaPercField.SetResourceContext(this.GetType(), "Asymmetry_5SigmaPerc");
                return this.asymmetry_5SigmaPercField;
            }
            set {
                this.asymmetry_5SigmaPercField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType LambdaMax {
            get {
                if (this.lambdaMaxField != null) this.lambdaMaxField.SetResourceContext(this.GetType(), "LambdaMax");
                return this.lambdaMaxField;
            }
            set {
                this.lambdaMaxField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType LambdaMin {
            get {
                if (this.lambdaMinField != null) this.lambdaMinField.SetResourceContext(this.GetType(), "LambdaMin");
                return this.lambdaMinField;
            }
            set {
                this.lambdaMinField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType SimilarityIndex {
            get {
                if (this.similarityIndexField != null) this.similarityIndexField.SetResourceContext(this.GetType(), "SimilarityIndex");
                return this.similarityIndexField;
            }
            set {
                this.similarityIndexField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType PeakValleyRatio {
            get {
                if (this.peakValleyRatioField != null) this.peakValleyRatioField.SetResourceContext(this.GetType(), "PeakValleyRatio");
                return this.peakValleyRatioField;
            }
            set {
                this.peakValleyRatioField = value;
            }
        }
        
        public TimePeriodType CentroidTime {
            get {
                if (this.centroidTimeField != null) this.centroidTimeField.SetResourceContext(this.GetType(), "CentroidTime");
                return this.centroidTimeField;
            }
            set {
                this.centroidTimeField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType Purity {
            get {
                if (this.purityField != null) this.purityField.SetResourceContext(this.GetType(), "Purity");
                return this.purityField;
            }
            set {
                this.purityField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType ThreePointPurity {
            get {
                if (this.threePointPurityField != null) this.threePointPurityField.SetResourceContext(this.GetType(), "ThreePointPurity");
                return this.threePointPurityField;
            }
            set {
                this.threePointPurityField = value;
            }
        }

        public bool PurityPassed {
            get {
                return this.purityPassedField;
            }
            set {
                this.purityPassedField = value;
            }
        }
        
        public BaselineModelEnum BaselineModel {
            get {
                return this.baselineModelField;
            }
            set {
                this.baselineModelField = value;
                this.baselineModelFieldSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaselineModelSpecified {
            get {
                return this.baselineModelFieldSpecified;
            }
            set {
                this.baselineModelFieldSpecified = value;
            }
        }

        public BaselineParametersType BaselineParameters {
            get {
                return this.baselineParametersField;
            }
            set {
                this.baselineParametersField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType BaselineRetentionHeight {
            get {
                if (this.baselineRetentionHeightField != null) this.baselineRetentionHeightField.SetResourceContext(this.GetType(), "BaselineRetentionHeight");
                return this.baselineRetentionHeightField;
            }
            set {
                this.baselineRetentionHeightField = value;
            }
        }

        public UVSpectrumSearchResultsType UVSpectrumSearchResults {
            get {
                return this.uVSpectrumSearchResultsField;
            }
            set {
                this.uVSpectrumSearchResultsField = value;
            }
        }
        
        public MSSpectrumSearchResultsType MSSpectrumSearchResults {
            get {
                return this.mSSpectrumSearchResultsField;
            }
            set {
                this.mSSpectrumSearchResultsField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType KovatsIndex {
            get {
                if (this.kovatsIndexField != null) this.kovatsIndexField.SetResourceContext(this.GetType(), "KovatsIndex");
                return this.kovatsIndexField;
            }
            set {
                this.kovatsIndexField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType ResponseRatio {
            get {
                if (this.responseRatioField != null) this.responseRatioField.SetResourceContext(this.GetType(), "ResponseRatio");
                return this.responseRatioField;
            }
            set {
                this.responseRatioField = value;
            }
        }

        public AssociatedSpectraType AssociatedSpectra {
            get {
                return this.associatedSpectraField;
            }
            set {
                this.associatedSpectraField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType FrontTangentSlope {
            get {
                if (this.frontTangentSlopeField != null) this.frontTangentSlopeField.SetResourceContext(this.GetType(), "FrontTangentSlope");
                return this.frontTangentSlopeField;
            }
            set {
                this.frontTangentSlopeField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType FrontTangentOffset {
            get {
                if (this.frontTangentOffsetField != null) this.frontTangentOffsetField.SetResourceContext(this.GetType(), "FrontTangentOffset");
                return this.frontTangentOffsetField;
            }
            set {
                this.frontTangentOffsetField = value;
            }
        }

        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType TailTangentSlope {
            get {
                if (this.tailTangentSlopeField != null) this.tailTangentSlopeField.SetResourceContext(this.GetType(), "TailTangentSlope");
                return this.tailTangentSlopeField;
            }
            set {
                this.tailTangentSlopeField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType TailTangentOffset {
            get {
                if (this.tailTangentOffsetField != null) this.tailTangentOffsetField.SetResourceContext(this.GetType(), "TailTangentOffset");
                return this.tailTangentOffsetField;
            }
            set {
                this.tailTangentOffsetField = value;
            }
        }
        
        public Agilent.CyvaVik.Framework.DataAccess.CoreTypes.DoubleType QualifierMass {
            get {
                if (this.qualifierMass != null) this.qualifierMass.SetResourceContext(this.GetType(), "QualifierMass");
                return this.qualifierMass;
            }
            set {
                this.qualifierMass = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("CustomField", IsNullable=false)]
        public System.Collections.Generic.List<CustomFieldType> ComplexCustomFields {
            get {
                return this.complexCustomFieldsField;
            }
            set {
                this.complexCustomFieldsField = value;
            }
        }
        
        public SimpleCustomFieldsType SimpleCustomFields {
            get {
                return this.simpleCustomFieldsField;
            }
            set {
                this.simpleCustomFieldsField = value;
            }
        }

        public PeakTechSpecType TechSpec {
            get {
                return this.techSpecField;
            }
            set {
                this.techSpecField = value;
            }
        }
    }
}
