/*
 * Holds a reference spectrum as parallel mass and intensity arrays, plus a retention time and
 * base-peak values, and exposes them read-only through IPeltetecReferenceSpectrum.
 */
namespace Agilent.MassSpectrometry.PeltetecWS
{
    internal class PeltetecReferenceSpectrum : IPeltetecReferenceSpectrum
    {
        /// <summary>
        /// Returns the stored array itself rather than a copy, so callers see, and can change, the
        /// same elements.
        /// </summary>
        public virtual double[] Masses
        {
            get
            {
                return mMasses;
            }
        }
        public virtual double[] Intensities
        {
            get
            {
                return mIntensities;
            }
        }
        public virtual double RetentionTimeInMinutes
        {
            get
            {
                return mRetentionTimeInMinutes;
            }
        }
        /// <summary>
        /// Takes the first element, which equals the smallest mass only when the masses are in
        /// ascending order. An empty array gives 0.
        /// </summary>
        public virtual double MinMass
        {
            get
            {
                double[] masses = mMasses;
                if (masses.Length > 0)
                {
                    return masses[0];
                }
                return 0d;
            }
        }
        /// <summary>
        /// Takes the last element, under the same ascending-order assumption as MinMass. For masses
        /// {50, 75, 300}, count is 3 and the result is 300; an empty array gives 0.
        /// </summary>
        public virtual double MaxMass
        {
            get
            {
                int count;
                double[] masses = mMasses;
                count = masses.Length;
                if (count > 0)
                {
                    return masses[count - 1];
                }
                return 0d;
            }
        }
        public virtual double BasePeakMZ
        {
            get
            {
                return mBasePeakMZ;
            }
        }
        public virtual double BasePeakIntensity
        {
            get
            {
                return mBasePeakIntensity;
            }
        }

        /// <summary>
        /// The masses are expected to be index-aligned with mIntensities, so entry i of each
        /// describes the same peak.
        /// </summary>
        private double[] mMasses;
        private double[] mIntensities;
        private double mRetentionTimeInMinutes;
        private double mBasePeakMZ;
        private double mBasePeakIntensity;
    }
}
