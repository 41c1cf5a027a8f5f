/*
 * Builds cosine weights over a window of sample positions around a center sample, normalized so
 * they sum to 1. The constructor keeps the positions and stores π/(2·halfTaperSpan), so a weight
 * falls to zero at the span edge. It also bounds the window length from the smallest gap between
 * neighbors. GetTaper then walks outward from the center while neighbors lie strictly inside the
 * span.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using System;

namespace Mathematics
{
    public class Taper
    {
        public Taper(float[] samplingX, float halfTaperSpan)
        {
            m_samplingX = samplingX;
            m_halfTaperSpan = halfTaperSpan;
            m_factor = Math.PI / (2 * halfTaperSpan);

            Int32 xLength = samplingX.Length;
            float fminDist = float.MaxValue;
            for (int i = 1; i < xLength; ++i)
            {
                float d = samplingX[i] - samplingX[i - 1];
                fminDist = fminDist <= d ? fminDist : d;
            }
            // Upper bound on the window length, since at most floor(halfTaperSpan/minGap) samples
            // fit on each side. With a gap of 1 and a span of 1.5 this gives 1+2·1 = 3.
            m_maxLength = 1 + 2 * (int)(halfTaperSpan / fminDist - float.Epsilon);
        }

        public int MaxTaperLength
        {
            get
            {
                return m_maxLength;
            }
        }

        public float[] GetTaper(int centerIndex, out int taperStartIndex)
        {
            // A zero span yields the single weight 1 at the center, before any bounds check.
            if (m_halfTaperSpan == 0.0f)
            {
                taperStartIndex = centerIndex;
                return new float[] { 1.0f };
            }

            int lastIndex = m_samplingX.Length - 1;
            if (centerIndex < 0 || centerIndex > lastIndex)
                throw new Exception();

            float x0 = m_samplingX[centerIndex];
            int startIndex = centerIndex;   // the only piont that can pass the following while statement is centerIndex.
            while (startIndex > 0 && (m_samplingX[startIndex - 1] > x0 - m_halfTaperSpan)) --startIndex;
            taperStartIndex = startIndex;


            int endIndex = centerIndex;    // the only point that can pass the following while statement is centerIndex.
            while (endIndex < lastIndex && (m_samplingX[endIndex + 1] < x0 + m_halfTaperSpan)) ++endIndex;

            int taperLength = endIndex - startIndex + 1;
            float[] taper = new float[taperLength];
            float vsum = 0;
            // Example: positions 0..4, span 1.5 and center 2 select indices 1..3 with cosines 0.5,
            // 1, 0.5, which normalize to 0.25, 0.5, 0.25. vsum is at least 1 because the center
            // contributes cos 0 and every other sample lies strictly inside the span.
            for (int i = startIndex; i <= endIndex; ++i)
            {
                float y = (float)Math.Cos((m_samplingX[i] - x0) * m_factor);
                vsum += (float)y;
                taper[i - startIndex] = y;
            }
            for (int i = 0; i < taperLength; ++i)
            {
                taper[i] /= vsum;
            }

            return taper;
        }

        readonly float[] m_samplingX;

        readonly float m_halfTaperSpan;

        readonly double m_factor;

        readonly int m_maxLength;
    }
}
