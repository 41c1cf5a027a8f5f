/*
 * Page one of a compound-entry editor: it copies the fields of one quantitation database entry
 * (m_info.hCpnd) into the dialog's controls and writes the user's edits back into that entry.
 * OnInitDialog fills every combo box, loads the entry through qdbms_EditCompound unless an edit is
 * already pending, then calls SetCpndPage1, which also recomputes and shows calibration results.
 * GetCpndPage1 reverses the copy, turning combo indices and text back into entry fields. Previous,
 * Next and OK all go through ExitPage1, which clamps, stores, validates and then closes or moves
 * to another entry. The Page 2 and Page 3 buttons store the edits, record the wanted page and
 * pending state in m_info, and close with OK.
 */
using System;
using System.Windows.Forms;

using Agilent.MassSpectrometry.MSDChem.QDB;
using static DORMEREX.CoreDA;

namespace CoreDA
{
	/// <summary>
	/// Summary description for FormEditCompounds1.
	/// </summary>
	internal class FormEditCompounds1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Edit state handed in by the constructor: the entry being edited, its database, number,
		/// mode, context and the change flags. Every handler here reads or updates it.
		/// </summary>
		internal DORMEREX.CoreDA.QUANT_EDITCPND_INFO m_info;

		private string m_strHelpPathName;

		/// <summary>
		/// Passed to qutil_PPThouToPct to fill the read-only target relative response box, so that
		/// box always shows this fixed value and never one read from the entry.
		/// </summary>
		private const int QUANT_TGT_RELRESP = 1000;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label labelCompoundName;
		private System.Windows.Forms.TextBox m_textBoxCompoundName;
		private System.Windows.Forms.Label labelConcentrationUnits;
		private System.Windows.Forms.TextBox m_textBoxConcentrationUnits;
		private System.Windows.Forms.GroupBox groupBoxRetentionTimeInformation;
		private System.Windows.Forms.Label labelRetentionTime;
		private System.Windows.Forms.TextBox m_textBoxRetentionTime;
		private System.Windows.Forms.Label labelRelativeRetentionTime;
		private System.Windows.Forms.TextBox m_textBoxRelativeRetentionTime;
		private System.Windows.Forms.Label labelExtractSignalsFrom;
		private System.Windows.Forms.Label labelExtractRTFromMinus;
		private System.Windows.Forms.TextBox m_textBoxRTMinusOffset;
		private System.Windows.Forms.Label labelExtractRTFromPlus;
		private System.Windows.Forms.TextBox m_textBoxRTPlusOffset;
		private System.Windows.Forms.RadioButton m_RadioExtractOffsetMinutes;
		private System.Windows.Forms.RadioButton m_RadioPercentSelect;
		private System.Windows.Forms.Label labelThisIs;
		private System.Windows.Forms.TextBox m_textBoxExtractTimeLow;
		private System.Windows.Forms.TextBox m_textBoxExtractTimeHigh;
		private System.Windows.Forms.Label labelRTRangeTo;
		private System.Windows.Forms.Label labelRTRangeMinutes;
		private System.Windows.Forms.Label labelReferenceSpectrumName;
		private System.Windows.Forms.TextBox m_textBoxReferenceSpectrumName;
		private System.Windows.Forms.GroupBox groupBoxQuantitationParameters;
		private System.Windows.Forms.Label labelQuantType;
		private System.Windows.Forms.ComboBox m_ComboQuantRole;
		private System.Windows.Forms.Label labelSampleISTDConcentration;
		private System.Windows.Forms.TextBox m_textBoxSampleISTDConcentration;
		private System.Windows.Forms.Label labelMeasureResponseBy;
		private System.Windows.Forms.ComboBox m_ComboMeasureResponseBy;
		private System.Windows.Forms.Label labelIdentifyBy;
		private System.Windows.Forms.ComboBox m_ComboIdentBy;
		private System.Windows.Forms.Label labelMaximumNumberOfHits;
		private System.Windows.Forms.TextBox m_textBoxMaximumNumberOfHits;
		private System.Windows.Forms.Label labelSubtractionMethod;
		private System.Windows.Forms.ComboBox m_ComboSubtractionMethod;
		private System.Windows.Forms.GroupBox groupBoxCalibrationInformation;
		private System.Windows.Forms.Label labelCurveFit;
		private System.Windows.Forms.ComboBox m_ComboCurveFit;
		private System.Windows.Forms.ComboBox m_ComboCurveFitWeight;
		private System.Windows.Forms.Label m_labelWeight;
		private System.Windows.Forms.Label m_labelQuadraticCoefficient;
		private System.Windows.Forms.TextBox m_textBoxQuadraticCoefficient;
		private System.Windows.Forms.Label m_labelLinearCoefficient;
		private System.Windows.Forms.TextBox m_textBoxLinearCoefficient;
		private System.Windows.Forms.TextBox m_textBoxConstantCoefficient;
		private System.Windows.Forms.Label m_labelConstantCoefficient;
		private System.Windows.Forms.TextBox m_textBoxRho;
		private System.Windows.Forms.Label labelRhoTitle;
		private System.Windows.Forms.GroupBox groupBoxSignalsForQuantitation;
		private System.Windows.Forms.Label labelQuantSignal;
		private System.Windows.Forms.ComboBox m_ComboQuantSignal;
		private System.Windows.Forms.Label labelMtoZ;
		private System.Windows.Forms.Label labelRelativeResponse;
		private System.Windows.Forms.Label labelPercentUncertainty;
		private System.Windows.Forms.ComboBox m_comboBoxUncertainty;
		private System.Windows.Forms.Label labelTarget;
		private System.Windows.Forms.TextBox m_textBoxTargetMZ;
		private System.Windows.Forms.Label labelQualifier1;
		private System.Windows.Forms.TextBox m_textBoxQualifier1MZ;
		private System.Windows.Forms.TextBox m_textBoxQualifier2MZ;
		private System.Windows.Forms.Label labelQualifier2;
		private System.Windows.Forms.Label labelQualifier3;
		private System.Windows.Forms.TextBox m_textBoxQualifier3MZ;
		private System.Windows.Forms.TextBox m_textBoxTargetRelativeResponse;
		private System.Windows.Forms.TextBox m_textBoxQualifier2RelResp;
		private System.Windows.Forms.TextBox m_textBoxQualifier1RelResp;
		private System.Windows.Forms.TextBox m_textBoxQualifier3RelResp;
		private System.Windows.Forms.TextBox m_textBoxQualifier2PercentUncertainty;
		private System.Windows.Forms.TextBox m_textBoxQualifier1PercentUncertainty;
		private System.Windows.Forms.TextBox m_textBoxQualifier3PercentUncertainty;
		private System.Windows.Forms.Button buttonPrevious;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonPlotCalibrationCurve;
		private System.Windows.Forms.Button buttonPage2;
		private System.Windows.Forms.Button buttonPage3;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Label m_labelGCSignal1ForTarget;
		private System.Windows.Forms.Label m_labelTICForTarget;
		private System.Windows.Forms.Label m_labelGCSignal2ForTarget;

		/// <summary>
		/// Only stores the arguments and builds the controls; the controls are filled later by
		/// OnInitDialog, which the designer code wires to the form's Load event.
		/// </summary>
		internal FormEditCompounds1(DORMEREX.CoreDA.QUANT_EDITCPND_INFO info, string strHelpPathName)
		{
			m_info= info;
			m_strHelpPathName = strHelpPathName;
			InitializeComponent();
		}

