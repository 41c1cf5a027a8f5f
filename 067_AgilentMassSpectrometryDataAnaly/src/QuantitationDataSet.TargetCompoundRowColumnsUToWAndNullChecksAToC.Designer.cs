using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {

  public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {
        public partial class TargetCompoundRow : global::System.Data.DataRow, ITargetCompoundRow {

            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserAnnotation {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserAnnotationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserAnnotation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserAnnotationColumn] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double UserCustomCalculation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.UserCustomCalculationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation\' in table \'TargetCompound\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserCustomCalculationColumn] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double UserCustomCalculationLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.UserCustomCalculationLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculationLimitHigh\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserCustomCalculationLimitHighColumn] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double UserCustomCalculationLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.UserCustomCalculationLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculationLimitLow\' in table \'TargetCompound\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserCustomCalculationLimitLowColumn] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefinedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefinedColumn] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined1 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefined1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined1\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefined1Column] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined2 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefined2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined2\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefined2Column] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined3 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefined3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined3\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefined3Column] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined4 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefined4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined4\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefined4Column] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined5 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefined5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined5\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefined5Column] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined6 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefined6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined6\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefined6Column] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined7 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefined7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined7\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefined7Column] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined8 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefined8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined8\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefined8Column] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string UserDefined9 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefined9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined9\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefined9Column] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short UserDefinedTargetCompoundID {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.UserDefinedTargetCompoundIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefinedTargetCompoundID\' in table \'TargetCompound\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefinedTargetCompoundIDColumn] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string VerifiedIonType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.VerifiedIonTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VerifiedIonType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.VerifiedIonTypeColumn] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double WavelengthExtractionRangeHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.WavelengthExtractionRangeHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthExtractionRangeHigh\' in table \'TargetCompound\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.WavelengthExtractionRangeHighColumn] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double WavelengthExtractionRangeLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.WavelengthExtractionRangeLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthExtractionRangeLow\' in table \'TargetCompound\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.WavelengthExtractionRangeLowColumn] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double WavelengthReferenceRangeHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.WavelengthReferenceRangeHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthReferenceRangeHigh\' in table \'TargetCompound\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.WavelengthReferenceRangeHighColumn] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double WavelengthReferenceRangeLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.WavelengthReferenceRangeLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthReferenceRangeLow\' in table \'TargetCompound\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.WavelengthReferenceRangeLowColumn] = value;
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public BatchRow BatchRowParent {
                get {
                    return ((BatchRow)(this.GetParentRow(this.Table.ParentRelations["FK_Batch_TargetCompound"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_Batch_TargetCompound"]);
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetCompoundRow TargetCompoundRowParent {
                get {
                    return ((TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["TargetCompound_ISTDCompoundID"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["TargetCompound_ISTDCompoundID"]);
                }
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAccuracyLimitMultiplierLOQNull() {
                return this.IsNull(this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAccuracyLimitMultiplierLOQNull() {
                this[this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAccuracyMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAccuracyMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAgilentIDNull() {
                return this.IsNull(this.tableTargetCompound.AgilentIDColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAgilentIDNull() {
                this[this.tableTargetCompound.AgilentIDColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAlternativePeakCriteriaNull() {
                return this.IsNull(this.tableTargetCompound.AlternativePeakCriteriaColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAlternativePeakCriteriaNull() {
                this[this.tableTargetCompound.AlternativePeakCriteriaColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAlternativePeakIDNull() {
                return this.IsNull(this.tableTargetCompound.AlternativePeakIDColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAlternativePeakIDNull() {
                this[this.tableTargetCompound.AlternativePeakIDColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAreaCorrectionFactorNull() {
                return this.IsNull(this.tableTargetCompound.AreaCorrectionFactorColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAreaCorrectionFactorNull() {
                this[this.tableTargetCompound.AreaCorrectionFactorColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAreaCorrectionSelectedMZNull() {
                return this.IsNull(this.tableTargetCompound.AreaCorrectionSelectedMZColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAreaCorrectionSelectedMZNull() {
                this[this.tableTargetCompound.AreaCorrectionSelectedMZColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAreaCorrectionMZNull() {
                return this.IsNull(this.tableTargetCompound.AreaCorrectionMZColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAreaCorrectionMZNull() {
                this[this.tableTargetCompound.AreaCorrectionMZColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAverageRelativeRetentionTimeNull() {
                return this.IsNull(this.tableTargetCompound.AverageRelativeRetentionTimeColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAverageRelativeRetentionTimeNull() {
                this[this.tableTargetCompound.AverageRelativeRetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAverageResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.AverageResponseFactorColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAverageResponseFactorNull() {
                this[this.tableTargetCompound.AverageResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsAverageResponseFactorRSDNull() {
                return this.IsNull(this.tableTargetCompound.AverageResponseFactorRSDColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetAverageResponseFactorRSDNull() {
                this[this.tableTargetCompound.AverageResponseFactorRSDColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsBlankResponseOffsetNull() {
                return this.IsNull(this.tableTargetCompound.BlankResponseOffsetColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetBlankResponseOffsetNull() {
                this[this.tableTargetCompound.BlankResponseOffsetColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCalibrationRangeFilterNull() {
                return this.IsNull(this.tableTargetCompound.CalibrationRangeFilterColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCalibrationRangeFilterNull() {
                this[this.tableTargetCompound.CalibrationRangeFilterColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCalibrationReferenceCompoundIDNull() {
                return this.IsNull(this.tableTargetCompound.CalibrationReferenceCompoundIDColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCalibrationReferenceCompoundIDNull() {
                this[this.tableTargetCompound.CalibrationReferenceCompoundIDColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCapacityFactorLimitNull() {
                return this.IsNull(this.tableTargetCompound.CapacityFactorLimitColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCapacityFactorLimitNull() {
                this[this.tableTargetCompound.CapacityFactorLimitColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCASNumberNull() {
                return this.IsNull(this.tableTargetCompound.CASNumberColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCASNumberNull() {
                this[this.tableTargetCompound.CASNumberColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCCISTDResponseRatioLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.CCISTDResponseRatioLimitHighColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCCISTDResponseRatioLimitHighNull() {
                this[this.tableTargetCompound.CCISTDResponseRatioLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCCISTDResponseRatioLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.CCISTDResponseRatioLimitLowColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCCISTDResponseRatioLimitLowNull() {
                this[this.tableTargetCompound.CCISTDResponseRatioLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCCResponseRatioLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.CCResponseRatioLimitHighColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCCResponseRatioLimitHighNull() {
                this[this.tableTargetCompound.CCResponseRatioLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCCResponseRatioLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.CCResponseRatioLimitLowColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCCResponseRatioLimitLowNull() {
                this[this.tableTargetCompound.CCResponseRatioLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCellAcceleratorVoltageNull() {
                return this.IsNull(this.tableTargetCompound.CellAcceleratorVoltageColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCellAcceleratorVoltageNull() {
                this[this.tableTargetCompound.CellAcceleratorVoltageColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCoelutionScoreLimitNull() {
                return this.IsNull(this.tableTargetCompound.CoelutionScoreLimitColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCoelutionScoreLimitNull() {
                this[this.tableTargetCompound.CoelutionScoreLimitColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCollisionEnergyNull() {
                return this.IsNull(this.tableTargetCompound.CollisionEnergyColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCollisionEnergyNull() {
                this[this.tableTargetCompound.CollisionEnergyColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCollisionEnergyDeltaNull() {
                return this.IsNull(this.tableTargetCompound.CollisionEnergyDeltaColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCollisionEnergyDeltaNull() {
                this[this.tableTargetCompound.CollisionEnergyDeltaColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsColumnVoidTimeNull() {
                return this.IsNull(this.tableTargetCompound.ColumnVoidTimeColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetColumnVoidTimeNull() {
                this[this.tableTargetCompound.ColumnVoidTimeColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCompoundApprovedNull() {
                return this.IsNull(this.tableTargetCompound.CompoundApprovedColumn);
            }
            
            [DebuggerNonUserCodeAttribute()]
            [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCompoundApprovedNull() {
                this[this.tableTargetCompound.CompoundApprovedColumn] = global::System.Convert.DBNull;
            }
        }
  }
}
#pragma warning restore 1591
