/*
 * Computes the percent relative standard error of the calibration fit for each record in the
 * quantitation database and stores the results as the scalar array "CRSE". The static entry point
 * takes the CoreDA module from the client and calls the instance method. Records are read in
 * database order. Each internal standard becomes the reference for the records after it. Internal
 * standards, and records seen before any internal standard, get -1. Every other record is fitted
 * on its concentration and response ratios, so "CRSE" has one entry per record, in record order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.GUI.Plot;

using CommandProcessorEx;

namespace DORMEREX
{
    public partial class CoreDA
    {
        public static void da_command_quantstats(Agilent.MassSpectrometry.MSDChem.CCpClient cpClient, Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args)
        {
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;

            // The client's module must be a CoreDA. Otherwise the `as` cast gives null and the
            // next call throws.
            CoreDA daModule = cpClient.DORMEREXModule as CoreDA;
            daModule.da_command_quantstats(cp);
        }

        void da_command_quantstats(Agilent.MassSpectrometry.CommandProcessor cp)
        {
            List<double> dCRSE = new List<double>();

            TCIQStatistics cc = new TCIQStatistics();
            List<double> abscissas = new List<double>();
            List<double> ordinates = new List<double>();

            QUANT_CPNDENTRY hCpnd = null;
            QUANT_CPNDENTRY hIstd = null;
            for (int i = 0; i < m_Qdb.GetQuantDB.dbRec.Count; i++)
            {
                hCpnd = m_Qdb.GetQuantDB.dbRec[i];
                // Internal standards remain in the list, so the current reference is the nearest
                // one above each compound.
                if (hCpnd.IsISTD())
                {
                    hIstd = hCpnd;
                    dCRSE.Add(-1.0);
                    continue;
                }

                if (null == hIstd)
                {
                    dCRSE.Add(-1.0);
                    continue;
                }

                // The lists are reused for each compound, so they must be cleared before its
                // levels are added.
                abscissas.Clear();
                ordinates.Clear();

                // Level j of the compound is paired with level j of its internal standard, so the
                // standard needs at least as many levels. A level is used only if both sides are
                // valid.
                for (int j = 0; j < hCpnd.GetNumCalibLevels(); j++)
                {
                    QUANT_CALIB_LEVEL_INFO calibInfoCpnd = hCpnd.calib_level_info[j];
                    QUANT_CALIB_LEVEL_INFO calibInfoIstd = hIstd.calib_level_info[j];

                    if (calibInfoCpnd.IsValid && calibInfoIstd.IsValid)
                    {
                        // Ratios to the internal standard. A compound at concentration 10 with
                        // response 4000, against a standard at 5 with 2000, gives the point (2,
                        // 2).
                        abscissas.Add(calibInfoCpnd.Concentration / calibInfoIstd.Concentration);
                        ordinates.Add(calibInfoCpnd.Response / calibInfoIstd.Response);
                    }
                }

                cc.SetX(abscissas);
                cc.SetY(ordinates);
                // The fit type and the weighting type are both taken from the compound's single
                // curvefit_type value.
                cc.ComputeCurveFit(QUANT_CPNDENTRY.QUANT_GET_CF_TYPE(hCpnd.curvefit_type), QUANT_CPNDENTRY.QUANT_GET_WT_TYPE(hCpnd.curvefit_type));
                dCRSE.Add(cc.PercentRSE());
            }

            OBJ_SCALARARRAY array;
            OBJ_SCALARARRAY.OBJOP_CREATE(dCRSE.Count, out array);

            for (int i = 0; i < dCRSE.Count; i++)
                array[i] = dCRSE[i];

            cp.SetObject("CRSE", array);
        }
    }
}
