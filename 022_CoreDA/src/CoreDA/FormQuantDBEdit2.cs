/*
 * Provides the dialog for editing a quantitation compound database. The constructor stores the
 * database, the GC-mode flag, the application context and the caption strings the caller supplies.
 * The Load handler builds the compound tree and runs one setup routine per tab page, which sets
 * captions, input ranges and decimal places. It then selects the first compound and makes
 * retention time the default search mode. In GC mode each page disables its mass-spectral inputs.
 * IsDirty and IsCalibrationDirty let the caller ask whether anything was edited.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using static DORMEREX.CoreDA;
using CoreDA.Properties;

namespace CoreDA
{
  internal partial class FormQuantDBEdit2 : System.Windows.Forms.Form
  {
    /// <summary>
    /// The method folder and file name are stored by the constructor; none of the shown code reads
    /// them.
    /// </summary>
    private string m_strMethPath;
    private string m_strMethFile;
    private string m_strHelpPathName;
    private ImageList m_TreeCompoundNamesImageList;
    /// <summary>
    /// The top-level "compound database" node created in Load; the shown tree-building code adds no
    /// children under it.
    /// </summary>
    private TreeNode m_htiCD;
    /// <summary>
    /// Captions for the user-defined page, taken in order from strUserDefinedLabels[0] through [8];
    /// each one replaces the matching label's text only when it is non-empty.
    /// </summary>
    private string m_strLabelA1;
    private string m_strLabelA2;
    private string m_strLabelA3;
    private string m_strLabelN4;
    private string m_strLabelN5;
    private string m_strLabelN6;
    private string m_strLabelN7;
    private string m_strLabelN8;
    private string m_strLabelN9;
    /// <summary>
    /// Captions for the reporting page labels; as with the user-defined captions, a null or empty
    /// value keeps the designer text.
    /// </summary>
    private string m_strSurrogateAmountLabel;
    private string m_strMatrixSpikeAmountLabel;
    private string m_strMatrixALabel;
    private string m_strMatrixBLabel;

    /// <summary>
    /// When true, Load disables the mass-spectral fields on the identification, advanced and
    /// reporting pages.
    /// </summary>
    private bool m_bGCMode;

    private int iFit;
    private int iWeight;
    private double dRho;


    List<double> dCoeff = new List<double>();

    private bool m_bSuppressCalibChangeFlagging;

    private uint m_ulISTDRetentionTimeMilliseconds;

    /// <summary>
    /// Positions 0 to 3 of the quantitation-role combo box, so these values must follow the order
    /// in which that box is filled.
    /// </summary>
    private const int QUANT_ROLE_COMBO_CHOICE_TARGET = 0;
    private const int QUANT_ROLE_COMBO_CHOICE_SEMIQUANT = 1;
    private const int QUANT_ROLE_COMBO_CHOICE_ISTD = 2;
    private const int QUANT_ROLE_COMBO_CHOICE_TIME_REF = 3;
    CalibrationPointPeakData calibrationPointPeakData = new CalibrationPointPeakData();
    CalibrationCurvePlotData calibrationCurvePlotData = new CalibrationCurvePlotData();
    private int m_indexOfLastStringSearchHit;
    // The last name searched for; m_strForMatch is overwritten when the selection changes.
    private string m_strLastNameSearch;
    /// <summary>
    /// Retention times used by the search are held as whole milliseconds.
    /// </summary>
    private uint m_ulRetTimeForSearchMsec;
    private uint m_ulClosestRTToBeatMsec;
    private int m_indexForMatch;
    private int m_iRunningCount;
    private TreeNode m_htiSearchWinner;
    private const int CPNDPAGE1_HELP = 3411;

    private System.ComponentModel.IContainer components;
    private Label labelSearchBy;
    private RadioButton m_RadioButtonRetentionTime;
    private RadioButton m_RadioButtonName;
    private RadioButton m_RadioButtonIndex;
    private TextBox m_EditParameterForSearch;
    private Button buttonFindCompound;
    private TabControl m_TabCtrl;
    private TabPage m_CompoundIdentInfoPage;
    private TabPage m_CalibrationInfoPage;
    private Button buttonOK;
    private Button buttonCancel;
    private Button buttonHelp;
    private Button buttonPrintCalibrationCurve;
    private Button buttonCopyCalibrationCurve;
    private TabPage m_UserDefinedInfoPage;
    private TabPage m_AdvancedIdentPage;
    private TabPage m_ReportingPage;
    private Label labelCorrectionFactor;
    private Label labelAreaCorrectionMass;
    private Label labelAdvancedTarget;
    private Label labelAdvancedQ2;
    private Label labelAdvancedQ1;
    private Label labelAdvancedQ3;
    private Label labelSum;
    private Label labelIIntegrationParameterFile;
    private Label labelReportingCASNumber;
    private Label m_LabelSurrogateAmount;
    private Label m_LabelMatrixSpikeAmount;
    private Label labelReportingHigh;
    private Label labelReportingLow;
    private Label labelReportingPercentDeviation;
    private Label labelReportingMinimumDetectionLimit;
    private Label m_LabelMatrixAConc;
    private Label m_LabelMatrixBConc;
    private Label labelSignalLevelMinimum;
    private Label labelReportingMSDatabaseName;
    private Label labelReportingReferenceSpectrumName;
    private Label labelReportingMaximum;
    private Label labelReportingEntryNumber;
    private Label m_StaticLabelA1;
    private Label m_StaticLabelN8;
    private Label m_StaticLabelN7;
    private Label m_StaticLabelN6;
    private Label m_StaticLabelN5;
    private Label m_StaticLabelN4;
    private Label m_StaticLabelA3;
    private Label m_StaticLabelA2;
    private Label m_StaticLabelN9;
    private Label labelCalibLevelIdColumn1;
    private Label labelCalibConcentrationColumn1;
    private Label labelCalibResponseColumn1;
    private TextBox textBoxCalibConc1;
    private Label labelCalibLevelId1;
    private TextBox textBoxCalibResp1;
    private TextBox textBoxCalibResp10;
    private TextBox textBoxCalibConc10;
    private Label labelCalibLevelId10;
    private TextBox textBoxCalibResp9;
    private TextBox textBoxCalibConc9;
    private Label labelCalibLevelId9;
    private TextBox textBoxCalibResp8;
    private TextBox textBoxCalibConc8;
    private Label labelCalibLevelId8;
    private TextBox textBoxCalibResp7;
    private TextBox textBoxCalibConc7;
    private Label labelCalibLevelId7;
    private TextBox textBoxCalibResp6;
    private TextBox textBoxCalibConc6;
    private Label labelCalibLevelId6;
    private TextBox textBoxCalibResp5;
    private TextBox textBoxCalibConc5;
    private Label labelCalibLevelId5;
    private TextBox textBoxCalibResp4;
    private TextBox textBoxCalibConc4;
    private Label labelCalibLevelId4;
    private TextBox textBoxCalibResp3;
    private TextBox textBoxCalibConc3;
    private Label labelCalibLevelId3;
    private TextBox textBoxCalibResp2;
    private TextBox textBoxCalibConc2;
    private Label labelCalibLevelId2;
    private DataGridViewTextBoxColumn ColumnLevelID;
    private DataGridViewTextBoxColumn ColumnConcentration;
    private DataGridViewTextBoxColumn ColumnResponse;
    private PlotControl m_CalibPageCalibPlot;
    private Label labelCalibQuadraticTerm;
    private Label labelCalibLinearTerm;
    private Label labelCalibConstantTerm;
    private Label m_StaticRhoLabel;
    private TextBox m_EditRho;
    private TextBox m_EditConstantCoefficient;
    private TextBox m_EditLinearCoefficient;
    private TextBox m_EditQuadraticCoefficient;
    private Label labelIdentCompoundName;
    private Label labelIdentConcUnits;
    private Label labelIdentCompoundType;
    private GroupBox groupBoxIdentSignals;
    private Label labelIdentRetTime;
    private Label labelIdentRRT;
    private TextBox m_StaticRelativeRetentionTime;
    private Label labelIdentExtractSignalsFrom;
    private Label labelIdentMinus;
    private Label labelIdentPlusOffset;
    private RadioButton m_RadioPercentSelect;
    private Label labelIdentThisIs;
    private TextBox m_StaticExtractTimeLow;
    private Label labelIdentTo;
    private TextBox m_StaticExtractTimeHigh;
    private Label labelIdentMinutes;
    private Label labelIdentQuantSignal;
    private Label labelIdentPercentUncertainty;
    private Label labelIdentMZ;
    private Label labelIdentRelativeResponse;
    private Label labelExtractSignalsFrom;
    private Label labelIdentTarget;
    private TextBox m_EditTargetRelativeResponse;
    private Label label1;
    private Label label2;
    private Label label3;
    private DataGridView m_CalibTableDisplay;
    private DataGridViewTextBoxColumn ColumnIdentLevelId;
    private DataGridViewTextBoxColumn ColumnIdentConcentration;
    private DataGridViewTextBoxColumn ColumnIdentResponse;
    private GroupBox groupBoxQuantitationOptions;
    private Label labelQuantitationType;
    private Label label4;
    private Label labelMeasureResponseBy;
    private Label label5;
    private Label labelMaximumNumberOfHits;
    private Label label6;
    private Label label7;
    private Label label8;
    private PlotControl m_MSDChemCalibPlot;
    private Button buttonBrowseIntParamFileQ3;
    private Button buttonBrowseIntParamFileQ2;
    private Button buttonBrowseIntParamFileQ1;
    private Button buttonBrowseIntParamFileTarget;
    private Label m_StaticGC2ForTarget;
    private Label m_StaticGC1ForTarget;
    private Label m_StaticTICForTarget;
    private ContextMenuStrip contextMenuStripCompoundTree;
    private ToolStripMenuItem IDM_QDB_INSERT_COMPOUND;
    private ToolStripMenuItem IDM_QDB_INSERT_ISTD_COMPOUND;
    private ToolStripMenuItem IDM_QDB_DELETE;

    /// <summary>
    /// strUserDefinedLabels must hold at least nine entries, or the indexing below throws
    /// IndexOutOfRangeException before any of the later fields are set.
    /// </summary>
    internal FormQuantDBEdit2(QUANT_QDB_MEMMAP qdb,
      System.Windows.Forms.Form pParent,
      string strSurrogateAmountLabel,
      string strMatrixSpikeAmountLabel,
      string strMatrixALabel,
      string strMatrixBLabel,
      string[] strUserDefinedLabels,
      QuantApplicationContext appContext,
      bool bGCMode,
      string strHelpPathName,
      string strMethPath,
      string strMethFile,
      string strCalibLastUpdated
    )
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Load reads these fields, so they must be set before the form is shown. InitializeComponent
      // runs first so that the designer controls exist.
      m_QuantDatabase = qdb;
      m_bGCMode = bGCMode;
      m_AppContext = appContext;
      m_strSurrogateAmountLabel = strSurrogateAmountLabel;
      m_strMatrixSpikeAmountLabel = strMatrixSpikeAmountLabel;
      m_strMatrixALabel = strMatrixALabel;
      m_strMatrixBLabel = strMatrixBLabel;
      m_strLabelA1 = strUserDefinedLabels[0];
      m_strLabelA2 = strUserDefinedLabels[1];
      m_strLabelA3 = strUserDefinedLabels[2];
      m_strLabelN4 = strUserDefinedLabels[3];
      m_strLabelN5 = strUserDefinedLabels[4];
      m_strLabelN6 = strUserDefinedLabels[5];
      m_strLabelN7 = strUserDefinedLabels[6];
      m_strLabelN8 = strUserDefinedLabels[7];
      m_strLabelN9 = strUserDefinedLabels[8];
      m_strMethPath = strMethPath;
      m_strMethFile = strMethFile;
      m_strHelpPathName = strHelpPathName;
    }

    /// <summary>
    /// This constructor assigns no database, labels or mode. Unless m_QuantDatabase is set some
    /// other way, Load returns right after creating the image list.
    /// </summary>
    internal FormQuantDBEdit2()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Returns the flag for calibration edits. It is separate from IsDirty, so the caller can tell
    /// a calibration change from any other edit.
    /// </summary>
    internal bool IsCalibrationDirty()
    {
      return m_bCalibrationDataChanged;
    }
    internal bool IsDirty()
    {
      return m_bAnyDataChanged;
    }



    /// <summary>
    /// Builds the tree and configures the pages. The order matters: the image list must exist
    /// before any icon index is used, and the pages are set up before the first compound is
    /// selected.
    /// </summary>
    private void FormQuantDBEdit2_Load(object sender, EventArgs e)
    {
      this.m_TreeCompoundNamesImageList = new System.Windows.Forms.ImageList();
      this.m_TreeCompoundNamesImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.m_TreeCompoundNamesImageList.ImageSize = new System.Drawing.Size(16, 16);
      this.m_TreeCompoundNamesImageList.TransparentColor = System.Drawing.Color.White;
      // The order of these images fixes the icon indexes: 0 analyte, 1 analyte selected, 2 ISTD, 3
      // ISTD selected. The ImageIndex values set below rely on it.
      this.m_TreeCompoundNamesImageList.Images.Add(Resources.analyte);
      this.m_TreeCompoundNamesImageList.Images.Add(Resources.analyteSelected);
      this.m_TreeCompoundNamesImageList.Images.Add(Resources.istd);
      this.m_TreeCompoundNamesImageList.Images.Add(Resources.istdSelected);
      this.m_TreeCompoundNames.ImageList = this.m_TreeCompoundNamesImageList;

      TreeNode htiSel = null;

      // Without a database, the tree stays empty and the tab captions, page setup and default
      // search mode below are all skipped.
      if (m_QuantDatabase == null)
      {
        return;
      }

      TreeNode htiCurrNode;

      QUANT_CPNDENTRY pCmpd;

      int numEntries = m_QuantDatabase.GetSizeInEntries();

      //Add all compounds to tree

      //First top node:
      String compoundDatabase = Properties.Resources.IDS_COMPOUND_DATABASE;
      TreeNode currNode = m_TreeCompoundNames.Nodes.Add(compoundDatabase);

      m_htiCD = currNode;


      // Walks the records in order. Each ISTD record becomes a new top-level node. Each other
      // record is added under the current parent, which is the last ISTD seen, or the
      // external-standard node if no ISTD has been seen yet.
      for (int j = 0; j < numEntries; j++)
      {
        pCmpd = m_QuantDatabase.dbRec[j];

        // make dummy for copy
        QUANT_CPNDENTRY dummy = new QUANT_CPNDENTRY(pCmpd);

        String cmpdName = pCmpd.CompoundName;

        // Runs only when the first record is not an ISTD. The analytes that come before any ISTD
        // get their own top-level parent. Example: records [A, I1, B], where I1 is an ISTD, give
        // the top-level nodes "compound database", "external standard compounds" holding A, and I1
        // holding B.
        if (j == 0 && 1 != pCmpd.istd_peak_)
        {
          //Add second structure node 
          String externalStandardCompounds = Properties.Resources.IDS_EXTERNAL_STANDARD_COMPOUNDS;
          currNode = m_TreeCompoundNames.Nodes.Add(externalStandardCompounds);
        }

        htiCurrNode = new TreeNode(cmpdName);
        htiCurrNode.Tag = dummy;

        // Set correct icons 
        if (1 == pCmpd.istd_peak_)
        {
          htiCurrNode.ImageIndex = 2;
          htiCurrNode.SelectedImageIndex = 3;
          //Insert Item
          m_TreeCompoundNames.Nodes.Add(htiCurrNode);

          // Later non-ISTD records are added as children of this ISTD until the next ISTD appears.
          currNode = htiCurrNode;

          // The first record is remembered whatever its type, so that it can be selected once the
          // pages are set up.
          if (j == 0)
          {
            htiSel = currNode;
          }
        }
        else
        {
          htiCurrNode.ImageIndex = 0;
          htiCurrNode.SelectedImageIndex = 1;
          currNode.Nodes.Add(htiCurrNode);
          TreeNode hti = htiCurrNode;

          if (j == 0)
          {
            htiSel = hti;
          }
        }
      }

      // Starts each opening of the dialog with an empty search box.
      m_EditParameterForSearch.Text = String.Empty;

      m_CompoundIdentInfoPage.Text = Properties.Resources.IDS_IDENTIFICATION;
      m_CalibrationInfoPage.Text = Properties.Resources.IDS_CALIBRATION;
      m_UserDefinedInfoPage.Text = Properties.Resources.IDS_USER_DEFINED;
      m_AdvancedIdentPage.Text = Properties.Resources.IDS_ADVANCED;
      m_ReportingPage.Text = Properties.Resources.IDS_REPORTING;

      // Each routine below only sets up its own page's controls; none of them reads the selected
      // compound.
      CompoundIdentInfoPage_Load();
      CalibrationPage_Load();
      ReportingPage_Load();
      UserDefinedInfoPage_Load();
      AdvancedIdentInfoPage_Load();

      // htiSel is null only when the database has no entries, and in that case nothing is
      // selected.
      if (htiSel != null)
      {
        m_TreeCompoundNames.SelectedNode = htiSel;
      }

      m_RadioButtonRetentionTime.Checked = true;
    }
    /// <summary>
    /// Declares the value type of each column: the level is text, while concentration and response
    /// are doubles. It then adds 20 empty rows of three text cells each. A second call would append
    /// another 20 rows, so this should run once per form.
    /// </summary>
    private void SetupCalibrationTableCells()
    {
      dataGridViewCalibrationTable.Columns[0].ValueType = typeof(string);
      dataGridViewCalibrationTable.Columns[1].ValueType = typeof(double);
      dataGridViewCalibrationTable.Columns[2].ValueType = typeof(double);

      // Each row gets exactly three cells, matching the three columns typed above.
      for (int i = 0; i < 20; i++)
      {
        DataGridViewRow row = new DataGridViewRow();
        DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
        row.Cells.Add(cell);
        cell = new DataGridViewTextBoxCell();
        row.Cells.Add(cell);
        cell = new DataGridViewTextBoxCell();
        row.Cells.Add(cell);

        dataGridViewCalibrationTable.Rows.Add(row);
      }
    }
    private void CalibrationPage_Load()
    {
      SetupCalibrationTableCells();
    }

    /// <summary>
    /// Sets input limits for the area-correction fields. The mass is limited to 0–3000 with 2
    /// decimals. The factor gets 6 decimals and no range.
    /// </summary>
    private void AdvancedIdentInfoPage_Load()
    {
      m_EditAreaCorrectionFactor.SetNumberOfDecimalPlaces(6);
      m_EditAreaCorrectionMass.SetLegalRange(0.0, 3000.0);
      m_EditAreaCorrectionMass.SetNumberOfDecimalPlaces(2);

      // GC mode disables the area correction and the Q1–Q3 integration and area-sum controls. The
      // target integration parameter field stays enabled.
      if (m_bGCMode)
      {
        m_EditAreaCorrectionMass.Enabled = false;
        m_EditAreaCorrectionFactor.Enabled = false;
        m_EditIntegParamQ1.Enabled = false;
        m_EditIntegParamQ2.Enabled = false;
        m_EditIntegParamQ3.Enabled = false;
        m_CheckboxQ1AreaSum.Enabled = false;
        m_CheckboxQ2AreaSum.Enabled = false;
        m_CheckboxQ3AreaSum.Enabled = false;
      }
    }

    /// <summary>
    /// Each label keeps its designer text when its supplied caption is null or empty. The nine
    /// captions are handled independently.
    /// </summary>
    void UserDefinedInfoPage_Load()
    {
      if (!String.IsNullOrEmpty(m_strLabelA1))
      {
        m_StaticLabelA1.Text = m_strLabelA1;
      }
      if (!String.IsNullOrEmpty(m_strLabelA2))
      {
        m_StaticLabelA2.Text = m_strLabelA2;
      }
      if (!String.IsNullOrEmpty(m_strLabelA3))
      {
        m_StaticLabelA3.Text = m_strLabelA3;
      }
      if (!String.IsNullOrEmpty(m_strLabelN4))
      {
        m_StaticLabelN4.Text = m_strLabelN4;
      }
      if (!String.IsNullOrEmpty(m_strLabelN5))
      {
        m_StaticLabelN5.Text = m_strLabelN5;
      }
      if (!String.IsNullOrEmpty(m_strLabelN6))
      {
        m_StaticLabelN6.Text = m_strLabelN6;
      }
      if (!String.IsNullOrEmpty(m_strLabelN7))
      {
        m_StaticLabelN7.Text = m_strLabelN7;
      }
      if (!String.IsNullOrEmpty(m_strLabelN8))
      {
        m_StaticLabelN8.Text = m_strLabelN8;
      }
      if (!String.IsNullOrEmpty(m_strLabelN9))
      {
        m_StaticLabelN9.Text = m_strLabelN9;
      }
    }
    /// <summary>
    /// Applies the optional reporting captions using the same non-empty rule as the user-defined
    /// page.
    /// </summary>
    private void ReportingPage_Load()
    {
      if (!String.IsNullOrEmpty(m_strSurrogateAmountLabel))
      {
        m_LabelSurrogateAmount.Text = m_strSurrogateAmountLabel;
      }
      if (!String.IsNullOrEmpty(m_strMatrixSpikeAmountLabel))
      {
        m_LabelMatrixSpikeAmount.Text = m_strMatrixSpikeAmountLabel;
      }
      if (!String.IsNullOrEmpty(m_strMatrixALabel))
      {
        m_LabelMatrixAConc.Text = m_strMatrixALabel;
      }
      if (!String.IsNullOrEmpty(m_strMatrixBLabel))
      {
        m_LabelMatrixBConc.Text = m_strMatrixBLabel;
      }

      // In GC mode the MS library name, entry number and reference spectrum inputs are disabled.
      if (m_bGCMode)
      {
        m_EditMSDatabaseName.Enabled = false;
        m_EditMSDatabaseEntryNumber.Enabled = false;
        m_EditReferenceSpectrumName.Enabled = false;
      }
      // MaxLength limits only what the user types. Text assigned by code is not truncated to 12
      // characters.
      m_EditCASNumber.MaxLength = 12;
    }


    /// <summary>
    /// Sets the ranges and decimal places for the identification inputs, then fills the combo
    /// boxes. Example ranges: maximum hits 1–9, each m/z 0–3000 with 2 decimals, relative response
    /// and percent uncertainty 0–6000 (3000 × 2), retention time 0–1000 with 3 decimals.
    /// </summary>
    private void CompoundIdentInfoPage_Load()
    {
      m_EditMaximumNumberOfHits.SetLegalRange(1.0, 9.0);

      m_EditTargetMZ.SetLegalRange(0.0, 3000.0);
      m_EditTargetMZ.SetNumberOfDecimalPlaces(2);

      m_EditQualifier1MZ.SetLegalRange(0.0, 3000.0);
      m_EditQualifier1MZ.SetNumberOfDecimalPlaces(2);
      m_EditQualifier2MZ.SetLegalRange(0.0, 3000.0);
      m_EditQualifier2MZ.SetNumberOfDecimalPlaces(2);
      m_EditQualifier3MZ.SetLegalRange(0.0, 3000.0);
      m_EditQualifier3MZ.SetNumberOfDecimalPlaces(2);

      m_EditQualifier1RelResp.SetLegalRange(0.0, (3000.0 * 2.0));
      m_EditQualifier1RelResp.SetNumberOfDecimalPlaces(2);
      m_EditQualifier2RelResp.SetLegalRange(0.0, (3000.0 * 2.0));
      m_EditQualifier2RelResp.SetNumberOfDecimalPlaces(2);
      m_EditQualifier3RelResp.SetLegalRange(0.0, (3000.0 * 2.0));
      m_EditQualifier3RelResp.SetNumberOfDecimalPlaces(2);

      m_EditQualifier1PercentUncertainty.SetLegalRange(0.0, (3000.0 * 2.0));
      m_EditQualifier1PercentUncertainty.SetNumberOfDecimalPlaces(2);
      m_EditQualifier2PercentUncertainty.SetLegalRange(0.0, (3000.0 * 2.0));
      m_EditQualifier2PercentUncertainty.SetNumberOfDecimalPlaces(2);
      m_EditQualifier3PercentUncertainty.SetLegalRange(0.0, (3000.0 * 2.0));
      m_EditQualifier3PercentUncertainty.SetNumberOfDecimalPlaces(2);

      m_EditRetentionTime.SetLegalRange(0.0, (100.0 * 10.0));
      m_EditRetentionTime.SetNumberOfDecimalPlaces(3);
      // The two retention-time offsets get 3 decimals but no legal range.
      m_EditRTMinusOffset.SetNumberOfDecimalPlaces(3);
      m_EditRTPlusOffset.SetNumberOfDecimalPlaces(3);

      // The combo boxes are filled before the GC-mode block below, which disables some of them.
      LoadSignalComboBox();
      LoadQuantRoleComboBox();
      LoadQuantByComboBox();
      LoadIdentifyByComboBox();
      LoadSubtractionMethodComboBox();
      LoadUncertaintyTypeComboBox();

      // GC mode disables the target and qualifier m/z inputs, relative responses, uncertainties,
      // subtraction method and quant signal.
      if (m_bGCMode)
      {
        m_EditQualifier1MZ.Enabled = false;
        m_EditQualifier2MZ.Enabled = false;
        m_EditQualifier3MZ.Enabled = false;
        m_EditQualifier1RelResp.Enabled = false;
        m_EditQualifier2RelResp.Enabled = false;
        m_EditQualifier3RelResp.Enabled = false;
        m_EditQualifier1PercentUncertainty.Enabled = false;
        m_EditQualifier2PercentUncertainty.Enabled = false;
        m_EditQualifier3PercentUncertainty.Enabled = false;
        m_EditTargetMZ.Enabled = false;
        m_ComboSubtractionMethod.Enabled = false;
        m_ComboQuantSignal.Enabled = false;
      }

      // The curve-fit and weighting boxes are filled after the GC block and are not disabled in
      // either mode.
      LoadCurveFitComboBox();
      LoadWeightingComboBox();

      MSDChemUtil.LocalePreferredFontFaceName(MSDChemUtil.FontUsageCategory.FontUsageCategoryDataGridColumnHeaders);
      // The grid's font is set directly to this face at 8 points.
      m_CalibTableDisplay.Font = new Font("MS UI Gothic", 8.0f);
      m_CalibTableDisplay.Name = String.Empty;
      // Header captions come from resources, in column order: level, concentration, response.
      // Columns 0–2 must exist in the designer grid.
      String levelId = CoreDA.Properties.Resources.IDS_LEVEL;
      m_CalibTableDisplay.Columns[0].HeaderText = levelId;
      String conc = CoreDA.Properties.Resources.IDS_CONCENTRATION;
      m_CalibTableDisplay.Columns[1].HeaderText = conc;
      String response = CoreDA.Properties.Resources.IDS_RESPONSE;
      m_CalibTableDisplay.Columns[2].HeaderText = response;
    }
  }
}
