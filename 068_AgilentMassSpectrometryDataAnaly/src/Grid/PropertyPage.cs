/*
 * A WinForms settings page that edits a grid's font-size percentage, active color scheme,
 * header-click sorting and column moving. The constructor or Initialize(grid, type) only stores
 * the grid; the controls are filled on the first SetActive from the grid's current values and the
 * loaded color schemes. Any user edit marks the page dirty and raises PageChanged, and the scheme
 * box also raises ColorSchemeChanged, except while m_updating is set during filling. Apply writes
 * the values back to the grid, activates the chosen scheme, recolors and repaints the grid, and
 * clears the dirty flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
    {
    public class PropertyPage : UserControl, IPropertyPage
        {
		private GridControlBase m_grid;
		private string m_applicationType;
		private bool m_dirty;
		private bool m_initialized;
		/// <summary>
		/// True while Initialize fills the controls, so the change handlers ignore the events that
		/// the filling raises.
		/// </summary>
		private bool m_updating;
		/// <summary>
		/// Default scheme from the loaded set, kept for DoDefault; null when no set loads.
		/// </summary>
		private ColorScheme m_defaultColorScheme;

		private System.ComponentModel.IContainer components;
		private SeparatorControl separator1;
		private Label label1;
		private ComboBox m_comboBoxFontSize;
		private Label label2;
		private ComboBox m_comboBoxColorScheme;
		private Label label5;
		private CheckBox m_checkBoxEnableClickSort;
		private CheckBox m_checkBoxAllowMovingColumns;

		public PropertyPage()
			{
			InitializeComponent();
			}

		public PropertyPage(GridControlBase grid, string applicationType)
			{
			InitializeComponent();
			m_grid = grid;
			m_applicationType = applicationType;
			}

		public void Initialize(GridControlBase grid, string applicationType)
			{
			m_grid = grid;
			m_applicationType = applicationType;
			}

		/// <summary>
		/// With no grid this returns at once and the controls stay empty, yet SetActive still marks
		/// the page initialized, so a grid given later is never loaded.
		/// </summary>
		private void Initialize()
            {
			if (m_grid == null)
				{
				return;
				}

			m_updating = true;

			// Fixed percentage choices offered in the font-size box.
			float[] fontSizes = new[] { 50f, 75f, 100f, 125f, 150f, 175f, 200f, 250f, 300f, 400f };
			float fontSize = m_grid.FontSizePercentage;
			bool found = false;

			var fontSizeList = new List<KeyValuePair<float, string>>();
			for (int index = 0; index < fontSizes.Length; index ++)
                {
				if (fontSize == fontSizes[index])
					{
					found = true;
					}
				fontSizeList.Add(new KeyValuePair<float, string>(fontSizes[index], fontSizes[index].ToString(CultureInfo.CurrentCulture)));
                }

			// In case user has manually edited the file containing font size, add an entry
			// otherwise display box will be empty.
			if (!found)
				{
				// For example, a stored value of 110 is not in the table, so it is added here and
				// after sorting it appears between 100 and 125.
				fontSizeList.Add(new KeyValuePair<float, string>(fontSize, fontSize.ToString(CultureInfo.CurrentCulture)));
				}

			// Now sort it.
			fontSizeList.Sort((s1, s2) => { return (s1.Key.CompareTo(s2.Key));});

			// Now, populate the ones we know about
			m_comboBoxFontSize.DataSource = fontSizeList;
			m_comboBoxFontSize.ValueMember = "Key";
			m_comboBoxFontSize.DisplayMember = "Value";
			// Selects by Key; a match always exists because the grid's own value is in the list.
			m_comboBoxFontSize.SelectedValue = fontSize; 

			// And add color schemes
			var colorSchemes = ColorSchemeSet.Load();
			// When no scheme set loads, the default stays null and the scheme box is left empty.
			m_defaultColorScheme = colorSchemes == null ? null : colorSchemes.GetDefaultColorScheme();
			var colors = colorSchemes?.ColorScheme;
			if (colors != null)
				{
				m_comboBoxColorScheme.Items.AddRange(colors);
				for (int index = 0; index < colors.Length; index ++)
					{
					// Selects the first scheme that reports itself active; if none does, nothing
					// is selected.
					if (colors[index].IsActive())
						{
						m_comboBoxColorScheme.SelectedIndex = index;
						break;
						}
					}
				}

			m_checkBoxEnableClickSort.Checked = m_grid.IsHeaderClickSortingEnabled;
			m_checkBoxAllowMovingColumns.Checked = m_grid.AllowMovingColumns;

			m_updating = false;
            }

		#region IPropertyPage Members

		public void Apply()
            {
			if (m_grid == null)
				{
				return;
				}

			object value = m_comboBoxFontSize.SelectedValue;
			// SelectedValue is the boxed float Key; with no selection the test fails and the font
			// size is left unchanged.
			if (value is float)
                {
				m_grid.FontSizePercentage = (float)value;
                }

			ColorScheme scheme = m_comboBoxColorScheme.SelectedItem as ColorScheme;
			if (scheme != null)
                {
				scheme.Activate();
                }

			m_grid.IsHeaderClickSortingEnabled = m_checkBoxEnableClickSort.Checked;
			m_grid.AllowMovingColumns = m_checkBoxAllowMovingColumns.Checked;

			m_grid.UpdateColors();
			m_grid.Invalidate();

			m_dirty = false;
            }

		public ColorScheme SelectedColorScheme
            {
			get
                {
				return m_comboBoxColorScheme.SelectedItem as ColorScheme;
                }
            }

		Control IPropertyPage.Control
            {
			get { return this; }
            }

		public string DisplayName
			{
			get;
			set;
			}

		public void DoDefault()
            {
			// Only the controls change here, and the grid is untouched until Apply; because
			// m_updating is false, the handlers mark the page dirty.
			m_comboBoxFontSize.SelectedValue = GridConfiguration.DefaultFontSizePercent;

			// The selection is cleared first, so the box ends up empty when there is no default
			// scheme.
			m_comboBoxColorScheme.SelectedIndex = -1;
			if (m_defaultColorScheme != null)
				{
				m_comboBoxColorScheme.SelectedItem = m_defaultColorScheme;
				}

			m_checkBoxEnableClickSort.Checked = true;
			m_checkBoxAllowMovingColumns.Checked = true;
            }

		public bool IsDirty
			{
			get
				{
				return m_dirty;
				}
			}

		public event EventHandler PageChanged;

		public event EventHandler ColorSchemeChanged;

		public void SetActive()
            {
			// Controls are filled once, on the first activation, not in the constructor.
			if (m_initialized == false)
				{
				Initialize();
				m_initialized = true;
				}
            }

		private void OnPageChanged(EventArgs e)
            {
			if (PageChanged != null)
                {
				PageChanged(this, e);
                }
            }

		private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
            {
			if (m_updating)
				{
				return;
				}
			m_dirty = true;
			OnPageChanged(EventArgs.Empty);
            }

		private void ComboBoxColorScheme_SelectedIndexChanged(object sender, EventArgs e)
			{
			if (m_updating)
				{
				return;
				}
			m_dirty = true;
			if (ColorSchemeChanged != null)
				{
				ColorSchemeChanged(this, EventArgs.Empty);
				}
			OnPageChanged(EventArgs.Empty);
			}

		private void CheckBox_CheckedChanged(object sender, EventArgs e)
            {
			if (m_updating)
				{
				return;
				}
			m_dirty = true;
			OnPageChanged(EventArgs.Empty);
			}

		#endregion

		protected override void Dispose(bool disposing)
			{
			if (disposing && components != null)
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		private void InitializeComponent()
			{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyPage));
			separator1 = new SeparatorControl();
			label1 = new Label();
			m_comboBoxFontSize = new ComboBox();
			label2 = new Label();
			m_comboBoxColorScheme = new ComboBox();
			label5 = new Label();
			m_checkBoxEnableClickSort = new CheckBox();
			m_checkBoxAllowMovingColumns = new CheckBox();
			this.SuspendLayout();
			// 
			// separator1
			// 
			resources.ApplyResources(separator1, "separator1");
			separator1.Name = "separator1";
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// m_comboBoxFontSize
			// 
			resources.ApplyResources(m_comboBoxFontSize, "m_comboBoxFontSize");
			m_comboBoxFontSize.DropDownStyle = ComboBoxStyle.DropDownList;
			m_comboBoxFontSize.FormattingEnabled = true;
			m_comboBoxFontSize.Name = "m_comboBoxFontSize";
			m_comboBoxFontSize.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// m_comboBoxColorScheme
			// 
			resources.ApplyResources(m_comboBoxColorScheme, "m_comboBoxColorScheme");
			m_comboBoxColorScheme.DropDownStyle = ComboBoxStyle.DropDownList;
			m_comboBoxColorScheme.FormattingEnabled = true;
			m_comboBoxColorScheme.Name = "m_comboBoxColorScheme";
			m_comboBoxColorScheme.SelectedIndexChanged += new EventHandler(ComboBoxColorScheme_SelectedIndexChanged);
			// 
			// label5
			// 
			resources.ApplyResources(label5, "label5");
			label5.Name = "label5";
			// 
			// m_checkBoxEnableClickSort
			// 
			resources.ApplyResources(m_checkBoxEnableClickSort, "m_checkBoxEnableClickSort");
			m_checkBoxEnableClickSort.Name = "m_checkBoxEnableClickSort";
			m_checkBoxEnableClickSort.UseVisualStyleBackColor = true;
			m_checkBoxEnableClickSort.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
			// 
			// m_checkBoxAllowMovingColumns
			// 
			resources.ApplyResources(m_checkBoxAllowMovingColumns, "m_checkBoxAllowMovingColumns");
			m_checkBoxAllowMovingColumns.Name = "m_checkBoxAllowMovingColumns";
			m_checkBoxAllowMovingColumns.UseVisualStyleBackColor = true;
			m_checkBoxAllowMovingColumns.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
			// 
			// PropertyPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(m_checkBoxAllowMovingColumns);
			this.Controls.Add(m_checkBoxEnableClickSort);
			this.Controls.Add(label5);
			this.Controls.Add(m_comboBoxColorScheme);
			this.Controls.Add(label2);
			this.Controls.Add(m_comboBoxFontSize);
			this.Controls.Add(label1);
			this.Controls.Add(separator1);
			this.Name = "PropertyPage";
			this.ResumeLayout(false);
			this.PerformLayout();
			}
		}
    }
