/*
 * Derives one intensity scaling factor per sample from the buckets that hold an object in every
 * sample. Each factor is one over the square root of that sample's summed squared intensities, so
 * intensities 3 and 4 give 1/5 = 0.2. At least one bucket must be passed, and an application
 * exception is raised when none is full rank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CorrelationNormalizationEngine3
{
	internal class IntensityNormalizer
	{
		public static IList<float> GetScalingFactors(ICollection<InternalBucket> buckets)
		{
			var sampleCount = buckets.First().SampleCount;
			var result = new float[sampleCount];
			int count = 0;

			foreach (var bucket in buckets)
			{
				if (!bucket.IsFullRank)
				{
					continue;
				}
				++count;
				for (var index = 0; index < sampleCount; ++index)
				{
					float intensity = bucket.GetObject(index).Intensity;
					result[index] += intensity * intensity;
				}
			}

			if (count == 0)
			{
				var errorMessage = new UserMessage(ProgramModule.ComparativeProfileAnalysis, MfeBaseMessage.NoFullRankFeatureFoundForNormalization);
				throw new MSDAApplicationException(errorMessage);
			}

			for (var index = 0; index < sampleCount; ++index)
			{
				result[index] = 1 / (float)Math.Sqrt(result[index]);
			}
			return result;
		}
	}
}
