/*
 * Three SpectrumData variants store a spectrum as parallel m/z and abundance arrays of different
 * numeric types: double over float, double over int, and float over float. Each one sums the
 * abundances at the m/z values a chromatogram filter includes. Each also adds included points into
 * a dictionary keyed by exact m/z, so several spectra can be merged. Count comes from the
 * abundance array while the loops run over the m/z array, so both arrays must have the same
 * length.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Presents a spectrum with data as doubles over floats.
    /// </summary>
    internal class SpectrumDataDF : SpectrumData
    {
        private double[] mz;
        private float[] abundance;

        /// <summary>
        /// Wraps a single point in one-element arrays.
        /// </summary>
        internal SpectrumDataDF(double mz, float abundance)
        {
            this.mz = new double[] {mz};
            this.abundance = new float[] {abundance};
        }
        /// <summary>
        /// Keeps the given arrays rather than copying them, so later changes the caller makes to
        /// them show through.
        /// </summary>
        internal SpectrumDataDF(double[] mz, float[] abundance)
        {
            this.mz = mz;
            this.abundance = abundance;
        }

        /// <summary>
        /// Sums in double, so float abundances are widened before they are added; points the filter
        /// excludes are skipped.
        /// </summary>
        internal override double GetSummedYValue(ChromatogramFilter filter)
        {
            double uvalue = 0;
            for (int i = 0; i < mz.Length; i++)
            {
                if (filter.Includes(mz[i]))
                    uvalue += abundance[i];
            }
            return uvalue;
        }

        /// <summary>
        /// Points with exactly the same m/z are summed; for example, a key 200.5 holding 10 plus a
        /// new point at 200.5 with 5 gives 15. M/z values that differ in any bit become separate
        /// keys, and specFilter decides which points take part.
        /// </summary>
        internal override void AccumulateSpectrum(Dictionary<double, double> spectrum, SpectrumFilter specFilter)
        {
            double currentMz;

            for (int i = 0; i < mz.Length; i++)
            {
                currentMz = mz[i];

                if (specFilter.Includes(currentMz))
                {
                    double currentValue = 0;
                    if (spectrum.TryGetValue(currentMz, out currentValue))
                    {
                        spectrum[currentMz] = currentValue + abundance[i];
                    }
                    else
                    {
                        spectrum.Add(currentMz, abundance[i]);
                    }
                }
            }
        }

        #region Overridden properties and methods

        public override int Count
        {
            get { return abundance.Length; }
        }

        /// <summary>
        /// Returns the stored array itself, so writing into it changes this spectrum.
        /// </summary>
        public override double[] MZValues
        {
            get { return mz; }
        }

        public override double GetMZValueAt(int index)
        {
            return mz[index];
        }

        public override double this[int index]
        {
            get { return abundance[index]; }
        }

        #endregion
    }

    /// <summary>
    /// Presents a spectrum with data as doubles over integer intensities.
    /// </summary>
    internal class SpectrumDataDI : SpectrumData
    {
        private double[] mz;
        private int[] abundance;

        internal SpectrumDataDI(double mz, int abundance)
        {
            this.mz = new double[] { mz };
            this.abundance = new int[] { abundance };
        }
        internal SpectrumDataDI(double[] mz, int[] abundance)
        {
            this.mz = mz;
            this.abundance = abundance;
        }

        /// <summary>
        /// Each int abundance is widened to double before it is added, so the running total cannot
        /// overflow the int range.
        /// </summary>
        internal override double GetSummedYValue(ChromatogramFilter filter)
        {
            double uvalue = 0;
            for (int i = 0; i < mz.Length; i++)
            {
                if (filter.Includes(mz[i]))
                    uvalue += abundance[i];
            }
            return uvalue;
        }

        internal override void AccumulateSpectrum(Dictionary<double, double> spectrum, SpectrumFilter specFilter)
        {
            double currentMz;

            for (int i = 0; i < mz.Length; i++)
            {
                currentMz = mz[i];

                if (specFilter.Includes(currentMz))
                {
                    double currentValue = 0;
                    if (spectrum.TryGetValue(currentMz, out currentValue))
                    {
                        spectrum[currentMz] = currentValue + abundance[i];
                    }
                    else
                    {
                        spectrum.Add(currentMz, abundance[i]);
                    }
                }
            }
        }

        #region Overridden properties and methods

        public override int Count
        {
            get { return abundance.Length; }
        }

        /// <summary>
        /// As in SpectrumDataDF, the stored array is returned, not a copy.
        /// </summary>
        public override double[] MZValues
        {
            get { return mz; }
        }

        public override double GetMZValueAt(int index)
        {
            return mz[index];
        }

        public override double this[int index]
        {
            get { return abundance[index]; }
        }

        #endregion
    }

    /// <summary>
    /// Presents a spectrum with data as floats over floats.
    /// </summary>
    internal class SpectrumDataFF : SpectrumData
    {
        /// <summary>
        /// Both arrays use 4-byte floats, half the size of doubles, at the cost of m/z precision.
        /// </summary>
        private float[] mz;
        private float[] abundance;

        internal SpectrumDataFF(float mz, float abundance)
        {
            this.mz = new float[] { mz };
            this.abundance = new float[] { abundance };
        }
        internal SpectrumDataFF(float[] mz, float[] abundance)
        {
            this.mz = mz;
            this.abundance = abundance;
        }

        internal override double GetSummedYValue(ChromatogramFilter filter)
        {
            double uvalue = 0;
            for (int i = 0; i < mz.Length; i++)
            {
                if (filter.Includes(mz[i]))
                    uvalue += abundance[i];
            }
            return uvalue;
        }

        /// <summary>
        /// Each float m/z is widened to double before the lookup, so it merges only with a key of
        /// exactly that widened value, which a double m/z with the same nominal value need not
        /// equal.
        /// </summary>
        internal override void AccumulateSpectrum(Dictionary<double, double> spectrum, SpectrumFilter specFilter)
        {
            double currentMz;

            for (int i = 0; i < mz.Length; i++)
            {
                currentMz = mz[i];

                if (specFilter.Includes(currentMz))
                {
                    double currentValue = 0;
                    if (spectrum.TryGetValue(currentMz, out currentValue))
                    {
                        spectrum[currentMz] = currentValue + abundance[i];
                    }
                    else
                    {
                        spectrum.Add(currentMz, abundance[i]);
                    }
                }
            }
        }

        #region Overridden properties and methods

        public override int Count
        {
            get { return abundance.Length; }
        }

        public override double[] MZValues
        {
            get 
            {
                // Array.Copy widens each float into a new double array, so callers get a copy and
                // every read allocates.
                double[] dblMZValues = new double[mz.Length];
                    System.Array.Copy(mz, dblMZValues, mz.Length);
                return dblMZValues;
            }
        }

        public override double GetMZValueAt(int index)
        {
            // Widened from float to double on return.
            return mz[index];
        }

        public override double this[int index]
        {
            get { return abundance[index]; }
        }

        #endregion
    }
}
