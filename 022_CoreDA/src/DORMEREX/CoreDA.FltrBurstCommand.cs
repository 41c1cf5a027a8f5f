/*
 * Writes a copy of a spectral data file in which every scan goes through MassDomainBurstFilter,
 * and every scan but the first and last also goes through a time-domain burst filter that compares
 * each point with the same point in the neighbouring scans. da_command_fltrburst unpacks the
 * command arguments and hands off to BarfOutBurstFilteredFile. That method reads scans one ahead
 * into two CArrayCollectionN buffers, before and after, so scans i-1, i and i+1 are available when
 * scan i is filtered. TimeDomainBurstFilter takes the three neighbours from before and writes into
 * the point array it gets from after, which the loop then appends to the output.
 */
using System.Collections.Generic;
using System.IO;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Properties = CoreDA.Properties;
using OBJ_QUICKSILVERFILE = CoreDA.OBJ_QUICKSILVERFILE;

namespace DORMEREX
{
    public partial class CoreDA
    {

        #region da_command_fltrburst

        /// <summary>
        /// Argument 1 is the input file, used through both its spectral and chromatographic
        /// interfaces. Argument 2, the output path, is required. Arguments 3 and 4 override the
        /// mass and time thresholds, which default to 40 each.
        /// </summary>
        public static void da_command_fltrburst(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cpOrig = cpClient.CP;

            OBJ_QUICKSILVERFILE infile = args[1 - 1] as OBJ_QUICKSILVERFILE;
            ISpectralDataFile inSpecFile = infile;
            IChromatographicDataFile inChromFile = infile;
            if (args[2 - 1] == null)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
            string outputFileName = OBJ_STRING.CP_STRINGPARAM(args, 2);
            double dMassBurst = 40;
            double dTimeBurst = 40;
            if (args[3 - 1] != null)
                dMassBurst = OBJ_SCALAR.CP_SCALARPARAM(args, 3);
            if (args[4 - 1] != null)
                dTimeBurst = OBJ_SCALAR.CP_SCALARPARAM(args, 4);

            BarfOutBurstFilteredFile(cpOrig, inChromFile, inSpecFile, outputFileName, dMassBurst, dTimeBurst);
        }

