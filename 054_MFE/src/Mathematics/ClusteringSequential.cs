using Agilent.MassSpectrometry.DataAnalysis;

namespace Mathematics
{
    public class ClusteringSequential
    {
        /// <summary>
        /// The thresholds for the classification, which is assumed to be non-negative.
        /// </summary>
        protected IFunction[] _threshold;

        /// <summary>
        /// Each element in the population is one Ion to be classified.
        /// </summary>
        private IElement[] _population;

        // The classified clusters
        protected System.Collections.Generic.List<Cluster> _clusters = new System.Collections.Generic.List<Cluster>();

        /// <summary>
        /// Elements to be classified. They are sorted by descending weight.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="thresholds"></param>
        public ClusteringSequential(IElement[] input, IFunction[] thresholds)
        {
            // A null input array throws here, and an empty one sorts fine but makes Clustering
            // fail when it reads the first element.
            int n = input.Length;
            double[] weights = new double[n];

            for (int i = 0; i < n; ++i)
            {
                weights[i] = -input[i].Weight;
            }

            // Sorting by the negated weights reorders the caller's input array in place, leaving
            // the heaviest element first, and keys and items stay paired.
            System.Array.Sort(weights, input);

            _population = input;
            _threshold = thresholds;
        }

        /// <summary>
        /// The distance between two vectors
        /// </summary>
        /// 
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="factors">Note the input vector must be in normed space</param>
        /// <returns></returns>
        public static double Distance(Vector v1, Vector v2, Vector factors)
        {
            // Each coordinate is divided by its own factor, so a distance of 1 means the
            // difference equals one threshold width, e.g. an m/z gap of 0.02 against a factor of
            // 0.01 counts as 2.
            Vector normedV2 = Vector.MemberwiseDivide(v2, factors);
            Vector normedV1 = Vector.MemberwiseDivide(v1, factors);

            // The operands are swapped relative to the parameters, which does not change a
            // symmetric distance.
            return Vector.Distance(normedV2, normedV1);
        }

        /// <summary>
        /// Run may be called only once, because Clustering sets the population to null at the end.
        /// </summary>
        public virtual void Run()
        {
            Clustering();
        }

        /// <summary>
        /// Number of clusters classified.
        /// </summary>
        public int ClusterCount
        {
            get { return _clusters.Count; }
        }

        /// <summary>
        /// Get the elements of the given Cluster
        /// </summary>
        /// <param name="clusterIndex"></param>
        /// <returns></returns>
        public IElement[] GetCluster(int clusterIndex)
        {
            // Throws when the cluster was cleared, since Clear sets the element list to null.
            System.Collections.Generic.IList<Element> list = _clusters[clusterIndex]._elements;
            int n = list.Count;
            IElement[] result = new IElement[n];
            for (int i = 0; i < n; ++i)
            {
                result[i] = list[i].UserData;
            }

            return result;
        }

        /// <summary>
        /// Clear the data of the given cluster.
        /// </summary>
        /// <param name="clusterIndex"></param>
        public void ClearClusterData(int clusterIndex)
        {
            _clusters[clusterIndex].Clear();
        }

        /// <summary>
        /// Add a new cluster.
        /// </summary>
        protected virtual internal void IntroduceNewCluster(Cluster c)
        {
            _clusters.Add(c);
        }

        /// <summary>
        /// Sequential classification of the population.
        /// </summary>
        protected void Clustering()
        {
            // The heaviest element always founds the first cluster, so every later element is
            // compared against at least one cluster.
            Cluster firstCluster = new Cluster(new Element(_population[0]));

            IntroduceNewCluster(firstCluster);

            int n = _population.Length;
            // Elements arrive in descending weight, so each cluster's centroid is set mostly by
            // its strongest members.
            for (int index = 1; index < n; ++index)
            {
                Element e = new Element(_population[index]);
                Cluster cluster = FindHomeCluster(e);
                if (cluster == null)
                {
                    Cluster c = new Cluster(e);
                    IntroduceNewCluster(c);
                }
                else
                {
                    cluster.Add(e);
                }

                // Every millionth element the lists are shrunk and a collection is forced, which
                // bounds memory on very large populations at the cost of some time.
                if (index % 1000000 == 0)
                {
                    TrimExcess();
                    System.GC.Collect();
                }
            }

            // Free up some space
            _population = null;
        }

        protected virtual void TrimExcess()
        {
            _clusters.TrimExcess();
            foreach (Cluster c in _clusters)
            {
                c.TrimExcess();
            }
        }

