/*
 * Groups centroided peaks into isotope clusters and assigns each cluster a charge. Run sorts the
 * peaks by location and splits them into segments wherever the gap to the previous peak exceeds
 * Delta plus the location error. For each segment it records, per peak, the first later peak that
 * fits as its next isotope and at what charge. It then tries charges from the highest found down
 * to 1, growing tentative clusters through spacing and height-pattern checks and keeping the
 * better of any overlapping pair. Peaks left over are fed back through the same segmenting, so the
 * process recurses. The static composition model is replaced by every constructor call, so all
 * instances read the one most recently built.
 */
#region

using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;
using static BasicTypes.ChromMetadata;
using Biochemistry;
using Mathematics;
using Mfe;
using Constants = Biochemistry.Constants;

#endregion

namespace CommonAlgorithms
{
	public class IsotopeGrouper1
	{
		/// <summary>
		/// Per-step odds used by PeakRatio for the carbon pattern; pOver1MinusPBromine is the
		/// counterpart for the bromine (A2-based) checks.
		/// </summary>
		const float pOver1MinusPCarbon = 0.0108f;
		const float pOver1MinusPBromine = 0.9728f;

		/// <summary>
		/// Limits applied after a cluster is built: two-peak clusters are dropped when z times the
		/// segment's first location exceeds HighMass or when z &gt;= HighCharge, and three-peak
		/// clusters when z &gt;= VeryHighCharge.
		/// </summary>
		const float HighMass = 3000f;
		const float HighCharge = 5f;
	  const int VeryHighCharge = 9;

		/// <summary>
		/// Fraction of the summed heights of two neighbouring peaks that is allowed as height noise
		/// in the ratio checks and in FindSecondCluster.
		/// </summary>
		const float MaxHeightError = 0.15f;

		/// <summary>
		/// Two locations closer than this count as the same peak in ClustersCoupled.
		/// </summary>
		const double Tolerance = 1e-10;

		readonly MZError _mzError;
		/// <summary>
		/// Upper bound on charge; Run(peaks, maxZ) overwrites it, so the value persists for later
		/// calls on the same instance.
		/// </summary>
		byte m_maxZ = byte.MaxValue;
		static readonly float ClDelta;
		/// <summary>
		/// Static and shared by every instance and by the static helpers; the static constructor
		/// clears it and each instance constructor replaces it. When null, carbon ranges fall back
		/// to fixed rules and same-charge regrouping is skipped.
		/// </summary>
		private static CompositionModel m_compositionModel;

		Mfe.IsotopeCharacter m_userParaameters;
		/// <summary>
		/// Spacing between neighbouring isotope peaks at charge 1; at charge z the code everywhere
		/// expects Delta/z. The NaN initializer is replaced in the static constructor.
		/// </summary>
		public static readonly float Delta = float.NaN;

		/// <summary>
		/// When zero or negative, Run replaces it with the smallest peak height, and that value
		/// then stays for later runs. Three times this value caps the noise allowance in
		/// PeakNotTooLow.
		/// </summary>
		float m_globalMinHeight;

	  static IsotopeGrouper1()
		{
			ClDelta = 1.997f;
			m_compositionModel = null;
			Averagine avg = new Averagine();
			Delta = avg.GetIsotopeMassOffset(1, 500f);
		}
		/// <summary>
		/// The composition model is created from the isotope character, and because it is static,
		/// this also changes the model seen by other instances.
		/// </summary>
		public IsotopeGrouper1(MZError mzErrorFunction, Mfe.IsotopeCharacter userParameters, byte maxZ, float globalMinHeight)
		{
			m_globalMinHeight = globalMinHeight;
			_mzError = mzErrorFunction;
			m_userParaameters = userParameters;
			m_maxZ = maxZ;
			m_compositionModel = CompositionModel.CreateModel(m_userParaameters);
		}

		public IList<IsotopeCluster> Run(PeakList peaks, byte maxZ)
		{
			m_maxZ = maxZ;
			return Run(peaks);
		}

		/// <summary>
		/// Fills in the minimum height before grouping because FindUncoupledClustersForZ derives
		/// its truncation limit from it.
		/// </summary>
		public List<IsotopeCluster> Run(PeakList peaks)
		{
			if (m_globalMinHeight <= 0)
			{
				m_globalMinHeight = float.MaxValue;
				foreach (Peak p in peaks)
					m_globalMinHeight = Math.Min(m_globalMinHeight, p.Height);
			}
			return RunPeakList(peaks);
		}

		/// <summary>
		/// Takes the high-SNR error at the given m/z with a fixed argument of 3 and narrows it to
		/// float precision.
		/// </summary>
		public static double LocationError(MZError mzError, double mz)
		{
	    return (float)mzError.HighSNRCase(mz, 3f);
		}


		/// <summary>
		/// Sorts the caller's list in place, then chains peaks: a peak joins the current segment
		/// when its gap to the immediately previous peak is below Delta plus the error at its own
		/// location. With a threshold of 1.0, peaks at 500.0, 500.5 and 502.0 form segments {500.0,
		/// 500.5} and {502.0}. A segment can therefore span far more than one gap.
		/// </summary>
		private List<IsotopeCluster> RunPeakList(PeakList peakList)
		{
			peakList.Sort(PeakList.SortingType.ByLocation);
			List<PeakList> segments = new List<PeakList>();
			// Starting at -10 makes the first peak open a segment, which AddToLastSegment needs
			// because it indexes the last segment and would fail on an empty list.
			float prevLocation = -10;
			int peakCount = peakList.Length;
			float minDelta = Delta;
			for (int i = 0; i < peakCount; i++)
			{
				Peak p = peakList[i];
        if (p.Location - prevLocation < (minDelta + LocationError(p.Location)))
				{
					AddToLastSegment(segments, p);
				}
				else
				{
					CreateNewSegment(segments, p);
				}
				prevLocation = (float)p.Location;
			}

			List<IsotopeCluster> rtn = new List<IsotopeCluster>();
			foreach (PeakList peaks in segments)
			{
				// GroupIsotopeClusters calls back into RunPeakList for peaks it could not place,
				// so this loop is part of a recursion.
				List<IsotopeCluster> group = GroupIsotopeClusters(peaks);
				rtn.AddRange(group);
			}
			return rtn;
		}
		private void AddToLastSegment(List<PeakList> segments, Peak p)
		{
			segments[segments.Count - 1].Add(p);
		}
		private void CreateNewSegment(List<PeakList> segments, Peak p)
		{
			PeakList newGroup = new PeakList();
			newGroup.Add(p);
			segments.Add(newGroup);
		}

		/// <summary>
		/// One location error, taken at the segment's first peak, is used for the whole segment.
		/// With m_maxZ of 0 or 1 that value is used directly; otherwise the smaller of m_maxZ and
		/// the mass-based limit applies.
		/// </summary>
		private List<IsotopeCluster> GroupIsotopeClusters(PeakList pks)
		{
		  float locationError = LocationError(pks[0].Location);
            int maxZ = 0;
            if(m_maxZ<2)
                maxZ = m_maxZ;
            else
            {
                maxZ = DetermineMaxZ(locationError, pks);
                maxZ = m_maxZ <= maxZ? m_maxZ : maxZ;
            }
			// Charge given to peaks that end up alone in a cluster.
			uint chargeCount = 1;
			List<IsotopeCluster> grouping = GroupIsotopeClusters(pks, locationError, maxZ, chargeCount);
			foreach (IsotopeCluster cluster in grouping)
				cluster.RecalculateChargeCount();
			// Regrouping needs CarbonMassFraction from the model, so it only runs when a model
			// exists.
			if (m_compositionModel != null)
				RegroupOverlappingSameZClusters(grouping);
			return grouping;
		}
		/// <summary>
		/// Bound from the first peak: at 1000.0 it is (int)(20000/(1000 - ProtonMass)) = 20; at
		/// 200.0 it would be about 100, but locations under 250 with a bound of at least HighCharge
		/// are cut to 4.
		/// </summary>
		static int DetermineMaxZ(float mzError, PeakList pks)
		{
			int maxZ = MaxChargeCountFromMaxMass(pks[0].Location);
			if (maxZ >= HighCharge && pks[0].Location < 250)
				maxZ = 4;
			return maxZ;
		}
		static int MaxChargeCountFromMaxMass(double mz)
		{
			return (int) (20000/(mz - Constants.ProtonMass));
		}

