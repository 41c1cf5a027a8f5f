/*
 * Groups objects from several samples into buckets that hold at most one object per sample,
 * matching them by time, mass, metadata and name. Run pools every object with its sample index,
 * sorts the pool by falling intensity, and places each object in turn. NeighborBucketLocator
 * returns nearby buckets, which are scored against each bucket's representative, and the object
 * then joins a bucket, displaces an occupant or seeds a new bucket. Each new bucket is added to
 * the locator at once, so later, weaker objects can find it.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;
using CommonAlgorithms;
using Mathematics;

namespace CorrelationNormalizationEngine3
{
	internal class Correlator
	{
		/// <summary>
		/// Pairs an object with the index of the sample it came from, since buckets keep one slot
		/// per sample.
		/// </summary>
		private class SampleCompound
		{
			public ICorrelatableObject Object;
			public int SampleIndex;

			public SampleCompound(ICorrelatableObject obj, int sampleIndex)
			{
				Object = obj;
				SampleIndex = sampleIndex;
			}

			/// <summary>
			/// Orders by descending intensity; equal intensities compare as 0, and List.Sort is not
			/// stable, so ties keep no fixed order.
			/// </summary>
			public class Comparer : IComparer<SampleCompound>
			{
				public int Compare(SampleCompound c1, SampleCompound c2)
				{
					if (c1 == c2)
					{
						return 0;
					}

					var result = 0;
					var i1 = c1.Object.Intensity;
					var i2 = c2.Object.Intensity;
					if (i1 < i2)
					{
						result = 1;
					}
					else if (i1 > i2)
					{
						result = -1;
					}
					return result;
				}
			}
		}

		/// <summary>
		/// Returns every bucket created; buckets are filled in place as later objects join or
		/// displace members, so their contents are final only when the loop ends.
		/// </summary>
		public static ICollection<InternalBucket> Run(IList<ICollection<ICorrelatableObject>> data, RangeDouble xRange, RangeDouble yRange, int dataDimension, CorrelatorParameters parameters)
		{
			int sampleCount = data.Count;

			var total = new List<SampleCompound>(2048);
			int i;
			for (i = 0; i < sampleCount; ++i)
			{
				ICollection<ICorrelatableObject> sample = data[i];
				foreach (ICorrelatableObject t in sample)
				{
					total.Add(new SampleCompound(t, i));
				}
			}
			total.TrimExcess();
			GC.Collect();

			// The most intense objects go first, so they seed buckets and become the
			// representatives that weaker objects are scored against.
			total.Sort(new SampleCompound.Comparer());

			var finder = new NeighborBucketLocator(parameters.CoordinateTolerances, xRange, yRange);

			var resultSet = new List<InternalBucket>();
			foreach (SampleCompound sample in total)
			{
				ICorrelatableObject c = sample.Object;

				var adjacent = finder.GetNeighborBuckets(c);
				var origin = InsertToBucketOrCreateNewBucket(sampleCount, c, sample.SampleIndex, adjacent, dataDimension, parameters);
				// A null result means the object went into an existing bucket, so nothing new
				// needs registering.
				if (origin != null)
				{
					resultSet.Add(origin);
					finder.Add(origin);
				}
			}
			finder = null;

			resultSet.TrimExcess();
			GC.Collect();

			return resultSet;
		}

		private class QualifiedBucket
		{
			public InternalBucket Bucket;
			public float Score;
			public int CandidateIndex;

			public QualifiedBucket(InternalBucket bucket, float score, int candidateIndex)
			{
				Bucket = bucket;
				Score = score;
				CandidateIndex = candidateIndex;
			}
		}

		/// <summary>
		/// Sorts by descending score, so index 0 is the best candidate.
		/// </summary>
		private class QualifiedBucketComparer : IComparer<QualifiedBucket>
		{
			public int Compare(QualifiedBucket x, QualifiedBucket y)
			{
				if (x.Score == y.Score)
				{
					return 0;
				}
				if (x.Score > y.Score)
				{
					return -1;
				}
				return 1;
			}
		}

		static QualifiedBucketComparer TheComparer = new QualifiedBucketComparer();

		/// <summary>
		/// Scores every candidate for the feature and keeps those with a valid, non-negative score,
		/// best first; an empty list means no candidate qualifies.
		/// </summary>
		private static IList<QualifiedBucket> GatherAndSortQualified(IList<ILocation2D> candidates, ICorrelatableObject feature, int sampleIndex, int dataDimension, CorrelatorParameters parameters)
		{
			// Run through candidates
			var result = new List<QualifiedBucket>();
			int total = candidates.Count;
			for (int j = 0; j < total; ++j)
			{
				var b = (InternalBucket)candidates[j];
				float score = Score(b, feature, sampleIndex, dataDimension, parameters);
				if (float.IsNaN(score) || score < 0)
				{
					continue;
				}
				result.Add(new QualifiedBucket(b, score, j));
			}

			if (result.Count > 1)
			{
				result.Sort(TheComparer);
			}

			return result;
		}

		/// <summary>
		/// Scores against the bucket's most intense member from another sample; the result is NaN
		/// when there is none, as when the only member is in the feature's own sample.
		/// </summary>
		private static float Score(InternalBucket b, ICorrelatableObject feature, int sampleIndex, int dataDimension, CorrelatorParameters parameters)
		{
			ICorrelatableObject bucketRepresentative = b.GetRepresentative(sampleIndex);
			if (bucketRepresentative == null)
			{
				return float.NaN;
			}

			string bucketName = b.IdName;
			return CalculateScore(feature, bucketName, bucketRepresentative, dataDimension, parameters);
		}

		/// <summary>
		/// Returns a new bucket for the caller to register, or null when none is needed. With no
		/// qualifying candidate, the feature seeds its own bucket; if the best bucket's slot for
		/// this sample is empty, the feature fills it. Otherwise the feature and the current
		/// occupant compete, and whichever object is left over seeds a new bucket.
		/// </summary>
		private static InternalBucket InsertToBucketOrCreateNewBucket(int sampleCount, ICorrelatableObject feature, int sampleIndex, IList<ILocation2D> candidates, int dataDimension, CorrelatorParameters parameters)
		{
			// If there was no candidate found, just create and return a new bucket
			if (candidates == null || candidates.Count == 0)
			{
				return new InternalBucket(sampleCount, feature, sampleIndex);
			}

			// Run through candidates and keep qualified ones only, then sort them based on score
			var sortedQualified = GatherAndSortQualified(candidates, feature, sampleIndex, dataDimension, parameters);

			if (sortedQualified.Count == 0)
			{
				return new InternalBucket(sampleCount, feature, sampleIndex);
			}

			// Rank 1 candidate
			QualifiedBucket qualifiedBucket1 = sortedQualified[0];
			InternalBucket bucket1 = qualifiedBucket1.Bucket;

			// This is the occupant of the top bucket's slot for this sample; a bucket takes at
			// most one object per sample.
			ICorrelatableObject bucketObject = bucket1.GetObject(sampleIndex);
			if (bucketObject == null)
			{
				bucketObject = bucket1.InsertObject(feature, sampleIndex);
				return null;
			}

			// Now re-calculate the scores for remaining buckets for the object inside the bucket instead for the incoming object.
			// If either candidate has an open spot for the incoming object's sample, we use that spot.
			// Otherwise, we do a shuffle between the remaining 2
			QualifiedBucket qualifiedBucket2 = GetBestOpenBucket(sortedQualified, sampleIndex);

			// requTop is the best open bucket for the displaced occupant, rescored as if it were
			// the incoming object, while qualifiedBucket2 is the best open bucket for the feature
			// itself; neither can be bucket1, whose slot is taken.
			IList<QualifiedBucket> reSortedQualified = GatherAndSortQualified(candidates, bucketObject, sampleIndex, dataDimension, parameters);
			QualifiedBucket requTop = GetBestOpenBucket(reSortedQualified, sampleIndex);

			if (qualifiedBucket2 != null || requTop != null)
			{
				//adjust available bucket
				float limit = (float)0.2*(float)parameters.CoordinateTolerances[0].Y(feature.Time);
				// The limit is a fifth of the time tolerance at the feature's time, e.g. 0.1 for a
				// tolerance of 0.5; a move that reverses the time order by more than this on both
				// sides is dropped.
				if (qualifiedBucket2 != null)
				{
					if (Correlator.CauseTimeCrossover(feature,bucketObject,qualifiedBucket2.Bucket,qualifiedBucket1.Bucket,sampleIndex,limit))
					{
						qualifiedBucket2 = null;
					}
				}
				if (requTop != null)
				{
					if (Correlator.CauseTimeCrossover(feature,bucketObject,qualifiedBucket1.Bucket,requTop.Bucket,sampleIndex, limit))
					{
						requTop = null;
					}
				}
			}

			// The occupant's score against its own bucket decides whether displacing it is worth
			// it.
			float score1Bak = Score(bucket1, bucketObject, sampleIndex, dataDimension, parameters);
			ICorrelatableObject addObject = null;
			// With no open alternative, the feature displaces the occupant only when it scores
			// higher than the occupant does; the losing object seeds a new bucket.
			if (qualifiedBucket2 == null && requTop == null)
			{
				// Means we are screwed no matter what
				// We either replace or discard based on which target has a better score
				if (qualifiedBucket1.Score > score1Bak)
				{
					addObject = bucket1.InsertObject(feature, sampleIndex);
				}
				else
				{
					addObject = feature;
				}
			}
			else if (qualifiedBucket2 == null && requTop != null)
			{
				// The feature takes the top bucket and the displaced occupant moves into its best
				// open bucket, whose empty slot makes InsertObject return null.
				addObject = bucket1.InsertObject(feature, sampleIndex);
				addObject = requTop.Bucket.InsertObject(addObject, sampleIndex);
			}
			else if (qualifiedBucket2 != null && requTop == null)
			{
				addObject = qualifiedBucket2.Bucket.InsertObject(feature, sampleIndex);
			}
			else if (qualifiedBucket2 != null && requTop != null)
			{
				// Shuffle only if sum of two new existings is better than the two originals 
				// We prefer this bucket to stay stable here
				bool bShuffle = requTop.Score + qualifiedBucket1.Score > qualifiedBucket2.Score + score1Bak;
				// For example, requTop 0.7 plus a top score of 0.9 gives 1.6, against 0.6 plus 0.8
				// for keeping the occupant, so the shuffle happens; a tie keeps the occupant.
				if (bShuffle)
				{
					addObject = bucket1.InsertObject(feature, sampleIndex);
					addObject = requTop.Bucket.InsertObject(addObject, sampleIndex);
				}
				else
				{
					addObject = qualifiedBucket2.Bucket.InsertObject(feature, sampleIndex);
				}
			}

			if (addObject == null)
			{
				return null;
			}

			return new InternalBucket(sampleCount, addObject, sampleIndex);
		}

		/// <summary>
		/// Returns true when the representatives of b1 and b2 and the objects o1 and o2 differ in
		/// time in opposite directions, both by more than the tolerance. For example,
		/// representatives at 5.0 and 4.0 give r1 = 1 and objects at 4.2 and 5.1 give r2 = -0.9,
		/// which is a crossover at tolerance 0.1.
		/// </summary>
		private static bool CauseTimeCrossover(ICorrelatableObject o1, ICorrelatableObject o2, InternalBucket b1, InternalBucket b2, int sampleIndex, float tolerance)
		{
			float r1 = b1.GetRepresentative(sampleIndex).Time - b2.GetRepresentative(sampleIndex).Time;
			float r2 = o1.Time - o2.Time;

			if (r1*r2 >= 0)
			{
				return false;
			}
			return ((Math.Abs(r1) > tolerance) && (Math.Abs(r2)>tolerance));
		}

		/// <summary>
		/// Returns the highest-ranked bucket whose slot for this sample is empty, or null when
		/// every slot is filled.
		/// </summary>
		private static QualifiedBucket GetBestOpenBucket(IList<QualifiedBucket> sortedBuckets, int sampleIndex)
		{
			QualifiedBucket remainTop = null;
			foreach (QualifiedBucket qualifiedBucket in sortedBuckets)
			{
				InternalBucket bucket = qualifiedBucket.Bucket;
				if (bucket.GetObject(sampleIndex) == null)
				{
					remainTop = qualifiedBucket;
					break;
				}
			}
			return remainTop;
		}

		/// <summary>
		/// A non-empty feature name that differs from a non-empty bucket name rules the pair out,
		/// while a missing name on either side is no conflict. Matching non-empty names add 10,
		/// which ranks a named match above any unnamed one, since similarity alone is at most 1.
		/// </summary>
		private static float CalculateScore(ICorrelatableObject feature, string bucketName, ICorrelatableObject bucketRepresentative,
										  int dataDimension, CorrelatorParameters parameters)
		{
			// If the feature itself has a name and it doesn't match with the bucket's name, it won't match.
			var bucketNameMissing = bucketName == null || bucketName == string.Empty;
			if (feature.IdName != bucketName)
			{
				if (!bucketNameMissing && feature.IdName!=null && feature.IdName != string.Empty)
				{
					return float.NaN;
				}
			}

			float partialScore = CalculateSimilarity(feature, bucketRepresentative, dataDimension, parameters);

			if (float.IsNaN(partialScore) || partialScore < 0)
			{
				return float.NaN;
			}

			if (feature.IdName == bucketName)
			{
				if (!bucketNameMissing)
				{
					partialScore += 10;
				}
			}
			return partialScore;
		}

		/// <summary>
		/// Time and mass each become a squared offset relative to their tolerance, which must not
		/// exceed 1. For example, a time offset of 0.1 at tolerance 0.2 gives 0.25 and a mass
		/// offset of 0.005 at tolerance 0.01 gives 0.25; with zero metadata distance and
		/// dataDimension 2, the result is 1 - 0.5/2 = 0.75. A large metadata distance can push the
		/// result below 0, which callers reject.
		/// </summary>
		private static float CalculateSimilarity(ICorrelatableObject f1, ICorrelatableObject f2, int dataDimension, CorrelatorParameters parameters)
		{
			// Normalized Time Score
			double tmpDouble = ((f1.Time - f2.Time)/parameters.CoordinateTolerances[0].Y(f1.Time));
			tmpDouble *= tmpDouble;
            if (tmpDouble > 1)
			{
				return float.NaN;
			}

			// Normalized Mass Score
			double massScore = ((f1.Mass - f2.Mass)/parameters.CoordinateTolerances[1].Y(f1.Mass));
			massScore *= massScore;
			if (massScore > 1)
				return float.NaN;

			// Normalized Metadata score
			float tmpFloat = f1.GetMetadataSquaredDistance(f2, parameters);
			if (float.IsNaN(tmpFloat)) //likely data source mismatch
			{
				return float.NaN;
			}

            // Overall similarity score
            float similarity = 1 - (float)(tmpDouble + massScore + tmpFloat)/dataDimension; // Score needs to be [0:1]
			return similarity;
		}
	}
}
