/*
 * Lets the user pick a date/time display format for a DateTime or DateTimeOffset column. Each
 * configured format string is rendered on a fixed sample value in the current culture, formats
 * that render identically are dropped, and the combo shows the rendered text while keeping the
 * format string as its value. Format reads and sets that value, and Default restores the first
 * configured format. OK and Apply raise the Apply event, and OK closes the dialog only when no
 * handler cancels. When number formats are locked, every editing control is disabled on show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using Infragistics.Win.UltraWinGrid;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public class NumberFormatDateTimeColumnDialog : System.Windows.Forms.Form
    {
        private const string Evt_Apply = "Evt_Apply";

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Only DateTime and DateTimeOffset fill the list; any other type leaves it empty.
        /// </summary>
        private Type m_type;
        /// <summary>
        /// The first configured format, or null when none are configured.
        /// </summary>
        private string m_defaultValue;
        
        private System.Windows.Forms.Button m_buttonDefault;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonApply;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_comboBox;

        #region Constructor

        public NumberFormatDateTimeColumnDialog(Type type)
        {
            this.InitializeComponent();

            m_type = type;

            // Runs after InitializeComponent because it binds m_comboBox, which that call creates.
            this.InitControls();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Checked at show time; Cancel is not disabled and remains the only way out.
            if (UIConfiguration.LockNumberFormats)
            {
                this.m_buttonApply.Enabled = false;
                this.m_buttonOk.Enabled = false;
                this.m_buttonDefault.Enabled = false;
                this.m_comboBox.Enabled = false;
            }
        }

        private void InitControls()
        {
            List<KeyValuePair<string, string>> dateTimeFormats = new List<KeyValuePair<string, string>>();

            // Get the available date time formats.
            string[] availableDateTimeFormats = UIConfiguration.AvailableDateTimeFormats ?? new string[0];
            m_defaultValue = (null == availableDateTimeFormats || 0 >= availableDateTimeFormats.Length) ? null : availableDateTimeFormats[0];

            // Use a sample date and time to use with the available format strings.
            if (typeof(DateTime) == m_type)
            {
                DateTime sampleDateTime = new DateTime(2012, 2, 25, 17, 40, 35, DateTimeKind.Local);

                // Keeps only the first format for each rendered text, e.g. "d" and "M/d/yyyy"
                // render alike in a culture whose short date pattern is M/d/yyyy, so only "d" is
                // listed.
                HashSet<string> hash = new HashSet<string>();

                // Populate the drop down with the available date time formats.
                for (int i = 0; i < availableDateTimeFormats.Length; i++)
                {
                    string formattedDateTime = sampleDateTime.ToString(availableDateTimeFormats[i], CultureInfo.CurrentCulture);

                    // add unique entries to list
                    if (!hash.Contains(formattedDateTime))
                    {
                        hash.Add(formattedDateTime);
                        dateTimeFormats.Add(new KeyValuePair<string, string>(availableDateTimeFormats[i], formattedDateTime));
                    }
                }
            }
            else if (typeof(DateTimeOffset) == m_type)
            {
                // Uses the local offset in effect now, so the rendered offset matches the user's
                // current zone.
                DateTimeOffset sampleDateTimeOffset = new DateTimeOffset(2012, 2, 25, 17, 40, 35, System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now));

                HashSet<string> hash = new HashSet<string>();

                // Populate the drop down with the available date time formats.
                for (int i = 0; i < availableDateTimeFormats.Length; i++)
                {
                    string formattedDateTime = sampleDateTimeOffset.ToString(availableDateTimeFormats[i], CultureInfo.CurrentCulture);

                    // add unique entries to list
                    if (!hash.Contains(formattedDateTime))
                    {
                        hash.Add(formattedDateTime);
                        Trace.WriteLine(string.Format("{0} = {1}", availableDateTimeFormats[i], formattedDateTime));
                        dateTimeFormats.Add(new KeyValuePair<string, string>(availableDateTimeFormats[i], formattedDateTime));
                    }
                }
            }

            // Each pair's Key is the format string and its Value is the sample text, so the combo
            // shows Value and returns Key.
            this.m_comboBox.DataSource = dateTimeFormats;
            this.m_comboBox.DisplayMember = "Value";
            this.m_comboBox.ValueMember = "Key";
        }

        #endregion //Constructor

        /// <summary>
        /// Returns null when nothing is selected. Setting null or empty selects "g".
        /// </summary>
        public string Format
        {
            get { return this.m_comboBox.SelectedValue as string; }
            set { this.m_comboBox.SelectedValue = string.IsNullOrEmpty(value) ? "g" : value; }
        }

        private void ButtonDefault_Click(object sender, EventArgs e)
        {
            // With no configured formats, m_defaultValue is null, and the setter maps it to "g".
            this.Format = m_defaultValue;
        }

        #region Events

		/// <summary>
		/// Handlers are stored in the component's Events list under Evt_Apply rather than in a
		/// delegate field.
		/// </summary>
		public event CancelEventHandler Apply
        {
            add { this.Events.AddHandler(Evt_Apply, value); }
            remove { this.Events.RemoveHandler(Evt_Apply, value); }
        }

        private void OnApply(CancelEventArgs e)
        {
            Delegate handler = this.Events[Evt_Apply];

            if (handler != null)
            {
                // DynamicInvoke calls every subscribed handler with the same args, so any one of
                // them can set Cancel.
                handler.DynamicInvoke(this, e);
            }
        }

        #endregion //Events

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            CancelEventArgs cea = new CancelEventArgs();
            this.OnApply(cea);
            if (!cea.Cancel)
            {
                // Setting DialogResult closes a modal dialog, so a cancelled Apply keeps it open.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void ButtonApply_Click(object sender, EventArgs e)
        {
            CancelEventArgs cea = new CancelEventArgs();
            // Apply leaves the dialog open whatever the handlers set, so Cancel is not read here.
            this.OnApply(cea);
        }

        #region Clean Up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer code never assigns components here, so it is usually null and only the base
            // disposal runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion //Clean Up

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms support. Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs.NumberFormatDateTimeColumnDialog));
			this.m_buttonDefault = new System.Windows.Forms.Button();
			this.m_buttonOk = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_buttonApply = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.m_comboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// m_buttonDefault
			// 
			resources.ApplyResources(this.m_buttonDefault, "m_buttonDefault");
			this.m_buttonDefault.Name = "m_buttonDefault";
			this.m_buttonDefault.UseVisualStyleBackColor = true;
			this.m_buttonDefault.Click += new System.EventHandler(this.ButtonDefault_Click);
			// 
			// m_buttonOk
			// 
			resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
			this.m_buttonOk.Name = "m_buttonOk";
			this.m_buttonOk.UseVisualStyleBackColor = true;
			this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			// 
			// m_buttonApply
			// 
			resources.ApplyResources(this.m_buttonApply, "m_buttonApply");
			this.m_buttonApply.Name = "m_buttonApply";
			this.m_buttonApply.UseVisualStyleBackColor = true;
			this.m_buttonApply.Click += new System.EventHandler(this.ButtonApply_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// m_comboBox
			// 
			this.m_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBox.FormattingEnabled = true;
			resources.ApplyResources(this.m_comboBox, "m_comboBox");
			this.m_comboBox.Name = "m_comboBox";
			// 
			// NumberFormatDateTimeColumnDialog
			// 
			this.AcceptButton = this.m_buttonOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_buttonCancel;
			this.Controls.Add(this.m_comboBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_buttonApply);
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonOk);
			this.Controls.Add(this.m_buttonDefault);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NumberFormatDateTimeColumnDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion //Windows Form Designer generated code
    }
}
