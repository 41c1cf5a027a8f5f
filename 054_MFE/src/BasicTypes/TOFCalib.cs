using System;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;

namespace BasicTypes
{
    /// <summary>
    /// The calibration parameters for the TOF instrument. The functional form is:
    /// <br> t = Sum(ai (m/z)^(1/2)^i) </br>
    /// </summary>
    public class TOFCalib
    {
        /// <summary>
        /// The max degree of the basic calibration formula. 
        /// </summary>
        private const int BasicMaxDegree = 2;

        /// <summary>
        /// The coefficents for the calibration. They are ai in the functinal form. It is ensured no none null and has (BasicMaxDegree + 1) members. 
        /// </summary>
        private double[] _polynomialCoeff;

        /// <summary>
        /// Minimum time in ns for which it is calibrated.
        /// </summary>
        private double _minCalibratedTime;

        /// <summary>
        /// Maximum time in ns for which it is calibrated.
        /// </summary>
        private double _maxCalibratedTime;

        /// <summary>
        /// Minimum m/z for which the calibration is valid.
        /// </summary>
        private double _minCalibratedMZ;

        /// <summary>
        /// Maximum m/z for which the time is calibrated.
        /// </summary>
        private double _maxCalibratedMZ;

        /// <summary>
        /// Get the time range for which the instrument is calibrated.
        /// </summary>
        /// <returns></returns>
        public static RangeDouble GetCalibreatedRange(SpectrumSetMetadata metadata)
        {
            // A non-positive maximum in the metadata means no upper limit, which becomes
            // float.MaxValue.
            double max = metadata.MaxCalibratedTimeRangeInNS > 0 ? metadata.MaxCalibratedTimeRangeInNS : float.MaxValue;
            return new RangeDouble(metadata.MinCalibratedTimeRangeInNS, max);
        }

        private void Create(double[] polynomialCoeff, double minCalibratedTime, double maxCalibratedTime)
        {
            _polynomialCoeff = polynomialCoeff;
            _minCalibratedTime = minCalibratedTime;
            _maxCalibratedTime = maxCalibratedTime;
            // The calibrated m/z bounds come from the full polynomial, and GetTime uses them to
            // choose a coefficient set.
            _minCalibratedMZ = GetMZ(_minCalibratedTime, _polynomialCoeff);

            // Very large maximum times, such as the float.MaxValue sentinel, would overflow the
            // polynomial, so the m/z upper bound is made unbounded instead.
            if (_maxCalibratedTime < 1E+12)
            {
                _maxCalibratedMZ = GetMZ(_maxCalibratedTime, _polynomialCoeff);
            }
            else
            {
                _maxCalibratedMZ = double.MaxValue;
            }

            int n = _polynomialCoeff.Length;

            // After the first loop these hold t^3 at each bound, the first power the higher-order
            // terms need.
            double powMinTime = 1;
            double powMaxTime = 1;

            // The first part consisted of the standard base formulat
            for (int i = 0; i <= BasicMaxDegree; i++)
            {
                // Each extrapolation set starts with the quadratic part of the full polynomial.
                _polynomialCoeffBeforeMin[i] = _polynomialCoeff[i];
                _polynomialCoeffAfterMax[i] = _polynomialCoeff[i];

                powMinTime *= _minCalibratedTime;
                powMaxTime *= _maxCalibratedTime;
            }

            double d1 = 0;
            double d2 = 0;

            // Terms of degree 3 and up are evaluated at the bound and folded into the constant, so
            // outside the range only the quadratic varies. For example, the coefficients 1,2,3,4
            // with a minimum time of 2 give a constant of 1 + 4·8 = 33.
            for (int i = BasicMaxDegree + 1; i < n; i++)
            {
                d1 += powMinTime * _polynomialCoeff[i];
                d2 += powMaxTime * _polynomialCoeff[i];

                powMinTime *= _minCalibratedTime;
                powMaxTime *= _maxCalibratedTime;
            }

            // With exactly three coefficients d1 and d2 stay 0, and the extrapolation sets equal
            // the full polynomial. Fewer than three makes the first loop throw.
            _polynomialCoeffBeforeMin[0] += d1;
            _polynomialCoeffAfterMax[0] += d2;
        }

        /// <summary>
        /// These are the coefficients used for times before the minimum calibrated time.
        /// </summary>
        private double[] _polynomialCoeffBeforeMin = new double[BasicMaxDegree + 1];

        /// <summary>
        /// The coefficients used for the times after the maximum calibrated time.
        /// </summary>
        private double[] _polynomialCoeffAfterMax = new double[BasicMaxDegree + 1];

        /// <summary>
        /// Constructor for the array
        /// </summary>
        /// <param name="polynomialCoeff"></param>
        /// <param name="minCalibratedTime"></param>
        /// <param name="maxCalibratedTime"></param>
        public TOFCalib(double[] polynomialCoeff, double minCalibratedTime, double maxCalibratedTime)
        {
            this.Create(polynomialCoeff, minCalibratedTime, maxCalibratedTime);
        }

