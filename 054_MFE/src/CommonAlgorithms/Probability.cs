namespace CommonAlgorithms
{
    public class Probability
    {

        /// <summary>
        /// The padded density used in JC matching algorithm.
        /// </summary>
        public static float GetPaddedProbabilityDensity(float originalDensity, float minDensity)
        {
            // Maps a density from [0, 1] onto [minDensity, 1], e.g. 0.5 with minDensity 0.2 gives
            // 0.6, so no padded value falls below the floor.
            return minDensity + originalDensity * (1f - minDensity);
        }
    }
}
