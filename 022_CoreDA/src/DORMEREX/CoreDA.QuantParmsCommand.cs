/*
 * Reads seven required numeric command parameters and converts them into the quantitation
 * environment of the open quant database. Each of the two retention windows is converted according
 * to its type code, either to milliseconds or to a percentage form. The correction window is
 * always converted from minutes, and a zero multiplier is rejected. Every check runs before
 * SetQuantParmGlobals is called, so a rejected command leaves the environment as it was.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.CPQuantitation;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Properties = CoreDA.Properties;

namespace DORMEREX
{
    public partial class CoreDA
    {
		public static void da_command_quantparms(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor commandProcessor = cpClient.CP;
			CoreDA thisIn = cpClient.DORMEREXModule as CoreDA;

			// Holds the 1-based position of the first missing parameter. Zero means none is
			// missing, which works because the loop starts at 1.
			ushort u16Null = 0;
			// The MaxValue fillers only sit in slots of missing parameters, and any missing
			// parameter makes the command throw before the array is read.
			double[] d =
                {
                    Double.MaxValue,
                    Double.MaxValue,
                    Double.MaxValue,
                    Double.MaxValue,
                    Double.MaxValue,
					Double.MaxValue,
					Double.MaxValue
                };
			for (ushort i = 1; i <= 7; i++)
			{
				if (OBJ_BASECLASS.CP_PARAM(args, i) == null)
				{
					if (0 == u16Null)
					{
						u16Null = i;
					}
				}
				else
				{
					d[i - 1] = OBJ_SCALAR.CP_SCALARPARAM(args, i);
				}
			}

			CoreDA.QUANT_UI_QUANTPARMS uiVals = new CoreDA.QUANT_UI_QUANTPARMS();

			if (0 == u16Null)
			{

				// d[1] is the type code for the window value in d[0]. The cast drops the fraction,
				// so 1.9 selects code 1.
				uiVals.ui_refWinType = (ushort)d[1];

				uint refWinVal;
				switch (uiVals.ui_refWinType)
				{
					case (ushort)QUANT_REF_WIN.MINUTES:
						qutil_FloatMinToMsec(out refWinVal, d[0]);
						uiVals.ui_refWin = refWinVal;
						break;
					case (ushort)QUANT_REF_WIN.PERCENT:
						// The percent case converts through a ushort and then widens it to the
						// uint window field.
						qutil_FloatPctToPP10000(out ushort pctVal0, d[0]); refWinVal = pctVal0;
						uiVals.ui_refWin = refWinVal;
						break;
					// Any type code other than minutes or percent is rejected, with no default.
					default:
						throw new CommandProcessorException("IDS_PARAMOUTOFRANGE", Properties.Resources.IDS_PARAMOUTOFRANGE);
				}


				// The non-reference window repeats the same scheme, with its value in d[2] and its
				// type code in d[3].
				uiVals.ui_nonRefWinType = (ushort)d[3];

				switch (uiVals.ui_nonRefWinType)
				{
					case (ushort)QUANT_REF_WIN.MINUTES:
						qutil_FloatMinToMsec(out refWinVal, d[2]);
						uiVals.ui_nonRefWin = refWinVal;
						break;
					case (ushort)QUANT_REF_WIN.PERCENT:
						qutil_FloatPctToPP10000(out ushort pctVal2, d[2]); refWinVal = pctVal2;
						uiVals.ui_nonRefWin = refWinVal;
						break;
					default:
						throw new CommandProcessorException("IDS_PARAMOUTOFRANGE", Properties.Resources.IDS_PARAMOUTOFRANGE);
				}

				qutil_FloatMinToMsec(out uiVals.ui_corrWin, d[4]);
				uiVals.ui_multiplier = d[5];

				// The comparison is exact, so only a literal zero is rejected and any tiny nonzero
				// multiplier passes.
				if (0.0 == uiVals.ui_multiplier)
				{
					throw new CommandProcessorException("IDS_QUANT_ZERO_MULTIPLIER",
						Properties.Resources.IDS_QUANT_ZERO_MULTIPLIER);
				}

				uiVals.ui_defSampleAmt = d[6];
				thisIn.SetQuantParmGlobals(uiVals);
			}
			else
			{
				throw new CommandProcessorException("ERR_CP_NULL_PARAM",
					String.Format(Properties.Resources.ERR_CP_NULL_PARAM, u16Null));
			}
		}




		/// <summary>
		/// Copies the validated values onto the live environment object, narrowing the window type
		/// codes from ushort to short.
		/// </summary>
		private void SetQuantParmGlobals(QUANT_UI_QUANTPARMS uiVals)
		{
			QUANT_ENVIRONMENT env = m_Qdb.GetQuantDB.env;

			env.refWin = uiVals.ui_refWin;
			env.refWinType = (short)uiVals.ui_refWinType;
			env.nonRefWin = uiVals.ui_nonRefWin;
			env.nonRefWinType = (short)uiVals.ui_nonRefWinType;
			env.multiplier = uiVals.ui_multiplier;
			env.defSampleAmt = uiVals.ui_defSampleAmt;
			env.corrWin = uiVals.ui_corrWin;
		}
    }
}