        /// <summary>
        /// Deletes any existing output file and then writes tpnts spectra in input scan order, each
        /// with its own retention time. For tpnts = 5: scans 1 and 2 are preloaded, scan 1 is
        /// written before the loop, the loop reads scans 3 to 5 while writing scans 2 to 4, and
        /// scan 5 is written after it.
        /// </summary>
        private static void BarfOutBurstFilteredFile(CommandProcessor cp, IChromatographicDataFile inputChromFile, ISpectralDataFile inputSpecFile,
            string pOutputFileName, double dMassBurstFilterThreshold, double dTimeBurstFilterThreshold)
        {
            double[] dTimeCoeffs = new double[] { 0, 0 };
            dTimeCoeffs[1] = 0;

            OBJ_QUICKSILVERFILE outfile = new OBJ_QUICKSILVERFILE();

            if (File.Exists(pOutputFileName))
                File.Delete(pOutputFileName);
            try
            {
                outfile.msdChemDataMSFile.OpenWrite(pOutputFileName);

                uint tpnts;
                inputChromFile.GetNumPoints(out tpnts);
                // A file with no scans is rejected before any spectrum is appended.
                if (tpnts < 1)
                    throw new CommandProcessorException("IDS_GENIE_TOO_FEW_POINTS", Properties.Resources.IDS_GENIE_TOO_FEW_POINTS);

                double[] xVals, yVals;
                double retTime;
                uint u32I, msp, u32J;

                CArrayCollectionN before = new CArrayCollectionN();
                CArrayCollectionN after = new CArrayCollectionN();

                // Preloads scans 1 and 2, so that when the main loop reaches scan i, before
                // already holds i-1 and i and only i+1 has to be read.
                for (u32I = 1; u32I <= 2; u32I++)
                {
                    // Each scan is read and mass-filtered twice, once into before, which supplies
                    // the neighbours for comparison, and once into after, which receives the
                    // time-filtered result.
                    inputSpecFile.GetScanByIndex(u32I, out xVals, out yVals, out retTime, out u32J);

                    msp = (uint) xVals.Length;
                    MassDomainBurstFilter(xVals, yVals, msp, dMassBurstFilterThreshold);
                    before.SendInTheNextPointArray(xVals, yVals);

                    inputSpecFile.GetScanByIndex(u32I, out xVals, out yVals, out retTime, out u32J);

                    msp = (uint) xVals.Length;
                    MassDomainBurstFilter(xVals, yVals, msp, dMassBurstFilterThreshold);
                    after.SendInTheNextPointArray(xVals, yVals);
                }

                // Scan 1 has no earlier neighbour, so it is written with only the mass filter
                // applied.
                before.GetPointArray(1, out xVals, out yVals);

                inputSpecFile.ScanIndexToRetentionTime(out retTime, 1);
                inputSpecFile.GetScanNumberOfPoints(1, out msp);

                double pSpecTime = retTime;
                outfile.msdChemDataMSFile.AppendSpectrum(xVals, yVals, pSpecTime);

                // Each pass reads scan u32I+1 ahead and then time-filters and writes scan u32I.
                // The unsigned tpnts - 1 cannot wrap because tpnts is at least 1 here.
                for (u32I = 2; u32I <= tpnts - 1; u32I++)
                {
                    inputSpecFile.GetScanByIndex(u32I + 1, out xVals, out yVals, out retTime, out u32J);

                    msp = (uint) xVals.Length;
                    MassDomainBurstFilter(xVals, yVals, msp, dMassBurstFilterThreshold);
                    before.SendInTheNextPointArray(xVals, yVals);

                    inputSpecFile.GetScanByIndex(u32I + 1, out xVals, out yVals, out retTime, out u32J);

                    msp = (uint) xVals.Length;
                    MassDomainBurstFilter(xVals, yVals, msp, dMassBurstFilterThreshold);
                    after.SendInTheNextPointArray(xVals, yVals);

                    // msp is reset to the point count of scan u32I, which bounds the loop over scan
                    // u32I.
                    inputSpecFile.GetScanNumberOfPoints(u32I, out msp);
                    TimeDomainBurstFilter(before, after, dTimeBurstFilterThreshold, u32I, msp);
                    after.GetPointArray(u32I, out xVals, out yVals);
                    inputSpecFile.ScanIndexToRetentionTime(out retTime, u32I);
                    inputSpecFile.GetScanNumberOfPoints(u32I, out msp);
                    pSpecTime = retTime;
                    outfile.msdChemDataMSFile.AppendSpectrum(xVals, yVals, pSpecTime);

                }

                // The last scan has no later neighbour, so it gets no time filtering. msp is set to
                // the point count for scan tpnts.
                before.GetPointArray(tpnts, out xVals, out yVals);
                msp = (uint) xVals.Length;
                MassDomainBurstFilter(xVals, yVals, msp, dMassBurstFilterThreshold);

                inputSpecFile.ScanIndexToRetentionTime(out retTime, tpnts);
                pSpecTime = retTime;
                inputSpecFile.GetScanNumberOfPoints(tpnts, out msp);
                outfile.msdChemDataMSFile.AppendSpectrum(xVals, yVals, pSpecTime);
                // Close(true) stores the directory offset in the headers, which a file written from
                // scratch needs to be read back.
                outfile.msdChemDataMSFile.Close(true);
            }
            finally
            {
                // Releases the file when a step above throws; after Close(true) it does nothing.
                outfile.msdChemDataMSFile.Close();
            }
        }

