/*
 * Computes a molecule's theoretical isotope peaks by algebra. Each element with more than one
 * abundant isotope becomes a pattern on a one-dalton grid: a binomial series for two isotopes, or
 * repeated self-convolution for more. These patterns are convolved together, keeping a
 * height-weighted mass defect for each grid slot. The result is packed into peaks scaled so the
 * tallest is 1 and divided by the absolute charge. The constructors fill m_isotopePeaks once, and
 * the m/z summary properties read it directly. The sampled profile and its start, step and margin
 * stay unset until the first read of Spectrum, StartMZ, DeltaMZ or SignalEnd, which runs
 * CalculateSpectrum once and keeps the result.
 */
using System;
using System.Collections.Generic;
using Biochemistry;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;

namespace IsotopePatternCalculator
{
    public class IsotopePatternCalculatorAlgebra:CalculatorBase, IIsotopePattern
    {
        readonly IsotopePatternCalculatorParameters m_userParameters;
        readonly PeakList m_isotopePeaks;
        /// <summary>
        /// Stays null until CalculateSpectrum runs, and the spectrum properties use that null as
        /// their cue to compute it.
        /// </summary>
        double[] m_spectrum;
        /// <summary>
        /// The -1 and NaN starting values only mean "not yet computed"; they are replaced together
        /// with m_spectrum.
        /// </summary>
        double m_deltaMZ = -1;
        double m_startMZ = double.NaN;
        double m_margin = -1;

        /// <summary>
        /// Builds the element table from the molecule's natural part and estimates how many grid
        /// slots are worth keeping. It then computes the pattern from the lowest isotope mass and
        /// stores peaks divided by the magnitude of z.
        /// </summary>
        public IsotopePatternCalculatorAlgebra(Molecule molecule, short z, IsotopePatternCalculatorParameters userParameter)
        {
            m_userParameters = userParameter;
            Z = z;
            // A positive z subtracts z electron masses here; dividing by the magnitude of z
            // happens only when the peaks are stored below.
            var m0 = molecule.LowestIsotopeMass - z * Constants.ElectronMass; //后面考虑Z的绝对值。

            //计算字典
            Dictionary<byte, float> elementCounts = new Dictionary<byte, float>();
            SortedList<byte, ushort> naturalElementCounts = molecule.NaturalPart.ElementCounts;
            double stdSquared = 0.0;
            int maxPeakCount = 1;
            // Artificial-isotope atoms add their mass to the centroid but never enter
            // elementCounts, so they add no spread to the pattern.
            double centroidMass = molecule.MassOfArtificialIstopes;
            foreach (byte atomicNumber in naturalElementCounts.Keys)
            {
                ushort count = naturalElementCounts[atomicNumber];
                centroidMass += count * GetCentroidMass(atomicNumber);
                int isotopeCount = PeriodicTable.GetIsotopeCount(atomicNumber);
                // Only elements listed with two or more isotopes are kept. A listed isotope may
                // still have zero abundance, and GetPatternFromElement filters those out later.
                if (isotopeCount >= 2)
                {
                    elementCounts.Add(atomicNumber, count);
                    double sd = PeriodicTable.GetIsotopeMassDistributionSD(atomicNumber);
                    // Per-element variances are added, weighted by atom count.
                    stdSquared += sd * sd * count;
                    byte maxIndex = (byte)(isotopeCount - 1);
                    int diffOfNucleon = 1 + PeriodicTable.GetNucleonNumber(atomicNumber, maxIndex) -
                                        PeriodicTable.GetNucleonNumber(atomicNumber, 0);
                    // diffOfNucleon - 1 is the nucleon span between the lightest and heaviest
                    // listed isotope, which is the furthest one atom can move the pattern. For
                    // example, a span of 2 with 3 atoms adds 6 slots.
                    maxPeakCount += count * (diffOfNucleon - 1);
                }
            }

            // The slot count is the distance from m0 to the mean mass plus five standard
            // deviations (1 is added under the root), capped by the largest possible span.
            // Example: a centroid 2.3 above m0 with stdSquared 3 gives 1 + (int)(2.3 + 5·2) = 13
            // slots.
            int pCount = 1 + (int)(centroidMass - m0 + 5 * Math.Sqrt(1 + stdSquared));
            if (pCount > maxPeakCount)
            {
                pCount = maxPeakCount;
            }

            //计算分布
            SpectralPeak[] peaks = CalculateIsotopePattern(elementCounts, pCount, m0);

            //设定结果
            int absZ = Z != 0 ? Z : 1;
            // A charge of zero is treated as 1 so neutral molecules keep their mass. The sign is
            // dropped so every m/z stays positive.
            if (absZ < 0)
            {
                absZ = -absZ;
            }

            m_isotopePeaks = new PeakList();
            foreach (var item in peaks)
            {
                // Each slot's mass is divided by the charge magnitude to give m/z; heights stay as
                // packed, with the tallest equal to 1.
                var x = item.CentroidMZ / absZ;
                var peak = new Peak2D(x, x, item.Height);
                m_isotopePeaks.Add(peak);
            }
        }

