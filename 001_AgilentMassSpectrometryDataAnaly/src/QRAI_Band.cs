/*
 * Holds one Q-RAI band from the band file: a 1-based time segment index, an m/z window, a
 * collision energy and an enabled flag. Every value is set in a constructor and exposed read-only,
 * which lets QRAI_BandInfo group bands by time segment and filter them by m/z and energy.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class QRAI_Band
    {
        private int _tsIndex1Based;
        private DoubleRange _mzRange;
        private double _collisionEnergy;
        private bool _enabled;

        /// <summary>
        /// Builds the window from a start and a width: a start of 400 with a width of 25 gives a
        /// range from 400 to 425.
        /// </summary>
        public QRAI_Band(int tsIndex1Based, double mzStart, double mzWidth, double collisionEnergy, bool enabled)
            : this(tsIndex1Based, new DoubleRange(mzStart, mzStart + mzWidth), collisionEnergy, enabled)
        {
        }

        public QRAI_Band(int tsIndex1Based, DoubleRange mzRange, double collisionEnergy, bool enabled)
        {
            _tsIndex1Based = tsIndex1Based;
            _mzRange = mzRange;
            _collisionEnergy = collisionEnergy;
            _enabled = enabled;
        }

        public int TimeSegmentIndex1Based
        {
            get
            {
                return _tsIndex1Based;
            }
        }

        public DoubleRange MzRange
        {
            get
            {
                return _mzRange;
            }
        }

        public double CollisionEnergy
        {
            get
            {
                return _collisionEnergy;
            }
        }

        /// <summary>
        /// Zero counts as no energy, and QRAI_BandInfo stores 0 when the optional energy field is
        /// missing or does not parse.
        /// </summary>
        public bool HasCollisionEnergy
        {
            get
            {
                return _collisionEnergy != 0;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _enabled;
            }
        }

    }
}
