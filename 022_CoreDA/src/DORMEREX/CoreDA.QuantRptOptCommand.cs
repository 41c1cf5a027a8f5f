/*
 * Sets the report output options in the quant environment: output type, screen, printer and file
 * flags, report file name, run-method flag and single compound number. The static entry reads
 * seven optional parameters and keeps a separate flag for each one's absence. If none is given, a
 * dialog is shown instead. Otherwise the given values overlay the current environment values, all
 * seven are range checked, and only then are they written back and the command processor state
 * variables refreshed.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.CPQuantitation;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using CoreDA;
using Properties = CoreDA.Properties;

namespace DORMEREX
{
	public partial class CoreDA
	{
		public static void da_command_quantrptopt(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor commandProcessor = cpClient.CP;
			CoreDA thisIn = cpClient.DORMEREXModule as CoreDA;

			// Absence is captured separately because the defaulted value of 0 cannot be told apart
			// from an explicit 0.
			bool bP1Null = (OBJ_BASECLASS.CP_PARAM(args, 1) == null);
			double p1 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, (double)(0));

			bool bP2Null = (OBJ_BASECLASS.CP_PARAM(args, 2) == null);
			double p2 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, (double)(0));

			bool bP3Null = (OBJ_BASECLASS.CP_PARAM(args, 3) == null);
			double p3 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, (double)(0));

			bool bP4Null = (OBJ_BASECLASS.CP_PARAM(args, 4) == null);
			double p4 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 4, (double)(0));

			bool bP5Null = (OBJ_BASECLASS.CP_PARAM(args, 5) == null);
			string p5 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 5, string.Empty);


			bool bP6Null = (OBJ_BASECLASS.CP_PARAM(args, 6) == null);
			double p6 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 6, (double)(0));

			bool bP7Null = (OBJ_BASECLASS.CP_PARAM(args, 7) == null);
			double p7 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 7, (double)(0));

			thisIn.da_command_quantrptopt(commandProcessor, bP1Null, p1, bP2Null, p2, bP3Null, p3,
				bP4Null, p4, bP5Null, p5, bP6Null, p6, bP7Null, p7);
		}


		void da_command_quantrptopt(CommandProcessor cp,
			bool bP1Null, double p1, bool bP2Null, double p2, bool bP3Null, double p3,
			bool bP4Null, double p4, bool bP5Null, string p5, bool bP6Null, double p6,
			bool bP7Null, double p7)
		{
			QUANT_ENVIRONMENT env = m_Qdb.GetQuantDB.env;

			// Stays true only when all seven parameters are missing; any single given parameter
			// skips the dialog.
			bool bDisplayUI = true;
			// Starting from the current environment values keeps every omitted setting unchanged.
			short outputType = env.outputType;
			ushort toScreen = env.toScreen;
			ushort toPrinter = env.toPrinter;
			ushort toFile = env.toFile;
			ushort runMethod = env.runMethod;
			short singleCpndNum = env.singleCpndNum;
			string rptFileName = env.rptFileName;

			if (false == bP1Null)
			{
				bDisplayUI = false;
				// Math.Round uses round-half-to-even by default, so 2.5 becomes 2 and 3.5 becomes
				// 4.
				outputType = (short)(Math.Round(p1));
			}

			if (false == bP2Null)
			{
				bDisplayUI = false;
				toScreen = (ushort)(Math.Round(p2));
			}

			if (false == bP3Null)
			{
				bDisplayUI = false;
				toPrinter = (ushort)(Math.Round(p3));
			}

			if (false == bP4Null)
			{
				bDisplayUI = false;
				toFile = (ushort)(Math.Round(p4));
			}
			if (false == bP5Null)
			{
				bDisplayUI = false;
				rptFileName = p5;
			}
			if (false == bP6Null)
			{
				bDisplayUI = false;
				runMethod = (ushort)(Math.Round(p6));
			}
			if (false == bP7Null)
			{
				bDisplayUI = false;
				singleCpndNum = (short)(Math.Round(p7));
			}

			if (bDisplayUI)
			{
				// Only an OK result marks the method dirty and sets g_Button to 1. Any other
				// result leaves the command processor untouched here.
				DialogResult result = this.DisplayRptParmsScrn(cp);
				if (DialogResult.OK == result)
				{
					quant_SetCPStateVars(cp, QUANT_CMD_CLASS.QUANT_CMD_PARMS);
					// Set dirty flag
					SetMethodDirtyFlag(cp);
					cp.SetScalar(g_Button, (double)(1));
				}
			}
			else
			{
				// The valid range runs from QUANT_FIRST inclusive to QUANT_LAST exclusive, which
				// is why the message reports QUANT_LAST - 1 as the upper bound.
				if (outputType < (short)(QUANT_RPT.QUANT_FIRST) ||
					outputType >= (short)(QUANT_RPT.QUANT_LAST))
				{
					IntParmRangeError(1, (int)(QUANT_RPT.QUANT_FIRST),
						(int)(QUANT_RPT.QUANT_LAST) - 1);
				}
				// The flags are unsigned, so only the upper bound is tested.
				if (toScreen > (ushort)(QUANT_OPTS.QUANT_YES))
				{
					IntParmRangeError(2, (int)(QUANT_OPTS.QUANT_NO),
						(int)(QUANT_OPTS.QUANT_YES));
				}
				if (toPrinter > (ushort)(QUANT_OPTS.QUANT_YES))
				{
					IntParmRangeError(3, (int)(QUANT_OPTS.QUANT_NO),
						(int)(QUANT_OPTS.QUANT_YES));
				}
				if (toFile > (ushort)(QUANT_OPTS.QUANT_YES))
				{
					IntParmRangeError(4, (int)(QUANT_OPTS.QUANT_NO),
						(int)(QUANT_OPTS.QUANT_YES));
				}
				if (runMethod > (ushort)(QUANT_OPTS.QUANT_YES))
				{
					IntParmRangeError(6, (int)(QUANT_OPTS.QUANT_NO),
						(int)(QUANT_OPTS.QUANT_YES));
				}
				// This check also applies to a value carried over from the environment. An
				// out-of-range stored compound number fails the command even when parameter 7 was
				// not given.
				if (singleCpndNum < 1 || singleCpndNum > MSINT_RSLT_SIZE)
				{
					IntParmRangeError(7, (int)(1), MSINT_RSLT_SIZE);
				}

				// Reached only when every check passed, because IntParmRangeError always throws. A
				// bad parameter therefore writes nothing.
				env.outputType = outputType;
				env.toScreen = toScreen;
				env.toPrinter = toPrinter;
				env.toFile = toFile;
				env.runMethod = runMethod;
				env.singleCpndNum = singleCpndNum;
				env.rptFileName = rptFileName;

				quant_SetCPStateVars(cp, QUANT_CMD_CLASS.QUANT_CMD_PARMS);  // rarely-changing params
			}
		}


		/// <summary>
		/// Never returns normally. Callers rely on the throw to stop before writing to the
		/// environment.
		/// </summary>
		private static void IntParmRangeError(int i32ParamNum, int i32Low, int i32High)
		{
			throw new CommandProcessorException("IDS_DACOR_INTEGER_PARM_RANGE",
				String.Format(Properties.Resources.IDS_DACOR_INTEGER_PARM_RANGE, i32ParamNum, i32Low, i32High));
		}



		/// <summary>
		/// The dialog receives the help path and the quant database, and it is disposed when it
		/// closes.
		/// </summary>
		private DialogResult DisplayRptParmsScrn(CommandProcessor cp)
		{
			using (FormQuantRptOpt dlg = new FormQuantRptOpt(Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetHelpPathName(cp), m_Qdb.GetQuantDB))
			{
				return cp.DisplayCPDialog(dlg, true);
			}
		}


    }
}