        /// <summary>
        /// 这是比较早期的版本，虽然也是代数方法，但是没有考虑元素类型（所有杂质也能加入）
        /// </summary>
        /// <param name="elementCounts">元素列表</param>
        /// <param name="maxPeakCount">最大峰数</param>
        /// <param name="m0">起始质量</param>
        public IsotopePatternCalculatorAlgebra(Dictionary<byte, float> elementCounts, int maxPeakCount, double m0, IsotopePatternCalculatorParameters userParameter)
        {
            // Z is not assigned in this constructor, so it stays 0 and absZ below becomes 1. The
            // caller's m0 and counts are used as given, with no charge correction. Fractional
            // counts are rounded inside the per-element methods.
            m_userParameters = userParameter;
            SpectralPeak[] peaks = CalculateIsotopePattern(elementCounts, maxPeakCount, m0);
            int absZ = Z == 0 ? 1 : Z;
            if (absZ < 0)
            {
                absZ = -absZ;
            }

            m_isotopePeaks = new PeakList();
            foreach (var item in peaks)
            {
                var x = item.CentroidMZ / absZ;
                var peak = new Peak2D(x, x, item.Height);
                m_isotopePeaks.Add(peak);
            }
        }

        /// <summary>
        /// Returns the abundance-weighted mean isotope mass of one element. An element with a
        /// single listed isotope returns that mass directly, and abundances need not sum to 1
        /// because their sum is divided out.
        /// </summary>
        private static double GetCentroidMass(byte atomicNumber)
        {
            double[] masses, relativeAbundances;
            PeriodicTable.GetIsotopeDistribution(atomicNumber, out masses, out relativeAbundances);
            int length = masses.Length;
            if (length == 1)
            {
                return masses[0];
            }
            double sumT = 0;
            double sumA = 0;
            for (int i = 0; i < length; i++)
            {
                sumT += masses[i] * relativeAbundances[i];
                sumA += relativeAbundances[i];                
            }
            return sumT / sumA;
        }

        //计算出数据前，以下属性是未定义的---------
        public double MZMono => m_isotopePeaks[0].Location;

        /// <summary>
        /// Gives the intensity-weighted mean location of the stored peaks.
        /// </summary>
        public double MZCentroid
        {
            get
            {
                double sumT = 0;
                double sumA = 0;
                foreach (Peak peak in m_isotopePeaks)
                {
                    double height = peak.Intensity;
                    sumT += peak.Location * height;
                    sumA += height;
                }
                return sumT / sumA;
            }
        }

        /// <summary>
        /// Gives the location of the tallest peak. On ties the first one wins because the test is
        /// strict, and -1 comes back if no height exceeds 0.
        /// </summary>
        public double MZAtMax
        {
            get
            {
                double h = 0;
                double m = -1.0;
                foreach (Peak peak in m_isotopePeaks)
                {
                    if (peak.Height > h)
                    {
                        h = peak.Height;
                        m = peak.Location;
                    }
                }
                return m;
            }
        }

        public int Z { get; }

