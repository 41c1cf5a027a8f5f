/*
 * Runs a find dialog that searches a grid for the next cell in a chosen table and column matching
 * an operator and an optional typed value. Initialize must be called before use: it stores the UI
 * state and grid, fills the operator list and the table list, and restores saved choices.
 * Selecting a table triggers the column list rebuild, and each selection handler persists its
 * choice in user configuration and then re-evaluates the Find button. On Find, the text is
 * converted to the column's data type, and the grid's FindNext does the search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2.Utils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	using Utilities = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Utilities; // not the enclosing DataAnalysis.Utilities namespace
	public class FindDialog : System.Windows.Forms.Form
	{
		private const string CatError = "[ERROR] FindDialog";

		private const string Config_Section = "FindDialog";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_comboBoxTable;
        private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox m_comboBoxColumn;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox m_comboBoxOperator;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox m_textBoxValue;
        private System.Windows.Forms.Button m_buttonFind;
        private System.Windows.Forms.Button m_buttonClose;

		/// <summary>
		/// Read by the table and column handlers to pick method-mode captions and preference keys,
		/// so it must be set before any table is selected.
		/// </summary>
		private IUIState m_uiState;
		private IGrid m_grid;
		/// <summary>
		/// Owned by components, so Dispose releases it with the container.
		/// </summary>
		private ToolTip m_tooltip;

		#region Constructor
        public FindDialog()
        {
            InitializeComponent();
            // InitializeComponent here never assigns components, so the container is created
            // afterwards to own the tooltip.
            this.components = new System.ComponentModel.Container();
			this.m_tooltip = new ToolTip(this.components);
        }
		#endregion //Constructor

		public void Initialize(IUIState uiState, IGrid grid)
		{
            m_uiState = uiState;
            m_grid = grid;

			// Get the last selected operator.
			string selectedOperatorString = Configuration.UIConfiguration.GetUserValue("UI", Config_Section, "SelectedOperator", FindOperatorType.Equal.ToString());

			// Setup the operator combo box.
			List<ComboBoxItem<FindOperatorType>> operatorComboBoxSrc = new List<ComboBoxItem<FindOperatorType>>();
            foreach (FindOperatorType findOperatorType in Enum.GetValues(typeof(FindOperatorType)))
            {
				// Each operator's display text comes from a resource named after the enum member,
				// and the combo binds to the DisplayText and Value properties of these items.
				operatorComboBoxSrc.Add(new ComboBoxItem<FindOperatorType>(findOperatorType, UIUtils.Properties.Resources.ResourceManager.GetString("FindOperatorType_" + findOperatorType.ToString())));
            }

			m_comboBoxOperator.DisplayMember = "DisplayText";
			m_comboBoxOperator.ValueMember = "Value";
			m_comboBoxOperator.DataSource = operatorComboBoxSrc;

			FindOperatorType selectedFindOperatorType;
			// Falls back to Equal when the saved string does not parse, e.g. after a manual edit
			// of the stored value.
			if (Enum.TryParse(selectedOperatorString, out selectedFindOperatorType))
			{
				m_comboBoxOperator.SelectedValue = selectedFindOperatorType;
			}
			else
			{
				m_comboBoxOperator.SelectedValue = FindOperatorType.Equal;
			}

            // Setup the tables combo box.
            using (QuantitationDataSet dataSet = new QuantitationDataSet())
            {
                // Setting SelectedIndex below raises ComboBoxTable_SelectedIndexChanged, which
                // fills the column list, so m_uiState must already be assigned. A grid that is
                // neither pane type leaves the table list empty, and Find stays disabled.
                if (grid is IMethodTablePane)
                {
					this.m_comboBoxTable.Items.Add(new ComboBoxItem<string>(dataSet.TargetCompound.TableName, GridConfiguration.GetTableCaption("MethodTablePane", "FK_Batch_TargetCompound")));

                    this.m_comboBoxTable.SelectedIndex = 0;
                }
				else if (grid is IWorktablePane)
                {
					this.m_comboBoxTable.Items.Add(new ComboBoxItem<string>(dataSet.Batch.TableName, GridConfiguration.GetTableCaption("WorktablePane", dataSet.Batch.TableName)));
					this.m_comboBoxTable.Items.Add(new ComboBoxItem<string>(dataSet.TargetCompound.TableName, GridConfiguration.GetTableCaption("WorktablePane", dataSet.TargetCompound.TableName)));

					// Restore the last table selected.
					int index = Configuration.UIConfiguration.GetUserValue("UI", Config_Section, "LastTableIndex", 0);
					// The stored index is clamped, e.g. a saved 5 with two tables falls back to 0.
					if (index < 0 || index >= this.m_comboBoxTable.Items.Count)
					{
						index = 0;
					}

					this.m_comboBoxTable.SelectedIndex = index;
                }
            }

			// Restore the last text that was searched for.
			this.m_textBoxValue.Text = Configuration.UIConfiguration.GetUserValue("UI", Config_Section, "Text", null);
		}

		/// <summary>
		/// Enables Find only when a table, a column and an operator are selected, and, unless the
		/// operator is IsEmpty or IsNotEmpty, the value text is non-empty.
		/// </summary>
		private void SetButtons()
		{
			bool enabled = (0 <= this.m_comboBoxTable.SelectedIndex);
			enabled &= (0 <= this.m_comboBoxColumn.SelectedIndex);
            enabled &= (0 <= this.m_comboBoxOperator.SelectedIndex);

			object selectedValue = this.m_comboBoxOperator.SelectedValue;

			if (selectedValue is FindOperatorType)
			{
				FindOperatorType selectedFindOperatorType = (FindOperatorType)selectedValue;
				if (selectedFindOperatorType != FindOperatorType.IsEmpty &&
					selectedFindOperatorType != FindOperatorType.IsNotEmpty &&
					string.IsNullOrEmpty(this.m_textBoxValue.Text))
				{
					enabled = false;
				}
			}
			else
			{
				// A missing or non-enum operator value always disables Find.
				enabled = false;
			}

			this.m_buttonFind.Enabled = enabled;
		}

        private void ComboBoxTable_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			// Only the worktable offers more than one table, so only its index is worth restoring.
			if (this.m_grid is IWorktablePane)
			{
				// Save the last table selected.
				Configuration.UIConfiguration.SetUserValue("UI", Config_Section, "LastTableIndex", this.m_comboBoxTable.SelectedIndex);
			}

            // Cleared first so that columns from the previously selected table never remain when
            // the new table has no item.
            this.m_comboBoxColumn.Items.Clear();

            ComboBoxItem<string> selectedTableItem = this.m_comboBoxTable.SelectedItem as ComboBoxItem<string>;
            if (selectedTableItem == null)
            {
                return;
            }

			string tableName = selectedTableItem.Value;
			bool editingMethod = m_uiState.EditingMethod;

			// Get the last selected column for the current table.
			string preferenceKey = "SelectedColumn_";
			if (editingMethod)
			{
				preferenceKey += "Method_";
			}
			preferenceKey += tableName;
			string selectedColumn = Configuration.UIConfiguration.GetUserValue("UI", Config_Section, preferenceKey, null);
			if (selectedColumn == null)
			{
				if ("TargetCompound" == tableName)
				{
					selectedColumn = "CompoundName";
				}
				else
				{
					selectedColumn = "SampleName";
				}
			}

            // Populate Column combo box.
            using (QuantitationDataSet dataSet = new QuantitationDataSet())
            {
				// A fresh dataset supplies only the schema, meaning the table's column names and
				// types, not grid data.
				DataTable foundTable = dataSet.Tables[selectedTableItem.Value];

				InstrumentType instrumentType = m_uiState.InstrumentType;

				foreach (DataColumn column in foundTable.Columns)
				{
					// Hidden columns for this instrument type are skipped, so a saved column that
					// is now hidden is not found below, and Find stays disabled.
					if (!GridConfiguration.IsColumnHidden(tableName, column.ColumnName, instrumentType))
					{
						m_comboBoxColumn.Items.Add(new ComboBoxItem<string>(
							column.ColumnName,
							(editingMethod) ?
							MethodTableConfiguration.GetColumnCaption(foundTable.TableName, column.ColumnName, instrumentType) :
							WorktableConfiguration.GetColumnCaption(foundTable.TableName, column.ColumnName, instrumentType)));
					}
				}

				// Sorting orders items by ToString, meaning the display caption, so the index
				// search runs only after sorting.
				m_comboBoxColumn.Sorted = true;

				// Set the selected column.
				for (int i = 0; i < this.m_comboBoxColumn.Items.Count; i++)
				{
					ComboBoxItem<string> cbi = m_comboBoxColumn.Items[i] as ComboBoxItem<string>;

					if (cbi != null && selectedColumn == cbi.Value)
					{
						// Setting the index raises the column handler, which saves the choice
						// again and refreshes the tooltip.
						m_comboBoxColumn.SelectedIndex = i;
						break;
					}
				}
            }

            SetButtons();
        }

		private void ComboBoxColumn_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Save the currently selected column for the current table.
			ComboBoxItem<string> tableCbi = m_comboBoxTable.SelectedItem as ComboBoxItem<string>;
			ComboBoxItem<string> colCbi = m_comboBoxColumn.SelectedItem as ComboBoxItem<string>;

			// Persists under the same key format read by the table handler, so the next table
			// switch restores this column.
			if (tableCbi != null && colCbi != null)
			{
				string className = "SelectedColumn_";

				if (m_uiState.EditingMethod)
				{
					className += "Method_";
				}

				className += tableCbi.Value;

				Configuration.UIConfiguration.SetUserValue("UI", Config_Section, className, colCbi.Value);
			}

            // Set the tooltip.
			this.m_tooltip.SetToolTip(m_comboBoxColumn, (colCbi == null) ? string.Empty : colCbi.DisplayText);

            this.SetButtons();
		}

		private void ComboBoxOperator_SelectedIndexChanged(object sender, EventArgs e)
		{
			object selectedValue = m_comboBoxOperator.SelectedValue;

			if (selectedValue is FindOperatorType)
			{
				FindOperatorType findOperatorType = (FindOperatorType)selectedValue;

				// Clearing the text also raises TextChanged, so SetButtons runs once from there
				// and once more below.
				if (findOperatorType == FindOperatorType.IsEmpty ||
					findOperatorType == FindOperatorType.IsNotEmpty)
				{
					this.m_textBoxValue.Text = string.Empty;
					this.m_textBoxValue.Enabled = false;
				}
				else
				{
					this.m_textBoxValue.Enabled = true;
				}

				// Save the last selected operator.
				Configuration.UIConfiguration.SetUserValue("UI", Config_Section, "SelectedOperator", findOperatorType.ToString());
			}

			this.SetButtons();
		}

		private void TextBox_TextChanged(object sender, System.EventArgs e)
		{
			this.SetButtons();
		}

		private void ButtonFind_Click(object sender, System.EventArgs e)
		{
			ComboBoxItem<string> tableCbi = m_comboBoxTable.SelectedItem as ComboBoxItem<string>;
			if (tableCbi == null)
			{
				return;
			}

			ComboBoxItem<string> columnCbi = m_comboBoxColumn.SelectedItem as ComboBoxItem<string>;
			if (columnCbi == null)
			{
				return;
			}

			object selectedValue = m_comboBoxOperator.SelectedValue;
			if (!(selectedValue is FindOperatorType))
			{
				return;
			}

			FindOperatorType findOperatorType = (FindOperatorType)selectedValue;
			object valueObject = null;
			string value = m_textBoxValue.Text;

			// Operators that need no value leave valueObject null when it is passed to FindNext.
			if (FindOperator.RequiresValue(findOperatorType))
			{
				if (string.IsNullOrEmpty(value))
				{
					return;
				}

				// Convert the text string to an object of the same type as the target column type.
				Type columnType;
				using (QuantitationDataSet qdc = new QuantitationDataSet())
				{
					// The column type comes from the dataset schema so the text can be converted
					// to the value type the grid compares against.
					columnType = qdc.Tables[tableCbi.Value].Columns[columnCbi.Value].DataType;
				}

				try
				{
					if (typeof(string) == columnType)
					{
						valueObject = value;
					}
					else
					{
						// Conversion uses the current culture, e.g. "1,5" in a comma-decimal
						// culture becomes 1.5 for a double column.
						valueObject = TypeDescriptor.GetConverter(columnType).ConvertFromString(null, System.Globalization.CultureInfo.CurrentCulture, value);
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLineIf(ts.TraceError, ex, FindDialog.CatError);

					// Set the focus on the control.
					m_textBoxValue.Focus();

					m_textBoxValue.SelectAll();

					// A FormatException found in the exception chain on a short, int, float or
					// double column gets a specific message; any other failure shows the raw
					// exception message.
					System.Exception[] interceptedExceptions = Utilities.FindKnownExceptions(ex, typeof(System.FormatException));
					if (0 < (interceptedExceptions == null ? 0 : interceptedExceptions.Length))
					{
						if (typeof(short) == columnType	|| typeof(int) == columnType)
						{
							Utilities.ShowMessage(this, UIUtils.Properties.Resources.ErrMsg_PleaseEnterInteger, null, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
							return;
						}
						else if (typeof(float) == columnType || typeof(double) == columnType)
						{
							Utilities.ShowMessage(this, UIUtils.Properties.Resources.ErrMsg_PleaseEnterNumber, null, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
							return;
						}
					}

					UIUtils2.Utilities.ShowMessage(this, ex.Message, null, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
			}

			// The dialog stays open after a search, so pressing Find again moves on to the next
			// match.
			bool found = m_grid.FindNext(tableCbi.Value, columnCbi.Value, findOperatorType, valueObject);
			if (!found)
			{
				Utilities.ShowMessage(this, UIUtils.Properties.Resources.Msg_CannotFindTheDataSearchingFor, null, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

        /// <summary>
        /// Escape also reaches this handler because this button is the form's CancelButton, so the
        /// search text is saved then too.
        /// </summary>
        private void ButtonClose_Click(object sender, System.EventArgs e)
        {
            // Save the text that was searched for.
			Configuration.UIConfiguration.SetUserValue("UI", Config_Section, "Text", this.m_textBoxValue.Text);

			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

		/// <summary>
		/// Widens the drop-down to fit the widest item plus a scroll bar, never narrower than the
		/// combo. E.g. a widest text of 180.3 plus 17 gives 197.3, rounded to 197 when the combo is
		/// 150 wide.
		/// </summary>
		private void ComboBox_DropDown(object sender, System.EventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			if (comboBox == null)
			{
				return;
			}

			Graphics g = comboBox.CreateGraphics();
			float maxWidth = 0;

			for (int i = 0; i < comboBox.Items.Count; i++)
			{
				// For ComboBoxItem entries, ToString returns the display caption, which is the
				// text actually shown.
				SizeF textSize = g.MeasureString(comboBox.Items[i].ToString(), comboBox.Font);
				if (maxWidth < textSize.Width)
				{
					maxWidth = textSize.Width;
				}
			}

			maxWidth += SystemInformation.VerticalScrollBarWidth;

			if (maxWidth > comboBox.Width)
			{
				comboBox.DropDownWidth = (int)(maxWidth + 0.5f);
			}
			else
			{
				comboBox.DropDownWidth = comboBox.Width;
			}
		}

		#region Clean Up
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Also disposes the tooltip registered in the constructor.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion //Clean Up
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms support. Do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs.FindDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.m_comboBoxTable = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_comboBoxColumn = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.m_comboBoxOperator = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.m_textBoxValue = new System.Windows.Forms.TextBox();
			this.m_buttonFind = new System.Windows.Forms.Button();
			this.m_buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// m_comboBoxTable
			// 
			this.m_comboBoxTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxTable.FormattingEnabled = true;
			resources.ApplyResources(this.m_comboBoxTable, "m_comboBoxTable");
			this.m_comboBoxTable.Name = "m_comboBoxTable";
			this.m_comboBoxTable.DropDown += new System.EventHandler(this.ComboBox_DropDown);
			this.m_comboBoxTable.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTable_SelectedIndexChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// m_comboBoxColumn
			// 
			this.m_comboBoxColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxColumn.FormattingEnabled = true;
			resources.ApplyResources(this.m_comboBoxColumn, "m_comboBoxColumn");
			this.m_comboBoxColumn.Name = "m_comboBoxColumn";
			this.m_comboBoxColumn.DropDown += new System.EventHandler(this.ComboBox_DropDown);
			this.m_comboBoxColumn.SelectedIndexChanged += new System.EventHandler(this.ComboBoxColumn_SelectedIndexChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// m_comboBoxOperator
			// 
			this.m_comboBoxOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxOperator.FormattingEnabled = true;
			resources.ApplyResources(this.m_comboBoxOperator, "m_comboBoxOperator");
			this.m_comboBoxOperator.Name = "m_comboBoxOperator";
			this.m_comboBoxOperator.DropDown += new System.EventHandler(this.ComboBox_DropDown);
			this.m_comboBoxOperator.SelectedIndexChanged += new System.EventHandler(this.ComboBoxOperator_SelectedIndexChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// m_textBoxValue
			// 
			resources.ApplyResources(this.m_textBoxValue, "m_textBoxValue");
			this.m_textBoxValue.Name = "m_textBoxValue";
			this.m_textBoxValue.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			// 
			// m_buttonFind
			// 
			resources.ApplyResources(this.m_buttonFind, "m_buttonFind");
			this.m_buttonFind.Name = "m_buttonFind";
			this.m_buttonFind.UseVisualStyleBackColor = true;
			this.m_buttonFind.Click += new System.EventHandler(this.ButtonFind_Click);
			// 
			// m_buttonClose
			// 
			resources.ApplyResources(this.m_buttonClose, "m_buttonClose");
			this.m_buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonClose.Name = "m_buttonClose";
			this.m_buttonClose.UseVisualStyleBackColor = true;
			this.m_buttonClose.Click += new System.EventHandler(this.ButtonClose_Click);
			// 
			// FindDialog
			// 
			this.AcceptButton = this.m_buttonFind;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_buttonClose;
			this.Controls.Add(this.m_buttonClose);
			this.Controls.Add(this.m_buttonFind);
			this.Controls.Add(this.m_textBoxValue);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.m_comboBoxOperator);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.m_comboBoxColumn);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_comboBoxTable);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion //Windows Form Designer generated code

		#region Internal Classes
		/// <summary>
		/// Pairs a stored value with its caption. ToString returns the caption, so list display,
		/// sorting and width measuring all use it.
		/// </summary>
		private class ComboBoxItem<T>
		{
			private T m_value;
			private string m_displayText;

			internal ComboBoxItem(T value, string displayText)
			{
				this.m_value = value;
				this.m_displayText = displayText;
			}

			public T Value
			{
				get { return this.m_value; }
			}

			public string DisplayText
			{
				get { return this.m_displayText; }
			}

			public override string ToString()
			{
				return this.m_displayText;
			}
		}
		#endregion //Internal Classes
	}
}
