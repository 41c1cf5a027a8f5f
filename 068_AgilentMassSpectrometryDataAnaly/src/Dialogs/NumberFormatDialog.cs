/*
 * Edits the display format of worktable columns. Three pattern/precision pairs cover the MZ,
 * RetentionTime and FinalConcentration columns, and two NumberFormatControl grids, both given the
 * same Formats, show every column, one in number mode and one in date-time mode. Edits in a pair
 * go through SetFormat into the number grid, and grid changes come back through
 * NumberFormat_ValueChanged into the pairs; m_updating breaks that loop while code sets control
 * values. Apply and OK write the differing columns into the IUIState's numeric formats and store
 * them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public partial class NumberFormatDialog : Form
    {
        /// <summary>
        /// Supplies the instrument type for defaults and holds the numeric formats that DoApply
        /// compares with and writes to.
        /// </summary>
        IUIState m_uiState;
        /// <summary>
        /// True while code, not the user, is setting control values, so the change handlers return
        /// instead of writing those values back into the grid.
        /// </summary>
        bool m_updating;

        public NumberFormatDialog(IUIState uiState)
        {
            this.InitializeComponent();
            m_uiState = uiState;

            // Required to handle ENTER in NumericUpDown controls.
            m_numericUpDownMZ.TextChanged += new System.EventHandler(this.NumericUpDownMZ_TextChanged);
            m_numericUpDownRT.TextChanged += new System.EventHandler(this.NumericUpDownRT_TextChanged);
            m_numericUpDownFinalConc.TextChanged += new System.EventHandler(this.NumericUpDownFinalConc_TextChanged);
        }

        /// <summary>
        /// Call before assigning Formats: SetControlValues selects each pattern by value, which
        /// needs the item lists and ValueMember bound here.
        /// </summary>
        public void Initialize(InstrumentType instrumentType)
        {
            this.InitControls(instrumentType);
        }

        public IEnumerable<NumberFormatColumn> Formats
        {
            get { return m_numberFormatControl.Formats; }
            // Both grids receive the same sequence; the getter reads it back only from the number
            // grid.
            set
            {
                m_numberFormatControl.Formats = value;
                m_dateTimeFormatControl.Formats = value;
                this.SetControlValues();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown (e);
            // Each grid is switched to its mode only once the form is shown, and its columns are
            // then sized to their content.
            m_numberFormatControl.SetNumberMode();
            m_numberFormatControl.PerformAutoResizeColumns();

            m_dateTimeFormatControl.SetDateTimeMode();
            m_dateTimeFormatControl.PerformAutoResizeColumns();
        }

        private void InitControls( InstrumentType instrumentType )
        {
            m_updating = true;  // don't run event handlers while we init the controls.

            m_labelMZ.Text = WorktableConfiguration.GetColumnCaption( null, "MZ", instrumentType );
            m_labelRetentionTime.Text = WorktableConfiguration.GetColumnCaption( null, "RetentionTime", instrumentType );
            m_labelFinalConcentration.Text = WorktableConfiguration.GetColumnCaption( null, "FinalConcentration", instrumentType );

            // Each combo gets its own list, because combos bound to one list object would share a
            // position in the form's BindingContext, and picking a pattern in one would change the
            // others.
            var resMgr = Resources.ResourceManager;
            var itemsMZ = new List<EnumItem<NumberFormatPattern> >();
            var itemsRT = new List<EnumItem<NumberFormatPattern> >();
            var itemsFinalConc = new List<EnumItem<NumberFormatPattern>>();
            foreach (NumberFormatPattern item in Enum.GetValues(typeof(NumberFormatPattern)))
            {
                if (NumberFormatPattern.DateTime == item)
                    continue;    // handled separately by the date/time format control.

                // The caption key is the enum name with a prefix, so SignificantFigures looks up
                // "NumberFormatPattern_SignificantFigures"; a missing key gives a null caption.
                string caption = resMgr.GetString("NumberFormatPattern_" + item.ToString());

                itemsMZ.Add(new EnumItem<NumberFormatPattern>(item, caption));
                itemsRT.Add(new EnumItem<NumberFormatPattern>(item, caption));
                itemsFinalConc.Add(new EnumItem<NumberFormatPattern>(item, caption));
            }

            m_comboBoxPatternMZ.DataSource = itemsMZ;
            m_comboBoxPatternMZ.ValueMember = "Value";
            m_comboBoxPatternMZ.DisplayMember = "DisplayText";

            m_comboBoxPatternRT.DataSource = itemsRT;
            m_comboBoxPatternRT.ValueMember = "Value";
            m_comboBoxPatternRT.DisplayMember = "DisplayText";

            m_comboBoxPatternFinalConc.DataSource = itemsFinalConc;
            m_comboBoxPatternFinalConc.ValueMember = "Value";
            m_comboBoxPatternFinalConc.DisplayMember = "DisplayText";

            // Cleared before the lock check, which only disables controls and raises no handlers
            // that need the guard.
            m_updating = false;

            // When formats are locked, every editor and the Apply, OK and Default buttons are
            // disabled, leaving only Cancel.
            if (UIConfiguration.LockNumberFormats)
            {
                m_comboBoxPatternFinalConc.Enabled = false;
                m_numericUpDownFinalConc.Enabled = false;

                m_comboBoxPatternMZ.Enabled = false;
                m_numericUpDownMZ.Enabled = false;

                m_comboBoxPatternRT.Enabled = false;
                m_numericUpDownRT.Enabled = false;

                m_numberFormatControl.ReadOnly = true;
                m_dateTimeFormatControl.ReadOnly = true;

                m_buttonApply.Enabled = false;
                m_buttonOk.Enabled = false;
                m_buttonDefault.Enabled = false;
            }
        }

        private void SetControlValues()
        {
            m_updating = true;

            foreach (var format in this.Formats)
            {
                // Columns are matched by exact name; any other column is edited only in the grids.
                if ("MZ" == format.Name)
                {
                    SetControlValues( format, m_comboBoxPatternMZ, m_numericUpDownMZ );
                }
                else if ("RetentionTime" == format.Name)
                {
                    SetControlValues( format, m_comboBoxPatternRT, m_numericUpDownRT );
                }
                else if ("FinalConcentration" == format.Name)
                {
                    SetControlValues(format, m_comboBoxPatternFinalConc, m_numericUpDownFinalConc);
                }
            }
            m_updating = false;
        }

        private static void SetControlValues( NumberFormatColumn column, ComboBox comboBox, NumericUpDown upDown )
        {
            comboBox.SelectedValue = column.FormatPattern;
            if (false == column.Precision.HasValue)
            {
                // No precision shows as empty text, which SetFormat reads back as a null
                // precision.
                upDown.ResetText();
            }
            else
            {
                // Must lie within Minimum..Maximum (0..20, or 1..20 for SignificantFigures),
                // or NumericUpDown throws. Minimum is matched to the pattern first, as in SetFormat.
                upDown.Minimum = (NumberFormatPattern.SignificantFigures == column.FormatPattern) ? 1 : 0;
                // For example, SignificantFigures with precision 3 sets Minimum to 1 and then
                // Value to 3.
                upDown.Value = column.Precision.Value;
            }
        }

        private void SetFormat( NumberFormatControl control, string name, ComboBox comboBox, NumericUpDown updown )
        {
            // Set first, because changing Minimum can rewrite the spinner's text and raise
            // TextChanged, which would otherwise call this method again.
            m_updating = true;

            // For SigFigs you cannot have a precision of 0.
            if (NumberFormatPattern.SignificantFigures == (NumberFormatPattern)comboBox.SelectedValue)
            {
                // Raising Minimum to 1 lifts a Value of 0 to 1, so switching a column at precision
                // 0 to SignificantFigures sends precision 1.
                updown.Minimum = 1;
            }
            else
            {
                updown.Minimum = 0;
            }

            // Empty spinner text is passed as a null precision; otherwise the spinner's decimal
            // value is cast to int.
            control.SetFormat( name, 
                                (NumberFormatPattern)comboBox.SelectedValue,
                                false == string.IsNullOrEmpty(updown.Text) ? (int)updown.Value : new int?() );

            m_updating = false;
        }

        private void DoApply()
        {
            // A column is written only when its Format does not equal the one GetFormat returns
            // for its name.
            var formats = m_uiState.NumericFormat;
            var updated = false;
            foreach (var format in this.Formats)
            {
                var newFormat = format.Format;
                if (false == newFormat.Equals(((INumericFormat)formats).GetFormat(format.Name)))
                {
                    formats.SetFormat(format.Name, newFormat);
                    updated = true;
                }
            }
            // Listeners are notified once, and only if at least one column changed.
            if (updated)
            {
                formats.NotifyFormatChange();
            }

            // Formats are stored even when nothing changed.
            m_uiState.NumericFormat.StoreFormats();
        }

        // MZ controls:
        private void ComboBoxPatternMZ_SelectedValueChanged(object sender, EventArgs e)
        {
            // Every pair handler has this shape: it does nothing during a code-driven update, and
            // otherwise it sends the pair's pattern and precision to the number grid under that
            // column's name.
            if (m_updating)
                return;

            SetFormat(m_numberFormatControl, "MZ", m_comboBoxPatternMZ, m_numericUpDownMZ);
        }

        private void NumericUpDownMZ_TextChanged(object sender, EventArgs e)
        {
            if (m_updating)
                return;

            SetFormat(m_numberFormatControl, "MZ", m_comboBoxPatternMZ, m_numericUpDownMZ);
        }

        // RT controls:
        private void ComboBoxPatternRT_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_updating)
                return;

            SetFormat(m_numberFormatControl, "RetentionTime", m_comboBoxPatternRT, m_numericUpDownRT);
        }

        private void NumericUpDownRT_TextChanged(object sender, EventArgs e)
        {
            if (m_updating)
                return;

            SetFormat(m_numberFormatControl, "RetentionTime", m_comboBoxPatternRT, m_numericUpDownRT);
        }

        // Final Concentration controls:
        private void ComboBoxPatternFinalConc_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_updating)
                return;

            SetFormat(m_numberFormatControl, "FinalConcentration", m_comboBoxPatternFinalConc, m_numericUpDownFinalConc);
        }

        private void NumericUpDownFinalConc_TextChanged(object sender, EventArgs e)
        {
            if (m_updating)
                return;

            SetFormat(m_numberFormatControl, "FinalConcentration", m_comboBoxPatternFinalConc, m_numericUpDownFinalConc);
        }

        // dialog controls:
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Changes are applied before DialogResult is set, which closes a modal dialog.
            DoApply();

            this.DialogResult = DialogResult.OK;
        }

        private void ButtonDefault_Click(object sender, EventArgs e)
        {
            // Defaults are looked up per column for the current instrument type and replace each
            // column's Format; they reach m_uiState only on Apply or OK.
            var formats = new NumberFormats(true);
            foreach (var format in this.Formats)
            {
                format.Format = formats.GetColumnNumberFormat( m_uiState.InstrumentType, format.Name );
            }
            // The pairs are refreshed, then both grids are repainted, since their columns changed
            // without going through them.
            this.SetControlValues();
            m_numberFormatControl.InvalidateContent();
            m_dateTimeFormatControl.InvalidateContent();
        }

        private void ButtonApply_Click(object sender, EventArgs e)
        {
            DoApply();
        }

        private void NumberFormat_ValueChanged(object sender, EventArgs e)
        {
            // Raised by either grid; it resyncs the three pairs from Formats.
            this.SetControlValues();
        }
    }
}
