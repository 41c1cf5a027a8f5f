using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.QuantFacilitator;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.GUI.Spectrum;
using Agilent.MassSpectrometry.MSDChem;

namespace CoreDA
{
    /// <summary>
    ///     Quantitative Database Editor dialog window.
    /// </summary>
    internal partial class FormQuantDBEdit2 : Form
    {            
        /// <summary>
        ///  Required designer method - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreDA.FormQuantDBEdit2));
            this.labelSearchBy = new System.Windows.Forms.Label();
            this.m_RadioButtonRetentionTime = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonName = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonIndex = new System.Windows.Forms.RadioButton();
            this.m_EditParameterForSearch = new System.Windows.Forms.TextBox();
            this.buttonFindCompound = new System.Windows.Forms.Button();
            this.m_TreeCompoundNames = new System.Windows.Forms.TreeView();
            this.m_TabCtrl = new System.Windows.Forms.TabControl();
            this.m_CompoundIdentInfoPage = new System.Windows.Forms.TabPage();
            this.m_MSDChemCalibPlot = new Agilent.MassSpectrometry.GUI.Plot.PlotControl();
            this.groupBoxQuantitationOptions = new System.Windows.Forms.GroupBox();
            this.m_ComboCurveFitWeight = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.m_ComboCurveFit = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_ComboSubtractionMethod = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_EditMaximumNumberOfHits = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.labelMaximumNumberOfHits = new System.Windows.Forms.Label();
            this.m_ComboIdentBy = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.labelMeasureResponseBy = new System.Windows.Forms.Label();
            this.m_EditSampleISTDConcentration = new System.Windows.Forms.TextBox();
            this.m_ComboMeasureResponseBy = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_ComboQuantRole = new System.Windows.Forms.ComboBox();
            this.labelQuantitationType = new System.Windows.Forms.Label();
            this.m_CalibTableDisplay = new System.Windows.Forms.DataGridView();
            this.ColumnIdentLevelId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIdentConcentration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIdentResponse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxIdentSignals = new System.Windows.Forms.GroupBox();
            this.m_StaticGC2ForTarget = new System.Windows.Forms.Label();
            this.m_StaticGC1ForTarget = new System.Windows.Forms.Label();
            this.m_StaticTICForTarget = new System.Windows.Forms.Label();
            this.m_EditQualifier2PercentUncertainty = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.m_EditQualifier3PercentUncertainty = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.m_EditQualifier1PercentUncertainty = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.m_EditQualifier3RelResp = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.m_EditQualifier2RelResp = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.m_EditQualifier1RelResp = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.m_EditQualifier3MZ = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.m_EditQualifier2MZ = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.m_EditQualifier1MZ = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_EditTargetRelativeResponse = new System.Windows.Forms.TextBox();
            this.m_EditTargetMZ = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.labelIdentTarget = new System.Windows.Forms.Label();
            this.m_ComboUncertaintyType = new System.Windows.Forms.ComboBox();
            this.labelExtractSignalsFrom = new System.Windows.Forms.Label();
            this.labelIdentRelativeResponse = new System.Windows.Forms.Label();
            this.labelIdentMZ = new System.Windows.Forms.Label();
            this.labelIdentPercentUncertainty = new System.Windows.Forms.Label();
            this.m_ComboQuantSignal = new System.Windows.Forms.ComboBox();
            this.labelIdentQuantSignal = new System.Windows.Forms.Label();
            this.labelIdentMinutes = new System.Windows.Forms.Label();
            this.m_StaticExtractTimeHigh = new System.Windows.Forms.TextBox();
            this.labelIdentTo = new System.Windows.Forms.Label();
            this.m_StaticExtractTimeLow = new System.Windows.Forms.TextBox();
            this.labelIdentThisIs = new System.Windows.Forms.Label();
            this.m_RadioPercentSelect = new System.Windows.Forms.RadioButton();
            this.m_RadioExtractOffsetMinutes = new System.Windows.Forms.RadioButton();
            this.m_EditRTPlusOffset = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.labelIdentPlusOffset = new System.Windows.Forms.Label();
            this.m_EditRTMinusOffset = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.labelIdentMinus = new System.Windows.Forms.Label();
            this.m_StaticRelativeRetentionTime = new System.Windows.Forms.TextBox();
            this.labelIdentRRT = new System.Windows.Forms.Label();
            this.m_EditRetentionTime = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.labelIdentRetTime = new System.Windows.Forms.Label();
            this.m_EditCompoundType = new System.Windows.Forms.TextBox();
            this.labelIdentCompoundType = new System.Windows.Forms.Label();
            this.m_EditConcentrationUnits = new System.Windows.Forms.TextBox();
            this.labelIdentConcUnits = new System.Windows.Forms.Label();
            this.m_EditCompoundName = new System.Windows.Forms.TextBox();
            this.labelIdentCompoundName = new System.Windows.Forms.Label();
            this.m_CalibrationInfoPage = new System.Windows.Forms.TabPage();
            this.m_EditRho = new System.Windows.Forms.TextBox();
            this.m_EditConstantCoefficient = new System.Windows.Forms.TextBox();
            this.m_EditLinearCoefficient = new System.Windows.Forms.TextBox();
            this.m_EditQuadraticCoefficient = new System.Windows.Forms.TextBox();
            this.m_StaticRhoLabel = new System.Windows.Forms.Label();
            this.labelCalibConstantTerm = new System.Windows.Forms.Label();
            this.labelCalibLinearTerm = new System.Windows.Forms.Label();
            this.labelCalibQuadraticTerm = new System.Windows.Forms.Label();
            this.m_CalibPageCalibPlot = new Agilent.MassSpectrometry.GUI.Plot.PlotControl();
            this.dataGridViewCalibrationTable = new System.Windows.Forms.DataGridView();
            this.ColumnLevelID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnConcentration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnResponse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBoxCalibResp10 = new System.Windows.Forms.TextBox();
            this.textBoxCalibConc10 = new System.Windows.Forms.TextBox();
            this.labelCalibLevelId10 = new System.Windows.Forms.Label();
            this.textBoxCalibResp9 = new System.Windows.Forms.TextBox();
            this.textBoxCalibConc9 = new System.Windows.Forms.TextBox();
            this.labelCalibLevelId9 = new System.Windows.Forms.Label();
            this.textBoxCalibResp8 = new System.Windows.Forms.TextBox();
            this.textBoxCalibConc8 = new System.Windows.Forms.TextBox();
            this.labelCalibLevelId8 = new System.Windows.Forms.Label();
            this.textBoxCalibResp7 = new System.Windows.Forms.TextBox();
            this.textBoxCalibConc7 = new System.Windows.Forms.TextBox();
            this.labelCalibLevelId7 = new System.Windows.Forms.Label();
            this.textBoxCalibResp6 = new System.Windows.Forms.TextBox();
            this.textBoxCalibConc6 = new System.Windows.Forms.TextBox();
            this.labelCalibLevelId6 = new System.Windows.Forms.Label();
            this.textBoxCalibResp5 = new System.Windows.Forms.TextBox();
            this.textBoxCalibConc5 = new System.Windows.Forms.TextBox();
            this.labelCalibLevelId5 = new System.Windows.Forms.Label();
            this.textBoxCalibResp4 = new System.Windows.Forms.TextBox();
            this.textBoxCalibConc4 = new System.Windows.Forms.TextBox();
            this.labelCalibLevelId4 = new System.Windows.Forms.Label();
            this.textBoxCalibResp3 = new System.Windows.Forms.TextBox();
            this.textBoxCalibConc3 = new System.Windows.Forms.TextBox();
            this.labelCalibLevelId3 = new System.Windows.Forms.Label();
            this.textBoxCalibResp2 = new System.Windows.Forms.TextBox();
            this.textBoxCalibConc2 = new System.Windows.Forms.TextBox();
            this.labelCalibLevelId2 = new System.Windows.Forms.Label();
            this.textBoxCalibResp1 = new System.Windows.Forms.TextBox();
            this.textBoxCalibConc1 = new System.Windows.Forms.TextBox();
            this.labelCalibLevelId1 = new System.Windows.Forms.Label();
            this.labelCalibResponseColumn1 = new System.Windows.Forms.Label();
            this.labelCalibConcentrationColumn1 = new System.Windows.Forms.Label();
            this.labelCalibLevelIdColumn1 = new System.Windows.Forms.Label();
            this.m_UserDefinedInfoPage = new System.Windows.Forms.TabPage();
            this.m_EditN9 = new System.Windows.Forms.TextBox();
            this.m_EditN8 = new System.Windows.Forms.TextBox();
            this.m_EditN7 = new System.Windows.Forms.TextBox();
            this.m_EditN6 = new System.Windows.Forms.TextBox();
            this.m_EditN5 = new System.Windows.Forms.TextBox();
            this.m_EditN4 = new System.Windows.Forms.TextBox();
            this.m_EditA3 = new System.Windows.Forms.TextBox();
            this.m_EditA2 = new System.Windows.Forms.TextBox();
            this.m_EditA1 = new System.Windows.Forms.TextBox();
            this.m_StaticLabelN9 = new System.Windows.Forms.Label();
            this.m_StaticLabelN8 = new System.Windows.Forms.Label();
            this.m_StaticLabelN7 = new System.Windows.Forms.Label();
            this.m_StaticLabelN6 = new System.Windows.Forms.Label();
            this.m_StaticLabelN5 = new System.Windows.Forms.Label();
            this.m_StaticLabelN4 = new System.Windows.Forms.Label();
            this.m_StaticLabelA3 = new System.Windows.Forms.Label();
            this.m_StaticLabelA2 = new System.Windows.Forms.Label();
            this.m_StaticLabelA1 = new System.Windows.Forms.Label();
            this.m_AdvancedIdentPage = new System.Windows.Forms.TabPage();
            this.buttonBrowseIntParamFileQ3 = new System.Windows.Forms.Button();
            this.buttonBrowseIntParamFileQ2 = new System.Windows.Forms.Button();
            this.buttonBrowseIntParamFileQ1 = new System.Windows.Forms.Button();
            this.buttonBrowseIntParamFileTarget = new System.Windows.Forms.Button();
            this.m_EditIntegParamQ3 = new System.Windows.Forms.TextBox();
            this.m_EditIntegParamQ2 = new System.Windows.Forms.TextBox();
            this.m_EditIntegParamQ1 = new System.Windows.Forms.TextBox();
            this.m_EditIntegParamTarget = new System.Windows.Forms.TextBox();
            this.labelIIntegrationParameterFile = new System.Windows.Forms.Label();
            this.m_CheckboxQ3AreaSum = new System.Windows.Forms.CheckBox();
            this.m_CheckboxQ2AreaSum = new System.Windows.Forms.CheckBox();
            this.m_CheckboxQ1AreaSum = new System.Windows.Forms.CheckBox();
            this.labelSum = new System.Windows.Forms.Label();
            this.labelAdvancedQ3 = new System.Windows.Forms.Label();
            this.labelAdvancedQ2 = new System.Windows.Forms.Label();
            this.labelAdvancedQ1 = new System.Windows.Forms.Label();
            this.labelAdvancedTarget = new System.Windows.Forms.Label();
            this.m_EditAreaCorrectionFactor = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.m_EditAreaCorrectionMass = new Agilent.MassSpectrometry.MSDChem.UnsignedFloatEdit();
            this.labelAreaCorrectionMass = new System.Windows.Forms.Label();
            this.labelCorrectionFactor = new System.Windows.Forms.Label();
            this.m_ReportingPage = new System.Windows.Forms.TabPage();
            this.m_EditReferenceSpectrumName = new System.Windows.Forms.TextBox();
            this.m_EditMSDatabaseEntryNumber = new System.Windows.Forms.TextBox();
            this.m_EditMSDatabaseName = new System.Windows.Forms.TextBox();
            this.m_EditSignalLevelMaximum = new System.Windows.Forms.TextBox();
            this.m_EditSignalLevelMinimum = new System.Windows.Forms.TextBox();
            this.m_EditMatrixBConcMDL = new System.Windows.Forms.TextBox();
            this.m_EditMatrixBConcPctDev = new System.Windows.Forms.TextBox();
            this.m_EditMatrixBConcHigh = new System.Windows.Forms.TextBox();
            this.m_EditMatrixBConcLow = new System.Windows.Forms.TextBox();
            this.m_EditMatrixAConcMDL = new System.Windows.Forms.TextBox();
            this.m_EditMatrixAConcPctDev = new System.Windows.Forms.TextBox();
            this.m_EditMatrixAConcHigh = new System.Windows.Forms.TextBox();
            this.m_EditMatrixAConcLow = new System.Windows.Forms.TextBox();
            this.m_EditMatrixSpikeAmount = new System.Windows.Forms.TextBox();
            this.m_EditSurrogateAmount = new System.Windows.Forms.TextBox();
            this.m_EditCASNumber = new System.Windows.Forms.TextBox();
            this.labelReportingEntryNumber = new System.Windows.Forms.Label();
            this.labelReportingMaximum = new System.Windows.Forms.Label();
            this.labelReportingReferenceSpectrumName = new System.Windows.Forms.Label();
            this.labelReportingMSDatabaseName = new System.Windows.Forms.Label();
            this.labelSignalLevelMinimum = new System.Windows.Forms.Label();
            this.m_LabelMatrixBConc = new System.Windows.Forms.Label();
            this.m_LabelMatrixAConc = new System.Windows.Forms.Label();
            this.labelReportingMinimumDetectionLimit = new System.Windows.Forms.Label();
            this.labelReportingPercentDeviation = new System.Windows.Forms.Label();
            this.labelReportingHigh = new System.Windows.Forms.Label();
            this.labelReportingLow = new System.Windows.Forms.Label();
            this.m_LabelMatrixSpikeAmount = new System.Windows.Forms.Label();
            this.m_LabelSurrogateAmount = new System.Windows.Forms.Label();
            this.labelReportingCASNumber = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonPrintCalibrationCurve = new System.Windows.Forms.Button();
            this.buttonCopyCalibrationCurve = new System.Windows.Forms.Button();
            this.labelIdentExtractSignalsFrom = new System.Windows.Forms.Label();
            this.contextMenuStripCompoundTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.IDM_QDB_INSERT_COMPOUND = new System.Windows.Forms.ToolStripMenuItem();
            this.IDM_QDB_INSERT_ISTD_COMPOUND = new System.Windows.Forms.ToolStripMenuItem();
            this.IDM_QDB_DELETE = new System.Windows.Forms.ToolStripMenuItem();
            this.m_TabCtrl.SuspendLayout();
            this.m_CompoundIdentInfoPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_MSDChemCalibPlot)).BeginInit();
            this.groupBoxQuantitationOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_CalibTableDisplay)).BeginInit();
            this.groupBoxIdentSignals.SuspendLayout();
            this.m_CalibrationInfoPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_CalibPageCalibPlot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCalibrationTable)).BeginInit();
            this.m_UserDefinedInfoPage.SuspendLayout();
            this.m_AdvancedIdentPage.SuspendLayout();
            this.m_ReportingPage.SuspendLayout();
            this.contextMenuStripCompoundTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSearchBy
            // 
            resources.ApplyResources(this.labelSearchBy, "labelSearchBy");
            this.labelSearchBy.Name = "labelSearchBy";
            // 
            // m_RadioButtonRetentionTime
            // 
            resources.ApplyResources(this.m_RadioButtonRetentionTime, "m_RadioButtonRetentionTime");
            this.m_RadioButtonRetentionTime.Name = "m_RadioButtonRetentionTime";
            this.m_RadioButtonRetentionTime.TabStop = true;
            this.m_RadioButtonRetentionTime.UseVisualStyleBackColor = true;
            this.m_RadioButtonRetentionTime.Click += new System.EventHandler(this.OnChooseSearchByRetentionTime);
            // 
            // m_RadioButtonName
            // 
            resources.ApplyResources(this.m_RadioButtonName, "m_RadioButtonName");
            this.m_RadioButtonName.Name = "m_RadioButtonName";
            this.m_RadioButtonName.TabStop = true;
            this.m_RadioButtonName.UseVisualStyleBackColor = true;
            this.m_RadioButtonName.Click += new System.EventHandler(this.OnChooseSearchByName);
            // 
            // m_RadioButtonIndex
            // 
            resources.ApplyResources(this.m_RadioButtonIndex, "m_RadioButtonIndex");
            this.m_RadioButtonIndex.Name = "m_RadioButtonIndex";
            this.m_RadioButtonIndex.TabStop = true;
            this.m_RadioButtonIndex.UseVisualStyleBackColor = true;
            this.m_RadioButtonIndex.Click += new System.EventHandler(this.OnChooseSearchByIndex);

            
            // 
            // m_EditParameterForSearch
            // 
            resources.ApplyResources(this.m_EditParameterForSearch, "m_EditParameterForSearch");
            this.m_EditParameterForSearch.Name = "m_EditParameterForSearch";
            // 
            // buttonFindCompound
            // 
            resources.ApplyResources(this.buttonFindCompound, "buttonFindCompound");
            this.buttonFindCompound.Name = "buttonFindCompound";
            this.buttonFindCompound.UseVisualStyleBackColor = true;
            this.buttonFindCompound.Click += new System.EventHandler(this.OnBnClickedButtonFindCompound);
            // 
            // m_TreeCompoundNames
            // 
            resources.ApplyResources(this.m_TreeCompoundNames, "m_TreeCompoundNames");
            this.m_TreeCompoundNames.Name = "m_TreeCompoundNames";
            this.m_TreeCompoundNames.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTvnSelchangingTree1);
            this.m_TreeCompoundNames.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTvnSelchangedTree1);
            this.m_TreeCompoundNames.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.m_TreeCompoundNames_NodeMouseClick);
            // 
            // m_TabCtrl
            // 
            this.m_TabCtrl.Controls.Add(this.m_CompoundIdentInfoPage);
            this.m_TabCtrl.Controls.Add(this.m_CalibrationInfoPage);
            this.m_TabCtrl.Controls.Add(this.m_UserDefinedInfoPage);
            this.m_TabCtrl.Controls.Add(this.m_AdvancedIdentPage);
            this.m_TabCtrl.Controls.Add(this.m_ReportingPage);
            resources.ApplyResources(this.m_TabCtrl, "m_TabCtrl");
            this.m_TabCtrl.Name = "m_TabCtrl";
            this.m_TabCtrl.SelectedIndex = 0;
            // 
            // m_CompoundIdentInfoPage
            // 
            this.m_CompoundIdentInfoPage.Controls.Add(this.m_MSDChemCalibPlot);
            this.m_CompoundIdentInfoPage.Controls.Add(this.groupBoxQuantitationOptions);
            this.m_CompoundIdentInfoPage.Controls.Add(this.m_CalibTableDisplay);
            this.m_CompoundIdentInfoPage.Controls.Add(this.groupBoxIdentSignals);
            this.m_CompoundIdentInfoPage.Controls.Add(this.m_EditCompoundType);
            this.m_CompoundIdentInfoPage.Controls.Add(this.labelIdentCompoundType);
            this.m_CompoundIdentInfoPage.Controls.Add(this.m_EditConcentrationUnits);
            this.m_CompoundIdentInfoPage.Controls.Add(this.labelIdentConcUnits);
            this.m_CompoundIdentInfoPage.Controls.Add(this.m_EditCompoundName);
            this.m_CompoundIdentInfoPage.Controls.Add(this.labelIdentCompoundName);
            resources.ApplyResources(this.m_CompoundIdentInfoPage, "m_CompoundIdentInfoPage");
            this.m_CompoundIdentInfoPage.Name = "m_CompoundIdentInfoPage";
            this.m_CompoundIdentInfoPage.UseVisualStyleBackColor = true;
            // 
            // m_MSDChemCalibPlot
            // 
            resources.ApplyResources(this.m_MSDChemCalibPlot, "m_MSDChemCalibPlot");            
            this.m_MSDChemCalibPlot.Name = "m_MSDChemCalibPlot";
            this.m_MSDChemCalibPlot.NumColumnsPerPage = ((short)(1));
            this.m_MSDChemCalibPlot.NumRowsPerPage = ((short)(1));
            // 
            // groupBoxQuantitationOptions
            // 
            this.groupBoxQuantitationOptions.Controls.Add(this.m_ComboCurveFitWeight);
            this.groupBoxQuantitationOptions.Controls.Add(this.label8);
            this.groupBoxQuantitationOptions.Controls.Add(this.m_ComboCurveFit);
            this.groupBoxQuantitationOptions.Controls.Add(this.label7);
            this.groupBoxQuantitationOptions.Controls.Add(this.m_ComboSubtractionMethod);
            this.groupBoxQuantitationOptions.Controls.Add(this.label6);
            this.groupBoxQuantitationOptions.Controls.Add(this.m_EditMaximumNumberOfHits);
            this.groupBoxQuantitationOptions.Controls.Add(this.labelMaximumNumberOfHits);
            this.groupBoxQuantitationOptions.Controls.Add(this.m_ComboIdentBy);
            this.groupBoxQuantitationOptions.Controls.Add(this.label5);
            this.groupBoxQuantitationOptions.Controls.Add(this.labelMeasureResponseBy);
            this.groupBoxQuantitationOptions.Controls.Add(this.m_EditSampleISTDConcentration);
            this.groupBoxQuantitationOptions.Controls.Add(this.m_ComboMeasureResponseBy);
            this.groupBoxQuantitationOptions.Controls.Add(this.label4);
            this.groupBoxQuantitationOptions.Controls.Add(this.m_ComboQuantRole);
            this.groupBoxQuantitationOptions.Controls.Add(this.labelQuantitationType);
            resources.ApplyResources(this.groupBoxQuantitationOptions, "groupBoxQuantitationOptions");
            this.groupBoxQuantitationOptions.Name = "groupBoxQuantitationOptions";
            this.groupBoxQuantitationOptions.TabStop = false;
            // 
            // m_ComboCurveFitWeight
            // 
            this.m_ComboCurveFitWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboCurveFitWeight.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboCurveFitWeight, "m_ComboCurveFitWeight");
            this.m_ComboCurveFitWeight.Name = "m_ComboCurveFitWeight";
            this.m_ComboCurveFitWeight.SelectedIndexChanged += new System.EventHandler(this.OnCbnSelchangeCurveFitControl);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // m_ComboCurveFit
            // 
            this.m_ComboCurveFit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboCurveFit.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboCurveFit, "m_ComboCurveFit");
            this.m_ComboCurveFit.Name = "m_ComboCurveFit";
            this.m_ComboCurveFit.SelectedIndexChanged += new System.EventHandler(this.OnCbnSelchangeCurveFitControl);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // m_ComboSubtractionMethod
            // 
            this.m_ComboSubtractionMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboSubtractionMethod.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboSubtractionMethod, "m_ComboSubtractionMethod");
            this.m_ComboSubtractionMethod.Name = "m_ComboSubtractionMethod";
            this.m_ComboSubtractionMethod.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxSelChange);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // m_EditMaximumNumberOfHits
            // 
            resources.ApplyResources(this.m_EditMaximumNumberOfHits, "m_EditMaximumNumberOfHits");
            this.m_EditMaximumNumberOfHits.Name = "m_EditMaximumNumberOfHits";
            this.m_EditMaximumNumberOfHits.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // labelMaximumNumberOfHits
            // 
            resources.ApplyResources(this.labelMaximumNumberOfHits, "labelMaximumNumberOfHits");
            this.labelMaximumNumberOfHits.Name = "labelMaximumNumberOfHits";
            // 
            // m_ComboIdentBy
            // 
            this.m_ComboIdentBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboIdentBy.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboIdentBy, "m_ComboIdentBy");
            this.m_ComboIdentBy.Name = "m_ComboIdentBy";
            this.m_ComboIdentBy.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxSelChange);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // labelMeasureResponseBy
            // 
            resources.ApplyResources(this.labelMeasureResponseBy, "labelMeasureResponseBy");
            this.labelMeasureResponseBy.Name = "labelMeasureResponseBy";
            // 
            // m_EditSampleISTDConcentration
            // 
            resources.ApplyResources(this.m_EditSampleISTDConcentration, "m_EditSampleISTDConcentration");
            this.m_EditSampleISTDConcentration.Name = "m_EditSampleISTDConcentration";
            this.m_EditSampleISTDConcentration.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // m_ComboMeasureResponseBy
            // 
            this.m_ComboMeasureResponseBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboMeasureResponseBy.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboMeasureResponseBy, "m_ComboMeasureResponseBy");
            this.m_ComboMeasureResponseBy.Name = "m_ComboMeasureResponseBy";
            this.m_ComboMeasureResponseBy.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxSelChange);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_ComboQuantRole
            // 
            this.m_ComboQuantRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboQuantRole.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboQuantRole, "m_ComboQuantRole");
            this.m_ComboQuantRole.Name = "m_ComboQuantRole";
            this.m_ComboQuantRole.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxSelChange);
            // 
            // labelQuantitationType
            // 
            resources.ApplyResources(this.labelQuantitationType, "labelQuantitationType");
            this.labelQuantitationType.Name = "labelQuantitationType";
            // 
            // m_CalibTableDisplay
            // 
            this.m_CalibTableDisplay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_CalibTableDisplay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIdentLevelId,
            this.ColumnIdentConcentration,
            this.ColumnIdentResponse});
            resources.ApplyResources(this.m_CalibTableDisplay, "m_CalibTableDisplay");
            this.m_CalibTableDisplay.Name = "m_CalibTableDisplay";
            // 
            // ColumnIdentLevelId
            // 
            resources.ApplyResources(this.ColumnIdentLevelId, "ColumnIdentLevelId");
            this.ColumnIdentLevelId.Name = "ColumnIdentLevelId";
            // 
            // ColumnIdentConcentration
            // 
            resources.ApplyResources(this.ColumnIdentConcentration, "ColumnIdentConcentration");
            this.ColumnIdentConcentration.Name = "ColumnIdentConcentration";
            // 
            // ColumnIdentResponse
            // 
            resources.ApplyResources(this.ColumnIdentResponse, "ColumnIdentResponse");
            this.ColumnIdentResponse.Name = "ColumnIdentResponse";
            // 
            // groupBoxIdentSignals
            // 
            this.groupBoxIdentSignals.Controls.Add(this.m_StaticGC2ForTarget);
            this.groupBoxIdentSignals.Controls.Add(this.m_StaticGC1ForTarget);
            this.groupBoxIdentSignals.Controls.Add(this.m_StaticTICForTarget);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditQualifier2PercentUncertainty);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditQualifier3PercentUncertainty);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditQualifier1PercentUncertainty);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditQualifier3RelResp);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditQualifier2RelResp);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditQualifier1RelResp);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditQualifier3MZ);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditQualifier2MZ);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditQualifier1MZ);
            this.groupBoxIdentSignals.Controls.Add(this.label3);
            this.groupBoxIdentSignals.Controls.Add(this.label2);
            this.groupBoxIdentSignals.Controls.Add(this.label1);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditTargetRelativeResponse);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditTargetMZ);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentTarget);
            this.groupBoxIdentSignals.Controls.Add(this.m_ComboUncertaintyType);
            this.groupBoxIdentSignals.Controls.Add(this.labelExtractSignalsFrom);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentRelativeResponse);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentMZ);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentPercentUncertainty);
            this.groupBoxIdentSignals.Controls.Add(this.m_ComboQuantSignal);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentQuantSignal);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentMinutes);
            this.groupBoxIdentSignals.Controls.Add(this.m_StaticExtractTimeHigh);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentTo);
            this.groupBoxIdentSignals.Controls.Add(this.m_StaticExtractTimeLow);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentThisIs);
            this.groupBoxIdentSignals.Controls.Add(this.m_RadioPercentSelect);
            this.groupBoxIdentSignals.Controls.Add(this.m_RadioExtractOffsetMinutes);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditRTPlusOffset);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentPlusOffset);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditRTMinusOffset);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentMinus);
            this.groupBoxIdentSignals.Controls.Add(this.m_StaticRelativeRetentionTime);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentRRT);
            this.groupBoxIdentSignals.Controls.Add(this.m_EditRetentionTime);
            this.groupBoxIdentSignals.Controls.Add(this.labelIdentRetTime);
            resources.ApplyResources(this.groupBoxIdentSignals, "groupBoxIdentSignals");
            this.groupBoxIdentSignals.Name = "groupBoxIdentSignals";
            this.groupBoxIdentSignals.TabStop = false;
            // 
            // m_StaticGC2ForTarget
            // 
            resources.ApplyResources(this.m_StaticGC2ForTarget, "m_StaticGC2ForTarget");
            this.m_StaticGC2ForTarget.Name = "m_StaticGC2ForTarget";
            // 
            // m_StaticGC1ForTarget
            // 
            resources.ApplyResources(this.m_StaticGC1ForTarget, "m_StaticGC1ForTarget");
            this.m_StaticGC1ForTarget.Name = "m_StaticGC1ForTarget";
            // 
            // m_StaticTICForTarget
            // 
            resources.ApplyResources(this.m_StaticTICForTarget, "m_StaticTICForTarget");
            this.m_StaticTICForTarget.Name = "m_StaticTICForTarget";
            // 
            // m_EditQualifier2PercentUncertainty
            // 
            resources.ApplyResources(this.m_EditQualifier2PercentUncertainty, "m_EditQualifier2PercentUncertainty");
            this.m_EditQualifier2PercentUncertainty.Name = "m_EditQualifier2PercentUncertainty";
            this.m_EditQualifier2PercentUncertainty.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // m_EditQualifier3PercentUncertainty
            // 
            resources.ApplyResources(this.m_EditQualifier3PercentUncertainty, "m_EditQualifier3PercentUncertainty");
            this.m_EditQualifier3PercentUncertainty.Name = "m_EditQualifier3PercentUncertainty";
            this.m_EditQualifier3PercentUncertainty.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // m_EditQualifier1PercentUncertainty
            // 
            resources.ApplyResources(this.m_EditQualifier1PercentUncertainty, "m_EditQualifier1PercentUncertainty");
            this.m_EditQualifier1PercentUncertainty.Name = "m_EditQualifier1PercentUncertainty";
            this.m_EditQualifier1PercentUncertainty.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // m_EditQualifier3RelResp
            // 
            resources.ApplyResources(this.m_EditQualifier3RelResp, "m_EditQualifier3RelResp");
            this.m_EditQualifier3RelResp.Name = "m_EditQualifier3RelResp";
            this.m_EditQualifier3RelResp.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // m_EditQualifier2RelResp
            // 
            resources.ApplyResources(this.m_EditQualifier2RelResp, "m_EditQualifier2RelResp");
            this.m_EditQualifier2RelResp.Name = "m_EditQualifier2RelResp";
            this.m_EditQualifier2RelResp.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // m_EditQualifier1RelResp
            // 
            resources.ApplyResources(this.m_EditQualifier1RelResp, "m_EditQualifier1RelResp");
            this.m_EditQualifier1RelResp.Name = "m_EditQualifier1RelResp";
            this.m_EditQualifier1RelResp.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // m_EditQualifier3MZ
            // 
            resources.ApplyResources(this.m_EditQualifier3MZ, "m_EditQualifier3MZ");
            this.m_EditQualifier3MZ.Name = "m_EditQualifier3MZ";
            this.m_EditQualifier3MZ.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // m_EditQualifier2MZ
            // 
            resources.ApplyResources(this.m_EditQualifier2MZ, "m_EditQualifier2MZ");
            this.m_EditQualifier2MZ.Name = "m_EditQualifier2MZ";
            this.m_EditQualifier2MZ.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // m_EditQualifier1MZ
            // 
            resources.ApplyResources(this.m_EditQualifier1MZ, "m_EditQualifier1MZ");
            this.m_EditQualifier1MZ.Name = "m_EditQualifier1MZ";
            this.m_EditQualifier1MZ.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_EditTargetRelativeResponse
            // 
            resources.ApplyResources(this.m_EditTargetRelativeResponse, "m_EditTargetRelativeResponse");
            this.m_EditTargetRelativeResponse.Name = "m_EditTargetRelativeResponse";
            this.m_EditTargetRelativeResponse.ReadOnly = true;
            // 
            // m_EditTargetMZ
            // 
            resources.ApplyResources(this.m_EditTargetMZ, "m_EditTargetMZ");
            this.m_EditTargetMZ.Name = "m_EditTargetMZ";
            this.m_EditTargetMZ.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // labelIdentTarget
            // 
            resources.ApplyResources(this.labelIdentTarget, "labelIdentTarget");
            this.labelIdentTarget.Name = "labelIdentTarget";
            // 
            // m_ComboUncertaintyType
            // 
            this.m_ComboUncertaintyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboUncertaintyType.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboUncertaintyType, "m_ComboUncertaintyType");
            this.m_ComboUncertaintyType.Name = "m_ComboUncertaintyType";
            this.m_ComboUncertaintyType.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxSelChange);
            // 
            // labelExtractSignalsFrom
            // 
            resources.ApplyResources(this.labelExtractSignalsFrom, "labelExtractSignalsFrom");
            this.labelExtractSignalsFrom.Name = "labelExtractSignalsFrom";
            // 
            // labelIdentRelativeResponse
            // 
            resources.ApplyResources(this.labelIdentRelativeResponse, "labelIdentRelativeResponse");
            this.labelIdentRelativeResponse.Name = "labelIdentRelativeResponse";
            // 
            // labelIdentMZ
            // 
            resources.ApplyResources(this.labelIdentMZ, "labelIdentMZ");
            this.labelIdentMZ.Name = "labelIdentMZ";
            // 
            // labelIdentPercentUncertainty
            // 
            resources.ApplyResources(this.labelIdentPercentUncertainty, "labelIdentPercentUncertainty");
            this.labelIdentPercentUncertainty.Name = "labelIdentPercentUncertainty";
            // 
            // m_ComboQuantSignal
            // 
            this.m_ComboQuantSignal.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboQuantSignal, "m_ComboQuantSignal");
            this.m_ComboQuantSignal.Name = "m_ComboQuantSignal";
            this.m_ComboQuantSignal.SelectedIndexChanged += new System.EventHandler(this.OnQuantSignalComboBoxSelChange);
            // 
            // labelIdentQuantSignal
            // 
            resources.ApplyResources(this.labelIdentQuantSignal, "labelIdentQuantSignal");
            this.labelIdentQuantSignal.Name = "labelIdentQuantSignal";
            // 
            // labelIdentMinutes
            // 
            resources.ApplyResources(this.labelIdentMinutes, "labelIdentMinutes");
            this.labelIdentMinutes.Name = "labelIdentMinutes";
            // 
            // m_StaticExtractTimeHigh
            // 
            resources.ApplyResources(this.m_StaticExtractTimeHigh, "m_StaticExtractTimeHigh");
            this.m_StaticExtractTimeHigh.Name = "m_StaticExtractTimeHigh";
            this.m_StaticExtractTimeHigh.ReadOnly = true;
            // 
            // labelIdentTo
            // 
            resources.ApplyResources(this.labelIdentTo, "labelIdentTo");
            this.labelIdentTo.Name = "labelIdentTo";
            // 
            // m_StaticExtractTimeLow
            // 
            resources.ApplyResources(this.m_StaticExtractTimeLow, "m_StaticExtractTimeLow");
            this.m_StaticExtractTimeLow.Name = "m_StaticExtractTimeLow";
            this.m_StaticExtractTimeLow.ReadOnly = true;
            // 
            // labelIdentThisIs
            // 
            resources.ApplyResources(this.labelIdentThisIs, "labelIdentThisIs");
            this.labelIdentThisIs.Name = "labelIdentThisIs";
            // 
            // m_RadioPercentSelect
            // 
            resources.ApplyResources(this.m_RadioPercentSelect, "m_RadioPercentSelect");
            this.m_RadioPercentSelect.Name = "m_RadioPercentSelect";
            this.m_RadioPercentSelect.TabStop = true;
            this.m_RadioPercentSelect.UseVisualStyleBackColor = true;
            this.m_RadioPercentSelect.CheckedChanged += new System.EventHandler(this.OnBnClickedEdcpdPctSelect);
            // 
            // m_RadioExtractOffsetMinutes
            // 
            resources.ApplyResources(this.m_RadioExtractOffsetMinutes, "m_RadioExtractOffsetMinutes");
            this.m_RadioExtractOffsetMinutes.Name = "m_RadioExtractOffsetMinutes";
            this.m_RadioExtractOffsetMinutes.TabStop = true;
            this.m_RadioExtractOffsetMinutes.UseVisualStyleBackColor = true;
            this.m_RadioExtractOffsetMinutes.CheckedChanged += new System.EventHandler(this.OnBnClickedEdcpdMinSelect);
            // 
            // m_EditRTPlusOffset
            // 
            resources.ApplyResources(this.m_EditRTPlusOffset, "m_EditRTPlusOffset");
            this.m_EditRTPlusOffset.Name = "m_EditRTPlusOffset";
            this.m_EditRTPlusOffset.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            this.m_EditRTPlusOffset.Leave += new System.EventHandler(this.OnEnKillfocusEdcpdPlusOffset);
            // 
            // labelIdentPlusOffset
            // 
            resources.ApplyResources(this.labelIdentPlusOffset, "labelIdentPlusOffset");
            this.labelIdentPlusOffset.Name = "labelIdentPlusOffset";
            // 
            // m_EditRTMinusOffset
            // 
            resources.ApplyResources(this.m_EditRTMinusOffset, "m_EditRTMinusOffset");
            this.m_EditRTMinusOffset.Name = "m_EditRTMinusOffset";
            this.m_EditRTMinusOffset.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            this.m_EditRTMinusOffset.Leave += new System.EventHandler(this.OnEnKillfocusEdcpdMinusOffset);
            // 
            // labelIdentMinus
            // 
            resources.ApplyResources(this.labelIdentMinus, "labelIdentMinus");
            this.labelIdentMinus.Name = "labelIdentMinus";
            // 
            // m_StaticRelativeRetentionTime
            // 
            resources.ApplyResources(this.m_StaticRelativeRetentionTime, "m_StaticRelativeRetentionTime");
            this.m_StaticRelativeRetentionTime.Name = "m_StaticRelativeRetentionTime";
            this.m_StaticRelativeRetentionTime.ReadOnly = true;
            // 
            // labelIdentRRT
            // 
            resources.ApplyResources(this.labelIdentRRT, "labelIdentRRT");
            this.labelIdentRRT.Name = "labelIdentRRT";
            // 
            // m_EditRetentionTime
            // 
            resources.ApplyResources(this.m_EditRetentionTime, "m_EditRetentionTime");
            this.m_EditRetentionTime.Name = "m_EditRetentionTime";
            this.m_EditRetentionTime.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            this.m_EditRetentionTime.Leave += new System.EventHandler(this.OnEnKillfocusEdcpdRettimeEdit);
            // 
            // labelIdentRetTime
            // 
            resources.ApplyResources(this.labelIdentRetTime, "labelIdentRetTime");
            this.labelIdentRetTime.Name = "labelIdentRetTime";
            // 
            // m_EditCompoundType
            // 
            resources.ApplyResources(this.m_EditCompoundType, "m_EditCompoundType");
            this.m_EditCompoundType.Name = "m_EditCompoundType";
            this.m_EditCompoundType.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // labelIdentCompoundType
            // 
            resources.ApplyResources(this.labelIdentCompoundType, "labelIdentCompoundType");
            this.labelIdentCompoundType.Name = "labelIdentCompoundType";
            // 
            // m_EditConcentrationUnits
            // 
            resources.ApplyResources(this.m_EditConcentrationUnits, "m_EditConcentrationUnits");
            this.m_EditConcentrationUnits.Name = "m_EditConcentrationUnits";
            this.m_EditConcentrationUnits.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // labelIdentConcUnits
            // 
            resources.ApplyResources(this.labelIdentConcUnits, "labelIdentConcUnits");
            this.labelIdentConcUnits.Name = "labelIdentConcUnits";
            // 
            // m_EditCompoundName
            // 
            resources.ApplyResources(this.m_EditCompoundName, "m_EditCompoundName");
            this.m_EditCompoundName.Name = "m_EditCompoundName";
            this.m_EditCompoundName.TextChanged += new System.EventHandler(this.OnIdentInfoTextBoxChanged);
            // 
            // labelIdentCompoundName
            // 
            resources.ApplyResources(this.labelIdentCompoundName, "labelIdentCompoundName");
            this.labelIdentCompoundName.Name = "labelIdentCompoundName";
            // 
            // m_CalibrationInfoPage
            // 
            this.m_CalibrationInfoPage.Controls.Add(this.m_EditRho);
            this.m_CalibrationInfoPage.Controls.Add(this.m_EditConstantCoefficient);
            this.m_CalibrationInfoPage.Controls.Add(this.m_EditLinearCoefficient);
            this.m_CalibrationInfoPage.Controls.Add(this.m_EditQuadraticCoefficient);
            this.m_CalibrationInfoPage.Controls.Add(this.m_StaticRhoLabel);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibConstantTerm);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLinearTerm);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibQuadraticTerm);
            this.m_CalibrationInfoPage.Controls.Add(this.m_CalibPageCalibPlot);
            this.m_CalibrationInfoPage.Controls.Add(this.dataGridViewCalibrationTable);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibResp10);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibConc10);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLevelId10);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibResp9);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibConc9);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLevelId9);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibResp8);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibConc8);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLevelId8);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibResp7);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibConc7);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLevelId7);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibResp6);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibConc6);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLevelId6);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibResp5);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibConc5);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLevelId5);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibResp4);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibConc4);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLevelId4);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibResp3);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibConc3);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLevelId3);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibResp2);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibConc2);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLevelId2);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibResp1);
            this.m_CalibrationInfoPage.Controls.Add(this.textBoxCalibConc1);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLevelId1);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibResponseColumn1);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibConcentrationColumn1);
            this.m_CalibrationInfoPage.Controls.Add(this.labelCalibLevelIdColumn1);
            resources.ApplyResources(this.m_CalibrationInfoPage, "m_CalibrationInfoPage");
            this.m_CalibrationInfoPage.Name = "m_CalibrationInfoPage";
            this.m_CalibrationInfoPage.UseVisualStyleBackColor = true;
            // 
            // m_EditRho
            // 
            resources.ApplyResources(this.m_EditRho, "m_EditRho");
            this.m_EditRho.Name = "m_EditRho";
            this.m_EditRho.ReadOnly = true;
            // 
            // m_EditConstantCoefficient
            // 
            resources.ApplyResources(this.m_EditConstantCoefficient, "m_EditConstantCoefficient");
            this.m_EditConstantCoefficient.Name = "m_EditConstantCoefficient";
            this.m_EditConstantCoefficient.ReadOnly = true;
            // 
            // m_EditLinearCoefficient
            // 
            resources.ApplyResources(this.m_EditLinearCoefficient, "m_EditLinearCoefficient");
            this.m_EditLinearCoefficient.Name = "m_EditLinearCoefficient";
            this.m_EditLinearCoefficient.ReadOnly = true;
            // 
            // m_EditQuadraticCoefficient
            // 
            resources.ApplyResources(this.m_EditQuadraticCoefficient, "m_EditQuadraticCoefficient");
            this.m_EditQuadraticCoefficient.Name = "m_EditQuadraticCoefficient";
            this.m_EditQuadraticCoefficient.ReadOnly = true;
            // 
            // m_StaticRhoLabel
            // 
            resources.ApplyResources(this.m_StaticRhoLabel, "m_StaticRhoLabel");
            this.m_StaticRhoLabel.Name = "m_StaticRhoLabel";
            // 
            // labelCalibConstantTerm
            // 
            resources.ApplyResources(this.labelCalibConstantTerm, "labelCalibConstantTerm");
            this.labelCalibConstantTerm.Name = "labelCalibConstantTerm";
            // 
            // labelCalibLinearTerm
            // 
            resources.ApplyResources(this.labelCalibLinearTerm, "labelCalibLinearTerm");
            this.labelCalibLinearTerm.Name = "labelCalibLinearTerm";
            // 
            // labelCalibQuadraticTerm
            // 
            resources.ApplyResources(this.labelCalibQuadraticTerm, "labelCalibQuadraticTerm");
            this.labelCalibQuadraticTerm.Name = "labelCalibQuadraticTerm";
            // 
            // m_CalibPageCalibPlot
            // 
            resources.ApplyResources(this.m_CalibPageCalibPlot, "m_CalibPageCalibPlot");
            this.m_CalibPageCalibPlot.Name = "m_CalibPageCalibPlot";
            this.m_CalibPageCalibPlot.NumColumnsPerPage = ((short)(1));
            this.m_CalibPageCalibPlot.NumRowsPerPage = ((short)(1));
            // 
            // dataGridViewCalibrationTable
            // 
            this.dataGridViewCalibrationTable.AllowUserToDeleteRows = false;
            this.dataGridViewCalibrationTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCalibrationTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLevelID,
            this.ColumnConcentration,
            this.ColumnResponse});
            resources.ApplyResources(this.dataGridViewCalibrationTable, "dataGridViewCalibrationTable");
            this.dataGridViewCalibrationTable.Name = "dataGridViewCalibrationTable";
            this.dataGridViewCalibrationTable.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCalibrationTable_Leave);
            this.dataGridViewCalibrationTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCalibrationTable_CellValueChanged);
            this.dataGridViewCalibrationTable.Leave += new System.EventHandler(this.dataGridViewCalibrationTable_Leave);
            // 
            // ColumnLevelID
            // 
            resources.ApplyResources(this.ColumnLevelID, "ColumnLevelID");
            this.ColumnLevelID.Name = "ColumnLevelID";
            this.ColumnLevelID.ReadOnly = true;
            // 
            // ColumnConcentration
            // 
            resources.ApplyResources(this.ColumnConcentration, "ColumnConcentration");
            this.ColumnConcentration.Name = "ColumnConcentration";
            // 
            // ColumnResponse
            // 
            resources.ApplyResources(this.ColumnResponse, "ColumnResponse");
            this.ColumnResponse.Name = "ColumnResponse";
            // 
            // textBoxCalibResp10
            // 
            resources.ApplyResources(this.textBoxCalibResp10, "textBoxCalibResp10");
            this.textBoxCalibResp10.Name = "textBoxCalibResp10";
            // 
            // textBoxCalibConc10
            // 
            resources.ApplyResources(this.textBoxCalibConc10, "textBoxCalibConc10");
            this.textBoxCalibConc10.Name = "textBoxCalibConc10";
            // 
            // labelCalibLevelId10
            // 
            this.labelCalibLevelId10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelCalibLevelId10, "labelCalibLevelId10");
            this.labelCalibLevelId10.Name = "labelCalibLevelId10";
            // 
            // textBoxCalibResp9
            // 
            resources.ApplyResources(this.textBoxCalibResp9, "textBoxCalibResp9");
            this.textBoxCalibResp9.Name = "textBoxCalibResp9";
            // 
            // textBoxCalibConc9
            // 
            resources.ApplyResources(this.textBoxCalibConc9, "textBoxCalibConc9");
            this.textBoxCalibConc9.Name = "textBoxCalibConc9";
            // 
            // labelCalibLevelId9
            // 
            this.labelCalibLevelId9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelCalibLevelId9, "labelCalibLevelId9");
            this.labelCalibLevelId9.Name = "labelCalibLevelId9";
            // 
            // textBoxCalibResp8
            // 
            resources.ApplyResources(this.textBoxCalibResp8, "textBoxCalibResp8");
            this.textBoxCalibResp8.Name = "textBoxCalibResp8";
            // 
            // textBoxCalibConc8
            // 
            resources.ApplyResources(this.textBoxCalibConc8, "textBoxCalibConc8");
            this.textBoxCalibConc8.Name = "textBoxCalibConc8";
            // 
            // labelCalibLevelId8
            // 
            this.labelCalibLevelId8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelCalibLevelId8, "labelCalibLevelId8");
            this.labelCalibLevelId8.Name = "labelCalibLevelId8";
            // 
            // textBoxCalibResp7
            // 
            resources.ApplyResources(this.textBoxCalibResp7, "textBoxCalibResp7");
            this.textBoxCalibResp7.Name = "textBoxCalibResp7";
            // 
            // textBoxCalibConc7
            // 
            resources.ApplyResources(this.textBoxCalibConc7, "textBoxCalibConc7");
            this.textBoxCalibConc7.Name = "textBoxCalibConc7";
            // 
            // labelCalibLevelId7
            // 
            this.labelCalibLevelId7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelCalibLevelId7, "labelCalibLevelId7");
            this.labelCalibLevelId7.Name = "labelCalibLevelId7";
            // 
            // textBoxCalibResp6
            // 
            resources.ApplyResources(this.textBoxCalibResp6, "textBoxCalibResp6");
            this.textBoxCalibResp6.Name = "textBoxCalibResp6";
            // 
            // textBoxCalibConc6
            // 
            resources.ApplyResources(this.textBoxCalibConc6, "textBoxCalibConc6");
            this.textBoxCalibConc6.Name = "textBoxCalibConc6";
            // 
            // labelCalibLevelId6
            // 
            this.labelCalibLevelId6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelCalibLevelId6, "labelCalibLevelId6");
            this.labelCalibLevelId6.Name = "labelCalibLevelId6";
            // 
            // textBoxCalibResp5
            // 
            resources.ApplyResources(this.textBoxCalibResp5, "textBoxCalibResp5");
            this.textBoxCalibResp5.Name = "textBoxCalibResp5";
            // 
            // textBoxCalibConc5
            // 
            resources.ApplyResources(this.textBoxCalibConc5, "textBoxCalibConc5");
            this.textBoxCalibConc5.Name = "textBoxCalibConc5";
            // 
            // labelCalibLevelId5
            // 
            this.labelCalibLevelId5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelCalibLevelId5, "labelCalibLevelId5");
            this.labelCalibLevelId5.Name = "labelCalibLevelId5";
            // 
            // textBoxCalibResp4
            // 
            resources.ApplyResources(this.textBoxCalibResp4, "textBoxCalibResp4");
            this.textBoxCalibResp4.Name = "textBoxCalibResp4";
            // 
            // textBoxCalibConc4
            // 
            resources.ApplyResources(this.textBoxCalibConc4, "textBoxCalibConc4");
            this.textBoxCalibConc4.Name = "textBoxCalibConc4";
            // 
            // labelCalibLevelId4
            // 
            this.labelCalibLevelId4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelCalibLevelId4, "labelCalibLevelId4");
            this.labelCalibLevelId4.Name = "labelCalibLevelId4";
            // 
            // textBoxCalibResp3
            // 
            resources.ApplyResources(this.textBoxCalibResp3, "textBoxCalibResp3");
            this.textBoxCalibResp3.Name = "textBoxCalibResp3";
            // 
            // textBoxCalibConc3
            // 
            resources.ApplyResources(this.textBoxCalibConc3, "textBoxCalibConc3");
            this.textBoxCalibConc3.Name = "textBoxCalibConc3";
            // 
            // labelCalibLevelId3
            // 
            this.labelCalibLevelId3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelCalibLevelId3, "labelCalibLevelId3");
            this.labelCalibLevelId3.Name = "labelCalibLevelId3";
            // 
            // textBoxCalibResp2
            // 
            resources.ApplyResources(this.textBoxCalibResp2, "textBoxCalibResp2");
            this.textBoxCalibResp2.Name = "textBoxCalibResp2";
            // 
            // textBoxCalibConc2
            // 
            resources.ApplyResources(this.textBoxCalibConc2, "textBoxCalibConc2");
            this.textBoxCalibConc2.Name = "textBoxCalibConc2";
            // 
            // labelCalibLevelId2
            // 
            this.labelCalibLevelId2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelCalibLevelId2, "labelCalibLevelId2");
            this.labelCalibLevelId2.Name = "labelCalibLevelId2";
            // 
            // textBoxCalibResp1
            // 
            resources.ApplyResources(this.textBoxCalibResp1, "textBoxCalibResp1");
            this.textBoxCalibResp1.Name = "textBoxCalibResp1";
            // 
            // textBoxCalibConc1
            // 
            resources.ApplyResources(this.textBoxCalibConc1, "textBoxCalibConc1");
            this.textBoxCalibConc1.Name = "textBoxCalibConc1";
            // 
            // labelCalibLevelId1
            // 
            this.labelCalibLevelId1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelCalibLevelId1, "labelCalibLevelId1");
            this.labelCalibLevelId1.Name = "labelCalibLevelId1";
            // 
            // labelCalibResponseColumn1
            // 
            resources.ApplyResources(this.labelCalibResponseColumn1, "labelCalibResponseColumn1");
            this.labelCalibResponseColumn1.Name = "labelCalibResponseColumn1";
            // 
            // labelCalibConcentrationColumn1
            // 
            resources.ApplyResources(this.labelCalibConcentrationColumn1, "labelCalibConcentrationColumn1");
            this.labelCalibConcentrationColumn1.Name = "labelCalibConcentrationColumn1";
            // 
            // labelCalibLevelIdColumn1
            // 
            resources.ApplyResources(this.labelCalibLevelIdColumn1, "labelCalibLevelIdColumn1");
            this.labelCalibLevelIdColumn1.Name = "labelCalibLevelIdColumn1";
            // 
            // m_UserDefinedInfoPage
            // 
            this.m_UserDefinedInfoPage.Controls.Add(this.m_EditN9);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_EditN8);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_EditN7);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_EditN6);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_EditN5);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_EditN4);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_EditA3);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_EditA2);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_EditA1);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_StaticLabelN9);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_StaticLabelN8);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_StaticLabelN7);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_StaticLabelN6);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_StaticLabelN5);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_StaticLabelN4);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_StaticLabelA3);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_StaticLabelA2);
            this.m_UserDefinedInfoPage.Controls.Add(this.m_StaticLabelA1);
            resources.ApplyResources(this.m_UserDefinedInfoPage, "m_UserDefinedInfoPage");
            this.m_UserDefinedInfoPage.Name = "m_UserDefinedInfoPage";
            this.m_UserDefinedInfoPage.UseVisualStyleBackColor = true;
            // 
            // m_EditN9
            // 
            resources.ApplyResources(this.m_EditN9, "m_EditN9");
            this.m_EditN9.Name = "m_EditN9";
            this.m_EditN9.TextChanged += new System.EventHandler(this.OnUserDefinedPageTextBoxChanged);
            // 
            // m_EditN8
            // 
            resources.ApplyResources(this.m_EditN8, "m_EditN8");
            this.m_EditN8.Name = "m_EditN8";
            this.m_EditN8.TextChanged += new System.EventHandler(this.OnUserDefinedPageTextBoxChanged);
            // 
            // m_EditN7
            // 
            resources.ApplyResources(this.m_EditN7, "m_EditN7");
            this.m_EditN7.Name = "m_EditN7";
            this.m_EditN7.TextChanged += new System.EventHandler(this.OnUserDefinedPageTextBoxChanged);
            // 
            // m_EditN6
            // 
            resources.ApplyResources(this.m_EditN6, "m_EditN6");
            this.m_EditN6.Name = "m_EditN6";
            this.m_EditN6.TextChanged += new System.EventHandler(this.OnUserDefinedPageTextBoxChanged);
            // 
            // m_EditN5
            // 
            resources.ApplyResources(this.m_EditN5, "m_EditN5");
            this.m_EditN5.Name = "m_EditN5";
            this.m_EditN5.TextChanged += new System.EventHandler(this.OnUserDefinedPageTextBoxChanged);
            // 
            // m_EditN4
            // 
            resources.ApplyResources(this.m_EditN4, "m_EditN4");
            this.m_EditN4.Name = "m_EditN4";
            this.m_EditN4.TextChanged += new System.EventHandler(this.OnUserDefinedPageTextBoxChanged);
            // 
            // m_EditA3
            // 
            resources.ApplyResources(this.m_EditA3, "m_EditA3");
            this.m_EditA3.Name = "m_EditA3";
            this.m_EditA3.TextChanged += new System.EventHandler(this.OnUserDefinedPageTextBoxChanged);
            // 
            // m_EditA2
            // 
            resources.ApplyResources(this.m_EditA2, "m_EditA2");
            this.m_EditA2.Name = "m_EditA2";
            this.m_EditA2.TextChanged += new System.EventHandler(this.OnUserDefinedPageTextBoxChanged);
            // 
            // m_EditA1
            // 
            resources.ApplyResources(this.m_EditA1, "m_EditA1");
            this.m_EditA1.Name = "m_EditA1";
            this.m_EditA1.TextChanged += new System.EventHandler(this.OnUserDefinedPageTextBoxChanged);
            // 
            // m_StaticLabelN9
            // 
            resources.ApplyResources(this.m_StaticLabelN9, "m_StaticLabelN9");
            this.m_StaticLabelN9.Name = "m_StaticLabelN9";
            // 
            // m_StaticLabelN8
            // 
            resources.ApplyResources(this.m_StaticLabelN8, "m_StaticLabelN8");
            this.m_StaticLabelN8.Name = "m_StaticLabelN8";
            // 
            // m_StaticLabelN7
            // 
            resources.ApplyResources(this.m_StaticLabelN7, "m_StaticLabelN7");
            this.m_StaticLabelN7.Name = "m_StaticLabelN7";
            // 
            // m_StaticLabelN6
            // 
            resources.ApplyResources(this.m_StaticLabelN6, "m_StaticLabelN6");
            this.m_StaticLabelN6.Name = "m_StaticLabelN6";
            // 
            // m_StaticLabelN5
            // 
            resources.ApplyResources(this.m_StaticLabelN5, "m_StaticLabelN5");
            this.m_StaticLabelN5.Name = "m_StaticLabelN5";
            // 
            // m_StaticLabelN4
            // 
            resources.ApplyResources(this.m_StaticLabelN4, "m_StaticLabelN4");
            this.m_StaticLabelN4.Name = "m_StaticLabelN4";
            // 
            // m_StaticLabelA3
            // 
            resources.ApplyResources(this.m_StaticLabelA3, "m_StaticLabelA3");
            this.m_StaticLabelA3.Name = "m_StaticLabelA3";
            // 
            // m_StaticLabelA2
            // 
            resources.ApplyResources(this.m_StaticLabelA2, "m_StaticLabelA2");
            this.m_StaticLabelA2.Name = "m_StaticLabelA2";
            // 
            // m_StaticLabelA1
            // 
            resources.ApplyResources(this.m_StaticLabelA1, "m_StaticLabelA1");
            this.m_StaticLabelA1.Name = "m_StaticLabelA1";
            // 
            // m_AdvancedIdentPage
            // 
            this.m_AdvancedIdentPage.Controls.Add(this.buttonBrowseIntParamFileQ3);
            this.m_AdvancedIdentPage.Controls.Add(this.buttonBrowseIntParamFileQ2);
            this.m_AdvancedIdentPage.Controls.Add(this.buttonBrowseIntParamFileQ1);
            this.m_AdvancedIdentPage.Controls.Add(this.buttonBrowseIntParamFileTarget);
            this.m_AdvancedIdentPage.Controls.Add(this.m_EditIntegParamQ3);
            this.m_AdvancedIdentPage.Controls.Add(this.m_EditIntegParamQ2);
            this.m_AdvancedIdentPage.Controls.Add(this.m_EditIntegParamQ1);
            this.m_AdvancedIdentPage.Controls.Add(this.m_EditIntegParamTarget);
            this.m_AdvancedIdentPage.Controls.Add(this.labelIIntegrationParameterFile);
            this.m_AdvancedIdentPage.Controls.Add(this.m_CheckboxQ3AreaSum);
            this.m_AdvancedIdentPage.Controls.Add(this.m_CheckboxQ2AreaSum);
            this.m_AdvancedIdentPage.Controls.Add(this.m_CheckboxQ1AreaSum);
            this.m_AdvancedIdentPage.Controls.Add(this.labelSum);
            this.m_AdvancedIdentPage.Controls.Add(this.labelAdvancedQ3);
            this.m_AdvancedIdentPage.Controls.Add(this.labelAdvancedQ2);
            this.m_AdvancedIdentPage.Controls.Add(this.labelAdvancedQ1);
            this.m_AdvancedIdentPage.Controls.Add(this.labelAdvancedTarget);
            this.m_AdvancedIdentPage.Controls.Add(this.m_EditAreaCorrectionFactor);
            this.m_AdvancedIdentPage.Controls.Add(this.m_EditAreaCorrectionMass);
            this.m_AdvancedIdentPage.Controls.Add(this.labelAreaCorrectionMass);
            this.m_AdvancedIdentPage.Controls.Add(this.labelCorrectionFactor);
            resources.ApplyResources(this.m_AdvancedIdentPage, "m_AdvancedIdentPage");
            this.m_AdvancedIdentPage.Name = "m_AdvancedIdentPage";
            this.m_AdvancedIdentPage.UseVisualStyleBackColor = true;
            // 
            // buttonBrowseIntParamFileQ3
            // 
            resources.ApplyResources(this.buttonBrowseIntParamFileQ3, "buttonBrowseIntParamFileQ3");
            this.buttonBrowseIntParamFileQ3.Name = "buttonBrowseIntParamFileQ3";
            this.buttonBrowseIntParamFileQ3.UseVisualStyleBackColor = true;
            this.buttonBrowseIntParamFileQ3.Click += new System.EventHandler(this.buttonBrowseIntParamFileQ3_Click);
            // 
            // buttonBrowseIntParamFileQ2
            // 
            resources.ApplyResources(this.buttonBrowseIntParamFileQ2, "buttonBrowseIntParamFileQ2");
            this.buttonBrowseIntParamFileQ2.Name = "buttonBrowseIntParamFileQ2";
            this.buttonBrowseIntParamFileQ2.UseVisualStyleBackColor = true;
            this.buttonBrowseIntParamFileQ2.Click += new System.EventHandler(this.buttonBrowseIntParamFileQ2_Click);
            // 
            // buttonBrowseIntParamFileQ1
            // 
            resources.ApplyResources(this.buttonBrowseIntParamFileQ1, "buttonBrowseIntParamFileQ1");
            this.buttonBrowseIntParamFileQ1.Name = "buttonBrowseIntParamFileQ1";
            this.buttonBrowseIntParamFileQ1.UseVisualStyleBackColor = true;
            this.buttonBrowseIntParamFileQ1.Click += new System.EventHandler(this.buttonBrowseIntParamFileQ1_Click);
            // 
            // buttonBrowseIntParamFileTarget
            // 
            resources.ApplyResources(this.buttonBrowseIntParamFileTarget, "buttonBrowseIntParamFileTarget");
            this.buttonBrowseIntParamFileTarget.Name = "buttonBrowseIntParamFileTarget";
            this.buttonBrowseIntParamFileTarget.UseVisualStyleBackColor = true;
            this.buttonBrowseIntParamFileTarget.Click += new System.EventHandler(this.buttonBrowseIntParamFileTarget_Click);
            // 
            // m_EditIntegParamQ3
            // 
            resources.ApplyResources(this.m_EditIntegParamQ3, "m_EditIntegParamQ3");
            this.m_EditIntegParamQ3.Name = "m_EditIntegParamQ3";
            this.m_EditIntegParamQ3.TextChanged += new System.EventHandler(this.OnAdvancedIdentTextBoxChanged);
            // 
            // m_EditIntegParamQ2
            // 
            resources.ApplyResources(this.m_EditIntegParamQ2, "m_EditIntegParamQ2");
            this.m_EditIntegParamQ2.Name = "m_EditIntegParamQ2";
            this.m_EditIntegParamQ2.TextChanged += new System.EventHandler(this.OnAdvancedIdentTextBoxChanged);
            // 
            // m_EditIntegParamQ1
            // 
            resources.ApplyResources(this.m_EditIntegParamQ1, "m_EditIntegParamQ1");
            this.m_EditIntegParamQ1.Name = "m_EditIntegParamQ1";
            this.m_EditIntegParamQ1.TextChanged += new System.EventHandler(this.OnAdvancedIdentTextBoxChanged);
            // 
            // m_EditIntegParamTarget
            // 
            resources.ApplyResources(this.m_EditIntegParamTarget, "m_EditIntegParamTarget");
            this.m_EditIntegParamTarget.Name = "m_EditIntegParamTarget";
            this.m_EditIntegParamTarget.TextChanged += new System.EventHandler(this.OnAdvancedIdentTextBoxChanged);
            // 
            // labelIIntegrationParameterFile
            // 
            resources.ApplyResources(this.labelIIntegrationParameterFile, "labelIIntegrationParameterFile");
            this.labelIIntegrationParameterFile.Name = "labelIIntegrationParameterFile";
            // 
            // m_CheckboxQ3AreaSum
            // 
            resources.ApplyResources(this.m_CheckboxQ3AreaSum, "m_CheckboxQ3AreaSum");
            this.m_CheckboxQ3AreaSum.Name = "m_CheckboxQ3AreaSum";
            this.m_CheckboxQ3AreaSum.UseVisualStyleBackColor = true;
            this.m_CheckboxQ3AreaSum.Click += new System.EventHandler(this.OnClickedAreaSumCheckBox);
            // 
            // m_CheckboxQ2AreaSum
            // 
            resources.ApplyResources(this.m_CheckboxQ2AreaSum, "m_CheckboxQ2AreaSum");
            this.m_CheckboxQ2AreaSum.Name = "m_CheckboxQ2AreaSum";
            this.m_CheckboxQ2AreaSum.UseVisualStyleBackColor = true;
            this.m_CheckboxQ2AreaSum.Click += new System.EventHandler(this.OnClickedAreaSumCheckBox);
            // 
            // m_CheckboxQ1AreaSum
            // 
            resources.ApplyResources(this.m_CheckboxQ1AreaSum, "m_CheckboxQ1AreaSum");
            this.m_CheckboxQ1AreaSum.Name = "m_CheckboxQ1AreaSum";
            this.m_CheckboxQ1AreaSum.UseVisualStyleBackColor = true;
            this.m_CheckboxQ1AreaSum.Click += new System.EventHandler(this.OnClickedAreaSumCheckBox);
            // 
            // labelSum
            // 
            resources.ApplyResources(this.labelSum, "labelSum");
            this.labelSum.Name = "labelSum";
            // 
            // labelAdvancedQ3
            // 
            resources.ApplyResources(this.labelAdvancedQ3, "labelAdvancedQ3");
            this.labelAdvancedQ3.Name = "labelAdvancedQ3";
            // 
            // labelAdvancedQ2
            // 
            resources.ApplyResources(this.labelAdvancedQ2, "labelAdvancedQ2");
            this.labelAdvancedQ2.Name = "labelAdvancedQ2";
            // 
            // labelAdvancedQ1
            // 
            resources.ApplyResources(this.labelAdvancedQ1, "labelAdvancedQ1");
            this.labelAdvancedQ1.Name = "labelAdvancedQ1";
            // 
            // labelAdvancedTarget
            // 
            resources.ApplyResources(this.labelAdvancedTarget, "labelAdvancedTarget");
            this.labelAdvancedTarget.Name = "labelAdvancedTarget";
            // 
            // m_EditAreaCorrectionFactor
            // 
            resources.ApplyResources(this.m_EditAreaCorrectionFactor, "m_EditAreaCorrectionFactor");
            this.m_EditAreaCorrectionFactor.Name = "m_EditAreaCorrectionFactor";
            this.m_EditAreaCorrectionFactor.TextChanged += new System.EventHandler(this.OnAdvancedIdentTextBoxChanged);
            // 
            // m_EditAreaCorrectionMass
            // 
            resources.ApplyResources(this.m_EditAreaCorrectionMass, "m_EditAreaCorrectionMass");
            this.m_EditAreaCorrectionMass.Name = "m_EditAreaCorrectionMass";
            this.m_EditAreaCorrectionMass.TextChanged += new System.EventHandler(this.OnAdvancedIdentTextBoxChanged);
            // 
            // labelAreaCorrectionMass
            // 
            resources.ApplyResources(this.labelAreaCorrectionMass, "labelAreaCorrectionMass");
            this.labelAreaCorrectionMass.Name = "labelAreaCorrectionMass";
            // 
            // labelCorrectionFactor
            // 
            resources.ApplyResources(this.labelCorrectionFactor, "labelCorrectionFactor");
            this.labelCorrectionFactor.Name = "labelCorrectionFactor";
            // 
            // m_ReportingPage
            // 
            this.m_ReportingPage.Controls.Add(this.m_EditReferenceSpectrumName);
            this.m_ReportingPage.Controls.Add(this.m_EditMSDatabaseEntryNumber);
            this.m_ReportingPage.Controls.Add(this.m_EditMSDatabaseName);
            this.m_ReportingPage.Controls.Add(this.m_EditSignalLevelMaximum);
            this.m_ReportingPage.Controls.Add(this.m_EditSignalLevelMinimum);
            this.m_ReportingPage.Controls.Add(this.m_EditMatrixBConcMDL);
            this.m_ReportingPage.Controls.Add(this.m_EditMatrixBConcPctDev);
            this.m_ReportingPage.Controls.Add(this.m_EditMatrixBConcHigh);
            this.m_ReportingPage.Controls.Add(this.m_EditMatrixBConcLow);
            this.m_ReportingPage.Controls.Add(this.m_EditMatrixAConcMDL);
            this.m_ReportingPage.Controls.Add(this.m_EditMatrixAConcPctDev);
            this.m_ReportingPage.Controls.Add(this.m_EditMatrixAConcHigh);
            this.m_ReportingPage.Controls.Add(this.m_EditMatrixAConcLow);
            this.m_ReportingPage.Controls.Add(this.m_EditMatrixSpikeAmount);
            this.m_ReportingPage.Controls.Add(this.m_EditSurrogateAmount);
            this.m_ReportingPage.Controls.Add(this.m_EditCASNumber);
            this.m_ReportingPage.Controls.Add(this.labelReportingEntryNumber);
            this.m_ReportingPage.Controls.Add(this.labelReportingMaximum);
            this.m_ReportingPage.Controls.Add(this.labelReportingReferenceSpectrumName);
            this.m_ReportingPage.Controls.Add(this.labelReportingMSDatabaseName);
            this.m_ReportingPage.Controls.Add(this.labelSignalLevelMinimum);
            this.m_ReportingPage.Controls.Add(this.m_LabelMatrixBConc);
            this.m_ReportingPage.Controls.Add(this.m_LabelMatrixAConc);
            this.m_ReportingPage.Controls.Add(this.labelReportingMinimumDetectionLimit);
            this.m_ReportingPage.Controls.Add(this.labelReportingPercentDeviation);
            this.m_ReportingPage.Controls.Add(this.labelReportingHigh);
            this.m_ReportingPage.Controls.Add(this.labelReportingLow);
            this.m_ReportingPage.Controls.Add(this.m_LabelMatrixSpikeAmount);
            this.m_ReportingPage.Controls.Add(this.m_LabelSurrogateAmount);
            this.m_ReportingPage.Controls.Add(this.labelReportingCASNumber);
            resources.ApplyResources(this.m_ReportingPage, "m_ReportingPage");
            this.m_ReportingPage.Name = "m_ReportingPage";
            this.m_ReportingPage.UseVisualStyleBackColor = true;
            // 
            // m_EditReferenceSpectrumName
            // 
            resources.ApplyResources(this.m_EditReferenceSpectrumName, "m_EditReferenceSpectrumName");
            this.m_EditReferenceSpectrumName.Name = "m_EditReferenceSpectrumName";
            this.m_EditReferenceSpectrumName.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditMSDatabaseEntryNumber
            // 
            resources.ApplyResources(this.m_EditMSDatabaseEntryNumber, "m_EditMSDatabaseEntryNumber");
            this.m_EditMSDatabaseEntryNumber.Name = "m_EditMSDatabaseEntryNumber";
            this.m_EditMSDatabaseEntryNumber.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditMSDatabaseName
            // 
            resources.ApplyResources(this.m_EditMSDatabaseName, "m_EditMSDatabaseName");
            this.m_EditMSDatabaseName.Name = "m_EditMSDatabaseName";
            this.m_EditMSDatabaseName.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditSignalLevelMaximum
            // 
            resources.ApplyResources(this.m_EditSignalLevelMaximum, "m_EditSignalLevelMaximum");
            this.m_EditSignalLevelMaximum.Name = "m_EditSignalLevelMaximum";
            this.m_EditSignalLevelMaximum.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditSignalLevelMinimum
            // 
            resources.ApplyResources(this.m_EditSignalLevelMinimum, "m_EditSignalLevelMinimum");
            this.m_EditSignalLevelMinimum.Name = "m_EditSignalLevelMinimum";
            this.m_EditSignalLevelMinimum.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditMatrixBConcMDL
            // 
            resources.ApplyResources(this.m_EditMatrixBConcMDL, "m_EditMatrixBConcMDL");
            this.m_EditMatrixBConcMDL.Name = "m_EditMatrixBConcMDL";
            this.m_EditMatrixBConcMDL.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditMatrixBConcPctDev
            // 
            resources.ApplyResources(this.m_EditMatrixBConcPctDev, "m_EditMatrixBConcPctDev");
            this.m_EditMatrixBConcPctDev.Name = "m_EditMatrixBConcPctDev";
            this.m_EditMatrixBConcPctDev.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditMatrixBConcHigh
            // 
            resources.ApplyResources(this.m_EditMatrixBConcHigh, "m_EditMatrixBConcHigh");
            this.m_EditMatrixBConcHigh.Name = "m_EditMatrixBConcHigh";
            this.m_EditMatrixBConcHigh.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditMatrixBConcLow
            // 
            resources.ApplyResources(this.m_EditMatrixBConcLow, "m_EditMatrixBConcLow");
            this.m_EditMatrixBConcLow.Name = "m_EditMatrixBConcLow";
            this.m_EditMatrixBConcLow.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditMatrixAConcMDL
            // 
            resources.ApplyResources(this.m_EditMatrixAConcMDL, "m_EditMatrixAConcMDL");
            this.m_EditMatrixAConcMDL.Name = "m_EditMatrixAConcMDL";
            this.m_EditMatrixAConcMDL.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditMatrixAConcPctDev
            // 
            resources.ApplyResources(this.m_EditMatrixAConcPctDev, "m_EditMatrixAConcPctDev");
            this.m_EditMatrixAConcPctDev.Name = "m_EditMatrixAConcPctDev";
            this.m_EditMatrixAConcPctDev.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditMatrixAConcHigh
            // 
            resources.ApplyResources(this.m_EditMatrixAConcHigh, "m_EditMatrixAConcHigh");
            this.m_EditMatrixAConcHigh.Name = "m_EditMatrixAConcHigh";
            this.m_EditMatrixAConcHigh.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditMatrixAConcLow
            // 
            resources.ApplyResources(this.m_EditMatrixAConcLow, "m_EditMatrixAConcLow");
            this.m_EditMatrixAConcLow.Name = "m_EditMatrixAConcLow";
            this.m_EditMatrixAConcLow.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditMatrixSpikeAmount
            // 
            resources.ApplyResources(this.m_EditMatrixSpikeAmount, "m_EditMatrixSpikeAmount");
            this.m_EditMatrixSpikeAmount.Name = "m_EditMatrixSpikeAmount";
            this.m_EditMatrixSpikeAmount.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditSurrogateAmount
            // 
            resources.ApplyResources(this.m_EditSurrogateAmount, "m_EditSurrogateAmount");
            this.m_EditSurrogateAmount.Name = "m_EditSurrogateAmount";
            this.m_EditSurrogateAmount.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // m_EditCASNumber
            // 
            resources.ApplyResources(this.m_EditCASNumber, "m_EditCASNumber");
            this.m_EditCASNumber.Name = "m_EditCASNumber";
            this.m_EditCASNumber.TextChanged += new System.EventHandler(this.OnReportingPageTextBoxChanged);
            // 
            // labelReportingEntryNumber
            // 
            resources.ApplyResources(this.labelReportingEntryNumber, "labelReportingEntryNumber");
            this.labelReportingEntryNumber.Name = "labelReportingEntryNumber";
            // 
            // labelReportingMaximum
            // 
            resources.ApplyResources(this.labelReportingMaximum, "labelReportingMaximum");
            this.labelReportingMaximum.Name = "labelReportingMaximum";
            // 
            // labelReportingReferenceSpectrumName
            // 
            resources.ApplyResources(this.labelReportingReferenceSpectrumName, "labelReportingReferenceSpectrumName");
            this.labelReportingReferenceSpectrumName.Name = "labelReportingReferenceSpectrumName";
            // 
            // labelReportingMSDatabaseName
            // 
            resources.ApplyResources(this.labelReportingMSDatabaseName, "labelReportingMSDatabaseName");
            this.labelReportingMSDatabaseName.Name = "labelReportingMSDatabaseName";
            // 
            // labelSignalLevelMinimum
            // 
            resources.ApplyResources(this.labelSignalLevelMinimum, "labelSignalLevelMinimum");
            this.labelSignalLevelMinimum.Name = "labelSignalLevelMinimum";
            // 
            // m_LabelMatrixBConc
            // 
            resources.ApplyResources(this.m_LabelMatrixBConc, "m_LabelMatrixBConc");
            this.m_LabelMatrixBConc.Name = "m_LabelMatrixBConc";
            // 
            // m_LabelMatrixAConc
            // 
            resources.ApplyResources(this.m_LabelMatrixAConc, "m_LabelMatrixAConc");
            this.m_LabelMatrixAConc.Name = "m_LabelMatrixAConc";
            // 
            // labelReportingMinimumDetectionLimit
            // 
            resources.ApplyResources(this.labelReportingMinimumDetectionLimit, "labelReportingMinimumDetectionLimit");
            this.labelReportingMinimumDetectionLimit.Name = "labelReportingMinimumDetectionLimit";
            // 
            // labelReportingPercentDeviation
            // 
            resources.ApplyResources(this.labelReportingPercentDeviation, "labelReportingPercentDeviation");
            this.labelReportingPercentDeviation.Name = "labelReportingPercentDeviation";
            // 
            // labelReportingHigh
            // 
            resources.ApplyResources(this.labelReportingHigh, "labelReportingHigh");
            this.labelReportingHigh.Name = "labelReportingHigh";
            // 
            // labelReportingLow
            // 
            resources.ApplyResources(this.labelReportingLow, "labelReportingLow");
            this.labelReportingLow.Name = "labelReportingLow";
            // 
            // m_LabelMatrixSpikeAmount
            // 
            resources.ApplyResources(this.m_LabelMatrixSpikeAmount, "m_LabelMatrixSpikeAmount");
            this.m_LabelMatrixSpikeAmount.Name = "m_LabelMatrixSpikeAmount";
            // 
            // m_LabelSurrogateAmount
            // 
            resources.ApplyResources(this.m_LabelSurrogateAmount, "m_LabelSurrogateAmount");
            this.m_LabelSurrogateAmount.Name = "m_LabelSurrogateAmount";
            // 
            // labelReportingCASNumber
            // 
            resources.ApplyResources(this.labelReportingCASNumber, "labelReportingCASNumber");
            this.labelReportingCASNumber.Name = "labelReportingCASNumber";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonPrintCalibrationCurve
            // 
            resources.ApplyResources(this.buttonPrintCalibrationCurve, "buttonPrintCalibrationCurve");
            this.buttonPrintCalibrationCurve.Name = "buttonPrintCalibrationCurve";
            this.buttonPrintCalibrationCurve.UseVisualStyleBackColor = true;
            this.buttonPrintCalibrationCurve.Click += new System.EventHandler(this.buttonPrintCalibrationCurve_Click);
            // 
            // buttonCopyCalibrationCurve
            // 
            resources.ApplyResources(this.buttonCopyCalibrationCurve, "buttonCopyCalibrationCurve");
            this.buttonCopyCalibrationCurve.Name = "buttonCopyCalibrationCurve";
            this.buttonCopyCalibrationCurve.UseVisualStyleBackColor = true;
            this.buttonCopyCalibrationCurve.Click += new System.EventHandler(this.buttonCopyCalibrationCurve_Click);
            // 
            // labelIdentExtractSignalsFrom
            // 
            resources.ApplyResources(this.labelIdentExtractSignalsFrom, "labelIdentExtractSignalsFrom");
            this.labelIdentExtractSignalsFrom.Name = "labelIdentExtractSignalsFrom";
            // 
            // contextMenuStripCompoundTree
            // 
            this.contextMenuStripCompoundTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IDM_QDB_INSERT_COMPOUND,
            this.IDM_QDB_INSERT_ISTD_COMPOUND,
            this.IDM_QDB_DELETE});
            this.contextMenuStripCompoundTree.Name = "contextMenuStripCompoundTree";
            resources.ApplyResources(this.contextMenuStripCompoundTree, "contextMenuStripCompoundTree");
            // 
            // IDM_QDB_INSERT_COMPOUND
            // 
            this.IDM_QDB_INSERT_COMPOUND.Name = "IDM_QDB_INSERT_COMPOUND";
            resources.ApplyResources(this.IDM_QDB_INSERT_COMPOUND, "IDM_QDB_INSERT_COMPOUND");
            this.IDM_QDB_INSERT_COMPOUND.Click += new System.EventHandler(this.OnQdbInsertCompound);
            // 
            // IDM_QDB_INSERT_ISTD_COMPOUND
            // 
            this.IDM_QDB_INSERT_ISTD_COMPOUND.Name = "IDM_QDB_INSERT_ISTD_COMPOUND";
            resources.ApplyResources(this.IDM_QDB_INSERT_ISTD_COMPOUND, "IDM_QDB_INSERT_ISTD_COMPOUND");
            this.IDM_QDB_INSERT_ISTD_COMPOUND.Click += new System.EventHandler(this.OnQdbInsertIstdCompound);
            // 
            // IDM_QDB_DELETE
            // 
            this.IDM_QDB_DELETE.Name = "IDM_QDB_DELETE";
            resources.ApplyResources(this.IDM_QDB_DELETE, "IDM_QDB_DELETE");
            this.IDM_QDB_DELETE.Click += new System.EventHandler(this.OnQdbDelete);
            // 
            // FormQuantDBEdit2
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCopyCalibrationCurve);
            this.Controls.Add(this.buttonPrintCalibrationCurve);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.m_TabCtrl);
            this.Controls.Add(this.m_TreeCompoundNames);
            this.Controls.Add(this.buttonFindCompound);
            this.Controls.Add(this.labelIdentExtractSignalsFrom);
            this.Controls.Add(this.m_EditParameterForSearch);
            this.Controls.Add(this.m_RadioButtonIndex);
            this.Controls.Add(this.m_RadioButtonName);
            this.Controls.Add(this.m_RadioButtonRetentionTime);
            this.Controls.Add(this.labelSearchBy);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormQuantDBEdit2";
            this.Load += new System.EventHandler(this.FormQuantDBEdit2_Load);
            this.m_TabCtrl.ResumeLayout(false);
            this.m_CompoundIdentInfoPage.ResumeLayout(false);
            this.m_CompoundIdentInfoPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_MSDChemCalibPlot)).EndInit();
            this.groupBoxQuantitationOptions.ResumeLayout(false);
            this.groupBoxQuantitationOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_CalibTableDisplay)).EndInit();
            this.groupBoxIdentSignals.ResumeLayout(false);
            this.groupBoxIdentSignals.PerformLayout();
            this.m_CalibrationInfoPage.ResumeLayout(false);
            this.m_CalibrationInfoPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_CalibPageCalibPlot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCalibrationTable)).EndInit();
            this.m_UserDefinedInfoPage.ResumeLayout(false);
            this.m_UserDefinedInfoPage.PerformLayout();
            this.m_AdvancedIdentPage.ResumeLayout(false);
            this.m_AdvancedIdentPage.PerformLayout();
            this.m_ReportingPage.ResumeLayout(false);
            this.m_ReportingPage.PerformLayout();
            this.contextMenuStripCompoundTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