        /// <summary>
        /// Find the cluster the element belongs to, or null if none fits.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected Cluster FindHomeCluster(Element element)
        {
            double minDistance = double.MaxValue;
            Cluster home = null;

            // The nearest centroid wins, and on equal distances the cluster found first is kept.
            foreach (Cluster c in NeighborClusters(element))
            {
                double distance = element.DistanceCentroid(c, _threshold);
                if (minDistance > distance)
                {
                    minDistance = distance;
                    home = c;
                }
            }

            // Below 1 the element lies within one normalized threshold of the centroid and joins
            // it directly.
            if (minDistance < 1)
            {
                return home;
            }

            // Above 1.3 it is too far for any cluster, and a new one is started.
            if (minDistance > 1.3)
            {
                return null;
            }

            // Between 1 and 1.3 the element joins only if it lies within 0.2 of some single
            // member, e.g. a centroid distance of 1.1 with a nearest member at 0.15 joins.
            return element.DistanceMin(home, _threshold) < 0.2 ? home : null;
        }

        /// <summary>
        /// The clusters to be checked for the given element.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected internal virtual System.Collections.Generic.List<Cluster> NeighborClusters(Element element)
        {
            // Every cluster is checked here, so the search costs linear time per element;
            // subclasses may override this to narrow the search.
            return _clusters;
        }

        protected internal class Element
        {
            /// <summary>
            /// The weights for normalizing the distance for the vector data.
            /// </summary>
            private Vector _normFactors;

            private IElement m_userData;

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
                get
                {
                    int dim = m_userData.DataDimension;

                    Vector result = new Vector(dim);
                    for (int i = 0; i < dim; i++)
                    {
                        result[i] = m_userData.GetData(i);
                    }
                    return result;
                }
            }

            internal double Weight
            {
                get { return m_userData.Weight; }
            }

            // Not very good variable name, copy from the Matlab code
            internal double DistanceCentroid(Cluster c, IFunction[] normFactors)
            {
                // The factors depend only on this element's own data, so they are computed once
                // and cached for all later distance calls.
                if (_normFactors == null)
                {
                    _normFactors = this.GetNormFactors(this.Data, normFactors);
                }

                // The representative is recomputed as a weighted mean on every call.
                Vector rep = c.Repsentative;
                return Distance(rep, this.Data, _normFactors);
            }

            // Not very good parameter name, copy from the Matlab code
            internal double DistanceMin(Cluster cluster, IFunction[] normFactors)
            {
                if (_normFactors == null)
                {
                    _normFactors = this.GetNormFactors(this.Data, normFactors);
                }

                double distance = double.MaxValue;

                // DataVectors clones every member vector, so this costs one allocation per member.
                foreach (Vector v in cluster.DataVectors)
                {
                    double dis = Distance(v, Data, _normFactors);

                    distance = distance <= dis ? distance : dis;
                }

                return distance;
            }

            private Vector GetNormFactors(Vector v, IFunction[] normFactors)
            {
                if (_normFactors == null)
                {
                    // Each threshold function maps the matching coordinate of this element to its
                    // own scale, so the tolerance can grow with m/z or RT.
                    _normFactors = Vector.Mapping(v, normFactors);
                }

                return _normFactors;
            }

        }

        public interface IElement
        {
            /// <summary>
            /// Relative weight of the element.
            /// </summary>
            double Weight { get; }

            int DataDimension { get; }

            double GetData(int dimensionIndex);
        }

        protected internal class Cluster
        {
            internal System.Collections.Generic.List<Element> _elements;

            internal Vector representative;

            /// <summary>
            /// The summation of the weights of all elements.
            /// </summary>
            private double accumulateWeight;

            public Cluster(Element e)
            {
                _elements = new System.Collections.Generic.List<Element>();
                _elements.Add(e);

                // The representative stores the weighted sum, not the mean; Repsentative divides
                // by the total weight.
                representative = e.Weight * e.Data;
                accumulateWeight = e.Weight;
            }

            public void Clear()
            {
                // After Clear, Size, Add, TrimExcess and DataVectors throw because the element
                // list is null.
                _elements = null;
                representative = null;
            }

            public int Size
            {
                get { return _elements.Count; }
            }

            public void TrimExcess()
            {
                _elements.TrimExcess();
            }

            /// <summary>
            /// Copies of the data vectors of all the elements.
            /// </summary>
            public Vector[] DataVectors
            {
                get
                {
                    int n = _elements.Count;
                    Vector[] data = new Vector[n];

                    for (int i = 0; i < n; i++)
                    {
                        data[i] = _elements[i].Data.Clone();
                    }

                    return data;
                }
            }

            public void Add(Element e)
            {
                _elements.Add(e);
                accumulateWeight += e.Weight;
                representative += e.Weight * e.Data;
            }

            public Vector Repsentative
            {
                get
                {
                    // Weighting the average.
                    return (Vector)((1 / accumulateWeight) * representative);
                }
            }
        }

    }
}
