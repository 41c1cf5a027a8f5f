/*
 * Estimates a noise baseline across a data array from the heights of its detected apexes and
 * exposes it as a function of array index. The apexes are split into consecutive groups of about
 * 1024. Each group yields one node, placed midway between the indices of its first and last apex,
 * whose value is a trimmed, clipped mean of the group's heights. NoiseLevel interpolates linearly
 * between the nodes into a per-index array and holds the end node values flat beyond them.
 * Peak3DQualityScoreAssigner separately grades a 3D peak from its SNR, RT solidness, Gaussianness,
 * width and shape quality.
 */
using System;
using System.Collections.Generic;

namespace CommonAlgorithms
{
    using Mathematics.Interpolation;
    
    public class NoiseLevelFinder
    {
        public NoiseLevelFinder(float[] data)
        {
            // Node positions come from the first and last apex of each group, so the order of this
            // list sets them.
            IList<Apex> apexes=Apex.DetectApexes(data);
            this.Find(apexes, data.Length);
        }

        internal NoiseLevelFinder(IList<Apex> apexes, int spectrumLength)
        {
            Find(apexes, spectrumLength);
        }

        public Agilent.MassSpectrometry.DataAnalysis.IFunction NoiseFunction
        {
            get { return m_noiseLevel; }
        }

        /// <summary>
        /// Returns a copy with every per-index value multiplied by threshold; the stored noise is
        /// left unchanged.
        /// </summary>
        public Agilent.MassSpectrometry.DataAnalysis.IFunction ThresholdLevel(float threshold)
        {
            return m_noiseLevel.Clone(threshold);
        }

        private void Find(IList<Apex> apexes, int spectrumLength)
        {
            int n = apexes.Count;
            // With no apexes there is a single zero node in the middle, so the noise is 0 at every
            // index.
            if (n == 0)
            {
                float[] noise = new float[1];
                float[] pos = new float[1];
                pos[0] = spectrumLength / 2;
                noise[0] = 0.0f;
                m_noiseLevel = new NoiseLevel(noise, pos, spectrumLength);
                return;
            }


            // There is one node per 1024 apexes, with a minimum of one, and the last group absorbs
            // the remainder. For example, 3100 apexes give 3 nodes holding 1033, 1033 and 1034
            // apexes.
            int treeNodeCount = n / 1024;
            if (treeNodeCount == 0)
            {
                treeNodeCount = 1;
            }

            int nodeSize = n / treeNodeCount;
            float[] positions = new float[treeNodeCount];
            float[] centroids = new float[treeNodeCount];
            for (int i = 0; i < treeNodeCount; i++)
            {
                int start = i * nodeSize;
                int stop = (i + 1) * nodeSize - 1;
                if (i == treeNodeCount - 1)
                {
                    stop = n - 1;
                }
                positions[i] = (float)(apexes[start].Index + apexes[stop].Index) / 2.0f;
                int count = stop - start + 1;


                List<float> data = new List<float>(count);

                for (int j = start; j <= stop; j++)
                {
                    data.Add(apexes[j].Height);
                }
                if (data.Count > 0)
                {
                    centroids[i] = CalculateCentroid(data);
                }
                else
                {
                    centroids[i] = 0.0f;
                }
            }


            m_noiseLevel = new NoiseLevel(centroids, positions, spectrumLength);
        }

        /// <summary>
        /// Returns 0 for fewer than 300 heights. Otherwise it sorts, averages the middle 80% with
        /// 10% trimmed from each end, and returns the mean of all heights below 1.5 times that
        /// average, so tall signal apexes are excluded. Example: n = 1000 skips 100 at each end and
        /// averages 800 values.
        /// </summary>
        private static float CalculateCentroid(List<float> data)
        {
            int n = data.Count;
            if (n < 300)
            {
                return 0.0f;
            }
            data.Sort();
            int skip = (int)((float)n * 0.1f);
            float sumA = 0.0f;
            for (int i = skip; i < n - skip; i++)
            {
                sumA += (float)(data[i]);
            }
            float averageA = (float)sumA / ((float)(n - 2 * skip));
            float threshold = averageA * 1.5f;
            sumA = 0.0f;
            int count = 0;
            foreach (float x in data)
            {
                float y= (float)x;
                if(y< threshold )
                {
                    sumA+=  y;
                    count++;
                }
            }
            return sumA / count;
        }

