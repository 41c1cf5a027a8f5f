using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Represents a spectrum with stepped M/Z increments.
    /// </summary>
    public abstract class SteppedSpectrumData : SpectrumData
    {
        private double mzStart;
        private double mzStep;
        /// <summary>
        /// Built lazily by MZValues. Until then each m/z is derived from mzStart and mzStep.
        /// </summary>
        private double[] mzValues; // don't initialize if possible...

        internal SteppedSpectrumData(double mzStart, double mzStep)
        {
            this.mzStart = mzStart;
            this.mzStep = mzStep;
        }

        /// <summary>
        /// Retrieve the summed Y value using the specified chromatogram filter.
        /// </summary>
        /// <param name="chromFilter">An instance of ChromatogramFilter.</param>
        /// <returns>The summed Y value.</returns>
        internal override double GetSummedYValue(ChromatogramFilter chromFilter)
        {
            double uvalue = 0;
            for (int i = 0; i < chromFilter.MzFilter.Count; i++)
            {
                DoubleRange range = chromFilter.MzFilter[i];
                // Rounding start up and end down keeps only points inside the range. Example:
                // start 100, step 0.5 and range 101.2–102.7 give indices 3 to 5 (m/z 101.5, 102,
                // 102.5).
                int start = (int)Math.Ceiling((range.Min - mzStart) / mzStep);
                int end = (int)Math.Floor((range.Max - mzStart) / mzStep);
                // A range that runs past either end of the data is clipped to the data.
                // Overlapping ranges count shared points twice.
                if (start < this.Count && end >= 0)
                {
                    for (int j = Math.Max(start, 0); j <= Math.Min(end, this.Count - 1); j++)
                        uvalue += this[j];
                }
            }
            return uvalue;
        }

        internal override void AccumulateSpectrum(System.Collections.Generic.Dictionary<double, double> spectrum, SpectrumFilter specFilter)
        {
            int i;
            double currValue, currMz;
            // The cached array is used only when its length still matches Count.
            if (mzValues != null && mzValues.Length == this.Count)
            {
                for (i = 0; i < this.Count; i++)
                {
                    currValue = 0;
                    currMz = mzValues[i];
                    if (spectrum.TryGetValue(currMz, out currValue))
                    {
                        spectrum[currMz] = currValue + this[i];
                    }
                    else
                    {
                        spectrum.Add(currMz, this[i]);
                    }
                }
            }
            else
            {
                // Steps by repeated addition, the same way MZValues builds its cache, so keys
                // match whether or not the cache exists.
                double currentMz = mzStart;
                i = 0;
                while (i < this.Count)
                {
                    double currentValue = 0;
                    if (spectrum.TryGetValue(currentMz, out currentValue))
                    {
                        spectrum[currentMz] = currentValue + this[i];
                    }
                    else
                    {
                        spectrum.Add(currentMz, this[i]);
                    }
                    ++i;
                    currentMz += mzStep;
                }
            }
        }

        #region Overridden properties and methods

        /// <summary>
        /// The M/Z values associated with the Y values.
        /// </summary>
        public override double[] MZValues
        {
            get
            {
                // Built once on first access and then returned directly, so changes made by a
                // caller are seen by later calls. Example: start 100, step 0.5 and Count 4 give
                // 100, 100.5, 101, 101.5.
                if (mzValues == null)
                {
                    mzValues = new double[this.Count];
                    double mz = mzStart;
                    for (int i = 0; i < mzValues.Length; i++)
                    {                       
                        mzValues[i] = mz;
                        mz += mzStep;
                    }
                }
                return mzValues;
            }
        }

        /// <summary>
        /// Return the M/Z value corresponding to a specified index
        /// </summary>
        /// <param name="index">The index to the M/Z data point.</param>
        /// <returns>The M/Z value at the specified index.</returns>
        public override double GetMZValueAt(int index)
        {
            // Before the cache exists, the value comes from multiplication. Once cached, it comes
            // from the array built by repeated addition, which can differ in the last bits.
            if (mzValues != null)
                return mzValues[index];
            else
                return mzStart + mzStep * index;
        }

        /// <summary>
        /// Indicates if the data is stepped.
        /// </summary>
        public override bool IsStepped
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The start (begin) of the M/Z datum.
        /// </summary>
        public double MzStart
        {
            get
            {
                return mzStart;
            }
        }

        /// <summary>
        /// The step value associated with step data type.
        /// </summary>
        public double MzStep
        {
            get
            {
                return mzStep;
            }
        }
        #endregion
    }

    /// <summary>
    /// Presents a stepped spectrum with integer intensities.
    /// </summary>
    public class SteppedSpectrumDataInt : SteppedSpectrumData
    {
        private int[] abundance;

        internal SteppedSpectrumDataInt(double mzStart, double mzStep, int[] abundance)
            : base(mzStart, mzStep)
        {
            this.abundance = abundance;
        }

        #region Properties and methods overridden from SteppedSpectrumData
        /// <summary>
        /// Retrieve the Y value at a specified index
        /// </summary>
        /// <param name="index">The index to the Y value.</param>
        /// <returns>The Y value.</returns>
        public override double this[int index]
        {
            get { return abundance[index]; }
        }

        /// <summary>
        /// The number of M/Z intensity pairs in this spectrum.
        /// </summary>
        public override int Count
        {
            get { return abundance.Length; }
        }

        /// <summary>
        /// The integer Y values (peak intensities) for this spectrum.
        /// </summary>
        public int[] IntAbundanceValues
        {
            // Returns a copy; changes do not affect the spectrum.
            get
                 {
                     int[] yValues = new int[abundance.Length];
                     System.Array.Copy(abundance, yValues, abundance.Length);
                     return yValues;
                 }
        }
        #endregion
    }

    /// <summary>
    /// Presents a spectrum with data as floats over integers.
    /// </summary>
    internal class SpectrumDataFI : SpectrumData
    {
        private float[] mz;
        private int[] abundance;

        internal SpectrumDataFI(float mz, int abundance)
        {
            this.mz = new float[] { mz };
            this.abundance = new int[] { abundance };
        }
        internal SpectrumDataFI(float[] mz, int[] abundance)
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

        internal override void AccumulateSpectrum(System.Collections.Generic.Dictionary<double, double> spectrum, SpectrumFilter specFilter)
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
                // Returns a new array of the float m/z values widened to double; changes to it do
                // not affect this spectrum.
                double[] result = new double[mz.Length];
                System.Array.Copy(mz, result, result.Length);
                return result;
            }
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
}
