/*
 * A modal dialog for library search report options: report style, output destinations (screen,
 * printer, file), an integration parameter file, which spectrum to use, and a minutes value shown
 * only for the third spectrum entry. The constructor stores the caller's values in properties. The
 * Load handler fills both combo boxes and the controls from those values, then applies the style
 * rules that enable or clear destinations. Two SelectedIndexChanged handlers keep the minutes box
 * and destination controls in step as selections change. The OK handler checks input and copies
 * the controls back into the properties, while Cancel leaves them as passed in.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CoreDA.Properties;
using Agilent.MassSpectrometry.MSDChem;

namespace CoreDA
{
    public class FormQualRptOpt : Form
    {
        /// <summary>
        /// The constructor's apex value is 1-based: Load selects index apex - 1, so 3 selects the
        /// third entry, IDS_MSDA_APEX_MINUS_BKG, which is the only entry that shows the minutes
        /// box. The same constant is also passed to CheckDlgItemRange.
        /// </summary>
        const int QUAL_MS_MINUS_BKG = 3;
        const int HELP_QUALOPT = 3308;
        /// <summary>
        /// These two fields are only forwarded to GetIntParamFileSel when the Browse button is
        /// pressed.
        /// </summary>
        bool m_bUseRTEINT;
        string m_strMethPath;
        string strHelpPathName;

        private IContainer components = null;
        private Label labelStyle;
        private ComboBox comboBoxStyle;
        private GroupBox groupBoxDestination;
        private TextBox textBoxFile;
        private CheckBox checkBoxFile;
        private CheckBox checkBoxPrinter;
        private CheckBox checkBoxScreen;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;
        private TextBox textBoxIntegrationParameterFile;
        private Label labelIntegrationParamFile;
        private Button buttonBrowse;
        private Label labelSpectrumToUse;
        private ComboBox comboBoxSpectrumToUse;
        private Label labelMinutes;
        private TextBox textBoxMinutes;

        internal bool ReportToFile { get; private set; }
        internal bool ReportToScreen { get; private set; }
        internal bool ReportToPrinter { get; private set; }
        internal string ReportFile { get; private set; }
        internal int TypeOfReport { get; private set; }
        internal string IntegrationParameterFile { get; private set; }
        internal int BackgroundSpectrum { get; private set; }
        internal double BackgroundSpectrumTime { get; private set; }

        public FormQualRptOpt(int reportType,
            bool file,
            bool screen,
            bool printer,
            string filestr,
            string intParamFile,
            int apex,
            double time,
            bool bUseRTEINT,
            string strMethPath,
            string strHelpPathName)
        {
            
            InitializeComponent();
			ReportToFile = file; 
			ReportToScreen = screen;
			ReportToPrinter = printer;
			ReportFile = filestr;
			IntegrationParameterFile = intParamFile;
			BackgroundSpectrum = apex;
			BackgroundSpectrumTime = time;
            TypeOfReport = reportType;
			m_bUseRTEINT = bUseRTEINT;
			m_strMethPath = strMethPath;
            this.strHelpPathName = strHelpPathName;
        }

        private void FormQualRptOpt_Load(object sender, EventArgs e)
        {
            // Items must be added before SelectedIndex is set below, or the index would be out of
            // range. Index 0 is the summary style and index 1 the detailed style, which is what
            // the 1 == check in EnableFieldsBasedOnReportStyle tests.
            comboBoxStyle.Items.Add(Resources.IDS_DACOR_LSR_SUMMARY);
            comboBoxStyle.Items.Add(Resources.IDS_DACOR_LSR_DETAILED);
            textBoxFile.MaxLength = 256;
            textBoxIntegrationParameterFile.MaxLength = 256;
            // Setting SelectedIndex raises comboBoxStyle_SelectedIndexChanged, so the style rules
            // run before the check boxes below are loaded. Those later assignments can re-check
            // Screen and File, which is why the rules are applied again further down.
            comboBoxStyle.SelectedIndex = TypeOfReport;
            checkBoxScreen.Checked = ReportToScreen;
            checkBoxPrinter.Checked = ReportToPrinter;
            textBoxFile.Text = ReportFile;
            checkBoxFile.Checked = ReportToFile;
            textBoxIntegrationParameterFile.Text = IntegrationParameterFile;

            comboBoxSpectrumToUse.Items.Add(Resources.IDS_MSDA_APEX);
            comboBoxSpectrumToUse.Items.Add(Resources.IDS_MSDA_APEX_MINUS_START);
            comboBoxSpectrumToUse.Items.Add(Resources.IDS_MSDA_APEX_MINUS_BKG);
            comboBoxSpectrumToUse.Items.Add(Resources.IDS_MSDA_PEAK_AVG);
            // For example, BackgroundSpectrum 1 selects index 0 and 4 selects index 3. This
            // assignment also raises comboBoxSpectrumToUse_SelectedIndexChanged, and the explicit
            // call below then sets the same visibility from the numeric value.
            comboBoxSpectrumToUse.SelectedIndex = BackgroundSpectrum - 1;
            ShowQualTimeItems(QUAL_MS_MINUS_BKG == BackgroundSpectrum);
            // The "F4" format always gives four decimals, so 0.5 becomes "0.5000".
            string strTime = BackgroundSpectrumTime.ToString("F4");
            textBoxMinutes.Text = strTime;

            EnableFieldsBasedOnReportStyle();
            // This runs after the style rules.
            if (MSDChemUtil.FullComplianceMode())
            {
                textBoxFile.Enabled = false;
            }
        }

        private void ShowQualTimeItems(bool bShow)
        {
            textBoxMinutes.Visible = bShow;
            labelMinutes.Visible = bShow;
        }

        /// <summary>
        /// Style index 1 forces Screen and File off and locks them, along with the file name box,
        /// leaving Printer as the only destination. Any other index unlocks them, although full
        /// compliance mode still keeps the file name box disabled.
        /// </summary>
        private void EnableFieldsBasedOnReportStyle()
        {
            if (1 == comboBoxStyle.SelectedIndex)
            {
                checkBoxScreen.Checked = false;
                checkBoxFile.Checked = false;
                checkBoxScreen.Enabled = false;
                checkBoxFile.Enabled = false;
                textBoxFile.Enabled = false;
            }
            else
            {
                checkBoxScreen.Enabled = true;
                checkBoxFile.Enabled = true;
                textBoxFile.Enabled = !MSDChemUtil.FullComplianceMode();
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            MSDA_LIBSRCHRPT_INFO libsrchInfo = new MSDA_LIBSRCHRPT_INFO();
            string intPrmsFile = textBoxIntegrationParameterFile.Text;
            libsrchInfo.usUseRTEINT = m_bUseRTEINT;
            // The helper receives the current text by ref and may replace it. The box is updated
            // only when the helper returns true, so a cancelled pick keeps the old path.
            if (DORMEREX.CoreDA.GetIntParamFileSel(m_bUseRTEINT, ref intPrmsFile, this,
                Resources.IDS_PCT_SELECT_EVNTS, m_strMethPath))
            {
                textBoxIntegrationParameterFile.Text = intPrmsFile;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // This runs before the empty-file check, with the 0–1000 range and QUAL_MS_MINUS_BKG
            // as its arguments.
            CheckQualTime();
            // When this returns true, the handler exits before any property is written, so the
            // dialog stays open and the previous values stay intact.
            if (DORMEREX.CoreDA.ReportToFileSelectedAndEmpty(checkBoxFile, textBoxFile))
            {
                return;
            }

            ReportToFile = checkBoxFile.Checked;
            ReportToScreen = checkBoxScreen.Checked;
            ReportToPrinter = checkBoxPrinter.Checked;
            ReportFile = textBoxFile.Text;
            TypeOfReport = comboBoxStyle.SelectedIndex;
            IntegrationParameterFile = textBoxIntegrationParameterFile.Text;
            BackgroundSpectrum = comboBoxSpectrumToUse.SelectedIndex;
            double newVal;
            // Unparsable text leaves newVal at 0, so BackgroundSpectrumTime becomes 0.
            Double.TryParse(textBoxMinutes.Text, out newVal);
            BackgroundSpectrumTime = newVal;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CheckQualTime()
        {
            DataFileUtilities.CheckDlgItemRange(textBoxMinutes, 0.0, 1000.0, QUAL_MS_MINUS_BKG);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, strHelpPathName, HelpNavigator.TopicId, 
                HELP_QUALOPT.ToString());
        }

        /// <summary>
        /// Visibility is decided by comparing the selected entry's display text with
        /// IDS_MSDA_APEX_MINUS_BKG, using a culture-sensitive, case-sensitive comparison. It agrees
        /// with the numeric check in Load only while that entry stays third in the list.
        /// </summary>
        private void comboBoxSpectrumToUse_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox box = sender as ComboBox;
            int item = box.SelectedIndex;
            string boxItemStr = box.Items[item].ToString();
            bool flagOn = string.Compare(boxItemStr, Resources.IDS_MSDA_APEX_MINUS_BKG) == 0;
            ShowQualTimeItems(flagOn);
        }

        private void comboBoxStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableFieldsBasedOnReportStyle();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Cancel button carries DialogResult.Cancel and is the form's CancelButton, so Esc
        /// closes the dialog as Cancel. OK is the AcceptButton, so Enter runs buttonOK_Click along
        /// with its checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStyle = new System.Windows.Forms.Label();
            this.comboBoxStyle = new System.Windows.Forms.ComboBox();
            this.groupBoxDestination = new System.Windows.Forms.GroupBox();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.checkBoxFile = new System.Windows.Forms.CheckBox();
            this.checkBoxPrinter = new System.Windows.Forms.CheckBox();
            this.checkBoxScreen = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.textBoxIntegrationParameterFile = new System.Windows.Forms.TextBox();
            this.labelIntegrationParamFile = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelSpectrumToUse = new System.Windows.Forms.Label();
            this.comboBoxSpectrumToUse = new System.Windows.Forms.ComboBox();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.textBoxMinutes = new System.Windows.Forms.TextBox();
            this.groupBoxDestination.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelStyle
            // 
            this.labelStyle.AutoSize = true;
            this.labelStyle.Location = new System.Drawing.Point(13, 13);
            this.labelStyle.Name = "labelStyle";
            this.labelStyle.Size = new System.Drawing.Size(30, 13);
            this.labelStyle.TabIndex = 0;
            this.labelStyle.Text = "&Style";
            // 
            // comboBoxStyle
            // 
            this.comboBoxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStyle.FormattingEnabled = true;
            this.comboBoxStyle.Location = new System.Drawing.Point(105, 10);
            this.comboBoxStyle.Name = "comboBoxStyle";
            this.comboBoxStyle.Size = new System.Drawing.Size(309, 21);
            this.comboBoxStyle.TabIndex = 1;
            this.comboBoxStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxStyle_SelectedIndexChanged);
            // 
            // groupBoxDestination
            // 
            this.groupBoxDestination.Controls.Add(this.textBoxFile);
            this.groupBoxDestination.Controls.Add(this.checkBoxFile);
            this.groupBoxDestination.Controls.Add(this.checkBoxPrinter);
            this.groupBoxDestination.Controls.Add(this.checkBoxScreen);
            this.groupBoxDestination.Location = new System.Drawing.Point(16, 37);
            this.groupBoxDestination.Name = "groupBoxDestination";
            this.groupBoxDestination.Size = new System.Drawing.Size(443, 134);
            this.groupBoxDestination.TabIndex = 2;
            this.groupBoxDestination.TabStop = false;
            this.groupBoxDestination.Text = "&Destination";
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(118, 96);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(302, 20);
            this.textBoxFile.TabIndex = 3;
            // 
            // checkBoxFile
            // 
            this.checkBoxFile.AutoSize = true;
            this.checkBoxFile.Location = new System.Drawing.Point(32, 98);
            this.checkBoxFile.Name = "checkBoxFile";
            this.checkBoxFile.Size = new System.Drawing.Size(42, 17);
            this.checkBoxFile.TabIndex = 2;
            this.checkBoxFile.Text = "&File";
            this.checkBoxFile.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrinter
            // 
            this.checkBoxPrinter.AutoSize = true;
            this.checkBoxPrinter.Location = new System.Drawing.Point(32, 65);
            this.checkBoxPrinter.Name = "checkBoxPrinter";
            this.checkBoxPrinter.Size = new System.Drawing.Size(56, 17);
            this.checkBoxPrinter.TabIndex = 1;
            this.checkBoxPrinter.Text = "&Printer";
            this.checkBoxPrinter.UseVisualStyleBackColor = true;
            // 
            // checkBoxScreen
            // 
            this.checkBoxScreen.AutoSize = true;
            this.checkBoxScreen.Location = new System.Drawing.Point(32, 33);
            this.checkBoxScreen.Name = "checkBoxScreen";
            this.checkBoxScreen.Size = new System.Drawing.Size(60, 17);
            this.checkBoxScreen.TabIndex = 0;
            this.checkBoxScreen.Text = "S&creen";
            this.checkBoxScreen.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(85, 255);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(206, 255);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(327, 255);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 5;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // textBoxIntegrationParameterFile
            // 
            this.textBoxIntegrationParameterFile.Location = new System.Drawing.Point(149, 182);
            this.textBoxIntegrationParameterFile.Name = "textBoxIntegrationParameterFile";
            this.textBoxIntegrationParameterFile.Size = new System.Drawing.Size(217, 20);
            this.textBoxIntegrationParameterFile.TabIndex = 6;
            // 
            // labelIntegrationParamFile
            // 
            this.labelIntegrationParamFile.AutoSize = true;
            this.labelIntegrationParamFile.Location = new System.Drawing.Point(13, 185);
            this.labelIntegrationParamFile.Name = "labelIntegrationParamFile";
            this.labelIntegrationParamFile.Size = new System.Drawing.Size(130, 13);
            this.labelIntegrationParamFile.TabIndex = 7;
            this.labelIntegrationParamFile.Text = "&Integration Parameter File:";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(384, 179);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 8;
            this.buttonBrowse.Text = "&Browse ...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelSpectrumToUse
            // 
            this.labelSpectrumToUse.AutoSize = true;
            this.labelSpectrumToUse.Location = new System.Drawing.Point(48, 214);
            this.labelSpectrumToUse.Name = "labelSpectrumToUse";
            this.labelSpectrumToUse.Size = new System.Drawing.Size(93, 13);
            this.labelSpectrumToUse.TabIndex = 9;
            this.labelSpectrumToUse.Text = "S&pectrum To Use:";
            // 
            // comboBoxSpectrumToUse
            // 
            this.comboBoxSpectrumToUse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpectrumToUse.FormattingEnabled = true;
            this.comboBoxSpectrumToUse.Location = new System.Drawing.Point(149, 211);
            this.comboBoxSpectrumToUse.Name = "comboBoxSpectrumToUse";
            this.comboBoxSpectrumToUse.Size = new System.Drawing.Size(184, 21);
            this.comboBoxSpectrumToUse.TabIndex = 10;
            this.comboBoxSpectrumToUse.SelectedIndexChanged += new System.EventHandler(this.comboBoxSpectrumToUse_SelectedIndexChanged);
            // 
            // labelMinutes
            // 
            this.labelMinutes.AutoSize = true;
            this.labelMinutes.Location = new System.Drawing.Point(436, 214);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new System.Drawing.Size(23, 13);
            this.labelMinutes.TabIndex = 11;
            this.labelMinutes.Text = "min";
            // 
            // textBoxMinutes
            // 
            this.textBoxMinutes.Location = new System.Drawing.Point(348, 211);
            this.textBoxMinutes.Name = "textBoxMinutes";
            this.textBoxMinutes.Size = new System.Drawing.Size(66, 20);
            this.textBoxMinutes.TabIndex = 12;
            // 
            // FormQualRptOpt
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(487, 296);
            this.Controls.Add(this.textBoxMinutes);
            this.Controls.Add(this.labelMinutes);
            this.Controls.Add(this.comboBoxSpectrumToUse);
            this.Controls.Add(this.labelSpectrumToUse);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.labelIntegrationParamFile);
            this.Controls.Add(this.textBoxIntegrationParameterFile);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxDestination);
            this.Controls.Add(this.comboBoxStyle);
            this.Controls.Add(this.labelStyle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormQualRptOpt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Library Search Report Options";
            this.Load += new System.EventHandler(this.FormQualRptOpt_Load);
            this.groupBoxDestination.ResumeLayout(false);
            this.groupBoxDestination.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
