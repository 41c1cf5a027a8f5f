namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    using System.Data;
    
    
    public partial class OptimizedQuantDataSet : IQuantDataSet {
        public partial class TargetCompoundRow : ITargetCompoundRow {
            public string CalibrationRangeFilter {
                get {
                    if ((this._calibrationRangeFilter_HasValue == true)) {
                        return this._calibrationRangeFilter;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationRangeFilter\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._calibrationRangeFilter = value;
                    this._calibrationRangeFilter_HasValue = value != null;
                }
            }
            
            public bool IsCalibrationRangeFilterNull() {
                return (this._calibrationRangeFilter_HasValue == false);
            }
            
            public void SetCalibrationRangeFilterNull() {
                this._calibrationRangeFilter_HasValue = false;
            }
            
            public short CalibrationReferenceCompoundID {
                get {
                    if ((this._calibrationReferenceCompoundID_HasValue == true)) {
                        return this._calibrationReferenceCompoundID;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationReferenceCompoundID\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._calibrationReferenceCompoundID = value;
                    this._calibrationReferenceCompoundID_HasValue = true;
                }
            }
            
            public bool IsCalibrationReferenceCompoundIDNull() {
                return (this._calibrationReferenceCompoundID_HasValue == false);
            }
            
            public void SetCalibrationReferenceCompoundIDNull() {
                this._calibrationReferenceCompoundID_HasValue = false;
            }
            
            public double CapacityFactorLimit {
                get {
                    if ((this._capacityFactorLimit_HasValue == true)) {
                        return this._capacityFactorLimit;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CapacityFactorLimit\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._capacityFactorLimit = value;
                    this._capacityFactorLimit_HasValue = true;
                }
            }
            
            public bool IsCapacityFactorLimitNull() {
                return (this._capacityFactorLimit_HasValue == false);
            }
            
            public void SetCapacityFactorLimitNull() {
                this._capacityFactorLimit_HasValue = false;
            }
            
            public string CASNumber {
                get {
                    if ((this._cASNumber_HasValue == true)) {
                        return this._cASNumber;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CASNumber\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._cASNumber = value;
                    this._cASNumber_HasValue = value != null;
                }
            }
            
            public bool IsCASNumberNull() {
                return (this._cASNumber_HasValue == false);
            }
            
            public void SetCASNumberNull() {
                this._cASNumber_HasValue = false;
            }
            
            public double CCISTDResponseRatioLimitHigh {
                get {
                    if ((this._cCISTDResponseRatioLimitHigh_HasValue == true)) {
                        return this._cCISTDResponseRatioLimitHigh;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCISTDResponseRatioLimitHigh\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._cCISTDResponseRatioLimitHigh = value;
                    this._cCISTDResponseRatioLimitHigh_HasValue = true;
                }
            }
            
            public bool IsCCISTDResponseRatioLimitHighNull() {
                return (this._cCISTDResponseRatioLimitHigh_HasValue == false);
            }
            
            public void SetCCISTDResponseRatioLimitHighNull() {
                this._cCISTDResponseRatioLimitHigh_HasValue = false;
            }
            
            public double CCISTDResponseRatioLimitLow {
                get {
                    if ((this._cCISTDResponseRatioLimitLow_HasValue == true)) {
                        return this._cCISTDResponseRatioLimitLow;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCISTDResponseRatioLimitLow\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._cCISTDResponseRatioLimitLow = value;
                    this._cCISTDResponseRatioLimitLow_HasValue = true;
                }
            }
            
            public bool IsCCISTDResponseRatioLimitLowNull() {
                return (this._cCISTDResponseRatioLimitLow_HasValue == false);
            }
            
            public void SetCCISTDResponseRatioLimitLowNull() {
                this._cCISTDResponseRatioLimitLow_HasValue = false;
            }
            
            public double CCResponseRatioLimitHigh {
                get {
                    if ((this._cCResponseRatioLimitHigh_HasValue == true)) {
                        return this._cCResponseRatioLimitHigh;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCResponseRatioLimitHigh\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._cCResponseRatioLimitHigh = value;
                    this._cCResponseRatioLimitHigh_HasValue = true;
                }
            }
            
            public bool IsCCResponseRatioLimitHighNull() {
                return (this._cCResponseRatioLimitHigh_HasValue == false);
            }
            
            public void SetCCResponseRatioLimitHighNull() {
                this._cCResponseRatioLimitHigh_HasValue = false;
            }
            
            public double CCResponseRatioLimitLow {
                get {
                    if ((this._cCResponseRatioLimitLow_HasValue == true)) {
                        return this._cCResponseRatioLimitLow;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCResponseRatioLimitLow\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._cCResponseRatioLimitLow = value;
                    this._cCResponseRatioLimitLow_HasValue = true;
                }
            }
            
            public bool IsCCResponseRatioLimitLowNull() {
                return (this._cCResponseRatioLimitLow_HasValue == false);
            }
            
            public void SetCCResponseRatioLimitLowNull() {
                this._cCResponseRatioLimitLow_HasValue = false;
            }
            
            public double CellAcceleratorVoltage {
                get {
                    if ((this._cellAcceleratorVoltage_HasValue == true)) {
                        return this._cellAcceleratorVoltage;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CellAcceleratorVoltage\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._cellAcceleratorVoltage = value;
                    this._cellAcceleratorVoltage_HasValue = true;
                }
            }
            
            public bool IsCellAcceleratorVoltageNull() {
                return (this._cellAcceleratorVoltage_HasValue == false);
            }
            
            public void SetCellAcceleratorVoltageNull() {
                this._cellAcceleratorVoltage_HasValue = false;
            }
            
            public double CoelutionScoreLimit {
                get {
                    if ((this._coelutionScoreLimit_HasValue == true)) {
                        return this._coelutionScoreLimit;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CoelutionScoreLimit\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._coelutionScoreLimit = value;
                    this._coelutionScoreLimit_HasValue = true;
                }
            }
            
            public bool IsCoelutionScoreLimitNull() {
                return (this._coelutionScoreLimit_HasValue == false);
            }
            
            public void SetCoelutionScoreLimitNull() {
                this._coelutionScoreLimit_HasValue = false;
            }
            
            public double CollisionEnergy {
                get {
                    if ((this._collisionEnergy_HasValue == true)) {
                        return this._collisionEnergy;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergy\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._collisionEnergy = value;
                    this._collisionEnergy_HasValue = true;
                }
            }
            
            public bool IsCollisionEnergyNull() {
                return (this._collisionEnergy_HasValue == false);
            }
            
            public void SetCollisionEnergyNull() {
                this._collisionEnergy_HasValue = false;
            }
            
            public double CollisionEnergyDelta {
                get {
                    if ((this._collisionEnergyDelta_HasValue == true)) {
                        return this._collisionEnergyDelta;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergyDelta\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._collisionEnergyDelta = value;
                    this._collisionEnergyDelta_HasValue = true;
                }
            }
            
            public bool IsCollisionEnergyDeltaNull() {
                return (this._collisionEnergyDelta_HasValue == false);
            }
            
            public void SetCollisionEnergyDeltaNull() {
                this._collisionEnergyDelta_HasValue = false;
            }
            
            public double ColumnVoidTime {
                get {
                    if ((this._columnVoidTime_HasValue == true)) {
                        return this._columnVoidTime;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'ColumnVoidTime\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._columnVoidTime = value;
                    this._columnVoidTime_HasValue = true;
                }
            }
            
            public bool IsColumnVoidTimeNull() {
                return (this._columnVoidTime_HasValue == false);
            }
            
            public void SetColumnVoidTimeNull() {
                this._columnVoidTime_HasValue = false;
            }
            
            public bool CompoundApproved {
                get {
                    if ((this._compoundApproved_HasValue == true)) {
                        return this._compoundApproved;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundApproved\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._compoundApproved = value;
                    this._compoundApproved_HasValue = true;
                }
            }
            
            public bool IsCompoundApprovedNull() {
                return (this._compoundApproved_HasValue == false);
            }
            
            public void SetCompoundApprovedNull() {
                this._compoundApproved_HasValue = false;
            }
            
            public string CompoundGroup {
                get {
                    if ((this._compoundGroup_HasValue == true)) {
                        return this._compoundGroup;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundGroup\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._compoundGroup = value;
                    this._compoundGroup_HasValue = value != null;
                }
            }
            
            public bool IsCompoundGroupNull() {
                return (this._compoundGroup_HasValue == false);
            }
            
            public void SetCompoundGroupNull() {
                this._compoundGroup_HasValue = false;
            }
            
            public string CompoundMath {
                get {
                    if ((this._compoundMath_HasValue == true)) {
                        return this._compoundMath;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundMath\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._compoundMath = value;
                    this._compoundMath_HasValue = value != null;
                }
            }
            
            public bool IsCompoundMathNull() {
                return (this._compoundMath_HasValue == false);
            }
            
            public void SetCompoundMathNull() {
                this._compoundMath_HasValue = false;
            }
            
            public string CompoundName {
                get {
                    if ((this._compoundName_HasValue == true)) {
                        return this._compoundName;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundName\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._compoundName = value;
                    this._compoundName_HasValue = value != null;
                }
            }
            
            public bool IsCompoundNameNull() {
                return (this._compoundName_HasValue == false);
            }
            
            public void SetCompoundNameNull() {
                this._compoundName_HasValue = false;
            }
            
            public string CompoundType {
                get {
                    if ((this._compoundType_HasValue == true)) {
                        return this._compoundType;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundType\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._compoundType = value;
                    this._compoundType_HasValue = value != null;
                }
            }
            
            public bool IsCompoundTypeNull() {
                return (this._compoundType_HasValue == false);
            }
            
            public void SetCompoundTypeNull() {
                this._compoundType_HasValue = false;
            }
            
            public string ConcentrationUnits {
                get {
                    if ((this._concentrationUnits_HasValue == true)) {
                        return this._concentrationUnits;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConcentrationUnits\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._concentrationUnits = value;
                    this._concentrationUnits_HasValue = value != null;
                }
            }
            
            public bool IsConcentrationUnitsNull() {
                return (this._concentrationUnits_HasValue == false);
            }
            
            public void SetConcentrationUnitsNull() {
                this._concentrationUnits_HasValue = false;
            }
            
            public string CurveFit {
                get {
                    if ((this._curveFit_HasValue == true)) {
                        return this._curveFit;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFit\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._curveFit = value;
                    this._curveFit_HasValue = value != null;
                }
            }
            
            public bool IsCurveFitNull() {
                return (this._curveFit_HasValue == false);
            }
            
            public void SetCurveFitNull() {
                this._curveFit_HasValue = false;
            }
            
            public string CurveFitFormula {
                get {
                    if ((this._curveFitFormula_HasValue == true)) {
                        return this._curveFitFormula;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitFormula\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._curveFitFormula = value;
                    this._curveFitFormula_HasValue = value != null;
                }
            }
            
            public bool IsCurveFitFormulaNull() {
                return (this._curveFitFormula_HasValue == false);
            }
            
            public void SetCurveFitFormulaNull() {
                this._curveFitFormula_HasValue = false;
            }
            
            public double CurveFitLimitHigh {
                get {
                    if ((this._curveFitLimitHigh_HasValue == true)) {
                        return this._curveFitLimitHigh;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitLimitHigh\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._curveFitLimitHigh = value;
                    this._curveFitLimitHigh_HasValue = true;
                }
            }
            
            public bool IsCurveFitLimitHighNull() {
                return (this._curveFitLimitHigh_HasValue == false);
            }
            
            public void SetCurveFitLimitHighNull() {
                this._curveFitLimitHigh_HasValue = false;
            }
            
            public double CurveFitLimitLow {
                get {
                    if ((this._curveFitLimitLow_HasValue == true)) {
                        return this._curveFitLimitLow;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitLimitLow\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._curveFitLimitLow = value;
                    this._curveFitLimitLow_HasValue = true;
                }
            }
            
            public bool IsCurveFitLimitLowNull() {
                return (this._curveFitLimitLow_HasValue == false);
            }
            
            public void SetCurveFitLimitLowNull() {
                this._curveFitLimitLow_HasValue = false;
            }
            
            public double CurveFitMinimumR {
                get {
                    if ((this._curveFitMinimumR_HasValue == true)) {
                        return this._curveFitMinimumR;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitMinimumR\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._curveFitMinimumR = value;
                    this._curveFitMinimumR_HasValue = true;
                }
            }
            
            public bool IsCurveFitMinimumRNull() {
                return (this._curveFitMinimumR_HasValue == false);
            }
            
            public void SetCurveFitMinimumRNull() {
                this._curveFitMinimumR_HasValue = false;
            }
            
            public double CurveFitMinimumR2 {
                get {
                    if ((this._curveFitMinimumR2_HasValue == true)) {
                        return this._curveFitMinimumR2;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitMinimumR2\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._curveFitMinimumR2 = value;
                    this._curveFitMinimumR2_HasValue = true;
                }
            }
            
            public bool IsCurveFitMinimumR2Null() {
                return (this._curveFitMinimumR2_HasValue == false);
            }
            
            public void SetCurveFitMinimumR2Null() {
                this._curveFitMinimumR2_HasValue = false;
            }
            
            public string CurveFitOrigin {
                get {
                    if ((this._curveFitOrigin_HasValue == true)) {
                        return this._curveFitOrigin;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitOrigin\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._curveFitOrigin = value;
                    this._curveFitOrigin_HasValue = value != null;
                }
            }
            
            public bool IsCurveFitOriginNull() {
                return (this._curveFitOrigin_HasValue == false);
            }
            
            public void SetCurveFitOriginNull() {
                this._curveFitOrigin_HasValue = false;
            }
            
            public double CurveFitR {
                get {
                    if ((this._curveFitR_HasValue == true)) {
                        return this._curveFitR;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitR\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._curveFitR = value;
                    this._curveFitR_HasValue = true;
                }
            }
            
            public bool IsCurveFitRNull() {
                return (this._curveFitR_HasValue == false);
            }
            
            public void SetCurveFitRNull() {
                this._curveFitR_HasValue = false;
            }
            
            public double CurveFitR2 {
                get {
                    if ((this._curveFitR2_HasValue == true)) {
                        return this._curveFitR2;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitR2\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._curveFitR2 = value;
                    this._curveFitR2_HasValue = true;
                }
            }
            
            public bool IsCurveFitR2Null() {
                return (this._curveFitR2_HasValue == false);
            }
            
            public void SetCurveFitR2Null() {
                this._curveFitR2_HasValue = false;
            }
            
            public string CurveFitStatus {
                get {
                    if ((this._curveFitStatus_HasValue == true)) {
                        return this._curveFitStatus;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitStatus\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._curveFitStatus = value;
                    this._curveFitStatus_HasValue = value != null;
                }
            }
            
            public bool IsCurveFitStatusNull() {
                return (this._curveFitStatus_HasValue == false);
            }
            
            public void SetCurveFitStatusNull() {
                this._curveFitStatus_HasValue = false;
            }
            
            public string CurveFitWeight {
                get {
                    if ((this._curveFitWeight_HasValue == true)) {
                        return this._curveFitWeight;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitWeight\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._curveFitWeight = value;
                    this._curveFitWeight_HasValue = value != null;
                }
            }
            
            public bool IsCurveFitWeightNull() {
                return (this._curveFitWeight_HasValue == false);
            }
            
            public void SetCurveFitWeightNull() {
                this._curveFitWeight_HasValue = false;
            }
            
            public double DilutionHighestConcentration {
                get {
                    if ((this._dilutionHighestConcentration_HasValue == true)) {
                        return this._dilutionHighestConcentration;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'DilutionHighestConcentration\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._dilutionHighestConcentration = value;
                    this._dilutionHighestConcentration_HasValue = true;
                }
            }
            
            public bool IsDilutionHighestConcentrationNull() {
                return (this._dilutionHighestConcentration_HasValue == false);
            }
            
            public void SetDilutionHighestConcentrationNull() {
                this._dilutionHighestConcentration_HasValue = false;
            }
            
            public string DilutionPattern {
                get {
                    if ((this._dilutionPattern_HasValue == true)) {
                        return this._dilutionPattern;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'DilutionPattern\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._dilutionPattern = value;
                    this._dilutionPattern_HasValue = value != null;
                }
            }
            
            public bool IsDilutionPatternNull() {
                return (this._dilutionPattern_HasValue == false);
            }
            
            public void SetDilutionPatternNull() {
                this._dilutionPattern_HasValue = false;
            }
            
            public short DynamicTargetCompoundID {
                get {
                    if ((this._dynamicTargetCompoundID_HasValue == true)) {
                        return this._dynamicTargetCompoundID;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'DynamicTargetCompoundID\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._dynamicTargetCompoundID = value;
                    this._dynamicTargetCompoundID_HasValue = true;
                }
            }
            
            public bool IsDynamicTargetCompoundIDNull() {
                return (this._dynamicTargetCompoundID_HasValue == false);
            }
            
            public void SetDynamicTargetCompoundIDNull() {
                this._dynamicTargetCompoundID_HasValue = false;
            }
            
            public short DynamicTargetRank {
                get {
                    if ((this._dynamicTargetRank_HasValue == true)) {
                        return this._dynamicTargetRank;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'DynamicTargetRank\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._dynamicTargetRank = value;
                    this._dynamicTargetRank_HasValue = true;
                }
            }
            
            public bool IsDynamicTargetRankNull() {
                return (this._dynamicTargetRank_HasValue == false);
            }
            
            public void SetDynamicTargetRankNull() {
                this._dynamicTargetRank_HasValue = false;
            }
            
            public double ExpectedConcentration {
                get {
                    if ((this._expectedConcentration_HasValue == true)) {
                        return this._expectedConcentration;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedConcentration\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._expectedConcentration = value;
                    this._expectedConcentration_HasValue = true;
                }
            }
            
            public bool IsExpectedConcentrationNull() {
                return (this._expectedConcentration_HasValue == false);
            }
            
            public void SetExpectedConcentrationNull() {
                this._expectedConcentration_HasValue = false;
            }
            
            public double FragmentorVoltage {
                get {
                    if ((this._fragmentorVoltage_HasValue == true)) {
                        return this._fragmentorVoltage;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltage\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._fragmentorVoltage = value;
                    this._fragmentorVoltage_HasValue = true;
                }
            }
            
            public bool IsFragmentorVoltageNull() {
                return (this._fragmentorVoltage_HasValue == false);
            }
            
            public void SetFragmentorVoltageNull() {
                this._fragmentorVoltage_HasValue = false;
            }
            
            public double FragmentorVoltageDelta {
                get {
                    if ((this._fragmentorVoltageDelta_HasValue == true)) {
                        return this._fragmentorVoltageDelta;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltageDelta\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._fragmentorVoltageDelta = value;
                    this._fragmentorVoltageDelta_HasValue = true;
                }
            }
            
            public bool IsFragmentorVoltageDeltaNull() {
                return (this._fragmentorVoltageDelta_HasValue == false);
            }
            
            public void SetFragmentorVoltageDeltaNull() {
                this._fragmentorVoltageDelta_HasValue = false;
            }
            
            public double FullWidthHalfMaximumLimitHigh {
                get {
                    if ((this._fullWidthHalfMaximumLimitHigh_HasValue == true)) {
                        return this._fullWidthHalfMaximumLimitHigh;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximumLimitHigh\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._fullWidthHalfMaximumLimitHigh = value;
                    this._fullWidthHalfMaximumLimitHigh_HasValue = true;
                }
            }
            
            public bool IsFullWidthHalfMaximumLimitHighNull() {
                return (this._fullWidthHalfMaximumLimitHigh_HasValue == false);
            }
            
            public void SetFullWidthHalfMaximumLimitHighNull() {
                this._fullWidthHalfMaximumLimitHigh_HasValue = false;
            }
            
            public double FullWidthHalfMaximumLimitLow {
                get {
                    if ((this._fullWidthHalfMaximumLimitLow_HasValue == true)) {
                        return this._fullWidthHalfMaximumLimitLow;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximumLimitLow\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._fullWidthHalfMaximumLimitLow = value;
                    this._fullWidthHalfMaximumLimitLow_HasValue = true;
                }
            }
            
            public bool IsFullWidthHalfMaximumLimitLowNull() {
                return (this._fullWidthHalfMaximumLimitLow_HasValue == false);
            }
            
            public void SetFullWidthHalfMaximumLimitLowNull() {
                this._fullWidthHalfMaximumLimitLow_HasValue = false;
            }
            
            public short FullWidthHalfMaximumNoiseRangeMultiplier {
                get {
                    if ((this._fullWidthHalfMaximumNoiseRangeMultiplier_HasValue == true)) {
                        return this._fullWidthHalfMaximumNoiseRangeMultiplier;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximumNoiseRangeMultiplier\' in table \'TargetCompound" +
                                "\' is null.", null);
                    }
                }
                set {
                    this._fullWidthHalfMaximumNoiseRangeMultiplier = value;
                    this._fullWidthHalfMaximumNoiseRangeMultiplier_HasValue = true;
                }
            }
            
            public bool IsFullWidthHalfMaximumNoiseRangeMultiplierNull() {
                return (this._fullWidthHalfMaximumNoiseRangeMultiplier_HasValue == false);
            }
            
            public void SetFullWidthHalfMaximumNoiseRangeMultiplierNull() {
                this._fullWidthHalfMaximumNoiseRangeMultiplier_HasValue = false;
            }
            
            public string GraphicPeakChromatogram {
                get {
                    if ((this._graphicPeakChromatogram_HasValue == true)) {
                        return this._graphicPeakChromatogram;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakChromatogram\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._graphicPeakChromatogram = value;
                    this._graphicPeakChromatogram_HasValue = value != null;
                }
            }
            
            public bool IsGraphicPeakChromatogramNull() {
                return (this._graphicPeakChromatogram_HasValue == false);
            }
            
            public void SetGraphicPeakChromatogramNull() {
                this._graphicPeakChromatogram_HasValue = false;
            }
            
            public string GraphicPeakQualifiers {
                get {
                    if ((this._graphicPeakQualifiers_HasValue == true)) {
                        return this._graphicPeakQualifiers;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakQualifiers\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._graphicPeakQualifiers = value;
                    this._graphicPeakQualifiers_HasValue = value != null;
                }
            }
            
            public bool IsGraphicPeakQualifiersNull() {
                return (this._graphicPeakQualifiers_HasValue == false);
            }
            
            public void SetGraphicPeakQualifiersNull() {
                this._graphicPeakQualifiers_HasValue = false;
            }
            
            public string GraphicPeakSpectrum {
                get {
                    if ((this._graphicPeakSpectrum_HasValue == true)) {
                        return this._graphicPeakSpectrum;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakSpectrum\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._graphicPeakSpectrum = value;
                    this._graphicPeakSpectrum_HasValue = value != null;
                }
            }
            
            public bool IsGraphicPeakSpectrumNull() {
                return (this._graphicPeakSpectrum_HasValue == false);
            }
            
            public void SetGraphicPeakSpectrumNull() {
                this._graphicPeakSpectrum_HasValue = false;
            }
            
            public string GraphicTargetCompoundCalibration {
                get {
                    if ((this._graphicTargetCompoundCalibration_HasValue == true)) {
                        return this._graphicTargetCompoundCalibration;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicTargetCompoundCalibration\' in table \'TargetCompound\' i" +
                                "s null.", null);
                    }
                }
                set {
                    this._graphicTargetCompoundCalibration = value;
                    this._graphicTargetCompoundCalibration_HasValue = value != null;
                }
            }
            
            public bool IsGraphicTargetCompoundCalibrationNull() {
                return (this._graphicTargetCompoundCalibration_HasValue == false);
            }
            
            public void SetGraphicTargetCompoundCalibrationNull() {
                this._graphicTargetCompoundCalibration_HasValue = false;
            }
            
            public short ID {
                get {
                    if ((this._iD_HasValue == true)) {
                        return this._iD;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._iD = value;
                    this._iD_HasValue = true;
                }
            }
            
            public bool IsIDNull() {
                return (this._iD_HasValue == false);
            }
            
            public void SetIDNull() {
                this._iD_HasValue = false;
            }
            
            public string IntegrationParameters {
                get {
                    if ((this._integrationParameters_HasValue == true)) {
                        return this._integrationParameters;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParameters\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._integrationParameters = value;
                    this._integrationParameters_HasValue = value != null;
                }
            }
            
            public bool IsIntegrationParametersNull() {
                return (this._integrationParameters_HasValue == false);
            }
            
            public void SetIntegrationParametersNull() {
                this._integrationParameters_HasValue = false;
            }
            
            public bool IntegrationParametersModified {
                get {
                    if ((this._integrationParametersModified_HasValue == true)) {
                        return this._integrationParametersModified;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParametersModified\' in table \'TargetCompound\' is" +
                                " null.", null);
                    }
                }
                set {
                    this._integrationParametersModified = value;
                    this._integrationParametersModified_HasValue = true;
                }
            }
            
            public bool IsIntegrationParametersModifiedNull() {
                return (this._integrationParametersModified_HasValue == false);
            }
            
            public void SetIntegrationParametersModifiedNull() {
                this._integrationParametersModified_HasValue = false;
            }
            
            public string Integrator {
                get {
                    if ((this._integrator_HasValue == true)) {
                        return this._integrator;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'Integrator\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._integrator = value;
                    this._integrator_HasValue = value != null;
                }
            }
            
            public bool IsIntegratorNull() {
                return (this._integrator_HasValue == false);
            }
            
            public void SetIntegratorNull() {
                this._integrator_HasValue = false;
            }
            
            public string IonPolarity {
                get {
                    if ((this._ionPolarity_HasValue == true)) {
                        return this._ionPolarity;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'IonPolarity\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._ionPolarity = value;
                    this._ionPolarity_HasValue = value != null;
                }
            }
            
            public bool IsIonPolarityNull() {
                return (this._ionPolarity_HasValue == false);
            }
            
            public void SetIonPolarityNull() {
                this._ionPolarity_HasValue = false;
            }
            
            public string IonSource {
                get {
                    if ((this._ionSource_HasValue == true)) {
                        return this._ionSource;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'IonSource\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._ionSource = value;
                    this._ionSource_HasValue = value != null;
                }
            }
            
            public bool IsIonSourceNull() {
                return (this._ionSource_HasValue == false);
            }
            
            public void SetIonSourceNull() {
                this._ionSource_HasValue = false;
            }
            
            public short ISTDCompoundID {
                get {
                    if ((this._iSTDCompoundID_HasValue == true)) {
                        return this._iSTDCompoundID;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDCompoundID\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._iSTDCompoundID = value;
                    this._iSTDCompoundID_HasValue = true;
                }
            }
            
            public bool IsISTDCompoundIDNull() {
                return (this._iSTDCompoundID_HasValue == false);
            }
            
            public void SetISTDCompoundIDNull() {
                this._iSTDCompoundID_HasValue = false;
            }
            
            public double ISTDConcentration {
                get {
                    if ((this._iSTDConcentration_HasValue == true)) {
                        return this._iSTDConcentration;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDConcentration\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._iSTDConcentration = value;
                    this._iSTDConcentration_HasValue = true;
                }
            }
            
            public bool IsISTDConcentrationNull() {
                return (this._iSTDConcentration_HasValue == false);
            }
            
            public void SetISTDConcentrationNull() {
                this._iSTDConcentration_HasValue = false;
            }
            
            public bool ISTDFlag {
                get {
                    if ((this._iSTDFlag_HasValue == true)) {
                        return this._iSTDFlag;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDFlag\' in table \'TargetCompound\' is null.", null);
                    }
                }
                set {
                    this._iSTDFlag = value;
                    this._iSTDFlag_HasValue = true;
                }
            }
            
            public bool IsISTDFlagNull() {
                return (this._iSTDFlag_HasValue == false);
            }
            
            public void SetISTDFlagNull() {
                this._iSTDFlag_HasValue = false;
            }
        }
    }
}
