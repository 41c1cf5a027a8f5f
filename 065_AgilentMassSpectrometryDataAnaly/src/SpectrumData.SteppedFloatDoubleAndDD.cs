/*
 * Three spectrum containers that return abundance by index. The two stepped types keep only an
 * abundance array, float or double, and pass the m/z start and step to the base class. A float
 * array is widened to double on each read. SpectrumDataDD holds paired m/z and abundance arrays.
 * It can total the abundances that pass a chromatogram filter, or merge them into a dictionary
 * keyed by m/z that several spectra share.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Compound;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal class SteppedSpectrumDataFloat : SteppedSpectrumData
    {
        /// <summary>
        /// Held by reference and never copied, so later changes to the caller's array show through
        /// the indexer and Count.
        /// </summary>
        float[] abundance;
        internal SteppedSpectrumDataFloat(double mzStart, double mzStep, float[] abundance) : base(mzStart, mzStep)
        {
            this.abundance = abundance;
        }
        public override double this[int index]
        {
            get { return abundance[index]; }
        }
        public override int Count
        {
            get { return abundance.Length; }
        }
    }

    internal class SteppedSpectrumDataDouble : SteppedSpectrumData
    {
        double[] abundance;
        internal SteppedSpectrumDataDouble(double mzStart, double mzStep, double[] abundance) : base(mzStart, mzStep)
        {
            this.abundance = abundance;
        }
        public override double this[int index]
        {
            get { return abundance[index]; }
        }
        public override int Count
        {
            get { return abundance.Length; }
        }
    }

    internal class SpectrumDataDD : SpectrumData
    {
        double[] mz;
        double[] abundance;

        /// <summary>
        /// Both arrays are kept by reference. The loops below index abundance by positions in mz,
        /// so abundance must be at least as long as mz. When accurateMass is false, the rounding
        /// call gets the caller's own mz array.
        /// </summary>
        internal SpectrumDataDD(double[] mz, double[] abundance, bool accurateMass)
        {
            this.mz = mz;
            this.abundance = abundance;
            if (!accurateMass)
            {
                RoundToNearest10MilliDaltons(this.mz);
            }
        }

        /// <summary>
        /// Example: mz {100, 200, 300} and abundance {5, 7, 9}, with a filter that includes only
        /// 200 and 300, gives 16. If nothing matches, the result is 0.
        /// </summary>
        internal override double GetSummedYValue(ChromatogramFilter filter)
        {
            double sum = 0.0;
            for (int i = 0; i < mz.Length; i++)
            {
                if (filter.Includes(mz[i]))
                {
                    sum += abundance[i];   
                }
            }
            return sum;
        }

        /// <summary>
        /// Adds into the caller's dictionary, so calls for several spectra sum abundance at equal
        /// m/z keys. Keys are compared as exact doubles, so masses that differ slightly stay
        /// separate entries.
        /// </summary>
        internal override void AccumulateSpectrum(Dictionary<double, double> spectrum, SpectrumFilter specFilter)
        {
            double mass = 0.0;
            for (int i = 0; i < mz.Length; i++)
            {
                if (specFilter.Includes(mass = mz[i]))
                {
                    double val = 0.0;
                    if (spectrum.TryGetValue(mass, out val))
                    {
                        spectrum[mass] = val + abundance[i];
                    }
                    else
                    {
                        spectrum.Add(mass, abundance[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Count follows abundance, not mz.
        /// </summary>
        public override int Count
        {
            get { return abundance.Length; }
        }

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
    }
}
