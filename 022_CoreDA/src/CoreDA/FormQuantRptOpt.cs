/*
 * Shows a dialog for editing quantitative report settings held in the environment read from the
 * quant database passed in by the caller. On load, SetRptParmsPanel fills the style list, copies
 * the environment's style index, destination flags, file name and compound number into the
 * controls, then applies the visibility and enable rules. Those rules run again whenever the style
 * changes. On OK, GetRptParmsPanel assigns the control values to the environment and checks the
 * file name; the dialog closes with OK only if that check passes.
 */
using Agilent.MassSpectrometry.MSDChem;
using DORMEREX;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CoreDA.Properties;
using Agilent.MassSpectrometry.MSDChem.QDB;

namespace CoreDA
{
    /// ---------------------------------------------------------------------
    ///  FormQuantRptOpt
    ///   
    ///  Quantitative Analysis report options dialog box 
    /// ---------------------------------------------------------------------


    internal class FormQuantRptOpt : Form
    {

        /// <summary>
        /// Help file path given by the caller and passed to Help.ShowHelp.
        /// </summary>
        private string strHelpPathName;
        /// <summary>
        /// Source of the environment that is read on load and assigned on OK.
        /// </summary>
        private QUANT_QDB_MEMMAP quantDatabase;
        private const int RPTPARMS_HELP = 3405;

        private IContainer components;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;
        private GroupBox groupBoxDestination;
        private CheckBox checkBoxFile;
        private CheckBox checkBoxPrinter;
        private CheckBox checkBoxScreen;
        private TextBox textBoxReportFile;
        private Label labelStyle;
        private ComboBox comboBoxReportStyle;
        private TextBox textBoxCompoundNumber;
        private Label labelCompoundNumber;

        /// <summary>
        /// InitializeComponent must run first so the controls exist; the panel itself is filled
        /// later, in the Load handler.
        /// </summary>
        internal FormQuantRptOpt(string strHelpPathName, QUANT_QDB_MEMMAP quantDatabase)
        {
            InitializeComponent();
            this.strHelpPathName = strHelpPathName;
            this.quantDatabase = quantDatabase;
        }

        /// ---------------------------------------------------------------------------
        /// <summary>
        ///     Click event handler for the OK button.</summary>
        /// 
        /// <param name="sender">
        ///     Source of the event.</param>
        /// <param name="e">
        ///     Event information.</param>
        /// ---------------------------------------------------------------------------
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // don't allow you to click on the OK button if no file is entered
            // for the file output option

            if (DORMEREX.CoreDA.ReportToFileSelectedAndEmpty( checkBoxFile, textBoxReportFile))
            {
                // The dialog stays open, and GetRptParmsPanel is not reached, so nothing is
                // assigned to the environment.
                return;
            }

