/*
 * Shows and edits the third page of a quantitation compound entry: target and qualifier
 * integration parameter files, qualifier area-sum flags, twenty calibration levels of
 * concentration and response, and an m/z area correction with its factor. On Load, OnInitDialog
 * gets the entry handle through qdbms_EditCompound, unless an edit is already pending from another
 * page. SetCpndPage3 then copies the entry into the controls, and GetCpndPage3 copies the controls
 * back. The page 1, page 2, OK, Next, Previous and plot buttons each write the controls into the
 * entry first. The shared QUANT_EDITCPND_INFO carries the entry handle, the page to open, the
 * pending-edit flag and per-page change flags between this form and its caller, and Cancel uses
 * those flags to decide whether to ask for confirmation.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DORMEREX;
using System.Text;
using Agilent.MassSpectrometry.MSDChem; // For DataFileUtilities
using Agilent.MassSpectrometry.MSDChem.QDB; // namespace is just QDB in BasicQuant app

namespace CoreDA {
    /// <summary>
    /// Modal form that reports back through m_info. The page buttons and the OK path both return
    /// DialogResult.OK, so a caller tells them apart by cpndEditPending: it is true with pageToEdit
    /// 1 or 2 after a page switch and false after a finished edit.
    /// </summary>
    internal class FormEditCompounds3 : Form {

        /// <summary>
        /// Shared editing state owned by the caller. The form reads the database, entry number,
        /// operation and context from it, and writes back the entry handle, change flags,
        /// pageToEdit and cpndEditPending. buf1 is used as scratch text.
        /// </summary>
        internal DORMEREX.CoreDA.QUANT_EDITCPND_INFO m_info;
        string m_strHelpPathName;
        /// <summary>
        /// Topic id passed to Help.ShowHelp with HelpNavigator.TopicId.
        /// </summary>
        const int CPNDPAGE3_HELP = 3413;

        private System.ComponentModel.IContainer components = null;
        private Label labelLevelIDColumn1;
        private Label labelConcentrationColumn1;
        private Label labelResponseColumn1;
        private Label labelResponseColumn2;
        private Label labelConcentrationColumn2;
        private Label labelLevelIDColumn2;
        /// <summary>
        /// Level id boxes are read-only and are written only by PopulateCalibrationControls.
        /// </summary>
        private TextBox textBoxLevelId1;
        private TextBox textBoxLevelId2;
        private TextBox textBoxLevelId3;
        private TextBox textBoxLevelId4;
        private TextBox textBoxLevelId5;
        private TextBox textBoxLevelId6;
        private TextBox textBoxLevelId7;
        private TextBox textBoxLevelId8;
        private TextBox textBoxLevelId9;
        private TextBox textBoxLevelId10;
        private TextBox textBoxLevelId20;
        private TextBox textBoxLevelId19;
        private TextBox textBoxLevelId18;
        private TextBox textBoxLevelId17;
        private TextBox textBoxLevelId16;
        private TextBox textBoxLevelId15;
        private TextBox textBoxLevelId14;
        private TextBox textBoxLevelId13;
        private TextBox textBoxLevelId12;
        private TextBox textBoxLevelId11;
        /// <summary>
        /// Declared 1 to 10, then 20 down to 11; code addresses them only by name, so declaration
        /// order has no effect.
        /// </summary>
        private TextBox m_textBoxLevelConcentration1;
        private TextBox m_textBoxLevelConcentration2;
        private TextBox m_textBoxLevelConcentration3;
        private TextBox m_textBoxLevelConcentration4;
        private TextBox m_textBoxLevelConcentration5;
        private TextBox m_textBoxLevelConcentration6;
        private TextBox m_textBoxLevelConcentration7;
        private TextBox m_textBoxLevelConcentration8;
        private TextBox m_textBoxLevelConcentration9;
        private TextBox m_textBoxLevelConcentration10;
        private TextBox m_textBoxLevelConcentration20;
        private TextBox m_textBoxLevelConcentration19;
        private TextBox m_textBoxLevelConcentration18;
        private TextBox m_textBoxLevelConcentration17;
        private TextBox m_textBoxLevelConcentration16;
        private TextBox m_textBoxLevelConcentration15;
        private TextBox m_textBoxLevelConcentration14;
        private TextBox m_textBoxLevelConcentration13;
        private TextBox m_textBoxLevelConcentration12;
        private TextBox m_textBoxLevelConcentration11;
        private TextBox m_textBoxLevelResponse1;
        private TextBox m_textBoxLevelResponse2;
        private TextBox m_textBoxLevelResponse3;
        private TextBox m_textBoxLevelResponse4;
        private TextBox m_textBoxLevelResponse5;
        private TextBox m_textBoxLevelResponse6;
        private TextBox m_textBoxLevelResponse7;
        private TextBox m_textBoxLevelResponse8;
        private TextBox m_textBoxLevelResponse9;
        private TextBox m_textBoxLevelResponse10;
        private TextBox m_textBoxLevelResponse20;
        private TextBox m_textBoxLevelResponse19;
        private TextBox m_textBoxLevelResponse18;
        private TextBox m_textBoxLevelResponse17;
        private TextBox m_textBoxLevelResponse16;
        private TextBox m_textBoxLevelResponse15;
        private TextBox m_textBoxLevelResponse14;
        private TextBox m_textBoxLevelResponse13;
        private TextBox m_textBoxLevelResponse12;
        private TextBox m_textBoxLevelResponse11;
        private Label labelAreaCorrectionMass;
        private TextBox m_textBoxMZCorrect;
        private Label labelCorrectionFactor;
        private TextBox m_textBoxMZCorrectionFactor;
        private Label labelAreaSum;
        private Label labelIntegrationParameterFile;
        private Label labelTarget;
        private TextBox m_textBoxIntegParamTarget;
        private Label labelQ1;
        private Label labelQ2;
        private Label labelQ3;
        private TextBox m_textBoxIntegParamQ1;
        private TextBox m_textBoxIntegParamQ2;
        private TextBox m_textBoxIntegParamQ3;
        private CheckBox checkBoxAreaSumQ1;
        private CheckBox checkBoxAreaSumQ2;
        private CheckBox checkBoxAreaSumQ3;
        private Button buttonBrowseIntegParamFileTarget;
        private Button buttonBrowseIntegParamFileQ1;
        private Button buttonBrowseIntegParamFileQ2;
        private Button buttonBrowseIntegParamFileQ3;
        private Button buttonHelp;
        private Button buttonCancel;
        private Button buttonOK;
        private Button buttonPage2;
        private Button buttonPage1;
        private Button buttonPlotCalibrationCurve;
        private Button buttonNext;
        private Button buttonPrevious;

        /// <summary>
        /// Only stores its arguments. The controls are filled later, when Load fires OnInitDialog,
        /// so m_info must already hold the database and entry number.
        /// </summary>
        internal FormEditCompounds3(DORMEREX.CoreDA.QUANT_EDITCPND_INFO info, string strHelpPathName) {

            m_info = info;
            m_strHelpPathName = strHelpPathName;

            InitializeComponent();
        }

        private void OnInitDialog(Object sender, EventArgs e) {

            // Saved because filling the controls in SetCpndPage3 raises TextChanged, and those
            // handlers set page3Change to true.
            bool initState = m_info.page3Change;

            // if user switched page, don't edit the compound again, use what we were working with before
            if (!m_info.cpndEditPending) {
                ushort edit_cpnd_entryno;

                // Operation 1 passes ushort.MaxValue instead of an entry number; the same
                // operation also keeps Previous and Next disabled below.
                if (m_info.operation == 1) {
                    edit_cpnd_entryno = ushort.MaxValue; /// #define CB_NONE 0xFFFF
                } else {
                    edit_cpnd_entryno = m_info.entryNo;
                }

                // Fills m_info.hCpnd; every later read and write on this page goes through that
                // handle.
                DORMEREX.CoreDA.qdbms_EditCompound(m_info, edit_cpnd_entryno, out m_info.hCpnd);

            }


            SetCpndPage3();

            ushort n_qdb_cpnds = (ushort)m_info.quantDatabase.GetSizeInEntries();
            buttonPrevious.Enabled = (m_info.entryNo > 0 && (m_info.operation != 1));
            // The ushort count is promoted to int before subtracting, so an empty database gives
            // -1 and Next stays disabled rather than wrapping. With 5 entries, Next is enabled for
            // entryNo 0 to 3 and disabled at 4.
            buttonNext.Enabled = (m_info.entryNo < n_qdb_cpnds - 1 && (m_info.operation != 1));

            // Undoes the page3Change raised by SetCpndPage3's text writes, so the page starts
            // unchanged unless an earlier visit had already changed it.
            m_info.page3Change = initState;
            // seemed like when file was read that, because we had done page changes and had set them, that the read was dirtying the view
            // do this so UI makes sense until something else changes

            bool fEnableMSSpecific = !(m_info.usContext == 3);
            // With usContext 3, the m/z correction boxes, qualifier labels, qualifier parameter
            // boxes and area-sum checkboxes are disabled. The target parameter box, the browse
            // buttons and the calibration grid stay enabled.
            EnableP3MSSpecificControls(fEnableMSSpecific);
        }

        /// <summary>
        /// Toggles Enabled only; GetCpndPage3 still reads these controls back when they are
        /// disabled.
        /// </summary>
        private void EnableP3MSSpecificControls(bool fEnable) {

            m_textBoxMZCorrect.Enabled = fEnable;
            m_textBoxMZCorrectionFactor.Enabled = fEnable;

            labelQ1.Enabled = fEnable;
            labelQ2.Enabled = fEnable;
            labelQ3.Enabled = fEnable;

            m_textBoxIntegParamQ1.Enabled = fEnable;
            m_textBoxIntegParamQ2.Enabled = fEnable;
            m_textBoxIntegParamQ3.Enabled = fEnable;

            checkBoxAreaSumQ1.Enabled = fEnable;
            checkBoxAreaSumQ2.Enabled = fEnable;
            checkBoxAreaSumQ3.Enabled = fEnable;

            labelAreaCorrectionMass.Enabled = fEnable;
            labelCorrectionFactor.Enabled = fEnable;
        }

        /// <summary>
        /// Called from OnInitDialog, and again from ExitPage3 after Next or Previous has moved to
        /// another entry.
        /// </summary>
        private void SetCpndPage3() {

            DORMEREX.CoreDA.QUANT_EDITCPND_INFO info = m_info;
            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY hCpnd = info.hCpnd;
            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_ENVIRONMENT env = info.quantDatabase.env;
            ushort u16EntryNo = info.entryNo;

            string strCompoundName = hCpnd.CompoundName;
            string strTitle = CoreDA.Properties.Resources.IDS_QUANT_EDITCPND_TITLE2;
            // Entry numbers are zero-based internally and shown one-based, so entryNo 4 appears as
            // 5. The constant 3 fills the third placeholder.
            info.buf1 = string.Format(strTitle, (u16EntryNo + 1), strCompoundName, 3);

            this.Text = info.buf1;

            string strIPFTarget = hCpnd.TargetIntegPFName;
            m_textBoxIntegParamTarget.Text = strIPFTarget;

            // Qualifier indices 0 to 2 map to the Q1 to Q3 controls.
            PopulateQualifierControls(hCpnd, 0, (CheckBox)checkBoxAreaSumQ1, (TextBox)m_textBoxIntegParamQ1);
            PopulateQualifierControls(hCpnd, 1, (CheckBox)checkBoxAreaSumQ2, (TextBox)m_textBoxIntegParamQ2);
            PopulateQualifierControls(hCpnd, 2, (CheckBox)checkBoxAreaSumQ3, (TextBox)m_textBoxIntegParamQ3);

            // Index i of env.level_id and of the entry feeds the controls numbered i+1.
            // RetrieveCalibrationInfo in GetCpndPage3 uses the same mapping in reverse.
            PopulateCalibrationControls(env.level_id[0], hCpnd, 0, textBoxLevelId1, (TextBox)m_textBoxLevelConcentration1, (TextBox)m_textBoxLevelResponse1);
            PopulateCalibrationControls(env.level_id[1], hCpnd, 1, textBoxLevelId2, (TextBox)m_textBoxLevelConcentration2, (TextBox)m_textBoxLevelResponse2);
            PopulateCalibrationControls(env.level_id[2], hCpnd, 2, textBoxLevelId3, (TextBox)m_textBoxLevelConcentration3, (TextBox)m_textBoxLevelResponse3);
            PopulateCalibrationControls(env.level_id[3], hCpnd, 3, textBoxLevelId4, (TextBox)m_textBoxLevelConcentration4, (TextBox)m_textBoxLevelResponse4);
            PopulateCalibrationControls(env.level_id[4], hCpnd, 4, textBoxLevelId5, (TextBox)m_textBoxLevelConcentration5, (TextBox)m_textBoxLevelResponse5);
            PopulateCalibrationControls(env.level_id[5], hCpnd, 5, textBoxLevelId6, (TextBox)m_textBoxLevelConcentration6, (TextBox)m_textBoxLevelResponse6);
            PopulateCalibrationControls(env.level_id[6], hCpnd, 6, textBoxLevelId7, (TextBox)m_textBoxLevelConcentration7, (TextBox)m_textBoxLevelResponse7);
            PopulateCalibrationControls(env.level_id[7], hCpnd, 7, textBoxLevelId8, (TextBox)m_textBoxLevelConcentration8, (TextBox)m_textBoxLevelResponse8);
            PopulateCalibrationControls(env.level_id[8], hCpnd, 8, textBoxLevelId9, (TextBox)m_textBoxLevelConcentration9, (TextBox)m_textBoxLevelResponse9);
            PopulateCalibrationControls(env.level_id[9], hCpnd, 9, textBoxLevelId10, (TextBox)m_textBoxLevelConcentration10, (TextBox)m_textBoxLevelResponse10);
            PopulateCalibrationControls(env.level_id[10], hCpnd, 10, textBoxLevelId11, (TextBox)m_textBoxLevelConcentration11, (TextBox)m_textBoxLevelResponse11);
            PopulateCalibrationControls(env.level_id[11], hCpnd, 11, textBoxLevelId12, (TextBox)m_textBoxLevelConcentration12, (TextBox)m_textBoxLevelResponse12);
            PopulateCalibrationControls(env.level_id[12], hCpnd, 12, textBoxLevelId13, (TextBox)m_textBoxLevelConcentration13, (TextBox)m_textBoxLevelResponse13);
            PopulateCalibrationControls(env.level_id[13], hCpnd, 13, textBoxLevelId14, (TextBox)m_textBoxLevelConcentration14, (TextBox)m_textBoxLevelResponse14);
            PopulateCalibrationControls(env.level_id[14], hCpnd, 14, textBoxLevelId15, (TextBox)m_textBoxLevelConcentration15, (TextBox)m_textBoxLevelResponse15);
            PopulateCalibrationControls(env.level_id[15], hCpnd, 15, textBoxLevelId16, (TextBox)m_textBoxLevelConcentration16, (TextBox)m_textBoxLevelResponse16);
            PopulateCalibrationControls(env.level_id[16], hCpnd, 16, textBoxLevelId17, (TextBox)m_textBoxLevelConcentration17, (TextBox)m_textBoxLevelResponse17);
            PopulateCalibrationControls(env.level_id[17], hCpnd, 17, textBoxLevelId18, (TextBox)m_textBoxLevelConcentration18, (TextBox)m_textBoxLevelResponse18);
            PopulateCalibrationControls(env.level_id[18], hCpnd, 18, textBoxLevelId19, (TextBox)m_textBoxLevelConcentration19, (TextBox)m_textBoxLevelResponse19);
            PopulateCalibrationControls(env.level_id[19], hCpnd, 19, textBoxLevelId20, (TextBox)m_textBoxLevelConcentration20, (TextBox)m_textBoxLevelResponse20);

            // Just QqHacks:

            // convert 20ths to amu and fill the control
            DORMEREX.CoreDA.qutil_20amuToAmu((short)hCpnd.AreaCorrectionMz20ths, out info.buf1);
            m_textBoxMZCorrect.Text = info.buf1;

            // fill the correction factor
            double vdCorrFactor = hCpnd.AreaCorrectionFactor;
            // Width 6, right aligned, using the current culture's default decimal count; where
            // that count is two, 1.5 becomes "  1.50".
            string strCorrFactor = string.Format("{0,6:F}", vdCorrFactor);
            m_textBoxMZCorrectionFactor.Text = strCorrFactor;
        }

        /// <summary>
        /// Fills one calibration row. If the level id is null or empty, the concentration and
        /// response boxes are disabled, their text is left as it was, and the level id box is not
        /// written.
        /// </summary>
        private void PopulateCalibrationControls(String strLevelId, QUANT_CPNDENTRY hCpnd, ushort u16LevelIndex, TextBox textBoxLevelId, TextBox textBoxLevelConcentration, TextBox textBoxLevelResponse) {

            string strRespFormatString = "{0,7:F3}";

            if (!string.IsNullOrEmpty(strLevelId)) {

                string strConc = string.Empty;
                string strResponse = string.Empty;
                string strLevel = strLevelId;
                textBoxLevelId.Text = strLevel;

                // Both values are read even when they hold null markers; the IsNull checks below
                // decide whether they are shown.
                double amount = hCpnd.GetLevelConcentration(u16LevelIndex);
                double response = hCpnd.GetLevelResponse(u16LevelIndex);

                // See QUANT_CALIB_LEVEL_INFO.GetConcentrationHack()
                if (!Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CALIB_LEVEL_INFO.IsNullConcentration(amount)) {
                    // Only a non-null concentration is shown. A null one leaves the box empty, and
                    // RetrieveCalibrationInfo later reads an empty box as a cleared level.
                    strConc = string.Format("{0,6:F}", amount);
                }

                // See QUANT_CPNDENTRY.GetLevelResponse()
                if (!Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CALIB_LEVEL_INFO.IsNullResponse(response)) {
                    // Width 7 with three decimals, so 1.5 becomes "  1.500". A null response
                    // leaves the box empty.
                    strResponse = string.Format(strRespFormatString, response);
                }

                textBoxLevelConcentration.Text = strConc;
                textBoxLevelResponse.Text = strResponse;

            } else {

                textBoxLevelConcentration.Enabled = false;
                textBoxLevelResponse.Enabled = false;

            }
        }

        /// <summary>
        /// The parameter file name is shown for all three qualifiers. The area-sum box is checked
        /// only when the qualifier exists and its area-summed flag is set.
        /// </summary>
        private void PopulateQualifierControls(QUANT_CPNDENTRY hCpnd, ushort u16QualifierZeroBased, CheckBox checkBoxQualifier, TextBox textBoxQualifier) {

            bool bVoid = !(hCpnd.QualifierExists(u16QualifierZeroBased));
            string strQualifierIPName = hCpnd.GetQualifierIntegPFName(u16QualifierZeroBased);

            textBoxQualifier.Text = strQualifierIPName;
            checkBoxQualifier.Checked = (hCpnd.GetQualifierAreaSummed(u16QualifierZeroBased) && !bVoid);
        }


        /// <summary>
        /// Saves this page into the entry, then closes with OK and pageToEdit 1. Setting
        /// cpndEditPending makes OnInitDialog skip qdbms_EditCompound, so the in-progress handle is
        /// reused when this page opens again.
        /// </summary>
        private void buttonPage1_Click(object sender, EventArgs e) {

            GetCpndPage3();

            m_info.pageToEdit = 1;
            m_info.cpndEditPending = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Reverse of SetCpndPage3: writes every control back into m_info.hCpnd, including disabled
        /// ones. It only fills the entry; validation happens in ExitPage3 through
        /// edcpd_HandleUpdateFromPanel.
        /// </summary>
        private void GetCpndPage3() {

            DORMEREX.CoreDA.QUANT_EDITCPND_INFO info = m_info;

            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY hCpnd = info.hCpnd;

            // GetText
            info.buf1 = m_textBoxIntegParamTarget.Text.Trim();
            hCpnd.TargetIntegPFName = info.buf1;

            // Save qualifier info
            RetrieveQualifierInfo(hCpnd, 0, checkBoxAreaSumQ1, m_textBoxIntegParamQ1);
            RetrieveQualifierInfo(hCpnd, 1, checkBoxAreaSumQ2, m_textBoxIntegParamQ2);
            RetrieveQualifierInfo(hCpnd, 2, checkBoxAreaSumQ3, m_textBoxIntegParamQ3);

            // Save calibration level concentration and/or response
            RetrieveCalibrationInfo(hCpnd, 0, m_textBoxLevelConcentration1, m_textBoxLevelResponse1);
            RetrieveCalibrationInfo(hCpnd, 1, m_textBoxLevelConcentration2, m_textBoxLevelResponse2);
            RetrieveCalibrationInfo(hCpnd, 2, m_textBoxLevelConcentration3, m_textBoxLevelResponse3);
            RetrieveCalibrationInfo(hCpnd, 3, m_textBoxLevelConcentration4, m_textBoxLevelResponse4);
            RetrieveCalibrationInfo(hCpnd, 4, m_textBoxLevelConcentration5, m_textBoxLevelResponse5);
            RetrieveCalibrationInfo(hCpnd, 5, m_textBoxLevelConcentration6, m_textBoxLevelResponse6);
            RetrieveCalibrationInfo(hCpnd, 6, m_textBoxLevelConcentration7, m_textBoxLevelResponse7);
            RetrieveCalibrationInfo(hCpnd, 7, m_textBoxLevelConcentration8, m_textBoxLevelResponse8);
            RetrieveCalibrationInfo(hCpnd, 8, m_textBoxLevelConcentration9, m_textBoxLevelResponse9);
            RetrieveCalibrationInfo(hCpnd, 9, m_textBoxLevelConcentration10, m_textBoxLevelResponse10);
            RetrieveCalibrationInfo(hCpnd, 10, m_textBoxLevelConcentration11, m_textBoxLevelResponse11);
            RetrieveCalibrationInfo(hCpnd, 11, m_textBoxLevelConcentration12, m_textBoxLevelResponse12);
            RetrieveCalibrationInfo(hCpnd, 12, m_textBoxLevelConcentration13, m_textBoxLevelResponse13);
            RetrieveCalibrationInfo(hCpnd, 13, m_textBoxLevelConcentration14, m_textBoxLevelResponse14);
            RetrieveCalibrationInfo(hCpnd, 14, m_textBoxLevelConcentration15, m_textBoxLevelResponse15);
            RetrieveCalibrationInfo(hCpnd, 15, m_textBoxLevelConcentration16, m_textBoxLevelResponse16);
            RetrieveCalibrationInfo(hCpnd, 16, m_textBoxLevelConcentration17, m_textBoxLevelResponse17);
            RetrieveCalibrationInfo(hCpnd, 17, m_textBoxLevelConcentration18, m_textBoxLevelResponse18);
            RetrieveCalibrationInfo(hCpnd, 18, m_textBoxLevelConcentration19, m_textBoxLevelResponse19);
            RetrieveCalibrationInfo(hCpnd, 19, m_textBoxLevelConcentration20, m_textBoxLevelResponse20);

            // Qq hacks

            info.buf1 = m_textBoxMZCorrect.Text;

            ushort ushortval;
            // Result in 20ths, msd 20th in amu
            DORMEREX.CoreDA.qutil_AmuTo20amu(out ushortval, info.buf1);
            hCpnd.AreaCorrectionMz20ths = ushortval;

            double doubleval;
            GetDlgDouble((TextBox)this.m_textBoxMZCorrectionFactor, out doubleval);
            // An unparseable factor is stored as 0; see GetDlgDouble.
            hCpnd.AreaCorrectionFactor = doubleval;
        }

        /// <summary>
        /// Parses with the current culture. On failure the output is forced to 0, so "" or "abc"
        /// give 0.0.
        /// </summary>
        private void GetDlgDouble(TextBox textBox, out double pdVal) {

            bool bRet = Double.TryParse(textBox.Text, out pdVal);
            if (!bRet) {
                pdVal = 0;
            }
        }


        /// <summary>
        /// Writes one calibration level, and the concentration decides the outcome. If it does not
        /// parse (empty, blank or text), the whole level is cleared and any typed response is
        /// discarded. Otherwise the concentration is stored, along with the response or
        /// QUANT_NULL_RESPONSE when the response does not parse.
        /// </summary>
        private static void RetrieveCalibrationInfo(Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY hCpnd, ushort u16LevelIndex, TextBox textBoxLevelConcentration, TextBox textBoxLevelResponse) {

            bool bConcEmpty = false;
            bool bResponseEmpty = false;

            double amount;
            bool bRet = Double.TryParse(textBoxLevelConcentration.Text, out amount);
            if (!bRet) {
                bConcEmpty = true;
            }

            double response;
            // Positive responses below 0.001 are raised to it, so 0.0004 is stored as 0.001. Zero
            // and negative values pass unchanged.
            bRet = Double.TryParse(textBoxLevelResponse.Text, out response);
            if (!bRet) {
                bResponseEmpty = true;
            } else if ((response > 0) && (response < 0.001)) {
                // don't hard-lock this, but if user enters something really small here and we
                // write it and re-read, it will go to squat because of the wacko format string
                // and exponent handling.
                response = 0.001;
            }

            if (bConcEmpty) {
                hCpnd.ClearLevelInfo(u16LevelIndex);
            } else {
                hCpnd.SetLevelConcentration(u16LevelIndex, amount);
                hCpnd.SetLevelResponse(u16LevelIndex, bResponseEmpty ? Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY.QUANT_NULL_RESPONSE : response);
            }

        }

        /// <summary>
        /// Stores the trimmed file name, and the checkbox state as 1 or 0, whether or not the
        /// qualifier exists.
        /// </summary>
        private static void RetrieveQualifierInfo(QUANT_CPNDENTRY quantCompoundEntry, ushort u16QualifierIndex, CheckBox checkBoxAreaSum, TextBox textBoxIntegParam) {

            string strIntegParam = textBoxIntegParam.Text;
            strIntegParam = strIntegParam.Trim();
            quantCompoundEntry.SetQualifierIntegPFName(u16QualifierIndex, strIntegParam);
            bool bChecked = checkBoxAreaSum.Checked;
            quantCompoundEntry.SetQualifierAreaSummed(u16QualifierIndex, (ushort)(bChecked ? 1 : 0));
        }

        /// <summary>
        /// Same as buttonPage1_Click, but requests page 2.
        /// </summary>
        private void buttonPage2_Click(object sender, EventArgs e) {

            GetCpndPage3();

            m_info.pageToEdit = 2;
            m_info.cpndEditPending = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonBrowseIntegParamFileTarget_Click(object sender, EventArgs e) {

            BrowseForIntegParamFile((Button)this.buttonBrowseIntegParamFileTarget);
        }

        private void buttonBrowseIntegParamFileQ1_Click(object sender, EventArgs e) {

            BrowseForIntegParamFile(buttonBrowseIntegParamFileQ1);
        }

        private void buttonBrowseIntegParamFileQ2_Click(object sender, EventArgs e) {

            BrowseForIntegParamFile(buttonBrowseIntegParamFileQ2);
        }

        private void buttonBrowseIntegParamFileQ3_Click(object sender, EventArgs e) {

            BrowseForIntegParamFile(buttonBrowseIntegParamFileQ3);
        }

        /// <summary>
        /// Lets the user pick an integration parameter file and writes it into the text box paired
        /// with buttonBrowse. Any button other than Target, Q1 or Q2 maps to Q3.
        /// </summary>
        private void BrowseForIntegParamFile(Button buttonBrowse) {

            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_ENVIRONMENT env = this.m_info.quantDatabase.env;

            FileDialog fileDialog = new OpenFileDialog();

            string strMethodDir;
            m_info.cp.GetString("_METHPATH$", out strMethodDir);

            string strMethodName;
            m_info.cp.GetString("_METHFILE$", out strMethodName);
            // Starts in the method path joined with the method file name from m_info.cp. That same
            // path is the only directory a selection is accepted from.
            fileDialog.InitialDirectory = System.IO.Path.Combine(strMethodDir, strMethodName);
            string strDataDir = fileDialog.InitialDirectory;


            fileDialog.Title = CoreDA.Properties.Resources.IDS_SELECT_PARAMETER_FILE;

            // UseRTEINT selects .p parameter files; otherwise .e event files are offered.
            if (env.UseRTEINT) {
                fileDialog.Filter = string.Format("{0} (*.p)|*.p", CoreDA.Properties.Resources.IDS_PARAMETERS_FILTER_DESC);
            } else {
                fileDialog.Filter = string.Format("{0} (*.e)|*.e", CoreDA.Properties.Resources.IDS_EVENTS_FILTER_DESC);
            }

            fileDialog.FileName = string.Empty;
            fileDialog.AddExtension = true;
            fileDialog.CheckFileExists = true;
            fileDialog.ShowHelp = false;

            DialogResult dlgResult = fileDialog.ShowDialog();

            // Any result other than Cancel is treated as a selection.
            if (DialogResult.Cancel != dlgResult) {

                string strSelectedDir = System.IO.Path.GetDirectoryName(fileDialog.FileName);
                // Compares case-insensitively with trailing backslashes trimmed on both sides, so
                // a directory with or without a final backslash still matches. A file from any
                // other directory, including a subdirectory, shows an error and leaves the text
                // box unchanged. A null directory name compares as empty.
                if (String.Compare(strDataDir.TrimEnd('\\'), strSelectedDir == null ? string.Empty : strSelectedDir.TrimEnd('\\'), true) != 0) {
                    MessageBox.Show(CoreDA.Properties.Resources.IDS_ERR_PARAMFILE_SELECTION, this.Text, MessageBoxButtons.OK);
                    return;
                }

                TextBox textBox;

                if (buttonBrowse == this.buttonBrowseIntegParamFileTarget) {
                    textBox = this.m_textBoxIntegParamTarget;
                } else if (buttonBrowse == this.buttonBrowseIntegParamFileQ1) {
                    textBox = this.m_textBoxIntegParamQ1;
                } else if (buttonBrowse == this.buttonBrowseIntegParamFileQ2) {
                    textBox = this.m_textBoxIntegParamQ2;
                } else {
                    textBox = this.m_textBoxIntegParamQ3;
                }

                // The full path is stored, not just the file name.
                textBox.Text = fileDialog.FileName;
            }

        }

        private void buttonOK_Click(object sender, EventArgs e) {
            ExitPage3(buttonOK);
        }

        /// <summary>
        /// Shared by OK, Next and Previous. The order matters: range-check the concentrations, copy
        /// the controls into the entry, then let edcpd_HandleUpdateFromPanel check and apply it. If
        /// that reports errors, the form stays open and every flag keeps its value.
        /// </summary>
        private void ExitPage3(Button exitButton) {

            CheckAllCalibAmts();

            GetCpndPage3();

            bool bErrorsFound;
            DORMEREX.CoreDA.edcpd_HandleUpdateFromPanel(this, m_info, out bErrorsFound);
            if (bErrorsFound) {
                return;
            }

            // OK closes the form. Next or Previous moves to another entry through
            // edcpd_HandleNextOrPrev and refills the controls.
            if (buttonOK == exitButton) {
                DialogResult = DialogResult.OK;
                Close();
            } else {
                DORMEREX.CoreDA.edcpd_HandleNextOrPrev(buttonPrevious, buttonNext, buttonOK, exitButton, m_info);
                SetCpndPage3();
            }

            // Runs after SetCpndPage3, so the page3Change raised by refilling the controls is
            // cleared as well. After OK these statements still run once Close has been requested.
            m_info.cpndEditPending = false;
            m_info.page1Change = false;
            m_info.page2Change = false;
            m_info.page3Change = false;

        }

        /// <summary>
        /// Runs qutil_CheckConcRange on all twenty concentration boxes, levels 11 to 20 included.
        /// It then restores page3Change, so any text the check writes back does not count as a user
        /// change.
        /// </summary>
        private void CheckAllCalibAmts() {
            DORMEREX.CoreDA.QUANT_EDITCPND_INFO info = this.m_info;

            bool initState = info.page3Change;

            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration1);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration2);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration3);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration4);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration5);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration6);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration7);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration8);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration9);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration10);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration11);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration12);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration13);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration14);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration15);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration16);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration17);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration18);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration19);
            DORMEREX.CoreDA.qutil_CheckConcRange(m_textBoxLevelConcentration20);

            info.page3Change = initState;

        }


        private void buttonNext_Click(object sender, EventArgs e) {
            ExitPage3(buttonNext);
        }

        private void buttonPrevious_Click(object sender, EventArgs e) {
            ExitPage3(buttonPrevious);
        }

        /// <summary>
        /// TextChanged handler for concentration boxes: marks the field as edited, so the range
        /// check on Leave runs only after an edit.
        /// </summary>
        private void OnChangeConcentrationField(Object sender, EventArgs e) {

            m_info.amtFieldChange = true;
            m_info.page3Change = true;
        }

        /// <summary>
        /// Leave handler. It clears the flag before checking, so tabbing through an untouched box
        /// does nothing.
        /// </summary>
        private void CheckConcentrationTextField(Object sender, EventArgs e) {
            if (m_info.amtFieldChange) {
                m_info.amtFieldChange = false;
                DORMEREX.CoreDA.qutil_CheckConcRange(sender as Control);
            }
        }

        /// <summary>
        /// TextChanged handler for response boxes; it arms OnResponseFieldKillfocus for the next
        /// Leave.
        /// </summary>
        private void OnResponseFieldChange(Object sender, EventArgs e) {
            m_info.rspFieldChange = true;
            m_info.page3Change = true;
        }

        /// <summary>
        /// Normalizes response text on Leave after an edit. Unparseable text is cleared, nonzero
        /// values below 0.001 (negatives included) become 0.001, and any value that three-decimal
        /// formatting would alter is rewritten. For example, 1.23456 becomes 1.235 and -2 becomes
        /// 0.001, while 2.5 parses equal to 2.500 and is left as typed. Empty text is left alone.
        /// </summary>
        private void OnResponseFieldKillfocus(Object sender, EventArgs e) {

            Control ctl = sender as Control;

            if (m_info.rspFieldChange) {

                bool bChanged = false;
                double vdTemp;
                double vdCmp;

                m_info.rspFieldChange = false;

                string pchResponse = ctl.Text;
                if (!string.IsNullOrEmpty(pchResponse)) {

                    bool bResult = Double.TryParse(pchResponse, out vdTemp);
                    if (!bResult) {

                        // Note that sscanf_s return is not preserved
                        pchResponse = string.Empty;
                        // An empty pchResponse skips the formatting below, so the box ends up
                        // blank.
                        bChanged = true;

                    } else if ((vdTemp < 0.001) && (vdTemp != 0)) {
                        vdTemp = 0.001;
                        bChanged = true;
                    }

                    if (pchResponse.Length > 0) {
                        pchResponse = String.Format("{0:F3}", vdTemp);
                        Double.TryParse(pchResponse, out vdCmp);
                        if (vdTemp != vdCmp) {
                            bChanged = true;
                        }
                    }

                    if (bChanged) {
                        // Writing Text raises TextChanged and sets rspFieldChange again. The next
                        // Leave then finds an already normalized value and changes nothing.
                        ctl.Text = pchResponse;
                    }
                }
            }
        }

        /// <summary>
        /// Only checkBoxAreaSumQ1 is wired here. Q2 and Q3 changes still reach the entry through
        /// GetCpndPage3, but they do not set page3Change.
        /// </summary>
        private void OnAreaSumCheckBox(Object sender, EventArgs e) {
            m_info.page3Change = true;
        }

        /// <summary>
        /// Leave handler of the correction factor box; it passes bounds 0 and 3000 to
        /// DataFileUtilities.CheckDlgItemRange.
        /// </summary>
        private void OnKillfocusEdcpdMzCorrect(Object sender, EventArgs e) {

            DataFileUtilities.CheckDlgItemRange(sender as Control, 0, 3000, 2);
        }

        /// <summary>
        /// If any of the three pages has changes, the user must confirm. Declining sets
        /// DialogResult to None, which keeps the form open even though buttonCancel carries
        /// DialogResult.Cancel. Confirming clears cpndEditPending, so the next open calls
        /// qdbms_EditCompound again.
        /// </summary>
        private void OnCancel(Object sender, EventArgs e) {

            if (m_info.page1Change || m_info.page2Change || m_info.page3Change) {

                DORMEREX.CoreDA.QUANT_EDITCPND_INFO info = m_info;
                string strMsg = CoreDA.Properties.Resources.IDS_QUANT_CPNDENTRY_NOCHANGE;
                info.buf1 = this.Text;
                DialogResult resultToUse = MessageBox.Show(strMsg, info.buf1, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (DialogResult.OK != resultToUse) {
                    DialogResult = DialogResult.None;
                    return;
                }

            }

            m_info.cpndEditPending = false;
            DialogResult = DialogResult.Cancel;
            Close();

        }

        /// <summary>
        /// Wired to the m/z correction box's Leave event rather than TextChanged, so leaving that
        /// box marks the page changed even without an edit.
        /// </summary>
        private void OnMiscellaneousTextFieldChange(Object sender, EventArgs e) {

            m_info.page3Change = true;
        }

        private void buttonHelp_Click(object sender, EventArgs e) {

            Help.ShowHelp(this, m_strHelpPathName, HelpNavigator.TopicId, CPNDPAGE3_HELP);
        }

        /// <summary>
        /// Saves the controls into the entry and loads calibration data before checking IsIstd, so
        /// both steps run even when no plot is shown. The plot dialog receives the caller's cp,
        /// quant state, database, colors and pens, and the using block disposes it.
        /// </summary>
        private void buttonPlotCalibrationCurve_Click(object sender, EventArgs e) {

            using (FormPlotCalibrationCurve plotCalibCurveDialog = new FormPlotCalibrationCurve()) {

                GetCpndPage3();

                SetPage3CurveInfo();

                if (m_info.hCpnd.IsIstd) {
                    MessageBox.Show(CoreDA.Properties.Resources.IDS_QUANT_NO_PLOT_ISTD, this.Text, MessageBoxButtons.OK);
                    return;
                }

                // Copy the needed members into the plot dialog's info object

                plotCalibCurveDialog.m_info.cp = m_info.cp;
                plotCalibCurveDialog.m_info.m_pQuantState = m_info.pQuantState;
                plotCalibCurveDialog.m_info.m_pQdb = m_info.quantDatabase;                
                plotCalibCurveDialog.m_info.colors = m_info.colors;
                plotCalibCurveDialog.m_info.pens = m_info.pens;

                plotCalibCurveDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Looks up the internal standard related to the current entry and passes both entries,
        /// with m_info.cp and the quant state, to calib_SetCalibData.
        /// </summary>
        private void SetPage3CurveInfo() {

            bool bDeviateOk;
            QUANT_CPNDENTRY hAnalyteCpnd = m_info.hCpnd;
            QUANT_CPNDENTRY hIstdCpnd = null;
            m_info.quantDatabase.GetRelatedIstd(hAnalyteCpnd, out hIstdCpnd);
            DORMEREX.CoreDA.calib_SetCalibData(m_info.cp, m_info.pQuantState, hAnalyteCpnd, hIstdCpnd, out bDeviateOk, null);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and property values come from the form's resources. TextChanged and Leave
        /// handlers are attached only to the level 1 to 10 concentration and response boxes, and
        /// OnInitDialog is attached to Load. buttonCancel is also the CancelButton, so Escape goes
        /// through OnCancel.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditCompounds3));
            this.labelLevelIDColumn1 = new Label();
            this.labelConcentrationColumn1 = new Label();
            this.labelResponseColumn1 = new Label();
            this.labelResponseColumn2 = new Label();
            this.labelConcentrationColumn2 = new Label();
            this.labelLevelIDColumn2 = new Label();
            this.textBoxLevelId1 = new TextBox();
            this.textBoxLevelId2 = new TextBox();
            this.textBoxLevelId3 = new TextBox();
            this.textBoxLevelId4 = new TextBox();
            this.textBoxLevelId5 = new TextBox();
            this.textBoxLevelId6 = new TextBox();
            this.textBoxLevelId7 = new TextBox();
            this.textBoxLevelId8 = new TextBox();
            this.textBoxLevelId9 = new TextBox();
            this.textBoxLevelId10 = new TextBox();
            this.textBoxLevelId20 = new TextBox();
            this.textBoxLevelId19 = new TextBox();
            this.textBoxLevelId18 = new TextBox();
            this.textBoxLevelId17 = new TextBox();
            this.textBoxLevelId16 = new TextBox();
            this.textBoxLevelId15 = new TextBox();
            this.textBoxLevelId14 = new TextBox();
            this.textBoxLevelId13 = new TextBox();
            this.textBoxLevelId12 = new TextBox();
            this.textBoxLevelId11 = new TextBox();
            this.m_textBoxLevelConcentration1 = new TextBox();
            this.m_textBoxLevelConcentration2 = new TextBox();
            this.m_textBoxLevelConcentration3 = new TextBox();
            this.m_textBoxLevelConcentration4 = new TextBox();
            this.m_textBoxLevelConcentration5 = new TextBox();
            this.m_textBoxLevelConcentration6 = new TextBox();
            this.m_textBoxLevelConcentration7 = new TextBox();
            this.m_textBoxLevelConcentration8 = new TextBox();
            this.m_textBoxLevelConcentration9 = new TextBox();
            this.m_textBoxLevelConcentration10 = new TextBox();
            this.m_textBoxLevelConcentration20 = new TextBox();
            this.m_textBoxLevelConcentration19 = new TextBox();
            this.m_textBoxLevelConcentration18 = new TextBox();
            this.m_textBoxLevelConcentration17 = new TextBox();
            this.m_textBoxLevelConcentration16 = new TextBox();
            this.m_textBoxLevelConcentration15 = new TextBox();
            this.m_textBoxLevelConcentration14 = new TextBox();
            this.m_textBoxLevelConcentration13 = new TextBox();
            this.m_textBoxLevelConcentration12 = new TextBox();
            this.m_textBoxLevelConcentration11 = new TextBox();
            this.m_textBoxLevelResponse1 = new TextBox();
            this.m_textBoxLevelResponse2 = new TextBox();
            this.m_textBoxLevelResponse3 = new TextBox();
            this.m_textBoxLevelResponse4 = new TextBox();
            this.m_textBoxLevelResponse5 = new TextBox();
            this.m_textBoxLevelResponse6 = new TextBox();
            this.m_textBoxLevelResponse7 = new TextBox();
            this.m_textBoxLevelResponse8 = new TextBox();
            this.m_textBoxLevelResponse9 = new TextBox();
            this.m_textBoxLevelResponse10 = new TextBox();
            this.m_textBoxLevelResponse20 = new TextBox();
            this.m_textBoxLevelResponse19 = new TextBox();
            this.m_textBoxLevelResponse18 = new TextBox();
            this.m_textBoxLevelResponse17 = new TextBox();
            this.m_textBoxLevelResponse16 = new TextBox();
            this.m_textBoxLevelResponse15 = new TextBox();
            this.m_textBoxLevelResponse14 = new TextBox();
            this.m_textBoxLevelResponse13 = new TextBox();
            this.m_textBoxLevelResponse12 = new TextBox();
            this.m_textBoxLevelResponse11 = new TextBox();
            this.labelAreaCorrectionMass = new Label();
            this.m_textBoxMZCorrect = new TextBox();
            this.labelCorrectionFactor = new Label();
            this.m_textBoxMZCorrectionFactor = new TextBox();
            this.labelAreaSum = new Label();
            this.labelIntegrationParameterFile = new Label();
            this.labelTarget = new Label();
            this.m_textBoxIntegParamTarget = new TextBox();
            this.labelQ1 = new Label();
            this.labelQ2 = new Label();
            this.labelQ3 = new Label();
            this.m_textBoxIntegParamQ1 = new TextBox();
            this.m_textBoxIntegParamQ2 = new TextBox();
            this.m_textBoxIntegParamQ3 = new TextBox();
            this.checkBoxAreaSumQ1 = new CheckBox();
            this.checkBoxAreaSumQ2 = new CheckBox();
            this.checkBoxAreaSumQ3 = new CheckBox();
            this.buttonBrowseIntegParamFileTarget = new Button();
            this.buttonBrowseIntegParamFileQ1 = new Button();
            this.buttonBrowseIntegParamFileQ2 = new Button();
            this.buttonBrowseIntegParamFileQ3 = new Button();
            this.buttonHelp = new Button();
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.buttonPage2 = new Button();
            this.buttonPage1 = new Button();
            this.buttonPlotCalibrationCurve = new Button();
            this.buttonNext = new Button();
            this.buttonPrevious = new Button();
            this.SuspendLayout();
            // 
            // labelLevelIDColumn1
            // 
            resources.ApplyResources(this.labelLevelIDColumn1, "labelLevelIDColumn1");
            this.labelLevelIDColumn1.Name = "labelLevelIDColumn1";
            // 
            // labelConcentrationColumn1
            // 
            resources.ApplyResources(this.labelConcentrationColumn1, "labelConcentrationColumn1");
            this.labelConcentrationColumn1.Name = "labelConcentrationColumn1";
            // 
            // labelResponseColumn1
            // 
            resources.ApplyResources(this.labelResponseColumn1, "labelResponseColumn1");
            this.labelResponseColumn1.Name = "labelResponseColumn1";
            // 
            // labelResponseColumn2
            // 
            resources.ApplyResources(this.labelResponseColumn2, "labelResponseColumn2");
            this.labelResponseColumn2.Name = "labelResponseColumn2";
            // 
            // labelConcentrationColumn2
            // 
            resources.ApplyResources(this.labelConcentrationColumn2, "labelConcentrationColumn2");
            this.labelConcentrationColumn2.Name = "labelConcentrationColumn2";
            // 
            // labelLevelIDColumn2
            // 
            resources.ApplyResources(this.labelLevelIDColumn2, "labelLevelIDColumn2");
            this.labelLevelIDColumn2.Name = "labelLevelIDColumn2";
            // 
            // textBoxLevelId1
            // 
            resources.ApplyResources(this.textBoxLevelId1, "textBoxLevelId1");
            this.textBoxLevelId1.Name = "textBoxLevelId1";
            this.textBoxLevelId1.ReadOnly = true;
            // 
            // textBoxLevelId2
            // 
            resources.ApplyResources(this.textBoxLevelId2, "textBoxLevelId2");
            this.textBoxLevelId2.Name = "textBoxLevelId2";
            this.textBoxLevelId2.ReadOnly = true;
            // 
            // textBoxLevelId3
            // 
            resources.ApplyResources(this.textBoxLevelId3, "textBoxLevelId3");
            this.textBoxLevelId3.Name = "textBoxLevelId3";
            this.textBoxLevelId3.ReadOnly = true;
            // 
            // textBoxLevelId4
            // 
            resources.ApplyResources(this.textBoxLevelId4, "textBoxLevelId4");
            this.textBoxLevelId4.Name = "textBoxLevelId4";
            this.textBoxLevelId4.ReadOnly = true;
            // 
            // textBoxLevelId5
            // 
            resources.ApplyResources(this.textBoxLevelId5, "textBoxLevelId5");
            this.textBoxLevelId5.Name = "textBoxLevelId5";
            this.textBoxLevelId5.ReadOnly = true;
            // 
            // textBoxLevelId6
            // 
            resources.ApplyResources(this.textBoxLevelId6, "textBoxLevelId6");
            this.textBoxLevelId6.Name = "textBoxLevelId6";
            this.textBoxLevelId6.ReadOnly = true;
            // 
            // textBoxLevelId7
            // 
            resources.ApplyResources(this.textBoxLevelId7, "textBoxLevelId7");
            this.textBoxLevelId7.Name = "textBoxLevelId7";
            this.textBoxLevelId7.ReadOnly = true;
            // 
            // textBoxLevelId8
            // 
            resources.ApplyResources(this.textBoxLevelId8, "textBoxLevelId8");
            this.textBoxLevelId8.Name = "textBoxLevelId8";
            this.textBoxLevelId8.ReadOnly = true;
            // 
            // textBoxLevelId9
            // 
            resources.ApplyResources(this.textBoxLevelId9, "textBoxLevelId9");
            this.textBoxLevelId9.Name = "textBoxLevelId9";
            this.textBoxLevelId9.ReadOnly = true;
            // 
            // textBoxLevelId10
            // 
            resources.ApplyResources(this.textBoxLevelId10, "textBoxLevelId10");
            this.textBoxLevelId10.Name = "textBoxLevelId10";
            this.textBoxLevelId10.ReadOnly = true;
            // 
            // textBoxLevelId20
            // 
            resources.ApplyResources(this.textBoxLevelId20, "textBoxLevelId20");
            this.textBoxLevelId20.Name = "textBoxLevelId20";
            this.textBoxLevelId20.ReadOnly = true;
            // 
            // textBoxLevelId19
            // 
            resources.ApplyResources(this.textBoxLevelId19, "textBoxLevelId19");
            this.textBoxLevelId19.Name = "textBoxLevelId19";
            this.textBoxLevelId19.ReadOnly = true;
            // 
            // textBoxLevelId18
            // 
            resources.ApplyResources(this.textBoxLevelId18, "textBoxLevelId18");
            this.textBoxLevelId18.Name = "textBoxLevelId18";
            this.textBoxLevelId18.ReadOnly = true;
            // 
            // textBoxLevelId17
            // 
            resources.ApplyResources(this.textBoxLevelId17, "textBoxLevelId17");
            this.textBoxLevelId17.Name = "textBoxLevelId17";
            this.textBoxLevelId17.ReadOnly = true;
            // 
            // textBoxLevelId16
            // 
            resources.ApplyResources(this.textBoxLevelId16, "textBoxLevelId16");
            this.textBoxLevelId16.Name = "textBoxLevelId16";
            this.textBoxLevelId16.ReadOnly = true;
            // 
            // textBoxLevelId15
            // 
            resources.ApplyResources(this.textBoxLevelId15, "textBoxLevelId15");
            this.textBoxLevelId15.Name = "textBoxLevelId15";
            this.textBoxLevelId15.ReadOnly = true;
            // 
            // textBoxLevelId14
            // 
            resources.ApplyResources(this.textBoxLevelId14, "textBoxLevelId14");
            this.textBoxLevelId14.Name = "textBoxLevelId14";
            this.textBoxLevelId14.ReadOnly = true;
            // 
            // textBoxLevelId13
            // 
            resources.ApplyResources(this.textBoxLevelId13, "textBoxLevelId13");
            this.textBoxLevelId13.Name = "textBoxLevelId13";
            this.textBoxLevelId13.ReadOnly = true;
            // 
            // textBoxLevelId12
            // 
            resources.ApplyResources(this.textBoxLevelId12, "textBoxLevelId12");
            this.textBoxLevelId12.Name = "textBoxLevelId12";
            this.textBoxLevelId12.ReadOnly = true;
            // 
            // textBoxLevelId11
            // 
            resources.ApplyResources(this.textBoxLevelId11, "textBoxLevelId11");
            this.textBoxLevelId11.Name = "textBoxLevelId11";
            this.textBoxLevelId11.ReadOnly = true;
            // 
            // m_textBoxLevelConcentration1
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration1, "m_textBoxLevelConcentration1");
            this.m_textBoxLevelConcentration1.Name = "m_textBoxLevelConcentration1";
            this.m_textBoxLevelConcentration1.TextChanged += new EventHandler(this.OnChangeConcentrationField);
            this.m_textBoxLevelConcentration1.Leave += new EventHandler(this.CheckConcentrationTextField);
            // 
            // m_textBoxLevelConcentration2
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration2, "m_textBoxLevelConcentration2");
            this.m_textBoxLevelConcentration2.Name = "m_textBoxLevelConcentration2";
            this.m_textBoxLevelConcentration2.TextChanged += new EventHandler(this.OnChangeConcentrationField);
            this.m_textBoxLevelConcentration2.Leave += new EventHandler(this.CheckConcentrationTextField);
            // 
            // m_textBoxLevelConcentration3
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration3, "m_textBoxLevelConcentration3");
            this.m_textBoxLevelConcentration3.Name = "m_textBoxLevelConcentration3";
            this.m_textBoxLevelConcentration3.TextChanged += new EventHandler(this.OnChangeConcentrationField);
            this.m_textBoxLevelConcentration3.Leave += new EventHandler(this.CheckConcentrationTextField);
            // 
            // m_textBoxLevelConcentration4
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration4, "m_textBoxLevelConcentration4");
            this.m_textBoxLevelConcentration4.Name = "m_textBoxLevelConcentration4";
            this.m_textBoxLevelConcentration4.TextChanged += new EventHandler(this.OnChangeConcentrationField);
            this.m_textBoxLevelConcentration4.Leave += new EventHandler(this.CheckConcentrationTextField);
            // 
            // m_textBoxLevelConcentration5
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration5, "m_textBoxLevelConcentration5");
            this.m_textBoxLevelConcentration5.Name = "m_textBoxLevelConcentration5";
            this.m_textBoxLevelConcentration5.TextChanged += new EventHandler(this.OnChangeConcentrationField);
            this.m_textBoxLevelConcentration5.Leave += new EventHandler(this.CheckConcentrationTextField);
            // 
            // m_textBoxLevelConcentration6
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration6, "m_textBoxLevelConcentration6");
            this.m_textBoxLevelConcentration6.Name = "m_textBoxLevelConcentration6";
            this.m_textBoxLevelConcentration6.TextChanged += new EventHandler(this.OnChangeConcentrationField);
            this.m_textBoxLevelConcentration6.Leave += new EventHandler(this.CheckConcentrationTextField);
            // 
            // m_textBoxLevelConcentration7
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration7, "m_textBoxLevelConcentration7");
            this.m_textBoxLevelConcentration7.Name = "m_textBoxLevelConcentration7";
            this.m_textBoxLevelConcentration7.TextChanged += new EventHandler(this.OnChangeConcentrationField);
            this.m_textBoxLevelConcentration7.Leave += new EventHandler(this.CheckConcentrationTextField);
            // 
            // m_textBoxLevelConcentration8
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration8, "m_textBoxLevelConcentration8");
            this.m_textBoxLevelConcentration8.Name = "m_textBoxLevelConcentration8";
            this.m_textBoxLevelConcentration8.TextChanged += new EventHandler(this.OnChangeConcentrationField);
            this.m_textBoxLevelConcentration8.Leave += new EventHandler(this.CheckConcentrationTextField);
            // 
            // m_textBoxLevelConcentration9
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration9, "m_textBoxLevelConcentration9");
            this.m_textBoxLevelConcentration9.Name = "m_textBoxLevelConcentration9";
            this.m_textBoxLevelConcentration9.TextChanged += new EventHandler(this.OnChangeConcentrationField);
            this.m_textBoxLevelConcentration9.Leave += new EventHandler(this.CheckConcentrationTextField);
            // 
            // m_textBoxLevelConcentration10
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration10, "m_textBoxLevelConcentration10");
            this.m_textBoxLevelConcentration10.Name = "m_textBoxLevelConcentration10";
            this.m_textBoxLevelConcentration10.TextChanged += new EventHandler(this.OnChangeConcentrationField);
            this.m_textBoxLevelConcentration10.Leave += new EventHandler(this.CheckConcentrationTextField);
            // 
            // m_textBoxLevelConcentration20
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration20, "m_textBoxLevelConcentration20");
            this.m_textBoxLevelConcentration20.Name = "m_textBoxLevelConcentration20";
            // 
            // m_textBoxLevelConcentration19
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration19, "m_textBoxLevelConcentration19");
            this.m_textBoxLevelConcentration19.Name = "m_textBoxLevelConcentration19";
            // 
            // m_textBoxLevelConcentration18
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration18, "m_textBoxLevelConcentration18");
            this.m_textBoxLevelConcentration18.Name = "m_textBoxLevelConcentration18";
            // 
            // m_textBoxLevelConcentration17
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration17, "m_textBoxLevelConcentration17");
            this.m_textBoxLevelConcentration17.Name = "m_textBoxLevelConcentration17";
            // 
            // m_textBoxLevelConcentration16
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration16, "m_textBoxLevelConcentration16");
            this.m_textBoxLevelConcentration16.Name = "m_textBoxLevelConcentration16";
            // 
            // m_textBoxLevelConcentration15
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration15, "m_textBoxLevelConcentration15");
            this.m_textBoxLevelConcentration15.Name = "m_textBoxLevelConcentration15";
            // 
            // m_textBoxLevelConcentration14
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration14, "m_textBoxLevelConcentration14");
            this.m_textBoxLevelConcentration14.Name = "m_textBoxLevelConcentration14";
            // 
            // m_textBoxLevelConcentration13
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration13, "m_textBoxLevelConcentration13");
            this.m_textBoxLevelConcentration13.Name = "m_textBoxLevelConcentration13";
            // 
            // m_textBoxLevelConcentration12
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration12, "m_textBoxLevelConcentration12");
            this.m_textBoxLevelConcentration12.Name = "m_textBoxLevelConcentration12";
            // 
            // m_textBoxLevelConcentration11
            // 
            resources.ApplyResources(this.m_textBoxLevelConcentration11, "m_textBoxLevelConcentration11");
            this.m_textBoxLevelConcentration11.Name = "m_textBoxLevelConcentration11";
            // 
            // m_textBoxLevelResponse1
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse1, "m_textBoxLevelResponse1");
            this.m_textBoxLevelResponse1.Name = "m_textBoxLevelResponse1";
            this.m_textBoxLevelResponse1.TextChanged += new EventHandler(this.OnResponseFieldChange);
            this.m_textBoxLevelResponse1.Leave += new EventHandler(this.OnResponseFieldKillfocus);
            // 
            // m_textBoxLevelResponse2
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse2, "m_textBoxLevelResponse2");
            this.m_textBoxLevelResponse2.Name = "m_textBoxLevelResponse2";
            this.m_textBoxLevelResponse2.TextChanged += new EventHandler(this.OnResponseFieldChange);
            this.m_textBoxLevelResponse2.Leave += new EventHandler(this.OnResponseFieldKillfocus);
            // 
            // m_textBoxLevelResponse3
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse3, "m_textBoxLevelResponse3");
            this.m_textBoxLevelResponse3.Name = "m_textBoxLevelResponse3";
            this.m_textBoxLevelResponse3.TextChanged += new EventHandler(this.OnResponseFieldChange);
            this.m_textBoxLevelResponse3.Leave += new EventHandler(this.OnResponseFieldKillfocus);
            // 
            // m_textBoxLevelResponse4
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse4, "m_textBoxLevelResponse4");
            this.m_textBoxLevelResponse4.Name = "m_textBoxLevelResponse4";
            this.m_textBoxLevelResponse4.TextChanged += new EventHandler(this.OnResponseFieldChange);
            this.m_textBoxLevelResponse4.Leave += new EventHandler(this.OnResponseFieldKillfocus);
            // 
            // m_textBoxLevelResponse5
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse5, "m_textBoxLevelResponse5");
            this.m_textBoxLevelResponse5.Name = "m_textBoxLevelResponse5";
            this.m_textBoxLevelResponse5.TextChanged += new EventHandler(this.OnResponseFieldChange);
            this.m_textBoxLevelResponse5.Leave += new EventHandler(this.OnResponseFieldKillfocus);
            // 
            // m_textBoxLevelResponse6
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse6, "m_textBoxLevelResponse6");
            this.m_textBoxLevelResponse6.Name = "m_textBoxLevelResponse6";
            this.m_textBoxLevelResponse6.TextChanged += new EventHandler(this.OnResponseFieldChange);
            this.m_textBoxLevelResponse6.Leave += new EventHandler(this.OnResponseFieldKillfocus);
            // 
            // m_textBoxLevelResponse7
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse7, "m_textBoxLevelResponse7");
            this.m_textBoxLevelResponse7.Name = "m_textBoxLevelResponse7";
            this.m_textBoxLevelResponse7.TextChanged += new EventHandler(this.OnResponseFieldChange);
            this.m_textBoxLevelResponse7.Leave += new EventHandler(this.OnResponseFieldKillfocus);
            // 
            // m_textBoxLevelResponse8
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse8, "m_textBoxLevelResponse8");
            this.m_textBoxLevelResponse8.Name = "m_textBoxLevelResponse8";
            this.m_textBoxLevelResponse8.TextChanged += new EventHandler(this.OnResponseFieldChange);
            this.m_textBoxLevelResponse8.Leave += new EventHandler(this.OnResponseFieldKillfocus);
            // 
            // m_textBoxLevelResponse9
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse9, "m_textBoxLevelResponse9");
            this.m_textBoxLevelResponse9.Name = "m_textBoxLevelResponse9";
            this.m_textBoxLevelResponse9.TextChanged += new EventHandler(this.OnResponseFieldChange);
            this.m_textBoxLevelResponse9.Leave += new EventHandler(this.OnResponseFieldKillfocus);
            // 
            // m_textBoxLevelResponse10
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse10, "m_textBoxLevelResponse10");
            this.m_textBoxLevelResponse10.Name = "m_textBoxLevelResponse10";
            this.m_textBoxLevelResponse10.TextChanged += new EventHandler(this.OnResponseFieldChange);
            this.m_textBoxLevelResponse10.Leave += new EventHandler(this.OnResponseFieldKillfocus);
            // 
            // m_textBoxLevelResponse20
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse20, "m_textBoxLevelResponse20");
            this.m_textBoxLevelResponse20.Name = "m_textBoxLevelResponse20";
            // 
            // m_textBoxLevelResponse19
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse19, "m_textBoxLevelResponse19");
            this.m_textBoxLevelResponse19.Name = "m_textBoxLevelResponse19";
            // 
            // m_textBoxLevelResponse18
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse18, "m_textBoxLevelResponse18");
            this.m_textBoxLevelResponse18.Name = "m_textBoxLevelResponse18";
            // 
            // m_textBoxLevelResponse17
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse17, "m_textBoxLevelResponse17");
            this.m_textBoxLevelResponse17.Name = "m_textBoxLevelResponse17";
            // 
            // m_textBoxLevelResponse16
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse16, "m_textBoxLevelResponse16");
            this.m_textBoxLevelResponse16.Name = "m_textBoxLevelResponse16";
            // 
            // m_textBoxLevelResponse15
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse15, "m_textBoxLevelResponse15");
            this.m_textBoxLevelResponse15.Name = "m_textBoxLevelResponse15";
            // 
            // m_textBoxLevelResponse14
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse14, "m_textBoxLevelResponse14");
            this.m_textBoxLevelResponse14.Name = "m_textBoxLevelResponse14";
            // 
            // m_textBoxLevelResponse13
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse13, "m_textBoxLevelResponse13");
            this.m_textBoxLevelResponse13.Name = "m_textBoxLevelResponse13";
            // 
            // m_textBoxLevelResponse12
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse12, "m_textBoxLevelResponse12");
            this.m_textBoxLevelResponse12.Name = "m_textBoxLevelResponse12";
            // 
            // m_textBoxLevelResponse11
            // 
            resources.ApplyResources(this.m_textBoxLevelResponse11, "m_textBoxLevelResponse11");
            this.m_textBoxLevelResponse11.Name = "m_textBoxLevelResponse11";
            // 
            // labelAreaCorrectionMass
            // 
            resources.ApplyResources(this.labelAreaCorrectionMass, "labelAreaCorrectionMass");
            this.labelAreaCorrectionMass.Name = "labelAreaCorrectionMass";
            // 
            // m_textBoxMZCorrect
            // 
            resources.ApplyResources(this.m_textBoxMZCorrect, "m_textBoxMZCorrect");
            this.m_textBoxMZCorrect.Name = "m_textBoxMZCorrect";
            this.m_textBoxMZCorrect.Leave += new EventHandler(this.OnMiscellaneousTextFieldChange);
            // 
            // labelCorrectionFactor
            // 
            resources.ApplyResources(this.labelCorrectionFactor, "labelCorrectionFactor");
            this.labelCorrectionFactor.Name = "labelCorrectionFactor";
            // 
            // m_textBoxMZCorrectionFactor
            // 
            resources.ApplyResources(this.m_textBoxMZCorrectionFactor, "m_textBoxMZCorrectionFactor");
            this.m_textBoxMZCorrectionFactor.Name = "m_textBoxMZCorrectionFactor";
            this.m_textBoxMZCorrectionFactor.Leave += new EventHandler(this.OnKillfocusEdcpdMzCorrect);
            // 
            // labelAreaSum
            // 
            resources.ApplyResources(this.labelAreaSum, "labelAreaSum");
            this.labelAreaSum.Name = "labelAreaSum";
            // 
            // labelIntegrationParameterFile
            // 
            resources.ApplyResources(this.labelIntegrationParameterFile, "labelIntegrationParameterFile");
            this.labelIntegrationParameterFile.Name = "labelIntegrationParameterFile";
            // 
            // labelTarget
            // 
            resources.ApplyResources(this.labelTarget, "labelTarget");
            this.labelTarget.Name = "labelTarget";
            // 
            // m_textBoxIntegParamTarget
            // 
            resources.ApplyResources(this.m_textBoxIntegParamTarget, "m_textBoxIntegParamTarget");
            this.m_textBoxIntegParamTarget.Name = "m_textBoxIntegParamTarget";
            // 
            // labelQ1
            // 
            resources.ApplyResources(this.labelQ1, "labelQ1");
            this.labelQ1.Name = "labelQ1";
            // 
            // labelQ2
            // 
            resources.ApplyResources(this.labelQ2, "labelQ2");
            this.labelQ2.Name = "labelQ2";
            // 
            // labelQ3
            // 
            resources.ApplyResources(this.labelQ3, "labelQ3");
            this.labelQ3.Name = "labelQ3";
            // 
            // m_textBoxIntegParamQ1
            // 
            resources.ApplyResources(this.m_textBoxIntegParamQ1, "m_textBoxIntegParamQ1");
            this.m_textBoxIntegParamQ1.Name = "m_textBoxIntegParamQ1";
            // 
            // m_textBoxIntegParamQ2
            // 
            resources.ApplyResources(this.m_textBoxIntegParamQ2, "m_textBoxIntegParamQ2");
            this.m_textBoxIntegParamQ2.Name = "m_textBoxIntegParamQ2";
            // 
            // m_textBoxIntegParamQ3
            // 
            resources.ApplyResources(this.m_textBoxIntegParamQ3, "m_textBoxIntegParamQ3");
            this.m_textBoxIntegParamQ3.Name = "m_textBoxIntegParamQ3";
            // 
            // checkBoxAreaSumQ1
            // 
            resources.ApplyResources(this.checkBoxAreaSumQ1, "checkBoxAreaSumQ1");
            this.checkBoxAreaSumQ1.Name = "checkBoxAreaSumQ1";
            this.checkBoxAreaSumQ1.UseVisualStyleBackColor = true;
            this.checkBoxAreaSumQ1.CheckedChanged += new EventHandler(this.OnAreaSumCheckBox);
            // 
            // checkBoxAreaSumQ2
            // 
            resources.ApplyResources(this.checkBoxAreaSumQ2, "checkBoxAreaSumQ2");
            this.checkBoxAreaSumQ2.Name = "checkBoxAreaSumQ2";
            this.checkBoxAreaSumQ2.UseVisualStyleBackColor = true;
            // 
            // checkBoxAreaSumQ3
            // 
            resources.ApplyResources(this.checkBoxAreaSumQ3, "checkBoxAreaSumQ3");
            this.checkBoxAreaSumQ3.Name = "checkBoxAreaSumQ3";
            this.checkBoxAreaSumQ3.UseVisualStyleBackColor = true;
            // 
            // buttonBrowseIntegParamFileTarget
            // 
            resources.ApplyResources(this.buttonBrowseIntegParamFileTarget, "buttonBrowseIntegParamFileTarget");
            this.buttonBrowseIntegParamFileTarget.Name = "buttonBrowseIntegParamFileTarget";
            this.buttonBrowseIntegParamFileTarget.UseVisualStyleBackColor = true;
            this.buttonBrowseIntegParamFileTarget.Click += new EventHandler(this.buttonBrowseIntegParamFileTarget_Click);
            // 
            // buttonBrowseIntegParamFileQ1
            // 
            resources.ApplyResources(this.buttonBrowseIntegParamFileQ1, "buttonBrowseIntegParamFileQ1");
            this.buttonBrowseIntegParamFileQ1.Name = "buttonBrowseIntegParamFileQ1";
            this.buttonBrowseIntegParamFileQ1.UseVisualStyleBackColor = true;
            this.buttonBrowseIntegParamFileQ1.Click += new EventHandler(this.buttonBrowseIntegParamFileQ1_Click);
            // 
            // buttonBrowseIntegParamFileQ2
            // 
            resources.ApplyResources(this.buttonBrowseIntegParamFileQ2, "buttonBrowseIntegParamFileQ2");
            this.buttonBrowseIntegParamFileQ2.Name = "buttonBrowseIntegParamFileQ2";
            this.buttonBrowseIntegParamFileQ2.UseVisualStyleBackColor = true;
            this.buttonBrowseIntegParamFileQ2.Click += new EventHandler(this.buttonBrowseIntegParamFileQ2_Click);
            // 
            // buttonBrowseIntegParamFileQ3
            // 
            resources.ApplyResources(this.buttonBrowseIntegParamFileQ3, "buttonBrowseIntegParamFileQ3");
            this.buttonBrowseIntegParamFileQ3.Name = "buttonBrowseIntegParamFileQ3";
            this.buttonBrowseIntegParamFileQ3.UseVisualStyleBackColor = true;
            this.buttonBrowseIntegParamFileQ3.Click += new EventHandler(this.buttonBrowseIntegParamFileQ3_Click);
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.OnCancel);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonPage2
            // 
            resources.ApplyResources(this.buttonPage2, "buttonPage2");
            this.buttonPage2.Name = "buttonPage2";
            this.buttonPage2.UseVisualStyleBackColor = true;
            this.buttonPage2.Click += new EventHandler(this.buttonPage2_Click);
            // 
            // buttonPage1
            // 
            resources.ApplyResources(this.buttonPage1, "buttonPage1");
            this.buttonPage1.Name = "buttonPage1";
            this.buttonPage1.UseVisualStyleBackColor = true;
            this.buttonPage1.Click += new EventHandler(this.buttonPage1_Click);
            // 
            // buttonPlotCalibrationCurve
            // 
            resources.ApplyResources(this.buttonPlotCalibrationCurve, "buttonPlotCalibrationCurve");
            this.buttonPlotCalibrationCurve.Name = "buttonPlotCalibrationCurve";
            this.buttonPlotCalibrationCurve.UseVisualStyleBackColor = true;
            this.buttonPlotCalibrationCurve.Click += new EventHandler(this.buttonPlotCalibrationCurve_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new EventHandler(this.buttonPrevious_Click);
            // 
            // FormEditCompounds3
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonPage2);
            this.Controls.Add(this.buttonPage1);
            this.Controls.Add(this.buttonPlotCalibrationCurve);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonBrowseIntegParamFileQ3);
            this.Controls.Add(this.buttonBrowseIntegParamFileQ2);
            this.Controls.Add(this.buttonBrowseIntegParamFileQ1);
            this.Controls.Add(this.buttonBrowseIntegParamFileTarget);
            this.Controls.Add(this.checkBoxAreaSumQ3);
            this.Controls.Add(this.checkBoxAreaSumQ2);
            this.Controls.Add(this.checkBoxAreaSumQ1);
            this.Controls.Add(this.m_textBoxIntegParamQ3);
            this.Controls.Add(this.m_textBoxIntegParamQ2);
            this.Controls.Add(this.m_textBoxIntegParamQ1);
            this.Controls.Add(this.labelQ3);
            this.Controls.Add(this.labelQ2);
            this.Controls.Add(this.labelQ1);
            this.Controls.Add(this.m_textBoxIntegParamTarget);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.labelIntegrationParameterFile);
            this.Controls.Add(this.labelAreaSum);
            this.Controls.Add(this.m_textBoxMZCorrectionFactor);
            this.Controls.Add(this.labelCorrectionFactor);
            this.Controls.Add(this.m_textBoxMZCorrect);
            this.Controls.Add(this.labelAreaCorrectionMass);
            this.Controls.Add(this.m_textBoxLevelResponse20);
            this.Controls.Add(this.m_textBoxLevelResponse19);
            this.Controls.Add(this.m_textBoxLevelResponse18);
            this.Controls.Add(this.m_textBoxLevelResponse17);
            this.Controls.Add(this.m_textBoxLevelResponse16);
            this.Controls.Add(this.m_textBoxLevelResponse15);
            this.Controls.Add(this.m_textBoxLevelResponse14);
            this.Controls.Add(this.m_textBoxLevelResponse13);
            this.Controls.Add(this.m_textBoxLevelResponse12);
            this.Controls.Add(this.m_textBoxLevelResponse11);
            this.Controls.Add(this.m_textBoxLevelResponse10);
            this.Controls.Add(this.m_textBoxLevelResponse9);
            this.Controls.Add(this.m_textBoxLevelResponse8);
            this.Controls.Add(this.m_textBoxLevelResponse7);
            this.Controls.Add(this.m_textBoxLevelResponse6);
            this.Controls.Add(this.m_textBoxLevelResponse5);
            this.Controls.Add(this.m_textBoxLevelResponse4);
            this.Controls.Add(this.m_textBoxLevelResponse3);
            this.Controls.Add(this.m_textBoxLevelResponse2);
            this.Controls.Add(this.m_textBoxLevelResponse1);
            this.Controls.Add(this.m_textBoxLevelConcentration20);
            this.Controls.Add(this.m_textBoxLevelConcentration19);
            this.Controls.Add(this.m_textBoxLevelConcentration18);
            this.Controls.Add(this.m_textBoxLevelConcentration17);
            this.Controls.Add(this.m_textBoxLevelConcentration16);
            this.Controls.Add(this.m_textBoxLevelConcentration15);
            this.Controls.Add(this.m_textBoxLevelConcentration14);
            this.Controls.Add(this.m_textBoxLevelConcentration13);
            this.Controls.Add(this.m_textBoxLevelConcentration12);
            this.Controls.Add(this.m_textBoxLevelConcentration11);
            this.Controls.Add(this.m_textBoxLevelConcentration10);
            this.Controls.Add(this.m_textBoxLevelConcentration9);
            this.Controls.Add(this.m_textBoxLevelConcentration8);
            this.Controls.Add(this.m_textBoxLevelConcentration7);
            this.Controls.Add(this.m_textBoxLevelConcentration6);
            this.Controls.Add(this.m_textBoxLevelConcentration5);
            this.Controls.Add(this.m_textBoxLevelConcentration4);
            this.Controls.Add(this.m_textBoxLevelConcentration3);
            this.Controls.Add(this.m_textBoxLevelConcentration2);
            this.Controls.Add(this.m_textBoxLevelConcentration1);
            this.Controls.Add(this.textBoxLevelId20);
            this.Controls.Add(this.textBoxLevelId19);
            this.Controls.Add(this.textBoxLevelId18);
            this.Controls.Add(this.textBoxLevelId17);
            this.Controls.Add(this.textBoxLevelId16);
            this.Controls.Add(this.textBoxLevelId15);
            this.Controls.Add(this.textBoxLevelId14);
            this.Controls.Add(this.textBoxLevelId13);
            this.Controls.Add(this.textBoxLevelId12);
            this.Controls.Add(this.textBoxLevelId11);
            this.Controls.Add(this.textBoxLevelId10);
            this.Controls.Add(this.textBoxLevelId9);
            this.Controls.Add(this.textBoxLevelId8);
            this.Controls.Add(this.textBoxLevelId7);
            this.Controls.Add(this.textBoxLevelId6);
            this.Controls.Add(this.textBoxLevelId5);
            this.Controls.Add(this.textBoxLevelId4);
            this.Controls.Add(this.textBoxLevelId3);
            this.Controls.Add(this.textBoxLevelId2);
            this.Controls.Add(this.textBoxLevelId1);
            this.Controls.Add(this.labelResponseColumn2);
            this.Controls.Add(this.labelConcentrationColumn2);
            this.Controls.Add(this.labelLevelIDColumn2);
            this.Controls.Add(this.labelResponseColumn1);
            this.Controls.Add(this.labelConcentrationColumn1);
            this.Controls.Add(this.labelLevelIDColumn1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditCompounds3";
            this.Load += new EventHandler(this.OnInitDialog);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
