/*
 * Groups weighted vectors in one greedy pass. Inputs are taken heaviest first, and each one joins
 * the closest existing cluster or starts a new one. Closeness is measured to the cluster's
 * weight-averaged centroid after dividing each coordinate by factors. The element gets these
 * factors by mapping its own vector through the threshold functions, and FindHomeCluster then
 * compares the scaled distances with fixed cut-offs. Subclasses can narrow the candidate clusters
 * through NeighborClusters and change where new clusters are stored through IntroduceNewCluster.
 * Clustering releases the input array when it finishes.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using System.Collections.Generic;

namespace Mathematics
{
    public class ClusteringSequential
    {
        public ClusteringSequential(IElement[] input, IFunction[] thresholds)
        {
            int len = input.Length;
            double[] weights = new double[len];

            for (int i = 0; i < len; i++)
            {
                // Negated weights are used as sort keys so Array.Sort orders the items heaviest
                // first. Example: weights 1, 5 and 3 give keys -1, -5 and -3, so the order becomes
                // 5, 3, 1. The caller's array is reordered in place.
                weights[i] = -input[i].Weight;
            }
            Array.Sort(weights, input);

            m_population = input;
            m_threshold = thresholds;
        }

        public static double Distance(Vector v1, Vector v2, Vector factors)
        {
            // Both vectors are divided memberwise by the same factors before their distance is
            // taken.
            Vector v2N = Vector.MemberwiseDivide(v2, factors);
            Vector v1N = Vector.MemberwiseDivide(v1, factors);
            return Vector.Distance(v2N, v1N);
        }

        virtual public void Run()
        {
            Clustering();
        }

        public int ClusterCount
        {
            get
            {
                return m_clusters.Count;
            }
        }

        public IElement[] GetCluster(int clusterIndex)
        {
            IList<Element> elements = m_clusters[clusterIndex].m_elements;
            int count = elements.Count;
            IElement[] clusterElements = new IElement[count];

            for (int i = 0; i < count; i++)
            {
                clusterElements[i] = elements[i].UserData;
            }
            return clusterElements;
        }

        public void ClearClusterData(int clusterIndex)
        {
            m_clusters[clusterIndex].Clear();
        }

        protected internal virtual void IntroduceNewCluster(Cluster c)
        {
            m_clusters.Add(c);
        }

        protected void Clustering()
        {
            // The heaviest element seeds the first cluster, so every later element has at least
            // one cluster to compare against.
            Cluster c = new Cluster(new Element(m_population[0]));
            IntroduceNewCluster(c);

            int populationCount = m_population.Length;
            for (int i = 1; i < populationCount; i++)
            {
                Element e = new Element(m_population[i]);

                Cluster cNeighbor = FindHomeCluster(e);
                if (cNeighbor == null)
                {
                    c = new Cluster(e);
                    IntroduceNewCluster(c);
                }
                else
                {
                    cNeighbor.Add(e);
                }

                // Every millionth element, spare list capacity is trimmed and a collection is
                // forced to limit memory on large inputs.
                if (i % 1000000 == 0)
                {
                    TrimExcess();
                    GC.Collect();
                }
            }
            m_population = null;
        }

        protected virtual void TrimExcess()
        {
            m_clusters.TrimExcess();
            foreach (Cluster c in m_clusters)
            {
                c.TrimExcess();
            }
        }

        protected Cluster FindHomeCluster(Element element)
        {
            double mDist = double.MaxValue;
            Cluster container = null;

            foreach (Cluster c in NeighborClusters(element))
            {
                double distance = element.DistanceCentroid(c, m_threshold);
                if (mDist > distance)
                {
                    mDist = distance;
                    container = c;
                }
            }

            // There are three bands. A centroid distance under 1.0 joins at once, and one over 1.3
            // starts a new cluster. In between, the element joins only if some member lies closer
            // than 0.2. Example: a centroid distance of 1.1 with a nearest member at 0.15 joins.
            // With no candidates, mDist stays at MaxValue and null is returned.
            if (mDist < 1.0)
            {
                return container;
            }
            if (mDist > 1.3)
            {
                return null;
            }

            // distance minimal
            double dMin = element.DistanceMin(container, m_threshold);
            if (dMin < 0.2)
            {
                return container;
            }

            return null;
        }

        protected internal virtual List<Cluster> NeighborClusters(Element element)
        {
            return m_clusters;
        }

        /// <summary>
        /// representative holds the weighted sum of member vectors. Repsentative divides it by the
        /// total weight, so weight 2 at (0) and weight 1 at (3) give a centroid of (2*0 + 1*3)/3 =
        /// (1).
        /// </summary>
        protected internal class Cluster
        {
            internal List<Element> m_elements;

            public Cluster(Element e)
            {
                m_elements = new List<Element>();
                m_elements.Add(e);

                representative = e.Weight * e.Data;
                accumulateWeight = e.Weight;
            }

            public void Clear()
            {
                m_elements = null;
                representative = null;
            }

            public int Size
            {
                get { return m_elements.Count; }
            }

            public void TrimExcess()
            {
                m_elements.TrimExcess();
            }

            public Vector[] DataVectors
            {
                get
                {
                    int len = m_elements.Count;

                    Vector[] dataV = new Vector[len];
                    for (int i = 0; i < len; i++)
                    {
                        // Each member vector is cloned, so callers get copies they can change
                        // freely.
                        dataV[i] = m_elements[i].Data.Clone();
                    }

                    return dataV;
                }
            }

            public void Add(Element e)
            {
                m_elements.Add(e);

                accumulateWeight += e.Weight;
                representative += e.Weight * e.Data;
            }

            public Vector Repsentative
            {
                get { return (1.0 / accumulateWeight) * representative; }
            }

            internal Vector   representative;
            private double      accumulateWeight;
        }

        protected internal class Element
        {
            public Element(IElement data)
            {
                m_userData = data;
            }

            internal IElement UserData
            {
                get { return m_userData; }
            }

            internal Vector Data
            {
                // A new vector is built from the user element on every access.
                get
                {
                    int count = m_userData.DataDimension;
                    Vector v = new Vector(count);
                    for (int i = 0; i < count; i++)
                    {
                        v[i] = m_userData.GetData(i);
                    }
                    return v;
                }
            }

            internal double Weight
            {
                get { return m_userData.Weight; }
            }

            internal double DistanceCentroid(Cluster c, IFunction[] normFactors)
            {
                // The factors are computed from this element's own data on first use and cached,
                // so the scale depends on where the element lies, not on the cluster.
                if (_normFactors == null)
                {
                    _normFactors = GetNormFactors(Data, normFactors);
                }

                return Distance(c.Repsentative, Data, _normFactors);
            }

            internal double DistanceMin(Cluster cluster, IFunction[] normFactors)
            {
                if (_normFactors == null)
                {
                    _normFactors = GetNormFactors(Data, normFactors);
                }

                double dMin = double.MaxValue;
                Vector[] dv = cluster.DataVectors;
                foreach (Vector v in dv)
                {
                    double d = Distance(v, Data, _normFactors);
                    dMin = dMin <= d ? dMin : d;
                }

                return dMin;
            }

            Vector GetNormFactors(Vector v, IFunction[] normFactors)
            {
                if (_normFactors == null)
                {
                    // Vector.Mapping turns each coordinate into its factor using the threshold
                    // functions given.
                    _normFactors = Vector.Mapping(v, normFactors);
                }

                return _normFactors;
            }

            private Vector   _normFactors;
            private IElement m_userData;
        }

        public interface IElement
        {
            double Weight { get; }
            int DataDimension { get; }

            double GetData(int dimensionIndex);
        }

        protected IFunction[] m_threshold;
        /// <summary>
        /// Holds every cluster in creation order. The grid subclass leaves it empty until its final
        /// merge.
        /// </summary>
        protected List<Cluster> m_clusters = new List<Cluster>();
        private IElement[] m_population;
    }
}
