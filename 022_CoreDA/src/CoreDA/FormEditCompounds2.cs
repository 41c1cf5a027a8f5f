/*
 * Windows Forms dialog for the second of three pages of editing one compound entry in a
 * quantitation database. On load it opens an edit through qdbms_EditCompound unless an edit is
 * already pending, then copies the entry in m_info.hCpnd into the text boxes. It relabels the
 * matrix fields when usContext is 2 or 3, and disables the MS fields when it is 3. Every exit
 * except Cancel and Help first checks the numeric boxes, then copies all boxes back into the
 * entry. Page 1 and Page 3 close the form with the target page recorded in m_info. OK, Previous
 * and Next pass the entry to edcpd_HandleUpdateFromPanel; OK then closes, while Previous and Next
 * move to another entry and refill the form in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.MSDChem.QDB;
using static DORMEREX.CoreDA;

namespace CoreDA
{
    class FormEditCompounds2 : Form
    {
        /// <summary>
        /// Edit state supplied by the caller and changed in place: the entry (hCpnd), its number,
        /// the page flags, pageToEdit and cpndEditPending. The caller can read these after the
        /// dialog closes.
        /// </summary>
        internal QUANT_EDITCPND_INFO m_info;

        /// <summary>
        /// Help file path passed to Help.ShowHelp together with CPNDPAGE2_HELP.
        /// </summary>
        private string m_strHelpPathName;

        /// <summary>
        /// Becomes MaxLength of the A1 to A3 boxes. In WinForms this limits only typing, so a
        /// longer string loaded from the entry is still shown in full.
        /// </summary>
        internal const int USER_DEFINED_STRING_MAX_CHARACTERS = 20;

        /// <summary>
        /// Topic id used with HelpNavigator.TopicId in buttonHelp_Click.
        /// </summary>
        private const int CPNDPAGE2_HELP = 3412;

        #region Constructor
        /// <summary>
        /// Only stores its arguments. The compound is opened and shown later, in OnInitDialog,
        /// which runs on the Load event.
        /// </summary>
        internal FormEditCompounds2(
            QUANT_EDITCPND_INFO info,
            string strHelpPathName)
        {
            m_info = info;
            m_strHelpPathName = strHelpPathName;

            InitializeComponent();
        }
        #endregion

        #region Control Methods
        /// <summary>
        /// Load handler. Opens or reuses the entry, fills the form, sets up navigation and adjusts
        /// the labels and enabled state for the context.
        /// </summary>
        private void OnInitDialog(
            object sender,
            EventArgs e)
        {
            // Captured before the entry is opened and the boxes are filled, and restored further
            // down. Whatever the intervening calls do to page2Change is therefore discarded.
            bool save_page2Change = m_info.page2Change;

            // A pending edit means the same compound is returning from another page. Skipping the
            // call keeps hCpnd as it is, so values typed on the other pages are not reloaded over.
            if (!m_info.cpndEditPending)
            {
                // Example: operation 1 with entryNo 7 passes 0xffff; any other operation passes 7
                // unchanged.
                ushort entryNo = (m_info.operation == 1 ?
                                    (ushort)0xffff :
                                    m_info.entryNo);
                // Fills m_info.hCpnd through the out parameter; every later read and write on this
                // page goes through that object.
                DORMEREX.CoreDA.qdbms_EditCompound(m_info, entryNo, out m_info.hCpnd);
            }

            SetCpndPage2();

            // The cast keeps only the low 16 bits of the size.
            ushort numEntries = (ushort)m_info.quantDatabase.GetSizeInEntries();

            // Both buttons are disabled for operation 1. Otherwise, with 5 entries, entry 0
            // disables Previous and entry 4 disables Next.
            buttonPrevious.Enabled = (m_info.entryNo > 0 && (m_info.operation != 1));
            // numEntries - 1 is evaluated as int, so with 0 entries it is -1 and Next stays
            // disabled instead of wrapping.
            buttonNext.Enabled = (m_info.entryNo < (numEntries - 1) && (m_info.operation != 1));

            // Determine if this is a TCIQ database
            if ((m_info.usContext == 2) ||
                (m_info.usContext == 3))
            {
                // Set the static control data for TCIQ
                //
                string szMatrixConc;
                // Only the labels change for contexts 2 and 3; the values are read and written the
                // same way in every context.
                szMatrixConc = Properties.Resources.IDS_TCIQ_WATER_CONC;
                labelMatrixAConcentration.Text = szMatrixConc;
                szMatrixConc = Properties.Resources.IDS_TCIQ_SOIL_CONC;
                labelMatrixBConcentration.Text = szMatrixConc;
                szMatrixConc = Properties.Resources.IDS_TCIQ_WATER_SPIKE_AMT;
                labelSurrogateAmount.Text = szMatrixConc;
                szMatrixConc = Properties.Resources.IDS_TCIQ_SOIL_SPIKE_AMT;
                labelMatrixSpikeAmount.Text = szMatrixConc;
            }

            // Prevent Page 2 changes from transferring to Page 1
            //
            m_info.page2Change = save_page2Change;

            // Context 3 disables the MS database name and entry number fields; context 2 keeps
            // them enabled.
            bool msContext = (m_info.usContext != 3);

            EnableP2MSSpecificControls(msContext);
        }
        /// <summary>
        /// Changes only Enabled. GetCpndPage2 still reads these boxes, so their text is written
        /// back even when they are disabled.
        /// </summary>
        private void EnableP2MSSpecificControls(bool fEnable)
        {
            labelMSDatabaseName.Enabled = fEnable;
            labelEntryNumber.Enabled = fEnable;
            m_textBoxEntryNumber.Enabled = fEnable;
            m_textBoxMSDatabaseName.Enabled = fEnable;
        }
        /// <summary>
        /// Copies the entry in m_info.hCpnd into the title and every box. It runs on load and again
        /// after Previous or Next, so each box must be set here or it would show the previous
        /// entry's value.
        /// </summary>
        private void SetCpndPage2()
        {
            QUANT_EDITCPND_INFO info = this.m_info;

            QUANT_CPNDENTRY pCmpd = info.hCpnd;

            // Update dialog title
            ushort entry = info.entryNo;
            string szName = pCmpd.CompoundName;

            string szFmt = Properties.Resources.IDS_QUANT_EDITCPND_TITLE2;

            // entryNo is zero-based and shown one-based: entry 0 appears as 1. The constant 2
            // fills the page slot of the format.
            info.buf1 = String.Format(szFmt, entry + 1, szName, 2);

            Text = info.buf1;

            // Set the data for this compound

            double dVal;

            dVal = pCmpd.SurrogateAmount;

            PutDlgDouble(m_textBoxSurrogateAmount, dVal);

            dVal = pCmpd.MatrixSpikeAmount;

            PutDlgDouble(m_textBoxMatrixSpikeAmount, dVal);

            dVal = pCmpd.MinSignalLevel;

            PutDlgDouble(m_textBoxSignalLevelMinimum, dVal);

            dVal = pCmpd.MaxSignalLevel;

            PutDlgDouble(m_textBoxSignalLevelMaximum, dVal);

            //--
            dVal = pCmpd.GetMatrixLowConc((ushort)0);

            // Matrix index 0 feeds the A row and index 1 the B row. GetCpndPage2 writes them back
            // with the same indices.
            PutDlgDouble(m_textBoxMatrixAConcLow, dVal);

            dVal = pCmpd.GetMatrixHighConc((ushort)0);

            PutDlgDouble(m_textBoxMatrixAConcHigh, dVal);

            dVal = pCmpd.GetMatrixRelPctDev((ushort)0);

            PutDlgDouble(m_textBoxMatrixAConcPctDev, dVal);

            dVal = pCmpd.GetMatrixMinDetLimit((ushort)0);

            PutDlgDouble(m_textBoxMatrixAConcMDL, dVal);

            //--
            dVal = pCmpd.GetMatrixLowConc((ushort)1);

            PutDlgDouble(m_textBoxMatrixBConcLow, dVal);

            dVal = pCmpd.GetMatrixHighConc((ushort)1);

            PutDlgDouble(m_textBoxMatrixBConcHigh, dVal);

            dVal = pCmpd.GetMatrixRelPctDev((ushort)1);

            PutDlgDouble(m_textBoxMatrixBConcPctDev, dVal);

            dVal = pCmpd.GetMatrixMinDetLimit((ushort)1);

            PutDlgDouble(m_textBoxMatrixBConcMDL, dVal);

            // User-defined scalars 4 to 9 map to boxes N4 to N9, and strings 1 to 3 to boxes A1 to
            // A3. The setters in GetCpndPage2 use the same numbers.
            dVal = pCmpd.GetUserDefinedScalar((ushort)4);

            PutDlgDouble(m_textBoxN4, dVal);

            dVal = pCmpd.GetUserDefinedScalar((ushort)5);

            PutDlgDouble(m_textBoxN5, dVal);

            dVal = pCmpd.GetUserDefinedScalar((ushort)6);

            PutDlgDouble(m_textBoxN6, dVal);

            dVal = pCmpd.GetUserDefinedScalar((ushort)7);

            PutDlgDouble(m_textBoxN7, dVal);

            dVal = pCmpd.GetUserDefinedScalar((ushort)8);

            PutDlgDouble(m_textBoxN8, dVal);

            dVal = pCmpd.GetUserDefinedScalar((ushort)9);

            PutDlgDouble(m_textBoxN9, dVal);

            // Set the data entry field lengths to the max
            // allowed by the database spec.
            //
            m_textBoxA1.MaxLength = USER_DEFINED_STRING_MAX_CHARACTERS;
            m_textBoxA2.MaxLength = USER_DEFINED_STRING_MAX_CHARACTERS;
            m_textBoxA3.MaxLength = USER_DEFINED_STRING_MAX_CHARACTERS;

            string szVal;

            szVal = pCmpd.GetUserDefinedString((ushort)1);

            m_textBoxA1.Text = szVal;

            szVal = pCmpd.GetUserDefinedString((ushort)2);

            m_textBoxA2.Text = szVal;

            szVal = pCmpd.GetUserDefinedString((ushort)3);

            m_textBoxA3.Text = szVal;

            szVal = pCmpd.MSDatabaseName;

            m_textBoxMSDatabaseName.Text = szVal;

            szVal = pCmpd.CompoundType;

            m_textBoxCompoundType.Text = szVal;

            szVal = pCmpd.CASid;

            m_textBoxCASNumber.Text = szVal;

            string sz2 = "{0}";

            uint dwVal2 = pCmpd.MSDatabaseEntryNum;

            // info.buf1 is reused as scratch here and overwrites the title string stored above;
            // Text already holds the title.
            info.buf1 = String.Format(sz2, dwVal2);

            m_textBoxEntryNumber.Text = info.buf1;
        }
        /// <summary>
        /// Formats with the default "{0}" conversion, which depends on the current culture, the
        /// same culture double.TryParse uses when the value is read back. In a culture with a comma
        /// separator, 0.5 shows as "0,5" and parses back correctly.
        /// </summary>
        private void PutDlgDouble(Control control, double dVal)
        {
            string szVal = String.Format("{0}", dVal);
            control.Text = szVal;
        }

        /// <summary>
        /// Leaves the page for page 1 by recording pageToEdit and closing with OK. cpndEditPending
        /// set to true makes the next OnInitDialog reuse hCpnd instead of reopening the entry.
        /// </summary>
        private void buttonPage1_Click(object sender, EventArgs e)
        {
            // On invalid input the form stays open and nothing is copied into the entry.
            if (!NumericBoxesParse())
                return;

            GetCpndPage2();

            m_info.pageToEdit = 1;
            m_info.cpndEditPending = true;

            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Same sequence as buttonPage1_Click, with 3 recorded as the page to edit.
        /// </summary>
        private void buttonPage3_Click(object sender, EventArgs e)
        {
            if (!NumericBoxesParse())
                return;

            GetCpndPage2();

            m_info.pageToEdit = 3;
            m_info.cpndEditPending = true;

            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Whitespace-only text also passes NumericBoxesParse; TryParse rejects it, so it is stored
        /// as 0 too.
        /// </summary>
        private void GetDlgDouble(Control control, out double pdVal)
        {
            // An empty box yields 0, which is stored; other text that does not parse is refused
            // before this by NumericBoxesParse.
            double.TryParse(control.Text, out pdVal);
        }
        /// <summary>
        /// Checks the 18 numeric boxes in the order listed. Only the first failing box triggers the
        /// warning and gets focus; blank boxes count as valid. The entry number box is not in this
        /// list.
        /// </summary>
        private bool NumericBoxesParse()
        {
            Control[] boxes =
            {
                m_textBoxSurrogateAmount, m_textBoxMatrixSpikeAmount,
                m_textBoxSignalLevelMinimum, m_textBoxSignalLevelMaximum,
                m_textBoxN4, m_textBoxN5, m_textBoxN6, m_textBoxN7, m_textBoxN8, m_textBoxN9,
                m_textBoxMatrixAConcLow, m_textBoxMatrixAConcHigh, m_textBoxMatrixAConcPctDev, m_textBoxMatrixAConcMDL,
                m_textBoxMatrixBConcLow, m_textBoxMatrixBConcHigh, m_textBoxMatrixBConcPctDev, m_textBoxMatrixBConcMDL
            };
            foreach (Control box in boxes)
            {
                double dVal;
                if (!String.IsNullOrWhiteSpace(box.Text) && !double.TryParse(box.Text, out dVal))
                {
                    MessageBox.Show("Please enter a valid number.",
                                    Text,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Warning);
                    box.Focus();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Mirror of SetCpndPage2, writing every box back into m_info.hCpnd. Callers run
        /// NumericBoxesParse first, so here a failed parse can only come from blank text.
        /// </summary>
        private void GetCpndPage2()
        {
            QUANT_CPNDENTRY pCpd = m_info.hCpnd;

            double dVal;

            GetDlgDouble(m_textBoxSurrogateAmount, out dVal);

            pCpd.SurrogateAmount = dVal;

            GetDlgDouble(m_textBoxMatrixSpikeAmount, out dVal);

            pCpd.MatrixSpikeAmount = dVal;

            GetDlgDouble(m_textBoxSignalLevelMinimum, out dVal);

            pCpd.MinSignalLevel = dVal;

            GetDlgDouble(m_textBoxSignalLevelMaximum, out dVal);

            pCpd.MaxSignalLevel = dVal;

            //--
            GetDlgDouble(m_textBoxN4, out dVal);

            pCpd.SetUserDefinedScalar((ushort)4, dVal);

            GetDlgDouble(m_textBoxN5, out dVal);

            pCpd.SetUserDefinedScalar((ushort)5, dVal);

            GetDlgDouble(m_textBoxN6, out dVal);

            pCpd.SetUserDefinedScalar((ushort)6, dVal);

            GetDlgDouble(m_textBoxN7, out dVal);

            pCpd.SetUserDefinedScalar((ushort)7, dVal);

            GetDlgDouble(m_textBoxN8, out dVal);

            pCpd.SetUserDefinedScalar((ushort)8, dVal);

            GetDlgDouble(m_textBoxN9, out dVal);

            pCpd.SetUserDefinedScalar((ushort)9, dVal);

            //--
            GetDlgDouble(m_textBoxMatrixAConcLow, out dVal);

            pCpd.SetMatrixLowConc((ushort)0, dVal);

            GetDlgDouble(m_textBoxMatrixAConcHigh, out dVal);

            pCpd.SetMatrixHighConc((ushort)0, dVal);

            GetDlgDouble(m_textBoxMatrixAConcPctDev, out dVal);

            pCpd.SetMatrixRelPctDev((ushort)0, dVal);

            GetDlgDouble(m_textBoxMatrixAConcMDL, out dVal);

            pCpd.SetMatrixMinDetLimit((ushort)0, dVal);

            //--
            GetDlgDouble(m_textBoxMatrixBConcLow, out dVal);

            pCpd.SetMatrixLowConc((ushort)1, dVal);

            GetDlgDouble(m_textBoxMatrixBConcHigh, out dVal);

            pCpd.SetMatrixHighConc((ushort)1, dVal);

            GetDlgDouble(m_textBoxMatrixBConcPctDev, out dVal);

            pCpd.SetMatrixRelPctDev((ushort)1, dVal);

            GetDlgDouble(m_textBoxMatrixBConcMDL, out dVal);

            pCpd.SetMatrixMinDetLimit((ushort)1, dVal);

            // --
            string szVal = m_textBoxA1.Text;

            pCpd.SetUserDefinedString((ushort)1, szVal);

            szVal = m_textBoxA2.Text;

            pCpd.SetUserDefinedString((ushort)2, szVal);

            szVal = m_textBoxA3.Text;

            pCpd.SetUserDefinedString((ushort)3, szVal);

            szVal = m_textBoxMSDatabaseName.Text;

            pCpd.MSDatabaseName = szVal;

            szVal = m_textBoxCompoundType.Text;

            pCpd.CompoundType = szVal;

            szVal = m_textBoxCASNumber.Text;

            pCpd.CASid = szVal;

            // The entry number is read separately with UInt32.TryParse. Text that is not an
            // unsigned 32-bit number, such as "-1" or "abc", stores 0.
            szVal = m_textBoxEntryNumber.Text;
            uint dwVal;
            UInt32.TryParse(szVal, out dwVal);

            pCpd.MSDatabaseEntryNum = dwVal;
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            ExitPage2(buttonOK);
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            ExitPage2(buttonPrevious);
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            ExitPage2(buttonNext);
        }

        /// <summary>
        /// Shared exit path for OK, Previous and Next. It validates, copies the boxes into the
        /// entry, asks edcpd_HandleUpdateFromPanel to apply the update, then either closes or moves
        /// to another entry.
        /// </summary>
        private void ExitPage2(Button button)
        {
            if (!NumericBoxesParse())
                return;

            GetCpndPage2();

            bool changed = false;

            // When changed comes back true the method returns early. The dialog stays open, and
            // the pending flag and change flags are left as they were.
            DORMEREX.CoreDA.edcpd_HandleUpdateFromPanel(this, m_info, out changed);

            if (changed == true)
                return;         // error saving database

            //--
            if (buttonOK == button)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // Receives all three buttons, the clicked one and m_info. SetCpndPage2 then
                // reloads the title and boxes from m_info, and the dialog stays open.
                DORMEREX.CoreDA.edcpd_HandleNextOrPrev(buttonPrevious, buttonNext, buttonOK, button, m_info);

                SetCpndPage2();
            }

            // Reached after a successful update, whether the form closes or moves on. The next
            // load then opens a fresh edit, and Cancel stops warning about changes.
            m_info.cpndEditPending = false;

            m_info.page1Change = false;
            m_info.page2Change = false;
            m_info.page3Change = false;
        }
        /// <summary>
        /// When any page flag is set, shows a notice that has only an OK button; the early return
        /// happens only if that box returns something other than OK. The method then drops the
        /// pending edit and closes with Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            bool someChange = (m_info.page1Change || m_info.page2Change || m_info.page3Change);

            if (someChange == true)
            {
                DialogResult result =
                    MessageBox.Show(Properties.Resources.IDS_QUANT_CPNDENTRY_NOCHANGE,
                                    Text,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Information);

                if (result != DialogResult.OK)
                    return;
            }

            m_info.cpndEditPending = false;

            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Opens the help topic for this page.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this,
                       m_strHelpPathName,
                       HelpNavigator.TopicId,
                       CPNDPAGE2_HELP);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer container; Dispose releases it when the form is disposed with disposing set to
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls and applies their layout and text from the form's resources. It
        /// wires each button's Click and the form's Load to OnInitDialog. Enter triggers buttonOK
        /// and Esc triggers buttonCancel, so the keyboard takes the same paths as the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditCompounds2));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonPage3 = new System.Windows.Forms.Button();
            this.buttonPage1 = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.groupBoxSpecialCompoundAttributes = new System.Windows.Forms.GroupBox();
            this.m_textBoxCompoundType = new System.Windows.Forms.TextBox();
            this.labelCompoundType = new System.Windows.Forms.Label();
            this.m_textBoxCASNumber = new System.Windows.Forms.TextBox();
            this.labelCASNumber = new System.Windows.Forms.Label();
            this.groupBoxSpecialReportingParameters = new System.Windows.Forms.GroupBox();
            this.labelEntryNumber = new System.Windows.Forms.Label();
            this.m_textBoxEntryNumber = new System.Windows.Forms.TextBox();
            this.m_textBoxSignalLevelMaximum = new System.Windows.Forms.TextBox();
            this.labelSignalLevelMaximum = new System.Windows.Forms.Label();
            this.m_textBoxMSDatabaseName = new System.Windows.Forms.TextBox();
            this.labelMSDatabaseName = new System.Windows.Forms.Label();
            this.m_textBoxSignalLevelMinimum = new System.Windows.Forms.TextBox();
            this.labelSignalLevelMinimum = new System.Windows.Forms.Label();
            this.m_textBoxMatrixBConcMDL = new System.Windows.Forms.TextBox();
            this.m_textBoxMatrixBConcPctDev = new System.Windows.Forms.TextBox();
            this.m_textBoxMatrixBConcHigh = new System.Windows.Forms.TextBox();
            this.m_textBoxMatrixBConcLow = new System.Windows.Forms.TextBox();
            this.m_textBoxMatrixAConcMDL = new System.Windows.Forms.TextBox();
            this.m_textBoxMatrixAConcPctDev = new System.Windows.Forms.TextBox();
            this.m_textBoxMatrixAConcHigh = new System.Windows.Forms.TextBox();
            this.m_textBoxMatrixAConcLow = new System.Windows.Forms.TextBox();
            this.labelMatrixBConcentration = new System.Windows.Forms.Label();
            this.labelMatrixAConcentration = new System.Windows.Forms.Label();
            this.labelMinimumDetectionLimit = new System.Windows.Forms.Label();
            this.labelPercentDeviation = new System.Windows.Forms.Label();
            this.labelHigh = new System.Windows.Forms.Label();
            this.labelLow = new System.Windows.Forms.Label();
            this.m_textBoxMatrixSpikeAmount = new System.Windows.Forms.TextBox();
            this.labelMatrixSpikeAmount = new System.Windows.Forms.Label();
            this.m_textBoxSurrogateAmount = new System.Windows.Forms.TextBox();
            this.labelSurrogateAmount = new System.Windows.Forms.Label();
            this.groupBoxUserDefinedItems = new System.Windows.Forms.GroupBox();
            this.m_textBoxN9 = new System.Windows.Forms.TextBox();
            this.m_textBoxN8 = new System.Windows.Forms.TextBox();
            this.m_textBoxN7 = new System.Windows.Forms.TextBox();
            this.m_textBoxN6 = new System.Windows.Forms.TextBox();
            this.m_textBoxN5 = new System.Windows.Forms.TextBox();
            this.m_textBoxN4 = new System.Windows.Forms.TextBox();
            this.labelN9 = new System.Windows.Forms.Label();
            this.labelN8 = new System.Windows.Forms.Label();
            this.labelN7 = new System.Windows.Forms.Label();
            this.labelN6 = new System.Windows.Forms.Label();
            this.labelN5 = new System.Windows.Forms.Label();
            this.labelN4 = new System.Windows.Forms.Label();
            this.m_textBoxA3 = new System.Windows.Forms.TextBox();
            this.m_textBoxA2 = new System.Windows.Forms.TextBox();
            this.m_textBoxA1 = new System.Windows.Forms.TextBox();
            this.labelA3 = new System.Windows.Forms.Label();
            this.labelA2 = new System.Windows.Forms.Label();
            this.labelA1 = new System.Windows.Forms.Label();
            this.groupBoxSpecialCompoundAttributes.SuspendLayout();
            this.groupBoxSpecialReportingParameters.SuspendLayout();
            this.groupBoxUserDefinedItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonPage3
            // 
            resources.ApplyResources(this.buttonPage3, "buttonPage3");
            this.buttonPage3.Name = "buttonPage3";
            this.buttonPage3.UseVisualStyleBackColor = true;
            this.buttonPage3.Click += new System.EventHandler(this.buttonPage3_Click);
            // 
            // buttonPage1
            // 
            resources.ApplyResources(this.buttonPage1, "buttonPage1");
            this.buttonPage1.Name = "buttonPage1";
            this.buttonPage1.UseVisualStyleBackColor = true;
            this.buttonPage1.Click += new System.EventHandler(this.buttonPage1_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // groupBoxSpecialCompoundAttributes
            // 
            this.groupBoxSpecialCompoundAttributes.Controls.Add(this.m_textBoxCompoundType);
            this.groupBoxSpecialCompoundAttributes.Controls.Add(this.labelCompoundType);
            this.groupBoxSpecialCompoundAttributes.Controls.Add(this.m_textBoxCASNumber);
            this.groupBoxSpecialCompoundAttributes.Controls.Add(this.labelCASNumber);
            resources.ApplyResources(this.groupBoxSpecialCompoundAttributes, "groupBoxSpecialCompoundAttributes");
            this.groupBoxSpecialCompoundAttributes.Name = "groupBoxSpecialCompoundAttributes";
            this.groupBoxSpecialCompoundAttributes.TabStop = false;
            // 
            // m_textBoxCompoundType
            // 
            resources.ApplyResources(this.m_textBoxCompoundType, "m_textBoxCompoundType");
            this.m_textBoxCompoundType.Name = "m_textBoxCompoundType";
            // 
            // labelCompoundType
            // 
            resources.ApplyResources(this.labelCompoundType, "labelCompoundType");
            this.labelCompoundType.Name = "labelCompoundType";
            // 
            // m_textBoxCASNumber
            // 
            resources.ApplyResources(this.m_textBoxCASNumber, "m_textBoxCASNumber");
            this.m_textBoxCASNumber.Name = "m_textBoxCASNumber";
            // 
            // labelCASNumber
            // 
            resources.ApplyResources(this.labelCASNumber, "labelCASNumber");
            this.labelCASNumber.Name = "labelCASNumber";
            // 
            // groupBoxSpecialReportingParameters
            // 
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelEntryNumber);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxEntryNumber);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxSignalLevelMaximum);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelSignalLevelMaximum);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxMSDatabaseName);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelMSDatabaseName);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxSignalLevelMinimum);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelSignalLevelMinimum);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxMatrixBConcMDL);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxMatrixBConcPctDev);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxMatrixBConcHigh);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxMatrixBConcLow);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxMatrixAConcMDL);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxMatrixAConcPctDev);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxMatrixAConcHigh);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxMatrixAConcLow);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelMatrixBConcentration);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelMatrixAConcentration);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelMinimumDetectionLimit);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelPercentDeviation);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelHigh);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelLow);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxMatrixSpikeAmount);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelMatrixSpikeAmount);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.m_textBoxSurrogateAmount);
            this.groupBoxSpecialReportingParameters.Controls.Add(this.labelSurrogateAmount);
            resources.ApplyResources(this.groupBoxSpecialReportingParameters, "groupBoxSpecialReportingParameters");
            this.groupBoxSpecialReportingParameters.Name = "groupBoxSpecialReportingParameters";
            this.groupBoxSpecialReportingParameters.TabStop = false;
            // 
            // labelEntryNumber
            // 
            resources.ApplyResources(this.labelEntryNumber, "labelEntryNumber");
            this.labelEntryNumber.Name = "labelEntryNumber";
            // 
            // m_textBoxEntryNumber
            // 
            resources.ApplyResources(this.m_textBoxEntryNumber, "m_textBoxEntryNumber");
            this.m_textBoxEntryNumber.Name = "m_textBoxEntryNumber";
            // 
            // m_textBoxSignalLevelMaximum
            // 
            resources.ApplyResources(this.m_textBoxSignalLevelMaximum, "m_textBoxSignalLevelMaximum");
            this.m_textBoxSignalLevelMaximum.Name = "m_textBoxSignalLevelMaximum";
            // 
            // labelSignalLevelMaximum
            // 
            resources.ApplyResources(this.labelSignalLevelMaximum, "labelSignalLevelMaximum");
            this.labelSignalLevelMaximum.Name = "labelSignalLevelMaximum";
            // 
            // m_textBoxMSDatabaseName
            // 
            resources.ApplyResources(this.m_textBoxMSDatabaseName, "m_textBoxMSDatabaseName");
            this.m_textBoxMSDatabaseName.Name = "m_textBoxMSDatabaseName";
            // 
            // labelMSDatabaseName
            // 
            resources.ApplyResources(this.labelMSDatabaseName, "labelMSDatabaseName");
            this.labelMSDatabaseName.Name = "labelMSDatabaseName";
            // 
            // m_textBoxSignalLevelMinimum
            // 
            resources.ApplyResources(this.m_textBoxSignalLevelMinimum, "m_textBoxSignalLevelMinimum");
            this.m_textBoxSignalLevelMinimum.Name = "m_textBoxSignalLevelMinimum";
            // 
            // labelSignalLevelMinimum
            // 
            resources.ApplyResources(this.labelSignalLevelMinimum, "labelSignalLevelMinimum");
            this.labelSignalLevelMinimum.Name = "labelSignalLevelMinimum";
            // 
            // m_textBoxMatrixBConcMDL
            // 
            resources.ApplyResources(this.m_textBoxMatrixBConcMDL, "m_textBoxMatrixBConcMDL");
            this.m_textBoxMatrixBConcMDL.Name = "m_textBoxMatrixBConcMDL";
            // 
            // m_textBoxMatrixBConcPctDev
            // 
            resources.ApplyResources(this.m_textBoxMatrixBConcPctDev, "m_textBoxMatrixBConcPctDev");
            this.m_textBoxMatrixBConcPctDev.Name = "m_textBoxMatrixBConcPctDev";
            // 
            // m_textBoxMatrixBConcHigh
            // 
            resources.ApplyResources(this.m_textBoxMatrixBConcHigh, "m_textBoxMatrixBConcHigh");
            this.m_textBoxMatrixBConcHigh.Name = "m_textBoxMatrixBConcHigh";
            // 
            // m_textBoxMatrixBConcLow
            // 
            resources.ApplyResources(this.m_textBoxMatrixBConcLow, "m_textBoxMatrixBConcLow");
            this.m_textBoxMatrixBConcLow.Name = "m_textBoxMatrixBConcLow";
            // 
            // m_textBoxMatrixAConcMDL
            // 
            resources.ApplyResources(this.m_textBoxMatrixAConcMDL, "m_textBoxMatrixAConcMDL");
            this.m_textBoxMatrixAConcMDL.Name = "m_textBoxMatrixAConcMDL";
            // 
            // m_textBoxMatrixAConcPctDev
            // 
            resources.ApplyResources(this.m_textBoxMatrixAConcPctDev, "m_textBoxMatrixAConcPctDev");
            this.m_textBoxMatrixAConcPctDev.Name = "m_textBoxMatrixAConcPctDev";
            // 
            // m_textBoxMatrixAConcHigh
            // 
            resources.ApplyResources(this.m_textBoxMatrixAConcHigh, "m_textBoxMatrixAConcHigh");
            this.m_textBoxMatrixAConcHigh.Name = "m_textBoxMatrixAConcHigh";
            // 
            // m_textBoxMatrixAConcLow
            // 
            resources.ApplyResources(this.m_textBoxMatrixAConcLow, "m_textBoxMatrixAConcLow");
            this.m_textBoxMatrixAConcLow.Name = "m_textBoxMatrixAConcLow";
            // 
            // labelMatrixBConcentration
            // 
            resources.ApplyResources(this.labelMatrixBConcentration, "labelMatrixBConcentration");
            this.labelMatrixBConcentration.Name = "labelMatrixBConcentration";
            // 
            // labelMatrixAConcentration
            // 
            resources.ApplyResources(this.labelMatrixAConcentration, "labelMatrixAConcentration");
            this.labelMatrixAConcentration.Name = "labelMatrixAConcentration";
            // 
            // labelMinimumDetectionLimit
            // 
            resources.ApplyResources(this.labelMinimumDetectionLimit, "labelMinimumDetectionLimit");
            this.labelMinimumDetectionLimit.Name = "labelMinimumDetectionLimit";
            // 
            // labelPercentDeviation
            // 
            resources.ApplyResources(this.labelPercentDeviation, "labelPercentDeviation");
            this.labelPercentDeviation.Name = "labelPercentDeviation";
            // 
            // labelHigh
            // 
            resources.ApplyResources(this.labelHigh, "labelHigh");
            this.labelHigh.Name = "labelHigh";
            // 
            // labelLow
            // 
            resources.ApplyResources(this.labelLow, "labelLow");
            this.labelLow.Name = "labelLow";
            // 
            // m_textBoxMatrixSpikeAmount
            // 
            resources.ApplyResources(this.m_textBoxMatrixSpikeAmount, "m_textBoxMatrixSpikeAmount");
            this.m_textBoxMatrixSpikeAmount.Name = "m_textBoxMatrixSpikeAmount";
            // 
            // labelMatrixSpikeAmount
            // 
            resources.ApplyResources(this.labelMatrixSpikeAmount, "labelMatrixSpikeAmount");
            this.labelMatrixSpikeAmount.Name = "labelMatrixSpikeAmount";
            // 
            // m_textBoxSurrogateAmount
            // 
            resources.ApplyResources(this.m_textBoxSurrogateAmount, "m_textBoxSurrogateAmount");
            this.m_textBoxSurrogateAmount.Name = "m_textBoxSurrogateAmount";
            // 
            // labelSurrogateAmount
            // 
            resources.ApplyResources(this.labelSurrogateAmount, "labelSurrogateAmount");
            this.labelSurrogateAmount.Name = "labelSurrogateAmount";
            // 
            // groupBoxUserDefinedItems
            // 
            this.groupBoxUserDefinedItems.Controls.Add(this.m_textBoxN9);
            this.groupBoxUserDefinedItems.Controls.Add(this.m_textBoxN8);
            this.groupBoxUserDefinedItems.Controls.Add(this.m_textBoxN7);
            this.groupBoxUserDefinedItems.Controls.Add(this.m_textBoxN6);
            this.groupBoxUserDefinedItems.Controls.Add(this.m_textBoxN5);
            this.groupBoxUserDefinedItems.Controls.Add(this.m_textBoxN4);
            this.groupBoxUserDefinedItems.Controls.Add(this.labelN9);
            this.groupBoxUserDefinedItems.Controls.Add(this.labelN8);
            this.groupBoxUserDefinedItems.Controls.Add(this.labelN7);
            this.groupBoxUserDefinedItems.Controls.Add(this.labelN6);
            this.groupBoxUserDefinedItems.Controls.Add(this.labelN5);
            this.groupBoxUserDefinedItems.Controls.Add(this.labelN4);
            this.groupBoxUserDefinedItems.Controls.Add(this.m_textBoxA3);
            this.groupBoxUserDefinedItems.Controls.Add(this.m_textBoxA2);
            this.groupBoxUserDefinedItems.Controls.Add(this.m_textBoxA1);
            this.groupBoxUserDefinedItems.Controls.Add(this.labelA3);
            this.groupBoxUserDefinedItems.Controls.Add(this.labelA2);
            this.groupBoxUserDefinedItems.Controls.Add(this.labelA1);
            resources.ApplyResources(this.groupBoxUserDefinedItems, "groupBoxUserDefinedItems");
            this.groupBoxUserDefinedItems.Name = "groupBoxUserDefinedItems";
            this.groupBoxUserDefinedItems.TabStop = false;
            // 
            // m_textBoxN9
            // 
            resources.ApplyResources(this.m_textBoxN9, "m_textBoxN9");
            this.m_textBoxN9.Name = "m_textBoxN9";
            // 
            // m_textBoxN8
            // 
            resources.ApplyResources(this.m_textBoxN8, "m_textBoxN8");
            this.m_textBoxN8.Name = "m_textBoxN8";
            // 
            // m_textBoxN7
            // 
            resources.ApplyResources(this.m_textBoxN7, "m_textBoxN7");
            this.m_textBoxN7.Name = "m_textBoxN7";
            // 
            // m_textBoxN6
            // 
            resources.ApplyResources(this.m_textBoxN6, "m_textBoxN6");
            this.m_textBoxN6.Name = "m_textBoxN6";
            // 
            // m_textBoxN5
            // 
            resources.ApplyResources(this.m_textBoxN5, "m_textBoxN5");
            this.m_textBoxN5.Name = "m_textBoxN5";
            // 
            // m_textBoxN4
            // 
            resources.ApplyResources(this.m_textBoxN4, "m_textBoxN4");
            this.m_textBoxN4.Name = "m_textBoxN4";
            // 
            // labelN9
            // 
            resources.ApplyResources(this.labelN9, "labelN9");
            this.labelN9.Name = "labelN9";
            // 
            // labelN8
            // 
            resources.ApplyResources(this.labelN8, "labelN8");
            this.labelN8.Name = "labelN8";
            // 
            // labelN7
            // 
            resources.ApplyResources(this.labelN7, "labelN7");
            this.labelN7.Name = "labelN7";
            // 
            // labelN6
            // 
            resources.ApplyResources(this.labelN6, "labelN6");
            this.labelN6.Name = "labelN6";
            // 
            // labelN5
            // 
            resources.ApplyResources(this.labelN5, "labelN5");
            this.labelN5.Name = "labelN5";
            // 
            // labelN4
            // 
            resources.ApplyResources(this.labelN4, "labelN4");
            this.labelN4.Name = "labelN4";
            // 
            // m_textBoxA3
            // 
            resources.ApplyResources(this.m_textBoxA3, "m_textBoxA3");
            this.m_textBoxA3.Name = "m_textBoxA3";
            // 
            // m_textBoxA2
            // 
            resources.ApplyResources(this.m_textBoxA2, "m_textBoxA2");
            this.m_textBoxA2.Name = "m_textBoxA2";
            // 
            // m_textBoxA1
            // 
            resources.ApplyResources(this.m_textBoxA1, "m_textBoxA1");
            this.m_textBoxA1.Name = "m_textBoxA1";
            // 
            // labelA3
            // 
            resources.ApplyResources(this.labelA3, "labelA3");
            this.labelA3.Name = "labelA3";
            // 
            // labelA2
            // 
            resources.ApplyResources(this.labelA2, "labelA2");
            this.labelA2.Name = "labelA2";
            // 
            // labelA1
            // 
            resources.ApplyResources(this.labelA1, "labelA1");
            this.labelA1.Name = "labelA1";
            // 
            // FormEditCompounds2
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxUserDefinedItems);
            this.Controls.Add(this.groupBoxSpecialReportingParameters);
            this.Controls.Add(this.groupBoxSpecialCompoundAttributes);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonPage3);
            this.Controls.Add(this.buttonPage1);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrevious);
            this.MaximizeBox = false;
            this.Name = "FormEditCompounds2";
            this.Load += new System.EventHandler(this.OnInitDialog);
            this.groupBoxSpecialCompoundAttributes.ResumeLayout(false);
            this.groupBoxSpecialCompoundAttributes.PerformLayout();
            this.groupBoxSpecialReportingParameters.ResumeLayout(false);
            this.groupBoxSpecialReportingParameters.PerformLayout();
            this.groupBoxUserDefinedItems.ResumeLayout(false);
            this.groupBoxUserDefinedItems.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Designer-created controls. The numeric text boxes below must stay in step with the array
        /// in NumericBoxesParse and the pairs in SetCpndPage2 and GetCpndPage2.
        /// </summary>
        private Button buttonHelp;
        private Button buttonCancel;
        private Button buttonOK;
        private Button buttonPage3;
        private Button buttonPage1;
        private Button buttonNext;
        private Button buttonPrevious;
        private GroupBox groupBoxSpecialCompoundAttributes;
        private Label labelCASNumber;
        private TextBox m_textBoxCASNumber;
        private TextBox m_textBoxCompoundType;
        private Label labelCompoundType;
        private GroupBox groupBoxSpecialReportingParameters;
        private Label labelSurrogateAmount;
        private TextBox m_textBoxSurrogateAmount;
        private Label labelMatrixSpikeAmount;
        private TextBox m_textBoxMatrixSpikeAmount;
        private Label labelLow;
        private Label labelHigh;
        private Label labelPercentDeviation;
        private Label labelMinimumDetectionLimit;
        private Label labelMatrixAConcentration;
        private Label labelMatrixBConcentration;
        private TextBox m_textBoxMatrixBConcMDL;
        private TextBox m_textBoxMatrixBConcPctDev;
        private TextBox m_textBoxMatrixBConcHigh;
        private TextBox m_textBoxMatrixBConcLow;
        private TextBox m_textBoxMatrixAConcMDL;
        private TextBox m_textBoxMatrixAConcPctDev;
        private TextBox m_textBoxMatrixAConcHigh;
        private TextBox m_textBoxMatrixAConcLow;
        private Label labelSignalLevelMinimum;
        private TextBox m_textBoxSignalLevelMinimum;
        private Label labelMSDatabaseName;
        private TextBox m_textBoxMSDatabaseName;
        private TextBox m_textBoxEntryNumber;
        private TextBox m_textBoxSignalLevelMaximum;
        private Label labelSignalLevelMaximum;
        private Label labelEntryNumber;
        private GroupBox groupBoxUserDefinedItems;
        private Label labelA2;
        private Label labelA1;
        private TextBox m_textBoxA3;
        private TextBox m_textBoxA2;
        private TextBox m_textBoxA1;
        private Label labelA3;
        private TextBox m_textBoxN9;
        private TextBox m_textBoxN8;
        private TextBox m_textBoxN7;
        private TextBox m_textBoxN6;
        private TextBox m_textBoxN5;
        private TextBox m_textBoxN4;
        private Label labelN9;
        private Label labelN8;
        private Label labelN7;
        private Label labelN6;
        private Label labelN5;
        private Label labelN4;

    }
}
