namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Mass is (a * (t - t0))^2 minus a polynomial correction that is held constant outside [tMin,
    /// tMax].
    /// </summary>
    public class TimeToMassConversion : ITimeToMassConversion
    {
        internal const int MAX_POWER = 16;

        // Fields:
        private double m_t0;
        private double m_a;         // assume a > 0
        private double[] m_coeff;

        private int m_maxPower;     // set to MAX_POWER - 1 when all the coefs are used, to zero when none are used

        // These are used to limit the calibration.  Outside the calibration limits,
        // the masses are a constant (depending on the time).
        private double _tMin; // the minimum flight time used
        private double _tMax; // the maximum flight time used
        private double _mAtMin; // the mass at the minimum flight time
        private double _mAtMax; // the mass at the maximum flight time

        public TimeToMassConversion()
        {
            m_coeff = new double[MAX_POWER];
        }

        public void SetTraditional(double a, double t0)
        {
            m_a = a;
            m_t0 = t0;
        }

        // Sets the limits for the polynomial so that masses will be constant below tMin and above tMax.
        public void SetPolynomialLimits(double tMin, double tMax)
        {
            // tMin and tMax are not outside their own limits, so the end masses come from the
            // polynomial itself. Coefficients must be set before this call.
            _tMin = tMin;
            _tMax = tMax;
            _mAtMin = TimeToMass_Polynomial(tMin);
            _mAtMax = TimeToMass_Polynomial(tMax);
        }

        // The length of this vector is MAX_POWER.
        public double[] Polynomial
        {
            get { return m_coeff; }
        }

        public int MaxPower
        {
            get { return m_maxPower; }
            // Values at or above MAX_POWER are stored as MAX_POWER - 1. A negative value makes the
            // polynomial loop skip, so the correction is 0.
            set { m_maxPower = (value < MAX_POWER) ? value : MAX_POWER - 1; }
        }

        #region ITimeToMassConversion

        /// <summary>
        /// Example: a = 2, t0 = 1, t = 4 gives (2 * 3)^2 = 36. With coefficients and limits all 0,
        /// the correction is 0 and the result is 36.
        /// </summary>
        public double TimeToMass(double flightTime)
        {
            double m;
            double p;
            m = TimeToMass_Traditional(flightTime);
            p = TimeToMass_Polynomial(flightTime);
            return m - p;
        }

        public void TimeToMass(double[] flightTimes)
        {
            for(int i = 0; i < flightTimes.Length; ++i)
            {
                double m = TimeToMass_Traditional(flightTimes[i]);
                double p = TimeToMass_Polynomial(flightTimes[i]);
                flightTimes[i] = m - p;
            }
        }

        // A, and T0 relate time to mass using the simple sqrt method.
        public double A
        {
            get { return m_a; }
        }

        public double T0
        {
            get { return m_t0; }
        }

        public bool IsTraditional
        {
            // Also true when only the constant term (power 0) is used.
            get { return m_maxPower == 0; }
        }

        public double TMin
        {
            get { return _tMin; }
        }

        public double TMax
        {
            get { return _tMax; }
        }

        #endregion ITimeToMassConversion

        #region Private methods

        internal double TimeToMass_Traditional(double time)
        {
            double t = m_a * (time - m_t0);
            return t * t;
        }

        internal double TimeToMass_Polynomial(double time)
        {
            // If the limits were never set, both are 0, so every positive time returns _mAtMax.
            if (time < _tMin)
            {
                return _mAtMin;
            }
            if (time > _tMax)
            {
                return _mAtMax;
            }
            double p = 0.0;
            // Horner evaluation from the highest used power down to coeff[0]. Example: coeffs [1,
            // 2, 3], maxPower 2, t = 2 gives (3 * 2 + 2) * 2 + 1 = 17.
            for (int i = m_maxPower; i >= 0; --i)
            {
                p = p * time + m_coeff[i];
            }
            return p;
        }

        #endregion Private methods
    }
}
