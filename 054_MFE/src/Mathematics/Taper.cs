using System;

namespace Mathematics
{
    /// <summary>
    /// Cosine taper weights over irregular sampling points.
    /// </summary>
    public class Taper
    {
        private readonly float[] m_samplingX;
        private readonly float m_halfTaperSpan;
        private readonly double m_factor;
        private readonly int m_maxLength;

        /// <summary>
        /// </summary>
        /// <param name="samplingX">sampling points</param>
        /// <param name="halfTaperSpan">> 0</param>
        public Taper(float[] samplingX, float halfTaperSpan)
        {
            m_samplingX = samplingX;
            m_halfTaperSpan = halfTaperSpan;
            // A sample at the half span from the center gets cos(π/2) = 0.
            m_factor = 0.5 * Math.PI / halfTaperSpan;
            int N = samplingX.Length;
            float minLength = float.MaxValue;
            for (int i = 1; i < N; i++)
            {
                float d = samplingX[i] - samplingX[i-1];
                minLength = minLength <= d ? minLength : d;
            }
			// This is the most samples a taper can cover, based on the smallest spacing. Samples
			// are assumed to be ascending.
			m_maxLength = 1 + 2 * (int)(halfTaperSpan / minLength - float.Epsilon);
		}
		public int MaxTaperLength
		{
			get{ return m_maxLength; }
		}
        /// <summary>
        /// taper argument between sampling points centerIndex and centerIndex+1
        /// and local to centerIndex as it applies on the transition only.
        /// </summary>
        /// <param name="centerIndex"></param>
        /// <param name="taperStartIndex"></param>
        /// <returns>an array for taper, it shoule be multiplied correspondingly. The nonzero values ends either at a sampling point or in the middle of two points</returns>
        public float[] GetTaper(int centerIndex, out int taperStartIndex)
		{
			// A zero span gives a single unit weight, which avoids the infinite factor.
			if (m_halfTaperSpan == 0.0f)
			{
				taperStartIndex = centerIndex;
				return new float[1] { 1.0f };
			}
            int indexMax = m_samplingX.Length - 1;
            if(centerIndex < 0 || centerIndex > indexMax)
            {
                throw new Exception();
            }
            float center = m_samplingX[centerIndex];
			float minVal = center - m_halfTaperSpan;
			int i =  centerIndex;
			// Walks left while the previous sample is still inside the span, so the start is the
			// first sample strictly inside it.
			for(; i > 0; i--)
			{
				if(m_samplingX[i-1] <= minVal)
				{
					break;
				}
			}
			taperStartIndex = i;

			float maxVal = center + m_halfTaperSpan;
			int j = centerIndex;
			for(; j < indexMax; j++)
			{
				if(m_samplingX[j+1] >= maxVal)
				{
					break;
				}
			}
			int arrayLength = j - i + 1;
			float[] aTaper = new float[arrayLength];
			float fSum = 0;
			for(int k = i; k <= j; k++)
			{
				double d = (m_samplingX[k] - center) * m_factor;
				float r = (float)Math.Cos(d);
				fSum += r;
				aTaper[k-i] = r;
			}
			
			// Weights are normalized to sum to 1 so that applying the taper preserves a constant
			// signal.
			for(int k=0; k < arrayLength; k++)
			{
				aTaper[k] /= fSum;	
			}
			return aTaper;
		}
    }
}
