/*
 * Copies command-processor variables into a quantitation compound entry, and lets commands read
 * and update qualitative library-search settings. GetCompoundInfoFromVars reads many named
 * variables and converts their units. Masses become twentieths of m/z, times become milliseconds
 * and some percentages are divided by g_d100. It uses GetRtDeltas, GetQuantArrayVal and
 * qutil_ClampToLegalMzRange as helpers. da_command_qrxtend fills fixed places of a tab-separated
 * text file with run information and saves it back to the same path. The qualparams and qualrptopt
 * commands read the current variables and apply any arguments given; if any argument is present
 * they check and store the values, otherwise they show a dialog and set g_Button to 1 on OK or 0
 * on cancel.
 */
using System;
using System.Text;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry;
using System.Drawing.Printing;
using FarPoint.Win.Spread.Model;
using CommandProcessorEx;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Agilent.MassSpectrometry.QuantIntegrator;
using Agilent.MassSpectrometry.MSDChem.PBMSearch;

namespace DORMEREX
{
	public partial class CoreDA
	{
		/// <summary>
		/// Fills quantCpndEntry one field at a time from named variables. quantQdbMemMap supplies
		/// only the environment, whose paramFile and defUnitsStr are used when the events-file and
		/// units strings are missing.
		/// </summary>
		private static void GetCompoundInfoFromVars(Agilent.MassSpectrometry.CommandProcessor cp, Agilent.MassSpectrometry.MSDChem.QDB.QUANT_QDB_MEMMAP quantQdbMemMap, Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY quantCpndEntry)
		{
			short sTemp;

			double dTmp;

			Agilent.MassSpectrometry.MSDChem.QDB.QUANT_ENVIRONMENT qe;
			cp.TryGetScalar("SIG_NUM", out dTmp);
			// The mass is held in twentieths, so SIG_NUM 69.0 becomes 1380. That raw result is
			// stored as the target mass before the GC-signal choice below.
			sTemp = (short)System.Math.Round(dTmp / .05); // SIM channel
			quantCpndEntry.TargetMz20ths = sTemp;

			// A nonzero mass result other than -1 makes the GC-signal setting 0. Only results of 0
			// or -1 go on to read GCSIG_NUM.
			if (sTemp != 0 && -1 != sTemp) // If not SIM or TIC or GRAM
				sTemp = (short)0; // Indicates N/A
			else // It's zero or neg one
			{
        dTmp = 0.0;
				cp.TryGetScalar("GCSIG_NUM", out dTmp);
				sTemp = (short)System.Math.Round(dTmp);
				// GCSIG_NUM 1 or 2 becomes 2 or 3, and any other value becomes 0. For example, 2.4
				// rounds to 2 and is stored as 3.
				if (sTemp == 1 || sTemp == 2)
					sTemp++;
				else
					sTemp = 0; // Indicates N/A
			}
			quantCpndEntry.SetQuantWithGCSig((ushort)sTemp);

			// targetRTSec
			cp.TryGetScalar("EXP_RT", out dTmp);
			Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY.ClampToLegalRtRange(ref dTmp);
			// The factor 60000 treats EXP_RT as minutes: 12.5 becomes 750000 ms. Clamping comes
			// first, so the stored milliseconds stay in the legal range.
			quantCpndEntry.TargetRTMsec = (uint)System.Math.Round(dTmp * 60000);

			// rtWinType
			cp.TryGetScalar("RTWINMOD", out dTmp);
			quantCpndEntry.ExtractWindowType = (ushort)System.Math.Round(dTmp);
      // RT Deltas
			cp.TryGetScalar("T0", out dTmp);
			double l, r;
			cp.TryGetScalar("T1", out l);
			Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY.ClampToLegalRtRange(ref dTmp);
			Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY.ClampToLegalRtRange(ref l);
			uint uRt = quantCpndEntry.TargetRTMsec;
      uint uLeft, uRight;
			ushort rt_win_modifier = quantCpndEntry.ExtractWindowType;
			uLeft = (uint)System.Math.Round(dTmp * 60000);
			uRight = (uint)System.Math.Round(l * 60000);
      double dLeft, dRight;
			// GetRtDeltas needs TargetRTMsec to be set already, because it measures the bounds
			// from that target.
			GetRtDeltas(uRt, out dLeft, out dRight, rt_win_modifier, uLeft, uRight);
			quantCpndEntry.RTDeltaLeft = dLeft;
			quantCpndEntry.RTDeltaRight = dRight;
			quantCpndEntry.ExtractWindowType = rt_win_modifier;

			qe = quantQdbMemMap.env;
			// The environment's paramFile is the default events file for the target and for each
			// of the three qualifiers. A successful TryGetString on the matching variable replaces
			// it.
			string targetEvents = qe.paramFile;
			// Set target events file
			string sTmp = targetEvents;
			string psResult;
			if (cp.TryGetString("TGTEVENTS$", out psResult))
				sTmp = psResult;
			quantCpndEntry.TargetIntegPFName = sTmp;

			double[] qualMass = {
				0, 0, 0
			};
      // Qualifier masses
			cp.TryGetScalar("Q1", out qualMass[0]);
			cp.TryGetScalar("Q2", out qualMass[1]);
			cp.TryGetScalar("Q3", out qualMass[2]);

			// Each qualifier mass is clamped to 0..3000 before it is scaled, so the largest value,
			// 3000 / 0.05 = 60000, still fits in the ushort.
			for (ushort i = 0; i < 3; i++)
			{
        qutil_ClampToLegalMzRange(ref qualMass[i]);
				quantCpndEntry.SetQualifierMz20ths(i, (ushort)System.Math.Round(qualMass[i] / .05));
			}

      string psResult1;
			// Qualifier events
			sTmp = targetEvents;
			if (cp.TryGetString("Q1EVENTS$", out psResult1))
				sTmp = psResult1;
			quantCpndEntry.SetQualifierIntegPFName(0, sTmp);
			sTmp = targetEvents;
			if (cp.TryGetString("Q2EVENTS$", out psResult1))
				sTmp = psResult1;
        quantCpndEntry.SetQualifierIntegPFName(1, sTmp);
			sTmp = targetEvents;
			if (cp.TryGetString("Q3EVENTS$", out psResult1))
				sTmp = psResult1;
        quantCpndEntry.SetQualifierIntegPFName(2, sTmp);			

			// Qualifier relResponse
			cp.TryGetScalar("Q1_RR", out dTmp);
			// Relative responses and percent uncertainties are divided by g_d100 before they are
			// stored. The three qualifiers use indices 0, 1 and 2.
			quantCpndEntry.SetQualifierRelResp(0, dTmp / g_d100);
			cp.TryGetScalar("Q2_RR", out dTmp);
			quantCpndEntry.SetQualifierRelResp(1, dTmp / g_d100);
			cp.TryGetScalar("Q3_RR", out dTmp);
			quantCpndEntry.SetQualifierRelResp(2, dTmp / g_d100);
			// % Uncertainty
			cp.TryGetScalar("Q1_PU", out dTmp);
			quantCpndEntry.SetQualifierPctUncertainty(0, dTmp / g_d100);
			cp.TryGetScalar("Q2_PU", out dTmp);
			quantCpndEntry.SetQualifierPctUncertainty(1, dTmp / g_d100);
			cp.TryGetScalar("Q3_PU", out dTmp);
			quantCpndEntry.SetQualifierPctUncertainty(2, dTmp / g_d100);

			// Qualifier areaSummed
			cp.TryGetScalar("Q1_SUM", out dTmp);
			// The area-summed flags are rounded to integers; Math.Round rounds halves to even, so
			// 0.5 becomes 0 and 1.5 becomes 2.
			quantCpndEntry.SetQualifierAreaSummed(0, (ushort)System.Math.Round(dTmp));
			cp.TryGetScalar("Q2_SUM", out dTmp);
			quantCpndEntry.SetQualifierAreaSummed(1, (ushort)System.Math.Round(dTmp));
			cp.TryGetScalar("Q3_SUM", out dTmp);
			quantCpndEntry.SetQualifierAreaSummed(2, (ushort)System.Math.Round(dTmp));

			// Level conc, AvgCnt
			for (ushort i = 0; i < RETRV_MAX; i++)
			{
				double concentration = Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY.QUANT_NULL_CONC;
				GetQuantArrayVal(cp, "CCONC", out concentration, i);
				quantCpndEntry.SetLevelConcentration(i, concentration);

				double response = Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY.QUANT_NULL_RESPONSE;
				GetQuantArrayVal(cp, "CRESP", out response, i);
				quantCpndEntry.SetLevelResponse(i, response);
        dTmp = 0.0;
				GetQuantArrayVal(cp, "CAVG", out dTmp, i);
				quantCpndEntry.SetLevelAverageCount(i, (ushort)System.Math.Round(dTmp));
			}

			// Compound name
			string defaultString = "" + "";
			string psResult2;
			if (cp.TryGetString("PEAK_NAME$", out psResult2))
				defaultString = psResult2;
			quantCpndEntry.CompoundName = defaultString;

			// Compound Role
			cp.TryGetScalar("CAL_ISTD", out dTmp);
			// CAL_ISTD is rounded and cast to QuantCPCalISTDValues. Any value the switch does not
			// name falls to QDB_ROLE_NONISTD, the same role as a target compound.
			CoreDA.QuantCPCalISTDValues cp_calistd = (CoreDA.QuantCPCalISTDValues)System.Math.Round(dTmp);
			cp.TryGetScalar("CAL_TR", out dTmp);
			// Any CAL_TR that rounds to a nonzero value marks the compound as a calibration
			// target. For example, 0.4 gives false and 0.6 gives true.
			bool calTarget = System.Math.Round(dTmp) == 0 ? false : true;

			Agilent.MassSpectrometry.MSDChem.QDB.QuantDatabaseCompoundRoles roles;
			switch (cp_calistd)
			{
				case CoreDA.QuantCPCalISTDValues.QUANT_ROLE_TARGET_COMPOUND_CPVARIABLE:
					roles = Agilent.MassSpectrometry.MSDChem.QDB.QuantDatabaseCompoundRoles.QDB_ROLE_NONISTD;
					break;
				case CoreDA.QuantCPCalISTDValues.QUANT_ROLE_ISTD_CPVARIABLE:
					roles = Agilent.MassSpectrometry.MSDChem.QDB.QuantDatabaseCompoundRoles.QDB_ROLE_ISTD;
					break;
				case CoreDA.QuantCPCalISTDValues.QUANT_ROLE_SEMIQUANT_CPVARIABLE:
					roles = Agilent.MassSpectrometry.MSDChem.QDB.QuantDatabaseCompoundRoles.QDB_ROLE_SEMIQUANT;
					break;
				default:
					roles = Agilent.MassSpectrometry.MSDChem.QDB.QuantDatabaseCompoundRoles.QDB_ROLE_NONISTD;
					break;
			}
			quantCpndEntry.SetQuantRole((QuantDatabaseCompoundRoles)roles, calTarget);

			// IstdConc
			dTmp = qe.defIstdConc;
			cp.TryGetScalar("ISTD_AMT", out dTmp);
			quantCpndEntry.SampleIstdConc = dTmp;

			// Units			
			defaultString = qe.defUnitsStr;
			if (cp.TryGetString("AMT_UNITS$", out psResult2))
				defaultString = psResult2;
			quantCpndEntry.ConcentrationUnitsName = defaultString;

			dTmp = quantCpndEntry.PeakSelectCriterion;
			cp.TryGetScalar("USEQIONS", out dTmp);
			quantCpndEntry.PeakSelectCriterion = (ushort)System.Math.Round(dTmp);
			ushort cpcfit = quantCpndEntry.CurveFitType;
			dTmp = Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY.QUANT_GET_CF_TYPE(qe.defCurveFit);
			cp.TryGetScalar("CAL_FIT", out dTmp);
			quantCpndEntry.CurveFitType = (ushort)System.Math.Round(dTmp);

			// Curve weight type
			ushort cpcwtype = quantCpndEntry.CurveWeightType;
			dTmp = Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY.QUANT_GET_WT_TYPE(qe.defCurveFit);
			cp.TryGetScalar("LINEAR_WT", out dTmp);
			quantCpndEntry.CurveWeightType = (ushort)System.Math.Round(dTmp);

			// QualifierUncertaintyType
			ushort cpquptype = quantCpndEntry.QualifierUncertaintyType;
			dTmp = cpquptype;
			cp.TryGetScalar("UNC_TP", out dTmp);
			quantCpndEntry.QualifierUncertaintyType = (ushort)System.Math.Round(dTmp);

			dTmp = qe.quantByHeight;
			cp.TryGetScalar("HEIGHT_QUANT", out dTmp);
			// HEIGHT_QUANT is rounded before it is tested, so 0.5 rounds to 0 and means area
			// quantitation, while 1.5 rounds to 2 and means height.
			quantCpndEntry.QuantitatedByHeight = 0 != ((ushort)System.Math.Round(dTmp));

			defaultString = "" + "";
			if (cp.TryGetString("REF_NAME$", out psResult2))
				defaultString = psResult2;
			quantCpndEntry.ReferenceSpectrumName = defaultString;

			// AreaCorrection mz
			cp.TryGetScalar("Q_XCI", out dTmp);
			// The area-correction mass uses the same twentieths scaling as the qualifiers, but it
			// is not clamped first.
			quantCpndEntry.AreaCorrectionMz20ths = (ushort)System.Math.Round(dTmp / .05);
			// AreaCorrection factor
			cp.TryGetScalar("Q_XCF", out dTmp);
			quantCpndEntry.AreaCorrectionFactor = dTmp;
			// UDs
			for (ushort i = (ushort)Agilent.MassSpectrometry.MSDChem.QDB.QuantDatabaseCompoundUserDefined.QDB_A1; i <= (ushort)Agilent.MassSpectrometry.MSDChem.QDB.QuantDatabaseCompoundUserDefined.QDB_A3; i++)
			{
				// The string variable names are built from the numeric values of QDB_A1 through
				// QDB_A3, as "A" followed by the number and "$". A missing variable gives an empty
				// string.
				sTmp = string.Format("A{0}$", i);
				defaultString = "" + "";
				if (cp.TryGetString(sTmp, out psResult2))
					defaultString = psResult2;
				quantCpndEntry.SetUserDefinedString(i, defaultString);
			}
			for (ushort i = (ushort)Agilent.MassSpectrometry.MSDChem.QDB.QuantDatabaseCompoundUserDefined.QDB_N4; i <= (ushort)Agilent.MassSpectrometry.MSDChem.QDB.QuantDatabaseCompoundUserDefined.QDB_N9; i++)
			{
				// The scalar variable names are "N" followed by each numeric value from QDB_N4 to
				// QDB_N9, with no "$" suffix.
				sTmp = string.Format("N{0}", i);
				cp.TryGetScalar(sTmp, out dTmp);
				quantCpndEntry.SetUserDefinedScalar(i, dTmp);
			}
			// Others
			cp.TryGetScalar("SURROGATE", out dTmp);
			quantCpndEntry.SurrogateAmount = dTmp;
			cp.TryGetScalar("MATSPK", out dTmp);
			quantCpndEntry.MatrixSpikeAmount = dTmp;

			// First part is matrix lower & upper
			cp.TryGetScalar("MATALO", out dTmp);
			// Index 0 takes the MATA* set and index 1 takes the MATB* set. Each set holds a low
			// concentration, a high concentration, a relative percent deviation and a minimum
			// detection limit.
			quantCpndEntry.SetMatrixLowConc(0, dTmp);
			cp.TryGetScalar("MATAHI", out dTmp);
			quantCpndEntry.SetMatrixHighConc(0, dTmp);
			cp.TryGetScalar("MATARPD", out dTmp);
			quantCpndEntry.SetMatrixRelPctDev(0, dTmp);
			cp.TryGetScalar("MATAMDL", out dTmp);
			quantCpndEntry.SetMatrixMinDetLimit(0, dTmp);

			cp.TryGetScalar("MATBLO", out dTmp);
			quantCpndEntry.SetMatrixLowConc(1, dTmp);
			cp.TryGetScalar("MATBHI", out dTmp);
			quantCpndEntry.SetMatrixHighConc(1, dTmp);
			cp.TryGetScalar("MATBRPD", out dTmp);
			quantCpndEntry.SetMatrixRelPctDev(1, dTmp);
			cp.TryGetScalar("MATBMDL", out dTmp);
			quantCpndEntry.SetMatrixMinDetLimit(1, dTmp);

			cp.TryGetScalar("SIGMIN", out dTmp);
			quantCpndEntry.MinSignalLevel = dTmp;
			cp.TryGetScalar("SIGMAX", out dTmp);
			quantCpndEntry.MaxSignalLevel = dTmp;

			defaultString = "" + "";
			if (cp.TryGetString("CPNDTYPE$", out psResult2))
				defaultString = psResult2;
			quantCpndEntry.CompoundType = defaultString;
			defaultString = "" + "";
			if (cp.TryGetString("CASNO$", out psResult2))
				defaultString = psResult2;
			quantCpndEntry.CASid = defaultString;
			defaultString = "" + "";
			if (cp.TryGetString("MSDBNAME$", out psResult2))
				defaultString = psResult2;
			quantCpndEntry.MSDatabaseName = defaultString;
			cp.TryGetScalar("ENTRYNO", out dTmp);
			// ENTRYNO is rounded and cast to ushort first, then widened to uint for
			// MSDatabaseEntryNum.
			quantCpndEntry.MSDatabaseEntryNum = (uint)((ushort)System.Math.Round(dTmp));

			cp.TryGetScalar("RATIO_METHOD", out dTmp);
			quantCpndEntry.QualifierRatioMethod = (ushort)System.Math.Round(dTmp);

			// 9 is the maximum hit count when QHITS_MAX is not set.
			if (!cp.TryGetScalar("QHITS_MAX", out dTmp))
				dTmp = 9.0;
			quantCpndEntry.MaxHitsToReport = (ushort)System.Math.Round(dTmp);
		}

