#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {

    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {

        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class CalibrationDataTable : global::System.Data.TypedTableBase<CalibrationRow> {

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;

            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            private bool m_columnEventsDisabled;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _LevelIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _LevelIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _CalibrationSTDAcquisitionDateTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _CalibrationSTDAcquisitionDateTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _CalibrationSTDPathNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _CalibrationSTDPathNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _CalibrationTypeChanging;

            private global::System.Data.DataColumnChangeEventHandler _CalibrationTypeChanged;

            private global::System.Data.DataColumnChangeEventHandler _LevelAverageCounterChanging;

            private global::System.Data.DataColumnChangeEventHandler _LevelAverageCounterChanged;

            private global::System.Data.DataColumnChangeEventHandler _LevelConcentrationChanging;

            private global::System.Data.DataColumnChangeEventHandler _LevelConcentrationChanged;

            private global::System.Data.DataColumnChangeEventHandler _LevelEnableChanging;

            private global::System.Data.DataColumnChangeEventHandler _LevelEnableChanged;

            private global::System.Data.DataColumnChangeEventHandler _LevelLastUpdateTimeChanging;

            private global::System.Data.DataColumnChangeEventHandler _LevelLastUpdateTimeChanged;

            private global::System.Data.DataColumnChangeEventHandler _LevelNameChanging;

            private global::System.Data.DataColumnChangeEventHandler _LevelNameChanged;

            private global::System.Data.DataColumnChangeEventHandler _LevelResponseChanging;

            private global::System.Data.DataColumnChangeEventHandler _LevelResponseChanged;

            private global::System.Data.DataColumnChangeEventHandler _LevelResponseFactorChanging;

            private global::System.Data.DataColumnChangeEventHandler _LevelResponseFactorChanged;

            private global::System.Data.DataColumnChangeEventHandler _LevelRSDChanging;

            private global::System.Data.DataColumnChangeEventHandler _LevelRSDChanged;

            private global::System.Data.DataColumn columnBatchID;

            private global::System.Data.DataColumn columnSampleID;

            private global::System.Data.DataColumn columnCompoundID;

            private global::System.Data.DataColumn columnLevelID;

            private global::System.Data.DataColumn columnCalibrationSTDAcquisitionDateTime;

            private global::System.Data.DataColumn columnCalibrationSTDPathName;

            private global::System.Data.DataColumn columnCalibrationType;

            private global::System.Data.DataColumn columnLevelAverageCounter;

            private global::System.Data.DataColumn columnLevelConcentration;

            private global::System.Data.DataColumn columnLevelEnable;

            private global::System.Data.DataColumn columnLevelLastUpdateTime;

            private global::System.Data.DataColumn columnLevelName;

            private global::System.Data.DataColumn columnLevelResponse;

            private global::System.Data.DataColumn columnLevelResponseFactor;

            private global::System.Data.DataColumn columnLevelRSD;

            public bool ColumnEventsDisabled {
                get { return m_columnEventsDisabled; }
                set { m_columnEventsDisabled = value; }
            }

            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanging {
                add {
                    this._BatchIDChanging += value;
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
                remove {
                    this._BatchIDChanging -= value;
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanged {
                add {
                    this._BatchIDChanged += value;
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
                remove {
                    this._BatchIDChanged -= value;
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanging {
                add {
                    this._SampleIDChanging += value;
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
                remove {
                    this._SampleIDChanging -= value;
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanged {
                add {
                    this._SampleIDChanged += value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
                remove {
                    this._SampleIDChanged -= value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanging {
                add {
                    this._CompoundIDChanging += value;
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
                remove {
                    this._CompoundIDChanging -= value;
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanged {
                add {
                    this._CompoundIDChanged += value;
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
                remove {
                    this._CompoundIDChanged -= value;
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelIDChanging {
                add {
                    this._LevelIDChanging += value;
                    this._changingDelegateTable["LevelID"] = this._LevelIDChanging;
                }
                remove {
                    this._LevelIDChanging -= value;
                    this._changingDelegateTable["LevelID"] = this._LevelIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelIDChanged {
                add {
                    this._LevelIDChanged += value;
                    this._changedDelegateTable["LevelID"] = this._LevelIDChanged;
                }
                remove {
                    this._LevelIDChanged -= value;
                    this._changedDelegateTable["LevelID"] = this._LevelIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CalibrationSTDAcquisitionDateTimeChanging {
                add {
                    this._CalibrationSTDAcquisitionDateTimeChanging += value;
                    this._changingDelegateTable["CalibrationSTDAcquisitionDateTime"] = this._CalibrationSTDAcquisitionDateTimeChanging;
                }
                remove {
                    this._CalibrationSTDAcquisitionDateTimeChanging -= value;
                    this._changingDelegateTable["CalibrationSTDAcquisitionDateTime"] = this._CalibrationSTDAcquisitionDateTimeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CalibrationSTDAcquisitionDateTimeChanged {
                add {
                    this._CalibrationSTDAcquisitionDateTimeChanged += value;
                    this._changedDelegateTable["CalibrationSTDAcquisitionDateTime"] = this._CalibrationSTDAcquisitionDateTimeChanged;
                }
                remove {
                    this._CalibrationSTDAcquisitionDateTimeChanged -= value;
                    this._changedDelegateTable["CalibrationSTDAcquisitionDateTime"] = this._CalibrationSTDAcquisitionDateTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CalibrationSTDPathNameChanging {
                add {
                    this._CalibrationSTDPathNameChanging += value;
                    this._changingDelegateTable["CalibrationSTDPathName"] = this._CalibrationSTDPathNameChanging;
                }
                remove {
                    this._CalibrationSTDPathNameChanging -= value;
                    this._changingDelegateTable["CalibrationSTDPathName"] = this._CalibrationSTDPathNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CalibrationSTDPathNameChanged {
                add {
                    this._CalibrationSTDPathNameChanged += value;
                    this._changedDelegateTable["CalibrationSTDPathName"] = this._CalibrationSTDPathNameChanged;
                }
                remove {
                    this._CalibrationSTDPathNameChanged -= value;
                    this._changedDelegateTable["CalibrationSTDPathName"] = this._CalibrationSTDPathNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CalibrationTypeChanging {
                add {
                    this._CalibrationTypeChanging += value;
                    this._changingDelegateTable["CalibrationType"] = this._CalibrationTypeChanging;
                }
                remove {
                    this._CalibrationTypeChanging -= value;
                    this._changingDelegateTable["CalibrationType"] = this._CalibrationTypeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CalibrationTypeChanged {
                add {
                    this._CalibrationTypeChanged += value;
                    this._changedDelegateTable["CalibrationType"] = this._CalibrationTypeChanged;
                }
                remove {
                    this._CalibrationTypeChanged -= value;
                    this._changedDelegateTable["CalibrationType"] = this._CalibrationTypeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelAverageCounterChanging {
                add {
                    this._LevelAverageCounterChanging += value;
                    this._changingDelegateTable["LevelAverageCounter"] = this._LevelAverageCounterChanging;
                }
                remove {
                    this._LevelAverageCounterChanging -= value;
                    this._changingDelegateTable["LevelAverageCounter"] = this._LevelAverageCounterChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelAverageCounterChanged {
                add {
                    this._LevelAverageCounterChanged += value;
                    this._changedDelegateTable["LevelAverageCounter"] = this._LevelAverageCounterChanged;
                }
                remove {
                    this._LevelAverageCounterChanged -= value;
                    this._changedDelegateTable["LevelAverageCounter"] = this._LevelAverageCounterChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelConcentrationChanging {
                add {
                    this._LevelConcentrationChanging += value;
                    this._changingDelegateTable["LevelConcentration"] = this._LevelConcentrationChanging;
                }
                remove {
                    this._LevelConcentrationChanging -= value;
                    this._changingDelegateTable["LevelConcentration"] = this._LevelConcentrationChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelConcentrationChanged {
                add {
                    this._LevelConcentrationChanged += value;
                    this._changedDelegateTable["LevelConcentration"] = this._LevelConcentrationChanged;
                }
                remove {
                    this._LevelConcentrationChanged -= value;
                    this._changedDelegateTable["LevelConcentration"] = this._LevelConcentrationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelEnableChanging {
                add {
                    this._LevelEnableChanging += value;
                    this._changingDelegateTable["LevelEnable"] = this._LevelEnableChanging;
                }
                remove {
                    this._LevelEnableChanging -= value;
                    this._changingDelegateTable["LevelEnable"] = this._LevelEnableChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelEnableChanged {
                add {
                    this._LevelEnableChanged += value;
                    this._changedDelegateTable["LevelEnable"] = this._LevelEnableChanged;
                }
                remove {
                    this._LevelEnableChanged -= value;
                    this._changedDelegateTable["LevelEnable"] = this._LevelEnableChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelLastUpdateTimeChanging {
                add {
                    this._LevelLastUpdateTimeChanging += value;
                    this._changingDelegateTable["LevelLastUpdateTime"] = this._LevelLastUpdateTimeChanging;
                }
                remove {
                    this._LevelLastUpdateTimeChanging -= value;
                    this._changingDelegateTable["LevelLastUpdateTime"] = this._LevelLastUpdateTimeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelLastUpdateTimeChanged {
                add {
                    this._LevelLastUpdateTimeChanged += value;
                    this._changedDelegateTable["LevelLastUpdateTime"] = this._LevelLastUpdateTimeChanged;
                }
                remove {
                    this._LevelLastUpdateTimeChanged -= value;
                    this._changedDelegateTable["LevelLastUpdateTime"] = this._LevelLastUpdateTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelNameChanging {
                add {
                    this._LevelNameChanging += value;
                    this._changingDelegateTable["LevelName"] = this._LevelNameChanging;
                }
                remove {
                    this._LevelNameChanging -= value;
                    this._changingDelegateTable["LevelName"] = this._LevelNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelNameChanged {
                add {
                    this._LevelNameChanged += value;
                    this._changedDelegateTable["LevelName"] = this._LevelNameChanged;
                }
                remove {
                    this._LevelNameChanged -= value;
                    this._changedDelegateTable["LevelName"] = this._LevelNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelResponseChanging {
                add {
                    this._LevelResponseChanging += value;
                    this._changingDelegateTable["LevelResponse"] = this._LevelResponseChanging;
                }
                remove {
                    this._LevelResponseChanging -= value;
                    this._changingDelegateTable["LevelResponse"] = this._LevelResponseChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelResponseChanged {
                add {
                    this._LevelResponseChanged += value;
                    this._changedDelegateTable["LevelResponse"] = this._LevelResponseChanged;
                }
                remove {
                    this._LevelResponseChanged -= value;
                    this._changedDelegateTable["LevelResponse"] = this._LevelResponseChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelResponseFactorChanging {
                add {
                    this._LevelResponseFactorChanging += value;
                    this._changingDelegateTable["LevelResponseFactor"] = this._LevelResponseFactorChanging;
                }
                remove {
                    this._LevelResponseFactorChanging -= value;
                    this._changingDelegateTable["LevelResponseFactor"] = this._LevelResponseFactorChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelResponseFactorChanged {
                add {
                    this._LevelResponseFactorChanged += value;
                    this._changedDelegateTable["LevelResponseFactor"] = this._LevelResponseFactorChanged;
                }
                remove {
                    this._LevelResponseFactorChanged -= value;
                    this._changedDelegateTable["LevelResponseFactor"] = this._LevelResponseFactorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelRSDChanging {
                add {
                    this._LevelRSDChanging += value;
                    this._changingDelegateTable["LevelRSD"] = this._LevelRSDChanging;
                }
                remove {
                    this._LevelRSDChanging -= value;
                    this._changingDelegateTable["LevelRSD"] = this._LevelRSDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler LevelRSDChanged {
                add {
                    this._LevelRSDChanged += value;
                    this._changedDelegateTable["LevelRSD"] = this._LevelRSDChanged;
                }
                remove {
                    this._LevelRSDChanged -= value;
                    this._changedDelegateTable["LevelRSD"] = this._LevelRSDChanged;
                }
            }

            private void BeginInit() {
                base.BeginInit();
                this._changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
            }

            protected override void OnColumnChanging(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanging(e);
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                if (this._changingDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    global::System.Data.DataColumnChangeEventHandler d = this._changingDelegateTable[e.Column.ColumnName];
                    if ((d != null)) {
                        d(this, e);
                    }
                }
            }

            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanged(e);
                if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
                if (this._changedDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    global::System.Data.DataColumnChangeEventHandler d = this._changedDelegateTable[e.Column.ColumnName];
                    if ((d != null)) {
                        d(this, e);
                    }
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public CalibrationDataTable() {
                this.TableName = "Calibration";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal CalibrationDataTable(global::System.Data.DataTable table) {
                this.BeginInit();
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected CalibrationDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this._changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BatchIDColumn {
                get {
                    return this.columnBatchID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SampleIDColumn {
                get {
                    return this.columnSampleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CompoundIDColumn {
                get {
                    return this.columnCompoundID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LevelIDColumn {
                get {
                    return this.columnLevelID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CalibrationSTDAcquisitionDateTimeColumn {
                get {
                    return this.columnCalibrationSTDAcquisitionDateTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CalibrationSTDPathNameColumn {
                get {
                    return this.columnCalibrationSTDPathName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CalibrationTypeColumn {
                get {
                    return this.columnCalibrationType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LevelAverageCounterColumn {
                get {
                    return this.columnLevelAverageCounter;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LevelConcentrationColumn {
                get {
                    return this.columnLevelConcentration;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LevelEnableColumn {
                get {
                    return this.columnLevelEnable;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LevelLastUpdateTimeColumn {
                get {
                    return this.columnLevelLastUpdateTime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LevelNameColumn {
                get {
                    return this.columnLevelName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LevelResponseColumn {
                get {
                    return this.columnLevelResponse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LevelResponseFactorColumn {
                get {
                    return this.columnLevelResponseFactor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn LevelRSDColumn {
                get {
                    return this.columnLevelRSD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public CalibrationRow this[int index] {
                get {
                    return ((CalibrationRow)(this.Rows[index]));
                }
            }

            public event CalibrationRowChangeEventHandler CalibrationRowChanging;

            public event CalibrationRowChangeEventHandler CalibrationRowChanged;

            public event CalibrationRowChangeEventHandler CalibrationRowDeleting;

            public event CalibrationRowChangeEventHandler CalibrationRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddCalibrationRow(CalibrationRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public CalibrationRow FindByBatchIDSampleIDCompoundIDLevelID(short batchID, short sampleID, short compoundID, short levelID) {
                return ((CalibrationRow)(this.Rows.Find(new object[] {
                            batchID,
                            sampleID,
                            compoundID,
                            levelID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                CalibrationDataTable cln = ((CalibrationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CalibrationDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnLevelID = base.Columns["LevelID"];
                this.columnCalibrationSTDAcquisitionDateTime = base.Columns["CalibrationSTDAcquisitionDateTime"];
                this.columnCalibrationSTDPathName = base.Columns["CalibrationSTDPathName"];
                this.columnCalibrationType = base.Columns["CalibrationType"];
                this.columnLevelAverageCounter = base.Columns["LevelAverageCounter"];
                this.columnLevelConcentration = base.Columns["LevelConcentration"];
                this.columnLevelEnable = base.Columns["LevelEnable"];
                this.columnLevelLastUpdateTime = base.Columns["LevelLastUpdateTime"];
                this.columnLevelName = base.Columns["LevelName"];
                this.columnLevelResponse = base.Columns["LevelResponse"];
                this.columnLevelResponseFactor = base.Columns["LevelResponseFactor"];
                this.columnLevelRSD = base.Columns["LevelRSD"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnLevelID = new global::System.Data.DataColumn("LevelID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelID);
                this.columnCalibrationSTDAcquisitionDateTime = new global::System.Data.DataColumn("CalibrationSTDAcquisitionDateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationSTDAcquisitionDateTime);
                this.columnCalibrationSTDPathName = new global::System.Data.DataColumn("CalibrationSTDPathName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationSTDPathName);
                this.columnCalibrationType = new global::System.Data.DataColumn("CalibrationType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationType);
                this.columnLevelAverageCounter = new global::System.Data.DataColumn("LevelAverageCounter", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelAverageCounter);
                this.columnLevelConcentration = new global::System.Data.DataColumn("LevelConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelConcentration);
                this.columnLevelEnable = new global::System.Data.DataColumn("LevelEnable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelEnable);
                this.columnLevelLastUpdateTime = new global::System.Data.DataColumn("LevelLastUpdateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelLastUpdateTime);
                this.columnLevelName = new global::System.Data.DataColumn("LevelName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelName);
                this.columnLevelResponse = new global::System.Data.DataColumn("LevelResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelResponse);
                this.columnLevelResponseFactor = new global::System.Data.DataColumn("LevelResponseFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelResponseFactor);
                this.columnLevelRSD = new global::System.Data.DataColumn("LevelRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelRSD);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CalibrationKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnLevelID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnLevelID.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public CalibrationRow NewCalibrationRow() {
                return ((CalibrationRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CalibrationRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(CalibrationRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.CalibrationRowChanged != null)) {
                    this.CalibrationRowChanged(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.CalibrationRowChanging != null)) {
                    this.CalibrationRowChanging(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.CalibrationRowDeleted != null)) {
                    this.CalibrationRowDeleted(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.CalibrationRowDeleting != null)) {
                    this.CalibrationRowDeleting(this, new CalibrationRowChangeEvent(((CalibrationRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveCalibrationRow(CalibrationRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QuantitationDataSet ds = new QuantitationDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "CalibrationDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                xs.Add(ds.GetSchemaSerializable());
                return type;
            }
        }

        public partial class CalibrationRow : global::System.Data.DataRow, ICalibrationRow {

            private CalibrationDataTable tableCalibration;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal CalibrationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCalibration = ((CalibrationDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short BatchID {
                get {
                    return ((short)(this[this.tableCalibration.BatchIDColumn]));
                }
                set {
                    this[this.tableCalibration.BatchIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short SampleID {
                get {
                    return ((short)(this[this.tableCalibration.SampleIDColumn]));
                }
                set {
                    this[this.tableCalibration.SampleIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short CompoundID {
                get {
                    return ((short)(this[this.tableCalibration.CompoundIDColumn]));
                }
                set {
                    this[this.tableCalibration.CompoundIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public short LevelID {
                get {
                    return ((short)(this[this.tableCalibration.LevelIDColumn]));
                }
                set {
                    this[this.tableCalibration.LevelIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.DateTime CalibrationSTDAcquisitionDateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableCalibration.CalibrationSTDAcquisitionDateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationSTDAcquisitionDateTime\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.CalibrationSTDAcquisitionDateTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CalibrationSTDPathName {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.CalibrationSTDPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationSTDPathName\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.CalibrationSTDPathNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CalibrationType {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.CalibrationTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationType\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.CalibrationTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LevelAverageCounter {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelAverageCounterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelAverageCounter\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelAverageCounterColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LevelConcentration {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelConcentration\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelConcentrationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool LevelEnable {
                get {
                    try {
                        return ((bool)(this[this.tableCalibration.LevelEnableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelEnable\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelEnableColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.DateTime LevelLastUpdateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableCalibration.LevelLastUpdateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelLastUpdateTime\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelLastUpdateTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string LevelName {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.LevelNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelName\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LevelResponse {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelResponse\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelResponseColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LevelResponseFactor {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelResponseFactor\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public double LevelRSD {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelRSD\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelRSDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCalibrationSTDAcquisitionDateTimeNull() {
                return this.IsNull(this.tableCalibration.CalibrationSTDAcquisitionDateTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCalibrationSTDAcquisitionDateTimeNull() {
                this[this.tableCalibration.CalibrationSTDAcquisitionDateTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCalibrationSTDPathNameNull() {
                return this.IsNull(this.tableCalibration.CalibrationSTDPathNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCalibrationSTDPathNameNull() {
                this[this.tableCalibration.CalibrationSTDPathNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsCalibrationTypeNull() {
                return this.IsNull(this.tableCalibration.CalibrationTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetCalibrationTypeNull() {
                this[this.tableCalibration.CalibrationTypeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLevelAverageCounterNull() {
                return this.IsNull(this.tableCalibration.LevelAverageCounterColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLevelAverageCounterNull() {
                this[this.tableCalibration.LevelAverageCounterColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLevelConcentrationNull() {
                return this.IsNull(this.tableCalibration.LevelConcentrationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLevelConcentrationNull() {
                this[this.tableCalibration.LevelConcentrationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLevelEnableNull() {
                return this.IsNull(this.tableCalibration.LevelEnableColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLevelEnableNull() {
                this[this.tableCalibration.LevelEnableColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLevelLastUpdateTimeNull() {
                return this.IsNull(this.tableCalibration.LevelLastUpdateTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLevelLastUpdateTimeNull() {
                this[this.tableCalibration.LevelLastUpdateTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLevelNameNull() {
                return this.IsNull(this.tableCalibration.LevelNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLevelNameNull() {
                this[this.tableCalibration.LevelNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLevelResponseNull() {
                return this.IsNull(this.tableCalibration.LevelResponseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLevelResponseNull() {
                this[this.tableCalibration.LevelResponseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLevelResponseFactorNull() {
                return this.IsNull(this.tableCalibration.LevelResponseFactorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLevelResponseFactorNull() {
                this[this.tableCalibration.LevelResponseFactorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsLevelRSDNull() {
                return this.IsNull(this.tableCalibration.LevelRSDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetLevelRSDNull() {
                this[this.tableCalibration.LevelRSDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public TargetCompoundRow TargetCompoundRowParent {
                get {
                    return ((TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_Calibration"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_Calibration"]);
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void CalibrationRowChangeEventHandler(object sender, CalibrationRowChangeEvent e);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class CalibrationRowChangeEvent : global::System.EventArgs {

            private CalibrationRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public CalibrationRowChangeEvent(CalibrationRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public CalibrationRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}

#pragma warning restore 1591
