/*
 * Tracks the highest-scoring assignment of observed peaks to a reference isotope pattern. The
 * constructor stores the observed lists, builds the reference peaks, picks the m/z of the most
 * abundant reference peak as an anchor and derives a charge count from the tightest reference
 * spacing. Each Update call takes a cluster: one observed-peak index per reference position, or -1
 * for a missing peak. It scores the cluster by mass shift, abundance and spacing, and combines
 * these through the supplied total-score delegate. The cluster replaces the stored best only when
 * forced or when its total is strictly higher, so on a tie the earlier cluster stays.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CommonAlgorithms
{
  /// <summary>
  /// This helper class keeps in track of the "best cluster", where we nominally define
  /// that as the cluster that has the highest total score.
  /// </summary>
  internal class BestClusterKeeper
  {
    public delegate Double MassScoreCalculator(Double measuredMz, Double refMz, IExpectedDeviationParameters deviations);
    /// <summary>
    /// Fixed settings handed to the IsotopeMatcher constructor; nothing in this class changes them.
    /// </summary>
    private static Boolean ScoreSinglePeak = false;
    private static Boolean UseProductScoring = false;
    private static Int32 AvgMzAbundPower = 1;
    /// <summary>
    /// Update always passes NaN for rtScore, so an implementation receives no retention-time score
    /// from this class.
    /// </summary>
    public delegate void TotalScoreCalculator(Double massScore, Double abundScore, Double spacingScore, Double rtScore,
      IScoreWeightingParameters wtParams, out Double ionScore, out Double overallScore);
    public BestClusterKeeper(MassScoreCalculator massScoreCalculator, TotalScoreCalculator totalScoreCalculator, IExpectedDeviationParameters deviationParameters,
        IScoreWeightingParameters wtParams, Boolean ignoreAbundance, Double[] massErrorCoefficients, Single abundError,
        IList<Double> referenceMz, IList<Single> referenceAbundance, IList<Double> observedMz, IList<Single> observedAbundance)
    {
      this.m_massScoreCalculator = massScoreCalculator;
      this.m_totalScoreCalculator = totalScoreCalculator;
      this.m_observedMz = observedMz;
      this.m_observedAbundances = observedAbundance;
      this.m_deviationParameters = deviationParameters;
      this.m_wtParams = wtParams;
      this.m_ignoreAbundance = ignoreAbundance;
      // Abundance is switched off in two places: its weight is zeroed on the object Clone()
      // returns, not on the caller's wtParams instance, and Update also zeroes the raw abundance
      // score.
      if (this.m_ignoreAbundance)
      {
        this.m_wtParams = wtParams.Clone() as IScoreWeightingParameters;
        this.m_wtParams.IonAbundanceScoreWeight = 0.0f;
      }
      this.m_matcher = new IsotopeMatcher(massErrorCoefficients, abundError, ScoreSinglePeak, UseProductScoring, AvgMzAbundPower);

      Int32 peaksCount = referenceMz.Count;
      this.m_referencePeaks = new SpectralPeak[peaksCount];
      // Anchor m/z for mass scoring; Update shifts it by the cluster's weighted m/z error.
      m_referenceMz = CalculateMz(referenceMz, referenceAbundance);

      // The charge count is the inverse of the smallest gap between neighbouring reference m/z
      // values, rounded to the nearest integer.
      Double minMzDifference = Double.MaxValue;
      for (Int32 i = 0; i < peaksCount; i++)
      {
        Double curMz = referenceMz[i];
        this.m_referencePeaks[i] = new SpectralPeak(curMz, referenceAbundance[i]);

        if (i > 0)
        {
          Double difference = Math.Abs(curMz - referenceMz[i - 1]);
          minMzDifference = Math.Min(minMzDifference, Math.Abs(difference));
        }
      }
      // A single reference peak, or a smallest gap above 100, gives a charge count of 1.
      if (peaksCount <= 1 || minMzDifference > 100.0)
           this.m_chargeCount = 1;
      else
      {
        // Adding 0.5 before truncating rounds to nearest: a gap of 0.5 gives (int)(2.0 + 0.5) = 2,
        // and a gap of 0.334 gives (int)(2.99 + 0.5) = 3.
        int den = (int)((1.0 / minMzDifference)+0.5);
        this.m_chargeCount = (Byte)den;
      }

    }
    
    /// <summary>
    /// Returns the m/z of the most abundant reference peak. Because the test is strict, the first
    /// of equal maxima wins. If no abundance is above zero, refMz stays 0 and the first peak's m/z
    /// is used.
    /// </summary>
    private static Double CalculateMz(IList<Double> referenceMz, IList<Single> referenceAbundance)
    {
      Double refMz = 0.0;
      Single refAbund = 0.0f;
      for (Int32 i = 0, n = referenceMz.Count; i < n; i++)
      {
        if (referenceAbundance[i] > refAbund)
        {
          refMz = referenceMz[i];
          refAbund = referenceAbundance[i];
        }
      }
      if (refMz == 0.0)
      {
        refMz = referenceMz[0];
      }
      return refMz;
    }

    internal void Update(IList<Int32> cluster)
    {
      Boolean forceKeep = false;
      Update(cluster, forceKeep);
    }

    /// <summary>
    /// Positions in the cluster line up with reference peaks by index, and WeightedMzShift relies
    /// on that. Only the observed peaks actually present are collected for the matcher.
    /// </summary>
    internal void Update(IList<Int32> cluster, Boolean forceKeep)
    {
      // The anchor moved by the weighted shift is scored against the unmoved anchor, so the mass
      // score reflects how far the cluster as a whole sits from the reference. If every entry is
      // -1, the shift is NaN and so is batMz.
      Double weightedShift = this.WeightedMzShift(cluster);
      var batMz = m_referenceMz + weightedShift;
      Double stdMassScore = this.m_massScoreCalculator(batMz, m_referenceMz, this.m_deviationParameters);
      List<SpectralPeak> nonZeros = new List<SpectralPeak>();
      Int32 dataIndexOfHighestRef = 0;
      Int32 clusterPosition = -1;
      foreach (Int32 index in cluster)
      {
        clusterPosition++;
        if (index >= 0)
        {
          // After the loop this holds the cluster position of the last non-negative entry, which
          // is the matching reference position.
          dataIndexOfHighestRef = clusterPosition;
          SpectralPeak pair = new SpectralPeak(this.m_observedMz[index], this.m_observedAbundances[index]);
          nonZeros.Add(pair);
        }
      }
      Single rawStdAbundScore;
      Single rawStdSpacingScore;
      this.CalculateClusterScore(nonZeros, dataIndexOfHighestRef, out rawStdAbundScore, out rawStdSpacingScore);
      if (m_ignoreAbundance)
        rawStdAbundScore = 0.0f;

      Double ionScore;
      Double totalScore;
      this.m_totalScoreCalculator(stdMassScore, rawStdAbundScore, rawStdSpacingScore, double.NaN, this.m_wtParams, out ionScore, out totalScore);
      // m_highestScore starts at the float default of 0, so without forceKeep a cluster must score
      // above 0 to be kept, and BestCluster stays null until then. The list reference itself is
      // stored; ClusterFinder builds a new list for every candidate it passes in.
      if (forceKeep || totalScore > m_highestScore)
      {
        m_highestScore = (float)totalScore;
        m_bestCluster = cluster;
      }
    }

    /// <summary>Calculates the Weighted Mz Shift of a cluster.
    /// This is used to shift the theoretical isotope abundance
    /// distribution so the the data points shift the
    /// distribution in the same way as the data points.
    /// </summary>
    private Double WeightedMzShift(IList<Int32> peaks)
    {
      // Abundance-weighted mean of observed minus reference m/z over the present peaks. With power
      // 1 the weight is the plain abundance. For example, abundances 300 and 100 with differences
      // +0.002 and -0.002 give (0.6 - 0.2) / 400 = 0.001. The result is NaN when no entry is
      // non-negative or when the weights do not sum above zero.
      Double shiftMz = Double.NaN;
      try
      {
        Int64 power = 1;
        Double sum = 0.0;
        Double totalWtAbund = 0.0;
        for (Int32 i = 0; i < peaks.Count; i++)
        {
          Int32 index = peaks[i];
          if (index >= 0)
          {
            Double obsAbund = this.m_observedAbundances[index];
            Double difference = this.m_observedMz[index] - this.m_referencePeaks[i].CentroidMZ;
            Double abund = 1.0;
            for (Int32 j = 1; j <= power; j++)
            {
              abund *= obsAbund;
            }
            sum += abund * difference;
            totalWtAbund += abund;
          }
        }
        if (totalWtAbund > 0)
        {
          shiftMz = sum / totalWtAbund;
        }
      }
      catch (Exception e)
      {
        String s = e.Message;
        throw;
      }
      return shiftMz;
    }

    /// <summary>
    /// returns a list of the observedPeakIndex's
    /// that correspond to each isotope in the 
    /// isotope distribution.
    /// </summary>
    internal IList<Int32> BestCluster
    {
      get { return this.m_bestCluster; }
    }

    internal float HighestScore
    {
      get { return this.m_highestScore; }
    }

    private IList<Int32> m_bestCluster;
    private Single m_highestScore;
    private Boolean m_ignoreAbundance;
    private MassScoreCalculator m_massScoreCalculator;
    private TotalScoreCalculator m_totalScoreCalculator;
    private IExpectedDeviationParameters m_deviationParameters;
    private IScoreWeightingParameters m_wtParams;
    private IsotopeMatcher m_matcher;
    private IList<SpectralPeak> m_referencePeaks;
    private Double m_referenceMz;
    private Byte m_chargeCount;

    internal Byte ChargeCount
    {
      get { return this.m_chargeCount; }
    }

    private IList<Double> m_observedMz;
    private IList<Single> m_observedAbundances;

    /// <summary>
    /// Fewer than two present peaks give zero abundance and spacing scores without calling the
    /// matcher. Both matcher outputs are scaled by 100.
    /// </summary>
    private void CalculateClusterScore(IList<SpectralPeak> nonZeroData, Int32 lastDataReferenceIndex, 
      out Single abundanceScore, out Single spacingScore)
    {
      if (nonZeroData.Count < 2)
      {
        abundanceScore = 0.0f;
        spacingScore = 0.0f;
        return;
      }
      Int32 refCnt = m_referencePeaks.Count;
      Single score = 0.0f;
      Single spacingError = 0.0f;
      try
      {
        // If we have some extra peaks at the end of the calculated peaks.
        // we can omit them.
        IList<SpectralPeak> comparisonPeaks = null;
        // The reference is compared only up to one position past the last matched position. For
        // example, 6 reference peaks with the last match at position 2 compare the first 4. When
        // the reference is no longer than that, all of it is used.
        if (refCnt > lastDataReferenceIndex + 2)
        {
          Int32 cnt = lastDataReferenceIndex + 2;
          comparisonPeaks = new SpectralPeak[cnt];
          for (Int32 i = 0; i < cnt; i++)
          {
            comparisonPeaks[i] = this.m_referencePeaks[i];
          }
        }
        else
        {
          comparisonPeaks = this.m_referencePeaks;
        }
        m_matcher.CalculateMatchingScore(comparisonPeaks, nonZeroData, m_chargeCount, out score, out spacingError);
      }
      catch (Exception e)
      {
        string s = e.Message;
        throw;
      }
      abundanceScore = 100.0f * score;
      spacingScore = 100.0f * spacingError;

    }
  }
}