        /// <summary>
        /// Gives the intensity-weighted variance of peak locations about MZCentroid, in squared
        /// m/z. Fewer than two peaks give 0 without any division.
        /// </summary>
        public double MZStandardDeviationSquared
        {
            get
            {              
                if (m_isotopePeaks.Length < 2)
                {
                    return 0.0;
                }
                else
                {                   
                    double centroid = MZCentroid;
                    double sum = 0;
                    double sumIntensity = 0;
                    foreach(Peak peak in m_isotopePeaks)
                    {
                        double diff = peak.Location - centroid;
                        double height = peak.Intensity;
                        sum += diff * diff * height;
                        sumIntensity += height;
                    }
                    return sum / sumIntensity;                    
                }
            }
        }

        public double[] Spectrum
        {
            get
            {
                if (m_spectrum == null)
                {
                    CalculateSpectrum();
                }
                return m_spectrum;
            }
        }

        public double StartMZ
        {
            get
            {
                if (m_spectrum == null)
                {
                    CalculateSpectrum();
                }
                return m_startMZ;
            }
        }

        public double DeltaMZ
        {
            get
            {
                if (m_spectrum == null)
                {
                    CalculateSpectrum();
                }
                return m_deltaMZ;
            }
        }

        /// <summary>
        /// Returns the index of the last sample, one less than the length of Spectrum.
        /// </summary>
        public int SignalEnd
        {
            get
            {
                if (m_spectrum == null)
                {
                    CalculateSpectrum();
                }
                return m_spectrum.Length - 1;
            }
        }


        public PeakList Peaks => m_isotopePeaks;

        #region 设定分布边界，计算分布
        /// <summary>
        /// 其实比较复杂的，你考虑有的原子比较轻（D） 有的比较重（Au）,离质量中心还比较远，吐血了。当然也可以做的更精细，
        /// 不过实际用的目的是吸收峰积分范围，以及谱图显示范围（不是全谱哪个范围），在这里不做考察
        /// </summary>
        /// <param name="effectiveAtomCounts">元素列表，Dictionary</param>
        /// <param name="maxPeakCount">最大峰数为多少</param>
        /// <param name="m0">计算的起始质量</param>
        /// <returns></returns>
        internal static SpectralPeak[] CalculateIsotopePattern(Dictionary<byte, float> effectiveAtomCounts,
            int maxPeakCount, double m0)
        {
            // Starts from one slot of height 1 and shift 0, which leaves Convolve's other input
            // unchanged. A table holding only single-isotope elements therefore yields one peak at
            // m0.
            double[] distribution = { 1.0 };
            double[] massShifts = { 0.0 };
            // A slot's sum uses only input slots at or below its own index, so cutting slots at
            // maxPeakCount never changes the slots that are kept.
            foreach (var atomicNumber in effectiveAtomCounts.Keys)
            {
                double[] heights, defects;
                if (GetPatternFromElement(atomicNumber, effectiveAtomCounts[atomicNumber], maxPeakCount, out heights,
                    out defects))
                {
                    Convolve(heights, defects, ref distribution, ref massShifts, maxPeakCount);
                }
            }

            return PackPeaks(m0, distribution, massShifts);
        }

        /// <summary>
        /// 计算原子分布的核心代码
        /// </summary>
        /// <param name="atomicNumber"></param>
        /// <param name="count"></param>
        /// <param name="maxPeakCount"></param>
        /// <param name="heights"></param>
        /// <param name="massDefects"></param>
        /// <returns></returns>
        private static bool GetPatternFromElement(byte atomicNumber, float count, int maxPeakCount, out double[] heights,
            out double[] massDefects)
        {
            heights = null;
            massDefects = null;
            IList<double> masses, abundances;
            int nonZeroAbundances = GetElementDistribution(atomicNumber, out masses, out abundances);
            // An element with one abundant isotope cannot widen the pattern (its mass is already
            // in m0), so it returns false with null arrays and is skipped.
            if (nonZeroAbundances == 1)
            {
                return false;
            }
            if (nonZeroAbundances == 2)
            {
                GetPatternForTwoIsotopeElement(count, maxPeakCount, masses, abundances, out heights, out massDefects);
            }    
            else
            {
                GetPatternForMutiIsotopeElement(count, maxPeakCount, masses, abundances, out heights, out massDefects);
            }
            return true;
        }

