/*
 * Handles the format command, which decides whether chromatogram and mass-spectrum plots are
 * merged or separated, whether mass and time peaks are labelled, and whether the Y axes
 * auto-scale, keeping each choice in instance fields. The static entry point gets the CoreDA
 * module from the client and calls the instance method. That method resolves keyword arguments
 * through DetermineKeyword and, when argument 3 is nonzero, calls vw_RedrawAllWin.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Properties = CoreDA.Properties;

namespace DORMEREX
{
    public partial class CoreDA
    {
        #region da_command_format

        public static void da_command_format(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA da = cpClient.DORMEREXModule as CoreDA;
            da.da_command_format(cp, args);
        }

        /// <summary>
        /// Arguments are: 1 merged/separated keyword, 2 mass-peak label keyword, 3 redraw flag, 4
        /// auto-scale number, 5 time-peak label keyword, 6 window mask. Mask bit 1 leaves the
        /// chromatogram settings unchanged and bit 2 leaves the mass-spectrum settings unchanged:
        /// wins = 0 updates both, 1 updates only the mass spectrum, 3 updates neither. The
        /// peak-label settings ignore the mask.
        /// </summary>
        void da_command_format(CommandProcessor cp, OBJ_BASECLASS[] args)
        {
            string strMerge;
            bool bSp;
            string[] choices = new string[2];
            ushort u16RedrawWins = (ushort)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 0.0));
            int wins = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 6, 0));

            // With no first argument the current mass-spectrum layout is reused, so when mask bit
            // 1 is clear the chromatogram layout is set to match it.
            if (args[1 - 1] == null)
            {
                bSp = m_bMsSeparatePlots;
                strMerge = bSp ? g_Separated : g_Merged;
            }
            else
            {
                choices[0] = g_Separated;
                choices[1] = g_Merged;
                string cp_StringParam = OBJ_STRING.CP_STRINGPARAM(args, 1);
                short s16Token;
                DetermineKeyword(choices, 2, cp_StringParam, out s16Token, "IDS_APLIC_EXP_MER_OR_SEP", Properties.Resources.IDS_APLIC_EXP_MER_OR_SEP);
                // The token indexes choices, so 0 means separated and 1 means merged.
                strMerge = choices[s16Token];
                bSp = (s16Token == 0) ? true : false;		// strMerge string may not be translated. This is necessary.
            }

            string strLabelMassPeaks;
            string strTimePeaks;
            string strAutoScaleMassSpec;

            if (args[2 - 1] != null)
            {
                choices[0] = g_LabelPeaks;
                choices[1] = g_NoLabelPeaks;
                string cp_StringParam = OBJ_STRING.CP_STRINGPARAM(args, 2);
                DetermineKeyword(choices, 2, cp_StringParam, out short token, "IDS_APLIC_EXP_LABELPEAKS", Properties.Resources.IDS_APLIC_EXP_LABELPEAKS);
                m_sLabelMassPeaks = (token == 0) ? true : false;
            }

            if ((wins & 1) == 0)
                m_bCgramSeparatePlots = bSp;

            if ((wins & 2) == 0)
                m_bMsSeparatePlots = bSp;

            if (args[4 - 1] != null)
            {
                ushort u16AutoNormMassSpec = (ushort)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 4));
                // The value is rounded first and any nonzero result turns auto-scaling on; 0.4
                // rounds to 0 and turns it off.
                if ((wins & 1) == 0)
                    m_bCgramAutoScaleY = u16AutoNormMassSpec != 0;
                if ((wins & 2) == 0)
                    m_bMsAutoScaleY = u16AutoNormMassSpec != 0;
            }

            if (args[5 - 1] != null)
            {
                choices[0] = g_TimePeaks;
                choices[1] = g_NoTimePeaks;
                string cp_StringParam = OBJ_STRING.CP_STRINGPARAM(args, 5);
                DetermineKeyword(choices, 2, cp_StringParam, out short token, "IDS_APLIC_EXP_TIMEPEAKS", Properties.Resources.IDS_APLIC_EXP_TIMEPEAKS);
                m_sLabelTimePeaks = (token == 0) ? true : false;
            }

            strAutoScaleMassSpec = m_bMsAutoScaleY ? Properties.Resources.IDS_DACOR_ON : Properties.Resources.IDS_DACOR_OFF;
            strLabelMassPeaks = m_sLabelMassPeaks ? Properties.Resources.IDS_DACOR_ON : Properties.Resources.IDS_DACOR_OFF;
            strTimePeaks = m_sLabelTimePeaks ? Properties.Resources.IDS_DACOR_ON : Properties.Resources.IDS_DACOR_OFF;

            string msg = string.Format(Properties.Resources.IDS_APLIC_FORMAT_MESSAGE, strMerge, strLabelMassPeaks, strAutoScaleMassSpec, strTimePeaks);

            if (u16RedrawWins != 0)
            {
                vw_RedrawAllWin(cp, bSp);
            }
        }

        void vw_RedrawAllWin(CommandProcessor cp, bool bSeparated)
        {
        }
        #endregion
    }
}
