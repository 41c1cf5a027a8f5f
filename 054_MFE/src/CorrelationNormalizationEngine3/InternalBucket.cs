/*
 * Holds one slot per sample for grouped objects and is placed in the grid by the time and mass of
 * its seed, which are set only in the constructor. It tracks which samples hold the most and
 * second most intense objects, so GetRepresentative answers without scanning. Its name is the last
 * non-empty name inserted, or the seed's name.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;

namespace CorrelationNormalizationEngine3
{
    internal class InternalBucket : ILocation2D
    {
        double ILocation2D.XLocation
        {
            get { return m_referenceTime; }
        }

        double ILocation2D.YLocation
        {
            get { return m_referenceMass; }
        }

        private float m_referenceTime;
        private double m_referenceMass;
        private ICorrelatableObject[] m_objects;
        private string m_id;

        public InternalBucket(int sampleCount, ICorrelatableObject seed, int seedSampleIndex)
        {
            m_objects = new ICorrelatableObject[sampleCount];
            m_objects[seedSampleIndex] = seed;
            m_biggest = seedSampleIndex;
            m_referenceTime = seed.Time;
            m_referenceMass = seed.Mass;
            m_id = seed.IdName;
        }

        /// <summary>
        /// These are the indices of the most and second most intense members; -1 means unknown or
        /// absent.
        /// </summary>
        private int m_biggest = -1;
        private int m_2ndBiggest=-1;
        /// <summary>
        /// Returns the object previously in the slot, or null if it was empty. The top two indices
        /// are updated incrementally: with 100 in sample 0 and 50 in sample 2, inserting 80 into
        /// sample 1 makes sample 1 the second. A full scan happens only when the second is unknown.
        /// </summary>
        public ICorrelatableObject InsertObject(ICorrelatableObject newOne, int sampleIndex)
        {
            ICorrelatableObject result = m_objects[sampleIndex];
            m_objects[sampleIndex] = newOne;

            if (newOne.IdName != null && newOne.IdName != string.Empty)
            {
                m_id = newOne.IdName;
            }

            // Well this will have to scan all objects over and over again due to replacement of non-representative objects
            // Otherwise we end up with calling scan all the time only for same case where incoming one is the biggest intensity
            // Special treatment for that case saves bunch of time

            if (sampleIndex==m_biggest)
            {
                m_biggest = m_2ndBiggest;
                m_2ndBiggest = -1;    
            }
            else if (sampleIndex ==m_2ndBiggest)
            {
                m_2ndBiggest = -1;    
            }

            float intensity = newOne.Intensity;
            // The replacement path can leave m_biggest at -1 when the bucket had only one member,
            // in which case the new object simply becomes the biggest.
            if (m_biggest < 0 || intensity > m_objects[m_biggest].Intensity)
            {
                m_2ndBiggest = m_biggest;
                m_biggest = sampleIndex;
            }
            else if (m_2ndBiggest>=0 )
            {
                if (intensity > m_objects[m_2ndBiggest].Intensity)    
                {
                    m_2ndBiggest = sampleIndex;   
                }
            }
            else
            {
                // The rescan picks the most intense member other than the biggest; only positive
                // intensities count, so the index stays -1 when none qualifies.
                var total = m_objects.Length;
                float less = 0;
                for (var index = 0; index < total; ++index)
                {
                    if (index == m_biggest || m_objects[index] == null) continue;

                    if (m_objects[index].Intensity > less)
                    {
                        m_2ndBiggest = index;
                        less = m_objects[index].Intensity;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the most intense member outside the given sample, so an object is never scored
        /// against its own sample's slot; it is null when that sample holds the biggest and no
        /// second exists.
        /// </summary>
        public ICorrelatableObject GetRepresentative(int sampleIndex)
        {
            if (sampleIndex == m_biggest)
            {
                if (m_2ndBiggest >=0)
                {
                    return m_objects[m_2ndBiggest];   
                }
                return null;
            }  
            return m_objects[m_biggest];
        }

        public int SampleCount
        {
            get { return m_objects.Length; }
        }

        /// <summary>
        /// True only when every sample has an object; normalization uses only such buckets.
        /// </summary>
        public bool IsFullRank
        {
            get
            {
                bool result = true;
                foreach (var o in m_objects)
                {
                    if (o == null)
                    {
                        result = false;
                        break;
                    }
                }
                return result;
            }
        }

        public string IdName
        {
            get { return m_id; }
        }

        public ICorrelatableObject GetObject(int sampleIndex)
        {
            return m_objects[sampleIndex];
        }

        /// <summary>
        /// Members that do not implement INormalizedObject become null entries through the as cast.
        /// </summary>
        public Bucket ConvertBucket
        {
            get
            {
                int count = m_objects.Length;
                var converted = new INormalizedObject[count];
                for (int j = 0; j < count; ++j)
                {
                    converted[j] = m_objects[j] as INormalizedObject;
                }
                return new Bucket(converted);
            }
        }
    }
}
