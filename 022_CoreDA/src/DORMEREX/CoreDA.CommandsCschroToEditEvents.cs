/*
 * Implements command-processor entry points of the CoreDA module that convert plot coordinates,
 * delete integrated peaks, delete calibration levels, drive the compound database setup and
 * compound editing dialogs, and edit integrator events, plus helpers for retention-time windows,
 * qualifier ratio bounds and q-values. Most public static da_command_ methods take the CCpClient
 * and argument array, get the CoreDA instance and CommandProcessor from the client, check and
 * round the parameters, and then call a private instance overload of the same name that does the
 * work. Results go back to macros through command processor scalars such as DATAX/DATAY, g_NPeaks,
 * QDB_INSERT, _button and g_Button. State is shared through the quant database from m_Qdb,
 * m_qv_EditCpndInfo during the compound edit loop, m_formCompoundDatabaseSetupDlg for the setup
 * dialog, and the genie integrator parameters.
 */
namespace DORMEREX
{
	using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
	using Agilent.MassSpectrometry;
	using Agilent.MassSpectrometry.DataAnalysis;
	using Agilent.MassSpectrometry.MSDChem;
	using Agilent.MassSpectrometry.MSDChem.QDB;
	using Agilent.MassSpectrometry.MSDChem.DataUtilities;
	using Agilent.MassSpectrometry.MSDChem.IoUtilities;
	using Microsoft.Win32; 
	using FarPoint.Win.Spread;
	using global::CoreDA;
	using global::CoreDA.Properties;
	using GenieIntegrator;
	using MassSpectrum = Agilent.MassSpectrometry.MSDChem.MassSpectrum;
	using Chromatogram = Agilent.MassSpectrometry.MSDChem.Chromatogram;


	public partial class CoreDA: DORMEREXModule
	{

		// Finds the first group whose retention time is at or after rt
		private static void FindLowestRTGroup(QUANT_PEAKLIST_HEADER intRslts, uint rt, out ushort groupIndex)
		{
			// The flag stops the scan at the first match, so the lowest index with
			// UniqueRetentionTime >= rt wins. If no group qualifies, including when nGroups is
			// zero or negative, groupIndex stays 0xFFFF.
			bool bFound = false;
			groupIndex = 0xFFFF;
			short nGroups = intRslts.nGroups;
			for (int i = 0; !bFound && i < nGroups; i++)
			{
				if (intRslts.listOfGroupedPeaks[i].UniqueRetentionTime >= rt)
				{
					groupIndex = (ushort)i;
					bFound = true;
				}
			}
		}

		// Half width of the retention time window, either absolute or relative to centerTime
		internal void FindPkTestRange(uint centerTime, out uint rtWin, bool bUseRefWin)
		{
			// The configured window is a full width. Shifting it right by one halves it and rounds
			// odd values down, so 7 gives 3. Type 0 means an absolute half width. Any other type
			// scales the half width by centerTime / 10000. For example, centerTime 600000 with
			// halfWin 50 gives 600000 * 50 / 10000 = 3000. Math.Round rounds midpoints to even by
			// default.
			QUANT_ENVIRONMENT env = m_Qdb.GetQuantDB.env;
			bool bAbsoluteWin;
			uint halfWin;
			if (bUseRefWin)
			{
				halfWin = env.refWin >> 1;
				bAbsoluteWin = env.refWinType == 0;
			}
			else
			{
				halfWin = env.nonRefWin >> 1;
				bAbsoluteWin = env.nonRefWinType == 0;
			}
			rtWin = bAbsoluteWin ? halfWin : (uint)Math.Round((double)centerTime * (double)halfWin / 10000.0);
		}

