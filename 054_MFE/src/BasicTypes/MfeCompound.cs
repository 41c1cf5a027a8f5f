/*
 * Groups the isotope clusters that belong to one compound, possibly at several charge states (Z),
 * and derives compound-level values from them. These values include an intensity-weighted
 * retention time and lowest-isotope neutral mass, a multimer-weighted volume, the sorted charge
 * set, spreads around the means, and a most reliable cluster. Most values are computed on first
 * read and cached in fields that hold -1, NaN or int.MinValue until then. Add clears those caches.
 * Weights come from the intensity of each cluster's first peak. The nested Comparer, used by
 * SortListBy, orders compounds by retention time, abundance or lowest-isotope mass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Definitions;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mfe;
using Mathematics;
using Mfe2;
using CompoundMetadata;

namespace BasicTypes
{
    /// <summary>
    /// A list of isotopclusters. Separated by charge.
    /// </summary>
    public class MfeCompound : IChromatographyObject, ICompound, IMass_TimeSeparatedObject, CompoundFilters.IFilterable
    {

        /// <summary>
        /// Live cluster list; index 0 supplies IsotopeCharacter and the starting candidate in the
        /// reliability searches.
        /// </summary>
        List<IsotopeCluster> _clusters = new List<IsotopeCluster>();

        #region Constructors
        /// <summary>
        /// The mass is computed here, so a one-cluster compound's mass is simply the monomer
        /// lowest-isotope mass of main.
        /// </summary>
        public MfeCompound(IsotopeCluster main)
        {
            _clusters.Add(main);
            CalculateLowestIsotopeNeutralMass();
        }

        /// <summary>
        /// Taken from the first cluster only, normally the one passed to the constructor.
        /// </summary>
        public IsotopeCharacter IsotopeCharacter { get { return _clusters[0].IsotopeCharacter; } }

        string IMass_TimeSeparatedObject.ID { get { return null; } }

        /// <summary>
        /// Sorts in place with one Comparer. Arrays and ArrayLists go through Compare(object,
        /// object), which casts each element to MfeCompound. List&lt;ICompound&gt; is compared
        /// through the ICompound members. Any other IList type throws.
        /// </summary>
        public static void SortListBy(IList compounds, SortingType sortingType, bool ascending)
        {
            Comparer c = new Comparer(sortingType, ascending);
            if (compounds is Array) Array.Sort((Array)compounds, c);
            else if (compounds is ArrayList) ((ArrayList)compounds).Sort(c);
            else if (compounds is List<MfeCompound>) ((List<MfeCompound>)compounds).Sort(c);
            else if (compounds is List<ICompound>) ((List<ICompound>)compounds).Sort(c);
            else throw new Exception();
        }

        /// <summary>
        /// Percent view of QScore: with the default QScore of 1, QualityScore reads 100, and
        /// setting QualityScore to 85 stores 0.85.
        /// </summary>
        public float QualityScore { get { return _QScore * 100; } set { _QScore = value / 100; } }
        public float QScore { get { return _QScore; } set { _QScore = value; } }
        /// <summary>
        /// Typed overload; only arrays and List&lt;MfeCompound&gt; are accepted, anything else
        /// throws.
        /// </summary>
        public static void SortListBy(IList<MfeCompound> compounds, SortingType sortingType, bool ascending)
        {
            Comparer c = new Comparer(sortingType, ascending);
            if (compounds is Array) Array.Sort((Array)compounds, c);
            else if (compounds is List<MfeCompound>) ((List<MfeCompound>)compounds).Sort(c);
            else throw new Exception();
        }

        /// <summary>
        /// True as soon as any one cluster reports saturation; the loop stops at the first one.
        /// </summary>
        public bool Saturated
        {
            get
            {
                bool saturated = false;
                foreach (IsotopeCluster c in _clusters)
                    if (((IIsotopeCluster)c).Saturated)
                    {
                        saturated = true;
                        break;
                    }
                return saturated;
            }
        }

        /// <summary>
        /// Starts with an empty list; clusters come later through Add, Clusters or
        /// SetIsotopeClusters.
        /// </summary>
        public MfeCompound() : base() { }
        #endregion

        #region Charge State Utilties

        /// <summary>
        /// int.MinValue in Min marks the range as not yet computed; ZRange and Add both rely on
        /// this sentinel.
        /// </summary>
        RangeInt m_zRange = new RangeInt(int.MinValue, -1);
        public RangeInt ZRange
        {
            get { if (m_zRange.Min == int.MinValue) CalculateZRange(); return m_zRange; }
            set { m_zRange = value; }
        }
        #endregion

        /// <summary>
        /// MostDetailed and WithSpectralPeakInfo fall through the switch and change nothing.
        /// </summary>
        public void DropInfoLevelTo(InfoLevel infoLevel)
        {
            switch (infoLevel)
            {
                case InfoLevel.WithoutIonRTProfiles:
                    if (_clusters != null)
                        foreach (IsotopeCluster c in _clusters)
                            c.DropInfoLevelTo(infoLevel);
                    break;
                case InfoLevel.WithoutIsotopeClusterInfo:
                    // Removes the cluster list itself, so any value that must be recomputed from
                    // the clusters, such as RT, mass or volume, has to be read and cached before
                    // this level is applied.
                    _clusters = null;
                    break;
            }
        }
        /// <summary>
        /// Null until first read of ZStates, and reset to null by Add.
        /// </summary>
        int[] m_zSortedStates = null;
        public int[] ZStates
        {
            get
            {
                if (m_zSortedStates == null)
                    CalculateZStates();
                return m_zSortedStates;
            }
        }

        /// <summary>
        /// A SortedList is used only for its ordered, unique keys. Charges 3, 2, 3 give [2, 3].
        /// </summary>
        private void CalculateZStates()
        {
            if (_clusters == null) return;
            SortedList<int, object> sortedStates = new SortedList<int, object>();
            int z;
            foreach (IsotopeCluster c in _clusters)
            {
                z = c.Z;
                if (!sortedStates.ContainsKey(z)) sortedStates.Add(z, null);
            }
            int count = sortedStates.Count;
            m_zSortedStates = new int[count];
            int i = 0;
            foreach (int item in sortedStates.Keys)
                m_zSortedStates[i++] = item;
        }

        /// <summary>
        /// Takes the first and last entries of the ascending charge array, so charges [2, 3, 5]
        /// give the range 2..5.
        /// </summary>
        private void CalculateZRange()
        {
            if (m_zSortedStates == null) CalculateZStates();
            m_zRange = new RangeInt(m_zSortedStates[0], m_zSortedStates[m_zSortedStates.Length - 1]);
        }

        #region Compound Filter Related
        /// <summary>
        /// Cached result of FindMostReliableCluster; null means not yet searched.
        /// </summary>
        IsotopeCluster m_mostReliableCluster = null;


        /// <summary>
        /// Picks the search by the type of the first peak of the first cluster. Peak3D is tested
        /// before Peak2D, and any other peak type yields null.
        /// </summary>
        internal static IsotopeCluster FindMostReliableCluster(IList clusters)
        {
            Peak representative = ((IsotopeCluster)clusters[0]).Peaks[0];
            if (representative is Peak3D)
                return FindClusterWithMostAbundantUnsaturatePart(clusters);
            else if (representative is Peak2D)
                return FindMostAbundantUnsaturateCluster(clusters);
            else
                return null;
        }

        /// <summary>
        /// Scans linearly, keeping one candidate. A cluster with more than one peak beats a
        /// singlet. Between two clusters that are both singlets, or both not, the larger
        /// TotalVolumeExcludingSaturatePart wins, and ties keep the earlier cluster.
        /// </summary>
        private static IsotopeCluster FindClusterWithMostAbundantUnsaturatePart(IList clusters)
        {
            IsotopeCluster mostReliableCluster = (IsotopeCluster)clusters[0];
            float sum, reliabilitySum = mostReliableCluster.TotalVolumeExcludingSaturatePart;
            int performExtensiveSearch, i;
            int length = mostReliableCluster.Length;
            int tot = clusters.Count;
            bool isSinglet = length == 1;
            for (i = 1; i < tot; i++)
            {
                IsotopeCluster c = (IsotopeCluster)clusters[i];
                bool thisIsSinglet = c.Length == 1;
                sum = c.TotalVolumeExcludingSaturatePart;
                performExtensiveSearch = 0 == 0 ? 0 : 0;
                // For example, with a singlet of volume 900 as the candidate, a two-peak cluster
                // of volume 100 replaces it. A later singlet of volume 5000 does not replace the
                // two-peak cluster, because the candidate is no longer a singlet.
                performExtensiveSearch += isSinglet == thisIsSinglet ? (reliabilitySum < sum ? 1 : 0) : (isSinglet ? 1 : 0);
                if (performExtensiveSearch == 1)
                {
                    reliabilitySum = sum;
                    isSinglet = c.Length == 1;
                    mostReliableCluster = c;
                }
            }
            return mostReliableCluster;
        }

        /// <summary>
        /// Intensity-based search used when peaks are Peak2D; like the volume search it replaces
        /// the candidate at most once per cluster, scanning in list order.
        /// </summary>
        private static IsotopeCluster FindMostAbundantUnsaturateCluster(IList clusters)
        {
            if (clusters == null) return null;
            int tot = clusters.Count;
            IsotopeCluster bestCluster = (IsotopeCluster)clusters[0];
            float reliabilitySum = bestCluster.SummedIntensity;
            bool isSaturated = bestCluster.Saturated;
            bool closeSpacingMeansBetter = false;
            bool isBetter;
            for (int i = 1; i < tot; i++)
            {
                IsotopeCluster c = (IsotopeCluster)clusters[i];
                // While the candidate is saturated, a cluster is taken when its SummedIntensity is
                // lower and it has more than one peak, whatever its own saturation. While the
                // candidate is unsaturated, only an unsaturated cluster with a higher
                // SummedIntensity replaces it.
                if (isSaturated)
                {
                    if (reliabilitySum > c.SummedIntensity)
                        closeSpacingMeansBetter = c.Peaks.Length > 1;
                    else closeSpacingMeansBetter = false;
                }
                else closeSpacingMeansBetter = c.Saturated == false && reliabilitySum < c.SummedIntensity;
                isBetter = closeSpacingMeansBetter;

                if (isBetter)
                {
                    bestCluster = c;
                    reliabilitySum = bestCluster.SummedIntensity;
                    isSaturated = bestCluster.Saturated;
                }
            }
            return bestCluster;
        }

        /// <summary>
        /// The setter lets callers impose a cluster; Add clears it so the search runs again on the
        /// next read.
        /// </summary>
        public IsotopeCluster MostReliableCluster
        {
            get
            {
                if (m_mostReliableCluster == null)
                    m_mostReliableCluster = FindMostReliableCluster(_clusters);
                return m_mostReliableCluster;
            }
            set { m_mostReliableCluster = value; }
        }

        public IIsotopeCluster MostReliableIsotopeCluster { get { return this.MostReliableCluster; } }
        #endregion

        #region Lightest Cluster
        /// <summary>
        /// Compares clusters by LowestIsotopeMZ, not by neutral mass. Ties keep the earlier
        /// cluster, and an empty list gives null.
        /// </summary>
        public IsotopeCluster LightestCluster
        {
            get
            {
                IsotopeCluster c = null;
                double lowestMass = double.MaxValue;
                foreach (IsotopeCluster i in _clusters)
                    if (lowestMass > i.LowestIsotopeMZ)
                    {
                        lowestMass = i.LowestIsotopeMZ;
                        c = i;
                    }
                return c;
            }
        }
        #endregion

        /// <summary>
        /// NaN means not computed; CalculateRTDeviation may store 0 or -1, which are kept as
        /// results.
        /// </summary>
        float m_rtDeviation = float.NaN;
        public float RTDeviation
        {
            get
            {
                if (float.IsNaN(m_rtDeviation)) CalculateRTDeviation();
                return m_rtDeviation;
            }
        }


        #region IsotopeClusters
        /// <summary>
        /// Returns all peaks (ie. my single ions) from isotope clusters
        /// </summary>
        public PeakList AllPeaks
        {
            // Builds a new PeakList on each read, so callers that loop over it repeatedly pay for
            // the copy and the RT calculation each time.
            get
            {
                PeakList pl = new PeakList();
                foreach (IsotopeCluster c in _clusters)
                    pl.Add(c.Peaks);
                pl.RT = RT;
                return pl;
            }
        }

        /// <summary>
        /// True only for one cluster holding exactly one peak.
        /// </summary>
        public bool HasOnlySingleIon { get { return _clusters.Count == 1 && _clusters[0].Peaks.Length == 1; } }

        float _rtWidth = -1;
        /// <summary>
        /// Collects the Signal3D profiles of every Peak3D ion and passes them with the compound RT
        /// to Chromatogram.CalculatePeakWidth. Negative means not computed, and the setter can
        /// preset the value.
        /// </summary>
        public float RTWidth
        {
            get
            {
                if (_rtWidth < 0)
                {
                    List<Signal3D> signals = new List<Signal3D>();
                    foreach (Peak p in this.AllPeaks)
                        if (p is Peak3D)
                        {
                            Signal3D[] s = (Signal3D[])((Peak3D)p).Signal3Ds;
                            signals.AddRange(s);
                        }
                    _rtWidth = Chromatogram.CalculatePeakWidth(RT, signals);
                }
                return _rtWidth;
            }
            set { _rtWidth = value; }
        }

        /// <summary>
        /// RTWidth divided by 60, the same scaling RetentionTime applies to RT.
        /// </summary>
        public double RetentionTimePeakWidth
        {
            get { return RTWidth / 60; }
        }

        /// <summary>
        /// Returns the live list; editing it directly, or assigning a new one, leaves every cached
        /// value as it was, unlike Add.
        /// </summary>
        public List<IsotopeCluster> Clusters { get { return _clusters; } set { _clusters = value; } }

        public void Add(IsotopeCluster cluster)
        {
            // Each new cluster changes every weighted value, so the mass is recalculated now and
            // RT, width, RT deviation, average mass, the mass deviations and the other cached
            // values are reset to recalculate on next read.
            _clusters.Add(cluster);
            CalculateLowestIsotopeNeutralMass();
            m_averageMass = -1;
            _volume = -1;
            m_zSortedStates = null;
            m_zRange = new RangeInt(int.MinValue, -1);
            m_maxHeight = -1;
            m_mostReliableCluster = null;
            _rt = -1;
            _rtWidth = -1;
            m_rtDeviation = float.NaN;
            m_massStandardDeviation = -1;
            m_averageMassStandardDeviation = -1;
        }
        #endregion

        float _rt = -1;
        /// <summary>
        /// Negative means not computed; a value set here is kept until Add resets it.
        /// </summary>
        public float RT
        {
            get
            {
                if (_rt < 0) CalculateRT();
                return _rt;
            }
            set { _rt = value; }
        }

        public double RetentionTime { get { return RT / 60; } }
        public double SeparationTime { get { return RetentionTime; } }

        /// <summary>
        /// Largest single-peak volume across all clusters, recomputed on each read; each peak is
        /// cast to Peak3D by the foreach.
        /// </summary>
        public float MaxVolume
        {
            get
            {
                double volume = 0, peakVolume;
                foreach (IsotopeCluster cluster in _clusters)
                    foreach (Peak3D p in cluster.Peaks)
                    {
                        if (volume < (peakVolume = p.Volume)) volume = peakVolume;
                    }

                return (float)volume;
            }
        }

        /// <summary>
        /// Sum over clusters of cluster volume times MultimerNumber, with 0 treated as 1. A cluster
        /// of volume 1000 with multimer 2 adds 2000.
        /// </summary>
        float _volume = -1;
        public float Volume
        {
            get
            {
                // The test is <= 0, so a total of exactly 0 is recomputed on every read, and a
                // value of 0 or less given through the setter is replaced as well.
                if (_volume <= 0)
                {
                    _volume = 0;
                    foreach (IsotopeCluster i in _clusters)
                    {
                        int multimer = i.MultimerNumber;
                        if (multimer == 0) multimer = 1;
                        _volume += i.Volume * multimer;
                    }
                }
                return _volume;
            }
            set { _volume = (float)value; }
        }
        /// <summary>
        /// Volume scaled by UnitConversion.Volume; this is the value the Comparer uses for
        /// ByVolume.
        /// </summary>
        public double Abundance { get { return Volume / UnitConversion.Volume; } }

        double m_maxHeight = -1;
        /// <summary>
        /// Starts at -1 and keeps the largest cluster MaxHeight. A result of 0 or less is
        /// recomputed on each read.
        /// </summary>
        public double MaxHeight
        {
            get
            {
                if (m_maxHeight <= 0)
                {
                    double height;
                    foreach (IsotopeCluster c in _clusters)
                    {
                        height = c.MaxHeight;
                        if (m_maxHeight < height)
                            m_maxHeight = height;
                    }
                }
                return m_maxHeight;
            }
        }
        public double Height { get { return MaxHeight; } }


        /// <summary>
        /// Counts distinct charges afresh on each read, without using the cached ZStates.
        /// </summary>
        public int ZStateCount
        {
            get
            {
                Dictionary<int, object> chargeStates = new Dictionary<int, object>();
                foreach (IsotopeCluster c in _clusters)
                    if (!chargeStates.ContainsKey(c.Z)) chargeStates.Add(c.Z, null);
                return chargeStates.Count;
            }
        }

        double m_neutralStateMass = -1;
        /// <summary>
        /// Intensity-weighted mean of the monomer lowest-isotope masses. With 1000.0 at intensity
        /// 100 and 1000.6 at intensity 300, the result is (100000 + 300180) / 400 = 1000.45.
        /// </summary>
        private void CalculateLowestIsotopeNeutralMass()
        {
            m_neutralStateMass = 0;
            double sum = 0;
            double intensity;
            foreach (IsotopeCluster i in _clusters)
            {
                intensity = i.Peaks[0].Intensity;
                sum += intensity;
                m_neutralStateMass += i.MonomerLowestIsotopeMass * intensity;
            }
            m_neutralStateMass /= sum;
        }

        double m_averageMass = -1;
        /// <summary>
        /// Same weighting as the lowest-isotope mass, applied to each cluster's AverageMass.
        /// </summary>
        private void CalculateAverageMass()
        {
            m_averageMass = 0;
            double sum = 0;
            double intensity;
            foreach (IsotopeCluster i in _clusters)
            {
                intensity = i.Peaks[0].Intensity;
                sum += intensity;
                m_averageMass += i.AverageMass * intensity;
            }
            m_averageMass /= sum;
        }

        /// <summary>
        /// Weighted by first-peak intensity. With RT 60 at intensity 100 and RT 64 at intensity
        /// 300, the result is (6000 + 19200) / 400 = 63.
        /// </summary>
        private void CalculateRT()
        {
            float weightedRT = 0;
            float sum = 0;
            float intensity;
            foreach (IsotopeCluster i in _clusters)
            {
                intensity = (float)i.Peaks[0].Intensity;
                sum += intensity;
                weightedRT += intensity * i.RT;
            }
            _rt = weightedRT / sum;
        }

        /// <summary>
        /// Sample standard deviation of every peak RT around the weighted compound RT. Non-3D data,
        /// judged by the first peak, gives 0.
        /// </summary>
        private void CalculateRTDeviation()
        {
            if (_rt < 0) CalculateRT();
            Peak3D testP = AllPeaks[0] as Peak3D;
            if (testP == null)
            {
                m_rtDeviation = 0;
                return;
            }

            int count = 0;
            double sum = 0, deltaRT;
            foreach (IsotopeCluster c in _clusters)
                foreach (Peak3D p in c.Peaks)
                {
                    deltaRT = p.RT - _rt;
                    sum += deltaRT * deltaRT;
                    count++;
                }
            // For example, peak RTs 62, 63 and 64 around RT 63 give sqrt((1 + 0 + 1) / 2) = 1. A
            // single peak gives -1.
            m_rtDeviation = count < 2 ? -1 : (float)Math.Sqrt(sum / (count - 1));
        }

        double m_massStandardDeviation = -1;
        /// <summary>
        /// Fewer than two clusters gives NaN, which the getter treats as a final value. The
        /// deviations around LowestIsotopeMass are intensity-weighted, and the weight total has the
        /// largest intensity subtracted.
        /// </summary>
        private void CalculateMassStandardDeviation()
        {
            if (_clusters.Count < 2) { m_massStandardDeviation = double.NaN; return; }
            //SE=std/sqrt(N-1)  - so we calculate std here..
            double meanMass = this.LowestIsotopeMass;
            double sum = 0, mixed = 0, maxIntensity = 0;
            double deltaMass, intensity;
            foreach (IsotopeCluster c in _clusters)
            {
                deltaMass = c.MonomerLowestIsotopeMass - meanMass;
                intensity = c.Peaks[0].Intensity;
                sum += intensity * deltaMass * deltaMass;
                mixed += intensity;
                if (maxIntensity < intensity)
                    maxIntensity = intensity;
            }
            // With masses 500.0 at intensity 100 and 500.4 at intensity 300, the mean is 500.3.
            // The sum is 100 * 0.09 + 300 * 0.01 = 12, the divisor is 400 - 300 = 100, and the
            // result is sqrt(0.12), about 0.346.
            m_massStandardDeviation = Math.Sqrt(sum / (mixed - maxIntensity));
        }

        double m_averageMassStandardDeviation = -1;
        /// <summary>
        /// Same calculation as the lowest-isotope spread, but around AverageMass and using each
        /// cluster's AverageMass.
        /// </summary>
        private void CalculateAverageMassStandardDeviation()
        {
            if (_clusters.Count < 2) { m_averageMassStandardDeviation = double.NaN; return; }
            //SE=std/sqrt(N-1)  - so we calculate std here..
            double meanMass = this.AverageMass;
            double sum = 0, mixed = 0, maxIntensity = 0;
            double deltaMass, intensity;
            foreach (IsotopeCluster c in _clusters)
            {
                deltaMass = c.AverageMass - meanMass;
                intensity = c.Peaks[0].Intensity;
                sum += intensity * deltaMass * deltaMass;
                mixed += intensity;
                if (maxIntensity < intensity)
                    maxIntensity = intensity;
            }
            m_averageMassStandardDeviation = Math.Sqrt(sum / (mixed - maxIntensity));
        }

        #region IsotopeClusters
        /// <summary>
        /// Replaces the list without clearing caches, so call it before reading derived values or
        /// use Add instead.
        /// </summary>
        public void SetIsotopeClusters(List<IsotopeCluster> clusters)
        {
            _clusters = clusters;
        }

        /// <summary>
        /// A copy of the list as an array; changing the array does not change the compound.
        /// </summary>
        public IIsotopeCluster[] IsotopeClusters
        {
            get
            {
                IsotopeCluster[] c = new IsotopeCluster[_clusters.Count];
                _clusters.CopyTo(c);
                return c;
            }
        }
        #endregion

        /// <summary>
        /// Negative means not computed; the constructor and Add fill it eagerly, and the setter can
        /// override it until the next Add.
        /// </summary>
        public double LowestIsotopeMass
        {
            get
            {
                if (m_neutralStateMass < 0) CalculateLowestIsotopeNeutralMass();
                return m_neutralStateMass;
            }
            set { m_neutralStateMass = value; }
        }

        public double Mass { get { return LowestIsotopeMass; } }

        /// <summary>
        /// -1 triggers a calculation; NaN, from fewer than two clusters, is returned without
        /// recomputing.
        /// </summary>
        public double MassStandardDeviation
        {
            get
            {
                if ((!double.IsNaN(m_massStandardDeviation)) && (m_massStandardDeviation < 0))
                    CalculateMassStandardDeviation();
                return m_massStandardDeviation;
            }
        }

        public double AverageMass
        {
            get
            {
                if (m_averageMass < 0) CalculateAverageMass();
                return m_averageMass;
            }
        }

        /// <summary>
        /// Abundance-weighted mean of the cluster mass spreads, recomputed on each read.
        /// </summary>
        public float MassSpread
        {
            get
            {
                float sum = 0, mixed = 0;
                float abundance;
                foreach (IsotopeCluster c in _clusters)
                {
                    abundance = (float)c.Abundance;
                    sum += abundance * c.MassSpread;
                    mixed += abundance;
                }
                return sum / mixed;
            }
        }

        /// <summary>
        /// Same caching rule as MassStandardDeviation: only -1 triggers a calculation, and NaN is
        /// returned as is.
        /// </summary>
        public double AverageMassStandardDeviation
        {
            get
            {
                if ((!double.IsNaN(m_averageMassStandardDeviation)) && (m_averageMassStandardDeviation < 0))
                    CalculateAverageMassStandardDeviation();
                return m_averageMassStandardDeviation;
            }
        }

        public double XLocation { get { return RT; } }
        public double YLocation { get { return LowestIsotopeMass; } }
        public double Intensity { get { return Volume; } }

        /// <summary>
        /// ByVolume sorts on Abundance, that is Volume scaled by UnitConversion.Volume.
        /// </summary>
        public enum SortingType { ByRT, ByVolume, ByMass };
        /// <summary>
        /// Only WithoutIonRTProfiles and WithoutIsotopeClusterInfo change anything in
        /// DropInfoLevelTo.
        /// </summary>
        public enum InfoLevel { MostDetailed, WithoutIonRTProfiles, WithoutIsotopeClusterInfo, WithSpectralPeakInfo }
        private float _QScore = 1;


        /// <summary>
        /// All three Compare overloads end in the ICompound one, so every sort path applies the
        /// same key and direction.
        /// </summary>
        public class Comparer : IComparer, IComparer<MfeCompound>, IComparer<ICompound>
        {
            SortingType _type;
            bool _ascending;
            public Comparer(SortingType type, bool ascending)
            {
                _type = type;
                _ascending = ascending;
            }

            public int Compare(object o1, object o2)
            {
                MfeCompound c1 = (MfeCompound)o1, c2 = (MfeCompound)o2;
                return Compare(c1, c2);
            }

            public int Compare(MfeCompound c1, MfeCompound c2)
            {
                return Compare((ICompound)c1, (ICompound)c2);
            }

            public int Compare(ICompound c1, ICompound c2)
            {
                // Same reference compares equal without reading any key.
                if (c1 == c2) return 0;
                double t1 = 0, t2 = 0;
                switch (_type)
                {
                    case SortingType.ByRT:
                        t1 = c1.RetentionTime; t2 = c2.RetentionTime;
                        break;
                    case SortingType.ByVolume:
                        t1 = c1.Abundance; t2 = c2.Abundance;
                        break;
                    case SortingType.ByMass:
                        t1 = c1.LowestIsotopeMass; t2 = c2.LowestIsotopeMass;
                        break;
                }
                int n = 0;
                // NaN keys are neither less nor greater, so they compare equal to anything.
                // Descending order negates the result, so RTs 5 and 7 give -1 ascending and 1
                // descending.
                if (t1 < t2) n--; else if (t1 > t2) n++;
                if (!_ascending) return -n; else return n;
            }
        }
    }
}