            // GetRptParmsPanel assigns every field before it checks the name, so a false result
            // still leaves the new values in the environment while the dialog stays open.
            if (!GetRptParmsPanel())
            {
                MessageBox.Show(Resources.ERR_DA_BAD_FILENAME_CHARS, Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            DialogResult = DialogResult.OK;
            Close();

        }

        /// ---------------------------------------------------------------------------
        /// <summary>
        ///     Reads the UI into the rptParms.</summary>
        /// 
        /// <returns>
        ///     True on success, false on failure.</returns>
        /// ---------------------------------------------------------------------------
        private bool GetRptParmsPanel()
        {
            QUANT_ENVIRONMENT qEnvironment = quantDatabase.env;

            // The combo index is stored directly as the style code, so the item order in
            // SetRptParmsPanel defines the codes; for example index 3 is the fourth item,
            // IDS_QUANT_DETAIL_SINGLE.
            qEnvironment.outputType = (short)comboBoxReportStyle.SelectedIndex;

            short compoundNumber;

            // The TryParse result is ignored: empty or non-numeric text, or a value outside
            // -32768..32767 such as "40000", stores 0. The text is parsed even while the box is
            // hidden.
            Int16.TryParse(textBoxCompoundNumber.Text, out compoundNumber);

            qEnvironment.singleCpndNum = compoundNumber;

            // Each destination flag is stored as 1 or 0, read back on load as nonzero or zero.
            qEnvironment.toPrinter = (UInt16)(checkBoxPrinter.Checked ? 1 : 0);
            qEnvironment.toScreen = (UInt16)(checkBoxScreen.Checked ? 1 : 0);
            qEnvironment.toFile = (UInt16)(checkBoxFile.Checked ? 1 : 0);

            bool valid;
            string reportFileName = textBoxReportFile.Text;

            qEnvironment.rptFileName = reportFileName;

            // An empty name is accepted here; the OK handler's earlier check is what deals with
            // File checked and no name.
            if (reportFileName == string.Empty)
            {
                valid = true;
            }
            else
            {
                // Path separators and the drive colon are invalid file name characters on Windows,
                // so a full path such as "C:\rpt\a.txt" fails and only a bare file name passes.
                valid = reportFileName.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
            }

            if (!valid)
            {
                return false;
            }

            return true;
        }


        /// ---------------------------------------------------------------------------
        /// <summary>
        ///     Click event handler for the cancel button.</summary>
        /// 
        /// <param name="sender">
        ///     Source of the event.</param>
        /// <param name="e">
        ///     Event information.</param>
        /// ---------------------------------------------------------------------------
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();

        }

        /// ---------------------------------------------------------------------------
        /// <summary>
        ///     Click event handler for the help button.</summary>
        /// 
        /// <param name="sender">
        ///     Source of the event.</param>
        /// <param name="e">
        ///     Event information.</param>
        /// ---------------------------------------------------------------------------
        private void buttonHelp_Click(object sender, EventArgs e)
        {

            // The topic id 3405 is passed as its decimal string.
            Help.ShowHelp(this, strHelpPathName, HelpNavigator.TopicId,
                          RPTPARMS_HELP.ToString());

        }

        /// ---------------------------------------------------------------------------
        /// <summary>
        ///     Event handler. Called by FormQuantRptOpt for load events.</summary>
        /// 
        /// <param name="sender">
        ///     Source of the event.</param>
        /// <param name="e">
        ///     Event information.</param>
        /// ---------------------------------------------------------------------------
        private void FormQuantRptOpt_Load(object sender, EventArgs e)
        {
            SetRptParmsPanel();
            // In full compliance mode the file name cannot be edited, though the File check box
            // keeps its loaded state.
            if (MSDChemUtil.FullComplianceMode())
            {
                textBoxReportFile.Enabled = false;
            }

        }

        /// ---------------------------------------------------------------------------
        /// <summary>
        ///     Loads the panel from the quant database parameters.</summary>
        /// ---------------------------------------------------------------------------
        private void SetRptParmsPanel()
        {
            QUANT_ENVIRONMENT qEnvironment = quantDatabase.env;

            // The order of these Add calls fixes the index-to-code mapping used at 93, 195 and
            // 213; reordering them changes what stored codes mean.
            comboBoxReportStyle.Items.Add(Resources.IDS_QUANT_SUMMARY);
            comboBoxReportStyle.Items.Add(Resources.IDS_QUANT_DETAIL_TEXT);
            comboBoxReportStyle.Items.Add(Resources.IDS_QUANT_DETAIL_GRAPH);
            comboBoxReportStyle.Items.Add(Resources.IDS_QUANT_DETAIL_SINGLE);
            comboBoxReportStyle.Items.Add(Resources.IDS_QUANT_PERCENT);


            // outputType must be a valid index into the five items, or the setter throws
            // ArgumentOutOfRangeException. Changing the index raises SelectedIndexChanged, which
            // applies the visibility rules before the other fields are loaded.
            comboBoxReportStyle.SelectedIndex = qEnvironment.outputType;

            checkBoxPrinter.Checked = qEnvironment.toPrinter != 0;
            checkBoxScreen.Checked = qEnvironment.toScreen != 0;
            checkBoxFile.Checked = qEnvironment.toFile != 0;

            string s = qEnvironment.rptFileName;



            textBoxReportFile.Text = s;

            // Zero or negative numbers leave the compound box empty.
            if (qEnvironment.singleCpndNum > 0)
            {
                s = qEnvironment.singleCpndNum.ToString();
                textBoxCompoundNumber.Text = s;
            }

            // Code 3 is the detail-single style, the only one that shows the compound number
            // entry.
            bool bDetailSingle = qEnvironment.outputType == 3;

            ShowCompoundNumberItems(bDetailSingle);

            EnableReportDestinationBasedOnReportStyle();

        }