        public TOFCalib Clone()
        {
            // The coefficient array is copied so that the two calibrations do not share it.
            double[] coeff = (double[])_polynomialCoeff.Clone();
            TOFCalib newCalib = new TOFCalib(coeff, _minCalibratedTime, _maxCalibratedTime);

            return newCalib;
        }

        /// <summary>
        /// Get the m/z value with the given time in ns.
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public double GetMZ(double t)
        {
            double[] coeff = this.GetCoeffForTime(t);

            return GetMZ(t, coeff);
        }

        /// <summary>
        /// Read the TOFcoefficients and get the calibration.
        /// </summary>
        /// <param name="spectrumAccessor"></param>
        /// <returns></returns>
        public static TOFCalib ReadCalib(IRawSpectrumAccessor spectrumAccessor)
        {
            TOFCalib calib = null;
            double[] coeff = spectrumAccessor.ScanCalibCoefficients;
            // A missing or empty coefficient array gives null, not an exception, so callers must
            // check the result.
            if (coeff!=null && coeff.Length>0)
            {
                var timeRange = GetCalibreatedRange(spectrumAccessor.Metadata);
                calib = new TOFCalib (coeff, timeRange.Min, timeRange.Max);
            }
            return calib;
        }

        /// <summary>
        /// Get the m/z for the given time with the given coefficients 
        /// </summary>
        /// <param name="t"></param>
        /// <param name="polyCoeff"></param>
        /// <returns></returns>
        private static double GetMZ(double t, double[] polyCoeff)
        {
            int n = polyCoeff.Length;
            double retv = 0;

            // Horner's scheme evaluates the polynomial from the highest degree down with one
            // multiply per term.
            for (int i = n - 1; i >= 0; i--)
            {
                retv = retv * t + polyCoeff[i];
            }

            return retv;
        }


        /// <summary>
        /// The coefficients.
        /// </summary>
        public double[] Coeffiecients
        {
            // This returns the internal array, so changing it bypasses the extrapolation
            // coefficients that were derived in Create.
            get { return _polynomialCoeff; }
        }

        /// <summary>
        ///  return the corresponding Time for the m/z Ratio
        /// </summary>
        /// <param name="mz"></param>
        /// <returns></returns>
        public double GetTime(double mz)
        {
            double[] polynomialCoeff = _polynomialCoeff;       // used to store the polynomial coefficient
            
            // The coefficient set is chosen by m/z here, while GetMZ chooses by time, so near the
            // bounds the two can differ.
            if (mz < _minCalibratedMZ)
            {
                polynomialCoeff = _polynomialCoeffBeforeMin;
            }
            else if (mz > _maxCalibratedMZ)
            {
                polynomialCoeff = _polynomialCoeffAfterMax;
            }
            
            //- The corresponding time is t0 = ( -b + Sqrt[b2 ** -4 ** a ** c] ) / ( 2 ** a )
            double a = polynomialCoeff[2];
            double b = polynomialCoeff[1];
            double c = polynomialCoeff[0] - mz;
            double initialT = (Math.Sqrt(b * b - 4 * a * c) - b) / (2 * a);   // Very inaccurate time.
            double fineTime = initialT;             // the fine time. 

            // Newton iteration that stops at the tolerance, once a step no longer moves the time or
            // gives NaN (e.g. mz of 0), or after 100 steps (a guess that swaps between two values).
            for (int iteration = 0; iteration < 100; iteration++)
            {
                double new_mz = this.GetMZ(fineTime);
                double delt_Divid = new_mz - mz;
                // The loop stops at a relative error below 1 ppm, e.g. within 0.0005 at m/z 500.
                // An input m/z of 0 makes the ratio infinite or NaN.
                if (Math.Abs(delt_Divid / mz) < (1E-6))
                {
                    break;
                }

                double nextTime = fineTime - delt_Divid / this.Derivative(fineTime);
                if (nextTime == fineTime || double.IsNaN(nextTime))
                {
                    break;
                }

                fineTime = nextTime;
            }

            return fineTime;
        }

        /// <summary>
        /// Get the appropriate coefficients.
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private double[] GetCoeffForTime(double t)
        {
            double[] polynomialCoeff = _polynomialCoeff;

            // Times exactly at either bound use the full polynomial.
            if (t < _minCalibratedTime)
            {
                polynomialCoeff = _polynomialCoeffBeforeMin;
            }
            else if (t > _maxCalibratedTime)
            {
                polynomialCoeff = _polynomialCoeffAfterMax;
            }

            return polynomialCoeff;
        }

        /// <summary>
        /// Derivative Define as a'(t). Note t is time in ns and the derivative is in (MZ/ns).
        /// </summary>
        /// <returns></returns>
        public double Derivative(double t)
        {
            double[] coeff = this.GetCoeffForTime(t);
            int n = coeff.Length;
            // The constant term drops out, and coeff[1] is the slope at t=0. Fewer than two
            // coefficients throws here.
            double retv = coeff[1]; // first term;
            double tPower = t;
            
            for (int i = 2; i < n; ++i)
            {
                // Term i contributes i·a_i·t^(i-1). tPower trails i by one power, starting at t
                // for i=2.
                retv += tPower * coeff[i] * i;
                tPower *= t;
            }

            return retv;
        }
    }
}
