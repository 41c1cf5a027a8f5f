/*
 * Holds a spectrum as a list of peaks whose masses are rounded to twentieths of a mass unit, and
 * supports appending peaks and adjusting their abundances. A separate live count marks how many
 * list entries are in use. StartOver resets that count but keeps the peak objects, so later
 * AppendPeak calls overwrite them in place before adding new ones. GetData turns the live peaks
 * back into mass and intensity arrays.
 */
using System;
using System.Collections.Generic;

namespace CoreDA
{
    public class FMSPEAK
    {
        public UInt32 u32Mass20ths;
        public double dAbund;

        public FMSPEAK(double dMassAMU, double dIntensity)
        {
            // For example, 100.03 AMU times 20 gives 2000.6, which is stored as 2001.
            u32Mass20ths = (UInt32)Math.Round(dMassAMU * 20.0);
            dAbund = dIntensity;
        }

        public FMSPEAK(UInt32 u32Mass20ths, double dIntensity)
        {
            this.u32Mass20ths = u32Mass20ths;
            dAbund = dIntensity;
        }
    }

    public class SPECMATH_MEMHANDLE
    {
        int nextIndex;
        List<FMSPEAK> Peak;

        const int SPECMATH_HEADROOM_SIZE = 50;
        
        public SPECMATH_MEMHANDLE()
        {
            Peak = new List<FMSPEAK>();
        }
        public SPECMATH_MEMHANDLE(double[] mz, double[] intensity)
        {
            Peak = new List<FMSPEAK>(mz.Length);
            // Values beyond the shorter array's length are ignored.
            int len = Math.Min(mz.Length, intensity.Length);
            for (int index = 0; index < len; ++index)
            {
                var fmsPeak = new FMSPEAK(mz[index], intensity[index]);
                Peak.Add(fmsPeak);
            }
            nextIndex = len;
        }


        public double GetAbundance(int index)
        {
            // Indices at or past the live count read as zero instead of throwing.
            if (index >= nextIndex)
                return 0.0;
            return Peak[index].dAbund;
        }

        public UInt32 GetMz20ths(int index)
        {
            if (index >= nextIndex)
                return 0;
            return Peak[index].u32Mass20ths;
        }

        public int nPeaks { get { return nextIndex; } }

        public void EnlargeSumSpectrum(int nPeaks)
        {
            // Only reserves list capacity; the live count and stored peaks are unchanged.
            Peak.Capacity = nPeaks + SPECMATH_HEADROOM_SIZE;
        }

        public void AppendPeak(
                UInt32 u32Mass20ths, double dAbund)
        {
            int nMem = Peak.Count;
            // Entries left over after StartOver are reused before the list grows.
            if (nextIndex >= nMem)
            {
                FMSPEAK fmsPeak = new FMSPEAK(u32Mass20ths, dAbund);
                Peak.Add(fmsPeak);     
            }
            else
            {
                Peak[nextIndex].dAbund = dAbund;
                Peak[nextIndex].u32Mass20ths = u32Mass20ths;
            }
            ++nextIndex;
        }

        public void IncreaseAbundance(
                int   index,
                double dIncrementalAbundance)
        {
            // Indexes the list directly, so the index must be below the list count.
            Peak[index].dAbund += dIncrementalAbundance;
        }

        public void DivideAbundance(
                int   index,
                double dDivisor)
        {
            // A zero divisor leaves the abundance unchanged.
            if (0 != dDivisor)
                Peak[index].dAbund /= dDivisor;
        }

        public void ClearPeaks()
        {
            // Unlike StartOver, this discards the peak objects.
            Peak.Clear();
            nextIndex = 0;
        }
        internal void StartOver()
        {
            nextIndex = 0;
        }

        internal void GetData(out double[] mz, out double[] intensity)
        {
            mz = null;
            intensity = null;
            if (Peak == null || Peak.Count == 0 || nextIndex == 0)
                return;
            var nPeaks = Math.Min(nextIndex, Peak.Count);
            mz = new double[nPeaks];
            intensity = new double[nPeaks];
            for (int index = 0; index < nPeaks; ++index)
            {
                // Reverses the rounding, so 2001 becomes 100.05.
                mz[index] = Peak[index].u32Mass20ths / 20.0;
                intensity[index] = Peak[index].dAbund;
            }

        }
    }

}
