/*
 * Fills the option lists of a quantitation-database compound editor and keeps its calibration
 * plot, fit coefficients, retention-time window fields and per-page change flags up to date as the
 * user edits. Calibration values are read from the first 20 rows of the calibration grid. When the
 * selected tree node has a compound parent, they are turned into ratios against that related
 * internal standard. They are then fitted by FitCurve and drawn on both plot controls by
 * DisplayOnePlotControl. Retention-time edits go through minutes-to-millisecond conversion and
 * clamping before the derived low, high and relative times are written back as three-decimal text.
 * Cancelling, once confirmed, walks the compound tree with a callback stored in m_treeCallBack.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.GUI.Plot;
#endregion

namespace CoreDA
{
    internal partial class FormQuantDBEdit2 : System.Windows.Forms.Form
    {
        #region GUI Load/Fill Methods
        /// <summary>
        /// Item order sets the SelectedIndex that DisplayPlot passes to FitCurve as the weighting
        /// code: 0 none, 1 inverse, 2 inverse square.
        /// </summary>
        private void LoadWeightingComboBox()
        {
            AddWeightingChoice(Properties.Resources.IDS_QUANT_NO_WEIGHT);
            AddWeightingChoice(Properties.Resources.IDS_QUANT_INV_WEIGHT);
            AddWeightingChoice(Properties.Resources.IDS_QUANT_INV_SQ_WEIGHT);
        }

        private void AddWeightingChoice(string strComboItem)
        {
            m_ComboCurveFitWeight.Items.Add(strComboItem);
        }
        /// <summary>
        /// Item order is the curve-fit code read by DisplayPlot and FitCurve: 0 linear, 1 average
        /// response factor, 2 linear through origin, 3 quadratic, 4 quadratic through origin.
        /// Reordering these calls changes which fit is run.
        /// </summary>
        private void LoadCurveFitComboBox()
        {
            AddCurveFitChoice(Properties.Resources.IDS_QUANT_LINEAR);
            AddCurveFitChoice(Properties.Resources.IDS_QUANT_AVERAGE_RF);
            AddCurveFitChoice(Properties.Resources.IDS_QUANT_LINEAR_ORIGIN);
            AddCurveFitChoice(Properties.Resources.IDS_QUANT_QUADRATIC);
            AddCurveFitChoice(Properties.Resources.IDS_QUANT_QUADR_ORIGIN);
        }
        private void AddCurveFitChoice(string strComboItem)
        {
            m_ComboCurveFit.Items.Add(strComboItem);
        }
        /// <summary>
        /// Two entries, relative then absolute, so the selected index is 0 or 1.
        /// </summary>
        private void LoadUncertaintyTypeComboBox()
        {
            AddUncertaintyTypeChoice(Properties.Resources.IDS_QUANT_REL_UNCERT);
            AddUncertaintyTypeChoice(Properties.Resources.IDS_QUANT_ABS_UNCERT);
        }
        private void AddUncertaintyTypeChoice(string strComboItem)
        {
            m_ComboUncertaintyType.Items.Add(strComboItem);
        }
        /// <summary>
        /// Adds the four subtraction methods in a fixed order, so each keeps a fixed index.
        /// </summary>
        private void LoadSubtractionMethodComboBox()
        {
            AddSubtractionMethodChoice(Properties.Resources.IDS_QUANT_RM_XTEND_AREA);
            AddSubtractionMethodChoice(Properties.Resources.IDS_QUANT_RM_NOSUB);
            AddSubtractionMethodChoice(Properties.Resources.IDS_QUANT_RM_LOW);
            AddSubtractionMethodChoice(Properties.Resources.IDS_QUANT_RM_AVG);
        }
        private void AddSubtractionMethodChoice(string strComboItem)
        {
            m_ComboSubtractionMethod.Items.Add(strComboItem);
        }
        /// <summary>
        /// Adds five identification choices, whose positions give their selected index.
        /// </summary>
        private void LoadIdentifyByComboBox()
        {
            AddIdentifyByChoice(Properties.Resources.IDS_QUANT_CLOSE_RT);
            AddIdentifyByChoice(Properties.Resources.IDS_QUANT_CLOSE_RT_QUAL);
            AddIdentifyByChoice(Properties.Resources.IDS_QUANT_LARGE_PEAK_RESP);
            AddIdentifyByChoice(Properties.Resources.IDS_QUANT_QVALUE);
            AddIdentifyByChoice(Properties.Resources.IDS_QUANT_REPORTALL);
        }
        private void AddIdentifyByChoice(string strComboItem)
        {
            m_ComboIdentBy.Items.Add(strComboItem);
        }
        private void LoadQuantByComboBox()
        {
            AddQuantByChoice(Properties.Resources.IDS_QUANT_BYAREA);
            AddQuantByChoice(Properties.Resources.IDS_QUANT_BYHEIGHT);
        }
        private void AddQuantByChoice(string strComboItem)
        {
            m_ComboMeasureResponseBy.Items.Add(strComboItem);
        }
        /// <summary>
        /// Adds four roles in a fixed order: target, semi, ISTD and the last ISTD variant.
        /// </summary>
        private void LoadQuantRoleComboBox()
        {
            AddQuantRoleChoice(Properties.Resources.IDS_QUANT_ROLE_TARGET);
            AddQuantRoleChoice(Properties.Resources.IDS_QUANT_ROLE_SEMI);
            AddQuantRoleChoice(Properties.Resources.IDS_QUANT_ROLE_ISTD);
            AddQuantRoleChoice(Properties.Resources.IDS_QUANT_ROLE_ISTD_TR);
        }
        private void AddQuantRoleChoice(string strComboItem)
        {
            m_ComboQuantRole.Items.Add(strComboItem);
        }
        /// <summary>
        /// The signal list depends on m_AppContext: five entries for the SIM/scan context, four for
        /// enhanced and two otherwise. Any other context leaves the box empty.
        /// DoQuantSignalComboBoxSelChange relies on these positions when it maps a choice to a
        /// control.
        /// </summary>
        private void LoadSignalComboBox()
        {
            switch (m_AppContext)
            {
                case DORMEREX.CoreDA.QuantApplicationContext.QAC_SIM_SCAN:
                    AddQuantSignalChoice(Properties.Resources.IDS_QUANT_QSIG_TICSCAN);
                    AddQuantSignalChoice(Properties.Resources.IDS_QUANT_QSIG_TICSIM);
                    AddQuantSignalChoice(Properties.Resources.IDS_QUANT_QSIG_SCANION);
                    AddQuantSignalChoice(Properties.Resources.IDS_QUANT_QSIG_SIMION);
                    AddQuantSignalChoice(Properties.Resources.IDS_QUANT_QSIG_SIMGC1);
                    break;
                case DORMEREX.CoreDA.QuantApplicationContext.QAC_ENHANCED:
                    AddQuantSignalChoice(Properties.Resources.IDS_QUANT_QSIG_TIC);
                    AddQuantSignalChoice(Properties.Resources.IDS_QUANT_QSIG_EIC);
                    AddQuantSignalChoice(Properties.Resources.IDS_QUANT_QSIG_GC1);
                    AddQuantSignalChoice(Properties.Resources.IDS_QUANT_QSIG_GC2);
                    break;
                case DORMEREX.CoreDA.QuantApplicationContext.QAC_EVERYTHING_ELSE:
                    AddQuantSignalChoice(Properties.Resources.IDS_QUANT_QSIG_TIC);
                    AddQuantSignalChoice(Properties.Resources.IDS_QUANT_QSIG_EIC);
                    break;
                default:
                    break;
            }
        }
        private void AddQuantSignalChoice(string idString)
        {
            m_ComboQuantSignal.Items.Add(idString);
        }
        /// <summary>
        /// Only marks the reporting page as edited; nothing is validated here.
        /// </summary>
        private void OnReportingPageTextBoxChanged(object sender, EventArgs e)
        {
            m_bReportingPageChanged = true;
        }
        private void OnUserDefinedPageTextBoxChanged(object sender, EventArgs e)
        {
            m_bUserDefinedInfoPageChanged = true;
        }
        private void buttonBrowseIntParamFileTarget_Click(object sender, EventArgs e)
        {
            BrowseForIntegParamFile(m_EditIntegParamTarget);
        }
        private void buttonBrowseIntParamFileQ1_Click(object sender, EventArgs e)
        {
            BrowseForIntegParamFile(m_EditIntegParamQ1);
        }
        private void buttonBrowseIntParamFileQ2_Click(object sender, EventArgs e)
        {
            BrowseForIntegParamFile(m_EditIntegParamQ2);
        }
        private void buttonBrowseIntParamFileQ3_Click(object sender, EventArgs e)
        {
            BrowseForIntegParamFile(m_EditIntegParamQ3);
        }
        /// <summary>
        /// Picks the integration parameter file flavour: true selects *.p files, false selects *.e
        /// files, both in the default browse name and in the dialog filter.
        /// </summary>
        private bool UsesRTEInt()
        {
            return m_QuantDatabase.env.UseRTEINT;
        }
        private string GetMethPath()
        {
            return m_strMethPath;
        }
        private string GetMethFile()
        {
            return m_strMethFile;
        }
        /// <summary>
        /// Lets the user pick an integration parameter file, but accepts only a file located
        /// directly in the method directory. Only the bare file name is stored in the given text
        /// box. A cancelled dialog, or a file from any other folder, leaves the text box unchanged.
        /// </summary>
        private void BrowseForIntegParamFile(TextBox rFileNameEditControl)
        {
            string strCaption;
            string strResult;
            string strFilterDefn;
            string strParamNameDefault;
            int defaultExtensionType = UsesRTEInt() ? 0 : 1;
            // The method directory is the method path followed by the method file name. It is kept
            // without a trailing backslash in strResultmethPath, so it can be compared with
            // Path.GetDirectoryName, which returns no trailing separator.
            strResult = GetMethPath() + GetMethFile();
            string strResultmethPath = strResult;
            strResult += @"\";

            string strName;
            {
                strName = rFileNameEditControl.Text;
            }

            // With a name already present, the dialog opens on that file inside the method
            // directory. Otherwise it opens on a wildcard such as *.p, so the starting listing
            // matches the filter.
            if (string.IsNullOrEmpty(strName))
            {
                //if it's an empty-string, supply a *.p or *.e string so the open dialog will know which flavor to display.
                strParamNameDefault = string.Format(@"*.{0}", defaultExtensionType == 0 ? 'p' : 'e');
                strResult += strParamNameDefault;
            }
            else
            {
                strResult += strName;
            }

            string strParamFileCaption;
            strParamFileCaption = Properties.Resources.IDS_SELECT_PARAMETER_FILE;

            GenerateFilterString(out strFilterDefn);

            System.Windows.Forms.FileDialog methodTO = new OpenFileDialog();
            methodTO.FileName = strResult;
            strCaption = strParamFileCaption;
            methodTO.Title = strCaption;
            methodTO.Filter = strFilterDefn;
            System.Windows.Forms.DialogResult dlgResult = methodTO.ShowDialog();
            if (System.Windows.Forms.DialogResult.Cancel != dlgResult)
            {
                string newPath = methodTO.FileName;

                string strName2 = System.IO.Path.GetFileName(newPath);
                string strPath = newPath;
                strPath = System.IO.Path.GetDirectoryName(strPath);
                // Case-insensitive comparison of the chosen folder with the method directory. A
                // file in a subfolder or a parent folder differs and is rejected with a message.
                if (0 != string.Compare(strResultmethPath, strPath, true))
                {
                    MessageBox.Show(Properties.Resources.IDS_ERR_PARAMFILE_SELECTION,
                                    string.Empty, MessageBoxButtons.OK);
                    return;
                }
                rFileNameEditControl.Text = strName2;
            }
        }
        /// <summary>
        /// Builds a single-entry OpenFileDialog filter of the form "description (*.p)|*.p", or the
        /// *.e form when UsesRTEInt is false.
        /// </summary>
        private void GenerateFilterString(out string rStrFilter)
        {
            bool bint = UsesRTEInt();
            if (bint)
            {
                rStrFilter = string.Format("{0} (*.p)|*.p", Properties.Resources.IDS_PARAMETERS_FILTER_DESC);
            }
            else
            {
                rStrFilter = string.Format("{0} (*.e)|*.e", Properties.Resources.IDS_EVENTS_FILTER_DESC);
            }
        }
        /// <summary>
        /// The plot is redrawn from the grid first, and the display table is copied afterwards.
        /// Both read the same grid cells, so the order changes nothing in the values shown.
        /// </summary>
        private void dataGridViewCalibrationTable_Leave(object sender, EventArgs e)
        {
            DisplayPlot();
            UpdateCalibTableDisplayFromGUI();
        }
        private void UpdateCalibTableDisplayFromGUI()
        {
            // Rows whose concentration cell is null are skipped, so the display table can be
            // shorter than the grid. Missing display rows are created with three text cells,
            // because columns 1 and 2 are written below. The display holds a row only for each
            // level with an id, so grid rows without one are passed over.
            int iRow = 0;
            for (int i = 0; i < dataGridViewCalibrationTable.Rows.Count; i++)
            {
                if (string.IsNullOrEmpty(Convert.ToString(dataGridViewCalibrationTable.Rows[i].Cells[0].Value)))
                {
                    continue;
                }
                object cellValue = dataGridViewCalibrationTable.Rows[i].Cells[1].Value;
                if (cellValue != null)
                {
                    string strConc = (cellValue == null) ? string.Empty : cellValue.ToString();
                    DataGridViewRow row;
                    // Display rows are reused by position, and a new three-cell row is appended
                    // only when the display is shorter than the running index.
                    if (iRow >= m_CalibTableDisplay.Rows.Count)
                    {
                        row = new System.Windows.Forms.DataGridViewRow();
                        DataGridViewTextBoxCell cell;
                        cell = new System.Windows.Forms.DataGridViewTextBoxCell();
                        row.Cells.Add(cell);
                        cell = new System.Windows.Forms.DataGridViewTextBoxCell();
                        row.Cells.Add(cell);
                        cell = new System.Windows.Forms.DataGridViewTextBoxCell();
                        row.Cells.Add(cell);

                        m_CalibTableDisplay.Rows.Add(row);
                        // The row is taken back out of the collection after adding, so the cell
                        // writes below go to the grid's own last row.
                        row = m_CalibTableDisplay.Rows[m_CalibTableDisplay.Rows.Count - 1];
                    }
                    else
                    {
                        row = m_CalibTableDisplay.Rows[iRow];
                    }
                    row.Cells[1].Value = strConc;

                    cellValue = dataGridViewCalibrationTable.Rows[i].Cells[2].Value;
                    string strResponse = (cellValue == null) ? string.Empty : cellValue.ToString();
                    row.Cells[2].Value = strResponse;
                }
                iRow++;
            }
        }
        /// <summary>
        /// Redraws both calibration plots and refreshes the coefficient and goodness-of-fit text
        /// boxes from the current grid and curve-fit selections. It also writes the selected
        /// indices into the iFit and iWeight fields and the result into dCoeff and dRho, which the
        /// later steps share.
        /// </summary>
        private void DisplayPlot()
        {
            PlotControl[] plotControl = new PlotControl[2];
            plotControl[0] = m_MSDChemCalibPlot;
            plotControl[1] = m_CalibPageCalibPlot;

            System.Windows.Forms.ComboBox cbCurveFitType = m_ComboCurveFit;
            System.Windows.Forms.ComboBox cbCurveFitWeight = m_ComboCurveFitWeight;
            System.Windows.Forms.TextBox cteCurveFitConstant = m_EditConstantCoefficient;
            System.Windows.Forms.TextBox cteCurveFitLinear = m_EditLinearCoefficient;
            System.Windows.Forms.TextBox cteCurveFitQuadratic = m_EditQuadraticCoefficient;
            System.Windows.Forms.TextBox cteCurveFitCorrelation = m_EditRho;
            System.Windows.Forms.Label staticRhoLabel = m_StaticRhoLabel;

            QUANT_CPNDENTRY pIstdRelated = GetRelatedISTDCompound();
            QUANT_CPNDENTRY pCompEntry = m_pCurrentCompound;
           
            int i;

            System.Collections.Generic.List<double> ddAbscissa = new System.Collections.Generic.List<double>();
            System.Collections.Generic.List<double> ddOrdinate = new System.Collections.Generic.List<double>();
            System.Collections.Generic.List<double> ddAbscissa_4 = new System.Collections.Generic.List<double>();
            System.Collections.Generic.List<double> ddOrdinate_4 = new System.Collections.Generic.List<double>();
            // Always reads 20 levels. RetrieveCalibrationValue returns null markers for rows that
            // do not exist, so a grid of 5 rows still gives 20 entries, 15 of them null.
            for (i = 0; i < 20; i++)
            {
                double response;
                double conc;
                RetrieveCalibrationValue(dataGridViewCalibrationTable, out conc, i, out response);
                ddAbscissa_4.Add(conc);
                ddOrdinate_4.Add(response);
            }


            iFit = cbCurveFitType.SelectedIndex;
            iWeight = cbCurveFitWeight.SelectedIndex;
            bool bIsISTD = (pIstdRelated != null);
            string strCompoundName = string.Empty;
            if (pCompEntry != null)
            {
                strCompoundName = pCompEntry.CompoundName;
            }
            // With no current compound, or one whose istd_peak_ is 1, the plot title becomes the
            // no-plot text and both point lists stay empty, so FitCurve runs on zero points.
            if ((pCompEntry == null) || (1 == pCompEntry.istd_peak_))
            {
                // This is the ISTD
                strCompoundName = Properties.Resources.IDS_QUANT_NO_PLOT_ISTD;
            }
            else if (!bIsISTD)
            {
                // A compound without a related ISTD plots the raw values, keeping only the levels
                // where neither the response nor the concentration is the null marker.
                for (i = 0; i < 20; i++)
                {
                    if ((QUANT_CPNDENTRY.QUANT_NULL_RESPONSE != ddOrdinate_4[i]) &&
                        (QUANT_CPNDENTRY.QUANT_NULL_CONC != ddAbscissa_4[i]))
                    {
                        ddAbscissa.Add(ddAbscissa_4[i]);
                        ddOrdinate.Add(ddOrdinate_4[i]);
                    }
                }
            }
            else
            {
                // A compound with a related ISTD plots ratios per level. For example, an analyte
                // concentration of 10 with an ISTD concentration of 5 gives x = 2, and a response
                // of 800 against 400 gives y = 2.
                for (i = 0; i < 20; i++)
                {
                    /// treat this as an ISTD and use the %RF instead of conc and resp.
                    QUANT_CALIB_LEVEL_INFO pLevelInfoISTD = pIstdRelated.calib_level_info[i];
                    double dResponseIstd = pLevelInfoISTD.Response;
                    double dConcIstd = pLevelInfoISTD.Concentration; // (nm)
                    /// Deal separately with Analyte.HasNullConcentration or Analyte.HasNullResponse
                    /// or IstdRelated.HasNullConcentration or IstdRelated.HasNullResponse
                    /// This FIXES TTP 51365.
                    /// Also deal with a NULL in Analyte.Response
                    /// Also deal with a zero in Analyte.Response or IstdRelated.Response or IstdRelated.Concentration
                    /// This FIXES TTP 61553.
                    if ((!pLevelInfoISTD.HasNullConcentration) && (!pLevelInfoISTD.HasNullResponse) &&
                        (0.0 != dResponseIstd) && (0.0 != dConcIstd) &&
                        (!QUANT_CALIB_LEVEL_INFO.IsNullResponse(ddOrdinate_4[i])) &&
                        (!QUANT_CALIB_LEVEL_INFO.IsNullConcentration(ddAbscissa_4[i])))
                    {
                        ddAbscissa.Add(ddAbscissa_4[i] / dConcIstd);
                        ddOrdinate.Add(ddOrdinate_4[i] / dResponseIstd);
                    }
                }
            }

            // Seeds three zeros so dCoeff holds constant, linear and quadratic slots before
            // FitCurve rewrites it.
            dCoeff.Clear();
            dCoeff.Add(0.0);
            dCoeff.Add(0.0);
            dCoeff.Add(0.0);
            // The same points, coefficients and validity flag go to both plot controls, so the two
            // plots always show the same curve.
            bool bCurveIsValid = FitCurve(ddAbscissa, ddOrdinate, iFit, iWeight, dCoeff, out dRho);
            for (i = 0; i < 2; i++)
            {
                DisplayOnePlotControl(plotControl[i], ddAbscissa, ddOrdinate, ddAbscissa, dCoeff,
                    strCompoundName, bIsISTD, iFit, bCurveIsValid);
            }
            // Display the plot
            // Show regression parameters
            string strCoefficient;
            string strRhoFormat;
            double dMultiplier;
            // For the average response factor fit, the goodness value is shown as a percentage
            // with 11 decimals, so 0.0123 becomes "1.23000000000%". Every other fit shows a plain
            // 6-decimal value.
            if (1 == iFit)
            {
                // average response factor
                strCoefficient = Properties.Resources.IDS_QUANT_REL_RSD;
                strRhoFormat = "{0:F11}%";
                dMultiplier = 100.0;
            }
            else
            {
                // all others
                strCoefficient = Properties.Resources.IDS_QUANT_CORR_COEFF;
                strRhoFormat = "{0:F6}";
                dMultiplier = 1.0;
            }
            staticRhoLabel.Text = strCoefficient;

            string strConstant = string.Empty;
            string strLinear = string.Empty;
            string strQuadratic = string.Empty;
            string strRho = string.Empty;
            // When the fit is invalid, all four text boxes are cleared rather than left showing
            // the previous fit.
            if (bCurveIsValid)
            {
                strConstant = String.Format("{0:E3}", dCoeff[0]);
                strLinear = String.Format("{0:E3}", dCoeff[1]);
                strQuadratic = String.Format("{0:E3}", dCoeff[2]);
                strRho = String.Format(strRhoFormat, dRho * dMultiplier);
            }
            cteCurveFitConstant.Text = strConstant;
            cteCurveFitLinear.Text = strLinear;
            cteCurveFitQuadratic.Text = strQuadratic;
            cteCurveFitCorrelation.Text = strRho;
        }
        /// <summary>
        /// Picks a fit function and a matching goodness-of-fit function from the fit and weighting
        /// codes. It runs them on the point lists and returns whether the fit function succeeded.
        /// On return, a holds exactly three coefficients (constant, linear, quadratic), and rho
        /// holds the goodness value.
        /// </summary>
        private bool FitCurve(System.Collections.Generic.List<double> x, System.Collections.Generic.List<double> y, int iFit,
						 int iWeight, System.Collections.Generic.List<double> a, out double rho)
		{
			DORMEREX.CoreDA.TCIQ_FITFN fitFn = null;
			DORMEREX.CoreDA.TCIQ_GOODNESSOFFITFN goodFitFn = null;
			int niDummy = 0;
			String pDummy;
			// The point count is narrowed to short to match the fit function signatures.
			short dataPoints = (short)x.Count;

			// iFit: 0 linear, 1 average response factor, 2 linear through origin, 3 quadratic, 4 quadratic through origin
			// iWeight: 0 none, 1 inverse, otherwise inverse square
			switch (iFit)
			{
				// Linear through the origin chooses its function by weighting index: 0 plain, 1
				// inverse-weighted, and any other value the branch below.
				case 2:
					//        linear regr. forced through origin
					if (iWeight == 0)
					{
						fitFn = new DORMEREX.CoreDA.TCIQ_FITFN(DORMEREX.CoreDA.DoOriginRegr);
						goodFitFn = new DORMEREX.CoreDA.TCIQ_GOODNESSOFFITFN(DORMEREX.CoreDA.qstat_SqrCorrCoeff);
					}
					else if (1 == iWeight)
					{
						fitFn = new DORMEREX.CoreDA.TCIQ_FITFN(DORMEREX.CoreDA.DoXInvWeightedRegrOrigin);
						goodFitFn = new DORMEREX.CoreDA.TCIQ_GOODNESSOFFITFN(DORMEREX.CoreDA.qstat_InvWtRegCoefOfDet);
					}
					else
					{
						fitFn = new DORMEREX.CoreDA.TCIQ_FITFN(DORMEREX.CoreDA.DoAvgRespFactor);
						goodFitFn = new DORMEREX.CoreDA.TCIQ_GOODNESSOFFITFN(DORMEREX.CoreDA.qstat_InvSqWtRegCoefOfDet);
					}
					break;
				// The average response factor ignores the weighting index and pairs with the
				// ratio-based goodness measure.
				case 1:
					fitFn = new DORMEREX.CoreDA.TCIQ_FITFN(DORMEREX.CoreDA.DoAvgRespFactor);
					goodFitFn = new DORMEREX.CoreDA.TCIQ_GOODNESSOFFITFN(DORMEREX.CoreDA.qstat_RatioVarCoeff);
					break;
				case 3:
				case 4:
					// The order argument is +2 for the plain quadratic and -2 for the quadratic
					// through the origin. Its sign later tells the goodness function whether the
					// origin is forced.
					niDummy = (short)((iFit == 3) ? +2 : -2);
					if (iWeight == 0)
					{
						fitFn = new DORMEREX.CoreDA.TCIQ_FITFN(DORMEREX.CoreDA.HigherOrderRegression);
						goodFitFn = new DORMEREX.CoreDA.TCIQ_GOODNESSOFFITFN(DORMEREX.CoreDA.qstat_QuadRegrCoeff);
					}
					else if (1 == iWeight)
					{
						fitFn = new DORMEREX.CoreDA.TCIQ_FITFN(DORMEREX.CoreDA.QuadInverseRegression);
						goodFitFn = new DORMEREX.CoreDA.TCIQ_GOODNESSOFFITFN(DORMEREX.CoreDA.qstat_QdRegInvCoeff);
					}
					else
					{
						fitFn = new DORMEREX.CoreDA.TCIQ_FITFN(DORMEREX.CoreDA.QuadInvSqRegression);
						goodFitFn = new DORMEREX.CoreDA.TCIQ_GOODNESSOFFITFN(DORMEREX.CoreDA.qstat_QdRegInvSqCoeff);
					}
					break;
				// Fit code 0 and any unlisted code use linear regression, weighted by the same 0,
				// 1 or other index rule.
				case 0:
				default:
					if (iWeight == 0)
					{
						fitFn = new DORMEREX.CoreDA.TCIQ_FITFN(DORMEREX.CoreDA.DoRegression);
						goodFitFn = new DORMEREX.CoreDA.TCIQ_GOODNESSOFFITFN(DORMEREX.CoreDA.qstat_SqrCorrCoeff);
					}
					else if (1 == iWeight)
					{
						fitFn = new DORMEREX.CoreDA.TCIQ_FITFN(DORMEREX.CoreDA.DoXInverseWeightedRegr);
						goodFitFn = new DORMEREX.CoreDA.TCIQ_GOODNESSOFFITFN(DORMEREX.CoreDA.qstat_InvWtRegCoefOfDet);
					}
					else
					{
						fitFn = new DORMEREX.CoreDA.TCIQ_FITFN(DORMEREX.CoreDA.DoXInvSqWeightedRegr);
						goodFitFn = new DORMEREX.CoreDA.TCIQ_GOODNESSOFFITFN(DORMEREX.CoreDA.qstat_InvSqWtRegCoefOfDet);
					}
					break;
			}
			a[0] = 0.0;
			a[1] = 0.0;
			a[2] = 0.0;
			bool bCurveIsValid = false;
			double[] coeffs;
			// pDummy and the integer order argument are passed through. For the non-quadratic fits
			// the order is 0, so the goodness call receives false.
			if (fitFn(out pDummy, x.ToArray(), y.ToArray(), dataPoints, out coeffs, (short)niDummy))
			{
				bCurveIsValid = true;
			}
			// a is rebuilt from the returned array. A two-coefficient result gets a zero quadratic
			// term, so callers can always index a[2].
			a.Clear();
			a.Add(coeffs[0]);
			a.Add(coeffs[1]);
            if (coeffs.Length > 2)
            {
                a.Add(coeffs[2]);
            }
            else
            {
                a.Add(0.0);
            }
			// The goodness value is computed on the same arrays whether or not the fit succeeded.
			// Only the returned flag tells DisplayPlot whether to show it.
			goodFitFn(out pDummy, x.ToArray(), y.ToArray(), dataPoints, out rho, (niDummy < 0));
            return bCurveIsValid;
		}

        #region Utility plot display methods
        /// <summary>
        /// Loads the calibration points into the pane's peak data and, for a valid fit, samples the
        /// curve y = c2·x² + c1·x + c0 across the concentration range. It then sets the fit type
        /// and ISTD flag and invalidates the control to repaint it. The shared
        /// calibrationPointPeakData and calibrationCurvePlotData objects are reused for each
        /// control.
        /// </summary>
        private void DisplayOnePlotControl(PlotControl plotControl,
            System.Collections.Generic.List<double> dAbscissa, System.Collections.Generic.List<double> dOrdinate, System.Collections.Generic.List<double> dAbscissa_4,
            System.Collections.Generic.List<double> dCoeff, string strCompoundName,
            bool bIsISTDAnalyte, int iCurveFitType, bool bCurveIsValid)
        {
            Pane pane = plotControl.Panes[0, 0];
            pane.PeakData = calibrationPointPeakData;

            calibrationPointPeakData.SetCalibrationPoints(dAbscissa, dOrdinate);

            plotControl.Text = strCompoundName;

            pane.PlotData = calibrationCurvePlotData;

            double from, to;
            from = calibrationPointPeakData.MinConcentration;
            to = calibrationPointPeakData.MaxConcentration;
            // Equal minimum and maximum concentrations, such as a single point at 5, become the
            // range 4 to 6. A zero step of (to-from)/100 would otherwise never advance the loop
            // below.
            if (from == to)
            {
                // widen an empty range so that a curve can be drawn
                from--;
                to++;
            }
            if (bCurveIsValid)
            {
                calibrationCurvePlotData.MakeNull();
				// Steps in hundredths of the range, starting at from and stopping before to, which
				// gives about 100 points. For 0 to 10, the curve is sampled at 0, 0.1, 0.2 and so
				// on.
				for (double fA = from; fA < to; fA += (to-from)/100.0)
				{
					double fB = fA * fA * dCoeff[2] + fA * dCoeff[1] + dCoeff[0];
					calibrationCurvePlotData.AddPoint(fA, fB);
				}
            }

            // The fit type and ISTD flag are set even when no curve was sampled.
            calibrationCurvePlotData.SetCurveFitType(iCurveFitType);
            calibrationPointPeakData.IsISTDAnalyte = bIsISTDAnalyte;
            plotControl.Invalidate();
        }
        /// <summary>
        /// Reads one grid row as a concentration and response pair. Each value stays at its null
        /// marker when the row is missing or its cell is empty. Columns 1 and 2 hold concentration
        /// and response, the same columns that UpdateCalibTableDisplayFromGUI copies.
        /// </summary>
        private void RetrieveCalibrationValue(System.Windows.Forms.DataGridView dgvCalibrationPoints, out double pdConcentration,
            int index, out double pdResponse)
        {
            pdConcentration = QUANT_CPNDENTRY.QUANT_NULL_CONC;
            pdResponse = QUANT_CPNDENTRY.QUANT_NULL_RESPONSE;
            String strValue = null;

            // This method is called with an index of zero to 19
            // so check that cell exists and return if not.
            if (index >= 0 && index < dgvCalibrationPoints.Rows.Count)
            {

                DataGridViewRow dataRow = dgvCalibrationPoints.Rows[index];

                object cellValue = dataRow.Cells[1].Value;
                if (cellValue != null)
                {
                    strValue = cellValue.ToString();
                }

                if (string.IsNullOrEmpty(strValue))
                {
                    pdConcentration = QUANT_CPNDENTRY.QUANT_NULL_CONC;
                }
                else
                {
                    // Text that fails to parse makes TryParse set the value to 0 rather than the
                    // null marker, so such a level counts as a real zero.
                    double.TryParse(strValue, out pdConcentration);
                }

                cellValue = dataRow.Cells[2].Value;

                string strValue2 = null;
                if (cellValue != null)
                {
                    strValue2 = cellValue.ToString();
                }
                // An empty response ends the read early; the concentration parsed above is still
                // returned.
                if (string.IsNullOrEmpty(strValue2))
                {
                    pdResponse = QUANT_CPNDENTRY.QUANT_NULL_RESPONSE;
                    return;
                }
                double.TryParse(strValue2, out pdResponse);
            }
        }

        /// <summary>
        /// The related ISTD is the compound tagged on the selected node's parent. A top-level node,
        /// an empty selection or a parent without a compound tag gives null, and DisplayPlot then
        /// treats the compound as having no ISTD.
        /// </summary>
        private QUANT_CPNDENTRY GetRelatedISTDCompound()
        {
            TreeNode hItem = m_TreeCompoundNames.SelectedNode;
            if (hItem != null)
            {
                TreeNode hParent = hItem.Parent;
                if (hParent != null)
                {
                    QUANT_CPNDENTRY pCompEntry = hParent.Tag as QUANT_CPNDENTRY;

                    if (pCompEntry != null)
                    {
                        return pCompEntry;
                    }
                }
            }
            return null;
        }
        #endregion

        #endregion

        #region GUI accessors
        /// <summary>
        /// Set by any calibration grid cell edit, even while flagging is suppressed.
        /// </summary>
        internal bool IsCalibPageDirty
        {
            get { return m_bCalibPageChanged; }
        }

        /// <summary>
        /// Set only by edits made while SuppressDetectEdit(false) is in effect, or before it is
        /// first called.
        /// </summary>
        internal bool IsCalibPageCalibrationDirty
        {
            get { return m_bCalibrationDataChanged; }
        }
        #endregion

        #region GUI DORMEREX.Utils
        /// <summary>
        /// Allow programmer to avoid flagging document as dirty when CalibationData is touched.
        /// </summary>
        /// <param name="bSuppress">true to avoid flagging document as dirty when CalibationData is touched.</param>
        internal void SuppressDetectEdit(bool bSuppress)
        {
            m_bSuppressCalibChangeFlagging = bSuppress;
        }
        #endregion

        #region GUI Event Handlers

        #region CalibPage handlers
        /// <summary>
        /// Same plot-then-table refresh as the EventArgs overload, for handlers that supply cell
        /// arguments.
        /// </summary>
        private void dataGridViewCalibrationTable_Leave(object sender, DataGridViewCellEventArgs e)
        {
            DisplayPlot();
            UpdateCalibTableDisplayFromGUI();
        }
        /// <summary>
        /// The page flag is always raised. The calibration-data flag is raised only when
        /// suppression is off, so programmatic grid fills can avoid marking the calibration as
        /// changed.
        /// </summary>
        private void dataGridViewCalibrationTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            m_bCalibPageChanged = true;
            if (!m_bSuppressCalibChangeFlagging) m_bCalibrationDataChanged = true;
        }
        #endregion

        #region IdentPage handlers
        private void OnIdentInfoTextBoxChanged(object sender, EventArgs e)
        {
            m_bIdentPageChange = true;
        }
        private void OnQuantSignalComboBoxSelChange(object sender, EventArgs e)
        {
            DoQuantSignalComboBoxSelChange();
        }
        /// <summary>
        /// Marks the identification page as edited and shows the one target control that belongs to
        /// the chosen signal.
        /// </summary>
        private void DoQuantSignalComboBoxSelChange()
        {
            m_bIdentPageChange = true;
            int nCurrentChoice = m_ComboQuantSignal.SelectedIndex;
            if (DORMEREX.CoreDA.QuantApplicationContext.QAC_SIM_SCAN == m_AppContext)
            {
                /// sim-scan has a bogus item that Enhanced doesn't have,
                /// but  Enhanced has the GC choices which sim-scan doesn't have.
                /// sim-scan choices :- TIC Scan, TIC Sim, EIC Scan Ion, EIC SIM Ion, GC1
                if (1 == nCurrentChoice) nCurrentChoice = 0;
                else if (3 == nCurrentChoice) nCurrentChoice = 1;
                else if (4 == nCurrentChoice) nCurrentChoice = 2;
                else if (2 == nCurrentChoice) nCurrentChoice = 1;
            }
            // In the SIM/scan context the five list positions are mapped onto the four display
            // slots: TIC scan and TIC SIM (0, 1) go to 0, scan ion and SIM ion (2, 3) go to 1, and
            // GC1 (4) goes to 2. Other contexts pass the index unchanged, so -1 with no selection
            // hides every control.
            ShowQuantSignalItems(nCurrentChoice);
        }
        /// <summary>
        /// Shows the one control that belongs to the selected quant signal, or none.
        /// </summary>
        /// <param name="selection">0 TIC, 1 EIC, 2 GC1, 3 GC2.</param>
        private void ShowQuantSignalItems(int selection)
        {
            // Slots pair each control with one selection value. Selection 1 shows the target m/z
            // edit, 0 the TIC label and 2 and 3 the GC labels, so at most one control is visible.
            System.Windows.Forms.Control[] rgAllPairs = new System.Windows.Forms.Control[4];
            bool[] rgAllPairsShow = new bool[4];

            rgAllPairs[0] = m_EditTargetMZ;
            rgAllPairs[1] = m_StaticTICForTarget;
            rgAllPairs[2] = m_StaticGC1ForTarget;
            rgAllPairs[3] = m_StaticGC2ForTarget;

            rgAllPairsShow[0] = (1 == selection);
            rgAllPairsShow[1] = (0 == selection);
            rgAllPairsShow[2] = (2 == selection);
            rgAllPairsShow[3] = (3 == selection);

            for (short i = 0; i <= 3; i++)
            {
                rgAllPairs[i].Visible = rgAllPairsShow[i];
            }
        }

        private void OnComboBoxSelChange(object sender, EventArgs e)
        {
            m_bIdentPageChange = true;
        }

        private void OnBnClickedEdcpdMinSelect(object sender, EventArgs e)
        {
            OnSelectTimeUnits(m_RadioExtractOffsetMinutes);
        }

        private void OnBnClickedEdcpdPctSelect(object sender, EventArgs e)
        {
            OnSelectTimeUnits(m_RadioPercentSelect);
        }

        /// <summary>
        /// The radio argument is unused; the current checked state is read inside UpdateRtFields.
        /// </summary>
        private void OnSelectTimeUnits(System.Windows.Forms.RadioButton radioButton)
        {
            m_bIdentPageChange = true;
            UpdateRtFields();
        }

        /// <summary>
        /// Recomputes the extraction window from the retention time and both offsets, and rewrites
        /// the retention time as clamped three-decimal text. For example, an RT of 5 with offsets
        /// 0.5 in minutes mode, or 10 in percent mode, gives 270000 ms and 330000 ms, shown as
        /// 4.500 and 5.500.
        /// </summary>
        private void UpdateRtFields()
        {
            string strRT;
            double dRT, dMinMinusOffset, dMinPlusOffset, dExtractTimeLow, dExtractTimeHigh, dRelRetTime;
            uint ulRetMs, ulHighMs, ulLowMs;
            // 0 means the offsets are minutes and 1 means they are percentages of the retention
            // time; GetRtBounds uses the same codes.
            ushort rt_win_modifier = (ushort)(m_RadioExtractOffsetMinutes.Checked ? 0 : 1);

            strRT = m_EditRetentionTime.Text;
            // Unparseable retention-time text becomes 0 ms, so the field is rewritten as 0.000.
            MinToMsec(out ulRetMs, strRT);
            RetrieveDbl(m_EditRTMinusOffset, out dMinMinusOffset);
            RetrieveDbl(m_EditRTPlusOffset, out dMinPlusOffset);
            GetRtBounds(ulRetMs, dMinMinusOffset, dMinPlusOffset, rt_win_modifier, out ulLowMs, out ulHighMs);
            dRT = ulRetMs / (60.0 * 1000.0);
            dExtractTimeHigh = ulHighMs / (60.0 * 1000.0);
            dExtractTimeLow = ulLowMs / (60.0 * 1000.0);
            SetFloatCtl(m_StaticExtractTimeLow, dExtractTimeLow, 3);
            SetFloatCtl(m_StaticExtractTimeHigh, dExtractTimeHigh, 3);
            SetFloatCtl(m_EditRetentionTime, dRT, 3);

            // Relative retention is this compound's RT divided by the ISTD RT. With an RT of 5 and
            // an ISTD at 240000 ms (4 min), it is 1.250. An ISTD RT of 0 gives 0.0 instead of
            // dividing by zero.
            double dIstdCpndRT = m_ulISTDRetentionTimeMilliseconds / (60.0 * 1000.0);
            double dRelRetTimeInMinutes = (m_ulISTDRetentionTimeMilliseconds == 0) ? 0.0 : (dRT / dIstdCpndRT);

            dRelRetTime = dRelRetTimeInMinutes;

            // The relative time is written only when its label is visible. Otherwise it keeps its
            // previous text.
            if (m_StaticRelativeRetentionTime.Visible == true)
            {
                SetFloatCtl(m_StaticRelativeRetentionTime, dRelRetTime, 3);
            }
        }

        /// <summary>
        /// Text that does not parse as a number becomes 0 ms rather than raising an error.
        /// </summary>
        private static void MinToMsec(out uint internalRep, string uiRep)
        {
            double rep;
            if (!double.TryParse(uiRep, out rep))
            {
                internalRep = 0;
                return; 
            }
            FloatMinToMsec(out internalRep, rep);
        }
        /// <summary>
        /// Clamps minutes to the range 0 to 1000, then converts to milliseconds, rounding half up.
        /// 2.5 min gives 150000 ms, and 2000 min gives 60000000 ms.
        /// </summary>
        private static void FloatMinToMsec(out uint internalRep, double dblRep)
        {
            double newRep = Math.Min(dblRep, 1000.0);
            newRep = Math.Max(newRep, 0.0);
            internalRep = (uint)((60.0 * 1000.0 * newRep) + 0.5);
        }
        /// <summary>
        /// Any unparseable text, including empty text, reads as 0.0, so a blank offset produces no
        /// widening.
        /// </summary>
        private static void RetrieveDbl(System.Windows.Forms.Control pDlgItem, out double rslt)
        {
            if (!double.TryParse(pDlgItem.Text, out rslt))
            {
                rslt = 0.0;
            }
        }
        /// <summary>
        /// Returns the windows leftBound and rightBound as ClckPosn milliseconds.
        /// </summary>
        private static void GetRtBounds(uint actual_rt, double rt_d_left, double rt_d_right, ushort rt_win_modifier, out uint leftBound, out uint rightBound)
        {
            double actual_rt_min = actual_rt / (60.0 * 1000.0);
            double min_minus;
            double min_plus;

            // In minutes mode the offsets are added to and subtracted from the RT. In percent mode
            // they scale it, so 10% of 5 min gives 4.5 and 5.5.
            if (rt_win_modifier == 0) // m_RadioExtractOffsetMinutes
            {
                min_minus = actual_rt_min - rt_d_left;
                min_plus = actual_rt_min + rt_d_right;
            }
            else  // m_RadioPercentSelect
            {
                min_minus = actual_rt_min * (1.0 - rt_d_left / 100.0);
                min_plus = actual_rt_min * (1.0 + rt_d_right / 100.0);
            }

            // Each bound is clamped separately, so a large minus offset stops at 0 and a large
            // plus offset stops at 1000 minutes before conversion to milliseconds.
            ClampToLegalRtRange(ref min_minus);
            ClampToLegalRtRange(ref min_plus);

            leftBound = (uint)(60.0 * 1000.0 * min_minus + 0.5);
            rightBound = (uint)(60.0 * 1000.0 * min_plus + 0.5);
        }
        /// <summary>
        /// Holds any value to the range 0 to 1000 minutes, the same limits FloatMinToMsec applies.
        /// </summary>
        private static void ClampToLegalRtRange(ref double dVal)
        {
            if (dVal < 0.0) dVal = 0.0;
            if (dVal > 1000.0) dVal = 1000.0;
        }
        private static void SetFloatCtl(System.Windows.Forms.Control pDlgItem, double dVal, short precision)
        {
            // Builds a fixed-point format such as "{0:F3}" from the precision, so 4.5 with
            // precision 3 becomes "4.500".
            string sVal = String.Format("{0:F" + precision.ToString() + "}", dVal);
            pDlgItem.Text = sVal;
        }
        /// <summary>
        /// Leaving either offset box or the retention time box recomputes the window.
        /// </summary>
        private void OnEnKillfocusEdcpdMinusOffset(object sender, EventArgs e)
        {
            UpdateRtFields();
        }

        private void OnEnKillfocusEdcpdPlusOffset(object sender, EventArgs e)
        {
            UpdateRtFields();
        }

        private void OnEnKillfocusEdcpdRettimeEdit(object sender, EventArgs e)
        {
            UpdateRtFields();
        }

        /// <summary>
        /// Changing the fit or the weighting counts as a calibration change unless suppressed, and
        /// it replots at once so the coefficients follow the selection.
        /// </summary>
        private void OnCbnSelchangeCurveFitControl(object sender, EventArgs e)
        {
            m_bIdentPageChange = true;
            if (!m_bSuppressCalibChangeFlagging) m_bCalibrationDataChanged = true;
            DisplayPlot();
        }
        #endregion

        #region Advanced page handlers
        private void OnAdvancedIdentTextBoxChanged(object sender, EventArgs e)
        {
            m_bAdvancedIdentPageChanged = true;
        }

        /// <summary>
        /// Toggling area summing counts as an advanced-page edit.
        /// </summary>
        private void OnClickedAreaSumCheckBox(object sender, EventArgs e)
        {
            m_bAdvancedIdentPageChanged = true;
        }
        #endregion

        #region Main Dlg Handlers
        /// <summary>
        /// Asks the user to confirm discarding the session. If they confirm, it walks the whole
        /// compound tree from its first root node with ProcessTreeCleanupMemory as the callback. An
        /// empty tree passes null, and the walk does nothing.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            string strText = Properties.Resources.IDS_DA_DISCARD_SESSION;
            string strTitle = this.Text;
            if (System.Windows.Forms.DialogResult.OK != MessageBox.Show(strText, strTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand))
            {
                // user chose not to discard the session
                return;
            }

            /// need only enough code to avoid mem leaks from unused tree items.	
            TreeNode hItem = (0 < m_TreeCompoundNames.Nodes.Count) ? m_TreeCompoundNames.Nodes[0] : null;
            // The callback must be stored before WalkTree runs, because WalkTree calls it through
            // m_treeCallBack.
            m_treeCallBack = ProcessTreeCleanupMemory;
            WalkTree(hItem);
        }

        /// <summary>
        /// Clears the compound reference it is given and returns 0; the other parameters exist only
        /// to match the callback signature.
        /// </summary>
        private static int ProcessTreeCleanupMemory(QUANT_QDB_MEMMAP pQDB, ref QUANT_CPNDENTRY pCompoundEntry,
            TreeNode dummyNode1, FormQuantDBEdit2 dummyForm2)
        {
            pCompoundEntry = null;
            return 0;
        }

        /// <summary>
        /// Visits a node, then all its descendants, then moves to its next sibling, calling
        /// m_treeCallBack for every node tagged with a QUANT_CPNDENTRY. The callback's result is
        /// ignored, and the method always returns 0.
        /// </summary>
        private int WalkTree(TreeNode hti)
        {
            for (; hti != null; hti = hti.NextNode)
            {
                object pData = hti.Tag;
                if (pData != null)
                {
                    QUANT_CPNDENTRY pCompEntry = pData as QUANT_CPNDENTRY;

                    if (pCompEntry != null)
                    {
                        m_treeCallBack(m_QuantDatabase, ref pCompEntry, hti, this);
                    }

                }

                // Recursion covers each nested level, so the stack depth grows with the depth of
                // the tree, not with the number of siblings.
                TreeNode hChild = hti.FirstNode;
                if (hChild != null)
                {
                    WalkTree(hChild);
                }
            }
            return 0;
        }
        #endregion
        #endregion
    }
}
