namespace BasicTypes
{
    using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// The position for a full profile data point.
    /// </summary>
    public class Signal3D : ISignal3D, Mathematics.ClusteringSequential.IElement
    {
        /// <summary>
        /// The hight of the signal. It is ensured to be positive and not larger than 1E+100
        /// </summary>
        private float m_height;

        /// <summary>
        /// The m/z of the signal.
        /// </summary>
        public double _mz;

        /// <summary>
        ///  The retention time of it in mininute.
        /// </summary>
        private float m_rt;

        /// <summary>
        /// Some mark.
        /// </summary>
        private Peak.Tag m_qualityCode;

        #region ISignal Members

        /// <summary>
        /// The height is the clustering weight, so taller signals sort first and dominate the
        /// centroids.
        /// </summary>
        double Mathematics.ClusteringSequential.IElement.Weight
        {
            get { return m_height; }
        }

        int Mathematics.ClusteringSequential.IElement.DataDimension
        {
            // Coordinate 0 is m/z and every other index returns RT.
            get { return 2; }
        }

        double Mathematics.ClusteringSequential.IElement.GetData(int dimensionIndex)
        {
            // Any index other than 0 returns RT, so out-of-range indices do not throw.
            return dimensionIndex == 0 ? MZ : RT;
        }

        #endregion

        /// <summary>
        /// ushort.MaxValue marks an unset index, which is why the constructor rejects it as a real
        /// value.
        /// </summary>
        private ushort m_scanIndex = ushort.MaxValue;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="hight">The hight of the signal. </param>
        /// <param name="mz">The m/z of the signal.</param>
        /// <param name="time">The retention time of it.</param>
        /// <param name="qualityCode">The quality code.</param>
        /// <param name="rtIndex">The index of the retention time.</param>
        public Signal3D(float hight, double mz, float time, int rtIndex, Peak.Tag qualityCode)
        {
            m_height = hight;
            _mz = mz;
            m_rt = time;
            m_qualityCode = qualityCode;

            // The index must fit in a ushort below its maximum, from 0 to 65534, because it is
            // stored in 16 bits.
            if (rtIndex >= ushort.MaxValue || rtIndex < 0)
            {
                throw new System.Exception();
            }

            this.m_scanIndex = (ushort)rtIndex;
        }

        #region ISignal3D Members

        /// <summary>
        /// Gets the index of the retention time
        /// </summary>
        public ushort ScanIndex
        {
            get { return m_scanIndex; }
        }

        #endregion

        /// <summary>
        /// Constructor by performing a deep-copy.
        /// </summary>
        /// <param name="sig"></param>
        public Signal3D(Signal3D sig)
        {
            this.m_height = sig.m_height;
            this._mz = sig.MZ;
            this.m_rt = sig.m_rt;
            this.m_scanIndex = sig.ScanIndex;
            this.m_qualityCode = sig.m_qualityCode;
        }

        /// <summary>
        /// The height of the signal and it is positive or can be zero.
        /// </summary>
        public float Height
        {
            // The setter accepts any value, including negative ones, despite the field's
            // documented range.
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// A mark to show the quality of the signal, such as saturation and overlapping.
        /// </summary>
        public Peak.Tag QualityCode
        {
            get { return m_qualityCode; }
        }

        /// <summary>
        /// Check if the signal is saturated.
        /// </summary>
        public bool Saturated
        {
            get { return Peak.CodeForSaturated(m_qualityCode); }
        }

        /// <summary>
        /// Chekc if the peak is overlapped
        /// </summary>
        public bool Overlapping
        {
            get { return Peak.CodeForOverlapping(m_qualityCode); }
        }

        #region ISignal Members


        /// <summary>
        /// m/z in amu
        /// </summary>
        public double MZ
        {
            get { return _mz; }
        }

        /// <summary>
        /// Its value is the same as Height.
        /// </summary>
        public double Intensity
        {
            get { return m_height; }
        }

        /// <summary>
        /// The scan time of the signal in the unit of minute.
        /// </summary>
        public float RT
        {
            get { return m_rt; }
            set { m_rt = value; }
        }

        /// <summary>
        /// The value of RT divided by 60.
        /// </summary>
        public double RetentionTime
        {
            // This divides the stored time by 60, so if RT is in minutes the result is not
            // seconds.
            get { return RT / 60.0f; }
        }
        #endregion

        /// <summary>
        /// Comparer to be used in sorting. 
        /// </summary>
        /// <remarks>
        /// Note that there is inconsistancy beween CompareTo and Equals, as there is no simple way for such consistancy.
        /// </remarks>
        public class Comparer : IComparer, IComparer<Signal3D>
        {
            /// <summary>
            /// Sorting property
            /// </summary>
            public enum Type 
            { 
                /// <summary>
                /// Sort by the height
                /// </summary>
                ByHight,

                /// <summary>
                /// Sort by the m/z
                /// </summary>
                ByM_z, 
 
                /// <summary>
                /// Sort by the retention time
                /// </summary>
                ByRT
            }

            /// <summary>
            /// Sort type
            /// </summary>
            private readonly Type _type;

            /// <summary>
            /// Flag for the sorting order. True for ascent.
            /// </summary>
            private bool m_ascent;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="type"></param>
            /// <param name="ascent"></param>
            public Comparer(Type type, bool ascent)
            {
                _type = type;
                m_ascent = ascent;
            }

            #region IComparer Members

            /// <summary>
            /// Compare two signals given as objects.
            /// </summary>
            /// <param name="o1"></param>
            /// <param name="o2"></param>
            /// <returns></returns>
            public int Compare(object o1, object o2)
            {
                // A non-Signal3D argument throws an InvalidCastException, and null arguments throw
                // later when fields are read.
                Signal3D sig1 = (Signal3D)o1;
                Signal3D sig2 = (Signal3D)o2;

                return this.Compare(sig1, sig2);
            }

            #endregion

            #region IComparer<Signal3D> Members

            /// <summary>
            /// Implementation of the interface.
            /// </summary>
            /// <param name="s1"></param>
            /// <param name="s2"></param>
            /// <returns></returns>
            public int Compare(Signal3D s1, Signal3D s2)
            {
                if (object.ReferenceEquals(s1, s2))
                {
                    return 0;
                }

                int r = 0;
                switch (_type)
                {
                    case Type.ByHight:
                        // If either value is NaN, both tests fail and the pair compares as equal.
                        if (s1.m_height < s2.m_height)
                        {
                            r = -1;
                        }
                        else if (s1.m_height > s2.m_height)
                        {
                            r = +1;
                        }
                        break;

                    case Type.ByM_z:
                        if (s1._mz < s2._mz)
                        {
                            r = -1;
                        }
                        else if (s1._mz > s2._mz)
                        {
                            r = +1;
                        }
                        break;

                    case Type.ByRT:
                        if (s1.m_rt < s2.m_rt)
                        {
                            r = -1;
                        }
                        else if (s1.m_rt > s2.m_rt)
                        {
                            r = +1;
                        }
                        break;
                }

                // Consider the sorting direction
                if (!m_ascent)
                {
                    // Negating flips the result for descending order; r is only -1, 0 or 1, so
                    // this cannot overflow.
                    r = -r;
                }

                return r;
            }

            #endregion
        }
    }
}
