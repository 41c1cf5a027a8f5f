/*
 * Searches ascending observed m/z lists for the peaks that best match a reference isotope pattern,
 * and hands each candidate set to a BestClusterKeeper for scoring. FindBestMatchedPeaks first
 * collects, for each reference peak, the observed peaks within three times the polynomial mass
 * error, scanning forward through the observed list. For each candidate of the designated highest
 * reference peak, it narrows the other positions by m/z and by abundance scaled from that anchor.
 * It then enumerates every combination depth-first, where -1 may stand for a missing peak. Shrink
 * finally tests dropping trailing peaks from the winning cluster.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CommonAlgorithms
{
  class ClusterFinder
  {
    public static void FindBestMatchedPeaks(BestClusterKeeper keeper, IList<Double> observedMzList, IList<Single> observedAbundances, IList<Double> referenceMzList, IList<Single> referenceAbundances, Int32 highestRefPkIdx,
        IList<Double> massErrorCoefficients, Double expAbundVariation, Double allowedHighIsotopeMassError, Single highIsotopeAbundThreshold)
    {
      IFunction massError = new FunctionPolynomial(massErrorCoefficients);
      double monoisotopicMz = massError.Y(referenceMzList[0]);
      // The high-isotope tolerance is widened when the mass error at the first reference m/z
      // exceeds it. With an allowed error of 0.01, an error of 0.02 raises the limit to 0.015 (the
      // 1.5x cap), while 0.012 raises it to 0.012.
      if (monoisotopicMz > allowedHighIsotopeMassError)
      {
        if (monoisotopicMz > 1.5 * allowedHighIsotopeMassError)
          allowedHighIsotopeMassError *= 1.5;
        else
          allowedHighIsotopeMassError = monoisotopicMz;
      }
      Int32 refLen = referenceMzList.Count;
      IList<Int32>[] candidates = new IList<Int32>[refLen];
      Int32 start = 0;
      // Each search starts one past the end index returned for the previous reference peak. This
      // forward-only scan assumes both m/z lists are in ascending order.
      for (Int32 i = 0; i < refLen; ++i)
      {
        var mz = referenceMzList[i];
        var err = 3 * massError.Y(mz);  // 3sigma, for n-th isotope, doesn't grow as fast as < sqrt(n)
        Int32 new_start;
        candidates[i] = FindCandidates(mz, err, observedMzList, start, out new_start);
        start = new_start + 1;
      }

      // With no observed peak near the highest reference peak, the keeper is left untouched and
      // Shrink is not run.
      if (candidates[highestRefPkIdx] == null) return;
      Int32 cnt = candidates[highestRefPkIdx].Count;
      if (cnt == 0) return;
      for (Int32 i = 0; i < cnt; ++i)
      {
        IList<Int32>[] filteredCandidates = GetQualifiedCandidate(i, candidates, highestRefPkIdx, observedMzList, observedAbundances,
          referenceMzList, referenceAbundances, expAbundVariation, highIsotopeAbundThreshold, allowedHighIsotopeMassError);
        // Every anchor candidate starts a fresh search from an empty cluster at level 0.
        TreeSearch(new Int32[0], 0, highestRefPkIdx, refLen, filteredCandidates, keeper);
      }
      Shrink(keeper, observedMzList, observedAbundances, referenceMzList, referenceAbundances);
    }

    /// <summary>
    /// Fixes the anchor position to one observed peak and scales the reference abundances by the
    /// ratio at that anchor. For example, a reference abundance of 100 observed at 5000 gives a
    /// scale of 50, so a reference isotope of 20 is expected at 1000.
    /// </summary>
    private static IList<Int32>[] GetQualifiedCandidate(int sequence, IList<Int32>[] data, Int32 highestRefPeakIdx,
      IList<Double> observedMzList, IList<Single> observedAbundances, IList<Double> referenceMzList, IList<Single> referenceAbundances,
      Double expAbundVariation, float highIsotopeAbundThreshold, Double allowedHighIsotopeMassError)
    {
      Int32 observedIdx = data[highestRefPeakIdx][sequence];
      Double observedHighIsotopeMz = observedMzList[observedIdx];
      Double refHighIsotopeMz = referenceMzList[highestRefPeakIdx];
      Single abundScale = observedAbundances[observedIdx] / referenceAbundances[highestRefPeakIdx];
      // The absolute departure above which an over-abundant candidate can be rejected is 20% of
      // the anchor's observed abundance.
      Single significantAbundError = observedAbundances[observedIdx] * 0.2f;
      int N = data.Length;
      IList<Int32>[] filteredCandidates = new IList<Int32>[N];
      for (int i = 0; i < N; ++i) // index of isotope in reference molecule
      {
        if (i == highestRefPeakIdx)
        {
          filteredCandidates[i] = new Int32[] { observedIdx };
          continue;
        }
        Double expIsotopeMz = referenceMzList[i];
        var peakCluster = data[i];
        IList<Int32> goodCandidates = FilterByMz(i, expIsotopeMz, allowedHighIsotopeMassError, peakCluster, observedMzList);
        Single expIsotopeAbund = abundScale * referenceAbundances[i];
        filteredCandidates[i] = FilterByAbundance(i, expIsotopeAbund, goodCandidates, observedAbundances, significantAbundError, expAbundVariation, highIsotopeAbundThreshold);
      }
      return filteredCandidates;
    }

    /// <summary>
    /// A negative threshold accepts every candidate unchanged.
    /// </summary>
    private static IList<Int32> FilterByAbundance(Int32 isoIdx, Single expectedAbundance, IList<Int32> candidates, IList<Single> data, Single significantError,
      Double expAbundVariation, Single highIsotopeAbundThreshold)
    {
      List<Int32> goodCandidates = new List<Int32>();
      foreach (int iCandidate in candidates)
      {
        Single candidateAb = data[iCandidate];
        if (highIsotopeAbundThreshold < 0)
        {
          goodCandidates.Add(iCandidate);
          continue;
        }
        Single departure = candidateAb - expectedAbundance;
        // A candidate is dropped as too large only when it exceeds the expectation by more than
        // both the significant error and half the expectation.
        if (departure > significantError && departure > expectedAbundance * 0.5)
          continue;
        if (candidateAb < highIsotopeAbundThreshold)
          continue;
        // Isotopes at index 2 or lower are kept whenever their expected abundance reaches the
        // threshold. Other candidates must be within 9 x expAbundVariation relative error and no
        // more than 3 times the expectation; for example, a variation of 0.05 allows a ratio of up
        // to 1.45.
        if ((isoIdx <= 2 && !(expectedAbundance < highIsotopeAbundThreshold)) ||
            (!(Math.Abs(candidateAb / expectedAbundance - 1) > 9 * expAbundVariation) &&
             !(candidateAb > 3.0 * expectedAbundance)))
             goodCandidates.Add(iCandidate);
      }
      return goodCandidates;
    }

    /// <summary>
    /// The tolerance is 1.5x for isotopes 0 and 1 and 1.25x for isotope 2. If more than
    /// MaxPeaksInMzRange candidates survive, only the closest ones in m/z are kept.
    /// </summary>
    private static IList<Int32> FilterByMz(Int32 isoIdx, Double expectedMz, Double allowedHighIsotopeMassError, IList<Int32> candidateIndices, IList<Double> observedMzList)
    {
      Int32 cnt = candidateIndices.Count;
      List<Double> mzError = new List<Double>();
      List<Int32> goodCandidates = new List<Int32>();
      for (Int32 j = 0; j < cnt; ++j)
      {
        var candidateIdx = candidateIndices[j];
        var candidateMz = observedMzList[candidateIdx];
        Double dif = Math.Abs(candidateMz - expectedMz);
        Double mz_tol = allowedHighIsotopeMassError;
        if (isoIdx <= 1) mz_tol *= 1.5;
        else if (isoIdx == 2) mz_tol *= 1.25;
        if (dif > mz_tol) continue;
        mzError.Add(dif);
        goodCandidates.Add(candidateIdx);
      }
      cnt = goodCandidates.Count;
      if (cnt <= MaxPeaksInMzRange)
        return goodCandidates.ToArray();
      // filter best of them only
      Double[] mzerr = mzError.ToArray();
      int[] candi = goodCandidates.ToArray();
      // Sorts the candidate indices together with their errors, ascending by error.
      Array.Sort(mzerr, candi);
      int[] best = new int[MaxPeaksInMzRange];
      Array.Copy(candi, best, MaxPeaksInMzRange);
      return best;
    }

    private static Int32 MaxPeaksInMzRange = 3;
    /// <summary>
    /// Depth-first enumeration with one choice per level. Each complete cluster, with levelCount
    /// entries, goes to keeper.Update, so the work grows with the product of the candidate counts.
    /// </summary>
    private static void TreeSearch(IList<Int32> cluster, Int32 level, Int32 highestReferencePeak, Int32 levelCount,
        IList<Int32>[] data, BestClusterKeeper keeper)
    {
      if (level == levelCount)
      {
        keeper.Update(cluster);
        return;
      }
      var currentLevel = data[level];
      for (int i = 0, n = currentLevel.Count; i < n; ++i)
      {
        Grow(cluster, currentLevel[i], level, highestReferencePeak, levelCount, data, keeper);
      }
      // A missing-peak marker is tried only at non-anchor levels with fewer than MaxPeaksInMzRange
      // candidates.
      if (level != highestReferencePeak)
      {
        if (currentLevel.Count < MaxPeaksInMzRange) // allow it to mark an estimated missing peak
          Grow(cluster, -1, level, highestReferencePeak, levelCount, data, keeper);
      }
    }

    private static void Grow(IList<Int32> cluster, Int32 peak, Int32 level, Int32 highestReferencePeak, Int32 levelCount,
        IList<Int32>[] data, BestClusterKeeper keeper)
    { // IList<Int32> never change!
      // Each branch gets its own extended copy, so sibling branches and the keeper's stored best
      // never share a list.
      TreeSearch(new List<Int32>(cluster) { peak }, level + 1, highestReferencePeak, levelCount, data, keeper);
    }

    /// <summary>
    /// Tries replacing matched peaks with -1, from the last position down to position 2, keeping a
    /// shorter cluster only when the keeper prefers it. Positions 0 and 1 are never removed, and a
    /// cluster whose first entry is missing is left as is.
    /// </summary>
    private static void Shrink(BestClusterKeeper keeper, IList<Double> observedMz, IList<Single> observedAbundances, IList<Double> referenceMz, IList<Single> referenceAbundances)
    {
      var cluster = keeper.BestCluster;
      var prevLevel = MaxIonIdx(cluster);
      var firstObserved = cluster[0];
      if (firstObserved < 0) return;
      for (int i = cluster.Count - 1; i > 1; --i)
      {
        if (cluster[i] < 0) continue;
        IList<Int32> clone = new List<Int32>(cluster);
        clone[i] = -1;
        keeper.Update(clone);
        var level = MaxIonIdx(keeper.BestCluster);
        // When the trimmed clone did not win, the best cluster's length is unchanged and trimming
        // stops.
        if (level == prevLevel) break;
        cluster = keeper.BestCluster;
        prevLevel = level;
      }
    }

    /// <summary>
    /// Length after dropping trailing -1 entries: [4, 5, -1, -1] gives 2; null gives -1.
    /// </summary>
    private static Int32 MaxIonIdx(IList<Int32> cluster)
    {
      if (cluster == null) return -1;
      var maxOid = cluster.Count;
      for (int i = cluster.Count - 1; i >= 0; --i)
      {
        if (cluster[i] >= 0) break;
        maxOid--;
      }
      return maxOid;
    }

    /// <summary>
    /// Collects indices whose m/z lies within target plus or minus tolerance. end is the index just
    /// before the first peak above the window; if no peak lies above the window, end keeps its
    /// start value.
    /// </summary>
    private static IList<Int32> FindCandidates(Double targetMz, Double tolerance, IList<Double> data, Int32 start, out Int32 end)
    {
      end = start;
      List<Int32> peakIndices = new List<Int32>();
      Int32 N = data.Count;
      if (start >= N)
        return peakIndices;
      Double lowerLimitOfMz = targetMz - tolerance;
      Double upperLimitOfMz = targetMz + tolerance;
      for (Int32 i = start; i < N; i++)
      {
        Double currentMz = data[i];
        if (currentMz < lowerLimitOfMz)
          continue;
        if (currentMz > upperLimitOfMz)
        {
          end = i - 1;
          break;
        }
        peakIndices.Add(i);
      }
      return peakIndices;
    }

  }
}