        /// <summary>
        /// Disables the Screen and File destinations for the detail graph and detail single styles,
        /// matching by item text against the resource strings; Printer is never disabled. Disabled
        /// boxes keep their Checked value, and GetRptParmsPanel still saves it as a flag.
        /// </summary>
        private void EnableReportDestinationBasedOnReportStyle()
        {
            int selectIndex = comboBoxReportStyle.SelectedIndex;

            string outputType = comboBoxReportStyle.Items[selectIndex].ToString();

            bool detailType = string.Compare(outputType, Resources.IDS_QUANT_DETAIL_GRAPH) == 0 ||
                              string.Compare(outputType, Resources.IDS_QUANT_DETAIL_SINGLE) == 0;

            checkBoxFile.Enabled = !detailType;
            checkBoxScreen.Enabled = !detailType;
        }


        /// <summary>
        /// Shows or hides the compound number box and its label together.
        /// </summary>
        private void ShowCompoundNumberItems(bool bShow)
        {
            textBoxCompoundNumber.Visible = bShow;
            labelCompoundNumber.Visible = bShow;
        }

        /// <summary>
        /// Wired only to comboBoxReportStyle, so the cast succeeds.
        /// </summary>
        private void comboBoxReportStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;

            int selectIndex = cb.SelectedIndex;

            string outputType = cb.Items[selectIndex].ToString();

            // Matching by text gives the same result as testing index 3 as long as the resource
            // strings are distinct.
            bool bDetailSingle = string.Compare(outputType, Resources.IDS_QUANT_DETAIL_SINGLE) == 0;

            ShowCompoundNumberItems(bDetailSingle);

            EnableReportDestinationBasedOnReportStyle();
        }

