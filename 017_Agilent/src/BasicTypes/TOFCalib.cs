using System;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;

namespace BasicTypes
{
  /// <summary>
  /// Encapsulates pseudo-linear mass calibration polynomial and its inverse.
  /// </summary>
  public class TOFCalib
  {
    /// <summary>
    /// The first three coefficients (constant, linear, quadratic) are kept as is outside the
    /// calibrated time range; higher terms are folded into the constant.
    /// </summary>
    const int BasicMaxDegree = 2;

    #region Static method
    /// <summary>
    /// Gets the calibrated time range from the spectrum set metadata.
    /// </summary>
    /// <param name="metadata">Contains the mass calibration data.</param>
    /// <returns></returns>
    public static Mathematics.RangeDouble GetCalibreatedRange(SpectrumSetMetadata metadata)
    {
      double minCalibratedTimeRangeInNS = metadata.MinCalibratedTimeRangeInNS;
      // A non-positive max means no upper limit was recorded, so float.MaxValue stands in for an
      // open upper bound.
      double maxCalibratedTimeRangeInNS = metadata.MaxCalibratedTimeRangeInNS > 0 ?
        metadata.MaxCalibratedTimeRangeInNS : float.MaxValue;
      return new RangeDouble(minCalibratedTimeRangeInNS, maxCalibratedTimeRangeInNS);
    }
    #endregion

    #region Data

    /// <summary>Coefficients of calibration polynomial in descending powers of time [nS].
    ///  That is, m/Z = p[0] + p[1]*t + p[2]*t*t +p[3]*t*t*t ...
    /// </summary>
    protected double[] m_polynomialCoeff;
    double[] _polynomialCoeffBeforeMin = new double[BasicMaxDegree + 1];
    double[] _polynomialCoeffAfterMax = new double[BasicMaxDegree + 1];

    /// <summary>Time Of Flight value [nS] corresponding to min valid mass value. </summary>
    protected double m_minCalibratedTime;

    /// <summary>Time Of Flight value [nS] corresponding to max valid mass value. </summary>
    protected double m_maxCalibratedTime;

    /// <summary>
    /// The m/z values at the calibrated time limits; GetTime uses them to pick a coefficient set,
    /// because it only has a mass to work from.
    /// </summary>
    double _minCalibratedMZ;
    double _maxCalibratedMZ;
    #endregion

    /// <summary>
    /// Constructor
    /// </summary>
    public TOFCalib(double[] polynomialCoeff, double minCalibratedTime, double maxCalibratedTime)
    {
      Create(polynomialCoeff, minCalibratedTime, maxCalibratedTime);
    }

    void Create(double[] polynomialCoeff, double minCalibratedTime, double maxCalibratedTime)
    {
      m_polynomialCoeff = polynomialCoeff;
      m_minCalibratedTime = minCalibratedTime;
      m_maxCalibratedTime = maxCalibratedTime;
      _minCalibratedMZ = GetMZ(m_minCalibratedTime, m_polynomialCoeff);
      // Very large max times count as unbounded, and evaluating the polynomial there could
      // overflow, so the mass limit becomes double.MaxValue instead.
      if (m_maxCalibratedTime < 1000000000000.0d)
        _maxCalibratedMZ = GetMZ(m_maxCalibratedTime, m_polynomialCoeff);
      else
        _maxCalibratedMZ = double.MaxValue;

      int coeffCount = m_polynomialCoeff.Length;
      double tMinPower = 1;
      double tMaxPower = 1;
      // Needs at least BasicMaxDegree + 1 coefficients or this throws. After the loop both powers
      // equal t cubed, ready for the first term that gets folded.
      for (int j = 0; j <= BasicMaxDegree; j++)
      {
        _polynomialCoeffBeforeMin[j] = m_polynomialCoeff[j];
        _polynomialCoeffAfterMax[j] = m_polynomialCoeff[j];
        tMinPower *= m_minCalibratedTime;
        tMaxPower *= m_maxCalibratedTime;
      }
      double addupForMin = 0;
      double addupForMax = 0;
      for (int j = BasicMaxDegree + 1; j < coeffCount; j++)
      {
        addupForMin += tMinPower * m_polynomialCoeff[j];
        addupForMax += tMaxPower * m_polynomialCoeff[j];
        tMinPower *= m_minCalibratedTime;
        tMaxPower *= m_maxCalibratedTime;
      }
      _polynomialCoeffBeforeMin[0] += addupForMin;
      _polynomialCoeffAfterMax[0] += addupForMax; 
    }