		/// <summary>
		/// Empty input yields an empty list, and a single peak becomes one cluster. If no cluster
		/// is found, every peak becomes its own cluster at chargeCount. Otherwise the found
		/// clusters' peaks are removed from pks, changing the segment, and the rest are re-sorted
		/// and re-segmented through RunPeakList. Every kept cluster has at least two peaks, so each
		/// round shrinks the remainder.
		/// </summary>
		private List<IsotopeCluster> GroupIsotopeClusters(PeakList pks, float mzError, int maxZ, uint chargeCount)
		{
			List<IsotopeCluster> rtn = new List<IsotopeCluster>();
			if (pks == null || pks.Length == 0)
				return rtn;
			if (pks.Length == 1)
			{
				IsotopeCluster ic = new IsotopeCluster(pks, chargeCount, m_userParaameters);
				rtn.Add(ic);
				return rtn;
			}
			ICollection<IsotopeCluster> decoupledClusters = GetDecoupledClusters(pks, mzError, maxZ);
			if (decoupledClusters == null || decoupledClusters.Count == 0)
			{
				foreach (Peak p in pks)
				{
					IsotopeCluster cluster = new IsotopeCluster(p, chargeCount, m_userParaameters);
					rtn.Add(cluster);
				}
			}
			else
			{
				foreach (IsotopeCluster cluster in decoupledClusters)
				{
					rtn.Add(cluster);
					foreach (Peak p in cluster.Peaks)
						pks.Remove(p);
				}
				if (pks.Length > 0)
					rtn.AddRange(RunPeakList(pks));
			}
			return rtn;
		}

		/// <summary>
		/// Only C_Halogen and AllElements count as having a strong second isotope peak; any other
		/// value, including ones not listed, gives false.
		/// </summary>
		static bool IsA2Strong(IsotopeCharacter isotopeCharacter)
		{
			bool rtn = false;
			switch (isotopeCharacter)
			{
				case IsotopeCharacter.Averagine:
				case IsotopeCharacter.C_OneLi:
				case IsotopeCharacter.Glycan:
					rtn = false;
					break;
				case IsotopeCharacter.C_Halogen:
				case IsotopeCharacter.AllElements:
					rtn = true;
					break;
			}
			return rtn;
		}

		/// <summary>
		/// Followers are computed once per segment. Charges are tried from the highest seen among
		/// them down to 1, so clusters found at higher charges are in place first and a later
		/// candidate only survives by beating every cluster it overlaps.
		/// </summary>
		private ICollection<IsotopeCluster> GetDecoupledClusters(PeakList pks, float mzError, int maxZ)
		{
			bool a2Strong = IsA2Strong(m_userParaameters);
			FirstFollower[] firstFollowers;
			int maxZinSample = FindFirstQualifiedFollowers(pks, mzError, maxZ, a2Strong, m_compositionModel, out firstFollowers);
			List<IsotopeCluster> winningClusters = new List<IsotopeCluster>();
			for (int tryZ = maxZinSample; tryZ >= 1; tryZ--)
			{
				ICollection<IsotopeCluster> clustersInRun = FindUncoupledClustersForZ(pks, tryZ, mzError, firstFollowers);
				if (clustersInRun == null || clustersInRun.Count == 0)
					continue;
				foreach (IsotopeCluster newFound in clustersInRun)
				{
					if (newFound == null)
						continue;
					winningClusters = CollectWinningClusters(winningClusters, newFound);
				}
			}
			return winningClusters;
		}

		/// <summary>
		/// Returns a new list. Non-overlapping old clusters are kept. An overlapping old cluster
		/// stays only if BetterOfTwo prefers it, and the new cluster is added only when it beats
		/// every overlapping old one. If it beats A but loses to B, A is dropped and the new
		/// cluster is not added.
		/// </summary>
		static List<IsotopeCluster> CollectWinningClusters(ICollection<IsotopeCluster> clusters, IsotopeCluster newFound)
		{
			List<IsotopeCluster> rtn = new List<IsotopeCluster>();
			bool commit = true;
			foreach (IsotopeCluster oldCluster in clusters)
				if (ClustersCoupled(oldCluster, newFound))
				{
					IsotopeCluster better = BetterOfTwo(oldCluster, newFound);
					if (better == oldCluster)
					{
						rtn.Add(oldCluster);
						commit = false;
					}
				}
				else
					rtn.Add(oldCluster);
			if (commit)
				rtn.Add(newFound);
			return rtn;
		}

		/// <summary>
		/// Clusters are coupled when they share a peak location within Tolerance; the two range
		/// tests first rule out clusters that do not overlap at all. The scan relies on both peak
		/// lists being ascending in location.
		/// </summary>
		static bool ClustersCoupled(IsotopeCluster c1, IsotopeCluster c2)
		{
			if (c2.Peaks[0].Location - c1.Peaks[c1.Length - 1].Location > Tolerance)
				return false;
			if (c1.Peaks[0].Location - c2.Peaks[c2.Length - 1].Location > Tolerance)
				return false;
			bool rtn = false;
			int c1Count = c1.Length;
			int c2Count = c2.Length;
			int startIdx = 0;
			for (int p1Idx = 0; p1Idx < c1Count; p1Idx++)
			{
				double p1L = c1.Peaks[p1Idx].Location;
				for (int p2Idx = startIdx; p2Idx < c2Count; p2Idx++)
				{
					double p2L = c2.Peaks[p2Idx].Location;
					// Peaks of c2 below the current c1 peak cannot match any later c1 peak, so
					// startIdx moves forward and the inner scan resumes there.
					if (p2L < p1L - Tolerance)
					{
						startIdx = p2Idx;
						continue;
					}
					if (p2L >= p1L + Tolerance)
						break;
					rtn = true;
					break;
				}
				if (rtn)
					break;
			}
			return rtn;
		}


		/// <summary>
		/// The upper bound comes from mass and span. A model, when present, sets the lower bound
		/// and can lower the upper one, and the method returns early. Without a model, masses of
		/// 800 or more use the empirical minimum weight fraction. From 300 up, 5% by weight is used
		/// with a floor of 2: 500 gives (int)(500*0.05/12) = 2, and 400 gives 1, raised to 2. Below
		/// 300 the minimum stays 1.
		/// </summary>
		private void EstimateCarbonContent(float mass, float maxMassSpan, out int minCarbonCount, out int maxCarbonCount)
		{
			maxCarbonCount = EstimateMaxCarbonCount(mass, maxMassSpan);
			minCarbonCount = 1;
			if (m_compositionModel != null)
			{
				RangeInt range = m_compositionModel.GetCarbonRange(mass);
				minCarbonCount = range.Min;
				maxCarbonCount = maxCarbonCount <= range.Max ? maxCarbonCount : range.Max;
				return;
			}
			if (mass >= 800)
				minCarbonCount = (int) (mass*EmpiricalConstants.MinCarbonWeightContent/12f);
			else if (mass >= 300)
			{
				minCarbonCount = (int) (mass*0.05/12d);
				if (minCarbonCount < 2)
					minCarbonCount = 2;
			}
		}

