/*
 * Scores how well an observed isotope intensity pattern matches a synthetic one, using one of
 * three methods chosen per call. The constructor checks the three equal-length arrays once and
 * keeps them. CalculateMatchingScore then dispatches to a modified correlation, an
 * uncertainty-weighted probability, or a cosine of normalized intensities. Only the probability
 * method fills heightError; the others leave it NaN.
 */
using System;
using System.Linq;

namespace CommonAlgorithms
{
  public class IntensityMatcher
  {
    private float[] m_intensitiesSynthetics;
    private float[] m_intensitiesObserved;
    private float[] m_uncertainties;

    /// <summary>
    /// Needs at least two entries, equal lengths, and positive uncertainties from index 1 on;
    /// otherwise a plain Exception is thrown.
    /// </summary>
    public IntensityMatcher(float[] intensitiesSynthetics, float[] intensitiesObserved, float[] uncertainties)
    {
      int n = intensitiesSynthetics.Length;
      if (n <= 1)
        throw new Exception();
      if (intensitiesObserved.Length != n || uncertainties.Length != n)
        throw new Exception();
      for (int i = 1; i < n; i++)
      {
        if (uncertainties[i] <= 0)
          throw new Exception();
      }
      this.m_intensitiesSynthetics = intensitiesSynthetics;
      this.m_intensitiesObserved = intensitiesObserved;
      this.m_uncertainties = uncertainties;
    }

    public float CalculateMatchingScore(Method method, out Single heightError)
    {
      heightError = Single.NaN;
      Single score = 0.0f;
      switch (method)
      {
        case Method.Probabilty:
          score = this.ScoreProbabilty(out heightError);
          break;
        case Method.DotProduct:
          score = this.ScoreDotProduct();
          break;
        case Method.ModifiedCC:
          score = this.ScoreModifiedCC();
          break;
      }
      return score;
    }

    /// <summary>
    /// Cosine similarity of intensities raised to the 0.3 power, which flattens differences between
    /// large and small peaks.
    /// </summary>
    private Single ScoreModifiedCC()
    {
      int n = this.m_intensitiesSynthetics.Length;
      if (this.m_intensitiesObserved.Length != n)
        throw new Exception();
      double sum11 = 0;
      double sum22 = 0;
      double sum12 = 0;
      for (int i = 0; i < n; ++i)
      {
        var x = Math.Pow(this.m_intensitiesSynthetics[i], 0.3f);
        var y = Math.Pow(this.m_intensitiesObserved[i], 0.3f);
        sum11 += x * x;
        sum22 += y * y;
        sum12 += x * y;
      }
      double cc = 1.0;
      // When either pattern sums to zero, cc stays 1.
      if (sum11 * sum22 != 0)
        cc = sum12 / Math.Sqrt(sum11 * sum22);
      // The quadratic gives 0 at cc = 0 and 1 at cc = 1, because the two coefficients differ by
      // exactly 1.
      return (Single)(11.57894736842104 * cc * cc - 10.578947368421042 * cc);
    }

    /// <summary>
    /// Compares each isotope's share of its pattern total, skipping index 0, and divides each
    /// difference by that isotope's uncertainty. For example, a difference of 0.02 with uncertainty
    /// 0.01 gives norm 2, s = 4 and exp(-4) ≈ 0.018. heightError is the unweighted root-sum-square
    /// of the differences.
    /// </summary>
    private Single ScoreProbabilty(out Single heightError)
    {
      int n = this.m_intensitiesSynthetics.Length;
      Single sumSynthetics = 0.0f;
      Single sumObserved = 0.0f;
      for (int i = 0; i < n; i++)
      {
        sumSynthetics += this.m_intensitiesSynthetics[i];
        sumObserved += this.m_intensitiesObserved[i];
      }
      Double s = 0.0;
      Double se = 0.0;
      // skip first isotope which is not experimental
      for (Int32 i = 1; i < n; ++i)
      {
        Double frac_obs = this.m_intensitiesObserved[i] / sumObserved;
        Double frac_synth = this.m_intensitiesSynthetics[i] / sumSynthetics;
        Double norm = (frac_synth - frac_obs) / this.m_uncertainties[i];
        se += ((frac_synth - frac_obs) * (frac_synth - frac_obs));
        s += (norm * norm);
      }
      var score = (Single)Math.Exp(-s);
      heightError = (Single)Math.Sqrt(se);
      return Probability.GetPaddedProbabilityDensity(score, 0.0f);
    }

    /// <summary>
    /// Cosine of the two patterns over all isotopes, index 0 included. Normalizing by the totals
    /// first does not change a cosine.
    /// </summary>
    private Single ScoreDotProduct()
    {
      Single sumSynthetics = this.m_intensitiesSynthetics.Sum();
      Single sumObserved = this.m_intensitiesObserved.Sum();
      Single s = 0.0f;
      Single so = 0.0f;
      Single sat = 0.0f;
      for (int i = 0; i < this.m_intensitiesSynthetics.Length; i++)
      {
        Single f = this.m_intensitiesSynthetics[i] / sumSynthetics;
        Single fo = this.m_intensitiesObserved[i] / sumObserved;
        s += f * f;
        so += fo * fo;
        sat += f * fo;
      }
      return sat / ((Single)(Math.Sqrt(s) * Math.Sqrt(so)));
    }

    public enum Method
    {
      ModifiedCC,
      Probabilty,
      DotProduct,
    }
  }
}