        private NoiseLevel m_noiseLevel;

        /// <summary>
        /// Noise is precomputed once for every index of the source array, so each Y call is a
        /// single clamped lookup.
        /// </summary>
        private class NoiseLevel : Agilent.MassSpectrometry.DataAnalysis.IFunction
        {
            public NoiseLevel()
            {
                m_isConstant = true;
                m_noiseLevel = new float[1];
            }

            public NoiseLevel(float[] noiseAtNod, float[] nodLoc, int arrayLength)
            {
                // A single node makes the noise constant, and its value fills the whole array.
                m_isConstant = noiseAtNod.Length < 2;
                m_noiseLevel = new float[arrayLength];
                int m = noiseAtNod.Length;
                int n = m - 1; 
                int start = (int)Math.Ceiling(nodLoc[0]);
                float noise = noiseAtNod[0];

                // Indices before the first node take the first node's value.
                for (int i = 0; i < start; i++)                   // before the first node
                {
                    m_noiseLevel[i] = noise;
                }
                for (int i = 0; i < n; i++)
                {
                    float noiseS = noiseAtNod[i];
                    float nodLocS = nodLoc[i];
                    int end = (int)Math.Floor(nodLoc[i + 1]);
                    // This is the slope between consecutive nodes; each index from start to the
                    // floor of the next node gets the value on the line. Example: nodes 512→2.0
                    // and 1536→4.0 give a slope of 1/512, so index 1024 gets 3.0.
                    float tt = (noiseAtNod[i + 1] - noiseS) / (nodLoc[i + 1] - nodLocS);
                    for (int j = start; j <= end; j++)
                    {
                        m_noiseLevel[j] = noiseS + tt * (j - nodLocS);
                    }
                    start = end++;
                } 

                // Indices from the end of the last segment onward take the last node's value.
                noise = noiseAtNod[n];
                for (int i = start; i < arrayLength; i++)
                {
                    m_noiseLevel[i] = noise;
                }   
            }
            public bool IsConstant
            {
                get { return m_isConstant; }
            }

            /// <summary>
            /// Truncates the argument; negative indices read entry 0 and indices past the end read
            /// the last entry.
            /// </summary>
            public double Y(double index)
            {
                int i = (int)index;
                if (i < 0)
                {
                    i = 0;
                }
                else if (i > m_noiseLevel.Length-1)
                {
                    i = m_noiseLevel.Length-1;
                }
                return m_noiseLevel[i];
            }

            /// <summary>
            /// Builds the scaled copy by element, so ThresholdLevel results never share an array
            /// with the original.
            /// </summary>
            public NoiseLevel Clone(float scalingFactor)
            {                
                NoiseLevel result = new NoiseLevel();
                result.m_isConstant = this.m_isConstant;
                int n = m_noiseLevel.Length;
                result.m_noiseLevel = new float[n];
                for (int i = 0; i < n; i++)
                {
                    result.m_noiseLevel[i] = scalingFactor * m_noiseLevel[i];
                }
                return result;
            }

            private float[] m_noiseLevel;
            private bool m_isConstant = false;
        }
    }