		/// <summary>
		/// Combo items must be added before SetCpndPage1 runs, since it selects items by index and
		/// WinForms throws for an index outside the list.
		/// </summary>
		private void OnInitDialog(object sender, EventArgs e)
		{
			ushort context= m_info.usContext;
			// Saved because SetCpndPage1 writes the retention time and offset boxes, whose
			// TextChanged handler sets page1Change; restoring it afterwards keeps plain loading
			// from counting as a user edit.
			bool bTempPage1Change= m_info.page1Change;	// InitDialog resets this flag

			// Load the strings for each combo box.
			// combo box -- Page 1 -> m_ComboCurveFit
			m_ComboCurveFit.Items.Add(Properties.Resources.IDS_QUANT_LINEAR);
			// Order matters: SetPage1CurveInfo decides by index which coefficients show (constant
			// for 0 and 3, quadratic for 3 and 4, relative SD title for 1), and GetCpndPage1
			// stores the index as CurveFitType.
			m_ComboCurveFit.Items.Add(Properties.Resources.IDS_QUANT_AVERAGE_RF);
			m_ComboCurveFit.Items.Add(Properties.Resources.IDS_QUANT_LINEAR_ORIGIN);
			m_ComboCurveFit.Items.Add(Properties.Resources.IDS_QUANT_QUADRATIC);
			m_ComboCurveFit.Items.Add(Properties.Resources.IDS_QUANT_QUADR_ORIGIN);

			// combo box -- Page 1 -> m_ComboCurveFitWeight
			m_ComboCurveFitWeight.Items.Add(Properties.Resources.IDS_QUANT_NO_WEIGHT);
			// The selected index is stored as CurveWeightType and read back from it as an index.
			m_ComboCurveFitWeight.Items.Add(Properties.Resources.IDS_QUANT_INV_WEIGHT);
			m_ComboCurveFitWeight.Items.Add(Properties.Resources.IDS_QUANT_INV_SQ_WEIGHT);

			// combo box -- Page 1 -> m_ComboQuantSignal
			if (m_info.uEnhmode == (uint)Quant_Enh_Mode.QUANT_ENH_MSD)
			{
				// In MSD mode indices 0 to 3 match the IsQuantitatedWith values 0 to 3, which
				// SetCpndPage1 selects directly and ShowQuantSignalItems uses to choose the
				// visible target control.
				m_ComboQuantSignal.Items.Add(Properties.Resources.IDS_QUANT_QSIG_TIC);
				m_ComboQuantSignal.Items.Add(Properties.Resources.IDS_QUANT_QSIG_EIC);
				m_ComboQuantSignal.Items.Add(Properties.Resources.IDS_QUANT_QSIG_GC1);
				m_ComboQuantSignal.Items.Add(Properties.Resources.IDS_QUANT_QSIG_GC2);
			}
			else if (Quant_Enh_Mode.QUANT_ENH_DWEEP==(Quant_Enh_Mode)m_info.uEnhmode)
			{
				// Five entries in this mode; SetCpndPage1 maps stored values to indices 0, 2, 3
				// and 4 through its own table, and GetCpndPage1 reads indices 0 to 4 back.
				m_ComboQuantSignal.Items.Add(Properties.Resources.IDS_QUANT_QSIG_TICSCAN);
				m_ComboQuantSignal.Items.Add(Properties.Resources.IDS_QUANT_QSIG_TICSIM);
				m_ComboQuantSignal.Items.Add(Properties.Resources.IDS_QUANT_QSIG_SCANION);
				m_ComboQuantSignal.Items.Add(Properties.Resources.IDS_QUANT_QSIG_SIMION);
				m_ComboQuantSignal.Items.Add(Properties.Resources.IDS_QUANT_QSIG_SIMGC1);
			}
			else
			{
				// Only two entries here, which fits SetCpndPage1's last branches that only ever
				// produce 0 or 1 from IsQuantitatedWithTIC.
				m_ComboQuantSignal.Items.Add(Properties.Resources.IDS_QUANT_QSIG_TIC);
				m_ComboQuantSignal.Items.Add(Properties.Resources.IDS_QUANT_QSIG_EIC);
			}

			// combo box -- Page 1 -> m_ComboUncertainty
			m_comboBoxUncertainty.Items.Add(Properties.Resources.IDS_QUANT_REL_UNCERT);
			// The index is the entry's QualifierUncertaintyType in both directions.
			m_comboBoxUncertainty.Items.Add(Properties.Resources.IDS_QUANT_ABS_UNCERT);

			// combo box -- Page 1 -> m_ComboMeasureResponseBy
			m_ComboMeasureResponseBy.Items.Add(Properties.Resources.IDS_QUANT_BYAREA);
			// Index 1 means QuantitatedByHeight is true, index 0 false.
			m_ComboMeasureResponseBy.Items.Add(Properties.Resources.IDS_QUANT_BYHEIGHT);

			// combo box -- Page 1 -> m_ComboIdentBy
			m_ComboIdentBy.Items.Add(Properties.Resources.IDS_QUANT_CLOSE_RT);
			// The index is stored as PeakSelectCriterion.
			m_ComboIdentBy.Items.Add(Properties.Resources.IDS_QUANT_CLOSE_RT_QUAL);
			m_ComboIdentBy.Items.Add(Properties.Resources.IDS_QUANT_LARGE_PEAK_RESP);
			m_ComboIdentBy.Items.Add(Properties.Resources.IDS_QUANT_QVALUE);
			m_ComboIdentBy.Items.Add(Properties.Resources.IDS_QUANT_REPORTALL);

			// combo box -- Page 1 -> m_ComboSubtractionMethod
			m_ComboSubtractionMethod.Items.Add(Properties.Resources.IDS_QUANT_RM_XTEND_AREA);
			// The index is stored as QualifierRatioMethod.
			m_ComboSubtractionMethod.Items.Add(Properties.Resources.IDS_QUANT_RM_NOSUB);
			m_ComboSubtractionMethod.Items.Add(Properties.Resources.IDS_QUANT_RM_LOW);
			m_ComboSubtractionMethod.Items.Add(Properties.Resources.IDS_QUANT_RM_AVG);

			// combo box -- Page 1 -> m_ComboQuantRole
			m_ComboQuantRole.Items.Add(Properties.Resources.IDS_QUANT_ROLE_TARGET);
			// ShowQuantRole and GetQuantRole both rely on this order (0 none, 1 IST, 2 ISTD calib,
			// 3 ISTD calib with time reference); reordering changes the roles saved.
			m_ComboQuantRole.Items.Add(Properties.Resources.IDS_QUANT_ROLE_SEMI);
			m_ComboQuantRole.Items.Add(Properties.Resources.IDS_QUANT_ROLE_ISTD);
			m_ComboQuantRole.Items.Add(Properties.Resources.IDS_QUANT_ROLE_ISTD_TR);

			// If the editing has not been pre-loaded, load it now.
			if (m_info.cpndEditPending == false)
			{
				// An add passes 0xFFFF in place of an entry number, any other operation passes
				// entryNo. The call fills m_info.hCpnd, which SetCpndPage1 reads next. When
				// cpndEditPending is set, as the Page 2 and Page 3 buttons leave it, the existing
				// hCpnd is kept with its unsaved edits.
				DORMEREX.CoreDA.qdbms_EditCompound(
					m_info, 
					(m_info.operation == (int)CompoundOperation.ADD_CPND_OP) ?
						(ushort)0xFFFF :
						(ushort)m_info.entryNo, 
					out m_info.hCpnd
				);

			}

			SetCpndPage1();
			m_info.page1Change = bTempPage1Change;

			// on add operation, ensure the next and previous buttons are disabled
			ushort numCpnd= (ushort)m_info.quantDatabase.GetSizeInEntries();
			buttonPrevious.Enabled= (m_info.entryNo > 0) && !(m_info.operation == (int)CompoundOperation.ADD_CPND_OP);
			// On an empty database numCpnd - 1 is -1, so Next stays disabled for entryNo 0; both
			// buttons are disabled for an add whatever the numbers.
			buttonNext.Enabled= ((short)m_info.entryNo < (numCpnd-1)) && !(m_info.operation == (int)CompoundOperation.ADD_CPND_OP);

			// The MS-specific controls are disabled only in the MS analysis context and enabled in
			// any other.
			bool bEnableMSControls=( Quant_Context.QUANT_CONTEXT_MSANALYSIS != (Quant_Context)context );
			EnableMSSpecificControls( bEnableMSControls );
		}

		/// <summary>
		/// Disabling the signals group box also disables every control inside it in WinForms, so
		/// the individual settings only take visible effect when the group is enabled.
		/// </summary>
		private void EnableMSSpecificControls(bool fEnable)
		{
			labelQualifier1.Enabled= fEnable;
			labelQualifier2.Enabled= fEnable;
			labelQualifier3.Enabled= fEnable;
			labelReferenceSpectrumName.Enabled= fEnable;
			labelQuantSignal.Enabled= fEnable;
			labelSubtractionMethod.Enabled= fEnable;
			labelReferenceSpectrumName.Enabled= fEnable;
			labelSubtractionMethod.Enabled= fEnable;
			m_textBoxQualifier1MZ.Enabled= fEnable;
			m_textBoxQualifier2MZ.Enabled= fEnable;
			m_textBoxQualifier3MZ.Enabled= fEnable;
			m_textBoxQualifier1RelResp.Enabled= fEnable;
			m_textBoxQualifier2RelResp.Enabled= fEnable;
			m_textBoxQualifier3RelResp.Enabled= fEnable;
			m_textBoxQualifier1PercentUncertainty.Enabled= fEnable;
			m_textBoxQualifier2PercentUncertainty.Enabled= fEnable;
			m_textBoxQualifier3PercentUncertainty.Enabled= fEnable;
			groupBoxSignalsForQuantitation.Enabled= fEnable;
			labelPercentUncertainty.Enabled= fEnable;
			labelMtoZ.Enabled= fEnable;
			labelRelativeResponse.Enabled= fEnable;
			labelQuantSignal.Enabled= fEnable;
			m_textBoxTargetRelativeResponse.Enabled= fEnable;
			m_comboBoxUncertainty.Enabled= fEnable;
			m_textBoxTargetMZ.Enabled= fEnable;
			labelTarget.Enabled= fEnable;
		}

		/// <summary>
		/// Exactly one of four controls in the target slot is shown: 0 the TIC label, 1 the m/z
		/// text box, 2 the GC1 label, 3 the GC2 label. Any other value hides all four. SetCpndPage1
		/// converts stored values to this range first, so in DWEEP mode -1 shows the TIC label and
		/// -2 the m/z box.
		/// </summary>
		private void ShowQuantSignalItems(short Selection)
		{
			System.Windows.Forms.Control[] aCtrl= new System.Windows.Forms.Control[4];
			bool[] bVisible= new bool[4];

			aCtrl[0] = m_textBoxTargetMZ;
			aCtrl[1] = m_labelTICForTarget;
			aCtrl[2] = m_labelGCSignal1ForTarget;
			aCtrl[3] = m_labelGCSignal2ForTarget;
			bVisible[0] = (1==Selection);
			bVisible[1] = (Selection==0);
			bVisible[2] = (2==Selection);
			bVisible[3] = (3==Selection);

			for( short jj=0; jj<=3; jj++ )
			{
				aCtrl[jj].Visible = bVisible[jj];
			}
		}

