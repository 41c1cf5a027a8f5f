/*
 * Edits the compound entries of an in-memory quantitation database through one dialog, with each
 * compound held in the Tag of a tree node. Selecting a node loads its entry into the controls. OK
 * writes the selected node's controls back into its entry, rebuilds the database record list by
 * walking the tree, works out the change flags and closes the form. Helper pairs convert between
 * the values shown in edits and the stored integer forms: m/z in twentieths (negated for SIM) and
 * percent in tenths. The quant signal combo lists different sources in each application context,
 * so the index mappings in GetQuantSignalChoice and SetQuantSignalChoice must stay in the same
 * order.
 */
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.CP;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.MSDChem.QLibs;
using Agilent.MassSpectrometry.MSDChem.TR2CP;
using Agilent.MassSpectrometry.MSDChemCmd;
using Agilent.MassSpectrometry.MSDChemDataFile;
using Agilent.MassSpectrometry.MSDChemUtil;
using Agilent.QuantTools.HighImpact;
using Agilent.QuantTools.QuantViewers;
using Agilent.QuantTools.QuantViewers.Adapter;
using Agilent.QuantTools.QuantViewers.CustomControls;
using Agilent.QuantTools.QuantViewers.Observables;
using Agilent.QuantTools.QuantViewers.TableModel;
using Agilent.QuantTools.WorkingCurveInspector;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Win7RenderImp;
using static DORMEREX.CoreDA;
using System;
using System.Windows.Forms;
using DORMEREX.UIA;

namespace CoreDA
{
	internal partial class FormQuantDBEdit2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Chooses which list of signal sources the quant signal combo uses and which
		/// RetrieveQuantSignal variant runs when saving.
		/// </summary>
		private QuantApplicationContext m_AppContext;
		/// <summary>
		/// Its dbRec list is cleared and refilled from the tree, in tree order, when OK is
		/// confirmed.
		/// </summary>
		private QUANT_QDB_MEMMAP m_QuantDatabase;

		/// <summary>
		/// Set only on a confirmed OK, from IsCalibrationDirty or IsCalibPageCalibrationDirty, so
		/// it can be read after the form closes.
		/// </summary>
		private bool m_bCalibrationDataChanged;
		/// <summary>
		/// Set on a confirmed OK as the OR of the five page flags below and above it.
		/// </summary>
		private bool m_bAnyDataChanged;
		private bool m_bReportingPageChanged;
		private bool m_bUserDefinedInfoPageChanged;

		/// <summary>
		/// Entry whose values the controls show; the Retrieve methods write into this object, so it
		/// must point at the selected node's entry before they run.
		/// </summary>
		private QUANT_CPNDENTRY m_pCurrentCompound;
		private bool m_bCalibPageChanged;
		private bool m_bIdentPageChange;
		private bool m_bAdvancedIdentPageChanged;

		/// <summary>
		/// Callback that WalkTree applies to each node it visits; assign it just before each walk,
		/// since the same field serves both the save walk and the compound-number walk.
		/// </summary>
		private TreeDelegate m_treeCallBack;
		/// <summary>
		/// Walk state for ProcessTreeGetCompoundNumber, reset in OnTvnSelchangedTree1 before every
		/// walk so counts don't carry over between selections.
		/// </summary>
		private int m_iCompoundNumberCount;
		private bool m_bCompoundNumberFound;
		private string m_strForMatch;

		/// <summary>
		/// Handles OK; a Cancel answer to the prompt returns with the form still open and the
		/// database untouched, though the selected node's edits have already been copied into its
		/// entry.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Must run before the tree walk so the visible edits are in the selected entry before
			// that entry is added back to the database.
			AcceptSelectedNodeValues();

			string message;						// Message string to display
			string messageCaption;				// Message string caption

