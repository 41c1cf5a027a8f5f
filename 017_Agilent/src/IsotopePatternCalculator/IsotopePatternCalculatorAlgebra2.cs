/*
 * Computes the theoretical isotope pattern of a molecule, or of a raw element-count table, with
 * the same grid algebra as the peak-based calculator. It returns a list of mass and
 * relative-abundance pairs instead of peaks and a profile. Each element with more than one
 * abundant isotope becomes a one-dalton-grid pattern, binomial for two isotopes and built from
 * binary powers of self-convolution for more. These patterns are convolved into a running
 * distribution that keeps a height-weighted mass defect per slot. PackIsotopes then turns the
 * slots into masses with abundances scaled so the largest is 1. All the work happens in a
 * constructor, and no charge or electron-mass correction is applied.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Biochemistry;
using System;

namespace IsotopePatternCalculator
{
    public class IsotopePatternCalculatorAlgebra2
    {
       /// <summary>
       /// Assigned once by a constructor and returned unchanged by Pattern.
       /// </summary>
       readonly IList<IIsotopeLW> m_isotopes;      
        public IsotopePatternCalculatorAlgebra2(Molecule moleculeOfIon)
        {
            // The lowest-isotope mass is used as given, with no electron mass subtracted and no
            // division by a charge.
            double m0 = moleculeOfIon.LowestIsotopeMass;

            //计算字典
            Dictionary<byte, float> elementCounts = new Dictionary<byte, float>();
            SortedList<byte, ushort> naturalElementCounts = moleculeOfIon.NaturalPart.ElementCounts;
            double stdSquared = 0;
            int maxIsotopeCount = 1;
            // Artificial-isotope atoms count toward the mean mass only; they never enter
            // elementCounts and so add no peaks.
            double centroidMass = moleculeOfIon.MassOfArtificialIstopes;
            foreach (byte atomicNumber in naturalElementCounts.Keys)
            {
                ushort count = naturalElementCounts[atomicNumber];
                centroidMass += count * GetCentroidMass(atomicNumber);
                int isotopeCount = PeriodicTable.GetIsotopeCount(atomicNumber);
                if (isotopeCount >= 2)
                {
                    elementCounts.Add(atomicNumber, count);
                    double sd = PeriodicTable.GetIsotopeMassDistributionSD(atomicNumber);
                    stdSquared += sd * sd * count;
                    byte maxIndex = (byte)(isotopeCount - 1);
                    int diffOfNucleon = 1 + PeriodicTable.GetNucleonNumber(atomicNumber, maxIndex) -
                                        PeriodicTable.GetNucleonNumber(atomicNumber, 0);
                    // Each atom of a multi-isotope element can move the pattern by its nucleon
                    // span, which bounds how many slots are reachable.
                    maxIsotopeCount += count * (diffOfNucleon - 1);
                }
            }

            // Covers the mean offset from m0 plus five standard deviations, then caps the result
            // at the reachable span. Example: a mean 1.4 above m0 with stdSquared 0 gives 1 +
            // (int)(1.4 + 5) = 7.
            int pCount = 1 + (int)(centroidMass - m0 + 5 * Math.Sqrt(1 + stdSquared));
            if (pCount > maxIsotopeCount)
            {
                pCount = maxIsotopeCount;
            }

            //计算分布
            m_isotopes = CalculateIsotopePattern(elementCounts, pCount, m0);
        }

        /// <summary>
        /// 这是比较早期的版本，虽然也是代数方法，但是没有考虑元素类型（所有杂质也能加入）
        /// </summary>
        /// <param name="elementCounts">元素列表</param>
        /// <param name="maxPeakCount">最大峰数</param>
        /// <param name="m0">起始质量</param>
        public IsotopePatternCalculatorAlgebra2(IDictionary<byte, float> elementCounts, int maxPeakCount, double m0)
        {
            // Counts, cap and starting mass come straight from the caller. Fractional counts are
            // rounded later in the per-element methods.
            m_isotopes = CalculateIsotopePattern(elementCounts, maxPeakCount, m0);
        }

        public IList<IIsotopeLW> Pattern => m_isotopes;

        /// <summary>
        /// Returns the element's abundance-weighted mean isotope mass, or the only mass when one
        /// isotope is listed.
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

        /// <summary>
        /// 其实比较复杂的，你考虑有的原子比较轻（D） 有的比较重（Au）,离质量中心还比较远，吐血了。当然也可以做的更精细，
        /// 不过实际用的目的是吸收峰积分范围，以及谱图显示范围（不是全谱哪个范围），在这里不做考察
        /// </summary>
        /// <param name="effectiveAtomCounts">元素列表，Dictionary</param>
        /// <param name="maxIsotopeCount">最大峰数为多少</param>
        /// <param name="m0">计算的起始质量</param>
        /// <returns></returns>
        public static IList<IIsotopeLW> CalculateIsotopePattern(IDictionary<byte, float> effectiveAtomCounts,
            int maxIsotopeCount, double m0)
        {
            // Starts from one slot of height 1 and shift 0, so only elements with several abundant
            // isotopes change it.
            double[] distribution = { 1.0 };
            double[] massShifts = { 0.0 };
            foreach (var atomicNumber in effectiveAtomCounts.Keys)
            {
                double[] heights, defects;
                if (GetPatternFromElement(atomicNumber, effectiveAtomCounts[atomicNumber], maxIsotopeCount, out heights,
                    out defects))
                {
                    // Folds each element's pattern into the running distribution, dropping slots
                    // from maxIsotopeCount onward.
                    Convolve(heights, defects, ref distribution, ref massShifts, maxIsotopeCount);
                }
            }

            return PackIsotopes(m0, distribution, massShifts);
        }

      
        /// <summary>
        /// IIsotopLW[]:前面和后面存储的其实是最初的理论分布
        /// </summary>
        /// <param name="m0">起始质量（分布乘在m0上）</param>
        /// <param name="distribution">丰度分布</param>
        /// <param name="defects">质量分布</param>
        /// <returns>原子的峰簇</returns>
        private static IIsotopeLW[] PackIsotopes(double m0, double[] distribution, double[] defects)
        {

            // Slot i maps to mass m0 + i plus its averaged defect. The abundance is divided by the
            // largest slot in double before narrowing to float. Example: heights {0.5, 1.0, 0.25}
            // become 0.5, 1 and 0.25.
            int ncount = distribution.Length;
            double[] masses = new double[ncount];
            double[] rawAbundance = new double[ncount];
            double maxAbun = 0.0;
            for (int i = 0; i < ncount; ++i)
            {
                masses[i] = m0 + i + defects[i];
                double it = distribution[i];
                rawAbundance[i] = it;
                if (maxAbun < it)
                {
                    maxAbun = it;
                }
            }

            var isotopes = new IIsotopeLW[ncount];
            for(var i =0;i<ncount;++i)
            {
                isotopes[i] =new IsotopeLW(masses[i],(float)(rawAbundance[i] / maxAbun));
            }
           
            return isotopes;
        }

        private static void Convolve(double[] heights, double[] shifts, ref double[] accumulatedHeights,
            ref double[] accumulatedShifts, int maxPeakCount)
        {
            // Convolves the two patterns, keeping output slots below maxPeakCount. A slot's defect
            // is the height-weighted mean of the defect sums that land there.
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
                    // key increases with j, so the remaining j values would also fall outside the
                    // kept range.
                    if (key >= pointCount)
                    {
                        break;
                    }
                    double tt = accumulatedHeights[j] * heights[i];
                    distribution[key] += tt;
                    massShifts[key] += tt * (accumulatedShifts[j] + shifts[i]); //偏移了多少
                }
            }

            // Converts weighted defect sums into means. Slots that received no height keep 0,
            // which avoids a division by zero.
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
            // A single abundant isotope contributes no spread, so null arrays and false tell the
            // caller to skip the element.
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
            // The nominal isotope gap is rounded to whole daltons, and the number of binomial
            // terms is one more than the rounded atom count.
            int massDiff = (int)(masses[1] - masses[0] + 0.5);
            int ncount = 1 + (int)(count + 0.5f);
            int pointCount = (ncount - 1) * massDiff + 1;
            if (pointCount > maxPeakCount)
            {
                pointCount = maxPeakCount;
            }

            heights = new double[pointCount];
            massDefects = new double[pointCount];

            double defectDiff = masses[1] - masses[0] - massDiff;
            double intensityRatio = abundances[1] / abundances[0];
            int previousIndex = 0;

            heights[0] = 1.0;
            massDefects[0] = 0;

            for (int index = 1; index < ncount; ++index)
            {
                int ti = previousIndex + massDiff;
                if (ti >= maxPeakCount)
                {
                    break;
                }
                // Term k follows from term k-1 by ratio·(count-k+1)/k and sits k·massDiff slots
                // up. Example: count 3, massDiff 1 and ratio r give {1, 3r, 3r², r³}.
                heights[ti] = heights[previousIndex] * intensityRatio * (count - index + 1) / index;

                // 避免溢出
                if (heights[ti] > float.MaxValue)
                {
                    // Rescales every term written so far by the oversized term, keeping the
                    // ratios. The final packing scales to the tallest slot anyway.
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
            IList<double> masses, IList<double> abundances, out double[] accumulatedHeights,
            out double[] accumulatedShifts)
        {
            double[] heights, massShifts;
            GetElementPattern(masses, abundances, out heights, out massShifts);

            // Rounds the atom count to the nearest integer, raising 0 to 1 so one atom is always
            // added.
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

            // Level i holds the pattern for 2^i atoms, made by convolving level i-1 with its own
            // copy.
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

            // Adds what the top power did not cover, one power at a time. Example: 6 atoms use
            // level 2 (4 atoms), then a remainder of 2 adds level 1.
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
            // Doubles 1 index times; this matches the level sizes in muls.
            int tempResult = 1;
            for (int i = 0; i < index; i++)
            {
                tempResult *= 2;
            }
            return tempResult;
        }

        private static int Max2Power(int count)
        {
            // Returns the exponent of the largest power of two not above count, e.g. 6 gives 2 and
            // 1 gives 0.
            int retVal = 0;
            int i = 1;
            while (i <= count)
            {
                ++retVal;
                i *= 2;
            }
            return retVal - 1;
        }

        //用于多同位素原子的计算
        private static void GetElementPattern(IList<double> masses, IList<double> abundances,
            out double[] heights, out double[] defects)
        {
            // Places each isotope of one atom in the slot given by its rounded offset from the
            // first mass, with the leftover fraction as its defect. The last mass sets the array
            // length, so it is expected to be the heaviest.
            int pCount = masses.Count;
            double m0 = masses[0];
            int count = 1 + (int)(masses[pCount - 1] - m0 + 0.5);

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
            // Keeps only isotopes with positive abundance, with mass and abundance lists aligned
            // by index. The returned count picks the branch in GetPatternFromElement.
            nonTrivalMasses = new List<double>(count);
            nonZeroAbundance = new List<double>(count);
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
    }
}
