/*
 * Models a protein as a ladder of consecutive charge states that share one neutral mass. Each slot
 * holds an observed peak or an empty gap, and the slots run from the highest charge count at the
 * front to the lowest at the back. A ladder starts from one peak, from two adjacent peaks whose
 * m/z spacing fixes the charge, or from an existing ladder scaled to an undertone. It then grows
 * through Add, AddFirst, AddLast and Merge, and TrimGapsAtEnds can cut gaps off its ends. Mass,
 * abundance, retention time and time width are worked out from the filled slots and cached, with a
 * negative value meaning not yet computed; the methods that reshape the ladder reset some of these
 * caches. Static helpers test whether two m/z values fit adjacent charges and predict the m/z and
 * an intensity window for the charge state just beyond either end, and Comparer orders proteins by
 * retention time, volume or mass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;
using Biochemistry;
using CompoundFilters;
using Definitions;
using MSPolarity = Agilent.MassSpectrometry.DataAnalysis.MassHunter.SpectrumSetMetadata.MSPolarity;

namespace BasicTypes
{
    /// <summary>
    /// Enumerating a Protein yields its ChargeState objects from the highest charge count to the
    /// lowest, gaps included.
    /// </summary>
    public class Protein : IEnumerable, IChromatographyObject, IProtein, IFilterable, IMass_TimeSeparatedObject
    {
        /// <summary>
        /// m_netProtonMass holds +ProtonMass for positive polarity and -ProtonMass for negative, so
        /// its sign also serves as the polarity flag when signed charges are assigned. Only
        /// m_currentMassEstimate gets the -1 initializer; m_netProtonMass starts at zero until a
        /// constructor sets it.
        /// </summary>
        double m_netProtonMass, m_currentMassEstimate = -1;
        /// <summary>
        /// First holds the largest charge count and each following node is one count lower, down to
        /// Last; a null peak marks a gap. Merge and the in-range search in Add depend on this
        /// contiguity.
        /// </summary>
        LinkedList<ChargeState> m_peaks = new LinkedList<ChargeState>();
        /// <summary>
        /// The quality score is stored as a fraction; QualityScore shows it multiplied by 100.
        /// </summary>
        float m_QScore = 1;
        /// <summary>
        /// A value of -1 here and in the fields below means not yet computed; the getters fill them
        /// on demand.
        /// </summary>
        float m_rt = -1;
        float m_abundance = -1;
        float m_timeWidth = -1;

        public Protein(MSPolarity polarity)
        {
            m_netProtonMass = DeterminNetProtonMass(polarity);
        }

        /// <summary>
        /// peak1 is taken as the higher charge, with the lower m/z, and peak2 as the next charge
        /// down.
        /// </summary>
        public Protein(MSPolarity polarity, Peak peak1, Peak peak2)
        {
            m_netProtonMass = DeterminNetProtonMass(polarity);

            // For example, a neutral mass of 10000 in positive mode gives peak1 at 1000 plus the
            // proton mass (z 10) and peak2 at 1111.11 plus the proton mass (z 9). Then 1111.11 /
            // 111.11 rounds to 10.
            ushort firstPeakCharge = CalculateFirstPeakChargeCount(peak1.Location, peak2.Location, polarity);
            // The signed charge follows polarity. The second peak is one count lower in magnitude,
            // so in negative mode its Z is one step closer to zero.
            int firstPeakChargeCount = ( polarity == MSPolarity.Positive ? firstPeakCharge : -firstPeakCharge );
            int secondPeakChargeCount = polarity == MSPolarity.Positive ? firstPeakChargeCount - 1 : firstPeakChargeCount + 1;

            m_peaks.AddFirst(new ChargeState(firstPeakChargeCount, peak1));
            m_peaks.AddLast(new ChargeState(secondPeakChargeCount, peak2));
        }

        // for undertone type
        public Protein(Protein undertone, int undertoneFactor)
        {
            // Polarity is inherited from the source ladder. Cached mass, RT and abundance start
            // unset.
            m_netProtonMass = undertone.m_netProtonMass;
            // zSign makes the intermediate charges step toward zero in both polarities, since Z is
            // negative in negative mode.
            int zSign = (m_netProtonMass > 0) ? + 1 : -1;

            // Each source Z is multiplied by the factor and keeps its peak, followed by factor-1
            // empty slots stepping down in magnitude. For Z values 5 and 4 with factor 2 this
            // gives 10, 9, 8, 7.
            for (LinkedListNode<ChargeState> node = undertone.m_peaks.First; node != null; node = node.Next)
            {
                ChargeState c = node.Value;
                int chargeCount = c.Z * undertoneFactor;
                m_peaks.AddLast(new ChargeState(chargeCount, c.Peak));        // overtone
                for ( int i = 1; i < undertoneFactor; i++ )
                {
                    m_peaks.AddLast(new ChargeState(chargeCount - i * zSign, null));  // intermediate undertones
                }
            }

            // Dropping the trailing intermediate turns 10, 9, 8, 7 into 10, 9, 8, so the ladder
            // ends on a filled slot.
            m_peaks.RemoveLast();   // don't care the last intermediate in undertone protein
        }

        public Protein(MSPolarity polarity, Peak peak)
        {
            m_netProtonMass = DeterminNetProtonMass(polarity);

            // A lone peak is assumed to be singly charged, with the sign taken from polarity.
            int z = 1 * (polarity == MSPolarity.Positive ? 1 : -1);
            ChargeState state = new ChargeState(z, peak);
            m_peaks.AddFirst(state); 
        }

        /// <summary>
        /// The given mass becomes the cached estimate, and Mass returns it for as long as it stays
        /// positive. NetProtonMass keeps its default of zero here. The list copies chargeStates,
        /// which must already follow the high-to-low ordering for MinChargeCount and MaxChargeCount
        /// to hold.
        /// </summary>
        public Protein(float rt, double mass, float volume, IList<ChargeState> chargeStates)
        {
            m_rt = rt;
            m_currentMassEstimate = mass;
            m_abundance = volume;
            m_peaks = new LinkedList<ChargeState>(chargeStates);
        }

        public double NetProtonMass { get { return m_netProtonMass; } }

        /// <summary>
        /// Cached quality, RT, abundance and mass are cleared because the set of peaks changes.
        /// Only charge states of another that carry a peak are taken; its gaps are ignored.
        /// </summary>
        public void Merge(Protein another)
        {
            m_QScore = 1;
            m_rt = -1;
            m_abundance = -1;
            m_currentMassEstimate = -1;

            foreach (ChargeState c in another.m_peaks)
            {
                if ( c.HasPeak )
                {
                    // Min and max are read again on each pass because earlier passes may have
                    // extended the ladder.
                    int minChargeCount = this.MinChargeCount;
                    int maxChargeCount = this.MaxChargeCount;
                    int chargeCount = c.ChargeCount;
                    // For example, if this ladder spans 10..8 and c has count 6, an empty slot 7
                    // is appended first and then the peak at 6.
                    if ( chargeCount < minChargeCount )
                    {
                        for ( int i = minChargeCount - 1; i > chargeCount; i-- )
                            AddLast(null);
                        AddLast(c.Peak);
                    }
                    else if ( chargeCount > maxChargeCount )
                    {
                        for ( int i = maxChargeCount + 1; i < chargeCount; i++ )
                            AddFirst(null);
                        AddFirst(c.Peak);
                    }
                    else
                    {
                        // A count inside the range must already exist as a node because the ladder
                        // is contiguous, so this search stops before running off the list.
                        // MergePeak either fills a gap or merges two Peak3D peaks.
                        LinkedListNode<ChargeState> node = m_peaks.First;
                        while (true)
                        {
                            ChargeState ct = node.Value;
                            if (ct.ChargeCount == chargeCount)
                            {
                                ct.MergePeak(c.Peak);
                                break;
                            }
                            node = node.Next;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Derives the charge the same way the two-peak constructor does and converts each m/z to a
        /// neutral mass. The pair is accepted when the two masses differ by less than 1.414 times
        /// the m/z error at mz1 multiplied by the first charge count, because an m/z error grows by
        /// the charge count once converted to mass.
        /// </summary>
        public static bool AllowsTwoAdjacentMZs(double mz1, double mz2, MSPolarity polarity, ChromMetadata.MZError mzErrorFunction)
        {
            ushort firstPeakCharge = CalculateFirstPeakChargeCount(mz1, mz2, polarity);
            int firstChargeCount = (polarity == MSPolarity.Positive ? firstPeakCharge : -firstPeakCharge);
            int secondChargeCount = polarity == MSPolarity.Positive ? firstChargeCount - 1 : firstChargeCount + 1;
            // Absolute counts are used so that the masses come out positive in negative mode,
            // where the signed counts are negative.
            int firstChargeCount2 = (firstChargeCount >= 0) ? firstChargeCount : -firstChargeCount;
            int secondChargeCount2 = (secondChargeCount >= 0) ? secondChargeCount : -secondChargeCount;

            double netProtonMass = DeterminNetProtonMass(polarity);
            double mass1 = (mz1 - netProtonMass) * firstChargeCount2;
            double mass2 = (mz2 - netProtonMass) * secondChargeCount2;
            double d = mass1 - mass2;
            if (d < 0)
                d = -d;

            return d < 1.414 * LocationError(mzErrorFunction, mz1) * firstChargeCount2;
        }

        /// <summary>
        /// The error is mzError.HighSNRCase at mz with a fixed second argument of 3.3, narrowed to
        /// float.
        /// </summary>
        public static float LocationError(ChromMetadata.MZError mzError, double mz)
        {
            return (float)mzError.HighSNRCase(mz, 3.3F);
        }

        /// <summary>
        /// Sorts in place. Only arrays and List&lt;Protein&gt; are handled; any other IList throws.
        /// </summary>
        static public void SortListBy(IList<Protein> proteins, MfeCompound.SortingType sortingType, bool ascending)
        {
            Protein.Comparer pc = new Protein.Comparer(sortingType, ascending);
            if (proteins is Array)
                Array.Sort((Array)proteins, pc);
            else if (proteins is List<Protein>)
                ((List<Protein>)proteins).Sort(pc);
            else throw new Exception();
        }

        /// <summary>
        /// One rung of the ladder: a signed charge Z plus an optional peak, where null marks a gap.
        /// </summary>
        public class ChargeState : IChargeState
        {

            public ChargeState(int z, Peak peak)
            {
                m_z = z;
                m_peak = peak;
            }

            public bool HasPeak { get { return !(m_peak == null); } }

            public Peak Peak { get { return m_peak; } }

            /// <summary>
            /// Fills a gap only, and throws on a filled slot. Add calls this, so a second peak
            /// landing on an occupied charge throws.
            /// </summary>
            internal void SetPeak(Peak p)
            {
                if (m_peak != null)
                    throw new Exception("bug");
                m_peak = p;
            }

            /// <summary>
            /// Magnitude of Z; for example, a Z of -7 gives 7.
            /// </summary>
            public ushort ChargeCount { get { return (ushort)(m_z > 0 ? m_z : -m_z); } }

            public int Z { get { return m_z; } }

            #region IChargeState Members

            /// <summary>
            /// Returns 0 for a gap, which is the value PredictedMass tests for.
            /// </summary>
            public double MZ
            {
                get 
                { 
                    if (Peak != null)
                        return Peak.Location;
                    return 0;
                }
            }

            public double RetentionTime
            {
                get
                {
                    // Only Peak3D carries a retention time; plain peaks and gaps give 0.
                    Peak3D p3 = Peak as Peak3D;
                    if (p3 != null)
                        return p3.RetentionTime;
                    return 0;
                }
            }

            public double Abundance
            {
                get
                {
                    if (Peak != null)
                        return Peak.Intensity;
                    return 0;
                }
            }

            /// <summary>
            /// Neutral mass from this single slot: m/z times the charge count, minus Z proton
            /// masses, so a negative Z adds them instead. For example, m/z 1000 at Z 10 gives 10000
            /// minus 10 proton masses. A gap returns 0.
            /// </summary>
            public double PredictedMass
            {
                get
                {
                    double r = this.MZ;
                    if (r <= 0)
                        return 0;

                    double t = r * this.ChargeCount;
                    t -= m_z * Constants.ProtonMass;
                    return t;
                }
            }

            public bool Saturated
            {
                get 
                {
                    if (m_peak == null)
                        return false;
                    return m_peak.Saturated; 
                }
            }

            /// <summary>
            /// Returns null for a gap and an empty array for a peak that is not 3D, so callers can
            /// tell the two cases apart.
            /// </summary>
            public ISignal3D[] Signal3Ds
            {
                get 
                {
                    if (m_peak == null)
                        return null;

                    if (m_peak is Peak3D)
                    {
                        Peak3D p3 = (Peak3D)m_peak;
                        return p3.Signal3Ds;
                    }

                    return new ISignal3D[0];
                }
            }

            /// <summary>
            /// Uses the Peak3D maximum height when available, otherwise the plain peak height; a
            /// gap gives 0.
            /// </summary>
            public double MaxHeight
            {
                get 
                {
                    if (m_peak == null)
                        return 0;

                    if (m_peak is Peak3D)
                    {
                        Peak3D p3 = (Peak3D)m_peak;
                        return p3.MaxHeight;
                    }
                    else
                        return m_peak.Height;
                }
            }
            #endregion

            #region private
            int m_z;
            Peak m_peak;

            /// <summary>
            /// A gap simply takes the peak. Otherwise both the existing and the incoming peak must
            /// be Peak3D, and the incoming one is merged into the existing one; any other mix
            /// throws.
            /// </summary>
            internal void MergePeak(Peak peak)
            {
                if (m_peak == null)
                {
                    m_peak = peak;
                    return;
                }

                Peak3D p = m_peak as Peak3D;
                if ( p == null || !(peak is Peak3D) )
                    throw new Exception("bug");

                p.Merge(peak as Peak3D);
            }
            #endregion
        }

        /// <summary>
        /// Walks the nodes starting from the First captured at construction. An m_pos of -1 means
        /// before the start, so the first MoveNext lands on m_first, and later calls follow Next.
        /// Reset restores that starting state, and an empty ladder returns false at once.
        /// </summary>
        private class ChargeStateEnumerator : IEnumerator
        {
            public ChargeStateEnumerator(LinkedList<ChargeState> peaks)
            {
                m_first = peaks.First;
            }

            public Object Current
            {
                get
                {
                    return m_node.Value;
                }
            }

            public bool MoveNext()
            {
                if (m_pos == -1)
                {
                    m_node = m_first;
                    m_pos = 0;
                }
                else
                    m_node = m_node.Next;
                return m_node != null;
            }

            public void Reset()
            {
                m_pos = -1;
            }
            #region private
            LinkedListNode<ChargeState> m_node;
            LinkedListNode<ChargeState> m_first;
            int m_pos = -1;
            #endregion
        }

        public IEnumerator GetEnumerator()
        {
            return new ChargeStateEnumerator(m_peaks);
        }

        /// <summary>
        /// Extends the high-charge end by one count, with the sign taken from m_netProtonMass. A
        /// null p adds a gap. It needs a non-empty ladder and clears the cached mass and time
        /// width.
        /// </summary>
        public void AddFirst(Peak p)
        {
            m_currentMassEstimate = -1;
            
            int z = m_peaks.First.Value.ChargeCount + 1;
            if (m_netProtonMass < 0)
                z = -z;

            ChargeState c = new ChargeState(z, p);
            m_peaks.AddFirst(c);
            m_timeWidth = -1;
        }

        /// <summary>
        /// Extends the low-charge end by one count; for example, a last count of 8 gives 7. It
        /// needs a non-empty ladder and clears the cached mass and time width.
        /// </summary>
        public void AddLast(Peak p)
        {
            m_currentMassEstimate = -1;

            int z = m_peaks.Last.Value.ChargeCount - 1;
            if ( m_netProtonMass < 0 )
                z = -z;

            ChargeState c = new ChargeState(z, p);
            m_peaks.AddLast(c);
            m_timeWidth = -1;
        }

        public void Add(Peak p)
        {
            // The charge is estimated from the current Mass as round(Mass / (m/z - net proton
            // mass)). For example, a Mass of 10000 and an m/z of 1000 plus the proton mass give
            // 10. Mass is read before anything changes.
            int chargeCount = (int)( .5 + this.Mass / (p.Location - m_netProtonMass) );
            int minChargeCount = this.MinChargeCount;
            int maxChargeCount = this.MaxChargeCount;
            if ( chargeCount > maxChargeCount )
            {
                // Gaps fill the counts between the current maximum and the new one. For example, a
                // maximum of 10 and a new count of 13 add gaps 11 and 12, then the peak at 13.
                for (int i = maxChargeCount + 1; i < chargeCount; i++)
                    AddFirst(null);
                AddFirst(p);
            }
            else if (chargeCount < minChargeCount)
            {
                for (int i = minChargeCount - 1; i > chargeCount; i--)
                    AddLast(null);
                AddLast(p);
            }
            else
            {
                // The stored Z is signed, so the match is made on the signed value.
                int z = m_netProtonMass > 0 ? chargeCount : -chargeCount;
                LinkedListNode<ChargeState> node = m_peaks.First;
                while (node != null)
                {
                    ChargeState c = node.Value;
                    if (c.Z == z)
                    {
                        // This throws if the slot already holds a peak. The mass cache is cleared
                        // only when a slot is actually filled.
                        c.SetPeak(p);
                        m_currentMassEstimate = -1;
                        break;
                    }
                    node = node.Next;
                }
            }
        }

        /// <summary>
        /// By the ordering invariant, Last holds the lowest count and First the highest; both
        /// properties need a non-empty ladder.
        /// </summary>
        public int MinChargeCount { get { return m_peaks.Last.Value.ChargeCount; } }

        public int MaxChargeCount { get { return m_peaks.First.Value.ChargeCount; } }

        /// <summary>
        /// Counts the gaps at the high-charge end before the first filled slot. A ladder of gaps
        /// only returns its full length.
        /// </summary>
        public int GapCountAtBeginning
        {
            get
            {
                int gapCount = 0;
                foreach (ChargeState c in m_peaks)
                {
                    if (c.Peak != null)
                        break;
                    gapCount++;
                }

                return gapCount;
            }
        }

        /// <summary>
        /// The cached value is the sum of peak intensities. The setter overrides the cache, and a
        /// negative value makes the next read recompute it.
        /// </summary>
        public double Abundance
        {
            get
            {
                if (m_abundance < 0)
                    m_abundance = CalculateAbundance();

                return m_abundance;
            }
            set
            {
                this.m_abundance = (float)value;
            }
        }

        public float RT
        {
            get
            {
                // CalculateRT returns -1 when no Peak3D has any intensity, which leaves the cache
                // unset so that each read tries again.
                if (m_rt < 0)
                    m_rt = CalculateRT();
                return m_rt;
            }
            set
            {
                m_rt = value;
            }
        }

        public double RetentionTime
        {
            get
            {
                // RT is divided by 60; for example, an RT of 300 gives 5, and an unset RT of -1
                // gives a small negative value.
                return RT / 60;
            }
        }

        /// <summary>
        /// Removes gaps at both ends. At least one filled slot is needed, or the first loop empties
        /// the list and then reads a null First.
        /// </summary>
        public void TrimGapsAtEnds()
        {
            while (m_peaks.First.Value.Peak == null)
                m_peaks.Remove(m_peaks.First);
            while (m_peaks.Last.Value.Peak == null)
                m_peaks.Remove(m_peaks.Last);
            m_timeWidth = -1;
        }

        public IList<ChargeState> ChargeStates { get { 
            // Returns a copy, so changing the returned array does not alter the ladder.
            ChargeState[] result = new ChargeState[m_peaks.Count];
            m_peaks.CopyTo(result, 0);
            return result; 
        } 

            set
            {
                // Replaces the whole ladder; the new list must follow the same high-to-low
                // ordering.
                m_peaks = new LinkedList<ChargeState>(value);
                m_timeWidth = -1;
            }
        }

        public IList<IChargeState> IonSet
        {
            get
            {
                // Same order as enumeration, typed through the interface.
                IChargeState[] result = new IChargeState[m_peaks.Count];
                int i = 0;
                foreach (ChargeState c in this)
                    result[i++] = c;
                return result;
            }
        }

        /// <summary>
        /// serves the GUI
        /// </summary>
        public int GapCountAtEnd
        {
            // Counts gaps from the low-charge end until the first filled slot.
            get
            {
                int gapCount = 0;
                LinkedListNode<ChargeState> node = m_peaks.Last;
                while (node != null)
                {
                    if (node.Value.Peak != null)
                        break;
                    gapCount++;
                    node = node.Previous;
                }

                return gapCount;
            }
        }

        /// <summary>
        /// serves the GUI
        /// </summary>
        public int ChargeStateCount
        {
            get { return m_peaks.Count; }
        }

        public int GapCount
        {
            get
            {
                // Total slots minus filled ones, since PeakList contains only non-null peaks.
                return this.ChargeStateCount - this.PeakList.Length;
            }
        }

        public double Mass
        {
            get
            {
                // The estimate is recomputed whenever the cached value is zero or negative.
                // AddFirst, AddLast and Merge set it to -1; the setter lets a caller supply a
                // value directly.
                if (m_currentMassEstimate <= 0)
                    EstimateMass();
                return m_currentMassEstimate;
            }
            set
            {
                m_currentMassEstimate = value;
            }
        }

        public double MassStandardDeviation
        {
            get
            {
                double sd = 0;
                // The check counts slots, filled or not, so a ladder of fewer than two slots gives
                // NaN.
                if ( m_peaks.Count < 2 )
                {
                    sd = double.NaN;
                    return sd;
                }

                // This reads Mass, so an estimate is computed if none is cached yet.
                double m = Mass;
                double sum0 = 0, sum1 = 0, maxI = 0;
                foreach (ChargeState c in m_peaks)
                {
                    Peak p = c.Peak;
                    if (p != null)
                    {
                        double intensity = p.Intensity;
                        // Despite its name, this holds the neutral mass of the slot.
                        double mz = (p.Location - m_netProtonMass) * c.ChargeCount;
                        double x = mz - m;
                        sum0 += intensity * x * x;
                        sum1 += intensity;
                        maxI = maxI >= intensity ? maxI : intensity;
                    }
                }

                // The denominator is the total intensity minus the largest intensity. For example,
                // masses 10000 and 10002 with intensities 3 and 1 have a mean of 10000.5, so sum0
                // = 3 × 0.25 + 1 × 2.25 = 3, the denominator is 1, and the result is about 1.732.
                // With only one filled slot this is 0/0, which gives NaN.
                sd = Math.Sqrt(sum0 / (sum1 - maxI));
                return sd;
            }
        }

        public double RetentionTimePeakWidth
        {
            get
            {
                // Computed once from the Signal3Ds of every Peak3D peak and the current RT, then
                // divided by 60 like RetentionTime. AddFirst, AddLast, TrimGapsAtEnds and the
                // ChargeStates setter clear it.
                if (m_timeWidth < 0)
                {
                    List<Signal3D> s3ds = new List<Signal3D>();
                    foreach (Peak p in this.PeakList)
                        if (p is Peak3D)
                            s3ds.AddRange((Signal3D[])((Peak3D)p).Signal3Ds);
                    m_timeWidth = BasicTypes.Chromatogram.CalculatePeakWidth(this.RT, s3ds) / 60;
                }
                return m_timeWidth;
            }
        }

        public PeakList PeakList
        {
            get
            {
                // A new list is built on each call, sorted by location and stamped with RT, and
                // reading RT may trigger CalculateRT.
                PeakList l = new PeakList();
                foreach (ChargeState c in m_peaks)
                    if (c.Peak != null)
                        l.Add(c.Peak);
                l.Sort(PeakList.SortingType.ByLocation);
                l.RT = RT;
                return l;
            }
        }

        public float RTDeviation
        {
            get
            {
                float overallRT = this.RT;
                // Only the peak with the lowest m/z is checked for being 3D; if it is not, 0 is
                // returned.
                if (!(this.PeakList[0] is Peak3D))
                    return 0;
                int N = 0;
                double sd = 0;
                foreach (ChargeState c in m_peaks)
                {
                    if (c.Peak != null && c.Peak is Peak3D)
                    {
                        // Deviations are taken around the intensity-weighted RT, not the plain
                        // mean. For example, RTs 100 and 104 around 102 give sqrt(8 / 1) ≈ 2.83.
                        double d = ((Peak3D)c.Peak).RT - overallRT;
                        sd += d * d;
                        N++;
                    }
                }
                if (N >= 2)
                    return (float)Math.Sqrt(sd / (N - 1));
                // Fewer than two 3D peaks give -1.
                return -1;
            }
        }

        public bool Saturated
        {
            get
            {
                // True as soon as any slot is saturated; gaps never count as saturated.
                bool saturated = false;
                foreach (ChargeState c in this)
                    if (c.Saturated)
                    {
                        saturated = true;
                        break;
                    }
                return saturated;
            }
        }

        public double MaxHeight
        {
            get
            {
                // Gaps contribute 0, so an empty ladder gives 0.
                double H = 0;
                foreach (ChargeState c in this)
                {
                    double h = c.MaxHeight;
                    H = H >= h ? H : h;
                }
                return H;
            }
        }

        public double Height { get { return MaxHeight; } }

        /// <summary>
        /// For example, a QScore of 0.85 corresponds to a QualityScore of 85.
        /// </summary>
        public float QualityScore { get { return m_QScore * 100; } set { m_QScore = value / 100; } }

        public float QScore { get { return m_QScore; } set { m_QScore = value; } }

        public int OverlappingPeakCount
        {
            get
            {
                // Counts the filled slots whose peak is flagged Overlapping.
                int i = 0;
                foreach (ChargeState c in this)
                    if (c.Peak != null)
                        if (c.Peak.Overlapping)
                            i++;
                return i;
            }
        }

        #region IMass_TimeSeparatedObject Members

        double IMass_TimeSeparatedObject.SeparationTime
        {
            // The separation time is the RetentionTime, which is RT divided by 60.
            get { return this.RetentionTime; }
        }

        string IMass_TimeSeparatedObject.ID
        {
            // Proteins have no ID here, so this returns null.
            get { return null; }
        }
        #endregion

        internal void PredictPreviousPeak(out double mz, out RangeDouble intensityRange)
        {
            // Scans from the high-charge end for the first two filled slots, with c0 nearest the
            // end. At least two filled slots are needed, or the walk reaches a null node.
            ChargeState c0 = null, c1 = null;
            LinkedListNode<ChargeState> node = m_peaks.First;
            while (true)
            {
                ChargeState c = node.Value;
                if (c.Peak != null)
                {
                    if (c0 == null)
                    {
                        c0 = c;
                        node = node.Next;
                    }
                    else
                    {
                        c1 = c;
                        break;
                    }
                }
                else
                    node = node.Next;
            }
            // The target is taken from the ladder end rather than from c0, so leading gaps do not
            // shift it.
            int chargeCount = m_peaks.First.Value.ChargeCount + 1;
            PredictPeak(c0, c1, chargeCount, out mz, out intensityRange);
        }

        internal void PredictNextPeak(out double mz, out RangeDouble intensityRange)
        {
            // Mirror of PredictPreviousPeak: it scans from the low-charge end and targets one
            // count below the minimum.
            ChargeState c0 = null, c1 = null;
            LinkedListNode<ChargeState> node = m_peaks.Last;
            while (true)
            {
                ChargeState c = node.Value;
                if (c.Peak != null)
                {
                    if (c0 == null)
                    {
                        c0 = c;
                        node = node.Previous;
                    }
                    else
                    {
                        c1 = c;
                        break;
                    }
                }
                else
                    node = node.Previous;
            }
            int chargeCount = m_peaks.Last.Value.ChargeCount - 1;
            PredictPeak(c0, c1, chargeCount, out mz, out intensityRange);
        }

        /// <summary>
        /// The same target count that PredictNextPeak uses.
        /// </summary>
        internal int NextPeakChargeCount { get { return MinChargeCount - 1; } }

        private static double DeterminNetProtonMass(MSPolarity polarity)
        {
            // Any polarity other than Negative gives the positive value.
            double result = Constants.ProtonMass;
            if (polarity == MSPolarity.Negative)
                result = -Constants.ProtonMass;
            return result;
        }

        private static ushort CalculateFirstPeakChargeCount(double location1, double location2, MSPolarity polarity)
        {
            double netProtonMass = DeterminNetProtonMass(polarity);
            // For adjacent charges z and z-1, z = (mz2 - net proton mass) / (mz2 - mz1). Adding .5
            // before the cast rounds to the nearest count, and location2 must exceed location1 for
            // a positive result.
            double z = (location2 - netProtonMass) / (location2 - location1);
            return (ushort)(.5 + z);
        }

        private void PredictPeak(ChargeState first, ChargeState second, int chargeCount, out double mz, out RangeDouble intensityRange)
        {
            // The intensity window is extrapolated from the two filled slots nearest the ladder
            // end.
            intensityRange = PredictIntensityRangeByExpolating(first.Peak.Intensity, second.Peak.Intensity,
                                first.ChargeCount, second.ChargeCount, chargeCount);
            // For example, a Mass of 10000 at charge count 11 gives 909.09 plus the net proton
            // mass.
            mz = (this.Mass + chargeCount * m_netProtonMass) / chargeCount;
        }

        /// <summary>
        /// Combines the slope window with a neighbour window built from intensity1 alone, which is
        /// passed as both its low and high, and then floors the result at 5% of intensity1. For
        /// example, an intensity1 of 1000 gives a neighbour window of [500, 2200] and a floor of
        /// 50.
        /// </summary>
        public static RangeDouble PredictIntensityRangeByExpolating(double intensity1, double intensity2, int chargeCount1, int chargeCount2, int chargeCount)
        {
            RangeDouble rangeUsingSlope = IntensityUsingSlope(intensity1, intensity2, chargeCount1, chargeCount2, chargeCount);
            RangeDouble rangeUsingNeighbor = IntensityUsingNeighbor(intensity1, intensity1);
            RangeDouble result = RangeDouble.Expands(rangeUsingSlope, rangeUsingNeighbor);
            result = ConstrainLowerLimit(result, intensity1);
            
            return result;
        }

        /// <summary>
        /// Raises only Min, up to 5% of the neighbour intensity when it is below that; Max is left
        /// unchanged.
        /// </summary>
        private static RangeDouble ConstrainLowerLimit(RangeDouble intensityRange, double neighborIntensity)
        {
            const double ratio = .05f;
            if (intensityRange.Min < neighborIntensity * ratio)
            {
                intensityRange = new RangeDouble(neighborIntensity * ratio, intensityRange.Max);
            }
            return intensityRange;
        }

        /// <summary>
        /// Gives [low / 2, high × 2.2]; for example, 1000 and 1000 give [500, 2200].
        /// </summary>
        private static RangeDouble IntensityUsingNeighbor(double neighborIntensityLow, double neighborIntensityHigh)
        {
            double a = 2f;
            return new RangeDouble(neighborIntensityLow * 1 / a, neighborIntensityHigh * 2f * 1.1f);
        }

        /// <summary>
        /// Predicts a window for a charge between two known ones. Example: with counts 8 and 10 and
        /// a target of 9, the distances are equal, so both intensities bound the neighbour window.
        /// With counts 8 and 11, the target is nearer count 8, so intensity1 alone is used. The
        /// floor is 5% of the lower neighbour value.
        /// </summary>
        public static RangeDouble PredictIntensityRangeByIntrapolating(double intensity1, double intensity2, int chargeCount1, int chargeCount2, int chargeCount)
        {
            RangeDouble rangeUsingSlope = IntensityUsingSlope(intensity1, intensity2, chargeCount1, chargeCount2, chargeCount);

            // These deltas are distances when chargeCount lies between chargeCount1 below and
            // chargeCount2 above.
            int delta1 = chargeCount - chargeCount1, delta2 = chargeCount2 - chargeCount;
            double lowerLimitForNeighborIntensity, upperLimitForNeighborIntensity;
            if (delta1 == delta2)
            {
                lowerLimitForNeighborIntensity = intensity1 <= intensity2 ? intensity1 : intensity2;
                upperLimitForNeighborIntensity = intensity1 >= intensity2 ? intensity1 : intensity2;
            }
            else if (delta1 < delta2)
            {
                lowerLimitForNeighborIntensity = upperLimitForNeighborIntensity = intensity1;
            }
            else
            {
                lowerLimitForNeighborIntensity = upperLimitForNeighborIntensity = intensity2;
            }
            RangeDouble rangeUsingNeighbor = IntensityUsingNeighbor(lowerLimitForNeighborIntensity, upperLimitForNeighborIntensity);
            RangeDouble result = RangeDouble.Expands(rangeUsingSlope, rangeUsingNeighbor);
            result = ConstrainLowerLimit(result, lowerLimitForNeighborIntensity);

            return result;
        }

        private static RangeDouble IntensityUsingSlope(double intensity1, double intensity2, int chargeCount1, int chargeCount2, int chargeCount)
        {
            // A negative linear prediction is clamped to zero, so the window collapses to [0, 0].
            float intensityByPrediction = PredictIntensityUsingSlope(intensity1, intensity2, chargeCount1, chargeCount2, chargeCount);
            if (intensityByPrediction < 0)
                intensityByPrediction = 0;
            const float lowerRatio = .3f, higherRatio = 1.5f;    // a conervative verstion of .1, 2.
            // For example, a prediction of 600 gives the window [180, 900].
            return new RangeDouble(lowerRatio * intensityByPrediction, higherRatio * intensityByPrediction);
        }

        private static float PredictIntensityUsingSlope(double intensity1, double intensity2, int chargeCount1, int chargeCount2, int chargeCount)
        {
            // The straight line through (chargeCount1, intensity1) and (chargeCount2, intensity2),
            // evaluated at chargeCount. For example, 1000 at count 10 and 800 at count 9 give 1000
            // - 400 = 600 at count 8.
            return (float)(intensity1 - ((intensity2 - intensity1) * (chargeCount - chargeCount1)) / (chargeCount1 - chargeCount2));
        }

        private void EstimateMass()
        {
            // Intensity-weighted mean of the neutral masses per slot. For example, 10000 and 10002
            // with weights 3 and 1 give 10000.5. With no filled slots or zero total intensity this
            // is 0/0, NaN, and because NaN is not <= 0, Mass keeps returning it.
            double sum0 = 0, sum1 = 0;
            foreach (ChargeState c in m_peaks)
            {
                Peak p = c.Peak;
                if (p != null)
                {
                    double intensity = p.Intensity;
                    double mz = (p.Location - m_netProtonMass) * c.ChargeCount;
                    sum0 += mz * intensity;
                    sum1 += intensity;
                }
            }
            m_currentMassEstimate = sum0 / sum1;
        }

        private float CalculateAbundance()
        {
            // Gaps are skipped, so only filled slots add to the sum.
            double sum = 0;
            foreach (ChargeState c in m_peaks)
            {
                if ( c.Peak != null )
                    sum += c.Peak.Intensity;
            }
            return (float)sum;
        }

        private float CalculateRT()
        {
            // Intensity-weighted mean RT of the Peak3D peaks. For example, RT 100 with weight 1
            // and RT 104 with weight 3 give 103; with no weight the result is -1.
            float x = 0, sum = 0;
            foreach (ChargeState c in m_peaks)
            {
                if (c.Peak != null && c.Peak is Peak3D)
                {
                    float inten = (float)c.Peak.Intensity;
                    x += (float)((Peak3D)c.Peak).RT * inten;
                    sum += inten;
                }
            }
            if (sum > 0)
                return x / sum;
            return -1;
        }

        /// <summary>
        /// Reading Mass, Abundance or RetentionTime during a sort may compute and cache those
        /// values. A sorting type other than the three handled leaves both keys at 0, so every pair
        /// compares equal.
        /// </summary>
        public class Comparer : System.Collections.IComparer, IComparer<Protein>
        {
            MfeCompound.SortingType _type;
            bool _ascending;

            public Comparer(MfeCompound.SortingType type, bool ascending)
            {
                _type = type;
                _ascending = ascending;
            }

            public int Compare(object o1, object o2)
            {
                Protein c1 = (Protein)o1, c2 = (Protein)o2;
                return Compare(c1, c2);
            }

            public int Compare(Protein c1, Protein c2)
            {
                // The same reference compares equal without reading any keys.
                if ((object)c1 == (object)c2)
                    return 0;

                double v1 = 0, v2 = 0;

                switch (_type)
                {
                    case MfeCompound.SortingType.ByRT: v1 = c1.RetentionTime; v2 = c2.RetentionTime; break;
                    case MfeCompound.SortingType.ByVolume: v1 = c1.Abundance; v2 = c2.Abundance; break;
                    case MfeCompound.SortingType.ByMass: v1 = c1.Mass; v2 = c2.Mass; break;
                }

                int result = 0;
                if (v1 < v2)
                    result = -1;
                else if (v1 > v2)
                    result = 1;

                // A descending sort negates the ascending result.
                if (!_ascending)
                    return -result;
                else
                    return result;
            }
        }
    }

}
