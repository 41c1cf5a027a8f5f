#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet, IQuantDataSet {

        private BatchDataTable tableBatch;

        private TargetCompoundDataTable tableTargetCompound;

        private TargetQualifierDataTable tableTargetQualifier;

        private PeakDataTable tablePeak;

        private PeakQualifierDataTable tablePeakQualifier;

        private CalibrationDataTable tableCalibration;

        private global::System.Data.DataRelation relationFK_Batch_TargetCompound;

        private global::System.Data.DataRelation relationFK_TargetCompound_TargetQualifier;

        private global::System.Data.DataRelation relationFK_TargetQualifier_PeakQualifier;

        private global::System.Data.DataRelation relationFK_TargetCompound_Peak;

        private global::System.Data.DataRelation relationFK_Peak_PeakQualifier;

        private global::System.Data.DataRelation relationFK_TargetCompound_Calibration;

        private global::System.Data.DataRelation relationTargetCompound_ISTDCompoundID;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public QuantitationDataSet() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected QuantitationDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["Batch"] != null)) {
                    base.Tables.Add(new BatchDataTable(ds.Tables["Batch"]));
                }
                if ((ds.Tables["TargetCompound"] != null)) {
                    base.Tables.Add(new TargetCompoundDataTable(ds.Tables["TargetCompound"]));
                }
                if ((ds.Tables["TargetQualifier"] != null)) {
                    base.Tables.Add(new TargetQualifierDataTable(ds.Tables["TargetQualifier"]));
                }
                if ((ds.Tables["Peak"] != null)) {
                    base.Tables.Add(new PeakDataTable(ds.Tables["Peak"]));
                }
                if ((ds.Tables["PeakQualifier"] != null)) {
                    base.Tables.Add(new PeakQualifierDataTable(ds.Tables["PeakQualifier"]));
                }
                if ((ds.Tables["Calibration"] != null)) {
                    base.Tables.Add(new CalibrationDataTable(ds.Tables["Calibration"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BatchDataTable Batch {
            get {
                return this.tableBatch;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TargetCompoundDataTable TargetCompound {
            get {
                return this.tableTargetCompound;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TargetQualifierDataTable TargetQualifier {
            get {
                return this.tableTargetQualifier;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PeakDataTable Peak {
            get {
                return this.tablePeak;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PeakQualifierDataTable PeakQualifier {
            get {
                return this.tablePeakQualifier;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CalibrationDataTable Calibration {
            get {
                return this.tableCalibration;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.BrowsableAttribute(true)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            QuantitationDataSet cln = ((QuantitationDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override bool ShouldSerializeTables() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override bool ShouldSerializeRelations() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["Batch"] != null)) {
                    base.Tables.Add(new BatchDataTable(ds.Tables["Batch"]));
                }
                if ((ds.Tables["TargetCompound"] != null)) {
                    base.Tables.Add(new TargetCompoundDataTable(ds.Tables["TargetCompound"]));
                }
                if ((ds.Tables["TargetQualifier"] != null)) {
                    base.Tables.Add(new TargetQualifierDataTable(ds.Tables["TargetQualifier"]));
                }
                if ((ds.Tables["Peak"] != null)) {
                    base.Tables.Add(new PeakDataTable(ds.Tables["Peak"]));
                }
                if ((ds.Tables["PeakQualifier"] != null)) {
                    base.Tables.Add(new PeakQualifierDataTable(ds.Tables["PeakQualifier"]));
                }
                if ((ds.Tables["Calibration"] != null)) {
                    base.Tables.Add(new CalibrationDataTable(ds.Tables["Calibration"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tableBatch = ((BatchDataTable)(base.Tables["Batch"]));
            if ((initTable == true)) {
                if ((this.tableBatch != null)) {
                    this.tableBatch.InitVars();
                }
            }
            this.tableTargetCompound = ((TargetCompoundDataTable)(base.Tables["TargetCompound"]));
            if ((initTable == true)) {
                if ((this.tableTargetCompound != null)) {
                    this.tableTargetCompound.InitVars();
                }
            }
            this.tableTargetQualifier = ((TargetQualifierDataTable)(base.Tables["TargetQualifier"]));
            if ((initTable == true)) {
                if ((this.tableTargetQualifier != null)) {
                    this.tableTargetQualifier.InitVars();
                }
            }
            this.tablePeak = ((PeakDataTable)(base.Tables["Peak"]));
            if ((initTable == true)) {
                if ((this.tablePeak != null)) {
                    this.tablePeak.InitVars();
                }
            }
            this.tablePeakQualifier = ((PeakQualifierDataTable)(base.Tables["PeakQualifier"]));
            if ((initTable == true)) {
                if ((this.tablePeakQualifier != null)) {
                    this.tablePeakQualifier.InitVars();
                }
            }
            this.tableCalibration = ((CalibrationDataTable)(base.Tables["Calibration"]));
            if ((initTable == true)) {
                if ((this.tableCalibration != null)) {
                    this.tableCalibration.InitVars();
                }
            }
            this.relationFK_Batch_TargetCompound = this.Relations["FK_Batch_TargetCompound"];
            this.relationFK_TargetCompound_TargetQualifier = this.Relations["FK_TargetCompound_TargetQualifier"];
            this.relationFK_TargetQualifier_PeakQualifier = this.Relations["FK_TargetQualifier_PeakQualifier"];
            this.relationFK_TargetCompound_Peak = this.Relations["FK_TargetCompound_Peak"];
            this.relationFK_Peak_PeakQualifier = this.Relations["FK_Peak_PeakQualifier"];
            this.relationFK_TargetCompound_Calibration = this.Relations["FK_TargetCompound_Calibration"];
            this.relationTargetCompound_ISTDCompoundID = this.Relations["TargetCompound_ISTDCompoundID"];
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass() {
            this.DataSetName = "QuantitationDataSet";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableBatch = new BatchDataTable();
            base.Tables.Add(this.tableBatch);
            this.tableTargetCompound = new TargetCompoundDataTable();
            base.Tables.Add(this.tableTargetCompound);
            this.tableTargetQualifier = new TargetQualifierDataTable();
            base.Tables.Add(this.tableTargetQualifier);
            this.tablePeak = new PeakDataTable();
            base.Tables.Add(this.tablePeak);
            this.tablePeakQualifier = new PeakQualifierDataTable();
            base.Tables.Add(this.tablePeakQualifier);
            this.tableCalibration = new CalibrationDataTable();
            base.Tables.Add(this.tableCalibration);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Batch_TargetCompound", new global::System.Data.DataColumn[] {
                        this.tableBatch.BatchIDColumn,
                        this.tableBatch.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn});
            this.tableTargetCompound.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_TargetQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn});
            this.tableTargetQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetQualifier_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn,
                        this.tableTargetQualifier.QualifierIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.QualifierIDColumn});
            this.tablePeakQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_Peak", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn});
            this.tablePeak.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Peak_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn,
                        this.tablePeak.PeakIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.PeakIDColumn});
            this.tablePeakQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_Calibration", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCalibration.BatchIDColumn,
                        this.tableCalibration.SampleIDColumn,
                        this.tableCalibration.CompoundIDColumn});
            this.tableCalibration.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationFK_Batch_TargetCompound = new global::System.Data.DataRelation("FK_Batch_TargetCompound", new global::System.Data.DataColumn[] {
                        this.tableBatch.BatchIDColumn,
                        this.tableBatch.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn}, false);
            this.Relations.Add(this.relationFK_Batch_TargetCompound);
            this.relationFK_TargetCompound_TargetQualifier = new global::System.Data.DataRelation("FK_TargetCompound_TargetQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_TargetQualifier);
            this.relationFK_TargetQualifier_PeakQualifier = new global::System.Data.DataRelation("FK_TargetQualifier_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn,
                        this.tableTargetQualifier.QualifierIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.QualifierIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetQualifier_PeakQualifier);
            this.relationFK_TargetCompound_Peak = new global::System.Data.DataRelation("FK_TargetCompound_Peak", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_Peak);
            this.relationFK_Peak_PeakQualifier = new global::System.Data.DataRelation("FK_Peak_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn,
                        this.tablePeak.PeakIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.PeakIDColumn}, false);
            this.Relations.Add(this.relationFK_Peak_PeakQualifier);
            this.relationFK_TargetCompound_Calibration = new global::System.Data.DataRelation("FK_TargetCompound_Calibration", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCalibration.BatchIDColumn,
                        this.tableCalibration.SampleIDColumn,
                        this.tableCalibration.CompoundIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_Calibration);
            this.relationTargetCompound_ISTDCompoundID = new global::System.Data.DataRelation("TargetCompound_ISTDCompoundID", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.ISTDCompoundIDColumn}, false);
            this.Relations.Add(this.relationTargetCompound_ISTDCompoundID);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeBatch() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeTargetCompound() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeTargetQualifier() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePeak() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePeakQualifier() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeCalibration() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            QuantitationDataSet ds = new QuantitationDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            xs.Add(ds.GetSchemaSerializable());
            return type;
        }
    }
}

#pragma warning restore 1591
