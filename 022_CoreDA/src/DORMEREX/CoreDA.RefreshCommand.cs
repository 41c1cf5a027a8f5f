/*
 * Redraws plot windows. Without a window number, every container id from 1 to VW_NUMWIN - 1 is
 * visited, and each one that exists and has a plot form is updated; missing ones are skipped
 * silently. A given number must fall in that range and name an existing container, or the command
 * throws. A container without a plot form is passed over quietly in both paths.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using CoreDA;
using Properties = CoreDA.Properties;

namespace DORMEREX
{
	public partial class CoreDA
	{
		public static void da_command_refresh(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CoreDA thisIn = cpClient.DORMEREXModule as CoreDA;

			bool bNullWindowNumber = (OBJ_BASECLASS.CP_PARAM(args, 1) == null);
			int win = 0;

			if (!bNullWindowNumber)
			{
				// Example: with a VW_NUMWIN of 10, the valid numbers are 1 to 9, and 10 is
				// rejected.
				win = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
				if (win < 1 || win >= VW_NUMWIN)
				{
					throw new CommandProcessorException("IDS_APLIC_WINNUM_OUTOFRANGE",
						Properties.Resources.IDS_APLIC_WINNUM_OUTOFRANGE);
				}
			}

			thisIn.da_command_refresh(bNullWindowNumber, win);
		}


		private void da_command_refresh(bool bNullWindowNumber, int win)
		{
			CONTAINER container;

			if (bNullWindowNumber)
			{
				// refresh every open plot window
				for (int i = 1; i < VW_NUMWIN; i++)
				{
					container = Ctnr_GetContainerById(i);
					if (container != null)
					{
						FormInstrumentDataPlot plotForm = container.formInstrumentDataPlot;
						if (plotForm != null)
						{
							plotForm.UpdatePlot();
						}
					}
				}
				return;
			}

			// Unlike the all-windows loop, an explicitly named window that does not exist is an
			// error.
			container = Ctnr_GetContainerById(win);
			if (container == null)
			{
				throw new CommandProcessorException("IDS_WINDOWDOESNOTEXIST",
					String.Format(Properties.Resources.IDS_WINDOWDOESNOTEXIST, win));
			}

			if (container.formInstrumentDataPlot != null)
			{
				container.formInstrumentDataPlot.UpdatePlot();
			}
		}
	}
}
