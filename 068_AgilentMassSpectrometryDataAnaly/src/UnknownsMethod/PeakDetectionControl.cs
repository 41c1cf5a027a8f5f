/*
 * Lets the user edit the peak-detection settings of one deconvolution method through WinForms
 * controls bound to a private copy table. Initialize copies the first row of a caller's table into
 * that copy. Default overwrites it from MethodUtils defaults. ApplyTo writes a fixed set of
 * columns back onto every row of a target table. Every column change marks the control dirty and,
 * unless a bulk load is running, recomputes which controls are enabled. Excluded m/z ranges are
 * stored comma-separated in invariant culture but are shown and typed with a separator that
 * depends on the current culture.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using static Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII.UnknownsAnalysisDataSet; // the nested method tables
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Properties = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod
{
   using Properties = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties; // not 014's Quantitative.Properties
   public class PeakDetectionControl : UserControl
   {
      #region Constants
      /// <summary>
      /// Trace categories; the verbose one tags the column-change messages written in
      /// DataTable_ColumnChanged.
      /// </summary>
      const string CatError = "[ERROR] PeakDetectionControl";
      const string CatVerbose = "[VERBOSE] PeakDetectionControl";
      #endregion

      #region Fields
      /// <summary>
      /// Private table that all controls bind to; it holds zero or one row, and edits reach the
      /// caller's table only through ApplyTo.
      /// </summary>
      DeconvolutionMethodDataTable m_table;
      /// <summary>
      /// Separator between m/z ranges in the user interface; it must differ from the decimal
      /// separator, or a value such as 1,5 would be split in two.
      /// </summary>
      char m_arraySplitter;
      /// <summary>
      /// Set by any column change in m_table and cleared at the end of Initialize.
      /// </summary>
      bool m_dirty;
      /// <summary>
      /// Signals handed to the TIC signal dialog; kept from the last Initialize call.
      /// </summary>
      Signal[] m_referenceSignals;
      /// <summary>
      /// While true, column changes still mark the control dirty but do not recompute control
      /// enabling on each column.
      /// </summary>
      bool m_updating;

      IContainer components;
      GroupBox groupBox2;
      Label label5;
      TextBox m_textBoxRelativeHeight;
      Label label4;
      CheckBox m_checkBoxRelativeHeight;
      Label label2;
      Label label1;
      TextBox m_textBoxAbsoluteHeight;
      CheckBox m_checkBoxAbsoluteHeight;
      GroupBox groupBox1;
      Label label9;
      TextBox m_textBoxRelativeArea;
      Label label8;
      CheckBox m_checkBoxRelativeArea;
      Label label7;
      TextBox m_textBoxAbsoluteArea;
      Label label6;
      CheckBox m_checkBoxAbsoluteArea;
      GroupBox groupBox3;
      ComboBox m_comboBoxPeaksRankBy;
      Label label11;
      TextBox m_textBoxMaxNumOfPeaks;
      Label label10;
      GroupBox m_groupBoxPeakFilter;
      Label label12;
      TextBox m_textBoxEICSNRThreshold;
      Label m_labelExcludedMzExample;
      TextBox m_textBoxExcludedMZs;
      Label label13;
      GroupBox groupBox4;
      ComboBox m_comboBoxAlgorithm;
      Button m_buttonSpecifySignal;
      #endregion

      #region Constructors
      public PeakDetectionControl()
      {
         InitializeComponent();

         m_table = new DeconvolutionMethodDataTable();
         // Subscribed before the bindings are made, so edits made through any bound control mark
         // the control dirty.
         m_table.ColumnChanged += new DataColumnChangeEventHandler( DataTable_ColumnChanged );

         CultureInfo cultureInfo = CultureInfo.CurrentCulture;
         // For example, with a decimal point (1.5) ranges are joined with a comma; with a decimal
         // comma (1,5) they are joined with a semicolon.
         m_arraySplitter = ',';
         if (","==cultureInfo.NumberFormat.NumberDecimalSeparator)
         {
            m_arraySplitter = ';';
         }

         // Bindings are not made while a designer hosts the control.
         if (!this.DesignMode)
         {
            InitBindings();
         }
      }
      #endregion

      #region Private methods
      void InitBindings()
      {
         // Must bind before text box
         var algs = new List<EnumItem<PeakDetectionAlgorithm>>(new EnumItem<PeakDetectionAlgorithm>[]{
            new EnumItem<PeakDetectionAlgorithm>( PeakDetectionAlgorithm.Spectral, Properties.Resources.PeakDetectionAlgorithm_SpectralDeconvolution ),
            new EnumItem<PeakDetectionAlgorithm>( PeakDetectionAlgorithm.TIC, Properties.Resources.PeakDetectionAlgorithm_TICAnalysis ),
            new EnumItem<PeakDetectionAlgorithm>( PeakDetectionAlgorithm.FeatureDeconvolution, Properties.Resources.PeakDetectionAlgorithm_FeatureDeconvolution )
         });
         m_comboBoxAlgorithm.DisplayMember = "DisplayText";
         m_comboBoxAlgorithm.ValueMember = "ValueText";
         m_comboBoxAlgorithm.DataSource = algs;
         // OnPropertyChanged writes the selection into the row at once, so ColumnChanged can
         // enable or disable the signal button as soon as the algorithm changes.
         m_comboBoxAlgorithm.DataBindings.Add( new Binding( "SelectedValue", m_table, m_table.AlgorithmColumn.ColumnName ) { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged } );

         // Custom binding that translates between the stored comma-separated invariant text and
         // the culture-dependent text shown in the box.
         m_textBoxExcludedMZs.DataBindings.Add( new ExcludedMZsBinding( "Text", m_table, m_table.ExcludedMZsColumn.ColumnName, m_arraySplitter ) );
         // Plain text bindings use the default update mode and write to the row only when the box
         // validates; ApplyTo relies on this by forcing validation.
         m_textBoxEICSNRThreshold.DataBindings.Add( new Binding( "Text", m_table, m_table.EICSNRThresholdColumn.ColumnName ) );

         var largestPeaks = new List<EnumItem<RankPeakBy>>( new EnumItem<RankPeakBy>[]{
            new EnumItem<RankPeakBy>( RankPeakBy.None, Properties.Resources.RankPeakBy_None ),
            new EnumItem<RankPeakBy>( RankPeakBy.Area, Properties.Resources.RankPeakBy_Area ),
            new EnumItem<RankPeakBy>( RankPeakBy.Height, Properties.Resources.RankPeakBy_Height )
         });
         m_comboBoxPeaksRankBy.DataSource = largestPeaks;
         m_comboBoxPeaksRankBy.DisplayMember = "DisplayText";
         m_comboBoxPeaksRankBy.ValueMember = "ValueText";
         // A ranking of None disables the maximum-peaks box through EnableControls, so this
         // binding also writes immediately.
         m_comboBoxPeaksRankBy.DataBindings.Add( new Binding( "SelectedValue", m_table, m_table.LargestPeaksRankedByColumn.ColumnName ) { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged } );
         m_textBoxMaxNumOfPeaks.DataBindings.Add( new Binding( "Text", m_table, m_table.MaxNumPeaksColumn.ColumnName ) );

         // Each filter check box writes immediately, so ticking it enables its paired value box
         // straight away through ColumnChanged and EnableControls.
         m_checkBoxAbsoluteArea.DataBindings.Add( new NullableBooleanBinding( "Checked", m_table, m_table.UseAreaFilterAbsoluteColumn.ColumnName ) { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged } );
         m_textBoxAbsoluteArea.DataBindings.Add( new Binding( "Text", m_table, m_table.AreaFilterAbsoluteColumn.ColumnName ) );
         m_checkBoxRelativeArea.DataBindings.Add( new NullableBooleanBinding( "Checked", m_table, m_table.UseAreaFilterRelativeColumn.ColumnName ) { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged } );
         m_textBoxRelativeArea.DataBindings.Add( new Binding( "Text", m_table, m_table.AreaFilterRelativeColumn.ColumnName ) );

         m_checkBoxAbsoluteHeight.DataBindings.Add( new NullableBooleanBinding( "Checked", m_table, m_table.UseHeightFilterAbsoluteColumn.ColumnName ) { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged } );
         m_textBoxAbsoluteHeight.DataBindings.Add( new Binding( "Text", m_table, m_table.HeightFilterAbsoluteColumn.ColumnName ) );
         m_checkBoxRelativeHeight.DataBindings.Add( new NullableBooleanBinding( "Checked", m_table, m_table.UseHeightFilterRelativeColumn.ColumnName ) { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged } );
         m_textBoxRelativeHeight.DataBindings.Add( new Binding( "Text", m_table, m_table.HeightFilterRelativeColumn.ColumnName ) );
      }
      #endregion

      #region Public interface
      /// <summary>
      /// Returns the same flag that IsDirty exposes.
      /// </summary>
      public bool HasChanges()
      {
         return m_dirty;
      }

      public bool IsDirty
      {
         get { return m_dirty; }
         set { m_dirty = value; }
      }

      /// <summary>
      /// Only row 0 of the source table is copied, so an empty source leaves m_table empty and
      /// every dependent control disabled. The load runs with m_updating set, enabling is computed
      /// once at the end, and m_dirty is cleared last so that change events raised by the load do
      /// not count as user edits.
      /// </summary>
      public void Initialize(DeconvolutionMethodDataTable table,
            int batchID, int sampleID, Signal[] referenceSignals)
      {
         m_referenceSignals = referenceSignals;
         InitControls();
         m_updating = true;
         m_table.BeginLoadData();
         m_table.Clear();
         if (0 < table.Count)
         {
            // Just use top one as default
            DeconvolutionMethodRow row = m_table.NewDeconvolutionMethodRow();
            row.ItemArray = table[0].ItemArray;
            m_table.AddDeconvolutionMethodRow( row );
         }
         m_table.EndLoadData();
         m_updating = false;

         EnableControls();
         m_dirty = false;
      }

      void InitControls()
      {
         // Any {0} in the label text is replaced by the range separator; after the first call the
         // placeholder is gone, so later calls leave the text as it is.
         m_labelExcludedMzExample.Text = string.Format( CultureInfo.CurrentCulture,
            m_labelExcludedMzExample.Text, m_arraySplitter );
      }

      /// <summary>
      /// Each dependent control is enabled only when a row exists, its governing column is not null
      /// and the condition holds. For example, the signal button needs Algorithm equal to TIC, and
      /// the maximum-peaks box needs a ranking other than None.
      /// </summary>
      void EnableControls()
      {
         DeconvolutionMethodRow row = (0 < m_table.Count) ? m_table[0] : null;

         m_buttonSpecifySignal.Enabled = (null!=row)
            && !row.IsAlgorithmNull()
            && (PeakDetectionAlgorithm.TIC.ToString() == row.Algorithm);

         m_textBoxMaxNumOfPeaks.Enabled = (null!=row)
            && !row.IsLargestPeaksRankedByNull()
            && (RankPeakBy.None.ToString() != row.LargestPeaksRankedBy);

         m_textBoxAbsoluteArea.Enabled = (null!=row)
            && !row.IsUseAreaFilterAbsoluteNull()
            && row.UseAreaFilterAbsolute;
         m_textBoxRelativeArea.Enabled = (null!=row)
            && !row.IsUseAreaFilterRelativeNull()
            && row.UseAreaFilterRelative;

         m_textBoxAbsoluteHeight.Enabled = (null!=row)
            && !row.IsUseHeightFilterAbsoluteNull()
            && row.UseHeightFilterAbsolute;
         m_textBoxRelativeHeight.Enabled = (null != row)
            && !row.IsUseHeightFilterRelativeNull()
            && row.UseHeightFilterRelative;
      }

      /// <summary>
      /// ValidateChildren pushes any pending text-box edits into m_table first. The copy runs only
      /// when m_table has exactly one row; it then writes the 14 listed columns onto every row of
      /// the target and leaves the target's other columns untouched.
      /// </summary>
      public void ApplyTo(DeconvolutionMethodDataTable table)
      {
         // Force validation
         this.ValidateChildren();
         // Must be just a single control, so just apply current to all

         string[] columns = new string[]{
            m_table.AlgorithmColumn.ColumnName,
            m_table.ExcludedMZsColumn.ColumnName,
            m_table.EICSNRThresholdColumn.ColumnName,
            m_table.LargestPeaksRankedByColumn.ColumnName,
            m_table.MaxNumPeaksColumn.ColumnName,
            m_table.UseAreaFilterAbsoluteColumn.ColumnName,
            m_table.AreaFilterAbsoluteColumn.ColumnName,
            m_table.UseAreaFilterRelativeColumn.ColumnName,
            m_table.AreaFilterRelativeColumn.ColumnName,
            m_table.UseHeightFilterAbsoluteColumn.ColumnName,
            m_table.HeightFilterAbsoluteColumn.ColumnName,
            m_table.UseHeightFilterRelativeColumn.ColumnName,
            m_table.HeightFilterRelativeColumn.ColumnName,
            m_table.TICAnalysisSignalTypeColumn.ColumnName };
         if (1==m_table.Count)
         {
            DeconvolutionMethodRow mesRow = m_table[0];
            for (int row=0; row<table.Count; ++row)
            {
               DeconvolutionMethodRow currentRow = table[row]; 
               foreach (string column in columns)
               {
                  // Copies nulls too, so a cleared setting clears it in every target row.
                  currentRow[column] = mesRow[column];
               }
            }
         }
      }

      /// <summary>
      /// Binding is suspended while columns are overwritten, so controls do not push their old
      /// values back mid-update. Only keys in the first default dictionary are written, and each
      /// key must be a column name of the table. An exception stops the writes and leaves the row
      /// partly updated. With no row, only enabling is recomputed.
      /// </summary>
      public void Default()
      {
         if (0 < m_table.Count)
         {
            m_updating = true;
            BindingManagerBase bmb = this.BindingContext[m_table];
            bmb.SuspendBinding();
            try
            {
               List<Dictionary<string, object>> deconvolutionMethods = new List<Dictionary<string, object>>();
               MethodUtils.GetDefaultDeconvolutionMethods(deconvolutionMethods);
               if (0 < deconvolutionMethods.Count)
               {
                  Dictionary<string, object> defaultMethod = deconvolutionMethods[0];
                  foreach (string key in defaultMethod.Keys)
                  {
                     m_table[0][key] = defaultMethod[key];
                  }
               }
            }
            catch
            {
            }
            finally
            {
               // Cleared before binding resumes, so column changes raised by the refresh go
               // through the normal path.
               m_updating = false;
               bmb.ResumeBinding();
               ((CurrencyManager)bmb).Refresh(); // Mono's ResumeBinding does not push the row to the boxes
            }
         }
         // Recomputes enabling once, since m_updating suppressed it for each written column.
         EnableControls();
      }
      #endregion

      #region Private Event Handlers
      void DataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
      {
         Trace.WriteLineIf(ts.TraceError, "DataTable_ColumnChanged: " + e.Column.ColumnName, CatVerbose);
         // Set even while m_updating is true, so Default and Initialize loads also mark the
         // control dirty until Initialize resets the flag.
         m_dirty = true;
         if (!m_updating)
         {
            EnableControls();
         }
      }

      void ButtonSpecifySignal_Click(object sender, EventArgs e)
      {
         // The dialog starts from the row's current signal type, or null when none is set. On OK
         // an empty or null result is stored as a database null; on cancel nothing changes. The
         // button is enabled only when a row exists with the TIC algorithm.
         using (TICAnalysisSignalDialog dialog = new TICAnalysisSignalDialog())
         {
            // Only 1 row for quant method in PDM dialog
            DeconvolutionMethodRow row = (0 < m_table.Count) ? m_table[0] : null;
            string signalType = (null != row) && !row.IsTICAnalysisSignalTypeNull()
               ? row.TICAnalysisSignalType : null;
            dialog.Initialize(signalType, m_referenceSignals);
            if (DialogResult.OK == dialog.ShowDialog(this))
            {
               signalType = dialog.SignalType; // May be null
               if (string.IsNullOrEmpty( signalType ))
               {
                  row.SetTICAnalysisSignalTypeNull();
               }
               else
               {
                  row.TICAnalysisSignalType = signalType;
               }
            }
         }
      }
      #endregion

      #region Component Designer generated code
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Layout and text come from the resource file; the signal button's Click is the only event
      /// wired here, while data bindings are added later by InitBindings.
      /// </summary>
      void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(PeakDetectionControl));
         this.groupBox2 = new GroupBox();
         this.label5 = new Label();
         this.m_textBoxRelativeHeight = new TextBox();
         this.label4 = new Label();
         this.m_checkBoxRelativeHeight = new CheckBox();
         this.label2 = new Label();
         this.label1 = new Label();
         this.m_textBoxAbsoluteHeight = new TextBox();
         this.m_checkBoxAbsoluteHeight = new CheckBox();
         this.groupBox1 = new GroupBox();
         this.label9 = new Label();
         this.m_textBoxRelativeArea = new TextBox();
         this.label8 = new Label();
         this.m_checkBoxRelativeArea = new CheckBox();
         this.label7 = new Label();
         this.m_textBoxAbsoluteArea = new TextBox();
         this.label6 = new Label();
         this.m_checkBoxAbsoluteArea = new CheckBox();
         this.groupBox3 = new GroupBox();
         this.m_comboBoxPeaksRankBy = new ComboBox();
         this.label11 = new Label();
         this.m_textBoxMaxNumOfPeaks = new TextBox();
         this.label10 = new Label();
         this.m_groupBoxPeakFilter = new GroupBox();
         this.label12 = new Label();
         this.m_textBoxEICSNRThreshold = new TextBox();
         this.m_labelExcludedMzExample = new Label();
         this.m_textBoxExcludedMZs = new TextBox();
         this.label13 = new Label();
         this.groupBox4 = new GroupBox();
         this.m_buttonSpecifySignal = new Button();
         this.m_comboBoxAlgorithm = new ComboBox();
         this.groupBox2.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.groupBox3.SuspendLayout();
         this.m_groupBoxPeakFilter.SuspendLayout();
         this.groupBox4.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBox2
         // 
         resources.ApplyResources(this.groupBox2, "groupBox2");
         this.groupBox2.Controls.Add(this.label5);
         this.groupBox2.Controls.Add(this.m_textBoxRelativeHeight);
         this.groupBox2.Controls.Add(this.label4);
         this.groupBox2.Controls.Add(this.m_checkBoxRelativeHeight);
         this.groupBox2.Controls.Add(this.label2);
         this.groupBox2.Controls.Add(this.label1);
         this.groupBox2.Controls.Add(this.m_textBoxAbsoluteHeight);
         this.groupBox2.Controls.Add(this.m_checkBoxAbsoluteHeight);
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.TabStop = false;
         // 
         // label5
         // 
         resources.ApplyResources(this.label5, "label5");
         this.label5.Name = "label5";
         // 
         // m_textBoxRelativeHeight
         // 
         resources.ApplyResources(this.m_textBoxRelativeHeight, "m_textBoxRelativeHeight");
         this.m_textBoxRelativeHeight.Name = "m_textBoxRelativeHeight";
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // m_checkBoxRelativeHeight
         // 
         resources.ApplyResources(this.m_checkBoxRelativeHeight, "m_checkBoxRelativeHeight");
         this.m_checkBoxRelativeHeight.Name = "m_checkBoxRelativeHeight";
         this.m_checkBoxRelativeHeight.UseVisualStyleBackColor = true;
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
         // m_textBoxAbsoluteHeight
         // 
         resources.ApplyResources(this.m_textBoxAbsoluteHeight, "m_textBoxAbsoluteHeight");
         this.m_textBoxAbsoluteHeight.Name = "m_textBoxAbsoluteHeight";
         // 
         // m_checkBoxAbsoluteHeight
         // 
         resources.ApplyResources(this.m_checkBoxAbsoluteHeight, "m_checkBoxAbsoluteHeight");
         this.m_checkBoxAbsoluteHeight.Name = "m_checkBoxAbsoluteHeight";
         this.m_checkBoxAbsoluteHeight.UseVisualStyleBackColor = true;
         // 
         // groupBox1
         // 
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Controls.Add(this.label9);
         this.groupBox1.Controls.Add(this.m_textBoxRelativeArea);
         this.groupBox1.Controls.Add(this.label8);
         this.groupBox1.Controls.Add(this.m_checkBoxRelativeArea);
         this.groupBox1.Controls.Add(this.label7);
         this.groupBox1.Controls.Add(this.m_textBoxAbsoluteArea);
         this.groupBox1.Controls.Add(this.label6);
         this.groupBox1.Controls.Add(this.m_checkBoxAbsoluteArea);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         // 
         // label9
         // 
         resources.ApplyResources(this.label9, "label9");
         this.label9.Name = "label9";
         // 
         // m_textBoxRelativeArea
         // 
         resources.ApplyResources(this.m_textBoxRelativeArea, "m_textBoxRelativeArea");
         this.m_textBoxRelativeArea.Name = "m_textBoxRelativeArea";
         // 
         // label8
         // 
         resources.ApplyResources(this.label8, "label8");
         this.label8.Name = "label8";
         // 
         // m_checkBoxRelativeArea
         // 
         resources.ApplyResources(this.m_checkBoxRelativeArea, "m_checkBoxRelativeArea");
         this.m_checkBoxRelativeArea.Name = "m_checkBoxRelativeArea";
         this.m_checkBoxRelativeArea.UseVisualStyleBackColor = true;
         // 
         // label7
         // 
         resources.ApplyResources(this.label7, "label7");
         this.label7.Name = "label7";
         // 
         // m_textBoxAbsoluteArea
         // 
         resources.ApplyResources(this.m_textBoxAbsoluteArea, "m_textBoxAbsoluteArea");
         this.m_textBoxAbsoluteArea.Name = "m_textBoxAbsoluteArea";
         // 
         // label6
         // 
         resources.ApplyResources(this.label6, "label6");
         this.label6.Name = "label6";
         // 
         // m_checkBoxAbsoluteArea
         // 
         resources.ApplyResources(this.m_checkBoxAbsoluteArea, "m_checkBoxAbsoluteArea");
         this.m_checkBoxAbsoluteArea.Name = "m_checkBoxAbsoluteArea";
         this.m_checkBoxAbsoluteArea.UseVisualStyleBackColor = true;
         // 
         // groupBox3
         // 
         resources.ApplyResources(this.groupBox3, "groupBox3");
         this.groupBox3.Controls.Add(this.m_comboBoxPeaksRankBy);
         this.groupBox3.Controls.Add(this.label11);
         this.groupBox3.Controls.Add(this.m_textBoxMaxNumOfPeaks);
         this.groupBox3.Controls.Add(this.label10);
         this.groupBox3.Name = "groupBox3";
         this.groupBox3.TabStop = false;
         // 
         // m_comboBoxPeaksRankBy
         // 
         this.m_comboBoxPeaksRankBy.DropDownStyle = ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.m_comboBoxPeaksRankBy, "m_comboBoxPeaksRankBy");
         this.m_comboBoxPeaksRankBy.FormattingEnabled = true;
         this.m_comboBoxPeaksRankBy.Name = "m_comboBoxPeaksRankBy";
         // 
         // label11
         // 
         resources.ApplyResources(this.label11, "label11");
         this.label11.Name = "label11";
         // 
         // m_textBoxMaxNumOfPeaks
         // 
         resources.ApplyResources(this.m_textBoxMaxNumOfPeaks, "m_textBoxMaxNumOfPeaks");
         this.m_textBoxMaxNumOfPeaks.Name = "m_textBoxMaxNumOfPeaks";
         // 
         // label10
         // 
         resources.ApplyResources(this.label10, "label10");
         this.label10.Name = "label10";
         // 
         // m_groupBoxPeakFilter
         // 
         resources.ApplyResources(this.m_groupBoxPeakFilter, "m_groupBoxPeakFilter");
         this.m_groupBoxPeakFilter.Controls.Add(this.label12);
         this.m_groupBoxPeakFilter.Controls.Add(this.m_textBoxEICSNRThreshold);
         this.m_groupBoxPeakFilter.Controls.Add(this.m_labelExcludedMzExample);
         this.m_groupBoxPeakFilter.Controls.Add(this.m_textBoxExcludedMZs);
         this.m_groupBoxPeakFilter.Controls.Add(this.label13);
         this.m_groupBoxPeakFilter.Name = "m_groupBoxPeakFilter";
         this.m_groupBoxPeakFilter.TabStop = false;
         // 
         // label12
         // 
         resources.ApplyResources(this.label12, "label12");
         this.label12.Name = "label12";
         // 
         // m_textBoxEICSNRThreshold
         // 
         resources.ApplyResources(this.m_textBoxEICSNRThreshold, "m_textBoxEICSNRThreshold");
         this.m_textBoxEICSNRThreshold.Name = "m_textBoxEICSNRThreshold";
         // 
         // m_labelExcludedMzExample
         // 
         resources.ApplyResources(this.m_labelExcludedMzExample, "m_labelExcludedMzExample");
         this.m_labelExcludedMzExample.Name = "m_labelExcludedMzExample";
         // 
         // m_textBoxExcludedMZs
         // 
         resources.ApplyResources(this.m_textBoxExcludedMZs, "m_textBoxExcludedMZs");
         this.m_textBoxExcludedMZs.Name = "m_textBoxExcludedMZs";
         // 
         // label13
         // 
         resources.ApplyResources(this.label13, "label13");
         this.label13.Name = "label13";
         // 
         // groupBox4
         // 
         resources.ApplyResources(this.groupBox4, "groupBox4");
         this.groupBox4.Controls.Add(this.m_buttonSpecifySignal);
         this.groupBox4.Controls.Add(this.m_comboBoxAlgorithm);
         this.groupBox4.Name = "groupBox4";
         this.groupBox4.TabStop = false;
         // 
         // m_buttonSpecifySignal
         // 
         resources.ApplyResources(this.m_buttonSpecifySignal, "m_buttonSpecifySignal");
         this.m_buttonSpecifySignal.Name = "m_buttonSpecifySignal";
         this.m_buttonSpecifySignal.UseVisualStyleBackColor = true;
         this.m_buttonSpecifySignal.Click += new EventHandler(this.ButtonSpecifySignal_Click);
         // 
         // m_comboBoxAlgorithm
         // 
         this.m_comboBoxAlgorithm.DropDownStyle = ComboBoxStyle.DropDownList;
         this.m_comboBoxAlgorithm.FormattingEnabled = true;
         resources.ApplyResources(this.m_comboBoxAlgorithm, "m_comboBoxAlgorithm");
         this.m_comboBoxAlgorithm.Name = "m_comboBoxAlgorithm";
         // 
         // PeakDetectionControl
         // 
         this.AutoScaleMode = AutoScaleMode.Inherit;
         this.Controls.Add(this.groupBox4);
         this.Controls.Add(this.m_groupBoxPeakFilter);
         this.Controls.Add(this.groupBox3);
         this.Controls.Add(this.groupBox1);
         this.Controls.Add(this.groupBox2);
         this.Name = "PeakDetectionControl";
         resources.ApplyResources(this, "$this");
         this.groupBox2.ResumeLayout(false);
         this.groupBox2.PerformLayout();
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.groupBox3.ResumeLayout(false);
         this.groupBox3.PerformLayout();
         this.m_groupBoxPeakFilter.ResumeLayout(false);
         this.m_groupBoxPeakFilter.PerformLayout();
         this.groupBox4.ResumeLayout(false);
         this.groupBox4.PerformLayout();
         this.ResumeLayout(false);
      }
      #endregion

      #region Inner classes
      /// <summary>
      /// Converts the excluded m/z text between the stored form (comma-separated, invariant
      /// culture) and the displayed form (m_arraySplitter, current culture).
      /// </summary>
      class ExcludedMZsBinding : Binding
      {
         char m_arraySplitter;

         internal ExcludedMZsBinding( string propertyName, object dataSource,
            string dataMember, char arraySplitter )
               : base( propertyName, dataSource, dataMember )
         {
            m_arraySplitter = arraySplitter;
         }

         protected override void OnFormat( System.Windows.Forms.ConvertEventArgs cevent )
         {
            string rangesText = cevent.Value as string;
            // When the stored text does not parse to ranges, the box shows nothing.
            DoubleRangeD[] mzs = MethodUtils.StringToDoubleRangeArray( rangesText, ',', CultureInfo.InvariantCulture );
            if (null != mzs)
            {
               rangesText = MethodUtils.DoubleRangeArrayToString( mzs, m_arraySplitter, CultureInfo.CurrentCulture );
            }
            else
            {
               rangesText = null;
            }
            cevent.Value = rangesText;
            base.OnFormat( cevent );
         }

         protected override void OnParse( System.Windows.Forms.ConvertEventArgs cevent )
         {
            // Empty text, and text that does not parse to ranges, are both stored as a database
            // null, so an entry that cannot be parsed clears the column instead of being rejected.
            object value = System.DBNull.Value;
            string rangesText = cevent.Value as string;
            if (!string.IsNullOrEmpty( rangesText ))
            {
               DoubleRangeD[] mzs = MethodUtils.StringToDoubleRangeArray( rangesText, m_arraySplitter, CultureInfo.CurrentCulture );
               if (null != mzs)
               {
                  value = MethodUtils.DoubleRangeArrayToString( mzs, ',', CultureInfo.InvariantCulture );
               }
            }
            cevent.Value = value;
            base.OnParse( cevent );
         }
      }
      #endregion
   }
}
