/*
 * Collects the descriptive header of a library entry (name, formula, molecular weight, CAS number,
 * company ID, retention index, melting and boiling points and a search flag) and hands it to
 * DORMEREX.CoreDA.UpdateLibrary. The caller must fill the shared info object before the form
 * loads, because Load reads its accessMode, opCode, entryForEdit and either editedHeader or
 * objMSToAdd to fill the dialog. Text-change handlers raise flags in info, and Leave handlers use
 * those flags to range-check or recompute a field once it has been edited. OK reads the controls
 * through PrepareHeader's four steps, asks for confirmation, and writes only when something
 * changed.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.PBMSearch;

namespace CoreDA
{
	partial class FormPBMDBEntry : Form
	{
	        /// <summary>
	        /// Value used when a melting or boiling point box cannot be parsed; it is also the
	        /// lower bound of the temperature range checks.
	        /// </summary>
	        internal const double NULL_TEMPERATURE = -300;

		internal FormPBMDBEntry(string strHelpPathName, string libPathNameForEdit, CommandProcessor cp, PBMSearcher searcher)
		{
			InitializeComponent();
			m_strHelpPathName = strHelpPathName;
			m_libPathNameForEdit = libPathNameForEdit;
			this.cp = cp;
			this.searcher = searcher;
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			// An accessMode of 0 is the same case in which Load shows the spectrum being added,
			// and it selects the library help topic; any other mode selects the entry help topic.
			Int32 helpContext = (info.accessMode == 0) ? EDITLIB_HELP : EDITLIBENTRY_HELP;
			Help.ShowHelp(this, m_strHelpPathName, HelpNavigator.TopicId, helpContext.ToString());
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			string ut2 = CoreDA.Properties.Resources.IDS_LED_CONFIRM_DISCARD;
			string ultmp3 = CoreDA.Properties.Resources.IDS_LED_LIB_EDITOR;

			// Closes without asking when nothing was edited; otherwise the dialog stays open
			// unless the user confirms the discard.
			if (!info.usEditEntryPanelChanged ||
				DialogResult.OK == MessageBox.Show(ut2, ultmp3, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
			{
				DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			PBM_EDITHEADER_INFO pbmEditHeaderInfo = this.info;

			// Mode 2 blocks saving entirely; Load also leaves the name and misc length limits
			// unset in this mode.
			if (pbmEditHeaderInfo.accessMode == 2)
			{
				pbmEditHeaderInfo.eep_strBuf1 = CoreDA.Properties.Resources.IDS_LED_READ_ONLY;
				MessageBox.Show(this, pbmEditHeaderInfo.eep_strBuf1);
				return;
			}

			// Repeats the Leave handlers' range checks so a value typed into a box that still has
			// focus is checked before PrepareHeader parses it.
			DataFileUtilities.CheckDlgItemRange(textBoxMeltingPoint, NULL_TEMPERATURE, DORMEREX.CoreDA.MaxTemp(), 1);
			DataFileUtilities.CheckDlgItemRange(textBoxBoilingPoint, NULL_TEMPERATURE, DORMEREX.CoreDA.MaxTemp(), 1);
			DataFileUtilities.CheckDlgItemRange(textBoxRetentionIndex, 0.0F, 100000, 3);
			DataFileUtilities.CheckDlgItemRange(textBoxMolecularWeight, 0, 9999, 3);

			short molwt;
			string rewriteMolFormula;
			// The update prompt appears if a field was edited or if the user accepted the computed
			// molecular weight during PrepareHeader.
			bool confirmed = pbmEditHeaderInfo.usEditEntryPanelChanged;
			try
			{
				bool weightUpdated;
				PrepareHeader(pbmEditHeaderInfo.writeRecord,
					out molwt,
					out rewriteMolFormula,
					pbmEditHeaderInfo.editedHeader.MSindexC,
					out weightUpdated);
				confirmed |= weightUpdated;
			}
			catch (CommandProcessorException ex)
			{
				MessageBox.Show(this, ex.CPErrorMessage, ex.CPErrorCode, MessageBoxButtons.OK);
				return;
			}


			string ut2 = CoreDA.Properties.Resources.IDS_LED_CONFIRM_UPDATE;
			string ultmp3 = CoreDA.Properties.Resources.IDS_LED_LIB_EDITOR;
			// If confirmed is true but the user declines the prompt, neither branch closes the
			// form, so the dialog stays open for further edits.
			if (confirmed &&
				DialogResult.OK == MessageBox.Show(ut2, ultmp3, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
			{
				pbmEditHeaderInfo.eep_strDatabaseName = m_libPathNameForEdit;

				try
				{
					DORMEREX.CoreDA.UpdateLibrary(pbmEditHeaderInfo,
						pbmEditHeaderInfo.eep_strDatabaseName,
						rewriteMolFormula,
						molwt,
						pbmEditHeaderInfo.writeRecord,
						(ushort)pbmEditHeaderInfo.opCode,
						pbmEditHeaderInfo.entryForEdit,
						searcher);
				}
				catch (CommandProcessorException ex)
				{
					MessageBox.Show(this, ex.CPErrorMessage, ex.CPErrorCode, MessageBoxButtons.OK);
					return;
				}

				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				// When nothing changed, the form closes with OK and the library is not written.
				if (confirmed == false)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
		}

		private void PrepareHeader(PbmHeaderWriteRecord pbmHeaderWriteRecord, out short molwt, out string molfm, int msIndexC, out bool molWtUpdated)
		{
			LEDUI_USERINPUT userInput = new LEDUI_USERINPUT();
			molWtUpdated = false;
			// The order matters: controls are read raw, adjusted by AdjustUserHeaderEntry, shown
			// back to the user with a possible weight prompt, and only then formatted into the
			// write record and the molwt and molfm outputs.
			GetEditEntryPanel(userInput);
			DORMEREX.CoreDA.AdjustUserHeaderEntry(this.cp, userInput);
			AdjustEditEntryPanel(userInput, out molWtUpdated);
			DORMEREX.CoreDA.FormatHeaderForDatabase(userInput, pbmHeaderWriteRecord, msIndexC, out molwt, out molfm);
			userInput = null;
		}

		private void GetEditEntryPanel(LEDUI_USERINPUT userInput)
		{
			userInput.Misc = textBoxMiscInfo.Text;
			userInput.Name = textBoxCompoundName.Text;
			userInput.userFormula = textBoxMolecularFormula.Text;
			userInput.weight = 0;
			userInput.validWeight = true;
			// A weight that cannot be parsed is marked invalid, so AdjustEditEntryPanel clears the
			// weight box.
			if (!Double.TryParse(textBoxMolecularWeight.Text, out userInput.weight))
				userInput.validWeight = false;
			// An unparseable retention index is left at 0 by TryParse.
			double.TryParse(textBoxRetentionIndex.Text, out userInput.retIndex);
			userInput.userCompanyId = textBoxCompanyID.Text;
			GetCASnumber(out userInput.CASnumber);
			GetTemperatureInput(textBoxMeltingPoint, out userInput.meltPt);
			GetTemperatureInput(textBoxBoilingPoint, out userInput.boilPt);
			// Inverted mapping: a checked box stores 0 and an unchecked box stores 1, matching
			// EditHeaderInit, which checks the box when Deleted is 0.
			userInput.flags = checkBoxIncludeInSearch.Checked ? (ushort)0 : (ushort)1;
		}

		private void GetCASnumber(out uint casFull)
		{
			Int32 cas1;
			// Each CAS part that fails to parse becomes 0.
			Int32.TryParse(textBoxCAS1.Text, out cas1);
			UInt32 cas2;
			UInt32.TryParse(textBoxCAS2.Text, out cas2);
			UInt32 cas3;
			UInt32.TryParse(textBoxCAS3.Text, out cas3);

			CollapseCASnumber(out casFull, cas1, (UInt16)cas2, (UInt16)cas3);
		}

		private static void CollapseCASnumber(out UInt32 casFull, Int32 cas1, UInt16 cas2, UInt16 cas3)
		{
			// Packs the last two CAS parts below the first: for 7732, 18 and 5, twoDigits is
			// 18*10+5 = 185 and casFull is 7732*1000+185 = 7732185.
			UInt16 twoDigits = (UInt16)(cas2 * 10 + cas3);
			casFull = (UInt32)(cas1 * 1000 + twoDigits);
		}

		private void GetTemperatureInput(Control idControl, out double temperature)
		{
			// Empty or non-numeric text gives -300, so an absent temperature is recorded as
			// NULL_TEMPERATURE.
			if (!Double.TryParse(idControl.Text, out temperature))
				temperature = NULL_TEMPERATURE;
		}

		/// <summary>
		/// Reads xfmFormula, computedMW, nullOutMolFm and displayComputedMW, which
		/// GetEditEntryPanel never sets, so it depends on AdjustUserHeaderEntry running first in
		/// PrepareHeader.
		/// </summary>
		private void AdjustEditEntryPanel(LEDUI_USERINPUT userInput, out bool molWtUpdated)
		{
			string rslt;

			// Special display processing
			if (userInput.validWeight == false)
			{
				textBoxMolecularWeight.Text = string.Empty;
			}
			if (userInput.nullOutMolFm)
			{
				textBoxMolecularWeight.Text = string.Empty;
			}
			if (userInput.displayComputedMW)
			{
				rslt = string.Format("{0:F2}", userInput.computedMW);
				textBoxMolecularWeight.Text = rslt;
			}

			// add heuristic processing to make sure ok to store user mw entry
			CheckMFvsMW(userInput, out molWtUpdated);
			// Accepting the computed weight overwrites the user's value in the box with computedMW
			// to two decimals.
			if (molWtUpdated)
			{
				rslt = string.Format("{0:F2}", userInput.computedMW);
				textBoxMolecularWeight.Text = rslt;
			}


			// as we always user the xfm translation, tell the dialog
			// box to display the standard format as the user type...
			textBoxMolecularFormula.Text = userInput.xfmFormula;
		}

		private void CheckMFvsMW(LEDUI_USERINPUT userInput, out bool molWtUpdated)
		{
			const double TOL = 0.1;	/* arbitrary */

			molWtUpdated = false;

			// Prompts only when a formula is present, the weight is below 9999 and the two weights
			// differ by more than TOL: 18.0 against 18.015 differs by 0.015 and passes silently,
			// while 20 against 18.015 differs by 1.985 and prompts.
			if (userInput.xfmFormula.Length > 0
				&& Math.Abs(userInput.weight - userInput.computedMW) > TOL
				&& userInput.weight < 9999)
			{
				string disagree = CoreDA.Properties.Resources.IDS_LED_MOLWT_DISAGREE;
				if (DialogResult.Yes == MessageBox.Show(this, disagree, string.Empty, MessageBoxButtons.YesNo))
				{
					// A Yes answer sets mwChoice to 0 and reports the update, which also makes
					// buttonOK_Click treat the entry as changed.
					userInput.mwChoice = 0;
					molWtUpdated = true;
				}
			}
		}

		private void FormPBMDBEntry_Load(object sender, EventArgs e)
		{
			PBM_EDITHEADER_INFO pbmEditHeaderInfo = this.info;

			pbmEditHeaderInfo.eep_strDatabaseName = m_libPathNameForEdit;

			DisplayPbmEditTitle(pbmEditHeaderInfo.eep_strDatabaseName, pbmEditHeaderInfo.entryForEdit, (ushort)pbmEditHeaderInfo.opCode);
			// Setting the box here, and filling the text boxes in EditHeaderInit below, triggers
			// the change handlers, so the flag is reset at the end of Load.
			this.checkBoxIncludeInSearch.Checked = true; // default checked
			this.textBoxCompanyID.MaxLength = 10;
			if (pbmEditHeaderInfo.accessMode != 2)
			{
				this.textBoxCompoundName.MaxLength = 255;
				this.textBoxMiscInfo.MaxLength = 255;
			}
			if (pbmEditHeaderInfo.accessMode != 0)
			{
				/* read it and put it on the dialog */
				EditHeaderInit(pbmEditHeaderInfo, pbmEditHeaderInfo.editedHeader);
				SetDataDescExisting(CoreDA.Properties.Resources.IDS_PBM_EXISTING_ENTRY_DESC, pbmEditHeaderInfo.entryForEdit);
			}
			else
			{
				// In add mode, the description label shows the contents of the first spectrum of
				// the object being added.
				pbmEditHeaderInfo.objMSToAdd.pMassSpectra[0].GetContents(out pbmEditHeaderInfo.eep_strContents);
				this.labelDataDescription.Text = pbmEditHeaderInfo.eep_strContents;
			}
			if (pbmEditHeaderInfo.accessMode != 0)
			{
				// Outside add mode, formula and weight are shown but cannot be edited.
				this.textBoxMolecularWeight.Enabled = false;
				this.textBoxMolecularFormula.Enabled = false;
				this.labelMolecularFormula.Enabled = false;
				this.labelMolecularWeight.Enabled = false;
			}
			pbmEditHeaderInfo.usEditEntryPanelChanged = false;
		}

		private void DisplayPbmEditTitle(string dbName, int entryNo, ushort opCode)
		{
			string dlgTitle;

			// Opcode 3 uses the edit caption with the entry number; every other opcode uses the
			// add caption with only the database name.
			if (opCode == 3)
				dlgTitle = string.Format(CoreDA.Properties.Resources.IDS_LED_EDITENTRY_CAPTION, dbName, entryNo);
			else
				dlgTitle = string.Format(CoreDA.Properties.Resources.IDS_LED_ADDENTRY_CAPTION, dbName);
			this.Text = dlgTitle;
		}

		private void EditHeaderInit(PBM_EDITHEADER_INFO pbmEditHeaderInfo, LIBDF_HEADERRECORD header)
		{
			Int32 cas1;
			Int16 cas2;
			Int16 cas3;
			// Splits the stored CAS number into three parts; the first is right-aligned to width 6
			// (64 becomes "    64") and the second to width 2.
			DORMEREX.CoreDA.ExplodeCASNumber(header.CASnumber, out cas1, out cas2, out cas3);
			string fmtStr = "{0,6:D}";
			pbmEditHeaderInfo.eep_strBuf1 = string.Format(fmtStr, cas1);
			this.textBoxCAS1.Text = pbmEditHeaderInfo.eep_strBuf1;
			fmtStr = "{0,2:D}";
			pbmEditHeaderInfo.eep_strBuf1 = string.Format(fmtStr, cas2);
			this.textBoxCAS2.Text = pbmEditHeaderInfo.eep_strBuf1;
			this.textBoxCAS3.Text = cas3.ToString();
			this.textBoxCompanyID.Text = header.CIDnumber;
			this.textBoxMolecularFormula.Text = header.formula;
			this.textBoxCompoundName.Text = header.name;
			this.textBoxMiscInfo.Text = header.misc;
			// Three, two and one decimal places match the formats that CheckMolFm and
			// AdjustEditEntryPanel write back into these boxes.
			this.textBoxRetentionIndex.Text = header.retIndex.ToString("F3");
			this.textBoxMolecularWeight.Text = header.weight.ToString("F2");
			this.textBoxMeltingPoint.Text = header.meltPt.ToString("F1");
			this.textBoxBoilingPoint.Text = header.boilPt.ToString("F1");
			this.checkBoxIncludeInSearch.Checked = header.Deleted == 0 ? true : false;
		}

		private void SetDataDescExisting(string idFmtString, int lEntryNumber)
		{
			string labelText = string.Format(idFmtString, lEntryNumber);
			this.labelDataDescription.Text = labelText;
		}

		private void checkBoxIncludeInSearch_CheckedChanged(object sender, EventArgs e)
		{
			info.usEditEntryPanelChanged = true;
		}

		private void OnChangeEditField(object sender, EventArgs e)
		{
			// usItemChanged is one flag shared by the formula, weight, retention index and
			// temperature boxes; the first of their Leave handlers to run clears it.
			info.usItemChanged = true;
			info.usEditEntryPanelChanged = true;
		}

		// Fields without a Leave check only mark the entry as changed.
		private void OnChangeEntryField(object sender, EventArgs e)
		{
			info.usEditEntryPanelChanged = true;
		}

		private void textBoxMolecularFormula_Leave(object sender, EventArgs e)
		{
			if (info.usItemChanged)
			{
				info.usItemChanged = false;
				// Replaces the weight box with the weight computed from the formula, or with an
				// empty string if the formula cannot be parsed.
				CheckMolFm(info, out info.eep_strBuf1);
				textBoxMolecularWeight.Text = info.eep_strBuf1;
			}
		}

		private void CheckMolFm(PBM_EDITHEADER_INFO pbmEditHeaderInfo, out string rslt)
		{
			double mwComputed;
			pbmEditHeaderInfo.eep_Buf = textBoxMolecularFormula.Text;
			try
			{
				DORMEREX.CoreDA.ParseMolecularFormula(cp, pbmEditHeaderInfo.eep_Buf, out mwComputed);
			}
			catch (CommandProcessorException)
			{
				rslt = string.Empty;
				return;
			}
			// Caps the result at 9999: a computed 12345.6 is shown as "9999.000".
			if (mwComputed > 9999)
				mwComputed = 9999;
			rslt = string.Format("{0:F3}", mwComputed);
		}

		private void textBoxMolecularWeight_Leave(object sender, EventArgs e)
		{
			if (info.usItemChanged)
			{
				info.usItemChanged = false;
				DataFileUtilities.CheckDlgItemRange(textBoxMolecularWeight, 0, 9999, 3);
			}
		}

		private void textBoxMeltingPoint_Leave(object sender, EventArgs e)
		{
			if (info.usItemChanged)
			{
				info.usItemChanged = false;
				DataFileUtilities.CheckDlgItemRange(textBoxMeltingPoint, NULL_TEMPERATURE, DORMEREX.CoreDA.MaxTemp(), 1);
			}
		}

		private void textBoxBoilingPoint_Leave(object sender, EventArgs e)
		{
			if (info.usItemChanged)
			{
				info.usItemChanged = false;
				DataFileUtilities.CheckDlgItemRange(textBoxBoilingPoint, NULL_TEMPERATURE, DORMEREX.CoreDA.MaxTemp(), 1);
			}
		}

		private void textBoxRetentionIndex_Leave(object sender, EventArgs e)
		{
			if (info.usItemChanged)
			{
				info.usItemChanged = false;
				DataFileUtilities.CheckDlgItemRange(textBoxRetentionIndex, 0, 100000, 3);
			}
		}
	}
}