        /// <summary>
        /// Copies the entry into the controls and, through SetPage1CurveInfo, recalculates the
        /// calibration. It runs from OnInitDialog and again after ExitPage1 moves to another entry,
        /// so it sets every field rather than relying on earlier contents.
        /// </summary>
        private void SetCpndPage1()
		{
			// set the dialog fields to the values from the entry.

			// which entry is in view and what is it called?
			DORMEREX.CoreDA.QUANT_EDITCPND_INFO th= m_info;
			ushort entryNo= th.entryNo;
			Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY hCpnd= th.hCpnd;
			Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY hRelatedIstdCpnd;
			// Is this entry an ISTD target?
			bool fIsIstdAnalyte;
			// ISTD relations are only queried when the database holds entries; otherwise the entry
			// counts as no ISTD analyte and has no related ISTD.
			if ((ushort)th.quantDatabase.GetSizeInEntries()>0)
			{
				fIsIstdAnalyte=th.quantDatabase.IsIstdAnalyte(hCpnd);
				th.quantDatabase.GetRelatedIstd(hCpnd, out hRelatedIstdCpnd);
			}
			else
			{
				fIsIstdAnalyte=false;
				hRelatedIstdCpnd=null;
			}

			// Update the title to show this is edit cpnd dlg
			string text= Properties.Resources.IDS_QUANT_EDIT_CPND_TITLE;
			text = string.Format(text, entryNo+1, 1);	// 0-based entryNo -> 1-based
			this.Text = text;

			// retention time
			DORMEREX.CoreDA.qutil_MsecToMin(hCpnd.TargetRTMsec, out text);
			m_textBoxRetentionTime.Text = text;
			// The relative retention time box and its label are visible only when this entry is an
			// ISTD analyte, the case in which a related ISTD retention time exists.
			m_textBoxRelativeRetentionTime.Visible=fIsIstdAnalyte;
			labelRelativeRetentionTime.Visible=fIsIstdAnalyte;

			// target mass to quantitate against
			short quantWith;
			// In MSD mode the target m/z text is filled only when the entry quantitates with value
			// 1; values 0, 2 and 3 show an empty box, matching ShowQuantSignalItems, which hides
			// the box for them.
			if ((uint)Quant_Enh_Mode.QUANT_ENH_MSD==th.uEnhmode)
			{
				quantWith= hCpnd.IsQuantitatedWith;
				if (1==quantWith)
				{
					quantWith=1;
					DORMEREX.CoreDA.qutil_20amuToAmu(hCpnd.TargetMz20ths, out text);
				}
				else if (2==quantWith)
				{
					text= string.Empty;
				}
				else if (3==quantWith)
				{
					text= string.Empty;
				}
				else if (0==quantWith)	// TIC
				{
					text= string.Empty;
				}
			}
			else if ((uint)Quant_Enh_Mode.QUANT_ENH_DWEEP==th.uEnhmode)
			{
				// In DWEEP mode the stored value can also be negative: 1 and -2 show the target
				// m/z converted from twentieths, while -1, 0, 2 and 3 show an empty box.
				quantWith= hCpnd.IsQuantitatedWith;
				if (1==quantWith)
				{
					quantWith=1;
					DORMEREX.CoreDA.qutil_20amuToAmu(hCpnd.TargetMz20ths, out text);
				}
				else if (-1==quantWith)	// SIM_ION
				{
					quantWith = (short)-1;
					text= string.Empty;
				}
				else if (-2==quantWith)	// SIM_TIC
				{
					quantWith = (short)-2;
					DORMEREX.CoreDA.qutil_20amuToAmu(hCpnd.TargetMz20ths, out text);
				}
				else if (2==quantWith)
				{
					text= string.Empty;
				}
				else if (3==quantWith)
				{
					text= string.Empty;
				}
				else if (0==quantWith)	// TIC
				{
					text= string.Empty;
				}
			}
			else if ( hCpnd.IsQuantitatedWithTIC )
			{
				quantWith=0;
				text= string.Empty;
			}
			else
			{
				quantWith=1;
				DORMEREX.CoreDA.qutil_20amuToAmu(hCpnd.TargetMz20ths, out text);
			}

			m_textBoxTargetMZ.Text = text;

			// quant with TIC, EIC, or a qualifier?
			System.Windows.Forms.ComboBox cbo1= m_ComboQuantSignal;
			// DWEEP stored values are translated to combo indices, and the negative ones are
			// rewritten for ShowQuantSignalItems: -1 selects index 2 and shows the TIC label, -2
			// selects index 3 and shows the m/z box. Other modes use the value as the index
			// directly, so it must fall inside the list built in OnInitDialog.
			if ((uint)Quant_Enh_Mode.QUANT_ENH_DWEEP == th.uEnhmode)
			{
				if (-1 == quantWith)
				{
					cbo1.SelectedIndex = 2;	// SCAN_ION combo
					quantWith = 0;					// EIC 
				}
				else if (-2 == quantWith)
				{
					cbo1.SelectedIndex = 3;	// SIM_TIC combo
					quantWith = 1;					// EIC 
				}
				else if (0 == quantWith)
				{
					cbo1.SelectedIndex = 0;	// TIC combo
				}
				else if (1 == quantWith)
				{
					cbo1.SelectedIndex = 2;	// SCAN_ION combo
				}
				else if (2 == quantWith)
				{
					cbo1.SelectedIndex = 4;	// SIM_GC1 combo
				}
			}
			else
			{
				cbo1.SelectedIndex = quantWith;
			}
			ShowQuantSignalItems(quantWith);


			// rel response of target
			DORMEREX.CoreDA.qutil_PPThouToPct(QUANT_TGT_RELRESP, out text);
			m_textBoxTargetRelativeResponse.Text = text;

			// extraction bounds
			
			double leftWindow= hCpnd.RTDeltaLeft;
			double rightWindow=hCpnd.RTDeltaRight;
			ushort windowType=hCpnd.ExtractWindowType;
			text = String.Format("{0:F3}", leftWindow);	// minutes display always
			m_textBoxRTMinusOffset.Text = text;
			text = String.Format("{0:F3}", rightWindow);	// minutes display always
			m_textBoxRTPlusOffset.Text = text;
			m_RadioExtractOffsetMinutes.Checked=(windowType==0);	// minutes since 'WINDOW_EDIT_MINUTES==0'
			
			// A related ISTD retention time is passed only for ISTD analytes; 0 makes
			// edcpd_UpdateRtFields show a relative retention time of 0.000.
			uint u32IstdRTMsec;
			if (fIsIstdAnalyte)
				u32IstdRTMsec= hRelatedIstdCpnd.TargetRTMsec;
			else
				u32IstdRTMsec= 0;
			// Must follow the text box writes above, because edcpd_UpdateRtFields reads the
			// retention time and offsets from the boxes, not from the entry.
			edcpd_UpdateRtFields(u32IstdRTMsec);

			// Qualifiers are addressed by zero-based index 0 to 2, one row of three text boxes
			// each.
			DisplayQualifierIonInformation(hCpnd, 0, m_textBoxQualifier1MZ, m_textBoxQualifier1RelResp, m_textBoxQualifier1PercentUncertainty);
			DisplayQualifierIonInformation(hCpnd, 1, m_textBoxQualifier2MZ, m_textBoxQualifier2RelResp, m_textBoxQualifier2PercentUncertainty);
			DisplayQualifierIonInformation(hCpnd, 2, m_textBoxQualifier3MZ, m_textBoxQualifier3RelResp, m_textBoxQualifier3PercentUncertainty);

			// uncertainty 
			cbo1= m_comboBoxUncertainty;
			ushort qType = hCpnd.QualifierUncertaintyType;
			cbo1.SelectedIndex = (int)qType;

			// name of the cpnd
			m_textBoxCompoundName.Text = hCpnd.CompoundName;

			// Concentration units
			m_textBoxConcentrationUnits.Text = hCpnd.ConcentrationUnitsName;

			// curve fit type
			ushort fittype = hCpnd.CurveFitType;
			// The stored codes for fit type, weighting, peak selection and ratio method are used
			// directly as combo indices, so each must be inside its list or the assignment throws.
			m_ComboCurveFit.SelectedIndex = (int)fittype;

			//  curve fit weighting
			ushort weight = hCpnd.CurveWeightType;
			m_ComboCurveFitWeight.SelectedIndex = (int)weight;

			// peak selection
			ushort peaksel = hCpnd.PeakSelectCriterion;
			m_ComboIdentBy.SelectedIndex = (int)peaksel;

			// qualifier ratio
			ushort QRatioMethod= hCpnd.QualifierRatioMethod;
			m_ComboSubtractionMethod.SelectedIndex = (int)QRatioMethod;

			// Measure peak response by AREA or HEIGHT
			m_ComboMeasureResponseBy.SelectedIndex= (hCpnd.QuantitatedByHeight==true) ? 1 : 0;

			// Max hits to report
			ushort maxHits= hCpnd.MaxHitsToReport;
			// The raw stored count is shown; clamping to 1 through 9 only happens in CheckMaxHits
			// on leaving the page.
			m_textBoxMaximumNumberOfHits.Text = maxHits.ToString();

			// reference spectrum
			text= hCpnd.ReferenceSpectrumName;
			m_textBoxReferenceSpectrumName.Text = text;

			// Must come after the curve fit and weight combos are set, because SetPage1CurveInfo
			// reads them and writes them back into the entry before recalculating.
			SetPage1CurveInfo(hRelatedIstdCpnd, fIsIstdAnalyte, hCpnd);

			// The following changes when the combo box contents are changed:
			double doubSampleISTDConc= 0;

			bool fIsIstd;
			bool fIsTimeReference;
			fIsIstd= hCpnd.IsIstd;
			fIsTimeReference= hCpnd.IsTimeReference;
            // The role combo is derived from the ISTD and time reference flags plus the entry's
            // istd_peak_ value.
            ShowQuantRole(hCpnd, fIsIstd, fIsTimeReference);

			// Sample ISTD Conc
			doubSampleISTDConc= hCpnd.SampleIstdConc;
			// Shown with three decimals, e.g. 2.5 becomes "2.500", for every entry, though the box
			// is only visible for an ISTD.
			text = String.Format("{0:F3}", doubSampleISTDConc);
			m_textBoxSampleISTDConcentration.Text = text;

			// Show sample concentration field if this compound is the ISTD
			ShowISTDOnlyControls(fIsIstd);
		}

		/// <summary>
		/// The sample ISTD concentration box and its label are visible only when the entry is an
		/// ISTD.
		/// </summary>
		private void ShowISTDOnlyControls(bool is_istd)
		{
			labelSampleISTDConcentration.Visible=is_istd;
			m_textBoxSampleISTDConcentration.Visible=is_istd;
		}
		
		private void ShowQuantRole(Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY hCpnd, bool fISTD, bool fTR)
		{
			const bool IS_ISTD=true;
			
			// Mapping, the inverse of GetQuantRole: not an ISTD with istd_peak_ -1 gives 0, with
			// istd_peak_ 0 gives 1, and any other istd_peak_ stays at 0; an ISTD gives 3 when it
			// is a time reference and 2 otherwise.
			ushort nCurSel = 0;
			System.Windows.Forms.ComboBox cbo= m_ComboQuantRole;
			if (fISTD==false)
			{
				if (-1==hCpnd.istd_peak_)
				{
					nCurSel=0;
				}
				else if (0==hCpnd.istd_peak_)
				{
					nCurSel=1;
				}

				cbo.SelectedIndex = nCurSel;

			}
			// Is ISTD
			else if (fISTD==IS_ISTD)
			{
				if (fTR)
				{
					nCurSel=3;
				}
				else
				{
					nCurSel=2;
				}
				cbo.SelectedIndex = nCurSel;	// "ISTD Calib" 
			}
			// Is able to be an ISTD
			else
			{
				nCurSel=0;
				cbo.SelectedIndex = nCurSel;	// "Unknown w/ISTD"
			}
		}

		// Used to select appropriate curve fit method.  Contains additional workaround for
		// Enhanced Mode processing, removing the need for UpdateQuantCombos.  Calibrates
		// new compound on page one, only when necessary, and plots should be consistent with
		// quantitation.
		private void SetPage1CurveInfo(Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY relatedIstdCpnd, bool fIsIstdAnalyte, Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY quantCompoundEntry)
		{
			// Reads the fit and weight from the combos, not the entry, writes them into the entry,
			// and then shows the coefficients and rho from th.pQuantState.calibPlotData after
			// calib_SetCalibData; fCurveValid from that call decides whether any number is shown,
			// and false leaves every result box empty.
			DORMEREX.CoreDA.QUANT_EDITCPND_INFO th= this.m_info;
			ushort k, l;

			// Get existing values in panel
			k = (ushort)m_ComboCurveFit.SelectedIndex;
			l = (ushort)m_ComboCurveFitWeight.SelectedIndex;

			quantCompoundEntry.CurveFitType = k;
			quantCompoundEntry.CurveWeightType = l;

			bool fCurveValid;
			DORMEREX.CoreDA.calib_SetCalibData(th.cp, th.pQuantState, quantCompoundEntry, relatedIstdCpnd, out fCurveValid, null);
			DORMEREX.CoreDA.QUANT_CALIB_PLOT_DATA plotData = th.pQuantState.calibPlotData;

			// format display
			string label;
			String fmt = "{0:E2}";

			// Visibility by fit index: the constant shows for 0 and 3, the linear term always, the
			// quadratic for 3 and 4, and the weight combo for every index but 1; e.g. index 4
			// shows the quadratic and weight but hides the constant.
			bool doDisplay= (k==3 || k==0);
			m_textBoxConstantCoefficient.Visible = doDisplay;
			m_labelConstantCoefficient.Visible = doDisplay;
			if (fCurveValid)
			{
				// The E2 format keeps three significant digits, so 0.00123 shows as "1.23E-003".
				label= String.Format(fmt, plotData.coeff[0]);		// constant term
			}
			else
			{
				label=string.Empty;
			}
			m_textBoxConstantCoefficient.Text = label;

			if (fCurveValid)
			{
				label= String.Format(fmt, plotData.coeff[1]);
			}
			else
			{
				label=string.Empty;
			}
			m_textBoxLinearCoefficient.Text = label;

			doDisplay = (k==4 || k==3);
			if (fCurveValid && doDisplay)
			{
				label= String.Format(fmt, plotData.coeff[2]);		// 3rd term
			}
			else
			{
				label=string.Empty;
			}
			m_textBoxQuadraticCoefficient.Visible = doDisplay;
			m_labelQuadraticCoefficient.Visible = doDisplay;
			m_textBoxQuadraticCoefficient.Text = label;
			// Index 1 titles the statistic as a relative SD, every other listed index as a
			// correlation coefficient.
			switch (k)
			{
				case 0:
				case 2:
				case 3:
				case 4:
				{
					label = Properties.Resources.IDS_QUANT_CORR_COEFF;	// Corr. Coeff
					break;
				}
				case 1:
				{
					label = Properties.Resources.IDS_QUANT_REL_RSD;	    // Rel. SD
					break;
				}
				default:
				{
					label=string.Empty;
					break;
				}
			}

			String title = label;
			labelRhoTitle.Text = title;
			if (fCurveValid)
			{
				// For index 1 rho is shown as a percent with eleven decimals, so 0.0523 becomes
				// "5.23000000000%"; other fits show rho itself with six decimals, e.g. "0.998765".
				if (k==1)
				{
					label= String.Format("{0:F11}%", plotData.rho*100.0);	// compute percent
				}
				else
				{
					label= String.Format("{0:F6}", plotData.rho);
				}
			}
			else
			{
				label=string.Empty;
			}
			m_textBoxRho.Text = label;

			// Weight used to create equation
			doDisplay = (k==2 || k==0 || k==3 || k==4);
			m_ComboCurveFitWeight.Visible = doDisplay;
			m_labelWeight.Visible = doDisplay;
		}