			message = CoreDA.Properties.Resources.IDS_DA_SAVE_SESSION;
			messageCaption = Text;
			if (DialogResult.OK != MessageBox.Show(message, messageCaption,
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
			{
				return;
			}

			// Records are rebuilt from scratch, so dbRec ends up holding exactly the entries the
			// walk reaches, in the order it reaches them.
			m_QuantDatabase.dbRec.Clear();
			TreeNode htiCurrentNode = (0 < m_TreeCompoundNames.Nodes.Count) ? m_TreeCompoundNames.Nodes[0] : null;
			m_treeCallBack = ProcessTreeUpdateQDB;
			WalkTree(htiCurrentNode);
			// Both flags are computed only after the walk and just before Close, for the caller to
			// inspect.
			m_bCalibrationDataChanged = (IsCalibrationDirty() || IsCalibPageCalibrationDirty);
			m_bAnyDataChanged = m_bAdvancedIdentPageChanged || m_bCalibPageChanged || m_bReportingPageChanged || m_bUserDefinedInfoPageChanged || m_bIdentPageChange;
			Close();
		}

		/// <summary>
		/// Save-walk callback: appends the visited entry to dbRec, then runs
		/// ProcessTreeCleanupMemory on the same node; it always returns 0.
		/// </summary>
		private static int ProcessTreeUpdateQDB(QUANT_QDB_MEMMAP pQDB, ref QUANT_CPNDENTRY pCompoundEntry,
			TreeNode htiVisited, FormQuantDBEdit2 pThis)
		{
			pQDB.dbRec.Add(pCompoundEntry);
			ProcessTreeCleanupMemory(pQDB, ref pCompoundEntry, htiVisited, pThis);
			return 0;
		}

		/// <summary>
		/// Copies the controls into the selected entry only when the selected node's Tag is a
		/// QUANT_CPNDENTRY; otherwise it does nothing. It always returns 0. The node text is
		/// refreshed so a renamed compound shows its new name in the tree.
		/// </summary>
		private int AcceptSelectedNodeValues()
		{
			TreeNode htiNode = m_TreeCompoundNames.SelectedNode;
			if (null != htiNode && null != htiNode.Tag)
			{
				QUANT_CPNDENTRY cpndPtr = htiNode.Tag as QUANT_CPNDENTRY;
				if (null != cpndPtr)
				{
					m_pCurrentCompound = ((QUANT_CPNDENTRY)(htiNode.Tag));
					RetrieveCompoundEntryValuesFromDlg();
					string text = m_pCurrentCompound.CompoundName;
					htiNode.Text = text;
				}
			}
			return 0;
		}

		/// <summary>
		/// Copies every control into m_pCurrentCompound. Numeric edits that don't parse become 0
		/// because ScanDoubleValueFromControl's result is ignored throughout.
		/// </summary>
		private void RetrieveCompoundEntryValuesFromDlg()
		{
			QUANT_CPNDENTRY pCompound = m_pCurrentCompound;
			RetrieveQuantSignal(pCompound);

			string sValue = m_EditCompoundName.Text;
			pCompound.CompoundName = sValue;

			// Concentration units
			sValue = m_EditConcentrationUnits.Text;
			pCompound.ConcentrationUnitsName = sValue;

			{	// Target signal tab
				double dValue;
				ScanDoubleValueFromControl(m_EditRetentionTime, out dValue);
				// Stored as a rounded unsigned integer of the entered value times 60000, e.g. 1.5
				// becomes 90000.
				pCompound.target_signal.actual_rt = (uint)Math.Round(dValue * 60000.0);

				sValue = m_EditCompoundType.Text;
				pCompound.aux.cpndType = sValue;

				double dMZ;
				double dRelResp;
				ScanDoubleValueFromControl(m_EditQualifier1MZ, out dMZ);
				// A qualifier whose m/z reads as 0, including an empty or unparsable edit, leaves
				// that qualifier slot and its additional info as they were rather than clearing
				// them.
				if (0.0 != dMZ)
				{
					ScanDoubleValueFromControl(m_EditQualifier1RelResp, out dRelResp);
					pCompound.qualifier_ion[0] = new QUANT_QUALIFIER_ION(dMZ, dRelResp);
					double dPercUncert;
					ScanDoubleValueFromControl(m_EditQualifier1PercentUncertainty, out dPercUncert);

					sValue = m_EditIntegParamQ1.Text;
					pCompound.qual_addl_info[0] = new QUANT_QUALIFIER_ADDITIONAL_INFO(dPercUncert, m_CheckboxQ1AreaSum.Checked, sValue);
				}

				ScanDoubleValueFromControl(m_EditQualifier2MZ, out dMZ);
				if (0.0 != dMZ)
				{
					ScanDoubleValueFromControl(m_EditQualifier2RelResp, out dRelResp);
					pCompound.qualifier_ion[1] = new QUANT_QUALIFIER_ION(dMZ, dRelResp);
					double dPercUncert;
					ScanDoubleValueFromControl(m_EditQualifier2PercentUncertainty, out dPercUncert);

					sValue = m_EditIntegParamQ2.Text;
					pCompound.qual_addl_info[1] = new QUANT_QUALIFIER_ADDITIONAL_INFO(dPercUncert, m_CheckboxQ2AreaSum.Checked, sValue);
				}

				ScanDoubleValueFromControl(m_EditQualifier3MZ, out dMZ);
				if (0.0 != dMZ)
				{
					ScanDoubleValueFromControl(m_EditQualifier3RelResp, out dRelResp);
					pCompound.qualifier_ion[2] = new QUANT_QUALIFIER_ION(dMZ, dRelResp);
					double dPercUncert;
					ScanDoubleValueFromControl(m_EditQualifier3PercentUncertainty, out dPercUncert);

					sValue = m_EditIntegParamQ3.Text;
					pCompound.qual_addl_info[2] = new QUANT_QUALIFIER_ADDITIONAL_INFO(dPercUncert, m_CheckboxQ3AreaSum.Checked, sValue);
				}
				// Retention time and window tab
				ScanDoubleValueFromControl(m_EditRTMinusOffset, out pCompound.rt_d_left);
				ScanDoubleValueFromControl(m_EditRTPlusOffset, out pCompound.rt_d_right);
				// Checked radio stores 0, unchecked stores 1.
				pCompound.ExtractWindowType = (ushort)(m_RadioExtractOffsetMinutes.Checked ? 0 : 1);

				int selectedIndex = m_ComboUncertaintyType.SelectedIndex;
				// Index 0 stores 0; every other index, including -1 for no selection, stores 1.
				pCompound.QualifierUncertaintyType = (ushort)((selectedIndex == 0) ? 0 : 1);

				// Advanced ident tab
				ScanDoubleValueFromControl(m_EditMaximumNumberOfHits, out dRelResp);
				pCompound.MaxHitsToReport = (ushort)Math.Round(dRelResp);
				ScanDoubleValueFromControl(m_EditSampleISTDConcentration, out dRelResp);
				pCompound.SampleIstdConc = dRelResp;
				// Combo indexes are stored as they stand, so the item order in these combos must
				// match the stored codes.
				pCompound.PeakSelectCriterion = (ushort)m_ComboIdentBy.SelectedIndex;
				pCompound.QualifierRatioMethod = (ushort)m_ComboSubtractionMethod.SelectedIndex;
				// Index 0 means response by area (false); any other index means by height.
				pCompound.QuantitatedByHeight = (m_ComboMeasureResponseBy.SelectedIndex == 0) ? false : true;

				// Reporting tab
				RetrieveQuantRole(pCompound);
			}

			// Calibration table, area corrections, and curve fitting -- done before displaying
			for (int rowIndex = 0; rowIndex < 20; ++rowIndex)
			{
				double dConc, dResp;
				RetrieveCalibrationValue(dataGridViewCalibrationTable, out dConc, rowIndex, out dResp);
				if (QUANT_CPNDENTRY.QUANT_NULL_CONC != dConc)
				{
					pCompound.calib_level_info[rowIndex] = new QUANT_CALIB_LEVEL_INFO(dConc, dResp);
				}
			}
			{	// Advanced calibration tab
				// Both setters write into the same curvefit_type field by ref, so fit type and
				// weighting share one stored value.
				QUANT_CPNDENTRY.QUANT_SET_CF_TYPE(ref pCompound.curvefit_type, (ushort)m_ComboCurveFit.SelectedIndex);
				QUANT_CPNDENTRY.QUANT_SET_WT_TYPE(ref pCompound.curvefit_type, (ushort)m_ComboCurveFitWeight.SelectedIndex);
			}
			{	// User defined info pages...
				sValue = m_EditA1.Text;
				pCompound.SetUserDefinedString((ushort)QUANT_CPNDENTRY.USER_DEFINED.USER_DEF_A1, sValue);
				sValue = m_EditA2.Text;
				pCompound.SetUserDefinedString((ushort)QUANT_CPNDENTRY.USER_DEFINED.USER_DEF_A2, sValue);
				sValue = m_EditA3.Text;
				pCompound.SetUserDefinedString((ushort)QUANT_CPNDENTRY.USER_DEFINED.USER_DEF_A3, sValue);

				double dValue;
				ScanDoubleValueFromControl(m_EditN4, out dValue);
				pCompound.SetUserDefinedScalar((ushort)QUANT_CPNDENTRY.USER_DEFINED.USER_DEF_N4, dValue);
				ScanDoubleValueFromControl(m_EditN5, out dValue);
				pCompound.SetUserDefinedScalar((ushort)QUANT_CPNDENTRY.USER_DEFINED.USER_DEF_N5, dValue);
				ScanDoubleValueFromControl(m_EditN6, out dValue);
				pCompound.SetUserDefinedScalar((ushort)QUANT_CPNDENTRY.USER_DEFINED.USER_DEF_N6, dValue);
				ScanDoubleValueFromControl(m_EditN7, out dValue);
				pCompound.SetUserDefinedScalar((ushort)QUANT_CPNDENTRY.USER_DEFINED.USER_DEF_N7, dValue);
				ScanDoubleValueFromControl(m_EditN8, out dValue);
				pCompound.SetUserDefinedScalar((ushort)QUANT_CPNDENTRY.USER_DEFINED.USER_DEF_N8, dValue);
				ScanDoubleValueFromControl(m_EditN9, out dValue);
				pCompound.SetUserDefinedScalar((ushort)QUANT_CPNDENTRY.USER_DEFINED.USER_DEF_N9, dValue);

				ScanDoubleValueFromControl(m_EditAreaCorrectionFactor, out dValue);
				pCompound.AreaCorrectionFactor = dValue;
				ScanDoubleValueFromControl(m_EditAreaCorrectionMass, out dValue);
				// Stored in twentieths of m/z through ToMZDatabaseRepresentation, e.g. 69.0
				// becomes 1380.
				pCompound.AreaCorrectionMz20ths = (ushort)ToMZDatabaseRepresentation(dValue, false);

				sValue = m_EditIntegParamTarget.Text;
				pCompound.tgt_addl_info.paramFile = sValue;

				sValue = m_EditCASNumber.Text;
				pCompound.CASid = sValue;
				ScanDoubleValueFromControl(m_EditSurrogateAmount, out dValue);
				pCompound.SurrogateAmount = dValue;
				ScanDoubleValueFromControl(m_EditMatrixSpikeAmount, out dValue);
				pCompound.MatrixSpikeAmount = dValue;

				ScanDoubleValueFromControl(m_EditMatrixAConcLow, out dValue);
				pCompound.SetMatrixLowConc((ushort)QUANT_CPNDENTRY.MATRIX.MATRIX_CONC_A, dValue);
				ScanDoubleValueFromControl(m_EditMatrixAConcHigh, out dValue);
				pCompound.SetMatrixHighConc((ushort)QUANT_CPNDENTRY.MATRIX.MATRIX_CONC_A, dValue);
				ScanDoubleValueFromControl(m_EditMatrixAConcPctDev, out dValue);
				pCompound.SetMatrixRelPctDev((ushort)QUANT_CPNDENTRY.MATRIX.MATRIX_CONC_A, dValue);
				ScanDoubleValueFromControl(m_EditMatrixAConcMDL, out dValue);
				pCompound.SetMatrixMinDetLimit((ushort)QUANT_CPNDENTRY.MATRIX.MATRIX_CONC_A, dValue);
				ScanDoubleValueFromControl(m_EditMatrixBConcLow, out dValue);
				pCompound.SetMatrixLowConc((ushort)QUANT_CPNDENTRY.MATRIX.MATRIX_CONC_B, dValue);

				ScanDoubleValueFromControl(m_EditMatrixBConcHigh, out dValue);
				pCompound.SetMatrixHighConc((ushort)QUANT_CPNDENTRY.MATRIX.MATRIX_CONC_B, dValue);
				ScanDoubleValueFromControl(m_EditMatrixBConcPctDev, out dValue);
				pCompound.SetMatrixRelPctDev((ushort)QUANT_CPNDENTRY.MATRIX.MATRIX_CONC_B, dValue);
				ScanDoubleValueFromControl(m_EditMatrixBConcMDL, out dValue);
				pCompound.SetMatrixMinDetLimit((ushort)QUANT_CPNDENTRY.MATRIX.MATRIX_CONC_B, dValue);
				ScanDoubleValueFromControl(m_EditSignalLevelMinimum, out dValue);
				pCompound.MinSignalLevel = dValue;
				ScanDoubleValueFromControl(m_EditSignalLevelMaximum, out dValue);
				pCompound.MaxSignalLevel = dValue;

				sValue = m_EditMSDatabaseName.Text;
				pCompound.MSDatabaseName = sValue;
				ScanDoubleValueFromControl(m_EditMSDatabaseEntryNumber, out dValue);
				pCompound.MSDatabaseEntryNum = (uint)Math.Round(dValue);
				sValue = m_EditReferenceSpectrumName.Text;
				pCompound.ReferenceSpectrumName = sValue;
			}
		}

		/// <summary>
		/// Returns 1 when the text parses as a double in the current culture and 0 otherwise. On
		/// failure TryParse leaves dValue at 0, so callers that ignore the result get 0.
		/// </summary>
		private int ScanDoubleValueFromControl(Control control, out double dValue)
		{
			string editBoxText = control.Text;
			dValue = 0;
			if(!double.TryParse(editBoxText, out dValue)) 
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Clamps to 0..3000, multiplies by 20 and adds 0.5 before truncating, which rounds to the
		/// nearest twentieth: 69.03 gives 1381.1 and so 1381. SIM targets are stored negated, e.g.
		/// -1380 for 69.0.
		/// </summary>
		private short ToMZDatabaseRepresentation(double dMZInAMU, bool bSIMTargetMZ)
		{
			dMZInAMU = Math.Min(dMZInAMU, 3000.0);
			dMZInAMU = Math.Max(dMZInAMU, 0.0);
			short Result = (short)(20.0 * dMZInAMU + 0.5);
			if (bSIMTargetMZ)
			{
				Result = (short)-Result;
			}
			return (Result);
		}

		/// <summary>
		/// Clamps to 0..MaxPartsPer1000 and stores tenths rounded half up, e.g. 12.34 gives 123.9
		/// and so 123.
		/// </summary>
		private ushort ToPercentDatabaseRepresentation(double dPercent)
		{
			dPercent = Math.Min(dPercent, MaxPartsPer1000());
			dPercent = Math.Max(dPercent, 0.0);
			return ((ushort)(10.0 * dPercent + 0.5));
		}

		/// <summary>
		/// Upper clamp used by ToPercentDatabaseRepresentation.
		/// </summary>
		private static double MaxPartsPer1000()
		{
			return 60000.0;
		}

		/// <summary>
		/// QAC_EVERYTHING_ELSE and any unlisted context both fall through to the default variant.
		/// </summary>
		private void RetrieveQuantSignal(QUANT_CPNDENTRY pCompound)
		{
			switch (m_AppContext)
			{
				case QuantApplicationContext.QAC_ENHANCED:
					RetrieveQuantSignalEnhanced(pCompound);
					break;
				case QuantApplicationContext.QAC_SIM_SCAN:
					RetrieveQuantSignalSIMScan(pCompound);
					break;
				case QuantApplicationContext.QAC_EVERYTHING_ELSE:
				default:
					RetrieveQuantSignalDefault(pCompound);
					break;
			}
		}

		/// <summary>
		/// Shows the target m/z with two decimals only when the stored signal is a scan ion; every
		/// other source empties the edit. It then selects the matching combo entry.
		/// </summary>
		private void DisplayQuantSignalDefault(QUANT_CPNDENTRY pCompound)
		{
			string sValue = string.Empty;
			QuantSignalSource dataSource = GetQuantSignalSource(pCompound);
			if (QuantSignalSource.QSS_SCAN_ION == dataSource)
			{
				// Scan-ion m/z is positive here, so the cast keeps its value: 1380 shows as
				// "69.00".
				sValue = string.Format("{0:F2}", FromMZDatabaseRepresentation((ushort)(pCompound.target_signal.mz), false));
				m_EditTargetMZ.Text = sValue;
			}
			else
			{
				m_EditTargetMZ.Text = sValue;
			}
			SetQuantSignalChoice(dataSource);
		}

		/// <summary>
		/// Inverse of ToMZDatabaseRepresentation: divides by 20 and negates for SIM, e.g. 1380
		/// gives 69.0.
		/// </summary>
		private double FromMZDatabaseRepresentation(ushort usDBMZ, bool bSIMTargetMZ)
		{
			double Result = (double)usDBMZ / 20.0;
			if (bSIMTargetMZ)
			{
				Result = -Result;
			}
			return (Result);
		}

		/// <summary>
		/// Inverse of the percent encoding: 123 gives 12.3.
		/// </summary>
		private double FromPercentDatabaseRepresentation(ushort usDBPercent)
		{
			return (double)usDBPercent / 10.0;
		}

		/// <summary>
		/// Index 3 marks a time reference and also sets the second-qualifier peak. Any index
		/// outside 0..3, such as -1, leaves both fields unchanged.
		/// </summary>
		private void RetrieveQuantRole(QUANT_CPNDENTRY pCompound)
		{
			switch (m_ComboQuantRole.SelectedIndex)
			{
				case 0:
					pCompound.IsTimeReference = false;
					pCompound.istd_peak_ = (short)QUANT_CPNDENTRY.IstdPeak.TARGET;
					break;
				case 1:
					pCompound.IsTimeReference = false;
					pCompound.istd_peak_ = (short)QUANT_CPNDENTRY.IstdPeak.FIRST_QUALIFIER;
					break;
				case 2:
					pCompound.IsTimeReference = false;
					pCompound.istd_peak_ = (short)QUANT_CPNDENTRY.IstdPeak.SECOND_QUALIFIER;
					break;
				case 3:
					pCompound.IsTimeReference = true;
					pCompound.istd_peak_ = (short)QUANT_CPNDENTRY.IstdPeak.SECOND_QUALIFIER;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Converts a signal source to its combo index for the current context. A source with no
		/// entry in that context's list leaves -1, which clears the selection.
		/// DoQuantSignalComboBoxSelChange is then called directly after the index is set.
		/// </summary>
		private void SetQuantSignalChoice(QuantSignalSource quantSignalSource)
		{
			int iSelection = -1;
			switch (m_AppContext)
			{
				case QuantApplicationContext.QAC_EVERYTHING_ELSE:
					switch (quantSignalSource)
					{
						case QuantSignalSource.QSS_SCAN_TIC: iSelection = 0; break;
						case QuantSignalSource.QSS_SCAN_ION: iSelection = 1; break;
					}
					break;
				case QuantApplicationContext.QAC_SIM_SCAN:
					switch (quantSignalSource)
					{
						case QuantSignalSource.QSS_SCAN_TIC: iSelection = 0; break;
						case QuantSignalSource.QSS_SIM_TIC: iSelection = 1; break;
						case QuantSignalSource.QSS_SCAN_ION: iSelection = 2; break;
						case QuantSignalSource.QSS_SIM_ION: iSelection = 3; break;
						case QuantSignalSource.QSS_GC_SIGNAL_1: iSelection = 4; break;
					}
					break;
				case QuantApplicationContext.QAC_ENHANCED:
					switch (quantSignalSource)
					{
						case QuantSignalSource.QSS_SCAN_TIC: iSelection = 0; break;
						case QuantSignalSource.QSS_SCAN_ION: iSelection = 1; break;
						case QuantSignalSource.QSS_GC_SIGNAL_1: iSelection = 2; break;
						case QuantSignalSource.QSS_GC_SIGNAL_2: iSelection = 3; break;
					}
					break;
			}
			m_ComboQuantSignal.SelectedIndex = iSelection;
			DoQuantSignalComboBoxSelChange();
		}

		/// <summary>
		/// Decodes the stored signal. -1 is tested first because it is also negative and would
		/// otherwise read as a SIM ion. Positive m/z is a scan ion and other negatives are SIM
		/// ions. At m/z 0, GC number 0 is scan TIC, 1 and 2 are GC signals, and any other number
		/// falls back to scan TIC.
		/// </summary>
		private QuantSignalSource GetQuantSignalSource(QUANT_CPNDENTRY compoundEntry)
		{
			short sMZ = compoundEntry.target_signal.mz;
			ushort usGcSignalNumber = compoundEntry.GCSignalNumber;
			if (-1 == sMZ)
			{
				return (QuantSignalSource.QSS_SIM_TIC);
			}
			if (sMZ > 0)
			{
				return (QuantSignalSource.QSS_SCAN_ION);
			}
			else if (sMZ < 0)
			{
				return (QuantSignalSource.QSS_SIM_ION);
			}
			else if (sMZ == 0 && usGcSignalNumber == 0)
			{
				return (QuantSignalSource.QSS_SCAN_TIC);
			}
			else if (1 == usGcSignalNumber)
			{
				return (QuantSignalSource.QSS_GC_SIGNAL_1);
			}
			else if (2 == usGcSignalNumber)
			{
				return (QuantSignalSource.QSS_GC_SIGNAL_2);
			}
			return (QuantSignalSource.QSS_SCAN_TIC);
		}

		/// <summary>
		/// The enhanced list has no SIM sources, so any other choice is stored as scan TIC (m/z 0,
		/// GC 0).
		/// </summary>
		private void RetrieveQuantSignalEnhanced(QUANT_CPNDENTRY compoundEntry)
		{
			switch (GetQuantSignalChoice())
			{
				case QuantSignalSource.QSS_SCAN_ION:
					{
						double dMZ;
						ScanDoubleValueFromControl(m_EditTargetMZ, out dMZ);
						compoundEntry.target_signal.mz = ToMZDatabaseRepresentation(dMZ, false);
						compoundEntry.GCSignalNumber = 0;
					}
					break;
				case QuantSignalSource.QSS_SCAN_TIC:
				default:
					compoundEntry.target_signal.mz = 0;
					compoundEntry.GCSignalNumber = 0;
					break;
				case QuantSignalSource.QSS_GC_SIGNAL_1:
					compoundEntry.target_signal.mz = 0;
					compoundEntry.GCSignalNumber = 1;
					break;
				case QuantSignalSource.QSS_GC_SIGNAL_2:
					compoundEntry.target_signal.mz = 0;
					compoundEntry.GCSignalNumber = 2;
					break;
			}
		}

		/// <summary>
		/// Sources without a case here, such as GC signal 2, leave the entry's signal unchanged.
		/// </summary>
		private void RetrieveQuantSignalSIMScan(QUANT_CPNDENTRY compoundEntry)
		{
			switch (GetQuantSignalChoice())
			{
				case QuantSignalSource.QSS_SCAN_ION:
					{
						double dMZ;
						ScanDoubleValueFromControl(m_EditTargetMZ, out dMZ);
						compoundEntry.target_signal.mz = ToMZDatabaseRepresentation(dMZ, false);
						compoundEntry.GCSignalNumber = 0;
					}
					break;
				case QuantSignalSource.QSS_SCAN_TIC:
					{
						compoundEntry.target_signal.mz = 0;
						compoundEntry.GCSignalNumber = 0;
						break;
					}
				case QuantSignalSource.QSS_SIM_ION:
					{
						double dTargetMZ;
						ScanDoubleValueFromControl(m_EditTargetMZ, out dTargetMZ);
						compoundEntry.target_signal.mz = ToMZDatabaseRepresentation(dTargetMZ, true);
						compoundEntry.GCSignalNumber = 0;
					}
					break;
				case QuantSignalSource.QSS_SIM_TIC:
					{
						// Set mz so the compound shows up as SIM TIC.
						compoundEntry.target_signal.mz = ToMZDatabaseRepresentation(0.05, true);
						compoundEntry.GCSignalNumber = 0;
						break;
					}
				case QuantSignalSource.QSS_GC_SIGNAL_1:
					{
						// GC -- set mz to 0
						compoundEntry.target_signal.mz = ToMZDatabaseRepresentation(0, false);
						compoundEntry.GCSignalNumber = 1;
						break;
					}
			}
		}

		/// <summary>
		/// Clears the GC signal number in every case; only a scan-ion choice keeps a nonzero m/z.
		/// </summary>
		private void RetrieveQuantSignalDefault(QUANT_CPNDENTRY compoundEntry)
		{
			compoundEntry.GCSignalNumber = 0;
			QuantSignalSource eSource = GetQuantSignalChoice();
			if (QuantSignalSource.QSS_SCAN_ION == eSource)
			{
				double dTargetMZ;
				ScanDoubleValueFromControl(m_EditTargetMZ, out dTargetMZ);
				compoundEntry.target_signal.mz = ToMZDatabaseRepresentation(dTargetMZ, false);
			}
			else
			{
				compoundEntry.target_signal.mz = 0;
			}
		}

		/// <summary>
		/// Index-to-source mapping that must mirror SetQuantSignalChoice for each context. An
		/// unmatched index, including -1, or an unlisted context yields scan TIC.
		/// </summary>
		private QuantSignalSource GetQuantSignalChoice()
		{
			int iSelection = m_ComboQuantSignal.SelectedIndex;
			QuantSignalSource eSource = QuantSignalSource.QSS_SCAN_TIC;		// Covering our butt 
			switch (m_AppContext)
			{
				case QuantApplicationContext.QAC_EVERYTHING_ELSE:
					switch (iSelection)
					{
						case 0: eSource = QuantSignalSource.QSS_SCAN_TIC;   break;
						case 1: eSource = QuantSignalSource.QSS_SCAN_ION;	break;
					}
					break;
				case QuantApplicationContext.QAC_SIM_SCAN:
					switch (iSelection)
					{
						case 0: eSource = QuantSignalSource.QSS_SCAN_TIC;	 break;
						case 1: eSource = QuantSignalSource.QSS_SIM_TIC;	 break;
						case 2: eSource = QuantSignalSource.QSS_SCAN_ION;	 break;
						case 3: eSource = QuantSignalSource.QSS_SIM_ION;	 break;
						case 4: eSource = QuantSignalSource.QSS_GC_SIGNAL_1; break;
					}
					break;
				case QuantApplicationContext.QAC_ENHANCED:
					switch (iSelection)
					{
						case 0: eSource = QuantSignalSource.QSS_SCAN_TIC;	 break;
						case 1: eSource = QuantSignalSource.QSS_SCAN_ION;	 break;
						case 2: eSource = QuantSignalSource.QSS_GC_SIGNAL_1; break;
						case 3: eSource = QuantSignalSource.QSS_GC_SIGNAL_2; break;
					}
					break;
			}
			return (eSource);
		}

		/// <summary>
		/// Selection handler: loads the new node's entry into the controls when its Tag is a
		/// compound, then sets the window title.
		/// </summary>
		private void OnTvnSelchangedTree1(object sender, TreeViewEventArgs e)
		{
			m_pCurrentCompound = e.Node.Tag as QUANT_CPNDENTRY;
			if (null != m_pCurrentCompound)
			{
				DisplayCompoundEntryValuesInDlg();
			}
			// Default title, kept when the node holds no compound or the walk leaves the count at
			// 0.
			String messageString = CoreDA.Properties.Resources.IDS_EDIT_COMPOUNDS_NO_PAGE;
			TreeNode htiRoot = (0 < m_TreeCompoundNames.Nodes.Count) ? m_TreeCompoundNames.Nodes[0] : null;
			if (null != m_pCurrentCompound)
			{
				m_strForMatch = m_pCurrentCompound.CompoundName;
				m_iCompoundNumberCount = 0;
				m_bCompoundNumberFound = false;
				m_treeCallBack = ProcessTreeGetCompoundNumber;
				// Walks the whole tree from the root with ProcessTreeGetCompoundNumber, which
				// works from the three fields reset just above; a positive count goes into the
				// title together with the compound name.
				WalkTree(htiRoot);
				if (0 < m_iCompoundNumberCount)
				{
					messageString = string.Format(CoreDA.Properties.Resources.IDS_EDIT_COMPOUNDS_NAME_NO_PAGE, m_iCompoundNumberCount, m_pCurrentCompound.CompoundName);

				}
			}
			Text = messageString;
		}

		/// <summary>
		/// Its node Tags hold the QUANT_CPNDENTRY objects that are edited and written back to the
		/// database.
		/// </summary>
		private System.Windows.Forms.TreeView m_TreeCompoundNames;
		private UnsignedFloatEdit m_EditAreaCorrectionMass;
		private UnsignedFloatEdit m_EditAreaCorrectionFactor;
		private System.Windows.Forms.CheckBox m_CheckboxQ1AreaSum;
		private System.Windows.Forms.CheckBox m_CheckboxQ3AreaSum;
		private System.Windows.Forms.CheckBox m_CheckboxQ2AreaSum;
		private System.Windows.Forms.TextBox m_EditIntegParamTarget;
		private System.Windows.Forms.TextBox m_EditIntegParamQ3;
		private System.Windows.Forms.TextBox m_EditIntegParamQ2;
		private System.Windows.Forms.TextBox m_EditIntegParamQ1;
		private System.Windows.Forms.TextBox m_EditCASNumber;
		private System.Windows.Forms.TextBox m_EditSurrogateAmount;
		private System.Windows.Forms.TextBox m_EditMatrixSpikeAmount;
		private System.Windows.Forms.TextBox m_EditMatrixAConcLow;
		private System.Windows.Forms.TextBox m_EditMatrixAConcMDL;
		private System.Windows.Forms.TextBox m_EditMatrixAConcPctDev;
		private System.Windows.Forms.TextBox m_EditMatrixAConcHigh;
		private System.Windows.Forms.TextBox m_EditMatrixBConcMDL;
		private System.Windows.Forms.TextBox m_EditMatrixBConcPctDev;
		private System.Windows.Forms.TextBox m_EditMatrixBConcHigh;
		private System.Windows.Forms.TextBox m_EditMatrixBConcLow;
		private System.Windows.Forms.TextBox m_EditSignalLevelMaximum;
		private System.Windows.Forms.TextBox m_EditSignalLevelMinimum;
		private System.Windows.Forms.TextBox m_EditMSDatabaseName;
		private System.Windows.Forms.TextBox m_EditMSDatabaseEntryNumber;
		private System.Windows.Forms.TextBox m_EditReferenceSpectrumName;
		private System.Windows.Forms.TextBox m_EditA1;
		private System.Windows.Forms.TextBox m_EditN9;
		private System.Windows.Forms.TextBox m_EditN8;
		private System.Windows.Forms.TextBox m_EditN7;
		private System.Windows.Forms.TextBox m_EditN6;
		private System.Windows.Forms.TextBox m_EditN5;
		private System.Windows.Forms.TextBox m_EditN4;
		private System.Windows.Forms.TextBox m_EditA3;
		private System.Windows.Forms.TextBox m_EditA2;
		/// <summary>
		/// Calibration levels are read from this grid for row indexes 0 to 19.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridViewCalibrationTable;
		private System.Windows.Forms.TextBox m_EditCompoundName;
		private System.Windows.Forms.TextBox m_EditConcentrationUnits;
		private System.Windows.Forms.TextBox m_EditCompoundType;
		private UnsignedFloatEdit m_EditRetentionTime;
		private UnsignedFloatEdit m_EditRTMinusOffset;
		private System.Windows.Forms.RadioButton m_RadioExtractOffsetMinutes;
		private UnsignedFloatEdit m_EditRTPlusOffset;
		/// <summary>
		/// Item lists differ by m_AppContext; the order of the items must match the index mappings
		/// in GetQuantSignalChoice and SetQuantSignalChoice.
		/// </summary>
		private System.Windows.Forms.ComboBox m_ComboQuantSignal;
		private System.Windows.Forms.ComboBox m_ComboUncertaintyType;
		private UnsignedFloatEdit m_EditTargetMZ;
		private UnsignedFloatEdit m_EditQualifier3MZ;
		private UnsignedFloatEdit m_EditQualifier2MZ;
		private UnsignedFloatEdit m_EditQualifier1MZ;
		private UnsignedFloatEdit m_EditQualifier3RelResp;
		private UnsignedFloatEdit m_EditQualifier2RelResp;
		private UnsignedFloatEdit m_EditQualifier1RelResp;
		private UnsignedFloatEdit m_EditQualifier2PercentUncertainty;
		private UnsignedFloatEdit m_EditQualifier3PercentUncertainty;
		private UnsignedFloatEdit m_EditQualifier1PercentUncertainty;
		private System.Windows.Forms.ComboBox m_ComboQuantRole;
		private System.Windows.Forms.ComboBox m_ComboMeasureResponseBy;
		private System.Windows.Forms.TextBox m_EditSampleISTDConcentration;
		private System.Windows.Forms.ComboBox m_ComboIdentBy;
		private UnsignedFloatEdit m_EditMaximumNumberOfHits;
		private System.Windows.Forms.ComboBox m_ComboSubtractionMethod;
		private System.Windows.Forms.ComboBox m_ComboCurveFit;
		private System.Windows.Forms.ComboBox m_ComboCurveFitWeight;
	}
}