		/// <summary>
		/// Turns the absolute window bounds into deltas relative to actual_rt. All three inputs are
		/// in milliseconds, and the outputs are in minutes or scaled fractions, depending on
		/// rt_win_modifier.
		/// </summary>
		internal static void GetRtDeltas(uint actual_rt, out double rt_d_left, out double rt_d_right, ushort rt_win_modifier, uint leftBound, uint rightBound)
		{
			// If FULL_OPEN -> leftWinBound & rightWinBound will be 0
			double dBinNum = ((double)actual_rt) / 60000.0;
			// With modifier 0 the deltas are distances in minutes. For a target of 600000 ms with
			// bounds 540000 and 660000, both deltas are 1.0, and each is then clamped to the legal
			// RT range.
			if (0 == rt_win_modifier) // ABS_WIN
			{
				rt_d_left = (double)((actual_rt - leftBound) / 60000.0);
				rt_d_right = (double)((rightBound - actual_rt) / 60000.0);
				Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY.ClampToLegalRtRange(ref rt_d_left);
				Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY.ClampToLegalRtRange(ref rt_d_right);
			}
			else // PCT_WIN
			{
				// Any nonzero modifier gives g_d100 × (1 − left/target) and g_d100 × (right/target
				// − 1). With bounds of 9 and 11 minutes around a target of 10, each side is 0.1 ×
				// g_d100.
				rt_d_left = CoreDA.g_d100 - (CoreDA.g_d100 * (double)(leftBound / 60000.0) / dBinNum);
				rt_d_right = -CoreDA.g_d100 + (CoreDA.g_d100 * (double)(rightBound / 60000.0) / dBinNum);
			}
		}

