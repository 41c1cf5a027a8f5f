/*
 * Lets the user choose percent-report options: sort order, output to screen, printer and/or file,
 * the report file name and an integration parameter file. Incoming values are held in properties,
 * shown in the controls at Load, and written back only when OK passes the report-file check;
 * Cancel leaves them as passed in. The Browse button updates the integration file box through a
 * helper that may replace the name.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.MSDChem;
namespace CoreDA
{
	internal partial class FormPctRptOpt : System.Windows.Forms.Form
	{
        private string strHelpPathName = string.Empty;
        /// <summary>
        /// Used only as an argument to the integration-file selection helper.
        /// </summary>
        private bool bUseRTEINT = false;
        /// <summary>
        /// Also passed only to the integration-file selection helper.
        /// </summary>
        private string strMethPath = string.Empty;
        private const int HELP_PCNTOPT = 3316;

        internal bool GenerateToFile { get; private set; }
        internal bool GenerateToPrinter { get; private set; }
        internal bool GenerateToScreen { get; private set; }
        internal int ReportStyle { get; private set; }
        /// <summary>
        /// Start empty, then are overwritten by the constructor with whatever strings the caller
        /// passes.
        /// </summary>
        internal string IntegrationParameterFileName { get; private set; } = string.Empty;
        internal string ReportFileName { get; private set; } = string.Empty;

        internal FormPctRptOpt(string strHelpPathName, string strMethPath, bool bScreen,
            bool bPrinter, bool bFile, int iReportType, string strReportFile, string strIntParamFile,
			bool bUseRTEINT)
        {
            this.strHelpPathName = strHelpPathName;
            this.strMethPath = strMethPath;
            GenerateToScreen = bScreen;
            GenerateToFile = bFile;
            GenerateToPrinter = bPrinter;
            ReportStyle = iReportType;
            IntegrationParameterFileName = strIntParamFile;
            ReportFileName = strReportFile;
            this.bUseRTEINT = bUseRTEINT;

            // Properties are stored before the controls exist; they reach the controls only in the
            // Load handler.
            InitializeComponent();
        }

        private void FormPctRptOpt_Load(object sender, System.EventArgs e)
        {
            // If in Compliance Mode, do not allow the user to change 
            //the report name.
            if (MSDChemUtil.FullComplianceMode())
                textBoxReportFileName.Enabled = false;


            // Controls are filled after the compliance check, so a disabled report-name box still
            // shows the stored name.
            checkBoxFile.Checked = GenerateToFile;
            checkBoxPrinter.Checked = GenerateToPrinter;
            checkBoxScreen.Checked = GenerateToScreen;
            // ReportStyle is an index into the two items, 0 for Signal and 1 for Retention Time;
            // -1 leaves nothing selected and any other value makes ComboBox throw
            // ArgumentOutOfRangeException.
            comboBoxStyle.SelectedIndex = ReportStyle;
            textBoxIntegrationFileName.Text = IntegrationParameterFileName;
            textBoxReportFileName.Text = ReportFileName;
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(this, strHelpPathName,
                System.Windows.Forms.HelpNavigator.TopicId, HELP_PCNTOPT.ToString());
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void buttonSelectFile_Click(object sender, System.EventArgs e)
        {
            string strFileName = textBoxIntegrationFileName.Text;
            // The current text goes in by ref and the box is updated only when the helper returns
            // true, so a false return keeps what the user had typed.
            if(DORMEREX.CoreDA.GetIntParamFileSel(bUseRTEINT, ref strFileName, this,
                CoreDA.Properties.Resources.IDS_PCT_SELECT_EVNTS, strMethPath)==true)
            {
                textBoxIntegrationFileName.Text = strFileName;
            }
        }

        /// <summary>
        /// When the report-file helper returns true the handler leaves before changing any property
        /// or closing, so the dialog stays open with the user's edits.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // See if the requested report file exists and OverWrite turned off
            if (DORMEREX.CoreDA.ReportToFileSelectedAndEmpty(checkBoxFile, textBoxReportFileName))
                return;

            // Fill in the passed in values with the new values they chose.
            GenerateToScreen = checkBoxScreen.Checked;
            GenerateToFile = checkBoxFile.Checked;
            GenerateToPrinter = checkBoxPrinter.Checked;
            // SelectedIndex is -1 if nothing is selected, and that value passes straight into
            // ReportStyle.
            ReportStyle = comboBoxStyle.SelectedIndex;
            ReportFileName = textBoxReportFileName.Text;
            IntegrationParameterFileName = textBoxIntegrationFileName.Text;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

    }
}