        //计算2个稳定同位素的原子（如Cl，Br），前面替换用的是有效数，这里计算用的是原子数
        private static void GetPatternForTwoIsotopeElement(float count, int maxPeakCount, IList<double> masses,
            IList<double> abundances, out double[] heights, out double[] massDefects)
        {
            // massDiff is the rounded nominal gap between the two isotopes. ncount is the rounded
            // atom count plus one, which is the number of binomial terms.
            int massDiff = (int)(masses[1] - masses[0] + 0.5);
            int ncount = 1 + (int)(count + 0.5f);
            int pointCount = (ncount - 1) * massDiff + 1;
            if (pointCount > maxPeakCount)
            {
                pointCount = maxPeakCount;
            }

            heights = new double[pointCount];
            massDefects = new double[pointCount];

            // defectDiff is the exact gap minus the nominal gap. It is added once for each heavy
            // isotope in a slot.
            double defectDiff = masses[1] - masses[0] - massDiff;
            double intensityRatio = abundances[1] / abundances[0];
            int previousIndex = 0;

            heights[0] = 1.0;
            massDefects[0] = 0;

            // Uses the binomial recurrence: term k is term k-1 times ratio·(count-k+1)/k, placed
            // k·massDiff slots up, with the slots between left at 0. The unrounded count is used
            // here. Example: count 2, massDiff 2 and ratio r give heights {1, 0, 2r, 0, r²} and
            // defects {0, 0, d, 0, 2d}.
            for (int index = 1; index < ncount; ++index)
            {
                int ti = previousIndex + massDiff;
                // pointCount is at most maxPeakCount, so a term landing at or beyond that index
                // ends the series before it is written.
                if (ti >= maxPeakCount)
                {
                    break;
                }
                heights[ti] = heights[previousIndex] * intensityRatio * (count - index + 1) / index;

                // 避免溢出
                if (heights[ti] > float.MaxValue)
                {
                    // Dividing every term so far by the oversized one makes the newest term 1.
                    // Only the ratios matter, because PackPeaks rescales to the tallest slot.
                    var vt = heights[ti];
                    for (int l = 0; l <= ti; ++l)
                    {
                        heights[l] /= vt;
                    }
                }
                massDefects[ti] = massDefects[previousIndex] + defectDiff;
                previousIndex = ti;
            }
        }

        //用于多同位素原子的计算
        private static void GetElementPattern(IList<double> masses, IList<double> abundances,
            out double[] heights, out double[] defects)
        {           
            // Builds the pattern of one atom. Each isotope goes to the slot given by its rounded
            // offset from the first mass, with the exact-minus-nominal remainder as its defect.
            // The last mass is taken as the heaviest.
            int pCount = masses.Count;
            double m0 = masses[0];
            int count = 1 + (int)(masses[pCount - 1] - m0  + 0.5);            

            heights = new double[count];
            defects = new double[count];

            for (int ip = 0; ip < pCount; ip++)
            {
                int key = (int)(masses[ip] - m0 + 0.5);
                heights[key] = abundances[ip];
                defects[key] = masses[ip] - key - m0;
            }            
        }

