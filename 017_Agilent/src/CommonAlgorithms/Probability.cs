/*
 * Maps a density from 0..1 onto minDensity..1, lifting low scores to a floor.
 */
namespace CommonAlgorithms {
    public class Probability {
        public static float GetPaddedProbabilityDensity(float originalDensity, float minDensity) {
            return minDensity + originalDensity * (1.0f - minDensity);
        }
    }
}