        /// <summary>
        /// For each point index from 1 to u32NumMassSpecPoints, writes 0 when scan u32I rises above
        /// the threshold while scans u32I-1 and u32I+1 stay below it; otherwise it writes scan
        /// u32I's value from before. With threshold 40: 10, 100, 5 gives 0, and 50, 100, 5 keeps
        /// 100. The comparisons are strict, so 10, 40, 5 keeps 40. Points are matched by array
        /// position, not by mass value.
        /// </summary>
        private static void TimeDomainBurstFilter(CArrayCollectionN before, CArrayCollectionN after, double dTimeBurstThreshold, uint u32I, uint u32NumMassSpecPoints)
        {
            double[] xVals, yVals;

            before.GetPointArray(u32I - 1, out xVals, out yVals);
            List<double[]> vectorBeforeM = new List<double[]>(3);
            List<double[]> vectorBeforeS = new List<double[]>(3);
            vectorBeforeM.Add(xVals);
            vectorBeforeS.Add(yVals);
            before.GetPointArray(u32I, out xVals, out yVals);
            vectorBeforeM.Add(xVals);
            vectorBeforeS.Add(yVals);
            before.GetPointArray(u32I + 1, out xVals, out yVals);
            vectorBeforeM.Add(xVals);
            vectorBeforeS.Add(yVals);

            double[] pAfterX;
            double[] pAfterY;
            after.GetPointArray(u32I, out pAfterX, out pAfterY);

            for (uint u32J = 1; u32J <= u32NumMassSpecPoints; u32J++)
            {
                double r1 = GetResponseValueBy1BasedIndex(vectorBeforeS[0], (int) u32J);
                double r2 = GetResponseValueBy1BasedIndex(vectorBeforeS[1], (int) u32J);
                double r3 = GetResponseValueBy1BasedIndex(vectorBeforeS[2], (int) u32J);

                double r;

                if ((r1 < dTimeBurstThreshold) && (r2 > dTimeBurstThreshold) && (r3 < dTimeBurstThreshold))
                    r = 0;
                else
                    r = r2;

                SetResponseValueBy1BasedIndex(pAfterY, (int) u32J, r);
            }
        }

        /// <summary>
        /// For scan u32I, sets each point to a double weighted sum: over u32NumTimeFilterPoints of
        /// the gathered scans, weighted by dTimeCoeffs, and over u32NumMassFilterPoints
        /// neighbouring points, weighted by dMassCoeffs. With 7 mass points, u32M is 3, scans
        /// u32I-3 to u32I+3 are gathered, and points 4 to N-3 are set; the outer three points at
        /// each end are left as they were.
        /// </summary>
        private static void MassFilter(CArrayCollectionN before, CArrayCollectionN after, double[] dTimeCoeffs, double[] dMassCoeffs,
            uint u32I, uint u32NumMassSpecPoints, uint u32NumMassFilterPoints, uint u32NumTimeFilterPoints)
        {
            // Half-width of the window; integer division makes a 7-point window 3 wide on each
            // side of the centre.
            uint u32M = u32NumMassFilterPoints / 2;

            List<double[]> pBeforeX = new List<double[]>(7);
            List<double[]> pBeforeY = new List<double[]>(7);

            // fill vector of double arrays with points
            for (uint u32J = 0; u32J < u32NumMassFilterPoints; u32J++)
            {
                double[] xVals, yVals;
                // Window scans start at u32I - u32M, so u32I must be at least u32M or the uint
                // arithmetic wraps.
                before.GetPointArray(u32I + u32J - u32M, out xVals, out yVals);
                pBeforeX.Add(xVals);
                pBeforeY.Add(yVals);
            }

            double[] pAfterX;
            double[] pAfterY;

            after.GetPointArray(u32I, out pAfterX, out pAfterY);

            // Keeps the unsigned loop bound u32NumMassSpecPoints - u32M from wrapping.
            if (u32M <= u32NumMassSpecPoints)
            {
                for (var u32J = u32M + 1; u32J <= u32NumMassSpecPoints - u32M; u32J++)
                {
                    double r2 = 0;

                    // Time weight u32K applies to the u32K-th gathered scan, so
                    // u32NumTimeFilterPoints cannot exceed u32NumMassFilterPoints, the number of
                    // arrays in pBeforeY.
                    for (uint u32K = 0; u32K < u32NumTimeFilterPoints; u32K++)
                    {
                        double r1 = 0;

                        for (uint u32L = 0; u32L < u32NumMassFilterPoints; u32L++)
                        {
                            // Mass offsets run from u32J - u32M to u32J + u32M around the centre
                            // point, using 1-based point indices.
                            r1 += GetResponseValueBy1BasedIndex(pBeforeY[(int) u32K], (int) u32J + (int) u32L - (int) u32M) * dMassCoeffs[u32L];
                        }

                        r2 += r1 * dTimeCoeffs[u32K];
                    }

                    SetResponseValueBy1BasedIndex(pAfterY, (int) u32J, r2);
                }
            }
        }
        #endregion
    }
}