		/// <summary>
		/// For one peak: the index of the first later peak accepted as its next isotope and the
		/// charge that spacing implies. With no such peak, PeakIndex stays short.MaxValue and
		/// ChargeCount 0, which ends cluster walks. QualifiedAsStarter is false when the height
		/// test failed but an earlier peak at the right spacing still allowed the follower.
		/// </summary>
		private class FirstFollower
		{
			public short PeakIndex = short.MaxValue;
			public byte ChargeCount;
			public bool QualifiedAsStarter = true;
		}

		/// <summary>
		/// Builds clusters at charge z by starting at each eligible peak and repeatedly jumping to
		/// the accepted peak's recorded follower. Peaks used by an accepted cluster are flagged, so
		/// they cannot start another cluster at this z. Each new cluster is only compared against
		/// the last one kept.
		/// </summary>
		private ICollection<IsotopeCluster> FindUncoupledClustersForZ(PeakList pks, int z, float mzError, FirstFollower[] firstFollowers)
		{
			List<IsotopeCluster> rtn = new List<IsotopeCluster>();
			int totalPeakSpecified = pks.Length;
			bool[] coupledFlags = new bool[totalPeakSpecified];
			// The last peak is never a starter because it has no later peak to follow it.
			for (int i = 0; i < totalPeakSpecified - 1; i++)
			{
        if (coupledFlags[i])
					continue;
				// A follower charge below z means no peak at spacing Delta/z or wider was recorded
				// for this start; an unqualified follower blocks starting at exactly its own
				// charge.
				if (firstFollowers[i].ChargeCount < z)
					continue;
				if (firstFollowers[i].ChargeCount == z && firstFollowers[i].QualifiedAsStarter == false)
					continue;
        List<int> peakUsed = new List<int>(4);
				IsotopeCluster tentative = new IsotopeCluster(pks[i], (uint) z, m_userParaameters);
				double leadingPeakLocation = pks[i].Location;
				// Mass is the leading location times z. The span reaches to the segment's last
				// peak plus one error, scaled by z, and bounds how many carbon and bromine atoms
				// the pattern could show.
				float tentativeMass = (float) leadingPeakLocation*z;
        float tentativeSpan = (float)(pks[totalPeakSpecified - 1].Location - leadingPeakLocation + mzError) * z;
        int minCarbonCount;
				int maxCarbonCount;
        EstimateCarbonContent(tentativeMass, tentativeSpan, out minCarbonCount, out maxCarbonCount);

        if (minCarbonCount >= maxCarbonCount)
					continue;
				int maxBromine = 0;

				bool a2Strong = IsA2Strong(m_userParaameters);
				// Bromine counts are only estimated for A2-strong characters and when at least
				// three peaks remain from i onward; otherwise the bromine limit stays 0.
				if (a2Strong && totalPeakSpecified - i > 2)
          maxBromine = EstimateMaxBromineCount(tentativeMass, tentativeSpan);
				int j = firstFollowers[i].PeakIndex;
				// A follower recorded at a higher charge sits too close for z. The search moves
				// forward to the first peak at or after Delta/(z + 0.5) from the leader, but never
				// before Delta/z minus the error. It gives up when no peak remains or the found
				// peak lies beyond Delta/(z - 0.5). For z = 2 the window runs from about Delta/2.5
				// to Delta/1.5.
				if (firstFollowers[i].ChargeCount > z)
				{
					double nL = leadingPeakLocation + Delta/(z + 0.5);
					if (nL <= leadingPeakLocation + Delta/z - mzError)
						nL = leadingPeakLocation + Delta/z - mzError;

					while (j < totalPeakSpecified && pks[j].Location < nL)
						j++;
					if (j == totalPeakSpecified || pks[j].Location > leadingPeakLocation + Delta/(z - 0.5))
						continue;
				}
				// Passed as maxTruncationError, the cap on how much noise a too-low peak may be
				// credited with.
				float minHeight = 3*m_globalMinHeight;

        // Updated by PeakBelongsToCluster when a too-low or too-high peak is explained by missing
        // leading peaks. The count then shifts the positions used in later ratio predictions for
        // this cluster.
        int missingLeadingPeakCount = 0; // used if the isotope profile is truncated 
        while (j < totalPeakSpecified)
				{
          if (tentativeMass > 5000 && tentative.Length == 1 && tentative.Peaks[0].Height > pks[j].Height)
            break; // the pi-peak is tiny relative to the pi+1

          PeakInClusterStatus sr = PeakBelongsToCluster(tentative, pks[j], m_userParaameters, m_compositionModel, mzError, maxCarbonCount, minCarbonCount, maxBromine, minHeight, ref missingLeadingPeakCount); 
          // TooFar ends the cluster. TooClose skips to the next peak by position rather than by
          // follower, since a closer peak may be noise between isotopes.
          if (sr == PeakInClusterStatus.TooFar)
          {
            break;
          }
					if (sr == PeakInClusterStatus.TooClose)
					{
						j++;
            continue;
					}
          tentative.Peaks.Add(pks[j]);
					peakUsed.Add(j);
					double prevPeakLocation = pks[j].Location;
					FirstFollower newJ = firstFollowers[j];

          // Jumping to the accepted peak's follower skips peaks that were never linked to it. With
          // no follower, PeakIndex is short.MaxValue and the loop ends.
          j = newJ.PeakIndex;
					// A follower at a higher charge may lie short of where the next peak at charge
					// z belongs. If it sits more than the error before prevPeakLocation + Delta/z,
					// the walk moves one peak further. Only one step is taken; the spacing checks
					// handle the rest.
					if (newJ.ChargeCount > z)
					{
						double skippedMaybePeakLocation = prevPeakLocation + Delta/z;
						if (pks[j].Location < skippedMaybePeakLocation - mzError) //The newly set peakIndex is still not a peak
							j++;
					}
				}

				// For halogen patterns this can cut the cluster and peakUsed down to the first two
				// peaks.
				ExtractFirstCluster(tentative, ref peakUsed);
				tentative.TrimExtraLeadingPeakIfNeccessary();
        int s = tentative.Peaks.Length;
				// Single-peak clusters are dropped. Two-peak clusters are dropped above HighMass
				// (measured with the segment's first peak) or at z >= HighCharge. Three-peak
				// clusters are dropped at z >= VeryHighCharge.
				switch (s)
				{
					case 1:
						continue;
					case 2:
						if (z*pks[0].Location > HighMass)
							continue;
						if (z >= HighCharge)
							continue;
						break;
          case 3:
            if (z >= VeryHighCharge)
              continue;
						break;
				}
				// Flags are set only after the cluster passes the size limits, so a rejected
				// candidate leaves its peaks free for other starters.
				foreach (int id in peakUsed)
					coupledFlags[id] = true;

        if (rtn.Count == 0)
        {
          rtn.Add(tentative); // no prior uncoupled cluster, add the just find one.
				}
				else
				{
					IsotopeCluster prevTentative = rtn[rtn.Count - 1];
					// When the new cluster shares a peak with the previous one, only the more
					// significant of the two is kept. The loser's peaks stay flagged, so they
					// cannot start another cluster at this z.
					if (ClustersCoupled(tentative, prevTentative))
					{
						IsotopeCluster better = FindMoreSignificantCluster(prevTentative, tentative, z);
						rtn[rtn.Count - 1] = better;
					}
					else
					{
            rtn.Add(tentative);
					}
				}
			}
			return rtn;
		}