    /// <summary>
    /// Property
    /// Get the time for this calib
    /// </summary>
    public double MinCalibratedTime
    {
      get { return m_minCalibratedTime; }
    }
    /// <summary>
    /// Property
    /// </summary>
    public double MaxCalibratedTime
    {
      get { return m_maxCalibratedTime; }
    }

    #region Clone Members

    /// <summary>
    /// Creates a deep copy of the target object.
    /// </summary>
    /// <returns>A new instance that is a copy of this instance.</returns>
    public TOFCalib Clone()
    {
      return new TOFCalib((double[]) m_polynomialCoeff.Clone(), 
                                       m_minCalibratedTime, m_maxCalibratedTime);
    }

    #endregion

    /// <summary>
    /// Computes the m/z value of a time-of-flight given the calibration polynomial coefficients.
    /// </summary>
    /// <param name="t">TOF arrival time [nS].</param>
    /// <returns>M/Z value of ion.</returns>
    public double GetMZ(double t)
    {
      double[] coefficients = GetCoeffForTime(t);
      return GetMZ(t, coefficients);
    }

    /// <summary>
    /// Horner evaluation from the highest index down; coeff[i] multiplies t to the power i.
    /// </summary>
    static double GetMZ(double t, double[] coeff)
    {
      int degree = coeff.Length;
      double mZ = 0.0;
      for (int i = degree - 1; i >= 0; i--)
      {
        mZ *= t;
        mZ += coeff[i];
      }
      return mZ;
    }

    /// <summary>
    /// Coefficients of calibration polynomial in descending powers of time [nS].
    ///  That is, m/Z = p[0] + p[1]*t + p[2]*t*t +p[3]*t*t*t ...
    /// </summary>
    public double[] Coeffiecients
    {
      get { return m_polynomialCoeff; }
    }

    /// <summary>
    /// ComputesS the time-of-flight from a mass charge ratio value.
    /// </summary>
    /// <param name="mz">Mass - m/Z value.</param>
    /// <returns>Time of detection corresponding to the m/Z value [nS].</returns>
    public double GetTime(double mz)
    {
      double[] coeff = m_polynomialCoeff;
      if (mz < _minCalibratedMZ)
        coeff = _polynomialCoeffBeforeMin;
      else if (mz > _maxCalibratedMZ)
        coeff = _polynomialCoeffAfterMax;

      // The quadratic part, solved in closed form, gives the first guess for Newton's method; a
      // must not be zero.
      double a = coeff[BasicMaxDegree];
      double b = coeff[1];
      double c = coeff[0] - mz;
      double sampleGuess = (Math.Sqrt(b*b - 4*a*c) - b)/(2*a);
      // Newton iteration that stops once the relative m/z error is below 1 ppm, or once a step no
      // longer moves the guess or gives NaN (e.g. mz of 0, or no real first guess). The cap ends a
      // guess that swaps between two neighbouring values, which mz of 0 can give.
      for (int iteration = 0; iteration < 100; iteration++)
      {
        double currMZ = GetMZ(sampleGuess);
        double diffInMZ = currMZ - mz;
        if (Math.Abs(diffInMZ / mz) < 1e-6)
          break;
        double nextGuess = sampleGuess - diffInMZ/Derivative(sampleGuess);
        if (nextGuess == sampleGuess || double.IsNaN(nextGuess))
          break;
        sampleGuess = nextGuess;
      }
      return sampleGuess;
    }

    /// <summary>
    /// Determines the coeffiecients for a given time
    /// </summary>
    /// <param name="t">Time</param>
    /// <returns></returns>
    double[] GetCoeffForTime(double t)
    {
      double[] coefficients = m_polynomialCoeff;
      // Times exactly at a limit use the full polynomial.
      if (t < m_minCalibratedTime)
        coefficients = _polynomialCoeffBeforeMin;
      else if (t > m_maxCalibratedTime)
        coefficients = _polynomialCoeffAfterMax;
      return coefficients;
    }

    /// <summary>
    /// Computes the slope of the calibration polynomial at the target time.
    /// </summary>
    /// <param name="t">Time</param>
    /// <returns>Local slope of the mz.</returns>
    /// <remark>Gives the "pseudo-linear" resolution in terms of conversion factor.</remark>
    public double Derivative(double t)
    {
      double[] coefficients = GetCoeffForTime(t);
      int power = coefficients.Length;
      double mZ = coefficients[1];
      double ttopk = t;
      for (int i = 2; i < power; i++)
      {
        mZ += ttopk * coefficients[i] * i;
        ttopk *= t;
      }
      return mZ;
    }
  }
}
