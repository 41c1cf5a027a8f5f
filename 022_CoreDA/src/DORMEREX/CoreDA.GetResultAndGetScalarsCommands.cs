/*
 * Holds two command handlers. getresult reads one compound's result from a .RES quant result file
 * through GetQuantResult and publishes its output values and compound information. getscalars
 * takes the raw command line, resolves its option keyword, rearranges the remaining fields into a
 * _GET command in the argument order that keyword needs, and daisy-chains that command to the
 * command processor.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Properties = CoreDA.Properties;

namespace DORMEREX
{
    public partial class CoreDA
    {
        #region da_command_getresult

        public static void da_command_getresult(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            // Argument 3 is checked last, so when both 2 and 3 are missing the error names
            // parameter 3.
            short pMissingParam = 0;
            if (args[2 - 1] == null) pMissingParam = 2;
            if (args[3 - 1] == null) pMissingParam = 3;
            if (pMissingParam > 0)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Properties.Resources.ERR_CP_NULL_PARAM, pMissingParam));
            }

            int s16CpndSel = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));
            string strRsltFile = OBJ_STRING.CP_STRINGPARAM(args, 3);
            ushort bCalcAbundances = (ushort)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 5, 0.0));

            // The result file must carry the .RES extension or the command fails.
            bool isOk = MSDChemUtil.IsExtOk(ref strRsltFile, ".RES", false);
            if (!isOk)
            {
                throw new CommandProcessorException("IDS_QUANT_USE_RES_EXT", Properties.Resources.IDS_QUANT_USE_RES_EXT);
            }

            bool bDisplayResults;
            // Argument 4 is matched against FULL by IsLeftSubstring to decide whether the full
            // compound record is shown; without it the record is not shown in full.
            if (args[4 - 1] != null) bDisplayResults = IsLeftSubstring(OBJ_STRING.CP_STRINGPARAM(args, 4), "FULL");
            else bDisplayResults = false;

            QUANT_RSLT_FILE_REC rcd;
            QUANT_ENVIRONMENT env;

            GetQuantResult(cp, out rcd, (short)s16CpndSel, strRsltFile, out env, bCalcAbundances);
            qcomp_SetOutputVars(cp, rcd.rslt);
            QUANT_CPNDENTRY cpnd;
            qrslt_GetCompound(rcd, out cpnd);
            qcomp_SetCompoundInfo(cp, cpnd, bDisplayResults);
        }
        #endregion

        #region da_command_getscalars

        public static void da_command_getscalars(CCpClient cpClient, string strCommandLine)
        {
            CommandProcessor cp = cpClient.CP;

            Agilent.MassSpectrometry.MSDChem.Parse p = new Agilent.MassSpectrometry.MSDChem.Parse(cpClient);
            p.SetInputLine(strCommandLine);
            p.GetToken();
            p.Advance();
            p.GetToken();

            string keyword;
            short i;
            // The token checked here is the option word. Type 20 supplies the keyword itself,
            // types 18 and 23 fall back to g_Information, and any other type is rejected.
            switch (p.CurrTokenType())
            {
                case 20: keyword = p.CurrTokStringValue(); break;
                case 18:
                case 23: keyword = g_Information; break;
                default:
                    throw new CommandProcessorException("IDS_APLIC_BAD_GETSC_OPT", Properties.Resources.IDS_APLIC_BAD_GETSC_OPT);
            }
            DetermineGetscalarsKeyword(cp, keyword, out short token);

            MSDChemUtil.SeparateInput(p.GetInputLine(), out List<string> strVector);

            // Pads the field list to four entries, so indices 1 to 3 below always exist.
            for (i = (short)strVector.Count; i < 4; i++)
                strVector.Add(string.Empty);

            string strNewCmd = string.Empty;

            // Reorders the fields for each option; for token 1 (g_Index) with fields v1, v2, v3
            // the result is _GET kw,v3,v1,v2, with the last slot empty. Token 4 (g_NearestX)
            // matches no case and leaves strNewCmd empty.
            switch (token)
            {
                case 0: FormatGetscalarsCommand(out strNewCmd, keyword, strVector[1], string.Empty, string.Empty, string.Empty); break;
                case 1: FormatGetscalarsCommand(out strNewCmd, keyword, strVector[3], strVector[1], strVector[2], string.Empty); break;
                case 2: FormatGetscalarsCommand(out strNewCmd, keyword, strVector[2], string.Empty, string.Empty, strVector[1]); break;
                case 3: FormatGetscalarsCommand(out strNewCmd, keyword, strVector[1], strVector[3], string.Empty, string.Empty); break;
                default: break;
            }

            cp.DaisyChainCommand(strNewCmd);
        }

        static void FormatGetscalarsCommand(out string strNewCmd, string strKeyword, string strArg1, string strArg2, string strArg3, string strArg4)
        {
            strNewCmd = string.Format("_GET {0},{1},{2},{3},{4}", strKeyword, strArg1, strArg2, strArg3, strArg4);
        }

        private static void DetermineGetscalarsKeyword(CommandProcessor cp, string strKeyword, out short psValue)
        {
            // The token is the position in this list: 0 for g_Information through 4 for
            // g_NearestX.
            DetermineKeyword(new string[] {
                g_Information, g_Index, g_Point, g_Results, g_NearestX
                }, 5, strKeyword, out psValue, "IDS_APLIC_BAD_GETSC_OPT", Properties.Resources.IDS_APLIC_BAD_GETSC_OPT);
        }
        #endregion
    }
}