		/// <summary>
		/// After sorting, each cluster of at least three peaks is compared with every later cluster
		/// of the same charge and at least two peaks. Pairs qualify when the second's first peak
		/// lies one Delta/z after the first's last peak, and their peaks are then re-split by a
		/// least-squares fit. The carbon count is rounded: mass 1200 with fraction 0.5 gives
		/// (int)(0.5 + 50) = 50.
		/// </summary>
		private void RegroupOverlappingSameZClusters(List<IsotopeCluster> clusters)
		{
			int clusterCount = clusters.Count;
			if (clusterCount == 1)
				return;
			clusters.Sort(new IsotopeCluster.Comparer());
			for (int i = 0; i < clusterCount - 1; i++)
			{
				IsotopeCluster first = clusters[i];
				if (first.Length < 3)
					continue;
				double leadingLocation = first.Peaks[0].Location;
				int z = first.ChargeCount;
				float locationError = LocationError(leadingLocation);
				double mass = leadingLocation*z;
				int carbonCount = (int) (0.5 + mass*m_compositionModel.CarbonMassFraction/12d);
				for (int k = i + 1; k < clusterCount; k++)
				{
					IsotopeCluster second = clusters[k];
					if (second.ChargeCount == z && second.Length >= 2 && TwoClustersAreCompatible(first, second, locationError))
					{
						IsotopeCluster newFirst;
						IsotopeCluster newSecond;
						RegroupTwoCluster(first, second, z, carbonCount, m_userParaameters, out newFirst, out newSecond);
						clusters[i] = newFirst;
						clusters[k] = newSecond;
					}
				}
			}
		}

		static bool TwoClustersAreCompatible(IsotopeCluster c1, IsotopeCluster c2, float mzError)
		{
			return SpacingCheck(c1, c2.Peaks[0], false, mzError) == PeakInClusterStatus.Yes;
		}

		/// <summary>
		/// Saturated clusters are left as they are because their heights cannot be trusted in the
		/// fit. Otherwise the peaks of both are joined, c1's first, and split where the two-pattern
		/// fit is best. When the best split equals the current one, the original objects are
		/// returned unchanged; otherwise two new clusters are built and trimmed.
		/// </summary>
		static void RegroupTwoCluster(IsotopeCluster c1, IsotopeCluster c2, int z, int carbonCount, IsotopeCharacter character, out IsotopeCluster n1, out IsotopeCluster n2)
		{
			if (c1.Saturated || c2.Saturated)
			{
				n1 = c1;
				n2 = c2;
				return;
			}
			PeakList allPeaks = ConstructPeakList(c1, c2);
			int secondStart = Determine2ndClusterStartPosition(allPeaks, c1.Length, carbonCount);
			if (secondStart == c1.Length)
			{
				n1 = c1;
				n2 = c2;
				return;
			}
			int peakCount = allPeaks.Length;
			PeakList firstPeaks = new PeakList();
			PeakList secondPeaks = new PeakList();
			for (int i = 0; i < secondStart; i++)
				firstPeaks.Add(allPeaks[i]);
			for (int i = secondStart; i < peakCount; i++)
				secondPeaks.Add(allPeaks[i]);
			n1 = new IsotopeCluster(firstPeaks, (uint) z, character);
			n2 = new IsotopeCluster(secondPeaks, (uint) z, character);
			n1.TrimExtraLeadingPeakIfNeccessary();
			n2.TrimExtraLeadingPeakIfNeccessary();
		}

		static PeakList ConstructPeakList(IsotopeCluster c1, IsotopeCluster c2)
		{
			PeakList rtn = new PeakList();
			rtn.AddRange(c1.Peaks.Peaks);
			rtn.AddRange(c2.Peaks.Peaks);
			return rtn;
		}

		/// <summary>
		/// Builds one pattern from repeated PeakRatio products. With carbonCount 50: c0 = 1, c1 =
		/// 50*0.0108 = 0.54, c2 = 0.54*49*0.0108/2 ≈ 0.143. The current split is scored first and
		/// moved left one peak at a time, while the residual strictly drops, but not below index 2.
		/// Only if it never moved left is it moved right, up to the second-to-last peak. Each
		/// search stops at the first step that does not improve the residual.
		/// </summary>
		static int Determine2ndClusterStartPosition(PeakList peaks, int currentStart, int carbonCount)
		{
			int peakCount = peaks.Length;
			double[] coefficients = new double[peakCount];
			coefficients[0] = 1d;
			for (int i = 1; i < peakCount; i++)
				coefficients[i] = coefficients[i - 1]*PeakRatio(carbonCount, i - 1, pOver1MinusPCarbon);
			float minVariance = CalculateBestFitVariance(peaks, currentStart, coefficients);
			int bestStart = currentStart;
			for (int start = currentStart - 1; start >= 2; start--)
			{
				float variance = CalculateBestFitVariance(peaks, start, coefficients);
				if (variance >= minVariance)
					break;
				minVariance = variance;
				bestStart = start;
			}
			if (bestStart == currentStart)
			{
				for (int start = currentStart + 1; start < peakCount - 1; start++)
				{
					float variance = CalculateBestFitVariance(peaks, start, coefficients);
					if (variance >= minVariance)
						break;
					minVariance = variance;
					bestStart = start;
				}
			}
			return bestStart;
		}

		/// <summary>
		/// Fits all heights as a sum of two copies of the same pattern. The first copy starts at
		/// peak 0 and covers every peak; the second starts at secondClusterStart, with its column
		/// zero before that point. NormMatrix terms and height-weighted rows are summed into a
		/// two-by-two system, solved with InverseDot. The returned value is the sum of squared
		/// residuals, not divided by the count.
		/// </summary>
		static float CalculateBestFitVariance(PeakList peaks, int secondClusterStart, double[] patternCoefficients)
		{
			MatrixSymmetric normMatrix = new MatrixSymmetric(2);
			Vector rightSide = new Vector(2);
			int peakCount = peaks.Length;
			Matrix design = new Matrix(peakCount, 2);
			for (int i = 0; i < secondClusterStart; i++)
			{
				Vector row = new Vector(2);
				design[i, 0] = row[0] = patternCoefficients[i];
				design[i, 1] = row[1] = 0d;
				normMatrix = (MatrixSymmetric) (normMatrix + MatrixSymmetric.NormMatrix(row));
				rightSide += (double) peaks[i].Height*row;
			}
			for (int i = secondClusterStart; i < peakCount; i++)
			{
				Vector row = new Vector(2);
				design[i, 0] = row[0] = patternCoefficients[i];
				design[i, 1] = row[1] = patternCoefficients[i - secondClusterStart];
				normMatrix = (MatrixSymmetric) (normMatrix + MatrixSymmetric.NormMatrix(row));
				rightSide += (double) peaks[i].Height*row;
			}
			Vector solution = normMatrix.InverseDot(rightSide);
			Vector fitted = design*solution;
			float variance = 0f;
			for (int i = 0; i < peakCount; i++)
			{
				float residual = peaks[i].Height - (float) fitted[i];
				variance += residual*residual;
			}
			return variance;
		}

		/// <summary>
		/// The composition model decides first when it allows only one of the two masses. After
		/// that the cluster with more peaks wins, then the larger summed intensity, with ties going
		/// to c1.
		/// </summary>
		private IsotopeCluster FindMoreSignificantCluster(IsotopeCluster c1, IsotopeCluster c2, int z)
		{
			if (c1 == null)
				return c2;
			if (c2 == null)
				return c1;
			if (m_compositionModel != null)
			{
				double mass1 = z*c1.Peaks[0].Location;
				bool allowed1 = m_compositionModel.AllowsMass(mass1);
				double mass2 = z*c2.Peaks[0].Location;
				bool allowed2 = m_compositionModel.AllowsMass(mass2);
				if (allowed1 && !allowed2)
					return c1;
				if (allowed2 && !allowed1)
					return c2;
			}
			int c1L = c1.Peaks.Length;
			int c2L = c2.Peaks.Length;
			if (c1L < c2L)
				return c2;
			if (c2L < c1L)
				return c1;
			if (c1.SummedIntensity >= c2.SummedIntensity)
				return c1;
			return c2;
		}

		/// <summary>
		/// peakUsed is replaced by its first secondStart entries so that only the kept peaks are
		/// flagged as used.
		/// </summary>
		private void ExtractFirstCluster(IsotopeCluster tentative, ref List<int> peakUsed)
		{
			int secondStart = FindSecondCluster(tentative.Peaks);
			if (secondStart > 0)
			{
				tentative.Peaks.KeepRange(0, secondStart);
				peakUsed = peakUsed.GetRange(0, secondStart);
			}
		}