		//- uses 'Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY' class but not database pointer
		private void DisplayQualifierIonInformation(Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY compound, ushort iQualifierIndexZeroBased, 
			System.Windows.Forms.TextBox textBoxQualifierMZ, System.Windows.Forms.TextBox textBoxQualifierRelResp, System.Windows.Forms.TextBox textBoxQualifierPercentUncertainty )
		{
			// A missing qualifier leaves all three boxes empty. Otherwise the m/z is converted
			// from twentieths, and the relative response and uncertainty, stored as fractions, are
			// multiplied by 100 and shown with two decimals, so 0.455 shows as "45.50".
			string strVal = string.Empty;
			bool fNullQual= !compound.QualifierExists(iQualifierIndexZeroBased);
			if( false == fNullQual )
			{
				DORMEREX.CoreDA.qutil_20amuToAmu((short)compound.GetQualifierMz20ths(iQualifierIndexZeroBased), out strVal);
			}

			textBoxQualifierMZ.Text = strVal;

			if(false == fNullQual) 
			{
				double doub = compound.GetQualifierRelResp(iQualifierIndexZeroBased);
				strVal = String.Format("{0:F2}", doub*100);
			}
			textBoxQualifierRelResp.Text = strVal;

            if (false == fNullQual)
            {
                double doub = compound.GetQualifierPctUncertainty(iQualifierIndexZeroBased);
                strVal = String.Format("{0:F2}", doub * 100);
            }
            else
            {
                // a missing qualifier shows an empty field
                strVal="";
            }
			textBoxQualifierPercentUncertainty.Text = strVal;
		}

		// use when RT numbers are changed
		private void edcpd_UpdateRtFields(uint u32IstdRTMsec)
		{
			// Recomputes the extraction window from what the boxes hold now, including unsaved
			// edits, rather than from the entry. The minutes radio maps to window type 0, anything
			// else to 1, the same encoding GetCpndPage1 stores.
			ushort u16WindowType= (ushort)((m_RadioExtractOffsetMinutes.Checked) ? 0 : 0x1);

			// compute extract window
			string retentionTimeText= m_textBoxRetentionTime.Text;
			uint u32TgtRTMsec;
			DORMEREX.CoreDA.qutil_MinToMsec(out u32TgtRTMsec, retentionTimeText);

			double dblOffsetMinutesLeft, dblOffsetMinutesRight;
			// RetrieveDbl yields 0 for text that does not parse, so a blank offset acts as a
			// zero-width side.
			RetrieveDbl(m_textBoxRTMinusOffset, out dblOffsetMinutesLeft);
			RetrieveDbl(m_textBoxRTPlusOffset, out dblOffsetMinutesRight);
			uint extractRTStartMsec, extractRTEndMsec;
			QUANT_CPNDENTRY.GetRtBounds(
				u32TgtRTMsec,
				dblOffsetMinutesLeft,
				dblOffsetMinutesRight,
				u16WindowType,
				out extractRTStartMsec,
				out extractRTEndMsec);

			// display those bounds and update related ISTD, if there is one
			double doubTgtRT, doubExtractRTEnd, doubExtractRTStart;
			// Milliseconds become minutes by dividing by 60000, so 300000 msec shows as 5.000.
			doubTgtRT = u32TgtRTMsec / 60000.0;
			doubExtractRTEnd = extractRTEndMsec / 60000.0;
			doubExtractRTStart = extractRTStartMsec / 60000.0;

			m_textBoxExtractTimeLow.Text = String.Format("{0:F3}", doubExtractRTStart);
			m_textBoxExtractTimeHigh.Text = String.Format("{0:F3}", doubExtractRTEnd);
			// The retention time box is rewritten in its normalized three-decimal form; when the
			// text differs this raises TextChanged, which OnRetentionTimeFieldChanged records as a
			// change.
			m_textBoxRetentionTime.Text = string.Format("{0:F3}", doubTgtRT);

			double doubIstdRT = u32IstdRTMsec / 60000.0;
			// A zero ISTD time gives 0.0 and avoids dividing by zero; a target at 6.000 min with
			// its ISTD at 5.000 min gives 1.200.
			double doubRelRet = (u32IstdRTMsec == 0) ? 0.0 : (doubTgtRT / doubIstdRT);
			if (m_textBoxRelativeRetentionTime != null)
			{
				m_textBoxRelativeRetentionTime.Text = String.Format("{0:F3}", doubRelRet);
			}
		}

        /// <summary>
        /// Double.TryParse sets the result to 0 when parsing fails and uses the current culture's
        /// number format.
        /// </summary>
        private void RetrieveDbl(Control control, out double rslt)
        {
            Double.TryParse(control.Text, out rslt);
        }

		/// <summary>
		/// Both navigation buttons share ExitPage1, which tells them apart by the button object
		/// passed in.
		/// </summary>
		private void buttonPrevious_Click(object sender, EventArgs e)
		{
			ExitPage1(buttonPrevious);
		}

		private void buttonNext_Click(object sender, EventArgs e)
		{
			ExitPage1(buttonNext);
		}

		/// <summary>
		/// Order matters: max hits is clamped first so GetCpndPage1 stores the clamped value, and
		/// validation runs on the entry after the edits are stored. An invalid entry shows the
		/// message and returns with the dialog open and no flag changed.
		/// </summary>
		private void ExitPage1(Button button)
		{
			// some fields we don't validate
			CheckMaxHits();

			// store the dialog page1 edits in cpnd entry 
			GetCpndPage1();

			// additional entry verification
			string strErrorMessage;
			bool bEntryIsValid= m_info.hCpnd.ValidateEntry(out strErrorMessage);
			if (!bEntryIsValid)
			{
				MessageBox.Show(strErrorMessage);
				return;
			}

			// Out-of-date ISTD entries are updated automatically, without querying the user.
			bool dialog_OK;
			// A true dialog_OK returns here, keeping this page open on the same entry and leaving
			// the change flags set.
			DORMEREX.CoreDA.edcpd_HandleUpdateFromPanel(this, m_info, out dialog_OK );
			if (dialog_OK == true)
			{
				return;
			}

			// Compared by reference: only the OK button closes the dialog with OK; Previous and
			// Next move to another entry.
			if (buttonOK == button)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				// SetCpndPage1 then refreshes every control from m_info, so whatever
				// edcpd_HandleNextOrPrev leaves in entryNo and hCpnd is what is displayed.
				DORMEREX.CoreDA.edcpd_HandleNextOrPrev(buttonPrevious, buttonNext, buttonOK, button, m_info);
				SetCpndPage1();
			}

			// By this point, all page fields should have been updated. Since the dialog changes page, restore
			// the indicator flags to default (i.e., false because any relevant change would have been updated).
			m_info.cpndEditPending= false;

