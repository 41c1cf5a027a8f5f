/*
 * Provides spectrum and array arithmetic for this partial class: a three-column heap sort, vector
 * normalisation, a single-point burst filter, and merges that add or subtract two mass-sorted peak
 * lists either by exact GetMz20ths equality or within a mass window. Averaging works by double
 * buffering: msavg_Initialize seeds the sum with the addend's mass list, then each
 * msavg_Accumulate exchanges the sum and previous-sum handles and writes the new sum from the
 * previous one. Subtraction enters through msbsb_Subtract, which grows the output and picks the
 * raw or windowed routine. CP_OP_CONNECT builds a new module and runs InitCPConnection, which sets
 * the Genie integrator state that CP_OP_DISCONNECT later drops. The remaining helpers clamp dialog
 * text boxes, build file dialog filters, read report settings from the CommandProcessor and
 * publish integrated peak values back to it.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.MSDChemCmd;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.GCMS.DirectoryTypes;
using FarPoint.Win.Spread;
using FarPoint.Win;
using GenieIntegrator;
using CoreDA;
using Properties = global::CoreDA.Properties;
using static Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil;

namespace DORMEREX
{
    public partial class CoreDA
    {
        #region sorts and array functions
        /// <summary>
        /// Heap sort of rows of three shorts on the 1-based key column sortKey
        /// </summary>
        private static void HeapSort(ushort Order, short[,] lpMSBufr, short sortKey, short n)
        {
            // L, Parent, i and j are 1-based heap positions, and position k is row k-1 of
            // lpMSBufr; all three columns move together and only column sortKey is compared. Order
            // 0 keeps the larger key on top and sorts ascending; any other Order keeps the smaller
            // key on top and sorts descending.
            int Parent, L;
            short[] tempSpec = new short[3];

            // A single row is already sorted.
            if (n == 1) return;

            // L starts one past the last parent, n/2, so the first pass sifts from n/2; while L >
            // 1 the heap is being built, after that each pass extracts. Trace, Order 0, keys
            // 3,1,2: building gives 3,1,2; extraction moves 3 to the end (2,1,3), then 2 (1,2,3).
            L = (n / 2) + 1;
            Parent = n;
            while (true)
            {
                if (L > 1)
                {
                    // Build phase: row L is lifted out and its slot becomes the hole that is
                    // sifted down.
                    --L;
                    tempSpec[0] = lpMSBufr[L - 1, 0];
                    tempSpec[1] = lpMSBufr[L - 1, 1];
                    tempSpec[2] = lpMSBufr[L - 1, 2];
                }
                else
                {
                    // Extraction phase: the last unsorted row is saved, the root (the current
                    // extreme) moves into that final slot, and the heap shrinks by one.
                    tempSpec[0] = lpMSBufr[Parent - 1, 0];
                    tempSpec[1] = lpMSBufr[Parent - 1, 1];
                    tempSpec[2] = lpMSBufr[Parent - 1, 2];
                    lpMSBufr[Parent - 1, 0] = lpMSBufr[0, 0];
                    lpMSBufr[Parent - 1, 1] = lpMSBufr[0, 1];
                    lpMSBufr[Parent - 1, 2] = lpMSBufr[0, 2];
                    --Parent;
                }
                // When only the root slot remains, the saved row belongs there and the sort is
                // finished.
                if (Parent == 1)
                {
                    lpMSBufr[0, 0] = tempSpec[0];
                    lpMSBufr[0, 1] = tempSpec[1];
                    lpMSBufr[0, 2] = tempSpec[2];
                    break;
                }

                // j is the hole and i becomes its left child 2j.
                int i = L;
                int j;
                while (true)
                {
                    j = i;
                    i += i;

                    // Both children lie inside the heap only when i < Parent; Order 0 picks the
                    // larger child, other orders pick the smaller, with ties going to the right
                    // child. When i equals Parent only the left child exists, and when i exceeds
                    // Parent the hole is a leaf.
                    if (i < Parent)
                    {
                        if (Order == 0)
                        {
                            if (lpMSBufr[i - 1, sortKey - 1] < lpMSBufr[i, sortKey - 1])
                            {
                                i++;
                            }
                        }
                        else
                        {
                            if (lpMSBufr[i - 1, sortKey - 1] >= lpMSBufr[i, sortKey - 1])
                            {
                                i++;
                            }
                        }
                    }
                    else if (i == Parent)
                    {
                        // do nothing
                    }
                    else
                    {
                        break;
                    }

                    // The saved row stops above the chosen child once it outranks it; otherwise
                    // the child moves up into the hole and the search continues below it.
                    if (Order == 0)
                    {
                        if (tempSpec[sortKey - 1] > lpMSBufr[i - 1, sortKey - 1])
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (tempSpec[sortKey - 1] <= lpMSBufr[i - 1, sortKey - 1])
                        {
                            break;
                        }
                    }
                    lpMSBufr[j - 1, 0] = lpMSBufr[i - 1, 0];
                    lpMSBufr[j - 1, 1] = lpMSBufr[i - 1, 1];
                    lpMSBufr[j - 1, 2] = lpMSBufr[i - 1, 2];
                }

                // The saved row fills the final hole, whether that was left by a break at a leaf
                // or by outranking a child.
                lpMSBufr[j - 1, 0] = tempSpec[0];
                lpMSBufr[j - 1, 1] = tempSpec[1];
                lpMSBufr[j - 1, 2] = tempSpec[2];
            }
        }

        /// <summary>
        /// This translates a fixed-point with potential decimal places value to fixed-point without decimal places
        /// by just simply multiplying by 1000.
        /// </summary>
        private static void TranslateFPToFix3(double dWeight, out int dbFmtWeight)
        {
            // The int cast truncates toward zero, so three decimals are kept and the rest dropped:
            // 1.2345 gives 1234 and -1.2345 gives -1234.
            dbFmtWeight = (int)(dWeight * 1000.0);
        }

        /// <summary>
        /// Scales the first ulNumElements entries in place so they sum to 1, e.g. 1 and 3 become
        /// 0.25 and 0.75.
        /// </summary>
        private static void NormalizeVector(double[] pVector, UInt32 ulNumElements)
        {
            double dSumOfThings = 0.0;
            UInt32 ulIndex;
            for (ulIndex = (uint)0; ulIndex < ulNumElements; ulIndex++)
            {
                dSumOfThings += pVector[ulIndex];
            }

            /* If someone's divide-by-zero-checking code doesn't catch the zero divide below, then
            ** maybe we should, as well. */
            if (0.0 != dSumOfThings)
            {
                // Entries summing to exactly zero, such as all zeros or 1 and -1, come back
                // unchanged.
                for (ulIndex = (uint)0; ulIndex < ulNumElements; ulIndex++)
                {
                    pVector[ulIndex] /= dSumOfThings;
                }
            }
        }
        #endregion sorts and array functions

        /// <summary>
        /// Sends the first filter points of the data file into the array collection
        /// </summary>
        private static void PrimeThePump(CommandProcessor cp, CArrayCollectionN arrayCollectionN, ISpectralDataFile spectralDataFile, uint ulNumFilterPoints)
        {
            // More than seven filter points sends nothing at all.
            if (ulNumFilterPoints > 7)
            {
                return;
            }

            // Sends one fewer array than the filter width, using scan indices 1 through N-1: with
            // 5 filter points, scans 1, 2, 3 and 4 are fed in that order.
            for (uint i = 0; i < (ulNumFilterPoints - 1); i++)
            {
                // boilerplate code - request a scan from the file
                double[] pMasses, pAbundances;
                double dRetTime;
                uint ulScanNum;
                spectralDataFile.GetScanByIndex((i + 1), out pMasses, out pAbundances, out dRetTime, out ulScanNum);

                arrayCollectionN.SendInTheNextPointArray(pMasses, pAbundances);
            }
        }

        #region Array access using 1-strict (not 0-strict) indexing

        /// <summary>
        /// Index 1 reads element 0, so index 0 throws IndexOutOfRangeException; the two helpers
        /// below use the same mapping.
        /// </summary>
        private static double GetMassValueBy1BasedIndex(double[] dMZArray, int iIndex)
        {
            return dMZArray[iIndex - 1];
        }

        private static double GetResponseValueBy1BasedIndex(double[] dIntensityArray, int iIndex)
        {
            return dIntensityArray[iIndex - 1];
        }

        private static void SetResponseValueBy1BasedIndex(double[] dIntensityArray, int iIndex, double dValue)
        {
            dIntensityArray[iIndex - 1] = dValue;
        }
        #endregion

        /// <summary>
        /// Filter for masses responses that are beyond a certain variance, instead of fitting somewhere in a curve
        /// </summary>
        /// <param name="dMZs">array of masses</param>
        /// <param name="dIntensities">array of until abundances (responses)</param>
        /// <param name="u32NumPoints">number of elements in each array</param>
        /// <param name="dMassBurstThreshold">the size of the burst</param>
        private static void MassDomainBurstFilter(double[] dMZs, double[] dIntensities, uint u32NumPoints, double dMassBurstThreshold)
        {
            // i is 1-based from 2 to N-2, so neighbours span points 1 to N-1. A point strictly
            // above dMassBurstThreshold with both neighbours strictly below it is zeroed: with
            // threshold 100, 10,500,20 becomes 10,0,20, while 10,500,600,20 is kept because each
            // high point has a high neighbour. Only dIntensities is written.
            for (uint i = 2; i < u32NumPoints - 1; i++)
            {
                if ((GetResponseValueBy1BasedIndex(dIntensities, (int)i - 1) < dMassBurstThreshold)
                    && (GetResponseValueBy1BasedIndex(dIntensities, (int)i) > dMassBurstThreshold)
                    && (GetResponseValueBy1BasedIndex(dIntensities, (int)i + 1) < dMassBurstThreshold))
                {
                    SetResponseValueBy1BasedIndex(dIntensities, (int)i, 0.0);
                }
            }
        }

        /// <summary>
        /// Grows the difference buffer to hold as many peaks as the minuend.
        /// </summary>
        private static void msbsb_Initialize(SPECMATH_MEMHANDLE mhDifference, SPECMATH_MEMHANDLE mhMinuend)
        {
            mhDifference.EnlargeSumSpectrum(mhMinuend.nPeaks);
        }

        /// <summary>
        /// Empties the sum and copies the addend's mass list with zero abundances, so the sum
        /// starts on the same mass grid as the first addend.
        /// </summary>
        public static void msavg_Initialize(SPECMATH_MEMHANDLE mhSum, SPECMATH_MEMHANDLE mhAddend)
        {
            mhSum.StartOver();
            for (int nIndex = 0, nLimit = mhAddend.nPeaks;
                nIndex < nLimit; nIndex++)
            {
                mhSum.AppendPeak(mhAddend.GetMz20ths(nIndex), (double)0.0);
            }
        }

        /// <summary>
        /// mhSum and mhPrevSum are passed by ref because their handles are exchanged: the former
        /// sum becomes the previous-sum input and the former previous-sum buffer receives the new
        /// total. A caller that keeps passing the same two variables alternates between two
        /// buffers.
        /// </summary>
        public static void msavg_Accumulate(ref SPECMATH_MEMHANDLE mhSum, ref SPECMATH_MEMHANDLE mhAddend, ref  SPECMATH_MEMHANDLE mhPrevSum, ushort u16MassDelta)
        {
            // The capacity check runs on the mhSum handle as passed in, before the exchange.
            if (null == mhSum || (mhSum.nPeaks < mhAddend.nPeaks))
            {
                mhSum.EnlargeSumSpectrum(mhAddend.nPeaks);
            }
            SPECMATH_MEMHANDLE hspTmp = mhSum;
            mhSum = mhPrevSum;
            mhPrevSum = hspTmp;
            hspTmp = null;

            // 0 means "use raw accuracy"; 
            if (0 == u16MassDelta)
            {
                // A mass delta of zero merges only identical GetMz20ths values; any other delta
                // uses the windowed merge.
                AddSpectraRaw(mhSum, mhAddend, mhPrevSum);
            }
            else
            {
                AddSpectra(mhSum, mhAddend, mhPrevSum, u16MassDelta);
            }
        }

        /// <summary>
        /// Works like a merge-sort merge and expects both lists in ascending GetMz20ths order.
        /// Equal masses are summed and others copied, so addend 100:5,120:2 with previous sum
        /// 100:3,110:4 gives 100:8,110:4,120:2.
        /// </summary>
        private static void AddSpectraRaw(SPECMATH_MEMHANDLE mhSum, SPECMATH_MEMHANDLE mhAddend, SPECMATH_MEMHANDLE mhPrevSum)
        {
            int i = 0;
            int j = 0;
            mhSum.StartOver();
            while (i <= mhAddend.nPeaks - 1 && j <= mhPrevSum.nPeaks - 1)
            {
                uint ulAddendMz = mhAddend.GetMz20ths(i);
                uint ulSumMz = mhPrevSum.GetMz20ths(j);
                if (ulAddendMz == ulSumMz)
                {
                    mhSum.AppendPeak(ulAddendMz, mhPrevSum.GetAbundance(j) + mhAddend.GetAbundance(i));
                    i++;
                    j++;
                }
                else if (ulAddendMz < ulSumMz)
                {
                    mhSum.AppendPeak(mhAddend.GetMz20ths(i), mhAddend.GetAbundance(i));
                    i++;
                }
                else
                {
                    mhSum.AppendPeak(mhPrevSum.GetMz20ths(j), mhPrevSum.GetAbundance(j));
                    j++;
                }
            }
            // Once either list runs out, the rest of the other is copied unchanged.
            while (i <= mhAddend.nPeaks - 1)
            {
                mhSum.AppendPeak(mhAddend.GetMz20ths(i), mhAddend.GetAbundance(i));
                i++;
            }
            while (j <= mhPrevSum.nPeaks - 1)
            {
                mhSum.AppendPeak(mhPrevSum.GetMz20ths(j), mhPrevSum.GetAbundance(j));
                j++;
            }

        }

        private static void AddSpectra(SPECMATH_MEMHANDLE mhSum, SPECMATH_MEMHANDLE mhAddend, SPECMATH_MEMHANDLE mhPrevSum, ushort u16Delta)
        {
            uint nHalfWidthLow;
            uint nHalfWidthHigh;
            uint ulNewMz;
            int i = 0;
            int j = 0;
            int nAddendMaxIndex = mhAddend.nPeaks - 1;
            int nSumMaxIndex = mhPrevSum.nPeaks - 1;

            mhSum.StartOver();
            // With PrevMz at 0 the first sum peak's lower gap is its own mass value, so its lower
            // half-width is normally the full delta.
            uint PrevMz = 0;

            while (i <= nAddendMaxIndex && j <= nSumMaxIndex)
            {
                uint ulMz = (uint)mhPrevSum.GetMz20ths(j);
                // The lower half-width is the smaller of delta and half the gap to the previous
                // centre, but at least 1: delta 10 with previous 1000 and current 1006 gives 3.
                nHalfWidthLow = ((ulMz - PrevMz) / 2 < u16Delta ? Math.Max((uint)1, (ulMz - PrevMz) / 2) : (uint)u16Delta);

                if (j < nSumMaxIndex)
                {
                    nHalfWidthHigh = ((mhPrevSum.GetMz20ths(j + 1) - ulMz) / 2 < u16Delta ? Math.Max((uint)1, (uint)((mhPrevSum.GetMz20ths(j + 1) - ulMz) / 2)) : u16Delta);
                }
                else
                {
                    // The last sum peak has no right neighbour, so its upper half-width is the
                    // full delta.
                    nHalfWidthHigh = u16Delta;
                }

                uint ulAddendMz = mhAddend.GetMz20ths(i);
                // Need to find any points within delta in addend to add to sum
                if (ulMz - nHalfWidthLow <= ulAddendMz)
                {
                    bool bFound = false;
                    double dValue = mhPrevSum.GetAbundance(j);
                    double dSumofProduct = ulMz * dValue;	// sum of mass * abundance
                    double dSumofValues = dValue;	// just sum of abundance
                    // The upper edge is strict. Each absorbed addend adds to the running totals
                    // and also to mhPrevSum's stored abundance through IncreaseAbundance, so the
                    // previous-sum buffer is changed as well as read.
                    while (ulMz + nHalfWidthHigh > ulAddendMz && i <= nAddendMaxIndex)
                    {
                        double dAddendAbundance = mhAddend.GetAbundance(i);
                        dSumofValues += dAddendAbundance;
                        dSumofProduct += ((ulAddendMz) * dAddendAbundance);

                        mhPrevSum.IncreaseAbundance(j, dAddendAbundance);
                        i++;
                        if (i <= nAddendMaxIndex)
                            ulAddendMz = mhAddend.GetMz20ths(i);
                        else
                            ulAddendMz = 0;
                        bFound = true;
                    }
                    // For the log based precision, average mass over the peak width will be close and pulled to
                    // the dominant peak, so calculate abundance average weighted var.
                    if (bFound && dSumofValues != 0.0)
                    {
                        // Abundance-weighted mean mass rounded half up. With delta 10, sum 1000:4
                        // and addend 1004:4, the products total 8016 over 8, giving 1002.5, stored
                        // as 1002 with abundance 8.
                        ulNewMz = (uint)((dSumofProduct) / dSumofValues + 0.5);
                    }
                    else
                    {
                        // No addend fell in the window, so the sum peak keeps its own mass and
                        // abundance.
                        ulNewMz = ulMz;
                    }
                    mhSum.AppendPeak(ulNewMz, dSumofValues);

                    PrevMz = ulMz;
                    j++;
                }
                else
                {
                    mhSum.AppendPeak(mhAddend.GetMz20ths(i), mhAddend.GetAbundance(i));
                    // The lone addend becomes the previous centre, so the next sum peak's lower
                    // window is measured from it.
                    PrevMz = ulAddendMz;
                    i++;
                }
            }

            // Leftover peaks from either list are copied unchanged.
            while (i <= nAddendMaxIndex)
            {
                mhSum.AppendPeak(mhAddend.GetMz20ths(i), mhAddend.GetAbundance(i));
                i++;
            }

            while (j <= nSumMaxIndex)
            {
                mhSum.AppendPeak(mhPrevSum.GetMz20ths(j), mhPrevSum.GetAbundance(j));
                j++;
            }

        }

        /// <summary>
        /// wrapper for msbsb_Subtract
        /// </summary>
        private static void msmath_Subtract(SPECMATH_MEMHANDLE mhDifference, SPECMATH_MEMHANDLE mhMinuend, SPECMATH_MEMHANDLE mhSubtrahend, ushort u16Delta, bool bIncludeNegs)
        {
            msbsb_Subtract(mhDifference, mhMinuend, mhSubtrahend, u16Delta, bIncludeNegs);
        }

        /// <summary>
        /// Grows the difference buffer when it has fewer peaks than the minuend, then a zero delta
        /// selects exact-mass subtraction and any other value the windowed form.
        /// </summary>
        internal static void msbsb_Subtract(SPECMATH_MEMHANDLE mhDifference, SPECMATH_MEMHANDLE mhMinuend, SPECMATH_MEMHANDLE mhSpecBackground, ushort u16Delta, bool bIncludeNegs)
        {
            if (mhDifference.nPeaks < mhMinuend.nPeaks)
            {
                mhDifference.EnlargeSumSpectrum(mhMinuend.nPeaks);
            }

            if (0 == u16Delta)
            {
                SubtractSpectraRaw(mhDifference, mhMinuend, mhSpecBackground, bIncludeNegs);
            }
            else
            {
                SubtractSpectra(mhDifference, mhMinuend, mhSpecBackground, u16Delta, bIncludeNegs);
            }

        }

        /// <summary>
        /// Same merge as AddSpectraRaw but subtracting: peaks found only in the subtrahend enter
        /// negated, and every result passes through ConditionalAppendPeak. Minuend 100:5,110:2
        /// minus 100:7,120:1 gives 110:2 without negatives, or 100:-2,110:2,120:-1 with them.
        /// </summary>
        private static void SubtractSpectraRaw(SPECMATH_MEMHANDLE mhDifference, SPECMATH_MEMHANDLE mhMinuend, SPECMATH_MEMHANDLE mhSpecSubtrahend, bool bIncludeNegs)
        {
            int i = 0;
            int j = 0;
            int nMinuendMaxIndex = mhMinuend.nPeaks - 1;
            int nSubtrahendMaxIndex = mhSpecSubtrahend.nPeaks - 1;

            // Anything already in the difference buffer is discarded first.
            mhDifference.ClearPeaks();

            while (i <= nMinuendMaxIndex && j <= nSubtrahendMaxIndex)
            {
                uint m = mhMinuend.GetMz20ths(i);
                uint s = mhSpecSubtrahend.GetMz20ths(j);
                if (m == s)
                {// Same masses
                    double dMinuendAbund = mhMinuend.GetAbundance(i);
                    double dSubtrahendAbund = mhSpecSubtrahend.GetAbundance(j);
                    double dDiff = dMinuendAbund - dSubtrahendAbund;
                    ConditionalAppendPeak(mhDifference, m, dDiff, bIncludeNegs);
                    i++;
                    j++;
                }
                else if (m < s)
                {// Minuend mass is lower
                    ConditionalAppendPeak(mhDifference, m, mhMinuend.GetAbundance(i), bIncludeNegs);
                    i++;
                }
                else
                {// Subtrahend mass is lower
                    ConditionalAppendPeak(mhDifference, s, -mhSpecSubtrahend.GetAbundance(j), bIncludeNegs);
                    j++;
                }
            }

            while (i <= nMinuendMaxIndex)
            {
                ConditionalAppendPeak(mhDifference, mhMinuend.GetMz20ths(i), mhMinuend.GetAbundance(i), bIncludeNegs);
                i++;
            }
            while (j <= nSubtrahendMaxIndex)
            {
                ConditionalAppendPeak(mhDifference, mhSpecSubtrahend.GetMz20ths(j), -(mhSpecSubtrahend.GetAbundance(j)), bIncludeNegs);
                j++;
            }
        }

        /// <summary>
        /// A zero abundance is never stored; a negative one is stored only when bIncludeNegatives
        /// is set.
        /// </summary>
        private static void ConditionalAppendPeak(SPECMATH_MEMHANDLE mhMassSpectrum, uint u32Mass20ths, double dAbund, bool bIncludeNegatives)
        {
            if ((bIncludeNegatives || dAbund > 0.0) && (dAbund != 0.0))
            {
                mhMassSpectrum.AppendPeak(u32Mass20ths, dAbund);
            }
        }

        private static void SubtractSpectra(SPECMATH_MEMHANDLE mhDifference, SPECMATH_MEMHANDLE mhMinuend, SPECMATH_MEMHANDLE mhSpecSubtrahend, ushort u16Delta, bool bIncludeNegs)
        {
            int i = 0;
            int j = 0;
            int nMinuendMaxIndex = mhMinuend.nPeaks - 1;
            int nSubtrahendMaxIndex = mhSpecSubtrahend.nPeaks - 1;

            mhDifference.ClearPeaks();
            // Offsets are measured from the minuend mass plus DELTA; since absorbed subtrahend
            // masses are at least ulMz minus delta, every offset stays positive in unsigned
            // arithmetic. Delta 10 gives 30. The ushort cast keeps only the low 16 bits, so deltas
            // above 32762 wrap.
            uint DELTA = (ushort)(2 * u16Delta + 10);
            uint PrevMz = 0;

            while (i <= nMinuendMaxIndex && j <= nSubtrahendMaxIndex)
            {
                uint ulMinuendMz = mhMinuend.GetMz20ths(i);
                uint ulMz = ulMinuendMz;
                // Unlike AddSpectra there is no floor of 1, so a gap of 0 or 1 to the previous
                // minuend peak gives a lower half-width of 0.
                uint MinDelta = (uint)((ulMz - PrevMz) / 2 < (uint)u16Delta ? (ulMz - PrevMz) / 2 : (uint)u16Delta);
                uint MaxDelta;
                if (i < nMinuendMaxIndex)
                {
                    MaxDelta = (uint)((mhMinuend.GetMz20ths(i + 1) - ulMz) / 2 < (uint)u16Delta ? (mhMinuend.GetMz20ths(i + 1) - ulMz) / 2 : (uint)u16Delta);
                }
                else
                {
                    // The last minuend peak has no right neighbour, so it uses the full delta.
                    MaxDelta = (uint)u16Delta;
                }

                uint ulSubtrahendMz = mhSpecSubtrahend.GetMz20ths(j);
                // Need to find any points within delta in minuend to subtract
                if (ulMz - MinDelta <= ulSubtrahendMz)
                {
                    // The running difference starts at the minuend abundance, and its weight sits
                    // at offset DELTA, which is the minuend's own position.
                    double dAbundImprovSq = mhMinuend.GetAbundance(i);
                    double dSumofProduct = DELTA * dAbundImprovSq;	// abundance
                    double dSumofValues = dAbundImprovSq;	// weights
                    // The upper edge is inclusive here, unlike AddSpectra. Each absorbed
                    // subtrahend is taken off the difference and added to the weighted totals.
                    while (ulMz + MaxDelta >= ulSubtrahendMz && j <= nSubtrahendMaxIndex)
                    {
                        double dSubtrahendAbund = mhSpecSubtrahend.GetAbundance(j);
                        dSumofValues += dSubtrahendAbund;
                        dSumofProduct += ((ulSubtrahendMz - ulMz + DELTA) * dSubtrahendAbund);
                        dAbundImprovSq -= dSubtrahendAbund;
                        j++;
                        if (j <= nSubtrahendMaxIndex)
                            ulSubtrahendMz = mhSpecSubtrahend.GetMz20ths(j);
                    }

                    // For the log based precision, average mass over the peak width will be close and pulled to
                    // the dominant peak, so calculate abundance average weighted var.
                    if (dSumofValues > dAbundImprovSq)
                    {
                        // The *2 and *0.5 cancel, leaving the weighted mean offset moved back to
                        // an absolute mass and truncated. Delta 10, minuend 1000:10, subtrahend
                        // 1004:2: (300+68)/12 = 30.67, plus 1000 minus 30 gives 1000, stored with
                        // abundance 8.
                        ulMinuendMz = (uint)((dSumofProduct * 2 / dSumofValues * 0.5) + ulMz - DELTA);
                    }

                    // A fully cancelled peak disappears, and a negative one survives only if
                    // bIncludeNegs is set.
                    ConditionalAppendPeak(mhDifference, ulMinuendMz, dAbundImprovSq, bIncludeNegs);
                    PrevMz = ulMz;
                    i++;
                }
                else
                {// need to add subtrahend by itself
                    // A subtrahend below the window is emitted negated, and PrevMz is left
                    // unchanged.
                    ConditionalAppendPeak(mhDifference, ulSubtrahendMz, -(mhSpecSubtrahend.GetAbundance(j)), bIncludeNegs);
                    j++;
                }
            }

            // Leftover minuend peaks keep their sign and leftover subtrahend peaks are negated.
            while (i <= nMinuendMaxIndex)
            {
                ConditionalAppendPeak(mhDifference, mhMinuend.GetMz20ths(i), mhMinuend.GetAbundance(i), bIncludeNegs);
                i++;
            }
            while (j <= nSubtrahendMaxIndex)
            {
                ConditionalAppendPeak(mhDifference, mhSpecSubtrahend.GetMz20ths(j), -(mhSpecSubtrahend.GetAbundance(j)), bIncludeNegs);
                j++;
            }
        }

        /// OP_CONNECT - required by CommandProcessor
        public static CCpClient CP_OP_CONNECT(CommandProcessor cp)
        {
            // Each connect creates a fresh module, which is fully initialised by InitCPConnection
            // before the client is returned.
            CoreDA coreDAModule = new CoreDA();
            CCpClient cpClient = new CCpClient(cp, coreDAModule);

            coreDAModule.InitCPConnection(cpClient);
            return cpClient;
        }

        /// <summary>
        /// OP_DISCONNECT - required by CommandProcessor
        /// </summary>
        /// <param name="cpClient"></param>
        public static void CP_OP_DISCONNECT(CCpClient cpClient)
        {
            (cpClient.DORMEREXModule as CoreDA).CleanupGenieState();
        }

        #region helper methods

        /// <summary>
        /// Unparsable text becomes -12 and values are clamped to the range -12 to 25, then shown
        /// with one decimal: "30" becomes "25.0" and "3.14" becomes "3.1".
        /// </summary>
        internal static void CheckThresh(System.Windows.Forms.TextBox textBox)
        {

            double value;
            if (!double.TryParse(textBox.Text, out value))
            {
                value = -12.0;
            }

            if (value < -12.0)
            {
                value = -12.0;
            }
            else if (value > 25.0)
            {
                value = 25.0;
            }

            textBox.Text = value.ToString("F1");
        }

        /// <summary>
        /// Unparsable text becomes 0; out-of-range values are replaced by the bound that
        /// event_CheckAreaReject reports.
        /// </summary>
        internal static void CheckAreaReject(System.Windows.Forms.TextBox textBox)
        {
            double dValue;
            double dViolatedBound = 0;
            if (!double.TryParse(textBox.Text, out dValue))
            {
                dValue = 0.0;
            }
            try
            {
                event_CheckAreaReject(dValue, out dViolatedBound);
            }
            catch (CommandProcessorException)
            {
                // Negative input reports bound 0 and input above 1e14 reports 1e14, so "-5"
                // becomes "0.0".
                dValue = dViolatedBound;
            }
            textBox.Text = dValue.ToString("F1");
        }

        /// <summary>
        /// Unparsable text becomes 0.001 and values above g_d100 are capped at it; the result is
        /// shown with three decimals.
        /// </summary>
        internal static void CheckPeakWidth(System.Windows.Forms.TextBox textBox)
        {
            double value;
            if (!double.TryParse(textBox.Text, out value))
            {
                value = 0.001;
            }

            if (value > (double)g_d100)
            {
                value = (double)g_d100;
            }
            else if (value < 0.001 && value != 0)
            {
                // Any nonzero value below 0.001 is raised to it, including negatives, so "-2"
                // becomes "0.001"; exactly 0 is kept.
                value = 0.001;
            }

            textBox.Text = value.ToString("F3");
        }

        /// <summary>
        /// Valid area-reject values run from 0 to 1e14 inclusive; violatedBound is set before each
        /// throw so the caller can substitute it.
        /// </summary>
        private static void event_CheckAreaReject(double value, out double violatedBound)
        {
            violatedBound = 0;

            if (value < 0.0)
            {
                throw new CommandProcessorException("IDS_GIEVT_INVALID_AREAREJ", Properties.Resources.IDS_GIEVT_INVALID_AREAREJ);
            }
            if (value > (double)100000000000000.0)
            {
                violatedBound = 100000000000000.0;
                throw new CommandProcessorException("IDS_GIEVT_INVALID_AREAREJ", Properties.Resources.IDS_GIEVT_INVALID_AREAREJ);
            }
        }

        /// <summary>
        /// Every Genie setting is first reset to zero or a fixed sentinel, then the working values
        /// are applied on top.
        /// </summary>
        private void InitializeGenieState()
        {
            // Shoulders and Baseline settings
            genie.m_pGenieGetAndSet.shoulders_enabled = false;

            genie.m_pGenieGetAndSet.detect_threshold = 0;

            genie.m_pGenieGetAndSet.exp_pk_width = 0.0;

            genie.m_pGenieGetAndSet.theo_plates = 0;
            genie.m_pGenieGetAndSet.area_reject = 0;
            genie.m_pGenieGetAndSet.dead_volume_time = 0;
            genie.m_pGenieGetAndSet.delayed_start_time = 0;
            genie.m_pGenieGetAndSet.time_offset = 0;
            genie.m_pGenieGetAndSet.data_rate = 0;
            genie.m_pGenieGetAndSet.solvent_slope = 0;
            genie.m_pGenieGetAndSet.split_solvent_v = 0;
            genie.m_pGenieGetAndSet.area_scale_factor = 0;
            genie.m_pGenieGetAndSet.overrange = 2147483647.0;
            genie.m_pGenieGetAndSet.underrange = -1e+038;
            genie.m_pGenieGetAndSet.distorted = -1e+037;
            genie.m_pGenieGetAndSet.prebunch = 0;
            genie.m_pGenieGetAndSet.data_scale_factor = 0;

            // Set the parameters we want
            genie.m_pGenieGetAndSet.detect_threshold = 18.0;
            // These startup values, a width of 0.02 and an area reject of 5, differ from the 0.04
            // and 0 that SetDefaultParams passes.
            genie.m_pGenieGetAndSet.exp_pk_width = 0.02;
            genie.m_pGenieGetAndSet.area_reject = 5;
            genie.m_pGenieGetAndSet.shoulders_enabled = false;
        }

        private void CleanupGenieState()
        {
            genie = null;
        }

        /// <summary>
        /// A negative time deletes instead of adding: the first entry whose time equals the
        /// absolute value and whose event code matches is removed, and no match changes nothing.
        /// </summary>
        private void AddTimedEvent(double time, TimedEventCode timedEventCode, double value)
        {
            // If argument is <0 then assume delete and find entry which matches time if it exists
            int i;
            if (0 > time)
            {
                for (i = 0; i < genie.m_TimedEventList.Count; i++)
                {
                    TimedEvent ev = genie.m_TimedEventList[i];
                    // Times are compared exactly against the stored rounded values, so an event
                    // added at 1.23456 is stored as 1.235 and is deleted only with -1.235.
                    if (ev.time == -time && ev.event_code == timedEventCode)
                    {
                        genie.m_TimedEventList.RemoveAt(i);
                        break; // out of for, done
                    }
                }
                return;
            }
            TimedEvent te = new TimedEvent();
            // Rounds to three decimals; Math.Round without a mode rounds exact midpoints to even.
            te.time = System.Math.Round(time * 1000.0) / 1000.0;
            te.value = value;
            if (TimedEventCode.EventCode_Enable == timedEventCode)
            {
                value = 0.0;
            }
            te.event_code = timedEventCode;
            // Nothing checks for an existing entry, so the same time and code can be listed twice.
            genie.m_TimedEventList.Add(te);
        }

        /// <summary>
        /// With useMinTime, a time of exactly zero becomes 0.001; any time beyond ±650 throws, and
        /// ±650 itself passes.
        /// </summary>
        private static void ChkEventTime(ref double time, bool useMinTime)
        {
            // In case you want to set MIN time
            if (useMinTime && 0.0 == time) time = 0.001;

            if ((time > 650.0) || (time < -650.0))
            {
                throw new CommandProcessorException("IDS_GENIE_BAD_EVENT_TIME", Properties.Resources.IDS_GENIE_BAD_EVENT_TIME);
            }
        }

        /// <summary>
        /// Only 1 or 3 places are handled; any other count leaves d unchanged. Adding 0.5 then
        /// truncating rounds positives half up: 2.36 becomes 2.4. Negatives move toward zero: -1.26
        /// becomes -1.2.
        /// </summary>
        private static void gievt_Round(ref double d, short places)
        {

            long work;
            if (places == 1)
            {
                work = (long)((d * 10.0) + 0.5);
                d = (work / 10.0);
            }
            else if (places == 3)
            {

                work = (long)((d * 1000.0) + 0.5);
                d = (work / 1000.0);
            }
        }
        //*************************************************************************
        //
        //S U B R O U T I N E    S E T D E F A U L T P A R A M S
        //
        //*************************************************************************
        private void SetDefaultParams()
        {
            // The timed event list is cleared before the default settings are applied.
            genie.m_TimedEventList.Clear();
            set_exp_pk_width(0.04);
            set_detect_threshold(18.0);
            set_area_reject(0.0);
            set_shoulders_enabled(false);
        }

        /// <summary>
        /// file name required by open macro file on command line
        /// </summary>
        private static void mb_badfilename()
        {
            string strCaption = Properties.Resources.IDS_DACOR_ERROR;
            MessageBox.Show(Properties.Resources.ERR_NO_FILE_SPECIFIED,
                strCaption, MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Returns true when the field is empty after trimming, which is the failure case. The
        /// trimmed text is always written back, and an empty field also shows the message and
        /// selects the field.
        /// </summary>
        private static bool CheckForNonEmptyFileName(System.Windows.Forms.TextBox stringid)
        {
            string text = stringid.Text.Trim();
            // Modifies the given control so we don't have to return the new file name
            // This also gets rid of the user's tabs/whitespace, if necessary
            stringid.Text = text;
            if (text.Length == 0)
            {
                mb_badfilename();
                stringid.Focus();
                stringid.SelectAll();
                return true; // exit test
            }
            return false;

        }

        /// <summary>
        /// When the checkbox is clear, the text box is not checked, trimmed or focused.
        /// </summary>
        internal static bool ReportToFileSelectedAndEmpty(CheckBox checkBox, TextBox textBox)
        {
            return (checkBox.Checked) && (CheckForNonEmptyFileName(textBox));
        }

        /// <summary>
        /// An empty extension gives only the all-files entry; otherwise ".p" gives "desc
        /// (*.p)|*.p", and usEnforceExtensionMatch also appends the all-files entry.
        /// </summary>
        private static void ConstructFilterString(string fileTypeDescription, bool usEnforceExtensionMatch, string strUserExt, out string strFilterStringOutput)
        {
            if (strUserExt.Length == 0)
            {
                strFilterStringOutput = String.Format("{0} (*.*)|*.*", Properties.Resources.IDS_ALL_FILES);
            }
            else if (usEnforceExtensionMatch)
            {
                strFilterStringOutput = String.Format("{0} (*{1})|*{1}|{2} (*.*)|*.*", fileTypeDescription, strUserExt, Properties.Resources.IDS_ALL_FILES);
            }
            else
            {
                strFilterStringOutput = String.Format("{0} (*{1})|*{1}", fileTypeDescription, strUserExt);
            }


        }

        /// <summary>
        /// ".p" files are offered when bUseRTEINT is set and ".e" files otherwise. On OK the chosen
        /// path goes to strFileName and true is returned; on cancel strFileName is untouched and
        /// false is returned.
        /// </summary>
        internal static bool GetIntParamFileSel(bool bUseRTEINT, ref string strFileName, Form formParent, string idTitleString, string strInitialPath)
        {
            string strExt = string.Empty;
            string strFilesOfTypeDescription = string.Empty;
            OpenFileDialog openFileDialog = new OpenFileDialog();

            if (bUseRTEINT)
            {
                strExt = ".p";
                strFilesOfTypeDescription = Properties.Resources.IDS_RTEINT_PARAMETER_FILES;
            }
            else
            {
                strExt = ".e";
                strFilesOfTypeDescription = Properties.Resources.IDS_GENIE_EVENTS_FILES;
            }

            string strFilterString;
            ConstructFilterString(strFilesOfTypeDescription, true, strExt, out strFilterString);
            openFileDialog.Filter = strFilterString;

            openFileDialog.Title = idTitleString;
            // The name box starts as a wildcard such as "*.p".
            openFileDialog.FileName = "*" + strExt;
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.ShowHelp = true;

            // Set the initial directory
            openFileDialog.InitialDirectory = strInitialPath;
            DialogResult dialogResult = openFileDialog.ShowDialog();
            if (DialogResult.OK == dialogResult)
            {
                strFileName = openFileDialog.FileName;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The five report flags are read through GetLongFromCP with the same 0, 1, 0 arguments,
        /// and the two file names are copied with TryGetString.
        /// </summary>
        private static void ReadPCTOPTVars(CommandProcessor cp, PCNTRPT_OPTIONS pctRptOpts)
        {
            pctRptOpts.time = GetLongFromCP(cp, g_Percent_Type, 0, 1, 0);
            pctRptOpts.screen = GetLongFromCP(cp, g_Percent_Screen, 0, 1, 0);
            pctRptOpts.printer = GetLongFromCP(cp, g_Percent_Printer, 0, 1, 0);
            pctRptOpts.method = GetLongFromCP(cp, g_Percent_Method, 0, 1, 0);
            pctRptOpts.file = GetLongFromCP(cp, g_Percent_ToFile, 0, 1, 0);

            cp.TryGetString(g_Percent_FileDollar, out pctRptOpts.filestr);
            cp.TryGetString(g_Percent_EventsDollar, out pctRptOpts.intParamFile);
        }

        /// <summary>
        /// Flags use 0, 1, 0 and apex uses 1, 4, 1 as GetLongFromCP arguments.
        /// </summary>
        private static void ReadLSRVars(CommandProcessor cp, out int detail, out int screen, out int file, out int printer, out int method,
            out string filestr, out string intParamFile, out int apex, out double time)
        {
            // Labeled Report option variables
            detail = GetLongFromCP(cp, g_Qual_RepType, 0, 1, 0);
            screen = GetLongFromCP(cp, g_Qual_Screen, 0, 1, 0);
            printer = GetLongFromCP(cp, g_Qual_Printer, 0, 1, 0);
            file = GetLongFromCP(cp, g_Qual_ToFile, 0, 1, 0);
            method = GetLongFromCP(cp, g_Qual_Method, 0, 1, 0);
            apex = GetLongFromCP(cp, g_Qual_Apex, 1, 4, 1);

            cp.TryGetScalar(g_Qual_Time, out double dTime);
            // A time outside 0 to 1000 inclusive is replaced by 0.
            if (dTime >= 0.0 && dTime <= 1000.0)
            {
                time = dTime;
            }
            else
            {
                time = 0.0;
            }

            cp.TryGetString(g_Qual_FileDollar, out filestr);
            cp.TryGetString(g_Qual_EventsDollar, out intParamFile);
        }

        /// <summary>
        /// Empty text or a Top match gives 1, Start gives 0, End gives 2 and anything else -1. Top
        /// is tested first, so a keyword matching more than one name takes the earlier code.
        /// </summary>
        private static void GetPeakLoc(string keyword, out short peakLocChoice)
        {
            if (string.Empty == keyword || IsLeftSubstring(keyword, g_Top))
            {
                peakLocChoice = (short)1;
            }
            else if (IsLeftSubstring(keyword, g_Start))
            {
                peakLocChoice = (short)0;
            }
            else if (IsLeftSubstring(keyword, g_End))
            {
                peakLocChoice = (short)2;
            }
            else     // error condition
            {
                peakLocChoice = (short)(-1);
            }

        }

        private static void SetPeakVars(CommandProcessor cp, Agilent.MassSpectrometry.MSDChem.INTEGRATED_PEAK integratedPeak, double retTime)
        {
            cp.SetScalar(g_Start_Time, integratedPeak.peak_starting_time);
            cp.SetScalar(g_End_Time, integratedPeak.peak_ending_time);
            cp.SetScalar(g_Peak_Width, integratedPeak.width);
            cp.SetScalar(g_AbsPeakHeight, integratedPeak.abs_height);
            cp.SetScalar(g_BslPeakHeight, integratedPeak.height);
            cp.SetScalar(g_Ret_Time, retTime);
            cp.SetScalar(g_Peak_Area, integratedPeak.area);

            // Each scan index is published plus one, so a first_scan of 0 appears as 1.
            cp.SetScalar(g_Start_Scan, (integratedPeak.first_scan + 1));
            cp.SetScalar(g_Scan_Num, (integratedPeak.max_scan + 1));
            cp.SetScalar(g_Stop_Scan, (integratedPeak.last_scan + 1));

            cp.SetString(g_Peak_TypeDollar, integratedPeak.peak_kind);

            cp.SetScalar(g_Pk_Start_Bline, integratedPeak.peak_starting_baseline);
            cp.SetScalar(g_Pk_End_Bline, integratedPeak.peak_ending_baseline);
        }

        private static void pbmio_CorrectFileExt(ref string strLibraryName, string extension)
        {
            // Path.ChangeExtension replaces an existing extension or adds one: "lib.txt" with ".l"
            // gives "lib.l".
            strLibraryName = Path.ChangeExtension(strLibraryName, extension);
        }

        private static void FormatRefSpectrumContents(ref string rContents, int lEntryNumber, string pCompoundName)
        {
            // Entry 12 named "Benzene" gives "#12: Benzene".
            rContents = string.Format("#{0}: {1}", lEntryNumber, pCompoundName);
        }

        /// <summary>
        /// RTE SIDE - This is a helper function that is called from CP_OP_CONNECT.
        /// </summary>
        /// <param name="cpClient"></param>
        private void InitCPConnection(CCpClient cpClient)
        {
            // Commands, functions and operators are registered before the Genie state is set up.
            RegisterCPCommands(cpClient);
            RegisterCPFunctions(cpClient);
            RegisterCPOperators(cpClient);

            // The genie state object
            InitializeGenieState();

            // Make sure we re-initialize ColorScheme
            // set parsed color configuration
            (cpClient.DORMEREXModule as CoreDA).RetrieveColorConfiguration(cpClient.CP);
            // The parsed colour configuration is retrieved into this module before vw_setcolors
            // runs; when reached from CP_OP_CONNECT, the cast module is this same instance.
            vw_setcolors();

            // Set the default position for plots and Genie Control Window
            nw_InitDefaultPosition(cpClient.CP);
        }

        #endregion helper methods
    }
}