    public class Peak3DQualityScoreAssigner
    {
        /// <summary>
        /// Returns 0 for any peak below the hard RT-solidness or SNR floors. Low Gaussianness or a
        /// width above 3.5 times the average gives 0.5 only when SNR is at least 100, and 0
        /// otherwise. Past those checks the score starts at 1 and is multiplied by linear factors
        /// that run from 0.5 at each lower threshold to 1 at the upper one.
        /// </summary>
        public static float QCScore(BasicTypes.Peak3D pk, float averagePeakWidth)
        {
            float[] snrThreshold = { 2.0f, 10.0f };
            float[] rtSolidnessThreshold = { 0.8f, 0.9f };
            float[] gaussianThreshold = { 0.43f, 0.8f };
            float[] rtWdithThreshold = { 3.5f, 2.0f };
            float[] reverRatioThreshold = { 3.5f, 2.0f };
            if (pk.RTSolidness < rtSolidnessThreshold[0])
            {
                return 0.0f;
            }

            if (pk.SNRatio < snrThreshold[0])
            {
                return 0.0f;
            }

            if (pk.Gaussianness < gaussianThreshold[0])
            {
                if (pk.SNRatio < 100)
                    return 0.0f;
                else
                    return 0.5f;
            }

            float normalizedWidth = (float)pk.RTWidth / averagePeakWidth;
            if (normalizedWidth > rtWdithThreshold[0])
            {
                if (pk.SNRatio < 100)
                    return 0.0f;
                else
                    return 0.5f;
            }

            float qcScore = 1.0f;
            if (pk.SNRatio < snrThreshold[1])
            {
                // Example: SNR 6 gives 0.5 + 0.5 * 4 / 8 = 0.75.
                qcScore *= 0.5f + 0.5f * (pk.SNRatio - snrThreshold[0]) / (snrThreshold[1] - snrThreshold[0]);
            }

            if (pk.RTSolidness < rtSolidnessThreshold[1])
            {
                qcScore *= 0.5f + 0.5f * (pk.RTSolidness - rtSolidnessThreshold[0]) / (rtSolidnessThreshold[1] - rtSolidnessThreshold[0]);
            }

            if (pk.Gaussianness < gaussianThreshold[1])
            {
                qcScore *= 0.5f + 0.5f * (pk.Gaussianness - gaussianThreshold[0]) / (gaussianThreshold[1] - gaussianThreshold[0]);
            }

            if (normalizedWidth > rtWdithThreshold[1])
            {
                // A width between 2 and 3.5 times the average scales from 1 down to 0.5; for
                // example, 2.75 gives 0.5 + 0.5 * 0.75 / 1.5 = 0.75.
                float tryScale = rtWdithThreshold[0] - normalizedWidth;
                float tryScale2 = 0.5f + 0.5f * tryScale / (rtWdithThreshold[0] - rtWdithThreshold[1]);
                qcScore *= tryScale2;
            }
            else if (normalizedWidth < (1.0f / reverRatioThreshold[1]))
            {
                // For peaks narrower than half the average, an inverse width from 2 to 3.5 scales
                // from 1 down to 0.4, and from 3.5 to 10 from 0.4 down to 0. An inverse width of
                // 10 or more, or a spiky peak, gives 0. Example: an inverse width of 3 gives 1 − 1
                // * 0.6 / 1.5 = 0.6.
                float tryScale = 1.0f / normalizedWidth;
                float tryScale2 = 0.0f;
                if(tryScale <10 && !pk.IsSpiky(pk.SNRatio))
                {
                    if(tryScale<=reverRatioThreshold[0])
                    {
                        tryScale2 = 1.0f + (tryScale-reverRatioThreshold[1])*(0.4f-1.0f)/(reverRatioThreshold[0]-reverRatioThreshold[1]);
                    }
                    else
                    {
                        tryScale2 = 0.4f * (10.0f - tryScale) / (10.0f - reverRatioThreshold[0]);
                    }
                }
                qcScore *= tryScale2;
            }

            // Shape quality 0.5 maps to 0.35 and 1.0 maps to 1.0; below about 0.23 the factor is
            // clamped to 0.
            float shapeQualityScaler = 0.35f + 0.65f * (pk.ShapeQuality - 0.5f) / 0.5f;
            if(shapeQualityScaler<0)
                shapeQualityScaler=0;
            qcScore *= shapeQualityScaler;

            return qcScore;
        }

    }

}