		/// <summary>
		/// Reads one element of a named scalar-array variable into value. value stays 0 when the
		/// variable cannot be fetched or is of another object type.
		/// </summary>
		private static void GetQuantArrayVal(Agilent.MassSpectrometry.CommandProcessor cp, string strVarName, out double value, ushort index)
		{
			value = 0;
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS obj;
			if (!cp.GetObject(strVarName, out obj))
				return;

			if (!(obj is OBJ_SCALARARRAY))
				return;

			OBJ_SCALARARRAY scalarArray = (obj as OBJ_SCALARARRAY);
			if (index < 0)
				return;
			value = scalarArray[index];
		}

    /// <summary>
    /// Limits a mass to the range 0..3000 in place, so the twentieths conversion that follows
    /// cannot go past 60000.
    /// </summary>
    private static void qutil_ClampToLegalMzRange(ref double dVal)
		{
			if (dVal < 0.0)
				dVal = 0.0;
			if (dVal > 3000.0)
				dVal = 3000.0;
		}

		/// <summary>
		/// Argument 1 is the path of a tab-separated text file and is required; without it the
		/// command throws ERR_CP_NULL_PARAM. The file is read into sheet 0 of a new FpSpread,
		/// filled in, and written back to the same path.
		/// </summary>
		public static void da_command_qrxtend(CCpClient cpClient, Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args)
		{
			CommandProcessor cp = cpClient.CP;
			FpSpread tp = new FpSpread();
			string tp_strFile;
			string t_strDataFile;
			string t_OperString;
			string t_DataPath;
			string t_InstName;
			string t_AcqMeth;
			double t_AlsBottle;
			string t_DataName;
			string t_MiscInfo;
			string DatePart;

			if (null == Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)1))
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CoreDA.Properties.Resources.ERR_CP_NULL_PARAM, 1));
			tp_strFile = Agilent.MassSpectrometry.MSDChem.OBJ_STRING.CP_STRINGPARAM(args, (ushort)1);

			Agilent.MassSpectrometry.MSDChem.MSDChemUtil.SetBusyCursor(cp.ClientMainWindow, true);
			// The file has to be loaded before the save_BIFF calls, because those calls write into
			// the sheet that was just loaded.
			tp.Sheets[0].LoadTextFile(tp_strFile, TextFileFlags.None);
			cp.GetString("_DATAFILE$", out t_strDataFile);
			// Each run variable is written with its own fixed numeric arguments to save_BIFF.
			// String values use 8 as the second argument, and the ALS bottle scalar uses 4.
			save_BIFF(tp, 8, 1, 4, t_strDataFile);
			cp.GetString("_OPERATOR$", out t_OperString);
			save_BIFF(tp, 8, 1, 5, t_OperString);
			cp.GetString("_DATAPATH$", out t_DataPath);
			save_BIFF(tp, 8, 1, 6, t_DataPath);
			cp.GetString("_INSTNAME$", out t_InstName);
			save_BIFF(tp, 8, 1, 7, t_InstName);
			cp.GetString("_DATEACQUIRED$", out DatePart);
			string datepart = DatePart;
			string tp_strTmp;
			// ConvertDateString makes a second form of the acquisition date. The raw string and
			// the converted string are written at separate positions.
			ConvertDateString(datepart, out tp_strTmp);
			save_BIFF(tp, 8, 2, 4, DatePart); // date acq
			save_BIFF(tp, 8, 2, 7, tp_strTmp);
			cp.GetString("_ORGMETHFILE$", out t_AcqMeth);
			save_BIFF(tp, 8, 2, 5, t_AcqMeth);
			cp.GetScalar("_ALSBOTTLE", out t_AlsBottle);
			save_BIFF(tp, 4, 2, 6, (double)t_AlsBottle);
			cp.GetString("_DATANAME$", out t_DataName);
			save_BIFF(tp, 8, 3, 4, t_DataName);
			cp.GetString("_MISCINFO$", out t_MiscInfo);
			save_BIFF(tp, 8, 4, 4, t_MiscInfo);
			// close_BIFF runs on tp before the save. SaveTextFile then writes sheet 0 without
			// headers, with tabs between cells and "\n" between rows, over the original file.
			close_BIFF(tp);
			tp.Sheets[0].SaveTextFile(tp_strFile, TextFileFlags.None, IncludeHeaders.None, "\n", "\t", "\t");
		}

    public static void da_command_qualparams(Agilent.MassSpectrometry.MSDChem.CCpClient cpClient,
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args)
		{
			// bUsePrev stays true only when no argument 1–9 was given, and in that case the
			// settings are edited in the dialog.
			bool bUsePrev = true;
			CommandProcessor cp = cpClient.CP;
			double p4d, p5d;
			string p1, p2, p3;
			// Starts from the stored library names and quality limits. ReadLIB3Vars has already
			// turned any limit outside 0..g_d100 into 0.
			ReadLIB3Vars(cp, out p1, out p2, out p3, out p4d, out p5d);
			int iApex = 1;
      double timeVal;
			string sTmp;
			if (cp.TryGetString(CoreDA.g_Qual_EventsDollar, out sTmp))
				sTmp = sTmp.Trim();
			else
				sTmp = string.Empty;
			string p6 = sTmp;

			if (cp.TryGetScalar(CoreDA.g_Qual_Apex, out timeVal))
			{
				iApex = (int)System.Math.Round(timeVal);
			}
			// A stored apex outside 1..4 silently becomes 1, and a missing or out-of-range stored
			// time becomes 0. Only explicit arguments raise errors further down.
			if ((iApex < 1) || (4 < iApex))
				iApex = 1;
			if (!cp.TryGetScalar(CoreDA.g_Qual_Time, out timeVal))
				timeVal = 0.0;
			if (0.0 > timeVal || 1000.0 < timeVal)
				timeVal = 0.0;
			if (null != Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)1))
			{
				bUsePrev = false;
				p1 = Agilent.MassSpectrometry.MSDChem.OBJ_STRING.CP_STRINGPARAM(args, (ushort)1);
			}
			if (null != Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)2))
			{
				bUsePrev = false;
				p2 = Agilent.MassSpectrometry.MSDChem.OBJ_STRING.CP_STRINGPARAM(args, (ushort)2);
			}
			if (null != Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)3))
			{
				bUsePrev = false;
				p3 = Agilent.MassSpectrometry.MSDChem.OBJ_STRING.CP_STRINGPARAM(args, (ushort)3);
			}
			if (null != Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)4))
			{
				bUsePrev = false;
				p4d = Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAM(args, (ushort)4);
			}
			if (null != Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)5))
			{
				bUsePrev = false;
				p5d = Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAM(args, (ushort)5);
			}
			if (null != Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)6))
			{
				bUsePrev = false;
				iApex = (int)System.Math.Round(Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAM(args, (ushort)6));
				// An argument-6 value of 0 means the default apex of 1. Other values are checked
				// against 1..4 further down.
				if (0 == iApex)
					iApex = 1;
			}
			if (null != Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)7))
			{
				bUsePrev = false;
				timeVal = Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAM(args, (ushort)7);
			}
			if (null != Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)8))
			{
				// Argument 8 only chooses the path without a dialog; it changes no value.
				bUsePrev = false;
			}
			if (null != Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, (ushort)9))
			{
				bUsePrev = false;
				p6 = Agilent.MassSpectrometry.MSDChem.OBJ_STRING.CP_STRINGPARAM(args, (ushort)9);
			}
			// The argument path checks ranges: hit limits 0..100, apex 1..4 and time 0..1000. The
			// error names the argument position, so an apex argument of 5 throws for parameter 6.
			// After the checks all eight variables are stored and no dialog is shown.
			if (!bUsePrev)
			{
				if (0.0 > p4d || 100.0 < p4d)
					throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE", string.Format(global::CoreDA.Properties.Resources.IDS_DACOR_INTEGER_PARM_RANGE, 4, 0, 100));
				if (0.0 > p5d || 100.0 < p5d)
					throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE", string.Format(global::CoreDA.Properties.Resources.IDS_DACOR_INTEGER_PARM_RANGE, 5, 0, 100));
				if (iApex < 1 || 4 < iApex)
					throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE", string.Format(global::CoreDA.Properties.Resources.IDS_DACOR_INTEGER_PARM_RANGE, 6, 1, 4));
				if (0.0 > timeVal || 1000.0 < timeVal)
					throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_DACOR_FLOAT_PARM_RANGE", string.Format(global::CoreDA.Properties.Resources.IDS_DACOR_FLOAT_PARM_RANGE, 7));

				cp.SetScalar(CoreDA.g_Qual_Apex, (double)iApex);
				cp.SetString(CoreDA.g_Qual_Lib1Dollar, p1);
				cp.SetString(CoreDA.g_Qual_Lib2Dollar, p2);
				cp.SetString(CoreDA.g_Qual_Lib3Dollar, p3);
				cp.SetScalar(CoreDA.g_Qual_Time, timeVal);
				cp.SetScalar(CoreDA.g_Qual_Hit1, p4d);
				cp.SetScalar(CoreDA.g_Qual_Hit2, p5d);
				cp.SetString(CoreDA.g_Qual_EventsDollar, p6);

				return;
			}

			string sLibPath;
			cp.TryGetString("_LIBPATH$", out sLibPath);
			string sHelpPathName = Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetHelpPathName(cp);
			// The dialog path edits only the three libraries and the two quality limits. The apex,
			// time and events file keep their stored values.
			using (global::CoreDA.FormQualParams dlg = new global::CoreDA.FormQualParams(sLibPath, sHelpPathName, p1, p2, p3, p4d, p5d))
			{
				DialogResult result = cp.DisplayCPDialog(dlg, true);
				if (DialogResult.OK == result)
				{
					cp.SetString(CoreDA.g_Qual_Lib1Dollar, dlg.Library1);
					cp.SetString(CoreDA.g_Qual_Lib2Dollar, dlg.Library2);
					cp.SetString(CoreDA.g_Qual_Lib3Dollar, dlg.Library3);
					cp.SetScalar(CoreDA.g_Qual_Hit1, dlg.QualityLimit1);
					cp.SetScalar(CoreDA.g_Qual_Hit2, dlg.QualityLimit2);
					// MethodChanged is called only when OK is pressed, so cancelling leaves the
					// method unchanged apart from g_Button 0.
					Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.MethodChanged(cp);
					cp.SetScalar(CoreDA.g_Button, 1);
				}
				else
				{
					cp.SetScalar(CoreDA.g_Button, 0);
				}
			}
		}

		/// <summary>
		/// Fills all five outputs from the stored variables. A hit limit outside 0..g_d100 becomes
		/// 0; for example, -5 becomes 0.
		/// </summary>
		private static void ReadLIB3Vars(Agilent.MassSpectrometry.CommandProcessor cp,
			out string lib1, out string lib2, out string lib3, out double  qualLimit1, out double  qualLimit2)
		{
			double dTmp;
			cp.TryGetScalar(CoreDA.g_Qual_Hit1, out dTmp);
			if (dTmp >= 0.0 && dTmp <= CoreDA.g_d100)
				qualLimit1 = dTmp;
			else
				qualLimit1 = 0.0;
			cp.TryGetScalar(CoreDA.g_Qual_Hit2, out dTmp);
			if (dTmp >= 0.0 && dTmp <= CoreDA.g_d100)
				qualLimit2 = dTmp;
			else
				qualLimit2 = 0.0;

			cp.TryGetString(CoreDA.g_Qual_Lib1Dollar, out lib1);
			cp.TryGetString(CoreDA.g_Qual_Lib2Dollar, out lib2);
			cp.TryGetString(CoreDA.g_Qual_Lib3Dollar, out lib3);
		}

		public static void da_command_qualrptopt(Agilent.MassSpectrometry.MSDChem.CCpClient cpClient,
			Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args)
		{
			// Passes each of the six arguments on as a flag that is true when the argument is
			// absent, together with its value or a default of 0.0 or an empty string. The call is
			// then sent to the CoreDA instance attached to this client.
			CoreDA sys = cpClient.DORMEREXModule as CoreDA;
			CommandProcessor cp = cpClient.CP;
			sys.da_command_qualrptopt(cp, 
				(null == Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, 1)), Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)1, 0.0),
				(null == Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, 2)), Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)2, 0.0),
				(null == Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, 3)), Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)3, 0.0),
				(null == Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, 4)), Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)4, 0.0),
				(null == Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, 5)), Agilent.MassSpectrometry.MSDChem.OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)5, string.Empty),
				(null == Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, 6)), Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)6, 0.0));
		}

		private void da_command_qualrptopt(Agilent.MassSpectrometry.CommandProcessor cp, 
			bool bP1Null, double p1,
			bool bP2Null, double p2,
			bool bP3Null, double p3,
			bool bP4Null, double p4,
			bool bP5Null, string p5,
			bool bP6Null, double p6)
		{
			bool bUseRTEint;
			// When no quantitation database is loaded, UseRTEINT defaults to true for the dialog.
			if (null != m_Qdb.GetQuantDB)
				bUseRTEint = m_Qdb.GetQuantDB.env.UseRTEINT;
			else
				bUseRTEint = true;
			bool bUseDefaults = true;
			int iTmp1, iTmp2, iTmp3, iTmp4, iTmp5;
			string sTmp, sEvents;
			int iApex;
			double timeVal;

			ReadLSRVars(cp, out iTmp1, out iTmp2, out iTmp3, out iTmp4, out iTmp5, out sTmp, out sEvents, out iApex, out timeVal);
			if (!bP1Null)
			{
				bUseDefaults = false;
				iTmp1 = (int)System.Math.Round(p1);
			}
			if (!bP2Null)
			{
				bUseDefaults = false;
				iTmp2 = (int)System.Math.Round(p2);
			}
			if (!bP3Null)
			{
				bUseDefaults = false;
				// The mapping is crossed: argument 3 goes to iTmp4 (the printer setting) and
				// argument 4 goes to iTmp3 (the to-file setting). Argument 6 goes to iTmp5 (the
				// qualifier method).
				iTmp4 = (int)System.Math.Round(p3);
			}
			if (!bP4Null)
			{
				bUseDefaults = false;
				iTmp3 = (int)System.Math.Round(p4);
			}
			if (!bP5Null)
			{
				bUseDefaults = false;
				sTmp = p5;
			}
			if (!bP6Null)
			{
				bUseDefaults = false;
				iTmp5 = (int)System.Math.Round(p6);
			}

			if (!bUseDefaults)
			{
				// The checks use the argument positions 1, 2, 3 and 6 in their messages. Each
				// checked value must be 0 or 1, so an argument of 2 for the screen setting throws
				// for parameter 2.
				if (iTmp1 < 0 || iTmp1 > 1)
					throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE", string.Format(global::CoreDA.Properties.Resources.IDS_DACOR_INTEGER_PARM_RANGE, 1, 0, 1));
				if (iTmp2 < 0 || iTmp2 > 1)
					throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE", string.Format(global::CoreDA.Properties.Resources.IDS_DACOR_INTEGER_PARM_RANGE, 2, 0, 1));
				if (iTmp4 < 0 || iTmp4 > 1)
					throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE", string.Format(global::CoreDA.Properties.Resources.IDS_DACOR_INTEGER_PARM_RANGE, 3, 0, 1));
				if (iTmp5 < 0 || iTmp5 > 1)
					throw new Agilent.MassSpectrometry.CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE", string.Format(global::CoreDA.Properties.Resources.IDS_DACOR_INTEGER_PARM_RANGE, 6, 0, 1));
				// The argument path stores the six report settings and returns. The events file,
				// apex and time variables are not changed here.
				cp.SetScalar(CoreDA.g_Qual_Method, (double)iTmp5);
				cp.SetScalar(CoreDA.g_Qual_RepType, (double)iTmp1);
				cp.SetScalar(CoreDA.g_Qual_Screen, (double)iTmp2);
				cp.SetScalar(CoreDA.g_Qual_Printer, (double)iTmp4);
				cp.SetScalar(CoreDA.g_Qual_ToFile, (double)iTmp3);
				cp.SetString(CoreDA.g_Qual_FileDollar, sTmp);
				return;
			}
			// The dialog takes the detail level as a number, and the file, screen and printer
			// settings as flags that are true when the value is nonzero.
			DisplayLibSrchRptDlg(cp, bUseRTEint, iTmp1, (0 != iTmp3), (0 != iTmp2), (0 != iTmp4), sTmp, sEvents, iApex, timeVal);
		}

		/// <summary>
		/// Shows the report-options dialog, starting from the stored settings and the method path.
		/// On OK it writes every setting back and marks the method dirty; on cancel it only sets
		/// g_Button to 0.
		/// </summary>
		private void DisplayLibSrchRptDlg(CommandProcessor cp, bool bUseRTEINT, int detail,
  bool file, bool screen, bool printer,
  string filestr, string intParamFile, int apex, double time)
		{
			string sTmp;
			cp.TryGetString("_METHPATH$", out sTmp);
			string sHelpPathName = Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetHelpPathName(cp);
			using (global::CoreDA.FormQualRptOpt dlg = new global::CoreDA.FormQualRptOpt(detail, file, screen, printer, filestr, intParamFile, apex, time, bUseRTEINT, sTmp, sHelpPathName))
			{
				DialogResult result = cp.DisplayCPDialog(dlg, true);
				if (DialogResult.OK == result)
				{
					cp.SetScalar(CoreDA.g_Qual_ToFile, (dlg.ReportToFile ? 1.0 : 0.0));
					cp.SetString(CoreDA.g_Qual_FileDollar, dlg.ReportFile);
					cp.SetScalar(CoreDA.g_Qual_RepType, dlg.TypeOfReport);
					cp.SetScalar(CoreDA.g_Qual_Screen, (dlg.ReportToScreen ? 1.0 : 0.0));
					cp.SetScalar(CoreDA.g_Qual_Printer, (dlg.ReportToPrinter ? 1.0 : 0.0));
					cp.SetScalar(CoreDA.g_Button, 1);
					cp.SetString(CoreDA.g_Qual_EventsDollar, dlg.IntegrationParameterFile);
					// The dialog's BackgroundSpectrum starts at 0, while the stored apex starts at
					// 1. So choice 0 is stored as apex 1, which fits the 1..4 range that
					// qualparams checks.
					cp.SetScalar(CoreDA.g_Qual_Apex, dlg.BackgroundSpectrum + 1);
					cp.SetScalar(CoreDA.g_Qual_Time, dlg.BackgroundSpectrumTime);
					SetMethodDirtyFlag(cp);
				}
				else
				{
					cp.SetScalar(CoreDA.g_Button, 0);
				}
			}
		}

	}
}
