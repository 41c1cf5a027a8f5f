/*
 * Steps through the compounds of the loaded quant database, either by number or by next/previous
 * selection, and publishes the chosen compound to command variables. The static entry point
 * converts the arguments and records which ones were absent. The instance method keeps its
 * position in m_QuantState.currCpndNumber between calls, so a command loop can advance one
 * compound per call and stop when LCV becomes 0.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Properties = CoreDA.Properties;

namespace DORMEREX
{
    public partial class CoreDA
    {
        #region da_command_getcompound

        public static void da_command_getcompound(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cpOrig = cpClient.CP;

            CoreDA da_module = cpClient.DORMEREXModule as CoreDA;
            string p1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty);
            bool bP2Null = (args[2 - 1] == null) ? true : false;
            double p2 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, 0.0);
            bool bP3Null = (args[3 - 1] == null) ? true : false;
            string p3 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 3, null);
            da_module.da_command_getcompound(cpOrig, p1, bP2Null, p2, bP3Null, p3);
        }

        void da_command_getcompound(CommandProcessor cp, string p1, bool bP2Null, double p2, bool bP3Null, string p3)
        {
            QUANT_QDB_MEMMAP qdb = m_Qdb.GetQuantDB;

            short s16CpndSel;

            GetCpndType(p1, out s16CpndSel);

            bool bGetFullRcd = false;
            if ((!bP3Null) && (IsLeftSubstring(p3, "FULL"))) bGetFullRcd = true;

            qcomp_Init(m_QuantState, false, false);
            var pQd = m_QuantState;
            ushort nComps = (ushort)m_Qdb.GetQuantDB.GetSizeInEntries();
            if (nComps == 0)
            {
                throw new CommandProcessorException("IDS_QUANT_EMPTY_DB", Properties.Resources.IDS_QUANT_EMPTY_DB);
            }

            // Mode 3 selects by the 1-based number in p2. A missing p2 becomes 0 and fails the
            // range check. With nComps = 5 and p2 = 3, currCpndNumber becomes 2.
            if (s16CpndSel == 3)
            {
                uint s16Param;
                if (bP2Null) s16Param = 0;
                else s16Param = (uint)Math.Round(p2);
                short i = (short)s16Param;
                if ((i < 1) || (i > nComps))
                {
                    throw new CommandProcessorException("IDS_QUANT_SELECT_FAILED", string.Format(Properties.Resources.IDS_QUANT_SELECT_FAILED, i));
                }
                pQd.currCpndNumber = (short)(i - 1);
            }
            else
            {
                //
                // GET_NEXT / GET_PREV
                //
                qdb.GetNextCpnd((short)nComps, s16CpndSel, ref pQd.currCpndNumber);
            }

            // A currCpndNumber equal to nComps means the last compound has been passed: LCV is set
            // to 0 and the position rewinds to 0 for the next loop.
            short retval = (pQd.currCpndNumber == nComps) ? (short)0 : (short)1;
            cp.SetScalar("LCV", retval);

            // if retVal not TRUE, quant loop is finished
            if (retval == 0)
            {
                pQd.currCpndNumber = 0;
                return;
            }

            // currCpndNumber contains the number / order of the compound in the quantDB file.
            // Use this to access the records stored in the quant DB
            qdb.GetCompoundNumber((ushort)pQd.currCpndNumber, out pQd.hAnalyte);
            pQd.validCpnd = true;

            qcomp_SetCompoundInfo(cp, pQd.hAnalyte, bGetFullRcd);
            // CAL_PK_NUM reports the 1-based number, and the increment then moves the stored
            // position past it; in the example above, CAL_PK_NUM is 3 and currCpndNumber becomes
            // 3.
            cp.SetScalar("CAL_PK_NUM", pQd.currCpndNumber + 1);
            pQd.currCpndNumber++;
        }
        #endregion
    }
}
