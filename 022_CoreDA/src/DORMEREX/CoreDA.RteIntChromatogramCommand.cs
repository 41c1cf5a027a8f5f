/*
 * Finds and integrates peaks in the signals of a chromatogram object, using newly built default
 * RTE integrator and chromatogram peak-filter parameter sets. Without a chromatogram parameter,
 * the command is daisy-chained to the handler named by g_RteInt_X. The second parameter selects
 * the signal: 0 means all signals, and n means the nth one, counting from 1. Each signal's found
 * peak list is attached to its data, and the total peak count is reported in a message and stored
 * in g_NPeaks.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.CPQuantitation;
using Agilent.MassSpectrometry.CPQuantitationPlot;
using Agilent.MassSpectrometry.MSDChem;
using Properties = CoreDA.Properties;



namespace DORMEREX
{
	public partial class CoreDA
	{
		public static void da_command_rteint_CHROMATOGRAM(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor commandProcessor = cpClient.CP;
			CoreDA thisIn = cpClient.DORMEREXModule as CoreDA;

			bool bNull = (OBJ_BASECLASS.CP_PARAM(args, 1) == null);
			OBJ_CHROMATOGRAM objChromatogram = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_CHROMATOGRAM;
			int p2 = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, (double)(0)));

			thisIn.da_command_rteint_CHROMATOGRAM(commandProcessor, bNull, objChromatogram, p2);
		}


		private void da_command_rteint_CHROMATOGRAM(CommandProcessor cp,
			bool bP1Null, OBJ_CHROMATOGRAM objChromatogram, int i32WhichSignal)
		{
			if (bP1Null)
			{
				cp.DaisyChainCommand(g_RteInt_X);
			}
			else
			{
				// Example: with 3 signals, 3 selects index 2 and 4 is rejected.
				if (i32WhichSignal > objChromatogram.pChromatograms.Count)
				{
					throw new CommandProcessorException("IDS_APLIC_OBJ_SHOULD_BE_GT_0",
						Properties.Resources.IDS_APLIC_OBJ_SHOULD_BE_GT_0);
				}

                IFXData[] chromDataObjs = new IFXData[objChromatogram.pChromatograms.Count];

                int i32First;
                int i32Last;

                // Both bounds are inclusive, so a single selected channel gives first equal to
                // last.
                if (i32WhichSignal == 0)  // doing all
                {
                    i32First = 0;
                    i32Last = objChromatogram.pChromatograms.Count - 1;
                }
                else
                {                           // doing given channel
                    i32First = i32Last = (i32WhichSignal - 1);
                }

                // peak find parameter set
                FindPeaksGeneralChrom f = new FindPeaksGeneralChrom();
                PSetRTEIntegrator psRTEIntegrator = new PSetRTEIntegrator();
                PSetChromPeakFilter psRTEPeakFilter = new PSetChromPeakFilter();

                // The parameter sets are freshly constructed on every call, so results do not
                // depend on earlier runs.
                FindPeaksGeneralChromParameters fpgcParameters = new FindPeaksGeneralChromParameters();
                fpgcParameters.PeakFinderParameters = psRTEIntegrator;
                fpgcParameters.PeakFilterParameters = psRTEPeakFilter;

                IFindPeaks iFindPeaks = f as IFindPeaks;

                int i32PeakCount = 0;

                // iterate, perform integration
                for (int i = i32First; i <= i32Last; i++)
                {
                    IFXData fxDataChromatogram = objChromatogram.pChromatograms[i].Data;
                    chromDataObjs[i] = fxDataChromatogram;

                    IPeakList iPeakList;

                    iFindPeaks.FindPeaks(fxDataChromatogram, fpgcParameters, out iPeakList);

                    // The new peak list replaces any earlier one on the signal, even when it is
                    // null.
                    fxDataChromatogram.PeakList = iPeakList;

                    // A null peak list adds nothing to the total.
                    if (null != iPeakList)
                    {
                        i32PeakCount += iPeakList.Count;
                    }
                }

                cp.PutMsg(CPMessageType.CP_MSG_OBJ, string.Format(Properties.Resources.IDS_MSINT_DONE, i32PeakCount));
                // The total covers only the signals processed in this call.
                cp.SetScalar(g_NPeaks, (double)(i32PeakCount));
			}
		}
	}
}
