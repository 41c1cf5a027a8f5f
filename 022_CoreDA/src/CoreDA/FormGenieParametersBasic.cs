/*
 * Edits three numeric integration parameters and a shoulder-detection flag in a modal dialog. The
 * constructor stores the starting values, Load writes them into the controls, and the text boxes
 * are validated through the DORMEREX.CoreDA checks both when focus leaves them and again on OK.
 * Only OK parses the text back into the properties; Load and Save close the dialog without
 * touching them. Every exit records a code in Button, which the caller reads alongside
 * DialogResult because Load and Cancel both return DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;
using DORMEREX;

namespace CoreDA
{
    internal partial class FormGenieParametersBasic : Form
    {
        internal double InitialThreshold { get; private set; }
        internal double InitialPeakWidth { get; private set; }
        internal double InitialAreaReject { get; private set; }
        internal bool ShoulderDetection { get; private set; }
        /// <summary>
        /// Exit code chosen by the user: one of LOAD, SAVE, OK or CANCEL. Its default of 0 equals
        /// CANCEL, so closing through the title bar, which runs no click handler here, reads as
        /// Cancel.
        /// </summary>
        internal int Button { get; private set; }

        private const int LOAD = 3;
        private const int SAVE = 2;
        private const int OK = 1;
        private const int CANCEL = 0;

        private bool bIsMacroRunning;
        private string strTitle;
        private string strHelpPathName;

        /// <summary>
        /// Set by any text or checkbox edit; Load and Save ask for confirmation only when this is
        /// true.
        /// </summary>
        private bool m_changesMade;
        private const int EVENTS_HELP = 3300;

        ///*******************************************************
        ///\brief FormGenieParametersBasic()
        ///*******************************************************
        public FormGenieParametersBasic(bool bIsMacroRunning, double dInitialThreshold, double dInitialPeakWidth, double dInitialAreaReject, 
            bool bShoulderDetection, string strTitle, string strHelpPathName)
        {
            InitializeComponent();
            this.bIsMacroRunning = bIsMacroRunning;

            InitialThreshold = dInitialThreshold;
            InitialPeakWidth = dInitialPeakWidth;
            InitialAreaReject = dInitialAreaReject;
            ShoulderDetection = bShoulderDetection;
            this.strTitle = strTitle;

            this.strHelpPathName = strHelpPathName;
        }

        ///*******************************************************
        ///\brief FormGenieParametersBasic_Load()
        ///*******************************************************
        private void FormGenieParametersBasic_Load(object sender, EventArgs e)
        {
            // The Load and Save buttons are usable only while a macro is running.
            if (!bIsMacroRunning)
            {
                buttonLoad.Enabled = false;
                buttonSave.Enabled = false;
            } // IF ( ! Macro_Running )

            // Threshold and area reject are shown with one decimal and peak width with three, e.g.
            // 0.05 shows as "0.050". Both formatting and the later TryParse use the current
            // culture.
            string strText = InitialThreshold.ToString("F1");
            textBoxInitialThreshold.Text = strText;
            strText = InitialAreaReject.ToString("F1");
            textBoxInitialAreaReject.Text = strText;
            strText = InitialPeakWidth.ToString("F3");
            textBoxInitialPeakWidth.Text = strText;

            checkBoxShoulders.Checked = ShoulderDetection;

            if (!String.IsNullOrEmpty(strTitle))
            {
                this.Text = strTitle;
            } // IF ( ! String.IsNullOrEmpty( strTitle ) )

            // Writing the text boxes and checkbox above raises TextChanged and, if the value
            // differs, CheckedChanged, which set the flag; it is cleared only after all values are
            // loaded.
            m_changesMade = false; // so can exit without verifying
        }

        ///*******************************************************
        ///\brief buttonHelp_Click()
        ///*******************************************************
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The help topic is selected by the numeric id 3300, passed as a string.
            Help.ShowHelp(this, strHelpPathName, HelpNavigator.TopicId, EVENTS_HELP.ToString());
        }

        ///*******************************************************
        ///\brief buttonLoad_Click()
        ///*******************************************************
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            if (m_changesMade)
            {
                DialogResult dr = MessageBox.Show(Properties.Resources.IDS_DA_DISCARD_SESSION, this.Text,
                                                         MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
                if (DialogResult.Cancel == dr)
                {
                    return;
                } // IF ( DialogResult.Cancel == dr )
            } // IF ( PC_Changed )

            Button = LOAD;
            // Load returns Cancel, the same DialogResult as Cancel, so the caller must check for
            // Button == LOAD (3) to tell the two apart.
            DialogResult = DialogResult.Cancel; // there's no Retry button in the MessageBox
            Close();
        }

        ///*******************************************************
        ///\brief buttonSave_Click()
        ///*******************************************************
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (m_changesMade)
            {
                DialogResult dr = MessageBox.Show( Properties.Resources.IDS_DA_SAVE_SESSION, this.Text, 
                                                  MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (DialogResult.Cancel == dr)
                {
                    return;
                } // If ( DialogResult.Cancel == dr )
            } // If ( PC_Changed )

            Button = SAVE;
            // Save returns OK like the OK button, but the properties keep their constructor
            // values, so the caller must check for Button == SAVE (2).
            DialogResult = DialogResult.OK;
            Close();
        }

        ///*******************************************************
        ///\brief buttonOK_Click()
        ///*******************************************************
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Button = OK;
            // These checks run again here because pressing Enter fires OK as the AcceptButton
            // without the focused text box raising Leave.
            DORMEREX.CoreDA.CheckThresh(textBoxInitialThreshold);
            DORMEREX.CoreDA.CheckPeakWidth(textBoxInitialPeakWidth);
            DORMEREX.CoreDA.CheckAreaReject(textBoxInitialAreaReject);

            // If a box still fails to parse after the checks, TryParse leaves value at 0 and that
            // 0 is stored.
            double.TryParse(textBoxInitialThreshold.Text, out double value);
            InitialThreshold = value;

            double.TryParse(textBoxInitialPeakWidth.Text, out value);
            InitialPeakWidth = value;

            double.TryParse(textBoxInitialAreaReject.Text, out value);
            InitialAreaReject = value;
            ShoulderDetection = checkBoxShoulders.Checked;

            DialogResult = DialogResult.OK;
            Close();
        }

        ///*******************************************************
        ///\brief checkBoxShoulders_CheckedChanged()
        ///*******************************************************
        private void checkBoxShoulders_CheckedChanged(object sender, EventArgs e)
        {
            m_changesMade = true;
        }

        ///*******************************************************
        ///\brief OnChangeToTextBox()
        ///*******************************************************
        private void OnChangeToTextBox(object sender, EventArgs e)
        {
            m_changesMade = true;
        }

        ///*******************************************************
        ///\brief textBoxInitialThreshold_Leave()
        ///*******************************************************
        private void textBoxInitialThreshold_Leave(object sender, EventArgs e)
        {
            // Runs when focus moves off the box, including when the user clicks a button, so the
            // check happens before that button's handler.
            DORMEREX.CoreDA.CheckThresh(textBoxInitialThreshold);
        }

        ///*******************************************************
        ///\brief textBoxInitialPeakWidth_Leave()
        ///*******************************************************
        private void textBoxInitialPeakWidth_Leave(object sender, EventArgs e)
        {
            DORMEREX.CoreDA.CheckPeakWidth(textBoxInitialPeakWidth);
        }

        ///*******************************************************
        ///\brief textBoxInitialAreaReject_Leave()
        ///*******************************************************
        private void textBoxInitialAreaReject_Leave(object sender, EventArgs e)
        {
            DORMEREX.CoreDA.CheckAreaReject(textBoxInitialAreaReject);
        }

        ///*******************************************************
        ///\brief buttonCancel_Click()
        ///*******************************************************
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The designer also sets this button's DialogResult to Cancel, and Escape triggers it
            // as the CancelButton.
            Button = CANCEL;
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