		/// <summary>
		/// Fills lo/hi bounds only for the qualifier slots 0..2 that exist on the analyte. Slots
		/// for missing qualifiers keep whatever the caller put there, and both arrays need at least
		/// three elements.
		/// </summary>
		private static void ComputeRatioBounds(double[] qual_ratio_lo, double[] qual_ratio_hi, QUANT_CPNDENTRY analyte)
		{
			for (ushort i = 0; i < 3; i++)
			{
				if (analyte.QualifierExists(i))
				{
					double r_value=analyte.GetQualifierRelResp(i);
					double r_tolerance=analyte.GetQualifierPctUncertainty(i);
                    // The user entered relative response can have 2 values, % or
                    // MHD. This is derived from the Uncertainty Type parameter
                    double r_lo;
                    double r_hi;
                    // Type 1 treats the tolerance as an absolute amount. For example, value 50
                    // with tolerance 20 gives 30..70. When the tolerance exceeds the value, the
                    // lower bound is clamped to 0 so it never goes negative.
                    if (analyte.QualifierUncertaintyType == 1)
                    {
                        if (r_value < r_tolerance)
                        {
                            r_lo = 0.0;
                        }
                        else
                        {
                            r_lo = r_value - r_tolerance;
                        }
                        r_hi = r_value + r_tolerance;

                    }
                    else
                    {

                        // Other types treat the tolerance as a fraction of the value. For example,
                        // value 40 with tolerance 0.25 gives 30..50. A tolerance of 1 or more
                        // would make (1 - tol) zero or negative, so the lower bound is set to 0
                        // instead.
                        if (r_tolerance >= 1.0)
                        {
                            r_lo = 0.0;
                        }
                        else
                        {
                            r_lo = (1.0 - r_tolerance) * r_value;
                        }
                        r_hi = (1.0 + r_tolerance) * r_value;

                    }
                    qual_ratio_lo[(int)i] = r_lo;
                    qual_ratio_hi[(int)i] = r_hi;
				}
			}
		}

        //
        //	function:
        //				QValue
		//	purpose:
		//				computes a q-value in (0,100]; a higher q-value
		//				means that the candidate with which the q-value is associated is
		//				considered more likely to be the true hit than is a candidate with
		//				a lower q-value.
        //
        private static ushort QValue(QUANT_SINGLE_HIT candidateHit, QUANT_CPNDENTRY analyte)
        {
            // Each existing qualifier adds a penalty of |measured% - expected%| * ln(expected% +
            // 1)^2 / 21.3 to the numerator and its expected% to the denominator. For example,
            // response 1000, qualifier response 450 and database ratio 0.5 give measured 45 and
            // expected 50, so the error is 5. ln(51)^2 is about 15.46, so the numerator is 5 *
            // 15.46 / 21.3, about 3.63. The penalty is 3.63 / 50 * 100, about 7.26, and the
            // q-value is 100 - 7.26, rounded to 93.
            const double zero				= 0.0;
            const double qValueInversionSF	= 100.0;
            double		denominator			= zero;
            double		numerator = denominator;
            double		qual_penalty_score;
            ushort		iLclCntr;

            // A zero main response would make every measured ratio divide by zero, so the lowest
            // q-value, 1, is returned at once.
            if (candidateHit.response == zero)
                return (1);

            for (iLclCntr = (ushort)0; iLclCntr < 3; iLclCntr++)
            {
                if (analyte.QualifierExists(iLclCntr))
                {
                    double measured_ratio;
                    double ratio_error;
                    double ratio_weight;

                    // Dividing the qualifier response by the main response and multiplying by 100
                    // expresses the measured ratio as a percentage.
                    measured_ratio = (qValueInversionSF * candidateHit.qualifier_resp[ iLclCntr ])
									   / candidateHit.response;

                    // The ratio from the compound database
                    ratio_weight = analyte.GetQualifierRelResp(iLclCntr);

                    // The database ratio and the computed ratios should be
                    // expressed in % for the relative response.
                    ratio_weight *= qValueInversionSF;
                    ratio_error = Math.Abs(measured_ratio - ratio_weight);
                    double log_term = Math.Log(ratio_weight + 1.0);

                    numerator += ratio_error * log_term * log_term / 21.3;
                    denominator += ratio_weight;
                }
            }

            // With no qualifiers, or with expected ratios that sum to zero, no penalty can be
            // formed and the constant MSDAT_MASSFACTOR is returned instead.
            if (denominator == zero)
                return (MSDAT_MASSFACTOR);

            qual_penalty_score = numerator / denominator * qValueInversionSF;
            double q_rslt = qValueInversionSF - qual_penalty_score;
            // Large penalties can push the result to zero or below, so it is clamped to 1. This
            // keeps the ushort result inside the documented (0,100] range.
            if (q_rslt < 1.0)
            {
                q_rslt = 1.0;
            }
           return (ushort)Math.Round(q_rslt);
        }
        #region Data Analysis Session Commands
        //**********************************************************
        // 
		// da_command_cschro_quicksilver
        public static void da_command_cschro_quicksilver(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
			CommandProcessor cp = cpClient.CP;
			// The whole argument array is handed to the shared generic cschro handler without
			// checks here.
			DataFileUtilities.GenericCschroCommand(cp,args);
        }
        //**********************************************************
        // Called to process DataCoords command and return the result
        // in a vector.
		public static void da_command_datacoords(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
			CoreDA dormerexCoreDA = cpClient.DORMEREXModule as CoreDA;
			CommandProcessor cp = cpClient.CP;
            int i32WindowNumber;
            int i64X;
            int i64Y;

            // Check that all three parameters were passed
            for (UInt16 index = 1; index <= 3; index++)
            {
                if (OBJ_BASECLASS.CP_PARAM(args, index) == null)
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Resources.ERR_CP_NULL_PARAM, 
						index));
            }