       /// <summary>
       /// 计算含有若干个多同位素原子的分布
       /// </summary>
       /// <param name="effectiveCount">元素有效数</param>
       /// <param name="maxPeakCount">最大峰数</param>
       /// <param name="masses">每个同位素的质量</param>
       /// <param name="abundances">每个同位素的丰度</param>
       /// <param name="accumulatedHeights">返回的分配</param>
       /// <param name="accumulatedShifts">返回的峰簇质量修偏</param>
        private static void GetPatternForMutiIsotopeElement(float effectiveCount, int maxPeakCount,
            IList<double> masses, IList<double> abundances, out double[] accumulatedHeights, out double[] accumulatedShifts)
        {      
            double[] heights, massShifts;
            GetElementPattern(masses, abundances, out heights, out massShifts);

            // Rounds the count to the nearest integer. A count below 0.5 becomes 1, so the element
            // still contributes one atom.
            int count = (int)(effectiveCount + 0.5f);
            if (count == 0)
            {
                count = 1;
            }

            accumulatedHeights = (double[])heights.Clone();
            accumulatedShifts = (double[])massShifts.Clone();

            if (count == 1)
            {
                return;
            }

            // Uses binary powers: muls[i] holds the pattern for 2^i atoms. Each level starts as a
            // copy of the level below and is replaced by Convolve with the convolution of the two,
            // which doubles the atom count.
            int maxIndex = Max2Power(count);
            var muls = new double[maxIndex + 1][];
            var muls2 = new double[maxIndex + 1][];
            muls[0] = (double[])heights.Clone();
            muls2[0] = (double[])massShifts.Clone();

            for (var i = 1; i <= maxIndex; ++i)
            {
                muls[i] = (double[])muls[i - 1].Clone();
                muls2[i] = (double[])muls2[i - 1].Clone();
                Convolve(muls[i - 1], muls2[i - 1], ref muls[i], ref muls2[i], maxPeakCount);
            }

            accumulatedHeights = (double[])muls[maxIndex].Clone();
            accumulatedShifts = (double[])muls2[maxIndex].Clone();

            // Adds the remaining atoms by the binary digits of count, largest first. Example: 13
            // starts from level 3 (8 atoms); the remainder 5 adds level 2 (4), and the remainder 1
            // adds level 0 (1), for 13 in total.
            int count2 = count - Power2(maxIndex);
            while (count2 > 0)
            {
                maxIndex = Max2Power(count2);
                Convolve(muls[maxIndex], muls2[maxIndex], ref accumulatedHeights, ref accumulatedShifts, maxPeakCount);
                count2 -= Power2(maxIndex);
            }
        }

        /// <summary>
        ///  返回2的幂数
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private static int Power2(int index)
        {
            // Computes 2^index by repeated doubling; an index of 0 gives 1.
            int tempResult = 1;
            for (int i = 0; i < index; i++)
            {
                tempResult *= 2;
            }
            return tempResult;
        }

        private static int Max2Power(int count)
        {
            // Returns floor(log2 count) for a positive count. For 5, i passes 1, 2 and 4, so
            // retVal reaches 3 and 2 is returned. A count of 0 gives -1, but callers here pass
            // only positive counts.
            int retVal = 0;
            int i = 1;
            while (i <= count)
            {
                ++retVal;
                i *= 2;
            }
            return retVal - 1;
        }

        /// <summary>
        /// 提取原子同位素的丰度分布，去除0丰度的同位素
        /// </summary>
        /// <param name="atomicNumber">原子序</param>
        /// <param name="nonTrivalMasses">非0丰度同位素组成</param>
        /// <param name="nonZeroAbundance">非0丰度项的丰度组成</param>
        /// <returns>非0丰度项的个数</returns>
        private static int GetElementDistribution(byte atomicNumber, out IList<double> nonTrivalMasses,
            out IList<double> nonZeroAbundance)
        {          
            double[] massNuri, relAbundance;            
            PeriodicTable.GetIsotopeDistribution(atomicNumber, out massNuri, out relAbundance);
            int count = massNuri.Length;
            nonTrivalMasses = new List<double>(count);
            nonZeroAbundance = new List<double>(count);
            // Drops zero-abundance isotopes while keeping masses and abundances paired by index.
            // The returned count picks the branch in GetPatternFromElement.
            for (int i = 0; i < count; i++)
            {
                if (relAbundance[i] > 0.0)
                {                 
                    nonZeroAbundance.Add(relAbundance[i]);
                    nonTrivalMasses.Add(massNuri[i]);
                }
            }
            return nonZeroAbundance.Count;
        }