			// the dirty flag has been moved to the scope of the parent thread. now that CppQuant no longer
			// has single-brained member variables in the 2x2 dlg set, it can't track local changes from child
			// dlgs.  we now do it as the parent dlg, 'FormEditCompounds.cs'.
			m_info.page1Change = false;
			// Cleared after SetCpndPage1 on purpose, because filling the boxes for the new entry
			// sets page1Change through TextChanged.
			m_info.page2Change = false;
			m_info.page3Change = false;
		}

        // check for invalid input
		private void GetCpndPage1()
		{
			// retrieve the data
			QuantDatabaseCompoundRoles QuantRole=unchecked((QuantDatabaseCompoundRoles)(-1));

			// Copies every control back into th.hCpnd with no validation beyond parse fallbacks;
			// ExitPage1 validates afterwards, while the Page 2, Page 3 and plot buttons call this
			// without validating. The initial role value is always replaced, since every branch of
			// GetQuantRole assigns one.
			bool fTimeReference;
			DORMEREX.CoreDA.QUANT_EDITCPND_INFO th= m_info;
			QUANT_CPNDENTRY curCpnd= th.hCpnd;

			// reset the dlg cpnd with the edits
			//
			string retentionTimeText= m_textBoxRetentionTime.Text;
			uint u32TargetRetTimeMsec;
			DORMEREX.CoreDA.qutil_MinToMsec(out u32TargetRetTimeMsec, retentionTimeText);
			// The minutes text becomes milliseconds, the inverse of qutil_MsecToMin in
			// SetCpndPage1.
			curCpnd.TargetRTMsec=u32TargetRetTimeMsec;	// from minutes retention time field

			int nCurSel= m_ComboQuantSignal.SelectedIndex;

			if ((uint)Quant_Enh_Mode.QUANT_ENH_DWEEP==th.uEnhmode)
			{
				// DWEEP indices: 0 TIC, 1 TIC with target m/z -1, 2 positive target m/z, 3 negated
				// target m/z, 4 GC1. Indices 1 and 3 also write the entry into the database and
				// set the method dirty flag at once; the others only change the entry object.
				if (0==nCurSel)	// TIC
				{
					curCpnd.IsQuantitatedWithTIC=true;
					curCpnd.SetQuantWithGCSig((ushort)Quant_GC_Sig.QUANTWITH_NON);
				}
				else if (1==nCurSel)	// sim tic - same as tic, only you can set the target mz
				{
					curCpnd.IsQuantitatedWithTIC=true;
					curCpnd.SetQuantWithGCSig((ushort)Quant_GC_Sig.QUANTWITH_NON);
					curCpnd.TargetMz20ths=-1;		// scan
					th.quantDatabase.UpdateEntry(th.hCpnd, (short)th.entryNo);
					DORMEREX.CoreDA.SetMethodDirtyFlag(th.cp);
				}
				else if (4==nCurSel)	// SIM_GC1
				{
					curCpnd.SetQuantWithGCSig((ushort)Quant_GC_Sig.QUANTWITH_GC1);
				}
				else if (2==nCurSel)	// SCAN_ION, dlg EIC flag returns 0 for SCAN, 1 for SIM_ION
				{
					curCpnd.SetQuantWithGCSig((ushort)Quant_GC_Sig.QUANTWITH_NON);
					retentionTimeText= m_textBoxTargetMZ.Text;
					ushort doub;
					DORMEREX.CoreDA.qutil_AmuTo20amu(out doub, retentionTimeText);
					curCpnd.TargetMz20ths=(short)doub;	// mz
				}
				else if (3==nCurSel)	// SIM_ION, dlg EIC flag returns -1 for SIM_TIC
				{
					curCpnd.SetQuantWithGCSig((ushort)Quant_GC_Sig.QUANTWITH_NON);
					retentionTimeText= m_textBoxTargetMZ.Text;
					ushort doub;
					DORMEREX.CoreDA.qutil_AmuTo20amu(out doub, retentionTimeText);
					// The same typed m/z is stored with opposite signs for index 2 and index 3, so
					// the sign alone separates them in the entry.
					curCpnd.TargetMz20ths=(short)-(doub);	// mz
					
					// needed because SIM TIC (-1) == SCAN (-1)?
					th.quantDatabase.UpdateEntry(th.hCpnd, (short)th.entryNo);
					DORMEREX.CoreDA.SetMethodDirtyFlag(th.cp);
				}
			}
			else	// old-style enhanced mode so handle TIC and GC flags
			{
				// Index 0 is TIC, 2 is GC1, 3 is GC2, and any other index, including 1 and an
				// unselected -1, reads the target m/z from its text box.
				if (0==nCurSel)	// TIC
				{
					curCpnd.IsQuantitatedWithTIC=true;
					curCpnd.SetQuantWithGCSig((ushort)Quant_GC_Sig.QUANTWITH_NON);
				}
				else if (2==nCurSel)	// GC1
				{
					curCpnd.SetQuantWithGCSig((ushort)Quant_GC_Sig.QUANTWITH_GC1);
				}
				else if (3==nCurSel) 	// GC2
				{
					curCpnd.SetQuantWithGCSig((ushort)Quant_GC_Sig.QUANTWITH_GC2);
				}
				else	// MSD
				{
					curCpnd.SetQuantWithGCSig((ushort)Quant_GC_Sig.QUANTWITH_NON);
					retentionTimeText= m_textBoxTargetMZ.Text;
					ushort doub;
					DORMEREX.CoreDA.qutil_AmuTo20amu(out doub, retentionTimeText);
					curCpnd.TargetMz20ths=(short)doub;	// mz
				}
			}

            // Same encoding as edcpd_UpdateRtFields: minutes radio checked gives type 0, anything
            // else 1.
            ushort u16BoundType = (ushort)((m_RadioExtractOffsetMinutes.Checked) ? 0 : 0x1);

			retentionTimeText= m_textBoxRTMinusOffset.Text;
            double dblOffsetLeft;
            // An offset that does not parse is stored as 0.
            Double.TryParse(retentionTimeText, out dblOffsetLeft);

            retentionTimeText= m_textBoxRTPlusOffset.Text;
            double dblOffsetRight;
            Double.TryParse(retentionTimeText, out dblOffsetRight);

			curCpnd.RTDeltaLeft = dblOffsetLeft;
			curCpnd.RTDeltaRight = dblOffsetRight;
			curCpnd.ExtractWindowType = u16BoundType;

			// qualifiers
			RetrieveQualifierIonInformation(curCpnd, 0, m_textBoxQualifier1MZ, m_textBoxQualifier1RelResp, m_textBoxQualifier1PercentUncertainty);
			RetrieveQualifierIonInformation(curCpnd, 1, m_textBoxQualifier2MZ, m_textBoxQualifier2RelResp, m_textBoxQualifier2PercentUncertainty);
			RetrieveQualifierIonInformation(curCpnd, 2, m_textBoxQualifier3MZ, m_textBoxQualifier3RelResp, m_textBoxQualifier3PercentUncertainty);

			// relative uncertainty type
			int nCurSelUncert= Math.Max(0, m_comboBoxUncertainty.SelectedIndex);
			curCpnd.QualifierUncertaintyType= (ushort)nCurSelUncert;

			// compound name
			curCpnd.CompoundName= m_textBoxCompoundName.Text;

			// concentration units
            curCpnd.ConcentrationUnitsName = m_textBoxConcentrationUnits.Text;

			// curve fit type
			nCurSel = Math.Max(0, m_ComboCurveFit.SelectedIndex);
			curCpnd.CurveFitType = (ushort)nCurSel;

			// weighting factor
			nCurSel = Math.Max(0, m_ComboCurveFitWeight.SelectedIndex);
			curCpnd.CurveWeightType = (ushort) nCurSel;

			// peak selection criterion
			nCurSel = Math.Max(0, m_ComboIdentBy.SelectedIndex);
			curCpnd.PeakSelectCriterion = (ushort)nCurSel;

			// qualifier ratio method
			nCurSel = Math.Max(0, m_ComboSubtractionMethod.SelectedIndex);
			curCpnd.QualifierRatioMethod = (ushort)nCurSel;

			// quant by area or height?
			nCurSel = Math.Max(0, m_ComboMeasureResponseBy.SelectedIndex);
			// Index 0 stores area, any other index stores height.
			curCpnd.QuantitatedByHeight = (ushort)nCurSel==0 ? false : true;

			// max hits to report
            string text= m_textBoxMaximumNumberOfHits.Text;
            ushort nCurSelMaxHits;
            // Text that is not a whole number from 0 to 65535 stores 0. Only ExitPage1 runs
            // CheckMaxHits first; the page and plot buttons reach here with the raw text.
            if (!ushort.TryParse(text, out nCurSelMaxHits))
            {
                nCurSelMaxHits = 0;
            }

			curCpnd.MaxHitsToReport = nCurSelMaxHits;

			// spectrum reference
			text= m_textBoxReferenceSpectrumName.Text;
			curCpnd.ReferenceSpectrumName = text;

			// sample istd conc
			text= m_textBoxSampleISTDConcentration.Text;
            double dblSampleIstdConc;
            // A concentration that does not parse is stored as 0.
            Double.TryParse(text, out dblSampleIstdConc);
			curCpnd.SampleIstdConc = dblSampleIstdConc;

			// quant role
			QuantRole = GetQuantRole(QuantRole, out fTimeReference);
            curCpnd.SetQuantRole(QuantRole, fTimeReference);
		}//end GetCpndPage1()

        /// <summary>
        /// Combo index to role: 0 none, 1 IST, 2 ISTD calib, 3 ISTD calib with time reference. Any
        /// other index, including -1 when nothing is selected, takes the default branch and yields
        /// the time reference role.
        /// </summary>
        private QuantDatabaseCompoundRoles GetQuantRole(QuantDatabaseCompoundRoles QuantRole, out bool pfTR)
        {
            switch (m_ComboQuantRole.SelectedIndex)
            {
                case 0: // Unknown w/ISTD
                    QuantRole = QuantDatabaseCompoundRoles.NONE;
                    pfTR = false;
                    break;
                case 1: // Semiquant
                    QuantRole = QuantDatabaseCompoundRoles.IST;
                    pfTR = false;
                    break;
                case 2: // ISTD Calib
                    QuantRole = QuantDatabaseCompoundRoles.ISTD_CALIB;
                    pfTR = false;
                    break;
                case 3: // TR
                default:
                    QuantRole = QuantDatabaseCompoundRoles.ISTD_CALIB;
                    pfTR = true;
                    break;
            }
            return QuantRole;
        }

        // function only references one data member
        //- uses 'QUANT_CPNDENTRY' class but not database member variable
        private void RetrieveQualifierIonInformation(Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY compound, ushort u16QualifierIndex0Based,
            TextBox textBoxQualifierMZ, TextBox textBoxQualifierRelResp, TextBox textBoxQualifierPercentUncertainty)
        {
            // Writes each box into the entry whatever it holds. Relative response text goes
            // through parts per thousand as an integer and is divided by 1000.0 into the fraction
            // that DisplayQualifierIonInformation multiplies by 100 for display.
            String buf;
            ushort temp, temp1;

            // -mz qualifier
            buf = textBoxQualifierMZ.Text;
			DORMEREX.CoreDA.qutil_AmuTo20amu(out temp, buf);
            compound.SetQualifierMz20ths(u16QualifierIndex0Based, temp);

	        // -rel response
            buf = textBoxQualifierRelResp.Text;
            DORMEREX.CoreDA.qutil_PctToPPThou(out temp, buf);
	        compound.SetQualifierRelResp(u16QualifierIndex0Based, temp/1000.0);

	        // -uncert
            buf = textBoxQualifierPercentUncertainty.Text;
            // An empty uncertainty box stores 0.2, which DisplayQualifierIonInformation shows as
            // 20.00. A missing qualifier is displayed with an empty uncertainty box, so saving
            // without typing stores 0.2 for it.
            if (String.IsNullOrEmpty(buf))
            {
                compound.SetQualifierPctUncertainty(u16QualifierIndex0Based, 0.2);
            }
            else
            {
                DORMEREX.CoreDA.qutil_PctToPPThou(out temp1, buf);
                compound.SetQualifierPctUncertainty(u16QualifierIndex0Based, temp1/1000.0);
            }
        }

		/// <summary>
		/// Clamps the max hits box to 1 through 9 and rewrites it only when the value changes. "15"
		/// becomes 9; text that does not parse gives 0 from TryParse and so becomes 1.
		/// </summary>
		private void CheckMaxHits()
		{
			short newVal;
            bool parsedOK= Int16.TryParse(m_textBoxMaximumNumberOfHits.Text, out newVal);
			short origVal= newVal;

			if (newVal < 1) {
				newVal = 1;
			}

			if (newVal > 9) {
				newVal = 9;
			}

			if (origVal != newVal) {
                m_textBoxMaximumNumberOfHits.Text = (newVal).ToString();
			}
		}

		private void buttonPlotCalibrationCurve_Click(object sender, EventArgs e)
		{
            // The plot form is created inside using, so it is disposed on every path, including
            // the early return for an ISTD.
            using (FormPlotCalibrationCurve plotCalCurve = new FormPlotCalibrationCurve())
            {
                // Stores the current edits first, so both the ISTD check and the plot see the
                // entry as edited, not as loaded.
                GetCpndPage1();
                if (m_info.hCpnd.IsIstd)
                {
                    MessageBox.Show(Properties.Resources.IDS_QUANT_NO_PLOT_ISTD, Text, MessageBoxButtons.OK);
                    return;
                }

                // Set the info for the 2 dialogs in the set
                plotCalCurve.m_info.cp = m_info.cp;
                plotCalCurve.m_info.m_pQuantState= m_info.pQuantState;
                plotCalCurve.m_info.m_pQdb = m_info.quantDatabase;
                plotCalCurve.m_info.colors = m_info.colors;
                plotCalCurve.m_info.pens = m_info.pens;

                plotCalCurve.ShowDialog();
            }//end using
        }//end buttonPlotCalibrationCurve_Click

		/// <summary>
		/// Stores the edits without validating, records page 2, and marks the edit as pending so
		/// that OnInitDialog keeps hCpnd instead of reloading it when page one is shown again with
		/// this info. Unlike ExitPage1, the change flags are left as they are.
		/// </summary>
		private void buttonPage2_Click(object sender, EventArgs e)
		{
			GetCpndPage1();
			m_info.pageToEdit=2;
			m_info.cpndEditPending=true;
			DialogResult= DialogResult.OK;
            Close();
		}

		private void buttonPage3_Click(object sender, EventArgs e)
		{
			// Same steps as the Page 2 button, recording page 3 instead.
			GetCpndPage1();
			m_info.pageToEdit=3;
			m_info.cpndEditPending=true;
			DialogResult= DialogResult.OK;
            Close();
		}

		/// <summary>
		/// The form's AcceptButton is OK, so Enter takes this path too; the dialog closes only if
		/// validation passes and dialog_OK comes back false.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			ExitPage1(buttonOK);
		}

		/// <summary>
		/// The confirmation is asked only when one of the three page change flags is set; the
		/// closing steps below run when no flag is set or the user answers OK.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Determine if there are any changed fields before exiting.
			if(m_info.page1Change == true || m_info.page2Change == true || m_info.page3Change == true) 
			{
				if(MessageBox.Show(Properties.Resources.IDS_QUANT_CPNDENTRY_NOCHANGE,Text,MessageBoxButtons.OKCancel,MessageBoxIcon.Asterisk) != DialogResult.OK) {
					return;
				}
			}

			// Clearing the pending flag means a later OnInitDialog reloads the entry through
			// qdbms_EditCompound.
			m_info.cpndEditPending=false;
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Wired to TextChanged of the retention time and both offset boxes; it also fires while
		/// SetCpndPage1 and edcpd_UpdateRtFields write those boxes.
		/// </summary>
		private void OnRetentionTimeFieldChanged(object sender, EventArgs e)
		{
			m_info.rtOffsetChange = true;
			m_info.page1Change = true;	// set this so users will know there's a reason to ok this dlg page
		}

		/// <summary>
		/// Wired to Leave of the same three boxes and recomputes only if a change was recorded
		/// since the last recompute. It uses m_info.hRelatedIstdCpnd, and a null one gives a
		/// relative retention time of 0.000.
		/// </summary>
		private void OnRetentionTimeFieldLeave(object sender, EventArgs e)
		{
			if (m_info.rtOffsetChange == true)
			{
				uint istdRTMsec;
				if (m_info.hRelatedIstdCpnd == null)
				{
					istdRTMsec = 0;
				}
				else
				{
					istdRTMsec = m_info.hRelatedIstdCpnd.TargetRTMsec;
				}

				// The flag is cleared before the recompute, so a changed normalized text written
				// back by edcpd_UpdateRtFields sets it again through TextChanged.
				m_info.rtOffsetChange = false;
				edcpd_UpdateRtFields(istdRTMsec);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only disposes the designer container when called from Dispose(); the base class then
			// releases the form's own resources.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditCompounds1));
            this.labelCompoundName = new System.Windows.Forms.Label();
            this.m_textBoxCompoundName = new System.Windows.Forms.TextBox();
            this.labelConcentrationUnits = new System.Windows.Forms.Label();
            this.m_textBoxConcentrationUnits = new System.Windows.Forms.TextBox();
            this.groupBoxRetentionTimeInformation = new System.Windows.Forms.GroupBox();
            this.m_textBoxReferenceSpectrumName = new System.Windows.Forms.TextBox();
            this.labelReferenceSpectrumName = new System.Windows.Forms.Label();
            this.labelRTRangeMinutes = new System.Windows.Forms.Label();
            this.m_textBoxExtractTimeHigh = new System.Windows.Forms.TextBox();
            this.labelRTRangeTo = new System.Windows.Forms.Label();
            this.m_textBoxExtractTimeLow = new System.Windows.Forms.TextBox();
            this.labelThisIs = new System.Windows.Forms.Label();
            this.m_RadioPercentSelect = new System.Windows.Forms.RadioButton();
            this.m_RadioExtractOffsetMinutes = new System.Windows.Forms.RadioButton();
            this.m_textBoxRTPlusOffset = new System.Windows.Forms.TextBox();
            this.labelExtractRTFromPlus = new System.Windows.Forms.Label();
            this.m_textBoxRTMinusOffset = new System.Windows.Forms.TextBox();
            this.labelExtractRTFromMinus = new System.Windows.Forms.Label();
            this.labelExtractSignalsFrom = new System.Windows.Forms.Label();
            this.m_textBoxRelativeRetentionTime = new System.Windows.Forms.TextBox();
            this.labelRelativeRetentionTime = new System.Windows.Forms.Label();
            this.m_textBoxRetentionTime = new System.Windows.Forms.TextBox();
            this.labelRetentionTime = new System.Windows.Forms.Label();
            this.groupBoxQuantitationParameters = new System.Windows.Forms.GroupBox();
            this.m_ComboSubtractionMethod = new System.Windows.Forms.ComboBox();
            this.labelSubtractionMethod = new System.Windows.Forms.Label();
            this.m_textBoxMaximumNumberOfHits = new System.Windows.Forms.TextBox();
            this.labelMaximumNumberOfHits = new System.Windows.Forms.Label();
            this.m_ComboIdentBy = new System.Windows.Forms.ComboBox();
            this.labelIdentifyBy = new System.Windows.Forms.Label();
            this.m_ComboMeasureResponseBy = new System.Windows.Forms.ComboBox();
            this.labelMeasureResponseBy = new System.Windows.Forms.Label();
            this.m_textBoxSampleISTDConcentration = new System.Windows.Forms.TextBox();
            this.labelSampleISTDConcentration = new System.Windows.Forms.Label();
            this.m_ComboQuantRole = new System.Windows.Forms.ComboBox();
            this.labelQuantType = new System.Windows.Forms.Label();
            this.groupBoxCalibrationInformation = new System.Windows.Forms.GroupBox();
            this.labelRhoTitle = new System.Windows.Forms.Label();
            this.m_textBoxRho = new System.Windows.Forms.TextBox();
            this.m_textBoxConstantCoefficient = new System.Windows.Forms.TextBox();
            this.m_labelConstantCoefficient = new System.Windows.Forms.Label();
            this.m_textBoxLinearCoefficient = new System.Windows.Forms.TextBox();
            this.m_labelLinearCoefficient = new System.Windows.Forms.Label();
            this.m_textBoxQuadraticCoefficient = new System.Windows.Forms.TextBox();
            this.m_labelQuadraticCoefficient = new System.Windows.Forms.Label();
            this.m_ComboCurveFitWeight = new System.Windows.Forms.ComboBox();
            this.m_labelWeight = new System.Windows.Forms.Label();
            this.m_ComboCurveFit = new System.Windows.Forms.ComboBox();
            this.labelCurveFit = new System.Windows.Forms.Label();
            this.groupBoxSignalsForQuantitation = new System.Windows.Forms.GroupBox();
            this.m_labelGCSignal2ForTarget = new System.Windows.Forms.Label();
            this.m_labelGCSignal1ForTarget = new System.Windows.Forms.Label();
            this.m_labelTICForTarget = new System.Windows.Forms.Label();
            this.m_textBoxQualifier3PercentUncertainty = new System.Windows.Forms.TextBox();
            this.m_textBoxQualifier2PercentUncertainty = new System.Windows.Forms.TextBox();
            this.m_textBoxQualifier1PercentUncertainty = new System.Windows.Forms.TextBox();
            this.m_textBoxQualifier3RelResp = new System.Windows.Forms.TextBox();
            this.m_textBoxQualifier2RelResp = new System.Windows.Forms.TextBox();
            this.m_textBoxQualifier1RelResp = new System.Windows.Forms.TextBox();
            this.m_textBoxTargetRelativeResponse = new System.Windows.Forms.TextBox();
            this.labelQualifier3 = new System.Windows.Forms.Label();
            this.m_textBoxQualifier3MZ = new System.Windows.Forms.TextBox();
            this.m_textBoxQualifier2MZ = new System.Windows.Forms.TextBox();
            this.labelQualifier2 = new System.Windows.Forms.Label();
            this.m_textBoxQualifier1MZ = new System.Windows.Forms.TextBox();
            this.labelQualifier1 = new System.Windows.Forms.Label();
            this.m_textBoxTargetMZ = new System.Windows.Forms.TextBox();
            this.labelTarget = new System.Windows.Forms.Label();
            this.m_comboBoxUncertainty = new System.Windows.Forms.ComboBox();
            this.labelPercentUncertainty = new System.Windows.Forms.Label();
            this.labelRelativeResponse = new System.Windows.Forms.Label();
            this.labelMtoZ = new System.Windows.Forms.Label();
            this.m_ComboQuantSignal = new System.Windows.Forms.ComboBox();
            this.labelQuantSignal = new System.Windows.Forms.Label();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPlotCalibrationCurve = new System.Windows.Forms.Button();
            this.buttonPage2 = new System.Windows.Forms.Button();
            this.buttonPage3 = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxRetentionTimeInformation.SuspendLayout();
            this.groupBoxQuantitationParameters.SuspendLayout();
            this.groupBoxCalibrationInformation.SuspendLayout();
            this.groupBoxSignalsForQuantitation.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCompoundName
            // 
            resources.ApplyResources(this.labelCompoundName, "labelCompoundName");
            this.labelCompoundName.Name = "labelCompoundName";
            // 
            // m_textBoxCompoundName
            // 
            resources.ApplyResources(this.m_textBoxCompoundName, "m_textBoxCompoundName");
            this.m_textBoxCompoundName.Name = "m_textBoxCompoundName";
            // 
            // labelConcentrationUnits
            // 
            resources.ApplyResources(this.labelConcentrationUnits, "labelConcentrationUnits");
            this.labelConcentrationUnits.Name = "labelConcentrationUnits";
            // 
            // m_textBoxConcentrationUnits
            // 
            resources.ApplyResources(this.m_textBoxConcentrationUnits, "m_textBoxConcentrationUnits");
            this.m_textBoxConcentrationUnits.Name = "m_textBoxConcentrationUnits";
            // 
            // groupBoxRetentionTimeInformation
            // 
            this.groupBoxRetentionTimeInformation.Controls.Add(this.m_textBoxReferenceSpectrumName);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.labelReferenceSpectrumName);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.labelRTRangeMinutes);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.m_textBoxExtractTimeHigh);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.labelRTRangeTo);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.m_textBoxExtractTimeLow);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.labelThisIs);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.m_RadioPercentSelect);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.m_RadioExtractOffsetMinutes);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.m_textBoxRTPlusOffset);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.labelExtractRTFromPlus);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.m_textBoxRTMinusOffset);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.labelExtractRTFromMinus);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.labelExtractSignalsFrom);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.m_textBoxRelativeRetentionTime);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.labelRelativeRetentionTime);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.m_textBoxRetentionTime);
            this.groupBoxRetentionTimeInformation.Controls.Add(this.labelRetentionTime);
            resources.ApplyResources(this.groupBoxRetentionTimeInformation, "groupBoxRetentionTimeInformation");
            this.groupBoxRetentionTimeInformation.Name = "groupBoxRetentionTimeInformation";
            this.groupBoxRetentionTimeInformation.TabStop = false;
            // 
            // m_textBoxReferenceSpectrumName
            // 
            resources.ApplyResources(this.m_textBoxReferenceSpectrumName, "m_textBoxReferenceSpectrumName");
            this.m_textBoxReferenceSpectrumName.Name = "m_textBoxReferenceSpectrumName";
            // 
            // labelReferenceSpectrumName
            // 
            resources.ApplyResources(this.labelReferenceSpectrumName, "labelReferenceSpectrumName");
            this.labelReferenceSpectrumName.Name = "labelReferenceSpectrumName";
            // 
            // labelRTRangeMinutes
            // 
            resources.ApplyResources(this.labelRTRangeMinutes, "labelRTRangeMinutes");
            this.labelRTRangeMinutes.Name = "labelRTRangeMinutes";
            // 
            // m_textBoxExtractTimeHigh
            // 
            resources.ApplyResources(this.m_textBoxExtractTimeHigh, "m_textBoxExtractTimeHigh");
            this.m_textBoxExtractTimeHigh.Name = "m_textBoxExtractTimeHigh";
            this.m_textBoxExtractTimeHigh.ReadOnly = true;
            // 
            // labelRTRangeTo
            // 
            resources.ApplyResources(this.labelRTRangeTo, "labelRTRangeTo");
            this.labelRTRangeTo.Name = "labelRTRangeTo";
            // 
            // m_textBoxExtractTimeLow
            // 
            resources.ApplyResources(this.m_textBoxExtractTimeLow, "m_textBoxExtractTimeLow");
            this.m_textBoxExtractTimeLow.Name = "m_textBoxExtractTimeLow";
            this.m_textBoxExtractTimeLow.ReadOnly = true;
            // 
            // labelThisIs
            // 
            resources.ApplyResources(this.labelThisIs, "labelThisIs");
            this.labelThisIs.Name = "labelThisIs";
            // 
            // m_RadioPercentSelect
            // 
            resources.ApplyResources(this.m_RadioPercentSelect, "m_RadioPercentSelect");
            this.m_RadioPercentSelect.Name = "m_RadioPercentSelect";
            this.m_RadioPercentSelect.TabStop = true;
            this.m_RadioPercentSelect.UseVisualStyleBackColor = true;
            // 
            // m_RadioExtractOffsetMinutes
            // 
            resources.ApplyResources(this.m_RadioExtractOffsetMinutes, "m_RadioExtractOffsetMinutes");
            this.m_RadioExtractOffsetMinutes.Name = "m_RadioExtractOffsetMinutes";
            this.m_RadioExtractOffsetMinutes.TabStop = true;
            this.m_RadioExtractOffsetMinutes.UseVisualStyleBackColor = true;
            // 
            // m_textBoxRTPlusOffset
            // 
            resources.ApplyResources(this.m_textBoxRTPlusOffset, "m_textBoxRTPlusOffset");
            this.m_textBoxRTPlusOffset.Name = "m_textBoxRTPlusOffset";
            this.m_textBoxRTPlusOffset.TextChanged += new System.EventHandler(this.OnRetentionTimeFieldChanged);
            this.m_textBoxRTPlusOffset.Leave += new System.EventHandler(this.OnRetentionTimeFieldLeave);
            // 
            // labelExtractRTFromPlus
            // 
            resources.ApplyResources(this.labelExtractRTFromPlus, "labelExtractRTFromPlus");
            this.labelExtractRTFromPlus.Name = "labelExtractRTFromPlus";
            // 
            // m_textBoxRTMinusOffset
            // 
            resources.ApplyResources(this.m_textBoxRTMinusOffset, "m_textBoxRTMinusOffset");
            this.m_textBoxRTMinusOffset.Name = "m_textBoxRTMinusOffset";
            this.m_textBoxRTMinusOffset.TextChanged += new System.EventHandler(this.OnRetentionTimeFieldChanged);
            this.m_textBoxRTMinusOffset.Leave += new System.EventHandler(this.OnRetentionTimeFieldLeave);
            // 
            // labelExtractRTFromMinus
            // 
            resources.ApplyResources(this.labelExtractRTFromMinus, "labelExtractRTFromMinus");
            this.labelExtractRTFromMinus.Name = "labelExtractRTFromMinus";
            // 
            // labelExtractSignalsFrom
            // 
            resources.ApplyResources(this.labelExtractSignalsFrom, "labelExtractSignalsFrom");
            this.labelExtractSignalsFrom.Name = "labelExtractSignalsFrom";
            // 
            // m_textBoxRelativeRetentionTime
            // 
            resources.ApplyResources(this.m_textBoxRelativeRetentionTime, "m_textBoxRelativeRetentionTime");
            this.m_textBoxRelativeRetentionTime.Name = "m_textBoxRelativeRetentionTime";
            this.m_textBoxRelativeRetentionTime.ReadOnly = true;
            // 
            // labelRelativeRetentionTime
            // 
            resources.ApplyResources(this.labelRelativeRetentionTime, "labelRelativeRetentionTime");
            this.labelRelativeRetentionTime.Name = "labelRelativeRetentionTime";
            // 
            // m_textBoxRetentionTime
            // 
            resources.ApplyResources(this.m_textBoxRetentionTime, "m_textBoxRetentionTime");
            this.m_textBoxRetentionTime.Name = "m_textBoxRetentionTime";
            this.m_textBoxRetentionTime.TextChanged += new System.EventHandler(this.OnRetentionTimeFieldChanged);
            this.m_textBoxRetentionTime.Leave += new System.EventHandler(this.OnRetentionTimeFieldLeave);
            // 
            // labelRetentionTime
            // 
            resources.ApplyResources(this.labelRetentionTime, "labelRetentionTime");
            this.labelRetentionTime.Name = "labelRetentionTime";
            // 
            // groupBoxQuantitationParameters
            // 
            this.groupBoxQuantitationParameters.Controls.Add(this.m_ComboSubtractionMethod);
            this.groupBoxQuantitationParameters.Controls.Add(this.labelSubtractionMethod);
            this.groupBoxQuantitationParameters.Controls.Add(this.m_textBoxMaximumNumberOfHits);
            this.groupBoxQuantitationParameters.Controls.Add(this.labelMaximumNumberOfHits);
            this.groupBoxQuantitationParameters.Controls.Add(this.m_ComboIdentBy);
            this.groupBoxQuantitationParameters.Controls.Add(this.labelIdentifyBy);
            this.groupBoxQuantitationParameters.Controls.Add(this.m_ComboMeasureResponseBy);
            this.groupBoxQuantitationParameters.Controls.Add(this.labelMeasureResponseBy);
            this.groupBoxQuantitationParameters.Controls.Add(this.m_textBoxSampleISTDConcentration);
            this.groupBoxQuantitationParameters.Controls.Add(this.labelSampleISTDConcentration);
            this.groupBoxQuantitationParameters.Controls.Add(this.m_ComboQuantRole);
            this.groupBoxQuantitationParameters.Controls.Add(this.labelQuantType);
            resources.ApplyResources(this.groupBoxQuantitationParameters, "groupBoxQuantitationParameters");
            this.groupBoxQuantitationParameters.Name = "groupBoxQuantitationParameters";
            this.groupBoxQuantitationParameters.TabStop = false;
            // 
            // m_ComboSubtractionMethod
            // 
            this.m_ComboSubtractionMethod.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboSubtractionMethod, "m_ComboSubtractionMethod");
            this.m_ComboSubtractionMethod.Name = "m_ComboSubtractionMethod";
            // 
            // labelSubtractionMethod
            // 
            resources.ApplyResources(this.labelSubtractionMethod, "labelSubtractionMethod");
            this.labelSubtractionMethod.Name = "labelSubtractionMethod";
            // 
            // m_textBoxMaximumNumberOfHits
            // 
            resources.ApplyResources(this.m_textBoxMaximumNumberOfHits, "m_textBoxMaximumNumberOfHits");
            this.m_textBoxMaximumNumberOfHits.Name = "m_textBoxMaximumNumberOfHits";
            // 
            // labelMaximumNumberOfHits
            // 
            resources.ApplyResources(this.labelMaximumNumberOfHits, "labelMaximumNumberOfHits");
            this.labelMaximumNumberOfHits.Name = "labelMaximumNumberOfHits";
            // 
            // m_ComboIdentBy
            // 
            this.m_ComboIdentBy.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboIdentBy, "m_ComboIdentBy");
            this.m_ComboIdentBy.Name = "m_ComboIdentBy";
            // 
            // labelIdentifyBy
            // 
            resources.ApplyResources(this.labelIdentifyBy, "labelIdentifyBy");
            this.labelIdentifyBy.Name = "labelIdentifyBy";
            // 
            // m_ComboMeasureResponseBy
            // 
            this.m_ComboMeasureResponseBy.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboMeasureResponseBy, "m_ComboMeasureResponseBy");
            this.m_ComboMeasureResponseBy.Name = "m_ComboMeasureResponseBy";
            // 
            // labelMeasureResponseBy
            // 
            resources.ApplyResources(this.labelMeasureResponseBy, "labelMeasureResponseBy");
            this.labelMeasureResponseBy.Name = "labelMeasureResponseBy";
            // 
            // m_textBoxSampleISTDConcentration
            // 
            resources.ApplyResources(this.m_textBoxSampleISTDConcentration, "m_textBoxSampleISTDConcentration");
            this.m_textBoxSampleISTDConcentration.Name = "m_textBoxSampleISTDConcentration";
            // 
            // labelSampleISTDConcentration
            // 
            resources.ApplyResources(this.labelSampleISTDConcentration, "labelSampleISTDConcentration");
            this.labelSampleISTDConcentration.Name = "labelSampleISTDConcentration";
            // 
            // m_ComboQuantRole
            // 
            this.m_ComboQuantRole.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboQuantRole, "m_ComboQuantRole");
            this.m_ComboQuantRole.Name = "m_ComboQuantRole";
            // 
            // labelQuantType
            // 
            resources.ApplyResources(this.labelQuantType, "labelQuantType");
            this.labelQuantType.Name = "labelQuantType";
            // 
            // groupBoxCalibrationInformation
            // 
            this.groupBoxCalibrationInformation.Controls.Add(this.labelRhoTitle);
            this.groupBoxCalibrationInformation.Controls.Add(this.m_textBoxRho);
            this.groupBoxCalibrationInformation.Controls.Add(this.m_textBoxConstantCoefficient);
            this.groupBoxCalibrationInformation.Controls.Add(this.m_labelConstantCoefficient);
            this.groupBoxCalibrationInformation.Controls.Add(this.m_textBoxLinearCoefficient);
            this.groupBoxCalibrationInformation.Controls.Add(this.m_labelLinearCoefficient);
            this.groupBoxCalibrationInformation.Controls.Add(this.m_textBoxQuadraticCoefficient);
            this.groupBoxCalibrationInformation.Controls.Add(this.m_labelQuadraticCoefficient);
            this.groupBoxCalibrationInformation.Controls.Add(this.m_ComboCurveFitWeight);
            this.groupBoxCalibrationInformation.Controls.Add(this.m_labelWeight);
            this.groupBoxCalibrationInformation.Controls.Add(this.m_ComboCurveFit);
            this.groupBoxCalibrationInformation.Controls.Add(this.labelCurveFit);
            resources.ApplyResources(this.groupBoxCalibrationInformation, "groupBoxCalibrationInformation");
            this.groupBoxCalibrationInformation.Name = "groupBoxCalibrationInformation";
            this.groupBoxCalibrationInformation.TabStop = false;
            // 
            // labelRhoTitle
            // 
            resources.ApplyResources(this.labelRhoTitle, "labelRhoTitle");
            this.labelRhoTitle.Name = "labelRhoTitle";
            // 
            // m_textBoxRho
            // 
            resources.ApplyResources(this.m_textBoxRho, "m_textBoxRho");
            this.m_textBoxRho.Name = "m_textBoxRho";
            this.m_textBoxRho.ReadOnly = true;
            // 
            // m_textBoxConstantCoefficient
            // 
            resources.ApplyResources(this.m_textBoxConstantCoefficient, "m_textBoxConstantCoefficient");
            this.m_textBoxConstantCoefficient.Name = "m_textBoxConstantCoefficient";
            this.m_textBoxConstantCoefficient.ReadOnly = true;
            // 
            // m_labelConstantCoefficient
            // 
            resources.ApplyResources(this.m_labelConstantCoefficient, "m_labelConstantCoefficient");
            this.m_labelConstantCoefficient.Name = "m_labelConstantCoefficient";
            // 
            // m_textBoxLinearCoefficient
            // 
            resources.ApplyResources(this.m_textBoxLinearCoefficient, "m_textBoxLinearCoefficient");
            this.m_textBoxLinearCoefficient.Name = "m_textBoxLinearCoefficient";
            this.m_textBoxLinearCoefficient.ReadOnly = true;
            // 
            // m_labelLinearCoefficient
            // 
            resources.ApplyResources(this.m_labelLinearCoefficient, "m_labelLinearCoefficient");
            this.m_labelLinearCoefficient.Name = "m_labelLinearCoefficient";
            // 
            // m_textBoxQuadraticCoefficient
            // 
            resources.ApplyResources(this.m_textBoxQuadraticCoefficient, "m_textBoxQuadraticCoefficient");
            this.m_textBoxQuadraticCoefficient.Name = "m_textBoxQuadraticCoefficient";
            this.m_textBoxQuadraticCoefficient.ReadOnly = true;
            // 
            // m_labelQuadraticCoefficient
            // 
            resources.ApplyResources(this.m_labelQuadraticCoefficient, "m_labelQuadraticCoefficient");
            this.m_labelQuadraticCoefficient.Name = "m_labelQuadraticCoefficient";
            // 
            // m_ComboCurveFitWeight
            // 
            this.m_ComboCurveFitWeight.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboCurveFitWeight, "m_ComboCurveFitWeight");
            this.m_ComboCurveFitWeight.Name = "m_ComboCurveFitWeight";
            // 
            // m_labelWeight
            // 
            resources.ApplyResources(this.m_labelWeight, "m_labelWeight");
            this.m_labelWeight.Name = "m_labelWeight";
            // 
            // m_ComboCurveFit
            // 
            this.m_ComboCurveFit.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboCurveFit, "m_ComboCurveFit");
            this.m_ComboCurveFit.Name = "m_ComboCurveFit";
            // 
            // labelCurveFit
            // 
            resources.ApplyResources(this.labelCurveFit, "labelCurveFit");
            this.labelCurveFit.Name = "labelCurveFit";
            // 
            // groupBoxSignalsForQuantitation
            // 
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_labelGCSignal2ForTarget);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_labelGCSignal1ForTarget);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_labelTICForTarget);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_textBoxQualifier3PercentUncertainty);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_textBoxQualifier2PercentUncertainty);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_textBoxQualifier1PercentUncertainty);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_textBoxQualifier3RelResp);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_textBoxQualifier2RelResp);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_textBoxQualifier1RelResp);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_textBoxTargetRelativeResponse);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.labelQualifier3);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_textBoxQualifier3MZ);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_textBoxQualifier2MZ);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.labelQualifier2);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_textBoxQualifier1MZ);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.labelQualifier1);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_textBoxTargetMZ);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.labelTarget);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_comboBoxUncertainty);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.labelPercentUncertainty);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.labelRelativeResponse);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.labelMtoZ);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.m_ComboQuantSignal);
            this.groupBoxSignalsForQuantitation.Controls.Add(this.labelQuantSignal);
            resources.ApplyResources(this.groupBoxSignalsForQuantitation, "groupBoxSignalsForQuantitation");
            this.groupBoxSignalsForQuantitation.Name = "groupBoxSignalsForQuantitation";
            this.groupBoxSignalsForQuantitation.TabStop = false;
            // 
            // m_labelGCSignal2ForTarget
            // 
            resources.ApplyResources(this.m_labelGCSignal2ForTarget, "m_labelGCSignal2ForTarget");
            this.m_labelGCSignal2ForTarget.Name = "m_labelGCSignal2ForTarget";
            // 
            // m_labelGCSignal1ForTarget
            // 
            resources.ApplyResources(this.m_labelGCSignal1ForTarget, "m_labelGCSignal1ForTarget");
            this.m_labelGCSignal1ForTarget.Name = "m_labelGCSignal1ForTarget";
            // 
            // m_labelTICForTarget
            // 
            resources.ApplyResources(this.m_labelTICForTarget, "m_labelTICForTarget");
            this.m_labelTICForTarget.Name = "m_labelTICForTarget";
            // 
            // m_textBoxQualifier3PercentUncertainty
            // 
            resources.ApplyResources(this.m_textBoxQualifier3PercentUncertainty, "m_textBoxQualifier3PercentUncertainty");
            this.m_textBoxQualifier3PercentUncertainty.Name = "m_textBoxQualifier3PercentUncertainty";
            // 
            // m_textBoxQualifier2PercentUncertainty
            // 
            resources.ApplyResources(this.m_textBoxQualifier2PercentUncertainty, "m_textBoxQualifier2PercentUncertainty");
            this.m_textBoxQualifier2PercentUncertainty.Name = "m_textBoxQualifier2PercentUncertainty";
            // 
            // m_textBoxQualifier1PercentUncertainty
            // 
            resources.ApplyResources(this.m_textBoxQualifier1PercentUncertainty, "m_textBoxQualifier1PercentUncertainty");
            this.m_textBoxQualifier1PercentUncertainty.Name = "m_textBoxQualifier1PercentUncertainty";
            // 
            // m_textBoxQualifier3RelResp
            // 
            resources.ApplyResources(this.m_textBoxQualifier3RelResp, "m_textBoxQualifier3RelResp");
            this.m_textBoxQualifier3RelResp.Name = "m_textBoxQualifier3RelResp";
            // 
            // m_textBoxQualifier2RelResp
            // 
            resources.ApplyResources(this.m_textBoxQualifier2RelResp, "m_textBoxQualifier2RelResp");
            this.m_textBoxQualifier2RelResp.Name = "m_textBoxQualifier2RelResp";
            // 
            // m_textBoxQualifier1RelResp
            // 
            resources.ApplyResources(this.m_textBoxQualifier1RelResp, "m_textBoxQualifier1RelResp");
            this.m_textBoxQualifier1RelResp.Name = "m_textBoxQualifier1RelResp";
            // 
            // m_textBoxTargetRelativeResponse
            // 
            resources.ApplyResources(this.m_textBoxTargetRelativeResponse, "m_textBoxTargetRelativeResponse");
            this.m_textBoxTargetRelativeResponse.Name = "m_textBoxTargetRelativeResponse";
            this.m_textBoxTargetRelativeResponse.ReadOnly = true;
            // 
            // labelQualifier3
            // 
            resources.ApplyResources(this.labelQualifier3, "labelQualifier3");
            this.labelQualifier3.Name = "labelQualifier3";
            // 
            // m_textBoxQualifier3MZ
            // 
            resources.ApplyResources(this.m_textBoxQualifier3MZ, "m_textBoxQualifier3MZ");
            this.m_textBoxQualifier3MZ.Name = "m_textBoxQualifier3MZ";
            // 
            // m_textBoxQualifier2MZ
            // 
            resources.ApplyResources(this.m_textBoxQualifier2MZ, "m_textBoxQualifier2MZ");
            this.m_textBoxQualifier2MZ.Name = "m_textBoxQualifier2MZ";
            // 
            // labelQualifier2
            // 
            resources.ApplyResources(this.labelQualifier2, "labelQualifier2");
            this.labelQualifier2.Name = "labelQualifier2";
            // 
            // m_textBoxQualifier1MZ
            // 
            resources.ApplyResources(this.m_textBoxQualifier1MZ, "m_textBoxQualifier1MZ");
            this.m_textBoxQualifier1MZ.Name = "m_textBoxQualifier1MZ";
            // 
            // labelQualifier1
            // 
            resources.ApplyResources(this.labelQualifier1, "labelQualifier1");
            this.labelQualifier1.Name = "labelQualifier1";
            // 
            // m_textBoxTargetMZ
            // 
            resources.ApplyResources(this.m_textBoxTargetMZ, "m_textBoxTargetMZ");
            this.m_textBoxTargetMZ.Name = "m_textBoxTargetMZ";
            // 
            // labelTarget
            // 
            resources.ApplyResources(this.labelTarget, "labelTarget");
            this.labelTarget.Name = "labelTarget";
            // 
            // m_comboBoxUncertainty
            // 
            this.m_comboBoxUncertainty.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxUncertainty, "m_comboBoxUncertainty");
            this.m_comboBoxUncertainty.Name = "m_comboBoxUncertainty";
            // 
            // labelPercentUncertainty
            // 
            resources.ApplyResources(this.labelPercentUncertainty, "labelPercentUncertainty");
            this.labelPercentUncertainty.Name = "labelPercentUncertainty";
            // 
            // labelRelativeResponse
            // 
            resources.ApplyResources(this.labelRelativeResponse, "labelRelativeResponse");
            this.labelRelativeResponse.Name = "labelRelativeResponse";
            // 
            // labelMtoZ
            // 
            resources.ApplyResources(this.labelMtoZ, "labelMtoZ");
            this.labelMtoZ.Name = "labelMtoZ";
            // 
            // m_ComboQuantSignal
            // 
            this.m_ComboQuantSignal.FormattingEnabled = true;
            resources.ApplyResources(this.m_ComboQuantSignal, "m_ComboQuantSignal");
            this.m_ComboQuantSignal.Name = "m_ComboQuantSignal";
            // 
            // labelQuantSignal
            // 
            resources.ApplyResources(this.labelQuantSignal, "labelQuantSignal");
            this.labelQuantSignal.Name = "labelQuantSignal";
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPlotCalibrationCurve
            // 
            resources.ApplyResources(this.buttonPlotCalibrationCurve, "buttonPlotCalibrationCurve");
            this.buttonPlotCalibrationCurve.Name = "buttonPlotCalibrationCurve";
            this.buttonPlotCalibrationCurve.UseVisualStyleBackColor = true;
            this.buttonPlotCalibrationCurve.Click += new System.EventHandler(this.buttonPlotCalibrationCurve_Click);
            // 
            // buttonPage2
            // 
            resources.ApplyResources(this.buttonPage2, "buttonPage2");
            this.buttonPage2.Name = "buttonPage2";
            this.buttonPage2.UseVisualStyleBackColor = true;
            this.buttonPage2.Click += new System.EventHandler(this.buttonPage2_Click);
            // 
            // buttonPage3
            // 
            resources.ApplyResources(this.buttonPage3, "buttonPage3");
            this.buttonPage3.Name = "buttonPage3";
            this.buttonPage3.UseVisualStyleBackColor = true;
            this.buttonPage3.Click += new System.EventHandler(this.buttonPage3_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            // 
            // FormEditCompounds1
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonPage3);
            this.Controls.Add(this.buttonPage2);
            this.Controls.Add(this.buttonPlotCalibrationCurve);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.groupBoxSignalsForQuantitation);
            this.Controls.Add(this.groupBoxCalibrationInformation);
            this.Controls.Add(this.groupBoxQuantitationParameters);
            this.Controls.Add(this.groupBoxRetentionTimeInformation);
            this.Controls.Add(this.m_textBoxConcentrationUnits);
            this.Controls.Add(this.labelConcentrationUnits);
            this.Controls.Add(this.m_textBoxCompoundName);
            this.Controls.Add(this.labelCompoundName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditCompounds1";
            this.Load += new System.EventHandler(this.OnInitDialog);
            this.groupBoxRetentionTimeInformation.ResumeLayout(false);
            this.groupBoxRetentionTimeInformation.PerformLayout();
            this.groupBoxQuantitationParameters.ResumeLayout(false);
            this.groupBoxQuantitationParameters.PerformLayout();
            this.groupBoxCalibrationInformation.ResumeLayout(false);
            this.groupBoxCalibrationInformation.PerformLayout();
            this.groupBoxSignalsForQuantitation.ResumeLayout(false);
            this.groupBoxSignalsForQuantitation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}//end class FormEditCompounds1

}//end namespace CoreDA