            // Read in the parameters;
			i32WindowNumber = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
			i64X = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));
			i64Y = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 3));

            // Rounded window number and client x/y go to the instance overload, which publishes
            // the converted point.
            dormerexCoreDA.da_command_datacoords(cp, i32WindowNumber, i64X, i64Y);
            return;
        }

        private void da_command_datacoords(CommandProcessor cp, int i32WindowNumber, int i64X, int i64Y)
        {
            I64RECT i64rect = new I64RECT();
            // The container is looked up by window number, and its instrument data plot form
            // supplies the mapping from client pixels to data values.
            CONTAINER pcntr = Ctnr_GetContainerById(i32WindowNumber);
            FormInstrumentDataPlot formInstrDataPlot = pcntr.formInstrumentDataPlot;

			// A zero-size rectangle maps just the one client point. Only the left and top of the
			// converted rectangle are then published as DATAX and DATAY.
			Rectangle rect = new Rectangle(i64X, i64Y, 0, 0);
			int h;
			ClientToDataCoordinates(formInstrDataPlot, rect, out i64rect, out pcntr, out h);

            cp.SetScalar("DATAX", i64rect.left);
            cp.SetScalar("DATAY", i64rect.top);
        }
        #endregion
        public static void da_command_deleteintpeak(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA dormerexCoreDA = cpClient.DORMEREXModule as CoreDA;

            // All three parameters are required: window number, object number and x position.
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 1));
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 2));
            if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 3));

            short winnum = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            short objnum = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));
            // The x value is divided by 60000 to get minutes for the retention time search. For
            // example, 90000 becomes 1.5.
            double xvalMinutes = OBJ_SCALAR.CP_SCALARPARAM(args, 3) / 60000.0;

            dormerexCoreDA.da_command_deleteintpeak(cp, winnum, objnum, xvalMinutes);
        }
        private void da_command_deleteintpeak(CommandProcessor cp, short winnum, short objnum, double xvalMinutes)
        {
            OBJ_BASECLASS pObj;
            // objnum both selects the object in the window and indexes the spectrum or
            // chromatogram array inside it.
            vw_GetObjectFromWindow(cp, winnum, objnum, out pObj, true);

            // Objects that are neither spectra nor chromatograms fall through, leaving both the
            // peak list and g_NPeaks untouched.
            if (pObj is OBJ_MS)
            {
                int index;
                MassSpectrum pMS = ((OBJ_MS)pObj).pMassSpectra[objnum];
                IFXData pData = pMS.Data;
                // The peak whose RT is closest to the given time is removed, even when it lies far
                // from that time. g_NPeaks then reports the integration peak count, or 0 when the
                // spectrum has not been integrated.
                index = pData.PeakList.NearestPeak(ResultAttribute.RT, xvalMinutes, ClosestType.Closest);
                ((IList<IPeak>)pData.PeakList).RemoveAt(index);
                if (pMS.HasBeenIntegrated)
                    cp.SetScalar(g_NPeaks, pMS.GetNumIntegrationPeaks());
                else
                    cp.SetScalar(g_NPeaks, 0);
            }
            else if (pObj is OBJ_CHROMATOGRAM)
            {
                int index;
                Chromatogram pChrom = ((OBJ_CHROMATOGRAM)pObj).pChromatograms[objnum];
                IFXData pData = pChrom.Data;
                // Same nearest-RT removal and g_NPeaks update as the spectrum branch, applied to
                // the chromatogram's peak list.
                index = pData.PeakList.NearestPeak(ResultAttribute.RT, xvalMinutes, ClosestType.Closest);
                ((IList<IPeak>)pData.PeakList).RemoveAt(index);
                if (pChrom.HasBeenIntegrated)
                    cp.SetScalar(g_NPeaks, pChrom.GetNumIntegrationPeaks());
                else
                    cp.SetScalar(g_NPeaks, 0);
            }
        }
        #region DA Quantitation Session Commands

        /// <summary>
        /// This will remove a level from the calibration table.
        ///  $ 1 OPTIONAL LevelID$
        /// </summary>
        /// <param name="cpClient"></param>
        /// <param name="args"></param>
        public static void da_command_dellevel(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA dormerexCoreDA = cpClient.DORMEREXModule as CoreDA;
            string strLevelID;

            // This command must be used inside a macro
            if (!cp.IsMacroRunning())
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", Resources.ERR_CP_MACRO_ONLY);

            // validation of arguments is complete. actual data checking 
            // is handled by da_command_dellevel()
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                strLevelID = dormerexCoreDA.m_RecalibParms.level_id;
            }
            else
            {
                strLevelID = OBJ_STRING.CP_STRINGPARAM(args, 1);
            }

            dormerexCoreDA.da_command_dellevel(cp, strLevelID);
        }


        /// <summary>
        /// Removes a level from the calibration table.
        /// At present, this command will accept only level IDs.  If such a level
        /// does not exist, then an exception is thrown.
        /// </summary>
        /// <param name="cp">CommandProcessor instance</param>
        /// <param name="qli">Expecting either 'Lxx' or '_EDITBUF'</param>
        private void da_command_dellevel(CommandProcessor cp, string qli)
        {
            QUANT_QDB_MEMMAP quantDB = m_Qdb.GetQuantDB;

            bool bLevelFound;
            short levelNum;
            // The level ID is resolved to a level number. An unknown ID raises
            // IDS_QUANT_NO_SUCH_LEVEL before anything is deleted.
            ChkLevelExistence(quantDB, qli, out levelNum, out bLevelFound);

            if (!bLevelFound)
                throw new CommandProcessorException("IDS_QUANT_NO_SUCH_LEVEL", Resources.IDS_QUANT_NO_SUCH_LEVEL);

            // Passing the same number as both ends of the range deletes exactly one level.
            quantDB.DeleteCalibLvlRange(levelNum, levelNum);

            //  Encode old state for later command processor undo
            quant_SetCPStateVars(cp, QUANT_STATE.TypeECodes.TYPE_CALLEVELS);
            // The database time stamp is refreshed after the deletion and the state encoding, so
            // later code can see that the calibration changed.
            qutil_SetQuantDatabaseTimeStamp(cp, quantDB);
        }
        //**********************************************************
        //
        public static void da_command_dlgqdbsetup(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA dormerexCoreDA = cpClient.DORMEREXModule as CoreDA;
            // A missing parameter defaults to 0, which closes the setup dialog.
            UInt16 execCode = (UInt16)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 0d));

            dormerexCoreDA.da_command_dlgqdbsetup(cp, execCode);
        }

        private void da_command_dlgqdbsetup(CommandProcessor cp, UInt16 execCode)
        {
            // Codes other than 0 to 3 fall through and do nothing.
            switch (execCode)
            {
                case 0:     // Kill setup dialog box
                    quant_KillSetupDlg();
                    break;
                case 1:     // Create setup dialog box
                    // Only one setup dialog exists at a time. A second create request is ignored
                    // while the field still holds a dialog.
                    if (m_formCompoundDatabaseSetupDlg == null)
                    {
                        m_formCompoundDatabaseSetupDlg = new FormQuantSetup(cp, this,
                                            MSDChemCPUtil.GetHelpPathName(cp));
						cp.DisplayCPDialog(m_formCompoundDatabaseSetupDlg, false);
                    }
                    break;
                case 2:     // Do First Pop-Up Choice Event
                    // The pop-up events are forwarded only while a dialog exists, so the event
                    // codes are no-ops before a create.
                    if (m_formCompoundDatabaseSetupDlg != null)
                        m_formCompoundDatabaseSetupDlg.Event1();
                    break;
                case 3:     // Do Second Pop-Up Choice Event
                    if (m_formCompoundDatabaseSetupDlg != null)
                        m_formCompoundDatabaseSetupDlg.Event2();
                    break;
            }
        }
        #endregion