        /// <summary>
        /// Controls added to Controls are disposed by the base class; only the components container
        /// is handled here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. AcceptButton makes Enter run buttonOK_Click, and CancelButton plus
        /// buttonCancel's DialogResult make Esc close with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            buttonOK = new Button();
            buttonCancel = new Button();
            buttonHelp = new Button();
            groupBoxDestination = new GroupBox();
            textBoxReportFile = new TextBox();
            checkBoxFile = new CheckBox();
            checkBoxPrinter = new CheckBox();
            checkBoxScreen = new CheckBox();
            labelStyle = new Label();
            comboBoxReportStyle = new ComboBox();
            textBoxCompoundNumber = new TextBox();
            labelCompoundNumber = new Label();
            groupBoxDestination.SuspendLayout();
            SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Location = new Point(64, 280);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(109, 29);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(208, 280);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(109, 29);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // 
            // buttonHelp
            // 
            buttonHelp.Location = new Point(352, 280);
            buttonHelp.Name = "buttonHelp";
            buttonHelp.Size = new Size(109, 29);
            buttonHelp.TabIndex = 2;
            buttonHelp.Text = "&Help";
            buttonHelp.UseVisualStyleBackColor = true;
            buttonHelp.Click += new EventHandler(buttonHelp_Click);
            // 
            // groupBoxDestination
            // 
            groupBoxDestination.Controls.Add(textBoxReportFile);
            groupBoxDestination.Controls.Add(checkBoxFile);
            groupBoxDestination.Controls.Add(checkBoxPrinter);
            groupBoxDestination.Controls.Add(checkBoxScreen);
            groupBoxDestination.Location = new Point(46, 101);
            groupBoxDestination.Name = "groupBoxDestination";
            groupBoxDestination.Size = new Size(438, 151);
            groupBoxDestination.TabIndex = 3;
            groupBoxDestination.TabStop = false;
            groupBoxDestination.Text = "Destination";
            // 
            // textBoxReportFile
            // 
            textBoxReportFile.Location = new Point(134, 108);
            textBoxReportFile.Name = "textBoxReportFile";
            textBoxReportFile.Size = new Size(298, 20);
            textBoxReportFile.TabIndex = 3;
            // 
            // checkBoxFile
            // 
            checkBoxFile.AutoSize = true;
            checkBoxFile.Location = new Point(35, 110);
            checkBoxFile.Name = "checkBoxFile";
            checkBoxFile.Size = new Size(42, 17);
            checkBoxFile.TabIndex = 2;
            checkBoxFile.Text = "&File";
            checkBoxFile.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrinter
            // 
            checkBoxPrinter.AutoSize = true;
            checkBoxPrinter.Location = new Point(35, 71);
            checkBoxPrinter.Name = "checkBoxPrinter";
            checkBoxPrinter.Size = new Size(56, 17);
            checkBoxPrinter.TabIndex = 1;
            checkBoxPrinter.Text = "&Printer";
            checkBoxPrinter.UseVisualStyleBackColor = true;
            // 
            // checkBoxScreen
            // 
            checkBoxScreen.AutoSize = true;
            checkBoxScreen.Location = new Point(35, 32);
            checkBoxScreen.Name = "checkBoxScreen";
            checkBoxScreen.Size = new Size(60, 17);
            checkBoxScreen.TabIndex = 0;
            checkBoxScreen.Text = "Sc&reen";
            checkBoxScreen.UseVisualStyleBackColor = true;
            // 
            // labelStyle
            // 
            labelStyle.AutoSize = true;
            labelStyle.Location = new Point(43, 23);
            labelStyle.Name = "labelStyle";
            labelStyle.Size = new Size(30, 13);
            labelStyle.TabIndex = 4;
            labelStyle.Text = "Style";
            // 
            // comboBoxReportStyle
            // 
            comboBoxReportStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxReportStyle.FormattingEnabled = true;
            comboBoxReportStyle.Location = new Point(118, 20);
            comboBoxReportStyle.Name = "comboBoxReportStyle";
            comboBoxReportStyle.Size = new Size(366, 21);
            comboBoxReportStyle.TabIndex = 5;
            comboBoxReportStyle.SelectedIndexChanged += new EventHandler(comboBoxReportStyle_SelectedIndexChanged);
            // 
            // textBoxCompoundNumber
            // 
            textBoxCompoundNumber.Location = new Point(208, 67);
            textBoxCompoundNumber.Name = "textBoxCompoundNumber";
            textBoxCompoundNumber.Size = new Size(100, 20);
            textBoxCompoundNumber.TabIndex = 6;
            // 
            // labelCompoundNumber
            // 
            labelCompoundNumber.AutoSize = true;
            labelCompoundNumber.Location = new Point(102, 70);
            labelCompoundNumber.Name = "labelCompoundNumber";
            labelCompoundNumber.Size = new Size(68, 13);
            labelCompoundNumber.TabIndex = 7;
            labelCompoundNumber.Text = "Compound #";
            // 
            // FormQuantRptOpt
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(525, 329);
            Controls.Add(labelCompoundNumber);
            Controls.Add(textBoxCompoundNumber);
            Controls.Add(comboBoxReportStyle);
            Controls.Add(labelStyle);
            Controls.Add(groupBoxDestination);
            Controls.Add(buttonHelp);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormQuantRptOpt";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Quant Report Options";
            Load += new EventHandler(FormQuantRptOpt_Load);
            groupBoxDestination.ResumeLayout(false);
            groupBoxDestination.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
