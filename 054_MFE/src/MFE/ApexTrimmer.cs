/*
 * Thins out apexes that lie closer together than a fraction of the local peak width. The apexes
 * are sorted by index and split into isolated ones and crowded runs. A run is a sequence in which
 * each gap is below peakWidthModel.Y at the later apex times minDistance. Each run is reduced on
 * its own: a pair keeps its taller member, and a longer run keeps losing its most crowded apex
 * until none has a close neighbour. The result holds the isolated apexes first, then the survivors
 * of each run, so it is not in index order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Mfe
{
	class ApexTrimmer
	{
		public static List<CommonAlgorithms.Apex> TrimOvercrowdedAppexes(List<CommonAlgorithms.Apex> apexes, IFunction peakWidthModel, float minDistance)
		{
			IList<CommonAlgorithms.Apex> isolatedApexes;
			IList<ClowdedRegion> crowds = FindCrowedRegions(apexes, peakWidthModel, minDistance, out isolatedApexes);
			List<CommonAlgorithms.Apex> result = new List<CommonAlgorithms.Apex>(apexes.Count);
			result.AddRange(isolatedApexes);
			foreach (ClowdedRegion region in crowds)
			{
				result.AddRange(Trim(region, peakWidthModel, minDistance));
			}
			return result;
		}
		private class ClowdedRegion
		{
			public IList<CommonAlgorithms.Apex> Apexes = new List<CommonAlgorithms.Apex>();
			public void Add(CommonAlgorithms.Apex a)
			{
				Apexes.Add(a);
			}
		}
		private static IList<ClowdedRegion> FindCrowedRegions(List<CommonAlgorithms.Apex> apexes, IFunction peakWidthModel, float minDistance, out IList<CommonAlgorithms.Apex> isolated)
		{
			int apexCount = apexes.Count;
			// With zero or one apex there is nothing to compare, so the caller's list itself is
			// returned as the isolated set.
			if (apexCount <= 1)
			{
				isolated = apexes;
				return new ClowdedRegion[0];
			}
			// Sorts the caller's list in place; the gap test below needs neighbours in ascending
			// index order.
			apexes.Sort(new CommonAlgorithms.ApexComparer(CommonAlgorithms.ApexComparer.SortingType.AscendingIndex));
			isolated = new List<CommonAlgorithms.Apex>();
			List<ClowdedRegion> crowds = new List<ClowdedRegion>();
			bool isInsideCrowd = false;
			ClowdedRegion lastCrowd = null;
			for (int i = 1; i < apexCount; ++i)
			{
				int xCurrent = apexes[i].Index;
				float distance = xCurrent - apexes[i - 1].Index;
				// Example: a width of 8 samples at the current apex and a minDistance of 0.5 give
				// a limit of 4, so a gap of 3 joins the run and a gap of 4 ends it.
				float maxdistance = (float)peakWidthModel.Y(xCurrent) * minDistance;
				if (distance < maxdistance)
				{
					if (isInsideCrowd)
					{
						lastCrowd.Add(apexes[i]);
					}
					else
					{
						lastCrowd = new ClowdedRegion();
						lastCrowd.Add(apexes[i - 1]);
						lastCrowd.Add(apexes[i]);
					}
					isInsideCrowd = true;
				}
				else
				{
					// When a wide gap ends a run, apexes[i-1] already belongs to that run, so it
					// goes to the isolated list only when no run was open.
					if (isInsideCrowd)
					{
						crowds.Add(lastCrowd);
						lastCrowd = null;
					}
					else
					{
						isolated.Add(apexes[i - 1]);
					}
					isInsideCrowd = false;
				}
			}

			// Each apex is settled only when the gap after it is seen, so the last apex is placed
			// here: either as isolated or as part of the open run.
			if (!isInsideCrowd)
			{
				isolated.Add(apexes[apexCount - 1]);
			}
			else
			{
				crowds.Add(lastCrowd);
			}


			return crowds;
		}
		private static IList<CommonAlgorithms.Apex> Trim(ClowdedRegion region, IFunction peakWidthModel, float minDistance)
		{
			IList<CommonAlgorithms.Apex> apexes = region.Apexes;
			int count = apexes.Count;
			if (count == 2)
			{
				// On equal heights the first, lower-index apex is kept.
				return new CommonAlgorithms.Apex[] { apexes[0].Height >= apexes[1].Height ? apexes[0] : apexes[1] };
			}
			LinkedList<CommonAlgorithms.Apex> crowd = new LinkedList<CommonAlgorithms.Apex>(apexes);
			while (crowd.Count > 1)
			{
				// Stops early once no apex has a neighbour inside its limit.
				if (!TrimMostCrowdedOne(crowd, peakWidthModel, minDistance))
					break;
			}
			CommonAlgorithms.Apex[] result = new CommonAlgorithms.Apex[crowd.Count];
			crowd.CopyTo(result, 0);
			return result;
		}
		private static bool TrimMostCrowdedOne(LinkedList<CommonAlgorithms.Apex> crowd, IFunction peakWidthModel, float minDistance)
		{
			LinkedListNode<CommonAlgorithms.Apex> mostCrowdedNode = null;
			float mostCrowdedFactor = 0;
			for (LinkedListNode<CommonAlgorithms.Apex> node = crowd.First; node != null; node = node.Next)
			{
				// The score is the number of close apexes among up to two neighbours on each side,
				// divided by height, with distances checked against the width at this apex.
				// Example: height 10 with two close neighbours scores 0.2, and height 50 with four
				// scores 0.08, so the first is removed.
				float crowdFactor = 0;
				int x = node.Value.Index;
				float h = node.Value.Height;
				float maxDistance = (float)peakWidthModel.Y(x) * minDistance;
				if (node.Previous != null)
				{
					float distance = x - node.Previous.Value.Index;
					if (distance < maxDistance)
						crowdFactor += 1 / h;
					if (node.Previous.Previous != null)
					{
						distance = x - node.Previous.Previous.Value.Index;
						if (distance < maxDistance)
							crowdFactor += 1 / h;
					}
				}
				if (node.Next != null)
				{
					float distance = node.Next.Value.Index - x;
					if (distance < maxDistance)
						crowdFactor += 1 / h;
					if (node.Next.Next != null)
					{
						distance = node.Next.Next.Value.Index - x;
						if (distance < maxDistance)
							crowdFactor += 1 / h;
					}
				}
				// With the strict comparison a tie keeps the earliest node, and a node scoring 0
				// is never chosen.
				if (crowdFactor > mostCrowdedFactor)
				{
					mostCrowdedFactor = crowdFactor;
					mostCrowdedNode = node;
				}
			}
			if (mostCrowdedNode == null)
				return false;
			crowd.Remove(mostCrowdedNode);
			return true;
		}
	}
}
