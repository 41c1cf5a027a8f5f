/*
 * Edits one target-match method row through bound check boxes, a combo box and a text box.
 * Initialize copies a caller's table into a private table, which the bindings edit; ApplyTo copies
 * the private rows back into the caller's table. Any column change in the private table sets a
 * dirty flag, which Initialize clears. Default overwrites the single row with defaults from
 * MethodUtils while binding is suspended.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using static Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII.UnknownsAnalysisDataSet; // the nested method tables
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod
{
	public partial class TargetMatchControl : UserControl
	{ // ctor
		public TargetMatchControl ()
		{
			InitializeComponent();

			m_table = new Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII.UnknownsAnalysisDataSet.TargetMatchMethodDataTable();
			// Subscribed before any rows exist, so each later column edit, whether from a control
			// or from Default, marks the control dirty.
			m_table.ColumnChanged += DataTable_ColumnChanged;

			// Bindings are attached only outside design mode.
			if (!this.DesignMode)
				InitBindings();
		}

		void InitBindings ()
		{
			Binding b;

			b = new Binding("Checked", m_table, m_table.TargetFinalConcentrationRequiredColumn.ColumnName);
			m_checkBoxTargetFinalConcentrationRequired.DataBindings.Add(b);

			b = new Binding("Checked", m_table, m_table.TargetQualifierIonRequiredColumn.ColumnName);
			m_checkBoxTargetQualifierIonsRequired.DataBindings.Add(b);

			b = new Binding("Checked", m_table, m_table.TargetResponseRequiredColumn.ColumnName);
			m_checkBoxTargetResponseRequired.DataBindings.Add(b);

			b = new Binding("Checked", m_table, m_table.TargetQualifierIonRatiosWithinRangeRequiredColumn.ColumnName);
			m_checkBoxTargetQualifierIonRatiosRequired.DataBindings.Add(b);

			b = new Binding("Checked", m_table, m_table.HitContainsQuantifierIonColumn.ColumnName);
			m_checkBoxHitContainsQuantifierIon.DataBindings.Add(b);

			b = new Binding("Checked", m_table, m_table.HitContainsQualifierIonsColumn.ColumnName);
			m_checkBoxHitContainsQualifierIons.DataBindings.Add(b);

			b = new Binding("Checked", m_table, m_table.HitQualifierRatioWithinRangeColumn.ColumnName);
			m_checkBoxHitMatchesQualifierRatios.DataBindings.Add(b);

			b = new Binding("Checked", m_table, m_table.HitWithinTargetRTWindowColumn.ColumnName);
			m_checkBoxHitWithinTargetRTWindow.DataBindings.Add(b);

			b = new Binding("Checked", m_table, m_table.MatchCompoundNameColumn.ColumnName);
			m_checkBoxMatchCompoundName.DataBindings.Add(b);

			b = new Binding("Checked", m_table, m_table.MatchCASNumberColumn.ColumnName);
			m_checkBoxMatchCASNumber.DataBindings.Add(b);

			List<EnumItem<HitConcentrationEstimation>> enumItems = new List<EnumItem<HitConcentrationEstimation>>();
			foreach (HitConcentrationEstimation item in Enum.GetValues(typeof(HitConcentrationEstimation)))
			{
				// The resource key is the prefix plus the enum member name, e.g.
				// "HitConcentrationEstimation_" followed by the member's name.
				string displayText = UIUtils.Properties.Resources.ResourceManager.GetString("HitConcentrationEstimation_" + item.ToString());
				enumItems.Add(new Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.EnumItem<HitConcentrationEstimation>(item, displayText));
			}

			m_comboBoxEstimation.DataSource = enumItems;
			m_comboBoxEstimation.DisplayMember = "DisplayText";
			m_comboBoxEstimation.ValueMember = "ValueText";

			b = new Binding("SelectedValue", m_table, m_table.HitConcentrationEstimationColumn.ColumnName);
			// Writes the selection to the row as soon as it changes rather than on validation, so
			// the dirty flag is set right away.
			b.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
			m_comboBoxEstimation.DataBindings.Add(b);

			b = new Binding("Text", m_table, m_table.ManualResponseFactorColumn.ColumnName);
			m_textBoxManualResponseFactor.DataBindings.Add(b);
		}

		public bool HasChanges ()
		{
			return m_dirty;
		}

		public bool IsDirty
		{
			get { return m_dirty; }
			set { m_dirty = value; }
		}

		public void Initialize (TargetMatchMethodDataTable table, int batchID, int sampleID)
		{
			// Rows are copied by value through ItemArray, so edits in the control do not reach the
			// caller's table until ApplyTo.
			m_table.BeginLoadData();
			m_table.Clear();

			foreach (TargetMatchMethodRow row in table)
			{
				TargetMatchMethodRow copy = m_table.NewTargetMatchMethodRow();
				copy.ItemArray = row.ItemArray;
				m_table.AddTargetMatchMethodRow(copy);
			}

			m_table.EndLoadData();

			// Cleared after loading so that any column events raised while copying do not count as
			// user changes.
			m_dirty = false;

			// The controls are usable only with exactly one row; an empty table or two rows leave
			// the control disabled.
			this.Enabled = 1 == m_table.Count;
		}

		public void ApplyTo (TargetMatchMethodDataTable table)
		{
			// Validation pushes pending text box edits, which are written to the row on validation
			// by default, into m_table before copying.
			ValidateChildren();
			// The caller's rows are replaced, not merged.
			table.Clear();

			// commit current edit
			m_table.AcceptChanges();

			foreach (TargetMatchMethodRow row in m_table)
			{
				TargetMatchMethodRow copy = table.NewTargetMatchMethodRow();
				copy.ItemArray = row.ItemArray;
				table.AddTargetMatchMethodRow(copy);
			}
		}

		public void Default()
		{
			// With zero or several rows there is no single row to reset, so nothing happens.
			if (1 != m_table.Count)
				// there ought to be only one row
				return;

			BindingManagerBase bm = this.BindingContext[m_table];
			bm.SuspendBinding();
			try
			{
				Dictionary<string, object> colDefaults = new Dictionary<string,object>();
				MethodUtils.GetDefaultTargetMatchMethod(colDefaults);

				TargetMatchMethodRow row = m_table[0];
				foreach (string colName in colDefaults.Keys)
				{
					object defaultVal = colDefaults[colName];
					// Null defaults are skipped, and equal values are left alone so that no column
					// event fires and the control is not marked dirty needlessly.
					if (null != defaultVal && false == Object.Equals(defaultVal, row[colName]))
						row[colName] = defaultVal;
				}
			}
			finally
			{ // remove suspension and refresh UI
				bm.ResumeBinding();
				((CurrencyManager)bm).Refresh(); // Mono's ResumeBinding does not push the row to the boxes
			}
		}

		private void EstimationComboBox_SelectedIndexChanged (object sender, EventArgs e)
		{
		}

		private void DataTable_ColumnChanged (object sender, DataColumnChangeEventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "DataTable_ColumnChanged: " + e.Column.ColumnName, CatVerbose);
			m_dirty = true;
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && (null != components))
			{
				components.Dispose();
			}

			if (disposing && (null != m_table))
			{
				// The control owns its private table and disposes it with itself.
				m_table.Dispose();
				m_table = null;
			}

			base.Dispose(disposing);
		}
		private const string CatVerbose = "[VERBOSE] TargetMatchControl";

		TargetMatchMethodDataTable m_table;	
		bool m_dirty;
	}
}