#region **INTEGRATOR UI\vb_command_files\PARAM_CMDS_session_dasession.cs**
        //**********************************************************
        // Called to process EditCpnds command
        public static void da_command_editcpnds(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA dormerexCoreDA = cpClient.DORMEREXModule as CoreDA;
            bool fQuickExit;
            bool fDelete;
            bool bP3Null;
            double p3;
            bool bP4Null;
            string p4;

            // Any parameter that rounds to nonzero counts as true, and missing ones default to
            // false.
            fQuickExit = 0 != (UInt16)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 0d));
            fDelete = 0 != Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, 0d));
            // The null checks are kept separately because the default values alone cannot tell a
            // missing parameter from an explicit 0 or null.
            bP3Null = (OBJ_BASECLASS.CP_PARAM(args, 3) == null);
            p3 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 0d);
            bP4Null = (OBJ_BASECLASS.CP_PARAM(args, 4) == null);
            p4 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 4, null);
            
            dormerexCoreDA.da_command_editcpnds(cp, fQuickExit, fDelete, bP3Null, p3, bP4Null, p4);
        }

        private void da_command_editcpnds(CommandProcessor cp, bool fQuickExit, bool fDelete, bool bP3Null, double p3, bool bP4Null, string p4)
        {
            QUANT_QDB_MEMMAP quantDB = m_Qdb.GetQuantDB;
            string contextString = string.Empty;
            if ( !bP4Null )
            {
                contextString = p4;
            }

            KeywdMapCI keywds = new KeywdMapCI(5);
            LoadUpKeywords(keywds);
            int indexMatch;
            if (!bP4Null)
            {
                // The context keyword is matched by prefix against the keyword map. Without a
                // fourth parameter the context code defaults to 1, and a code of 0 means no
                // keyword matched and raises an error.
                indexMatch = keywds.PrefixMatch(contextString);
            }
            else
            {
                indexMatch = 1;
            }
            UInt16 contextCode = (UInt16)indexMatch;
            if (contextCode == 0)
            {
                throw new CommandProcessorException("ERR_CP_UNEXPECTED_PARAM", string.Format(Resources.ERR_CP_UNEXPECTED_PARAM, contextString));
            }
            if (fDelete)
            {
                if (bP3Null)
                {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 3));
                }
                // The record number is 1-based and must lie between 1 and the current entry count.
                // It is converted to a 0-based index for deletion, so 3 deletes entry 2.
                UInt16 rcdInsert = (UInt16)(Math.Round(p3));
                UInt16 u16CpndCount = (UInt16)quantDB.GetSizeInEntries();
                if (rcdInsert < 1 || rcdInsert > u16CpndCount)
                {
                    throw new CommandProcessorException("IDS_QUANT_SELECT_FAILED", string.Format(Resources.IDS_QUANT_SELECT_FAILED,rcdInsert));
                }
                quantDB.DeleteEntry((short)(rcdInsert - 1));
            }
            else
            {
                double dUiIntensity = 0;
                // The newer FormQuantDBEdit2 editor is used only when the editcpndgui scalar is
                // positive and quick exit was not asked for. Otherwise the paged edit loop runs.
                cp.TryGetScalar("editcpndgui", out dUiIntensity);
                if (0 < dUiIntensity && !fQuickExit)
                {
                    EditCompounds2(cp, contextCode);
                }
                else
                {
                    EditCompoundsController(cp, fQuickExit, contextCode);
                }
            }
        }

        private static void LoadUpKeywords(KeywdMapCI refMap)
        {
            // The order of these adds fixes which context code PrefixMatch returns for each
            // keyword. Later code tests codes 3, 4 and 5.
            refMap.Add("MS");
            refMap.Add("MSEQ");
            refMap.Add("GC");
            refMap.Add("ENHMS");
            refMap.Add("SIMSCAN");
        }

		private void EditCompoundsController(CommandProcessor cp, bool fQuickExit, ushort u16Context)
		{
			QUANT_QDB_MEMMAP quantDB = m_Qdb.GetQuantDB;
			// A fresh edit-info object is built for each run and stored in a field, because the
			// panels get it and the loop reads their results back from it.
			m_qv_EditCpndInfo = new QUANT_EDITCPND_INFO();
			m_qv_EditCpndInfo.InitEditCpndInfo(cp, fQuickExit, u16Context, quantDB, m_QuantState, m_dwColor, m_hPen);
            // Context 4 selects enhanced mode 1, context 5 selects mode 2, and every other context
            // uses mode 0.
            if (u16Context == 4)
            {
                m_qv_EditCpndInfo.uEnhmode = 1;
            }
            else if (u16Context == 5)
            {
                m_qv_EditCpndInfo.uEnhmode = 2;
            }
            else
            {
                m_qv_EditCpndInfo.uEnhmode = 0;
            }
			bool bCancel = false;
			// Each pass shows the selection panel unless an edit is pending, which also resets
			// pageToEdit to 1. Operation 2 deletes the chosen entry. Any other operation shows
			// page 1, page 2, or for any other page number page 3. The loop ends only when the
			// selection panel reports cancel.
			do
			{
				if (!m_qv_EditCpndInfo.cpndEditPending)
				{
					m_qv_EditCpndInfo.pageToEdit = 1;
					DisplaySelectCpndPanel(cp, out bCancel);
				}
				if (bCancel) break;
				if (m_qv_EditCpndInfo.operation != 2)
				{
					if (m_qv_EditCpndInfo.pageToEdit == 1)
					{
						DisplayMainCpndPanel(cp);
					}
					else if (m_qv_EditCpndInfo.pageToEdit == 2)
					{
                        DisplayEditCpnd2(cp);
					}
					else
					{
                        DisplayEditCpnd3(cp);
					}
				}
				else
				{
					quantDB.DeleteEntry((short)m_qv_EditCpndInfo.entryNo);
				}
			} while (!bCancel);
			// In quick exit mode, the entry number is handed back through QDB_INSERT so the
			// calling macro can use it.
			if (m_qv_EditCpndInfo.quickExitMode)
			{
				cp.SetScalar("QDB_INSERT", m_qv_EditCpndInfo.entryNo);
			}
			// The edit info is released and cleared so no stale state survives into the next
			// command.
			m_qv_EditCpndInfo.DeleteEditInfo();
			m_qv_EditCpndInfo = null;
		}

        private void DisplayMainCpndPanel(CommandProcessor cp)
        {
            string cshelppaths = MSDChemCPUtil.GetHelpPathName(cp);
            // Each panel is shown modally and disposed on return. It works directly on
            // m_qv_EditCpndInfo, which carries its choices back to the loop.
            using(FormEditCompounds1 frmEditCompound1 = new FormEditCompounds1(m_qv_EditCpndInfo, cshelppaths))
            {
                frmEditCompound1.ShowDialog();        
            }
        }

        private void DisplayEditCpnd2(CommandProcessor cp)
        {
            string cshelppaths = MSDChemCPUtil.GetHelpPathName(cp);
            using (FormEditCompounds2 frmEditCompounds2 = new FormEditCompounds2(m_qv_EditCpndInfo, cshelppaths))
            {
                frmEditCompounds2.ShowDialog();
            }
        }

        private void DisplayEditCpnd3(CommandProcessor cp)
        {
            string cshelppaths = MSDChemCPUtil.GetHelpPathName(cp);
            using (FormEditCompounds3 frmEditCompound3 = new FormEditCompounds3(m_qv_EditCpndInfo, cshelppaths))
            {
                frmEditCompound3.ShowDialog();
            }
        }
        
        private void EditCompounds2(CommandProcessor cp, UInt16 u16Context)
		{
			// The four concentration and matrix labels are read from optional command processor
			// strings and passed to the editor.
			string lblsurrconc = null;
			cp.TryGetString("LBLSURRCONC", out lblsurrconc);
			string lblmatspkconc = null;
			cp.TryGetString("LBLMATSPKCONC", out lblmatspkconc);
			string lblmatrixa = null;
			cp.TryGetString("LBLMATRIXA", out lblmatrixa);
			string lblmatrixb = null;
			cp.TryGetString("LBLMATRIXB", out lblmatrixb);
			// The nine custom field labels go into a fixed order, A1 to A3 then N4 to N9, which
			// the editor receives as one array.
			string[] edt_c = new string[9];
			string fieldName = null;
			cp.TryGetString("LBLA1", out fieldName);
			edt_c[0] = fieldName;
			fieldName = null;
			cp.TryGetString("LBLA2", out fieldName);
			edt_c[1] = fieldName;
			fieldName = null;
			cp.TryGetString("LBLA3", out fieldName);
			edt_c[2] = fieldName;
			fieldName = null;
			cp.TryGetString("LBLN4", out fieldName);
			edt_c[3] = fieldName;
			fieldName = null;
			cp.TryGetString("LBLN5", out fieldName);
			edt_c[4] = fieldName;
			fieldName = null;
			cp.TryGetString("LBLN6", out fieldName);
			edt_c[5] = fieldName;
			fieldName = null;
			cp.TryGetString("LBLN7", out fieldName);
			edt_c[6] = fieldName;
			fieldName = null;
			cp.TryGetString("LBLN8", out fieldName);
			edt_c[7] = fieldName;
			fieldName = null;
			cp.TryGetString("LBLN9", out fieldName);
			edt_c[8] = fieldName;
			QuantApplicationContext qac;
            // The context code picks the editor's application context: 4 for enhanced, 5 for
            // SIM/scan, anything else for the general case.
            if (u16Context == 4)
            {
                qac = CoreDA.QuantApplicationContext.QAC_ENHANCED;
            }
			else if (u16Context == 5)
			{
                qac = CoreDA.QuantApplicationContext.QAC_SIM_SCAN;
			}
			else
			{
				qac = CoreDA.QuantApplicationContext.QAC_EVERYTHING_ELSE;
			}
			
			string szHelpPath = MSDChemCPUtil.GetHelpPathName(cp);
			string szMethodPath;
			// Method path and file are read with GetString, while the labels and previous time
			// stamp use TryGetString.
			cp.GetString("_METHPATH$", out szMethodPath);
			string szMethodFile;
			cp.GetString("_METHFILE$", out szMethodFile);
			string szPrevTimestamp;
			cp.TryGetString(g_Cal_UpdTimeDollar, out szPrevTimestamp);
			DialogResult dr;
			QUANT_QDB_MEMMAP quantDB = m_Qdb.GetQuantDB;
			// The editor receives a flag that is true only for context code 3.
			using (FormQuantDBEdit2 quantDlg = new FormQuantDBEdit2( quantDB,(Form)null,
				lblsurrconc, lblmatspkconc, lblmatrixa, lblmatrixb,
				edt_c,qac,(u16Context == 3),
				szHelpPath, szMethodPath, szMethodFile, szPrevTimestamp))
			{
				dr = quantDlg.ShowDialog();
				if (DialogResult.OK == dr)
				{
                                    
					// The database time stamp is refreshed only when the user pressed OK and
					// either the calibration or the compound data was changed.
					if (quantDlg.IsCalibrationDirty() || quantDlg.IsDirty())
					{
						qutil_SetQuantDatabaseTimeStamp(cp,quantDB);
					}
				}
			}
			// _button reports 1 for OK and 0 for any other result, so macros can branch on it.
			cp.SetScalar("_button",(DialogResult.OK == dr)?1:0);
		}
