/*
 * Groups features from several samples into rows of matching features. Each round takes the sample
 * with the most remaining features as reference, builds a CorrelatorProvider over it, and assigns
 * every other sample's features to the nearest reference feature within the X and Y shift windows.
 * When two features compete for one slot, one of them moves to another free reference feature or
 * is left over. Leftovers replace each sample's list, the reference list is emptied, and rounds
 * repeat until all lists are empty.
 */
using System.Collections;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;
using Mathematics;

namespace CommonAlgorithms
{
    public class FeatureCorrelator
    {
        /// <summary>
        /// At float.MaxValue this makes CalculateDistanceSquared skip its intensity term, so
        /// candidates are ranked by position alone.
        /// </summary>
        static float RatioVariance = float.MaxValue;

        /// <summary>
        /// The signals lists are replaced along the way. Each row is an array indexed by sample,
        /// with null where a sample had no match.
        /// </summary>
        public static IList CorrelateFeatures(IList[] signals, IFunction maxRTShift, IFunction maxMassShift, RangeDouble rtRange, RangeDouble mzRange)
        {
            List<IIntensity2D[]> result = new List<IIntensity2D[]>();

            while (true)
            {
                List<IIntensity2D[]> corrected = CorrlectFeatures(signals, maxRTShift, maxMassShift, rtRange, mzRange);
                if (corrected == null)
                {
                    break;
                }
                result.AddRange(corrected);
            }
            return result;
        }

        internal static Location2DGrid.GridSize GetGridSize(IFunction maxRTShift, RangeDouble rtRange)
        {
            // The first grid dimension is twice the X window at the middle of the range; a window
            // of 0.25 gives 0.5.
            float maxShiftX = (float)maxRTShift.Y(rtRange.Mid);
            return new Location2DGrid.GridSize(maxShiftX * 2f, 1);
        }

        internal static List<IIntensity2D> CollectDataFromSample(Dictionary<IIntensity2D, IIntensity2D[]> correlatedFeatures,
            CorrelatorProvider grid, IList sampleData, 
            int sampleID, IFunction maxRTShift, IFunction maxMassShift)
        {
            List<IIntensity2D> unCorrelated = new List<IIntensity2D>();
            foreach (IIntensity2D feature in sampleData)
            {
                // Null entries are skipped, so they are not among the returned leftovers either.
                if (feature == null) continue;

                // The window is evaluated at this feature's position; a feature with nothing
                // inside it is returned as a leftover.
                IList<IIntensity2D> controlCandidates = grid.GetCorrelators(feature, maxRTShift, maxMassShift);
                if (controlCandidates.Count == 0)
                {
                    unCorrelated.Add(feature);
                }
                else
                {
                    int numCandidate = controlCandidates.Count;
                    IIntensity2D control = null;
                    if (numCandidate == 1)
                    {
                        control = controlCandidates[0];
                    }
                    else
                    {
                        // With several candidates the smallest scaled squared distance wins, the
                        // first one on ties.
                        float minShift = float.MaxValue;
                        float shift;
                        for (int i = 0; i < numCandidate; i++)
                        {
                            shift = CalculateDistanceSquared(controlCandidates[i], feature, maxRTShift, maxMassShift, RatioVariance);
                            if (shift < minShift)
                            {
                                minShift = shift;
                                control = controlCandidates[i];
                            }
                        }
                    }

                    // The lookup needs the grid and the dictionary to be built from the same
                    // reference list, as CorrlectFeatures does.
                    IIntensity2D[] features = correlatedFeatures[control];
                    if (features[sampleID] == null)
                    {
                        features[sampleID] = feature;
                    }
                    else
                    {
                        IIntensity2D conflict = features[sampleID];
                        IIntensity2D best1, best2;
                        // The contested reference feature goes in as conflict, the feature already
                        // in its slot as feature1 and the new one as feature2; both are then
                        // placed from the results.
                        GetBestAssignmentCombo(sampleID, correlatedFeatures, controlCandidates, control, conflict, feature,
                            maxRTShift, maxMassShift, out best1, out best2);
                        PutSampleFeature(conflict, best1, sampleID, unCorrelated, correlatedFeatures);
                        PutSampleFeature(feature, best2, sampleID, unCorrelated, correlatedFeatures);
                    }
                }
            }
            return unCorrelated;
        }