        /// <summary>
        /// SpectralPeak[]:峰簇
        /// 这里存储的其实是最初的理论分布
        /// </summary>
        /// <param name="m0">起始质量（分布乘在m0上）</param>
        /// <param name="distribution">丰度分布</param>
        /// <param name="defects">质量分布</param>
        /// <returns>原子的峰簇</returns>
        private static SpectralPeak[] PackPeaks(double m0, double[] distribution, double[] defects)
        {
            // Slot i becomes a peak at m0 + i plus its mean defect, so slot 2 with defect 0.004
            // lands at m0 + 2.004. Empty slots remain as peaks with height 0.
            int ncount = distribution.Length;
            var peaks = new SpectralPeak[ncount];
            double max = 0.0;
            for (int i = 0; i < ncount; ++i)
            {
                peaks[i].CentroidMZ = m0 + i + defects[i];
                double height = distribution[i];
                peaks[i].Height = (float)height;
                if (max < height)
                {
                    max = height;
                }
            }
           //归一化
            for (int i = 0; i < ncount; ++i)
            {
                // Dividing by the largest height makes the tallest peak exactly 1.
                peaks[i].Height /= (float)max;
            }

            return peaks;
        }

        private static void Convolve(double[] heights, double[] shifts, ref double[] accumulatedHeights, ref double[] accumulatedShifts, int maxPeakCount)
        {
            // Performs a discrete convolution of two slot patterns, truncated at maxPeakCount.
            // Each output slot also carries the height-weighted mean of the summed defects. New
            // arrays replace the ref arguments, and the inputs are only read.
            int ncc = accumulatedHeights.Length;
            int mCount = heights.Length;
            int pointCount = ncc + mCount - 1;
            if (pointCount > maxPeakCount)
            {
                pointCount = maxPeakCount;
            }
            var distribution = new double[pointCount];
            var massShifts = new double[pointCount];

            for (int i = 0; i < mCount; ++i)
            {
                for (int j = 0; j < ncc; ++j)
                {
                    int key = i + j;
                    // key grows with j, so once it passes the cap the rest of this row is also out
                    // of range.
                    if (key >= pointCount)
                    {
                        break;
                    }
                    double tt = accumulatedHeights[j] * heights[i];
                    distribution[key] += tt;
                    massShifts[key] += tt * (accumulatedShifts[j] + shifts[i]);   //偏移了多少
                }
            }
            
            // Turns the summed weighted shifts into a mean, while empty slots keep shift 0.
            // Example: a slot receiving 0.5 at shift 0.01 and 0.2 at shift 0.02 ends with height
            // 0.7 and shift (0.005+0.004)/0.7 ≈ 0.01286.
            for (int k = 0; k < pointCount; k++)
            {
                if (distribution[k] != 0.0)
                {
                    massShifts[k] /= distribution[k];
                }
            }
            accumulatedHeights = distribution;
            accumulatedShifts = massShifts;
        }
        #endregion 设定分布边界，计算分布.
        /// <summary>
        /// 显示的是数据点的分布，不是Peaks间距.
        /// </summary>
        private void CalculateSpectrum()
        {
            // The sample grid starts one margin below the monoisotopic m/z and steps by a tenth of
            // the peak width there. It runs past the last peak by the same margin. The width taken
            // at the monoisotopic m/z is used for every peak.
            double x = MZMono;
            double w = m_userParameters.PeakWidthFunction.Y(x);
            m_margin = GetMargin(m_isotopePeaks.LocationSpan + 1, w);
            m_startMZ = x - m_margin;
            m_deltaMZ = w / 10;
            int spectrumLength = 1 + (int)((2 * m_margin + m_isotopePeaks.LocationSpan) / m_deltaMZ);
            m_spectrum = new double[spectrumLength];

            // With sigma = 0.600561204·w, exp(-u²) equals 0.5 at an offset of ±w/2, because
            // (0.5/0.600561204)² ≈ ln 2. So w is each peak's full width at half height.
            double sigma = w * 0.600561204;
            for (int i = 0; i < spectrumLength; ++i)
            {
                double mz = i * m_deltaMZ + m_startMZ;
                double y = 0;
                // Each sample is the sum of every peak's Gaussian, scaled by that peak's height.
                foreach(Peak peak in m_isotopePeaks)
                {
                    double u = (mz - peak.Location) / sigma;
                    y += peak.Height * Math.Exp(-u * u);
                }
                m_spectrum[i] = y;
            }
        }
    }
}