#endregion
#region** INTEGRATOR UI\vb_command_file\PARAM_CMDS_session_dasession.cs
		//
		// *** da_command_editevents ***
		public static void da_command_editevents(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor cp = cpClient.CP;
			CoreDA dormerexCoreDA = cpClient.DORMEREXModule as CoreDA;
			// Both options round to nonzero for true and default to false, so a bare command opens
			// the basic dialog.
			bool bUseAdvancedDialogBox = 0 != Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 0.0));
			bool bModeless = 0 != Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, 0.0));
			dormerexCoreDA.da_command_editevents(cp, bUseAdvancedDialogBox, bModeless);
        }
        //	
        //	use_advanced_dlgbox : option to call advanced automated peak detector, i.e. genieintegrator
        //
        private void da_command_editevents(CommandProcessor cp, bool bUseAdvancedDialogBox, bool bModeless)
        {
            string strTitle;
            // The title string is read once here and passed to both branches.
            cp.TryGetString("GENIEDLGTITLE$",out strTitle);
			if (!bUseAdvancedDialogBox)
			{
				EditEventsBasic(cp, strTitle);
			}
			else
			{
				EditEventsAdvanced(cp, bModeless, strTitle);
			}				
        }

		private void EditEventsAdvanced(CommandProcessor cp,
			bool bModeless, string strTitle)
		{
            // The advanced form is built around the integrator's live parameter object and timed
            // event list.
            FormGenieIntegratorParameters formGenieIntegratorParameters = 
				new FormGenieIntegratorParameters(genie.m_pGenieGetAndSet, genie.m_TimedEventList);
			DialogResult dresult = cp.DisplayCPDialog(formGenieIntegratorParameters, true);
            // g_Button reports 1 only when the dialog returned OK.
            cp.SetScalar(g_Button, (DialogResult.OK == dresult) ? 1 : 0);
		}

        private void EditEventsBasic(CommandProcessor cp, string strTitle)
        {
            // The dialog starts from the integrator's current initial values, and OK stores the
            // edited values back into it.
            double initialThreshold = genie.m_pGenieGetAndSet.detect_threshold;
            double initialPeakWidth = genie.m_pGenieGetAndSet.exp_pk_width;
            double initialAreaReject = genie.m_pGenieGetAndSet.area_reject;
            bool initialShoulderDetection = genie.m_pGenieGetAndSet.shoulders_enabled;

            //  Call up controlbox
            using (FormGenieParametersBasic pBox = new FormGenieParametersBasic(cp.IsMacroRunning(), initialThreshold, initialPeakWidth, initialAreaReject,
                    initialShoulderDetection, strTitle, MSDChemCPUtil.GetHelpPathName(cp)))
            {
                DialogResult dresult = cp.DisplayCPDialog(pBox, true);
                if (DialogResult.OK == dresult)
                {
                    // The four setters run only on OK. MethodChanged is then called so the edited
                    // integrator settings count as a method change.
                    set_detect_threshold(pBox.InitialThreshold);
                    set_area_reject(pBox.InitialAreaReject);
                    set_exp_pk_width(pBox.InitialPeakWidth);
                    set_shoulders_enabled(pBox.ShoulderDetection);
                    MSDChemCPUtil.MethodChanged(cp);
                }
                // g_Button takes the form's own Button value on every exit, not a value derived
                // from the dialog result.
                cp.SetScalar(g_Button, pBox.Button);
            }
        }

        #endregion
    }
}