        /// <summary>
        /// best1 and best2 get the reference features that feature1 and feature2 end up in, where
        /// null means the feature is left over.
        /// </summary>
        static void GetBestAssignmentCombo(int sampleID, Dictionary<IIntensity2D, IIntensity2D[]> buckets, IList<IIntensity2D> controlCandidates,
            IIntensity2D conflict, IIntensity2D feature1, IIntensity2D feature2,
            IFunction maxRTShift, IFunction maxMassShift,
            out IIntensity2D best1, out IIntensity2D best2)
        {
            const float ratioNotUsed = float.MaxValue;

            IIntensity2D newControl1 = null;
            IIntensity2D newControl2 = null;
            float minShift1 = float.MaxValue;
            float minShift2 = float.MaxValue;
            float shift;
            foreach (IIntensity2D candidate in controlCandidates)
            {
                // An alternative must be free in this sample and differ from the contested
                // reference feature.
                if (candidate != conflict && buckets[candidate][sampleID] == null)
                {
                    // The window was found for feature2, so feature1 must lie within its own shifts.
                    shift = CalculateDistanceSquared(candidate, feature1, maxRTShift, maxMassShift, ratioNotUsed);
                    if (WithinShift(candidate, feature1, maxRTShift, maxMassShift) && shift < minShift1)
                    {
                        minShift1 = shift;
                        newControl1 = candidate;
                    }

                    shift = CalculateDistanceSquared(candidate, feature2, maxRTShift, maxMassShift, ratioNotUsed);
                    if (shift < minShift2)
                    {
                        minShift2 = shift;
                        newControl2 = candidate;
                    }
                }
            }

            float shiftBest1 = CalculateDistanceSquared(conflict, feature1, maxRTShift, maxMassShift, ratioNotUsed);
            float shiftBest2 = CalculateDistanceSquared(conflict, feature2, maxRTShift, maxMassShift, ratioNotUsed);
            // With no alternative, whichever feature is closer to the contested reference keeps it
            // and the other is left over; ties favour feature1.
            if (newControl1 == null && newControl2 == null)
            {
                if (shiftBest1 <= shiftBest2)
                {
                    best1 = conflict;
                    best2 = null;
                }
                else
                {
                    best2 = conflict;
                    best1 = null;
                }
                return;
            }

            // Costs one feature keeping the slot plus the other moving. With shiftBest1 0.5,
            // shiftBest2 0.2, minShift1 0.3 and minShift2 0.9, the sums are 1.4 and 0.5, so
            // feature2 takes the slot and feature1 moves to newControl1. A missing alternative
            // leaves its minShift at float.MaxValue, which inflates that sum.
            float shiftVariance1 = shiftBest1 + minShift2;
            float shiftVariance2 = shiftBest2 + minShift1;
            if (shiftVariance1 <= shiftVariance2)
            {
                best1 = conflict;
                best2 = newControl2;
            }
            else
            {
                best2 = conflict;
                best1 = newControl1;
            }
        }

        static bool WithinShift(IIntensity2D control, IIntensity2D feature, IFunction maxRTShift, IFunction maxMassShift)
        {
            // The limits are evaluated at the feature's position, whereas CalculateDistanceSquared
            // uses f1's.
            return System.Math.Abs(control.XLocation - feature.XLocation) <= maxRTShift.Y(feature.XLocation)
                && System.Math.Abs(control.YLocation - feature.YLocation) <= maxMassShift.Y(feature.YLocation);
        }

        static void PutSampleFeature(IIntensity2D feature, IIntensity2D control, int sampleID, 
            List<IIntensity2D> unCorrelated, Dictionary<IIntensity2D, IIntensity2D[]> buckets)
        {
            if (control == null)
            {
                unCorrelated.Add(feature);
            }
            else
            {
                IIntensity2D[] features = buckets[control];
                features[sampleID] = feature;
            }
        }

        static float CalculateDistanceSquared(IIntensity2D f1, IIntensity2D f2, IFunction xVariance, IFunction yVariance, float ratioVariance)
        {
            float distance = 0f;
            // Each axis difference is divided by the allowed shift, so a feature at a window edge
            // adds 1: dx 0.1 over 0.2 and dy 0.005 over 0.01 give 0.25 + 0.25 = 0.5.
            float d = (float)((f1.XLocation - f2.XLocation) / xVariance.Y(f1.XLocation));
            distance += d * d;
            d = (float)((f1.YLocation - f2.YLocation) / yVariance.Y(f1.YLocation));
            distance += d * d;
            // A ratioVariance that is zero or below, or float.MaxValue, leaves the intensity term
            // out; otherwise the intensity fold ratio, at least 1, is scaled and added.
            if(ratioVariance <=0f || ratioVariance == float.MaxValue)
            {
                return distance;
            }
            float ratio = (float)(f1.Intensity / f2.Intensity);
            if (ratio < 1f)
            {
                ratio = 1f / ratio;
            }
            d = ratio / ratioVariance;
            return distance + d * d;
        }

        static List<IIntensity2D[]> CorrlectFeatures(IList[] signals, IFunction maxRTShift, IFunction maxMassShift, RangeDouble rtRange, RangeDouble mzRange)
        {
            int numSamples = signals.Length;
            // The first sample with the most features becomes the reference; when all lists are
            // empty it returns null, which ends CorrelateFeatures.
            int i = -1;
            int total = 0;
            for (int k = 0; k < numSamples; k++)
            {
                int j = signals[k].Count;
                if (j > total)
                {
                    total = j;
                    i = k;
                }
            }

            if (total == 0)
            {
                return null;
            }

            Dictionary<IIntensity2D, IIntensity2D[]> correlatedFeatures = new Dictionary<IIntensity2D, IIntensity2D[]>(total);
            // Each reference feature becomes a key whose array holds it at the reference index;
            // the same object twice would make Add throw.
            foreach (IIntensity2D pk in signals[i])
            {
                IIntensity2D[] pks = new IIntensity2D[numSamples];
                pks[i] = pk;
                correlatedFeatures.Add(pk, pks);
            }

            var size = GetGridSize(maxRTShift, rtRange);
            CorrelatorProvider correlatorProvider = new CorrelatorProvider(signals[i], rtRange, mzRange, size);
            // The provider keeps the old list object, and the new empty list stops the reference
            // features from taking part in later rounds.
            signals[i] = new List<IIntensity2D>(1);

            for (int j = 0; j < numSamples; j++)
            {
                if (j == i) continue;

                List<IIntensity2D> found = CollectDataFromSample(correlatedFeatures, correlatorProvider, signals[j], j, maxRTShift, maxMassShift);
                // Only the leftovers remain in each sample for the next round.
                signals[j] = found;
            }

            List<IIntensity2D[]> result = new List<IIntensity2D[]>(total);
            foreach (IIntensity2D[] features in correlatedFeatures.Values)
            {
                result.Add(features);
            }
            return result;
        }
    }
}
