#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    public partial class OptimizedQuantDataSet : global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.IQuantDataSet {
        
        public partial class TargetCompoundRow : global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.ITargetCompoundRow {
            
            public string TriggeredTransitions {
                get {
                    if ((this._triggeredTransitions_HasValue == true)) {
                        return this._triggeredTransitions;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'TriggeredTransitions\' in table \'TargetCompound\' is null" +
                                ".");
                    }
                }
                set {
                    this._triggeredTransitions = value;
                    this._triggeredTransitions_HasValue = (value != null);
                }
            }
            
            public bool IsTriggeredTransitionsNull() {
                return (this._triggeredTransitions_HasValue == false);
            }
            
            public void SetTriggeredTransitionsNull() {
                this._triggeredTransitions_HasValue = false;
            }
            
            public string UncertaintyRelativeOrAbsolute {
                get {
                    if ((this._uncertaintyRelativeOrAbsolute_HasValue == true)) {
                        return this._uncertaintyRelativeOrAbsolute;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UncertaintyRelativeOrAbsolute\' in table \'TargetCompound\' is" +
                                " null.");
                    }
                }
                set {
                    this._uncertaintyRelativeOrAbsolute = value;
                    this._uncertaintyRelativeOrAbsolute_HasValue = (value != null);
                }
            }
            
            public bool IsUncertaintyRelativeOrAbsoluteNull() {
                return (this._uncertaintyRelativeOrAbsolute_HasValue == false);
            }
            
            public void SetUncertaintyRelativeOrAbsoluteNull() {
                this._uncertaintyRelativeOrAbsolute_HasValue = false;
            }
            
            public string UserAnnotation {
                get {
                    if ((this._userAnnotation_HasValue == true)) {
                        return this._userAnnotation;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserAnnotation\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._userAnnotation = value;
                    this._userAnnotation_HasValue = (value != null);
                }
            }
            
            public bool IsUserAnnotationNull() {
                return (this._userAnnotation_HasValue == false);
            }
            
            public void SetUserAnnotationNull() {
                this._userAnnotation_HasValue = false;
            }
            
            public double UserCustomCalculation {
                get {
                    if ((this._userCustomCalculation_HasValue == true)) {
                        return this._userCustomCalculation;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation\' in table \'TargetCompound\' is null" +
                                ".");
                    }
                }
                set {
                    this._userCustomCalculation = value;
                    this._userCustomCalculation_HasValue = true;
                }
            }
            
            public bool IsUserCustomCalculationNull() {
                return (this._userCustomCalculation_HasValue == false);
            }
            
            public void SetUserCustomCalculationNull() {
                this._userCustomCalculation_HasValue = false;
            }
            
            public double UserCustomCalculationLimitHigh {
                get {
                    if ((this._userCustomCalculationLimitHigh_HasValue == true)) {
                        return this._userCustomCalculationLimitHigh;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculationLimitHigh\' in table \'TargetCompound" +
                                "\' is null.");
                    }
                }
                set {
                    this._userCustomCalculationLimitHigh = value;
                    this._userCustomCalculationLimitHigh_HasValue = true;
                }
            }
            
            public bool IsUserCustomCalculationLimitHighNull() {
                return (this._userCustomCalculationLimitHigh_HasValue == false);
            }
            
            public void SetUserCustomCalculationLimitHighNull() {
                this._userCustomCalculationLimitHigh_HasValue = false;
            }
            
            public double UserCustomCalculationLimitLow {
                get {
                    if ((this._userCustomCalculationLimitLow_HasValue == true)) {
                        return this._userCustomCalculationLimitLow;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculationLimitLow\' in table \'TargetCompound\' " +
                                "is null.");
                    }
                }
                set {
                    this._userCustomCalculationLimitLow = value;
                    this._userCustomCalculationLimitLow_HasValue = true;
                }
            }
            
            public bool IsUserCustomCalculationLimitLowNull() {
                return (this._userCustomCalculationLimitLow_HasValue == false);
            }
            
            public void SetUserCustomCalculationLimitLowNull() {
                this._userCustomCalculationLimitLow_HasValue = false;
            }
            
            public string UserDefined {
                get {
                    if ((this._userDefined_HasValue == true)) {
                        return this._userDefined;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._userDefined = value;
                    this._userDefined_HasValue = (value != null);
                }
            }
            
            public bool IsUserDefinedNull() {
                return (this._userDefined_HasValue == false);
            }
            
            public void SetUserDefinedNull() {
                this._userDefined_HasValue = false;
            }
            
            public string UserDefined1 {
                get {
                    if ((this._userDefined1_HasValue == true)) {
                        return this._userDefined1;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined1\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._userDefined1 = value;
                    this._userDefined1_HasValue = (value != null);
                }
            }
            
            public bool IsUserDefined1Null() {
                return (this._userDefined1_HasValue == false);
            }
            
            public void SetUserDefined1Null() {
                this._userDefined1_HasValue = false;
            }
            
            public string UserDefined2 {
                get {
                    if ((this._userDefined2_HasValue == true)) {
                        return this._userDefined2;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined2\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._userDefined2 = value;
                    this._userDefined2_HasValue = (value != null);
                }
            }
            
            public bool IsUserDefined2Null() {
                return (this._userDefined2_HasValue == false);
            }
            
            public void SetUserDefined2Null() {
                this._userDefined2_HasValue = false;
            }
            
            public string UserDefined3 {
                get {
                    if ((this._userDefined3_HasValue == true)) {
                        return this._userDefined3;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined3\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._userDefined3 = value;
                    this._userDefined3_HasValue = (value != null);
                }
            }
            
            public bool IsUserDefined3Null() {
                return (this._userDefined3_HasValue == false);
            }
            
            public void SetUserDefined3Null() {
                this._userDefined3_HasValue = false;
            }
            
            public string UserDefined4 {
                get {
                    if ((this._userDefined4_HasValue == true)) {
                        return this._userDefined4;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined4\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._userDefined4 = value;
                    this._userDefined4_HasValue = (value != null);
                }
            }
            
            public bool IsUserDefined4Null() {
                return (this._userDefined4_HasValue == false);
            }
            
            public void SetUserDefined4Null() {
                this._userDefined4_HasValue = false;
            }
            
            public string UserDefined5 {
                get {
                    if ((this._userDefined5_HasValue == true)) {
                        return this._userDefined5;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined5\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._userDefined5 = value;
                    this._userDefined5_HasValue = (value != null);
                }
            }
            
            public bool IsUserDefined5Null() {
                return (this._userDefined5_HasValue == false);
            }
            
            public void SetUserDefined5Null() {
                this._userDefined5_HasValue = false;
            }
            
            public string UserDefined6 {
                get {
                    if ((this._userDefined6_HasValue == true)) {
                        return this._userDefined6;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined6\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._userDefined6 = value;
                    this._userDefined6_HasValue = (value != null);
                }
            }
            
            public bool IsUserDefined6Null() {
                return (this._userDefined6_HasValue == false);
            }
            
            public void SetUserDefined6Null() {
                this._userDefined6_HasValue = false;
            }
            
            public string UserDefined7 {
                get {
                    if ((this._userDefined7_HasValue == true)) {
                        return this._userDefined7;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined7\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._userDefined7 = value;
                    this._userDefined7_HasValue = (value != null);
                }
            }
            
            public bool IsUserDefined7Null() {
                return (this._userDefined7_HasValue == false);
            }
            
            public void SetUserDefined7Null() {
                this._userDefined7_HasValue = false;
            }
            
            public string UserDefined8 {
                get {
                    if ((this._userDefined8_HasValue == true)) {
                        return this._userDefined8;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined8\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._userDefined8 = value;
                    this._userDefined8_HasValue = (value != null);
                }
            }
            
            public bool IsUserDefined8Null() {
                return (this._userDefined8_HasValue == false);
            }
            
            public void SetUserDefined8Null() {
                this._userDefined8_HasValue = false;
            }
            
            public string UserDefined9 {
                get {
                    if ((this._userDefined9_HasValue == true)) {
                        return this._userDefined9;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined9\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._userDefined9 = value;
                    this._userDefined9_HasValue = (value != null);
                }
            }
            
            public bool IsUserDefined9Null() {
                return (this._userDefined9_HasValue == false);
            }
            
            public void SetUserDefined9Null() {
                this._userDefined9_HasValue = false;
            }
            
            public short UserDefinedTargetCompoundID {
                get {
                    if ((this._userDefinedTargetCompoundID_HasValue == true)) {
                        return this._userDefinedTargetCompoundID;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefinedTargetCompoundID\' in table \'TargetCompound\' is" +
                                " null.");
                    }
                }
                set {
                    this._userDefinedTargetCompoundID = value;
                    this._userDefinedTargetCompoundID_HasValue = true;
                }
            }
            
            public bool IsUserDefinedTargetCompoundIDNull() {
                return (this._userDefinedTargetCompoundID_HasValue == false);
            }
            
            public void SetUserDefinedTargetCompoundIDNull() {
                this._userDefinedTargetCompoundID_HasValue = false;
            }
            
            public string VerifiedIonType {
                get {
                    if ((this._verifiedIonType_HasValue == true)) {
                        return this._verifiedIonType;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'VerifiedIonType\' in table \'TargetCompound\' is null.");
                    }
                }
                set {
                    this._verifiedIonType = value;
                    this._verifiedIonType_HasValue = (value != null);
                }
            }
            
            public bool IsVerifiedIonTypeNull() {
                return (this._verifiedIonType_HasValue == false);
            }
            
            public void SetVerifiedIonTypeNull() {
                this._verifiedIonType_HasValue = false;
            }
            
            public double WavelengthExtractionRangeHigh {
                get {
                    if ((this._wavelengthExtractionRangeHigh_HasValue == true)) {
                        return this._wavelengthExtractionRangeHigh;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthExtractionRangeHigh\' in table \'TargetCompound\'" +
                                " is null.");
                    }
                }
                set {
                    this._wavelengthExtractionRangeHigh = value;
                    this._wavelengthExtractionRangeHigh_HasValue = true;
                }
            }
            
            public bool IsWavelengthExtractionRangeHighNull() {
                return (this._wavelengthExtractionRangeHigh_HasValue == false);
            }
            
            public void SetWavelengthExtractionRangeHighNull() {
                this._wavelengthExtractionRangeHigh_HasValue = false;
            }
            
            public double WavelengthExtractionRangeLow {
                get {
                    if ((this._wavelengthExtractionRangeLow_HasValue == true)) {
                        return this._wavelengthExtractionRangeLow;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthExtractionRangeLow\' in table \'TargetCompound\' " +
                                "is null.");
                    }
                }
                set {
                    this._wavelengthExtractionRangeLow = value;
                    this._wavelengthExtractionRangeLow_HasValue = true;
                }
            }
            
            public bool IsWavelengthExtractionRangeLowNull() {
                return (this._wavelengthExtractionRangeLow_HasValue == false);
            }
            
            public void SetWavelengthExtractionRangeLowNull() {
                this._wavelengthExtractionRangeLow_HasValue = false;
            }
            
            public double WavelengthReferenceRangeHigh {
                get {
                    if ((this._wavelengthReferenceRangeHigh_HasValue == true)) {
                        return this._wavelengthReferenceRangeHigh;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthReferenceRangeHigh\' in table \'TargetCompound\' " +
                                "is null.");
                    }
                }
                set {
                    this._wavelengthReferenceRangeHigh = value;
                    this._wavelengthReferenceRangeHigh_HasValue = true;
                }
            }
            
            public bool IsWavelengthReferenceRangeHighNull() {
                return (this._wavelengthReferenceRangeHigh_HasValue == false);
            }
            
            public void SetWavelengthReferenceRangeHighNull() {
                this._wavelengthReferenceRangeHigh_HasValue = false;
            }
            
            public double WavelengthReferenceRangeLow {
                get {
                    if ((this._wavelengthReferenceRangeLow_HasValue == true)) {
                        return this._wavelengthReferenceRangeLow;
                    }
                    else {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthReferenceRangeLow\' in table \'TargetCompound\' i" +
                                "s null.");
                    }
                }
                set {
                    this._wavelengthReferenceRangeLow = value;
                    this._wavelengthReferenceRangeLow_HasValue = true;
                }
            }
            
            public bool IsWavelengthReferenceRangeLowNull() {
                return (this._wavelengthReferenceRangeLow_HasValue == false);
            }
            
            public void SetWavelengthReferenceRangeLowNull() {
                this._wavelengthReferenceRangeLow_HasValue = false;
            }
        }
    }
}

#pragma warning restore 1591
