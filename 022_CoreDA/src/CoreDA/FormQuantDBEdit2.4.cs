/*
 * Fills the compound editor's controls from the selected quant database compound, keeps the
 * calibration grids and plot in step with it, and manages the compound tree.
 * DisplayCompoundEntryValuesInDlg reads m_pCurrentCompound and m_QuantDatabase.env and writes
 * formatted text into the edit boxes, combos and grids, delegating the target signal, quant role
 * and calibration grid to helper methods. Find-compound searches reset shared search fields,
 * choose a TreeDelegate callback and run WalkTree from the first root node. Each callback receives
 * the form instance and records its pick in m_htiSearchWinner, which the button handler then
 * selects. Insert handlers attach a fresh null compound record to a new node's Tag, and delete
 * moves a header's children elsewhere before removing it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using MSDCHEMFILELib;
using MSChemCmdLib;
using static DORMEREX.CoreDA;



namespace CoreDA
{
    internal partial class FormQuantDBEdit2 : Form
    {

        /// <summary>
        /// Copies one compound record into the dialog, reading m_pCurrentCompound and the database
        /// environment directly, so both must be set before the call. Helper calls come first
        /// (signal, role, calibration grid), then the per-level calibration values, then the plot,
        /// and the level labels are written last.
        /// </summary>
        private void DisplayCompoundEntryValuesInDlg()
        {
            QUANT_ENVIRONMENT          pQENV  = this.m_QuantDatabase.env;
            QUANT_CPNDENTRY            pCD    = this.m_pCurrentCompound;
            QUANT_CPNDENTRY            pISTD  = null;
            UInt32                     ulISTD = 0;
      
            // The ISTD retention time stays 0 when no related ISTD compound exists; it is stored
            // through SetISTDRt before UpdateRtFields runs, so the value is in place for that
            // call.
            pISTD = this.GetRelatedISTDCompound();
            if (null != pISTD) ulISTD = pISTD.target_signal.actual_rt;
   
            string targetPeakRtStr = string.Empty;

            DisplayQuantSignal(pCD);
            m_EditCompoundName.Text = pCD.CompoundName;
            m_EditConcentrationUnits.Text = pCD.ConcentrationUnitsName;           
            // actual_rt is in milliseconds; dividing by 60000.0 gives minutes, e.g. 754320 /
            // 60000.0 = 12.572, shown as "12.572".
            targetPeakRtStr = string.Format("{0:F3}", pCD.target_signal.actual_rt / 60000.0);
            m_EditRetentionTime.Text = targetPeakRtStr;

            m_EditCompoundType.Text = pCD.aux.cpndType;

            // The qualifier m/z is allowed to have an SIM or scan flavor.
            // These m/z numbers are always displayed as scan mode m/z.
            if (null != pCD.qualifier_ion[0])
            {
                string qualMzStr = string.Format("{0:F3}", FromMZDatabaseRepresentation((UInt16) pCD.qualifier_ion[0].MZ20ths, false));
                m_EditQualifier1MZ.Text = qualMzStr;
                // Relative response and uncertainty are converted out of their database percent
                // form and shown with two decimals.
                string qualPercentOfTget = string.Format("{0:F2}", FromPercentDatabaseRepresentation(pCD.qualifier_ion[0].Rel_Response));
                m_EditQualifier1RelResp.Text = qualPercentOfTget;
                string qualUncertainty = string.Format("{0:F2}", FromPercentDatabaseRepresentation(pCD.qual_addl_info[0].PercentUncertainty));
                m_EditQualifier1PercentUncertainty.Text = qualUncertainty;
            }

            // Each qualifier slot is shown only when its ion record is present; a null slot leaves
            // its three edit boxes untouched, so they keep whatever text they held before.
            if (null != pCD.qualifier_ion[1])
            {
                string qualMzStr = string.Format("{0:F2}", FromMZDatabaseRepresentation((UInt16)pCD.qualifier_ion[1].MZ20ths, false));
                m_EditQualifier2MZ.Text = qualMzStr;
                string qualPercentOfTget = string.Format("{0:F2}", FromPercentDatabaseRepresentation(pCD.qualifier_ion[1].Rel_Response));
                m_EditQualifier2RelResp.Text = qualPercentOfTget;
                string qualUncertainty = string.Format("{0:F2}", FromPercentDatabaseRepresentation(pCD.qual_addl_info[1].PercentUncertainty));
                m_EditQualifier2PercentUncertainty.Text = qualUncertainty;
            }

            if (null != pCD.qualifier_ion[2])
            {
                string qualMzStr = string.Format("{0:F2}", FromMZDatabaseRepresentation((UInt16)pCD.qualifier_ion[2].MZ20ths, false));
                m_EditQualifier3MZ.Text = qualMzStr;
                string qualPercentOfTget = string.Format("{0:F2}", FromPercentDatabaseRepresentation(pCD.qualifier_ion[2].Rel_Response));
                m_EditQualifier3RelResp.Text = qualPercentOfTget;
                string qualUncertainty = string.Format("{0:F2}", FromPercentDatabaseRepresentation(pCD.qual_addl_info[2].PercentUncertainty));
                m_EditQualifier3PercentUncertainty.Text = qualUncertainty;
            }

            // The window offsets are shown as stored, with three decimals. Their meaning follows
            // ExtractWindowType: 0 checks the minutes-offset radio button and any other value
            // checks the percent radio button.
            string windowMinusStr = string.Format("{0:F3}", pCD.rt_d_left);
            m_EditRTMinusOffset.Text = windowMinusStr;

            string windowPlusStr = string.Format("{0:F3}", pCD.rt_d_right);
            m_EditRTPlusOffset.Text = windowPlusStr;

            m_RadioExtractOffsetMinutes.Checked = (pCD.ExtractWindowType == 0);
            m_RadioPercentSelect.Checked = (pCD.ExtractWindowType != 0);

            // The ISTD time must be stored before UpdateRtFields is called.
            this.SetISTDRt(ulISTD);
            this.UpdateRtFields();
            
            // Any nonzero QualifierUncertaintyType maps to the second combo entry, so only two
            // states can be shown.
            m_ComboUncertaintyType.SelectedIndex = (pCD.QualifierUncertaintyType == 0) ? 0 : 1;
            
            string maxHitsStr = string.Format("{0}", pCD.MaxHitsToReport);
            m_EditMaximumNumberOfHits.Text = maxHitsStr;

            string istdConcStr = string.Format("{0}", pCD.SampleIstdConc);
            m_EditSampleISTDConcentration.Text = istdConcStr;

            // Both enum values are used directly as combo indexes, so the combo item order must
            // match the enum's numeric values.
            m_ComboIdentBy.SelectedIndex = (int) pCD.PeakSelectCriterion;

            m_ComboSubtractionMethod.SelectedIndex = (int) pCD.QualifierRatioMethod;

            // calibration point
            m_ComboMeasureResponseBy.SelectedIndex = (pCD.QuantitatedByHeight) ? 1 : 0;
            // The target's relative response box always shows 100.00, whatever the record holds.
            m_EditTargetRelativeResponse.Text = string.Format("{0:F2}", 100.0);

            this.DisplayQuantRole(pCD, m_ComboQuantRole);
            // Rebuilds m_CalibTableDisplay, a grid separate from dataGridViewCalibrationTable,
            // which the loop below fills.
            this.UpdateCalibTableDisplayFromDBEntry();

            // Without suppressing the event detection here, the initial display
            // of the calibration plot gets scaled from some default
            // axis state to the calibration plot repeated below, with the actual data
            // from the calib table control (the reliable source). This causes
            // a shudder in the plot as the display min axis values update. Suppressing
            // here just skips the intermediate plot generation.
            this.SuppressDetectEdit(true);
            // Writes values into rows 0 to 19 of dataGridViewCalibrationTable by level index, so
            // that grid must already have at least 20 rows. Null levels leave their row unchanged.
            for (int i = 0; i < 20; i++)
            {
                if (null != pCD.calib_level_info[i])
                {
                    DisplayCalibrationValue(this.dataGridViewCalibrationTable, i, pCD.calib_level_info[i].Concentration, pCD.calib_level_info[i].Response);
                }
            }
            this.SuppressDetectEdit(false);

            // Setting these SelectedIndex values would otherwise count as user edits and replot
            // early. Suppression keeps the one plot for DisplayPlot below.
            this.SuppressDetectEdit(true);
            // The single curvefit_type value feeds both combos, once through QUANT_GET_CF_TYPE and
            // once through QUANT_GET_WT_TYPE.
            m_ComboCurveFit.SelectedIndex = (int) QUANT_CPNDENTRY.QUANT_GET_CF_TYPE(pCD.curvefit_type);
            m_ComboCurveFitWeight.SelectedIndex = (int) QUANT_CPNDENTRY.QUANT_GET_WT_TYPE(pCD.curvefit_type);
            this.SuppressDetectEdit(false);

            // Drawn once, after the calibration values and the fit and weight choices are all in
            // place.
            DisplayPlot();


            // Every one of the 20 rows gets its level id in column 0, including empty ids.
            for (int i = 0; i < 20; i++)
            {
                string strLevelId = pQENV.level_id[i];

                this.dataGridViewCalibrationTable.Rows[i].Cells[0].Value = strLevelId;
            }

            // User-defined fields 1 to 3 are read as strings and 4 to 9 as scalars, all addressed
            // by UInt16 index.
            m_EditA1.Text = pCD.GetUserDefinedString((UInt16) 1);
            m_EditA2.Text = pCD.GetUserDefinedString((UInt16) 2);
            m_EditA3.Text = pCD.GetUserDefinedString((UInt16) 3);
            
            string n4Str = string.Format("{0}", pCD.GetUserDefinedScalar((UInt16) 4));
            m_EditN4.Text = n4Str;

            string n5Str = string.Format("{0}", pCD.GetUserDefinedScalar((UInt16) 5));
            m_EditN5.Text = n5Str;

            string n6Str = string.Format("{0}", pCD.GetUserDefinedScalar((UInt16) 6));
            m_EditN6.Text = n6Str;

            string n7Str = string.Format("{0}", pCD.GetUserDefinedScalar((UInt16) 7));
            m_EditN7.Text = n7Str;

            string n8Str = string.Format("{0}", pCD.GetUserDefinedScalar((UInt16) 8));
            m_EditN8.Text = n8Str;

            string n9Str = string.Format("{0}", pCD.GetUserDefinedScalar((UInt16) 9));
            m_EditN9.Text = n9Str;

            // Local factor/mass
            string localXFactorStr = string.Format("{0}", pCD.AreaCorrectionFactor);
            m_EditAreaCorrectionFactor.Text = localXFactorStr;
            
            // The mass is stored in twentieths of m/z, e.g. 2741 / 20.0 = 137.05.
            string localXMassStr = string.Format("{0}", pCD.AreaCorrectionMz20ths / 20.0);
            m_EditAreaCorrectionMass.Text = localXMassStr;
 
            m_EditIntegParamTarget.Text = pCD.tgt_addl_info.paramFile;

            // Unlike the qualifier m/z block above, a missing qual_addl_info slot clears its
            // parameter file box and unchecks its area-sum box.
            if (null != pCD.qual_addl_info[0])
            {
                m_EditIntegParamQ1.Text = pCD.qual_addl_info[0].ParameterFileName;
                m_CheckboxQ1AreaSum.Checked = pCD.qual_addl_info[0].IsSummed;
            }
            else
            {
                m_EditIntegParamQ1.Text = string.Empty;
                m_CheckboxQ1AreaSum.Checked = false;
            }

            if (null != pCD.qual_addl_info[1])
            {
                m_EditIntegParamQ2.Text = pCD.qual_addl_info[1].ParameterFileName;
                m_CheckboxQ2AreaSum.Checked = pCD.qual_addl_info[1].IsSummed;
            }
            else
            {
                m_EditIntegParamQ2.Text = string.Empty;
                m_CheckboxQ2AreaSum.Checked = false;
            }

            if (null != pCD.qual_addl_info[2])
            {
                m_EditIntegParamQ3.Text = pCD.qual_addl_info[2].ParameterFileName;
                m_CheckboxQ3AreaSum.Checked = pCD.qual_addl_info[2].IsSummed;
            }
            else
            {
                m_EditIntegParamQ3.Text = string.Empty;
                m_CheckboxQ3AreaSum.Checked = false;
            }

            m_EditCASNumber.Text = pCD.CASid;

            string strTemp = string.Format("{0}", pCD.SurrogateAmount);
            m_EditSurrogateAmount.Text = strTemp;

            strTemp = string.Format("{0}", pCD.MatrixSpikeAmount);
            m_EditMatrixSpikeAmount.Text = strTemp;

            // Matrix index 0 feeds the A boxes and index 1 feeds the B boxes.
            strTemp = string.Format("{0}", pCD.GetMatrixLowConc(0));
            m_EditMatrixAConcLow.Text = strTemp;

            strTemp = string.Format("{0}", pCD.GetMatrixHighConc(0));
            m_EditMatrixAConcHigh.Text = strTemp;

            strTemp = string.Format("{0}", pCD.GetMatrixRelPctDev(0));
            m_EditMatrixAConcPctDev.Text = strTemp;

            strTemp = string.Format("{0}", pCD.GetMatrixMinDetLimit(0));
            m_EditMatrixAConcMDL.Text = strTemp;

            strTemp = string.Format("{0}", pCD.GetMatrixLowConc(1));
            m_EditMatrixBConcLow.Text = strTemp;

            strTemp = string.Format("{0}", pCD.GetMatrixHighConc(1));
            m_EditMatrixBConcHigh.Text = strTemp;

            strTemp = string.Format("{0}", pCD.GetMatrixRelPctDev(1));
            m_EditMatrixBConcPctDev.Text = strTemp;

            strTemp = string.Format("{0}", pCD.GetMatrixMinDetLimit(1));
            m_EditMatrixBConcMDL.Text = strTemp;

            strTemp = string.Format("{0}", pCD.MinSignalLevel);
            m_EditSignalLevelMinimum.Text = strTemp;

            strTemp = string.Format("{0}", pCD.MaxSignalLevel);
            m_EditSignalLevelMaximum.Text = strTemp;

            m_EditMSDatabaseName.Text = pCD.MSDatabaseName;

            strTemp = string.Format("{0}", pCD.MSDatabaseEntryNum);
            m_EditMSDatabaseEntryNumber.Text = strTemp;
            
            m_EditReferenceSpectrumName.Text = pCD.ReferenceSpectrumName;
        }

        /// <summary>
        /// Tree-walk callback that finds the 1-based position of the compound whose name equals
        /// m_strForMatch, ignoring case because both sides are uppercased. The count advances on
        /// each call until the match sets m_bCompoundNumberFound, and later calls do nothing. With
        /// names A, B, C and target "b", the count ends at 2. With no match it ends at the number
        /// of calls. The flag and counter are only advanced here, so they must be reset before each
        /// walk. Always returns 0.
        /// </summary>
        private static int ProcessTreeGetCompoundNumber(QUANT_QDB_MEMMAP qdb, ref QUANT_CPNDENTRY qce, TreeNode htiVisited, FormQuantDBEdit2 pThis)
        {
            if (!pThis.m_bCompoundNumberFound)
            {
                string cpndName = qce.CompoundName;
                cpndName = cpndName.ToUpper();

                string forMatch = pThis.m_strForMatch;
                forMatch = forMatch.ToUpper();

                 ++pThis.m_iCompoundNumberCount;

                if (string.Compare(cpndName, forMatch) == 0)
                {
                    pThis.m_bCompoundNumberFound = true;
                }
            }

            return 0;
        }

        private void DisplayQuantSignal(QUANT_CPNDENTRY pCompound)
        {
            // The application context decides which source types can show a target m/z; any
            // unlisted context uses the default display.
            switch (m_AppContext)
            {
                case DORMEREX.CoreDA.QuantApplicationContext.QAC_ENHANCED:
                    DisplayQuantSignalEnhanced(pCompound);
                    break;

                case DORMEREX.CoreDA.QuantApplicationContext.QAC_SIM_SCAN:
                    DisplayQuantSignalSIMScan(pCompound);
                    break;

                default:
                    DisplayQuantSignalDefault(pCompound);
                    break;
            }
        }

        /// <summary>
        /// A scan ion shows its m/z in scan form and a SIM ion with the SIM flag set. TIC and GC
        /// signal sources have no single m/z, so the box is cleared. The radio choice is set for
        /// every source type.
        /// </summary>
        private void DisplayQuantSignalSIMScan(QUANT_CPNDENTRY pCompound)
        {
            string mzStr;            
            QuantSignalSource emType = this.GetQuantSignalSource(pCompound);

            switch (emType)
            {
                case QuantSignalSource.QSS_SCAN_ION:
                    mzStr = string.Format("{0:F2}", FromMZDatabaseRepresentation((UInt16) pCompound.target_signal.mz, false));
                    m_EditTargetMZ.Text = mzStr;
                    break;

                case QuantSignalSource.QSS_SIM_ION:
                    mzStr = string.Format("{0:F2}", FromMZDatabaseRepresentation((UInt16)pCompound.target_signal.mz, true));
                    m_EditTargetMZ.Text = mzStr;
                    break;

                case QuantSignalSource.QSS_SIM_TIC: // fall through
                case QuantSignalSource.QSS_SCAN_TIC:
                case QuantSignalSource.QSS_GC_SIGNAL_1:
                case QuantSignalSource.QSS_GC_SIGNAL_2:
                default:
                    m_EditTargetMZ.Text = string.Empty;
                    break;
            }

            this.SetQuantSignalChoice(emType); 
        }

        /// <summary>
        /// Only a scan ion shows an m/z here; every other source type, SIM sources included, clears
        /// the box before the signal choice is set.
        /// </summary>
        private void DisplayQuantSignalEnhanced(QUANT_CPNDENTRY pCompound)
        {
            string mzStr;
            QuantSignalSource emType = this.GetQuantSignalSource(pCompound);

            switch (emType)
            {
                case QuantSignalSource.QSS_SCAN_ION:
                    mzStr = string.Format("{0:F2}", FromMZDatabaseRepresentation((UInt16)pCompound.target_signal.mz, false));
                    m_EditTargetMZ.Text = mzStr;
                    break;

                case QuantSignalSource.QSS_SCAN_TIC:
                case QuantSignalSource.QSS_GC_SIGNAL_2:
                default:
                    m_EditTargetMZ.Text = string.Empty;
                    break;
            }

            this.SetQuantSignalChoice(emType); 
        }

        /// <summary>
        /// Kept in milliseconds for later retention-time calculations by other methods of the form.
        /// </summary>
        private void SetISTDRt(UInt32 ulISTDRtMsec)
        {
            m_ulISTDRetentionTimeMilliseconds = ulISTDRtMsec;
        }
        
        /// <summary>
        /// Maps istd_peak_ to the role combo: -1 gives index 0, 0 gives index 1, and any other
        /// value gives 2, or 3 when IsTimeReference is set. For example, a new ISTD created with
        /// istd_peak_ = 1 and no time-reference flag shows index 2. IsTimeReference matters only in
        /// that last case.
        /// </summary>
        private void DisplayQuantRole(QUANT_CPNDENTRY pCompound, ComboBox pComboQuantRole)
        {
            int index        = 0;
            bool bIsRef      = pCompound.IsTimeReference;
            short sPeakWatch = pCompound.istd_peak_;

            switch (sPeakWatch)
            {
                case -1:
                    index = 0;
                    break;

                case 0:
                    index = 1;
                    break;

                default:
                    if (bIsRef)
                        index = 3;
                    else
                        index = 2;
                    break;
            }

            pComboQuantRole.SelectedIndex = index;
        }


        // This routine can deal with a null or empty quant database, e.g. what
        // you get if the form is initialized with no corresponding database.
        private void UpdateCalibTableDisplayFromDBEntry()
        {
            QUANT_ENVIRONMENT pQENV             = this.m_QuantDatabase.env;
            QUANT_CPNDENTRY   pSelectedCompound = this.m_pCurrentCompound;

            // Returns before clearing, so with no compound selected the grid keeps its previous
            // rows.
            if (null == pSelectedCompound)
            {
                return;
            }

            this.m_CalibTableDisplay.Rows.Clear();

            // Rows are added only for levels with a non-empty id, so a grid row index can differ
            // from its level index. With ids at levels 0 and 2 and level 1 empty, rows 0 and 1
            // hold levels 0 and 2.
            for (int i = 0; i < 20; i++)
            {
                string strLevelId = pQENV.level_id[i];
                bool   bNoLevelId = string.IsNullOrEmpty(strLevelId);

                if (bNoLevelId)
                {
                    continue;
                }

                int iRow = this.m_CalibTableDisplay.Rows.Add();
                this.m_CalibTableDisplay.Rows[iRow].Cells[0].Value = strLevelId;

                // A missing level becomes -1, and negative values display as blank cells.
                double dConcentration = (null != pSelectedCompound.calib_level_info[i]) ? pSelectedCompound.calib_level_info[i].Concentration : -1.0;
                double dResponse      = (null != pSelectedCompound.calib_level_info[i]) ? pSelectedCompound.calib_level_info[i].Response : -1.0;
                string strConcentration;
                string strResponse;

                strConcentration = string.Empty;
                strResponse      = string.Empty;

                // A response is shown only when the concentration is non-negative too.
                // Concentration 5 with response -1 gives "5.000000" and an empty response cell.
                if (0.0 <= dConcentration)
                {
                    strConcentration = string.Format("{0:F6}", dConcentration);
                    if (0.0 <= dResponse)
                    {
                        strResponse = string.Format("{0:F6}", dResponse);
                    }
                }

                this.m_CalibTableDisplay.Rows[iRow].Cells[1].Value = strConcentration;
                this.m_CalibTableDisplay.Rows[iRow].Cells[2].Value = strResponse;
            }

            // Selects the first row whenever any level produced a row.
            if (0 < this.m_CalibTableDisplay.Rows.Count)
            {
                this.m_CalibTableDisplay.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Applies the same blank rule as the display grid: negative concentration blanks both
        /// cells, and negative response blanks only the response. Values use default number
        /// formatting rather than six decimals. The row is addressed by level index and must
        /// already exist.
        /// </summary>
        private void DisplayCalibrationValue(System.Windows.Forms.DataGridView dgvCalibTable, int index, double dConcentration, double dResponse)
        {
            string strConcentration, strResponse;

            strConcentration = string.Empty;

            if (0.0 <= dConcentration)
            {
                strConcentration = string.Format("{0}", dConcentration);
            }

            dgvCalibTable.Rows[index].Cells[1].Value = strConcentration;

            strResponse = string.Empty;

            if ((0.0 <= dConcentration) && (0.0 <= dResponse))
            {
                strResponse = string.Format("{0}", dResponse);
            }

            dgvCalibTable.Rows[index].Cells[2].Value = strResponse;
        }

        /// <summary>
        /// Before the selection moves, the current node's edits are committed through
        /// AcceptSelectedNodeValues; the change itself is never cancelled.
        /// </summary>
        private void OnTvnSelchangingTree1(object sender, TreeViewCancelEventArgs e)
        {
            this.AcceptSelectedNodeValues();
        }

        private void OnBnClickedButtonFindCompound(object sender, EventArgs e)
        {
            // The walk always starts at the first root node, or at null when the tree is empty.
            TreeNode htiHit      = (0 < this.m_TreeCompoundNames.Nodes.Count) ? this.m_TreeCompoundNames.Nodes[0] : null;
            double   dTimeSearch = 0.0;

            // Get search parameters for the callback, if necessary

            m_htiSearchWinner = null;
            // Clears the shared search state that the callbacks read and update during the walk.
            dTimeSearch       = 0.0;
            m_indexForMatch   = 0;
            m_iRunningCount   = 0;

            if (m_RadioButtonIndex.Checked)
            {
                m_treeCallBack = new TreeDelegate(ProcessTreeFindCompoundByIndex);

                // An unparsable index becomes 0. The callback's running count reaches 1 before its
                // first compare, so 0 never matches and the selection stays unchanged.
                if (!int.TryParse(m_EditParameterForSearch.Text, out m_indexForMatch))
                {
                    m_indexForMatch = 0;
                }
            }
            else if (m_RadioButtonName.Checked)
            {
                m_treeCallBack = new TreeDelegate(ProcessTreeFindCompoundStringMatch);

                string strText = m_EditParameterForSearch.Text;
                // Searching with new text resets the last hit to -1 and starts from the top;
                // repeating the same text resumes after the previous hit. With Benzene, Toluene,
                // Ethylbenzene and "benz", the first click picks call 1 and the second picks call
                // 3. A third click finds nothing and keeps 3 until the text or search mode
                // changes.
                if (0 != string.Compare(strText.ToUpper(), m_strLastNameSearch))
                {
                    m_indexOfLastStringSearchHit = -1;
                }
                m_strLastNameSearch = strText.ToUpper();
                m_strForMatch = strText;

                m_strForMatch = m_strForMatch.ToUpper();
            }
            else
            {
                // The minutes typed in the box are converted to milliseconds. The distance to beat
                // starts at UInt32.MaxValue, so the first visited compound always becomes the
                // first candidate.
                ScanDoubleValueFromControl(m_EditParameterForSearch, out dTimeSearch);

                DORMEREX.CoreDA.qutil_FloatMinToMsec(out m_ulRetTimeForSearchMsec, dTimeSearch);
                m_ulClosestRTToBeatMsec = UInt32.MaxValue;

                m_treeCallBack = new TreeDelegate(ProcessTreeFindCompoundClosestRT);
            }

            this.WalkTree(htiHit);

            // When no callback picks a node, the current selection is left as it is.
            if (null != m_htiSearchWinner)
            {
                this.m_TreeCompoundNames.SelectedNode = m_htiSearchWinner;
            }
        }

        /// <summary>
        /// Picks the node at the 1-based call position given in m_indexForMatch; an index of 3
        /// selects the third callback visit.
        /// </summary>
        private static int ProcessTreeFindCompoundByIndex(QUANT_QDB_MEMMAP qdb, ref QUANT_CPNDENTRY qce, TreeNode htiVisited, FormQuantDBEdit2 formQuantDBEdit2)
        {
            formQuantDBEdit2.m_iRunningCount++;
            if (formQuantDBEdit2.m_indexForMatch == formQuantDBEdit2.m_iRunningCount)
            {
                formQuantDBEdit2.m_htiSearchWinner = htiVisited;
            }
            return 0;
        }

        private static int ProcessTreeFindCompoundClosestRT(QUANT_QDB_MEMMAP qdb, ref QUANT_CPNDENTRY qce, TreeNode htiVisited, FormQuantDBEdit2 formQuantDBEdit2)
        {
            // search for closest rt

            uint ulDiffToSearchForRt = (uint) System.Math.Abs((int) (qce.target_signal.actual_rt - formQuantDBEdit2.m_ulRetTimeForSearchMsec));
            // The strict comparison keeps the earlier compound when two are equally close.
            if (ulDiffToSearchForRt < formQuantDBEdit2.m_ulClosestRTToBeatMsec)
            {
                formQuantDBEdit2.m_ulClosestRTToBeatMsec = ulDiffToSearchForRt;
                formQuantDBEdit2.m_htiSearchWinner = htiVisited;
            }
            return 0;
        }

        /// <summary>
        /// Selects the first compound whose name contains the search text anywhere, ignoring case,
        /// and only if it is visited after the previous hit's call position. The count still
        /// advances after a winner is found, so positions stay comparable between searches.
        /// </summary>
        private static int ProcessTreeFindCompoundStringMatch(QUANT_QDB_MEMMAP qdb, ref QUANT_CPNDENTRY qce, TreeNode htiVisited, FormQuantDBEdit2 formQuantDBEdit2)
        {
            formQuantDBEdit2.m_iRunningCount++;
            if (formQuantDBEdit2.m_htiSearchWinner == null)
            {
                int indexOf = qce.CompoundName.ToUpper().IndexOf(formQuantDBEdit2.m_strForMatch, 0, StringComparison.InvariantCultureIgnoreCase);

                if (-1 < indexOf)
                {
                    if (formQuantDBEdit2.m_iRunningCount > formQuantDBEdit2.m_indexOfLastStringSearchHit)
                    {
                        formQuantDBEdit2.m_htiSearchWinner = htiVisited;
                        formQuantDBEdit2.m_indexOfLastStringSearchHit = formQuantDBEdit2.m_iRunningCount;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Each of the three search-mode handlers clears the search box and forgets the last name
        /// hit, so the next name search starts from the top.
        /// </summary>
        private void OnChooseSearchByIndex(object sender, EventArgs e)
        {
            m_EditParameterForSearch.Text = string.Empty;
            m_indexOfLastStringSearchHit = -1;
        }

        private void OnChooseSearchByName(object sender, EventArgs e)
        {
            m_EditParameterForSearch.Text = string.Empty;
            m_indexOfLastStringSearchHit = -1;
        }

        private void OnChooseSearchByRetentionTime(object sender, EventArgs e)
        {
            m_EditParameterForSearch.Text = string.Empty;
            m_indexOfLastStringSearchHit = -1;
        }

        private void m_TreeCompoundNames_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode ptn = e.Node;
            
            // Code to show context menu on user right mouse button
            if (MouseButtons.Right == e.Button)
            {
                this.m_TreeCompoundNames.ContextMenuStrip = this.contextMenuStripCompoundTree;
                this.m_TreeCompoundNames.ContextMenuStrip.Show(this.m_TreeCompoundNames, e.Location);
            }            
            else if (MouseButtons.Left == e.Button)
            {
                this.m_TreeCompoundNames.SelectedNode = ptn;
            }
        }

        // handler for context menu selection
        private void OnQdbInsertCompound(object sender, EventArgs e)
        {
            // new compound gets inserted under the selected node's parent or in the external standard compounds category

            QUANT_ENVIRONMENT  pQENV         = this.m_QuantDatabase.env;
            // New compounds are placed next to the selected node. When the first root node is
            // selected, the target becomes the external-standard header that follows it, and one
            // is created under m_htiCD if the next sibling is missing or has another label.
            TreeNode           htiPredecessor  = this.m_TreeCompoundNames.SelectedNode;
            TreeNode           htiParent;
            string             strCompoundName;
            string             strTreeNodeName;
            TreeNode           htiInserted;
            QUANT_CPNDENTRY    pCD;

            if ((0 < this.m_TreeCompoundNames.Nodes.Count) && (this.m_TreeCompoundNames.Nodes[0] == htiPredecessor))
            {
                string strAppLabelExternalStandardNode = Properties.Resources.IDS_EXTERNAL_STANDARD_COMPOUNDS;
                TreeNode htiNextNode = htiPredecessor.NextNode;

                if (null != htiNextNode)
                {
                    if (0 != string.Compare(strAppLabelExternalStandardNode, htiNextNode.Text))
                    {
                        htiPredecessor = InsertESTDHeaderNode();
                    }
                    else
                    {
                        htiPredecessor = htiNextNode;
                    }
                }
                else
                {
                    htiPredecessor = InsertESTDHeaderNode();
                }
            }

            // A top-level predecessor becomes the parent itself, so selecting a header adds a
            // child under it, while selecting a compound adds a sibling under that compound's
            // header. Both branches below append the node as the parent's last child.
            htiParent = htiPredecessor.Parent;
            if (null == htiParent)
            {
                htiParent = htiPredecessor; // this will end up as the new sibling node being inserted
            }

            strCompoundName = Properties.Resources.IDS_NEW_COMPOUND;
            strTreeNodeName = Properties.Resources.IDS_NEW_COMPOUND;

            if (htiParent == htiPredecessor) 
            {
                htiInserted = htiParent.Nodes.Add(strTreeNodeName); // new node as last child node of the parent node
            }
            else
            {
                htiInserted = htiParent.Nodes.Add(strTreeNodeName); // new node as last child node of the parent node
            }

            // The compound data lives in the node's Tag, starting as a null record built from the
            // environment. Selecting the node afterwards runs the selection-change handling.
            pCD = new QUANT_CPNDENTRY();
            pCD.MakeNullRecord(pQENV);
            pCD.CompoundName = strCompoundName;
            htiInserted.Tag = pCD;

            htiInserted.ImageIndex = (int) ENUM_COMPOUND_TYPE.ENUM_CPND_FILLER;
            htiInserted.SelectedImageIndex = (int) ENUM_COMPOUND_TYPE.ENUM_CPND_N_STAR;

            this.m_TreeCompoundNames.SelectedNode = htiInserted;
        }

        /// <summary>
        /// Adds a new header labelled with the external-standard resource text under m_htiCD and
        /// returns it.
        /// </summary>
        private TreeNode InsertESTDHeaderNode()
        {
            string strAppLabelExternalStandardNode = Properties.Resources.IDS_EXTERNAL_STANDARD_COMPOUNDS;
            return this.m_htiCD.Nodes.Add(strAppLabelExternalStandardNode);
        }

        private void OnQdbInsertIstdCompound(object sender, EventArgs e)
        {
            QUANT_ENVIRONMENT env = this.m_QuantDatabase.env;
            TreeNode htiISTDPredecessor = this.m_TreeCompoundNames.SelectedNode;
            TreeNode htiParent = htiISTDPredecessor.Parent;

            if (null == htiParent)
            {
                htiParent = htiISTDPredecessor; // this will end up as the new sibling node being inserted
            }

            string strCompoundName = Properties.Resources.IDS_NEW_ISTD_COMPOUND;
            string strTreeNodeName = Properties.Resources.IDS_NEW_ISTD_COMPOUND;

            // When the selected node's next sibling is the external-standard header, the new ISTD
            // goes under that header instead of the selected node's parent.
            TreeNode htiNext = htiISTDPredecessor.NextNode;

            if (null != htiNext)
            {
                string strLabelNodeName = htiNext.Text;
                string strCategoryName = Properties.Resources.IDS_EXTERNAL_STANDARD_COMPOUNDS;

                if (0 == string.Compare(strCategoryName, strLabelNodeName))
                {
                    htiParent = htiNext;
                }
            }

            TreeNode htiInserted = htiParent.Nodes.Insert(-1, strTreeNodeName);
            QUANT_CPNDENTRY pCD = new QUANT_CPNDENTRY();
            pCD.MakeNullRecord(env);
            pCD.CompoundName = strCompoundName;
            // istd_peak_ = 1 makes DisplayQuantRole show this entry as role index 2.
            pCD.istd_peak_ = 1;
            htiInserted.Tag = pCD;

            htiInserted.ImageIndex = (int) ENUM_COMPOUND_TYPE.ENUM_CPND_ISTD_FILLER;
            htiInserted.SelectedImageIndex = (int) ENUM_COMPOUND_TYPE.ENUM_CPND_ISTD_N_STAR;

            this.m_TreeCompoundNames.SelectedNode = htiInserted;
        }

        private void OnQdbDelete(object sender, EventArgs e)
        {
            TreeNode htiDeleteNode = this.m_TreeCompoundNames.SelectedNode;
            TreeNode htiTopNode = (0 < this.m_TreeCompoundNames.Nodes.Count) ? this.m_TreeCompoundNames.Nodes[0] : null;

            // The first root node cannot be deleted.
            if (htiDeleteNode == htiTopNode)
            {
                return;
            }

            string strMsg;

            string strCaption = this.Text;

            strMsg = Properties.Resources.IDS_QUANT_DEL_CPND_WARN;

            // Nothing changes unless the user confirms with OK.
            if (DialogResult.Cancel == MessageBox.Show(strMsg, strCaption, MessageBoxButtons.OKCancel))
            {
                return;
            }

            DeleteAndCleanup(this.m_TreeCompoundNames.SelectedNode);
        }

        /// <summary>
        /// Clears the node's Tag and, for a node with children, moves them before the node is
        /// removed. They go under the previous sibling, or under a newly created external-standard
        /// header when that sibling is the compound-database header.
        /// </summary>
        private void DeleteAndCleanup(TreeNode treeNode)
        {
            QUANT_CPNDENTRY qce = treeNode.Tag as QUANT_CPNDENTRY;

            if (null != qce)
            {
                treeNode.Tag = null;
            }

            if ((null != treeNode.Nodes) && (0 < treeNode.Nodes.Count))
            {
                // has children, so they have to be relocated before
                // deleting this node
                // first come up with a relocation site

                TreeNode htiRelocationNode, htiNextNode;
                string strDbHeaderLabel = Properties.Resources.IDS_COMPOUND_DATABASE;

                TreeNode htiPrevNode = treeNode.PrevNode;
                string strNodeText = htiPrevNode.Text;

                if (0 == string.Compare(strNodeText, strDbHeaderLabel))
                {
                    htiRelocationNode = InsertESTDHeaderNode();
                }
                else
                {
                    htiRelocationNode = htiPrevNode;
                }

                // have the relocation site, now move the kids

                TreeNode htiToBeRelocatedNode = treeNode.Nodes[0];

                while (null != htiToBeRelocatedNode)
                {
                    // The next sibling must be read before relocation, because moving the node
                    // detaches it from its current siblings.
                    htiNextNode = htiToBeRelocatedNode.NextNode;
                    RelocateItem(htiRelocationNode, htiToBeRelocatedNode);
                    htiToBeRelocatedNode = htiNextNode;
                }
            }

            this.m_TreeCompoundNames.Nodes.Remove(treeNode);
        }

        // moves the item and its subordinates to new position
        private void RelocateItem(TreeNode treeNodeRelocationPoint, TreeNode treeNodeItemToRelocate)
        {
            // Detaches the node from its parent and then inserts it, with its own children, under
            // the relocation point.
            TreeNode treeNodeItemParent = treeNodeItemToRelocate.Parent;

            if (null != treeNodeItemParent)
            {
                treeNodeItemParent.Nodes.Remove(treeNodeItemToRelocate);
            }

            treeNodeRelocationPoint.Nodes.Insert(-1, treeNodeItemToRelocate);
        }

        private void buttonPrintCalibrationCurve_Click(object sender, EventArgs e)
        {
            // Prints directly with default PrintDocument settings and no print dialog.
            PrintDocument printDocument = new PrintDocument();
            printDocument.PrintPage += new PrintPageEventHandler(this.PrintPageHandler_CalibrationPlot);

            printDocument.Print();
        }

        private void PrintPageHandler_CalibrationPlot(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            // Draws the calibration plot's first pane scaled to the page's margin bounds.
            m_MSDChemCalibPlot.Panes[0, 0].PlotControl.PrintPage(g, e.MarginBounds, 0, 0);
        }

        private void buttonCopyCalibrationCurve_Click(object sender, EventArgs e)
        {
            // Puts an image of the calibration plot's first pane on the clipboard.
            Agilent.MassSpectrometry.GUI.Plot.PaneDataObject.PutPaneImageOnClipboard(this.m_MSDChemCalibPlot.Panes[0, 0]);
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Opens the help file at the topic whose id is CPNDPAGE1_HELP, passed as a string.
            Help.ShowHelp(this, m_strHelpPathName, HelpNavigator.TopicId, CPNDPAGE1_HELP.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on explicit disposal, then lets the
            // base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