		/// <summary>
		/// Only for C_Halogen clusters longer than four peaks. When the first three heights are not
		/// strongly curved (h2²/(h1·h3) &lt; 1.6), the second peak is split into a carbon part,
		/// with a noise allowance, and the third peak's remainder is treated as bromine. If that
		/// remainder predicts a fifth peak higher than 1.15 times the measured one, the cluster is
		/// cut after two peaks. Heights 100, 60, 100 give a carbon part of about 27.7 and a bromine
		/// factor of about 0.65, so no cut happens.
		/// </summary>
		private int FindSecondCluster(PeakList clusterPeaks)
		{
			if (m_userParaameters == IsotopeCharacter.C_Halogen && clusterPeaks.Length > 4)
			{
				float h1 = clusterPeaks[0].Height;
				float h2 = clusterPeaks[1].Height;
				float h3 = clusterPeaks[2].Height;
				float curvature = h2*h2/(h1*h3);
				if (curvature < 1.6f)
				{
					float noise = MaxHeightError*(h1 > h2 ? h1 : h2);
					float carbonFactor = (h2 + noise)/h1/pOver1MinusPCarbon;
					float carbonA2 = h1*0.5f*carbonFactor*(carbonFactor - 1f)*pOver1MinusPCarbon*pOver1MinusPCarbon;
					if (carbonA2 < 0f)
						carbonA2 = 0f;
					float bromineA2 = h3 - carbonA2;
					float bromineFactor = bromineA2/(h1*1.15f)/pOver1MinusPBromine;
					if (bromineFactor > 1d)
					{
						float predictedA4 = bromineA2*(bromineFactor - 1f)*pOver1MinusPBromine/2f;
						float measuredA4 = clusterPeaks[4].Height*1.15f;
						if (measuredA4 < predictedA4)
							return 2;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// A two-peak cluster always loses to a longer one. Equal lengths go to the strictly larger
		/// summed intensity, with ties going to c2; otherwise the longer cluster wins.
		/// </summary>
		static IsotopeCluster BetterOfTwo(IsotopeCluster c1, IsotopeCluster c2)
		{
			if (c1 == null && c2 == null)
				return null;
			if (c1 == null)
				return c2;
			if (c2 == null)
				return c1;
			int c1L = c1.Peaks.Length;
			int c2L = c2.Peaks.Length;
			if (c1L == 2 && c2L > 2)
				return c2;
			if (c2L == 2 && c1L > 2)
				return c1;
			if (c1L == c2L)
			{
				if (c1.SummedIntensity > c2.SummedIntensity)
					return c1;
				return c2;
			}
			if (c1L > c2L)
				return c1;
			return c2;
		}

		/// <summary>
		/// The smaller of two bounds is used: a weight-fraction limit at this mass, and a table
		/// value indexed by the span divided by 1.0033. A span of 3.1 gives index 3 and a limit of
		/// 169. Spans beyond the table leave only the first bound.
		/// </summary>
		static int EstimateMaxCarbonCount(float m, float maxMassSpan)
		{
			int maxViaLimitOnC = (int) (m*ElementContentLimits.MaxC(m)/12f);
			int[] arr = new int[] {0, 91, 131, 169, 206, 242, 279, 315, 351, 387, 423};
			int arrIdxViaMaxSpan = (int) (maxMassSpan/1.0033f);
			int maxViaMaxMassDefect = arrIdxViaMaxSpan >= arr.Length ? int.MaxValue : arr[arrIdxViaMaxSpan];
			if (maxViaLimitOnC >= maxViaMaxMassDefect)
				return maxViaMaxMassDefect;
			return maxViaLimitOnC;
		}
		/// <summary>
		/// The smaller of a weight-fraction limit and the number of 1.9979 steps that fit in the
		/// span is used; a span of 4.5 allows at most 2.
		/// </summary>
		static int EstimateMaxBromineCount(float m, float maxMassSpan)
		{
			int maxViaLimitOnBr = (int) (m*ElementContentLimits.MaxBr(m)/78.9183379);
			int maxViaMaxMassDiff = (int) (maxMassSpan/1.9979f);
			int maxViaMaxMassDefect = maxViaMaxMassDiff;
			if (maxViaLimitOnBr >= maxViaMaxMassDefect)
				return maxViaMaxMassDefect;
			return maxViaLimitOnBr;
		}

    private enum PeakInClusterStatus
    { Yes, TooClose, TooFar };

		/// <summary>
		/// Checks run in order, and the first failure is returned: spacing from the last peak, then
		/// average spacing with a doubled error, then the height pattern. A height failure can
		/// still pass if missing leading peaks explain it (model present) or, without a model, if a
		/// halogen A2 peak does (the count is then -2). With no such explanation the peak is
		/// TooFar. For 3D peaks, volume and retention time must also agree, using the predicted
		/// ratios from the pattern check.
		/// </summary>
		static PeakInClusterStatus PeakBelongsToCluster(IsotopeCluster cluster, Peak pk, IsotopeCharacter isotopeCharacter, CompositionModel model, float locationError, int maxCarbonCount, int minCarbonCount, int maxBromineCount, float maxTruncationError, ref int missingLeadingPeakCount)
		{
			bool strongA2 = A2PeakHasHalogen(pk, cluster, isotopeCharacter);
			PeakInClusterStatus sr = SpacingCheck(cluster, pk, strongA2, locationError);
			if (sr != PeakInClusterStatus.Yes)
				return sr;
			sr = AccumulativeSpacingCheck(cluster, pk, locationError*2);
			if (sr != PeakInClusterStatus.Yes)
				return sr;
			float minPredictedRatio;
			float maxPredictedRatio;
			int basePeakIndex;
      PatternFitResult hr = PatternCheck(cluster.Peaks, cluster.ChargeCount, isotopeCharacter, pk, maxCarbonCount, minCarbonCount, maxBromineCount, missingLeadingPeakCount, maxTruncationError, out minPredictedRatio, out maxPredictedRatio, out basePeakIndex);
			if (hr != PatternFitResult.OK)
			{
				int peakToBeMissed = 0;
				if (model != null)
				{
					peakToBeMissed = EstimateMissLeadingPeakCount(cluster, pk, minCarbonCount, maxCarbonCount, hr, maxTruncationError, model);
				}
				else
                    if (isotopeCharacter == IsotopeCharacter.C_Halogen && PeakIsAfterStrongA2Peak(cluster, pk, maxCarbonCount, hr))
                    peakToBeMissed = -2;
				if (peakToBeMissed == 0)
					return PeakInClusterStatus.TooFar;
				missingLeadingPeakCount = peakToBeMissed;
			}
			if (pk is Peak3D)
				if (!CheckOn3DProperties(cluster.Peaks, (Peak3D) pk, minPredictedRatio, maxPredictedRatio, basePeakIndex))
					return PeakInClusterStatus.TooFar;
			return PeakInClusterStatus.Yes;
		}

		static bool A2PeakHasHalogen(Peak pk, IsotopeCluster cluster, IsotopeCharacter isotopeCharacter)
		{
			// Only a second candidate after exactly two peaks can count. For example, heights 100
			// and 20 with a candidate of 50 pass: 50/100 = 0.5 ≥ 0.2 and 50/20 ≥ 1. Spacing is
			// then measured from the first peak using ClDelta/z.
			if (cluster.Length != 2)
				return false;
			if (!IsA2Strong(isotopeCharacter))
				return false;

			float thisPeakHeight = pk.Height;
			float ratio = thisPeakHeight/cluster.Peaks[0].Height;
			if (ratio < 0.2)
				return false;
			float ratio2 = thisPeakHeight/cluster.Peaks[1].Height;
			if (ratio2 < 1)
				return false;
			return true;
		}

		/// <summary>
		/// accept the peak when it is located after an unusually high peak in the cluster.
		/// </summary>
		static bool PeakIsAfterStrongA2Peak(IsotopeCluster cluster, Peak pk, int maxCarbonCount, PatternFitResult heightCheck)
		{
      // Applies only to a too-high result on a three-peak cluster whose third peak is taller than
      // the second and at least half the first. The candidate is then judged against the third
      // peak with the carbon ratio for position 1.
      if (heightCheck != PatternFitResult.TooHight)
				return false;
			PeakList pks = cluster.Peaks;
			int peakCount = pks.Length;
			if (peakCount != 3)
				return false;
			float h3 = pks[2].Height;
			if (h3 <= pks[1].Height)
				return false;
			float ratio = h3/pks[0].Height;
			float minRatio = 0.5f;
			if (ratio < minRatio)
				return false;
			float maxPredictedPeakRatio = PeakRatio(maxCarbonCount, peakCount - 2, pOver1MinusPCarbon);
			if (!PeakNotTooHigh(pks[peakCount - 1].Height, pk.Height, maxPredictedPeakRatio))
				return false;
			return true;
		}

		/// <summary>
		/// The candidate's volume is compared with the base peak's volume; falling below the
		/// minimum is penalised far less than exceeding the maximum. With a maximum of 0.5 and a
		/// ratio of 1.6, the score is (1.6/0.8)² = 4. The retention-time offset is scaled by an
		/// RTSolidness-weighted mean width that includes the candidate, and the allowance widens at
		/// low SNR (SNR 1 gives 0.9). The peak is rejected when both scores exceed 1, when their
		/// sum exceeds 10, or when a larger offset comes with a low quality score.
		/// </summary>
		static bool CheckOn3DProperties(PeakList cluster, Peak3D pk, float minPredictedRatio, float maxPredictedRatio, int basePeakIndex)
		{
			Peak3D frist = (Peak3D) cluster[basePeakIndex];
			float vr = pk.Volume/frist.Volume;
			float vrScore = 0;
			if (vr < minPredictedRatio)
				vrScore = 0.1f*minPredictedRatio/vr;
			else if (vr > maxPredictedRatio)
				vrScore = vr/(1.6f*maxPredictedRatio);
			vrScore *= vrScore;
			float sigmaSum = pk.RTSolidness;
			float sigmaXSum = pk.RTWidth*sigmaSum;
			foreach (Peak3D pk2 in cluster)
			{
				float sigma = pk2.RTSolidness;
				sigmaXSum += sigma*pk2.RTWidth;
				sigmaSum += sigma;
			}
			float sRT = sigmaXSum/sigmaSum;
			float delta_RT = pk.RT - frist.RT;
			if (delta_RT < 0)
				delta_RT = -delta_RT;
			const float maxRTWidthFactor = 0.6f;
			float maxRTWidth = maxRTWidthFactor;
			if (pk.SNRatio < 2)
				maxRTWidth = maxRTWidth*(1 + 0.5f*(2 - pk.SNRatio));
			float rt2Score = delta_RT/(maxRTWidth*sRT);
			rt2Score *= rt2Score;
			if (vrScore > 1 && rt2Score > 1)
				return false;
			if (vrScore + rt2Score > 10)
				return false;
			if (cluster.Length >= 2)
				if (rt2Score > 1.3)
				{
					float qf = Peak3DQualityScoreAssigner.QCScore(pk, sRT);
					if (qf < 1f/1000)
						return false;
					if (cluster.Length >= 3 && qf < 1f/20)
						return false;
				}
			return true;
		}

		/// <summary>
		/// Compares the step from the cluster's last peak with Delta/z. For a strong A2 peak it
		/// compares the distance from the first peak with ClDelta/z instead. A deviation within
		/// ±locationError is Yes, a larger gap is TooFar, a smaller one TooClose, and a peak at the
		/// exact same location is TooClose.
		/// </summary>
		static PeakInClusterStatus SpacingCheck(IsotopeCluster cluster, Peak pk, bool strongA2, float locationError)
		{
			float thisPeakX = (float) pk.Location;
			PeakList cPks = cluster.Peaks;
			float diff = thisPeakX - (float) cPks[cPks.Length - 1].Location;
			if (diff == 0)
				return PeakInClusterStatus.TooClose;
			int z = cluster.ChargeCount;
			float noise;
			if (strongA2)
			{
				float diff2 = thisPeakX - (float) cPks[0].Location;
				noise = (float) (diff2 - ClDelta/z);
			}
			else
				noise = (float) (diff - Delta/z);
			if (noise >= -locationError && noise <= locationError)
				return PeakInClusterStatus.Yes;
			if (noise > locationError)
				return PeakInClusterStatus.TooFar;
			return PeakInClusterStatus.TooClose;
		}

		/// <summary>
		/// The distance from the first peak is divided by the cluster length, so a fourth peak
		/// after three is checked against the mean step. This catches drift that single-step checks
		/// let accumulate; one-peak clusters always pass.
		/// </summary>
		static PeakInClusterStatus AccumulativeSpacingCheck(IsotopeCluster cluster, Peak pk, float locationError)
		{
			PeakList cPks = cluster.Peaks;
			int cLength = cPks.Length;
			if (cLength == 1)
				return PeakInClusterStatus.Yes;
			float thisPeakX = (float) pk.Location;
			float diff = (thisPeakX - (float) cPks[0].Location)/cLength;
			int z = cluster.ChargeCount;
			float noise = (float) (diff - Delta/z);
			if (noise >= -locationError && noise <= locationError)
				return PeakInClusterStatus.Yes;
			if (noise > locationError)
				return PeakInClusterStatus.TooFar;
			return PeakInClusterStatus.TooClose;
		}

	  private enum PatternFitResult
    {
      OK,
      TooHight,
      TooLow
    };

    /// <summary>
    /// The maximum check runs first, and on failure minPredictedRatio is set to -1. A too-low
    /// height is still accepted for saturated peaks or for AllElements.
    /// </summary>
    static PatternFitResult PatternCheck(PeakList cluster, int z, IsotopeCharacter isotopeCharacter, Peak peak, int maxCarbonCount, int minCarbonCount, int maxBromineCount, int missingLeadingPeakCount, float maxTruncationError, out float minPredictedRatio, out float maxPredictedRatio, out int maxRationBasePeakIndex)           
		{
			float currentHeight = peak.Height;
			if (!MaxHeightCheckTheoretic(cluster, isotopeCharacter, currentHeight, maxCarbonCount, maxBromineCount, missingLeadingPeakCount, out maxPredictedRatio, out maxRationBasePeakIndex))
			{
				minPredictedRatio = -1.0f;
                return PatternFitResult.TooHight;
			}
			if (!MinHeightCheckTheoretic(cluster, currentHeight, minCarbonCount, missingLeadingPeakCount, maxTruncationError, out minPredictedRatio))
			{
				if (peak.Saturated)
          return PatternFitResult.OK;
        if (isotopeCharacter == IsotopeCharacter.AllElements)
          return PatternFitResult.OK;
        return PatternFitResult.TooLow;
			}
			return PatternFitResult.OK;
		}
		/// <summary>
		/// the user assumed metal whose natural mass pick have decimal of 0.0108, but the actual sample has no metal or other elements whose natural abundance peak is higher than
		/// carbon 13. This is very common.
		/// </summary>
		static int EstimateMissLeadingPeakCount(IsotopeCluster cluster, Peak pk, int minCarbonCount, int maxCarbonCount, PatternFitResult heightCheck, float maxTruncationError, CompositionModel model)
		{
			// Only too-low peaks are handled. Each extra count of missing leading peaks below the
			// model's allowance is tried, and the first count whose minimum ratio the candidate
			// meets becomes the result plus one. If none fits, the full allowance is used. The
			// existing peaks must then pass the maximum-ratio checks shifted by that count,
			// otherwise 0 is returned and the peak is treated as too far.
			if (heightCheck != PatternFitResult.TooLow)
				return 0;
			PeakList pks = cluster.Peaks;
			int clusterLength = pks.Length;
			Peak leadingPeak = pks[0];
		  double mass = leadingPeak.Location * cluster.ChargeCount;
      int maxMissingLeadingPeakAllowrance = model.GetMaxMissingLeadingPeakAllowrance(mass);
			int missingCount = maxMissingLeadingPeakAllowrance;
			for (int missLeadingPeakCount = 0; missLeadingPeakCount < maxMissingLeadingPeakAllowrance; missLeadingPeakCount++)
			{
				float minPredictedRatio = PeakRatio(minCarbonCount, clusterLength + missLeadingPeakCount, pOver1MinusPCarbon);
				if (PeakNotTooLow(pks[clusterLength - 1].Height, pk.Height, maxTruncationError, minPredictedRatio))
				{
					missingCount = missLeadingPeakCount + 1;
					break;
				}
			}
			if (clusterLength > 1)
			{
				bool pass = true;
				for (int i = 1; i < clusterLength; i++)
				{
					float maxPredictedHeightRatio = PeakRatio(maxCarbonCount, missingCount + i - 1, pOver1MinusPCarbon);
					if (!PeakNotTooHigh(pks[i - 1].Height, pks[i].Height, maxPredictedHeightRatio))
					{
						pass = false;
						break;
					}
				}
				if (!pass)
					return 0;
			}
      return missingCount;
		}

		/// <summary>
		/// The noise credit is 0.15 times both heights, capped by maxTruncationError and by the
		/// peak's own height. Previous 100 and current 10 with a cap of 30 give noise 16.5, cut to
		/// 10, so the ratio is 20/100 = 0.2.
		/// </summary>
		static bool PeakNotTooLow(float prevHeight, float thisPeakHeight, float maxTruncationError, float minPredictedRatio)
		{
			float noise = MaxHeightError * (prevHeight + thisPeakHeight);
			if (noise > maxTruncationError)
				noise = maxTruncationError;
			if (noise > thisPeakHeight*1.0f) // otherwise, the height may be negative
				noise = thisPeakHeight*1.0f;
			float thisRatio = (thisPeakHeight + noise)/prevHeight;
			return thisRatio >= minPredictedRatio;
		}

		/// <summary>
		/// A taller peak is divided by the previous height plus noise; a shorter one has noise
		/// subtracted first. Previous 100 and current 120 give 120/133 ≈ 0.90.
		/// </summary>
		static bool PeakNotTooHigh(float prevHeight, float thisPeakHeight, float maxPredictedRatio)
		{
			float noise = MaxHeightError * (prevHeight + thisPeakHeight);
			float thisRatio = thisPeakHeight > prevHeight ? thisPeakHeight/(prevHeight + noise) : (thisPeakHeight - noise)/prevHeight;
			return thisRatio <= maxPredictedRatio;
		}

		/// <summary>
		/// For each peak, later peaks are scanned in order. The implied charge is Delta over the
		/// distance, rounded, so 2.4 gives 2 and 2.6 gives 3. A result below 1 means every later
		/// peak is too far, and the scan ends. Charges above maxZ are skipped as too close. The
		/// first peak passing the spacing and height rules becomes the follower, and the method
		/// returns the highest charge recorded.
		/// </summary>
		static int FindFirstQualifiedFollowers(PeakList pks, float mzError, int maxZ, bool strongA2, CompositionModel model, out FirstFollower[] firstFollowers)
		{
			int pksCount = pks.Length;
			
	    firstFollowers = new FirstFollower[pksCount];
			int maxZinSample = 0;
			for (int i = 0; i < pksCount; i++)
			{
				double location = pks[i].Location;
				FirstFollower current = new FirstFollower();
				for (int j = i + 1; j < pksCount; j++)
				{
					double location2 = pks[j].Location;
					double distance2 = location2 - location;
					int exact4Charge2 = (int) (Delta/distance2 + 0.5);
					if (exact4Charge2 < 1)
						break; // going far away
					if (exact4Charge2 > maxZ)
						continue; // too close
					bool accpet = false;
					double delta = distance2 - Delta/exact4Charge2;
					if (delta >= -mzError && delta <= mzError)
						accpet = true;
					else if (i > 0) //second degree masking off
					{
						if (strongA2)
						{
							double l2ClRatio = location2 - ClDelta/exact4Charge2;
							double minDistance = l2ClRatio - mzError;
							double maxDistance = l2ClRatio + mzError;
							for (int k = i - 1; k >= 0; k--)
							{
								double locationK = pks[k].Location;
								if (locationK < minDistance)
									break;
								if (locationK > maxDistance)
									continue;
								if (firstFollowers[k].ChargeCount < exact4Charge2)
									continue;
								accpet = true;
								break;
							}
						}
					}
					if (!accpet)
						continue;
          bool qulified = true;
          // Above the model's A2-dominating mass, a follower shorter than 0.6 of the peak is not
          // qualified. It is then kept only if its charge does not exceed the highest seen so far
          // and a peak lies Delta/z before this one.
          if (model != null && location * exact4Charge2 > model.A2DominatingMass)
          {
            float v = (pks[j].Height/pks[i].Height);
            if (v < 0.6f)
              qulified = false;
          }
          if (!qulified)
          {
            if (exact4Charge2 > maxZinSample)
              continue;
            bool good = false;
            double minLocation = location - Delta/exact4Charge2 - mzError;
            double maxLocation = location - Delta/exact4Charge2 + mzError;
            for (int t = i - 1; t >= 0; t--)
            {
              if (pks[t].Location > maxLocation)
                continue;
              if (pks[t].Location < minLocation)
                break;
              good = true;
              break;
            }
            if(!good)
              continue;
          }

					maxZinSample = maxZinSample > exact4Charge2 ? maxZinSample : exact4Charge2;
					current.PeakIndex = (short) j;
					current.ChargeCount = (byte) exact4Charge2;
          current.QualifiedAsStarter = qulified;
					break;
				}
				firstFollowers[i] = current;
			}
			// Very high charges are smoothed across runs of neighbouring peaks, since spacing
			// alone separates them poorly.
			if (maxZinSample >= 15)
			{
			  RegulateClusterZ(15, firstFollowers, pks);
			}
			return maxZinSample;
		}

    /// <summary>
    /// Finds runs of followers whose charges are all at least minZForRegulation and stay within a
    /// spread of 2. Runs of at least eight peaks with some variation get one common charge: the
    /// middle value for a spread of 2, or for a spread of 1 a value chosen by majority. A follower
    /// is moved to the common charge when its measured spacing implies a charge within 0.68 of it,
    /// for example 16.5 against 16. Only ChargeCount changes; PeakIndex is kept.
    /// </summary>
    private static void RegulateClusterZ(int minZForRegulation, IList<FirstFollower> firstFollowers, PeakList pks)
    {
      int firstFollowersCount = firstFollowers.Count;
      List<RangeInt> ranges = new List<RangeInt>();
      List<RangeInt> rangeZs = new List<RangeInt>();
      int begin = 0;
      int minZInRun = firstFollowers[0].ChargeCount;
      int maxZInRun = minZInRun;
      for (int i = 1; i < firstFollowersCount - 1; i++)
      {
        int curZ = firstFollowers[i].ChargeCount;
        if (curZ < minZForRegulation || curZ < maxZInRun - 2 || curZ > minZInRun + 2 ||
            maxZInRun - minZInRun > 2)
        {
          if (i - 1 - begin >= 7 && maxZInRun - minZInRun > 0)
          {
            ranges.Add(new RangeInt(begin, i - 1));
            rangeZs.Add(new RangeInt(minZInRun, maxZInRun));
          }
          begin = i;
          minZInRun = curZ;
          maxZInRun = curZ;
        }
        else
        {
          minZInRun = minZInRun <= curZ ? minZInRun : curZ;
          maxZInRun = maxZInRun >= curZ ? maxZInRun : curZ;
        }
      }
      int runCount = ranges.Count;
      for (int idx = 0; idx < runCount; idx++)
      {
        minZInRun = rangeZs[idx].Min;
        maxZInRun = rangeZs[idx].Max;
        int start = ranges[idx].Min;
        int end = ranges[idx].Max;
        byte commonZ = firstFollowers[start].ChargeCount;
        if (maxZInRun - minZInRun == 2)
        {
          commonZ = (byte) (minZInRun + 1);
        }
        else if (maxZInRun - minZInRun == 1)
        {
          int minZCount = 0;
          for (int k = start; k <= end; k++)
            if (firstFollowers[k].ChargeCount == minZInRun)
              minZCount++;
          float ratio = (minZCount) / (float) (end - start + 1);
          // At least 65% at the lower charge picks it and at most 35% picks the higher; anything
          // between leaves the run unchanged (0).
          if (ratio >= 0.65)
            commonZ = (byte) minZInRun;
          else if (ratio <= 0.35)
            commonZ = (byte) maxZInRun;
          else
            commonZ = 0;
        }
        if (commonZ == 0)
          continue;
        for (int i = start; i <= end; i++)
        {
          if (firstFollowers[i].ChargeCount == commonZ)
            continue;
          int nextK = firstFollowers[i].PeakIndex;
          double realDiff = pks[nextK].Location - pks[i].Location;
          float predictedZ = (float) (commonZ - Delta / realDiff);
          if (predictedZ < 0f)
          {
            predictedZ = -predictedZ;
          }
          if (predictedZ > 0.68) 
            continue;
          firstFollowers[i].ChargeCount = (byte) commonZ;
        }
      }
    }

	  /// <summary>
	  /// Without a positive minimum carbon count, any height passes with a predicted ratio of 0.
	  /// Otherwise the ratio is taken at the cluster's last position shifted by the missing leading
	  /// peaks.
	  /// </summary>
	  static bool MinHeightCheckTheoretic(PeakList cluster, float height, int minCarbonCount, int missingLeadingPeakCount, float maxTruncationError, out float minPredictedRatio)
		{
			if (minCarbonCount < 1)
			{
				minPredictedRatio = 0f;
				return true;
			}
			int peakCount = cluster.Length;
			minPredictedRatio = PeakRatio(minCarbonCount, missingLeadingPeakCount + peakCount - 1, pOver1MinusPCarbon);
			if (PeakNotTooLow(cluster[peakCount - 1].Height, height, maxTruncationError, minPredictedRatio))
				return true;
			return false;
		}

		/// <summary>
		/// The default base is the last peak. AllElements uses a fixed ratio of 50, and a single
		/// C_OneLi peak uses 12.2. For C_Halogen with an odd count of at least three and a dominant
		/// third peak, the position is moved back two; for C_OneLi with a second peak far above the
		/// carbon prediction, it is moved back one. The ratio from that position is still compared
		/// against the last peak's height, and a saturated last peak passes.
		/// </summary>
		static bool CheckA1BasedRatio(PeakList cluster, float height, IsotopeCharacter isotopeCharacter, int maxCarbonCount, int missingLeadingPeakCount, out float maxPredictedRatio, out int basePeakIndex)
		{
			int peakCount = cluster.Length;
			basePeakIndex = peakCount - 1;
			maxPredictedRatio = -1f;
			switch (isotopeCharacter)
			{
				case IsotopeCharacter.AllElements:
					maxPredictedRatio = 50;
					break;
				case IsotopeCharacter.C_Halogen:
					if (peakCount >= 3 && (peakCount - 1)%2 == 0)
					{
						float h1 = cluster[0].Height;
						float h2 = cluster[1].Height;
						float h3 = cluster[2].Height;
						bool strongA2 = (h3/h1 >= 1.5 && h2/h3 <= 1);
						if (strongA2)
							basePeakIndex = basePeakIndex - 2;
					}
					break;
				case IsotopeCharacter.C_OneLi:
					if (peakCount >= 2)
					{
						float h1 = cluster[0].Height;
						float h2 = cluster[1].Height;
						float value = h2/h1 - PeakRatio(maxCarbonCount, 0, pOver1MinusPCarbon);
						if (value > 1)
							basePeakIndex = basePeakIndex - 1;
					}
					else if (peakCount == 1)
						maxPredictedRatio = 12.2f;
					break;
				case IsotopeCharacter.Averagine:
					break;
				case IsotopeCharacter.Glycan:
					break;
			}
			if (maxPredictedRatio <= 0)
				maxPredictedRatio = PeakRatio(maxCarbonCount, basePeakIndex + missingLeadingPeakCount, pOver1MinusPCarbon);
			Peak lastPeak = cluster[peakCount - 1];
			if (lastPeak.Saturated)
				return true;
			return PeakNotTooHigh(lastPeak.Height, height, maxPredictedRatio);
		}

		/// <summary>
		/// Compares the new peak with the peak two back. The bromine ratio is taken at position
		/// (peakCount - 1)/2: two peaks with maxBromineCount 2 give 2*0.9728 ≈ 1.95.
		/// </summary>
		static bool CheckA2BasedRatio(PeakList cluster, float height, int maxBromineCount, out float maxPredictedRatio, out int basePeakIndex)
		{
			int peakCount = cluster.Length;
			maxPredictedRatio = PeakRatio(maxBromineCount, (peakCount - 1)/2, pOver1MinusPBromine);
			basePeakIndex = peakCount - 2;
			if (cluster[basePeakIndex].Saturated)
				return true;
			return PeakNotTooHigh(cluster[basePeakIndex].Height, height, maxPredictedRatio);
		}

		/// <summary>
		/// When the carbon check fails, the bromine route is tried only for clusters of even length
		/// with an A2-strong character, and, past two peaks, only if the third is not lower than
		/// the second. That route then overwrites the out values.
		/// </summary>
		static bool MaxHeightCheckTheoretic(PeakList cluster, IsotopeCharacter isotopeCharacter, float height, int maxCarbonCount, int maxBromineCount, int missingLeadingPeakCount, out float maxPredictedRatio, out int basePeakIndex)
		{
			if (CheckA1BasedRatio(cluster, height, isotopeCharacter, maxCarbonCount, missingLeadingPeakCount, out maxPredictedRatio, out basePeakIndex))
				return true;
			if (cluster.Length%2 != 0)
				return false;
			if (!IsA2Strong(isotopeCharacter))
				return false;
			if (cluster.Length > 2 && cluster[2].Height < cluster[1].Height)
				return false;
			return CheckA2BasedRatio(cluster, height, maxBromineCount, out maxPredictedRatio, out basePeakIndex);
		}

		/// <summary>
		/// Ratio of consecutive binomial terms for n atoms, going from position m to m + 1; it
		/// turns negative once m exceeds n.
		/// </summary>
		static float PeakRatio(int n, int m, float pOver1_p)
		{
			return (n - m)*pOver1_p/(m + 1);
		}

		static int MaxResolvableZ(float locationError)
		{
			return 16;
		}

		static float MaxPrevPeakHeightForRatioPurpose(PeakList cluster, bool carbonIsotopeAssumed)
		{
			float lastHeight = cluster[cluster.Length - 1].Height;
			if (carbonIsotopeAssumed || cluster.Length == 1)
				return lastHeight;
			float prevHeight = cluster[cluster.Length - 2].Height;
			if (lastHeight > prevHeight)
				return lastHeight;
			return prevHeight;
		}

		/// <summary>
		/// Instance shortcut that applies the stored error function.
		/// </summary>
		private float LocationError(double mz)
		{
			return (float) LocationError(_mzError, mz);
		}
	}
}
