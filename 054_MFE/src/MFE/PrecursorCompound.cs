/*
 * Wraps a two-channel compound as a precursor that collects its product compounds and builds a
 * pseudo MS/MS spectrum from them. Mass and retention time come from the wrapped compound, while
 * polarity, abundance and height come from its channel 0. Products are linked through AddRelation.
 * ProductList exposes the live list, and CleanUpNonProducts drops any null entries from it, so it
 * must run before members that dereference every product. The Group property holds the
 * back-reference that CoelutedPrecursors sets.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Biochemistry;
using MathNet;
using Util;
using BasicTypes;
using Chromatography;
using CompoundFilters;
using MassHunter = Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace Mfe
{
	public class PrecursorCompound:IPrecursorCompound, IChanneledCompound, IFilterable
	{
        private ChanneledCompound m_compound;
        private CoelutedPrecursors m_parent;
        /// <summary>
        /// Kept in insertion order; Products returns a mass-sorted copy, while SortProductByMass
        /// reorders this list itself.
        /// </summary>
        private List < IProductCompound >  m_products = new List < IProductCompound > ();
        /// <summary>
        /// Group number given at construction and read through TemperaryGroupID; it is separate
        /// from the group's GroupID.
        /// </summary>
        private int m_internalgroupID;

        internal PrecursorCompound(ChanneledCompound compound, int groupID)
        {
            m_compound = compound;
            m_internalgroupID = groupID;
        }


        public CoelutedPrecursors Group
        {
            get { return m_parent; }
            set { m_parent = value; }
        }
        internal ChanneledCompound Compound
        {
            get { return m_compound; }
        }

        internal void AddRelation(ProductCompound product)
        {
            m_products.Add(product);
        }
        internal void CleanUpNonProducts(int countRemoved)
        {
            // countRemoved only sets the new list's capacity, so it must not exceed the current
            // count or the negative capacity throws; the compaction itself skips every null entry
            // regardless of countRemoved.
            List<IProductCompound> noNull = new List<IProductCompound>(m_products.Count - countRemoved);
            foreach (IProductCompound p in m_products)
            {
                if (p != null)
                    noNull.Add(p);
            }
            m_products = noNull;
        }


        #region IPrecursorCompound Members

        public MassHunter.SpectrumSetMetadata.MSPolarity Polarity
        {
            get
            {
                // Polarity follows the charge sign of channel 0's first isotope cluster: positive
                // Z gives Positive, negative gives Negative, zero gives Unknown.
                IsotopeCluster cluster = (IsotopeCluster)m_compound.CompoundChannels[0].IsotopeClusters[0];
                MassHunter.SpectrumSetMetadata.MSPolarity ionMode = MassHunter.SpectrumSetMetadata.MSPolarity.Unknown;
                if (cluster.Z > 0)
                {
                    ionMode = MassHunter.SpectrumSetMetadata.MSPolarity.Positive;
                }
                else if (cluster.Z < 0)
                {
                    ionMode = MassHunter.SpectrumSetMetadata.MSPolarity.Negative;
                }
                return ionMode;
            }
        }

        public SpectralPeak[] GetProductPseudoSpectrum(PseuSpectraHeightChoice pseuSpectraHeightChoice)
        {
            int n = m_products.Count;
            SpectralPeak[] result = new SpectralPeak[n];
            IsotopeCluster cluster = (IsotopeCluster)m_compound.CompoundChannels[0].IsotopeClusters[0];
            // Each product mass becomes an m/z by adding one proton mass when positive and
            // subtracting it otherwise, e.g. mass 200.000 shows near 201.007 positive and 198.993
            // negative.
            double sign = (cluster.IonSpecies.Z > 0)?Constants.ProtonMass:(-Constants.ProtonMass); // for fragments (postive and negative) always proton is lost
            int ncnannel = this.m_compound.CompoundChannels.Length;
            float[] channelNormalization = new float[ncnannel];

            //**************************************
            if (pseuSpectraHeightChoice == PseuSpectraHeightChoice.AbundanceBalanced)
            {
                // For the balanced choice each channel's norm is the sum of all products'
                // abundances in that channel; for other choices the norms stay 0 and do not affect
                // heights.
                for (int iChannel = 0; iChannel < ncnannel; iChannel++)
                {
                    float channelSum = 0;
                    for (int iFragment = 0; iFragment < n; iFragment++)
                    {
                        ICompound fragmentEachChannel = m_products[iFragment].CompoundChannels[iChannel];
                        if (fragmentEachChannel != null)
                        {
                            channelSum += (float)fragmentEachChannel.Abundance;
                        }
                    }
                    channelNormalization[iChannel] = channelSum;
                }
            }

            // Peaks come out in the current product-list order, not sorted by mass.
            for (int ii = 0; ii < n; ii++)
            {

                IProductCompound c = m_products[ii];
                SpectralPeak sp = new SpectralPeak();
                sp.CentroidMZ = c.Mass + sign;
                sp.Height = CalculatePseudoHeight(c, channelNormalization, pseuSpectraHeightChoice);
                result[ii] = sp;
            }
            return result;
        }

        /// <summary>
        /// Flat gives 1; QualityScore gives the best channel score over 100, so 85 gives 0.85 and
        /// all-negative scores give 0; AbundanceSum adds abundances of non-null channels;
        /// AbundanceBalanced adds each channel's abundance over its norm, skipping zero norms.
        /// Example: products A and B with 30 and 10 in channel 0 and 20 and 20 in channel 1 give
        /// norms 40 and 40, so A gets 0.75 + 0.5 = 1.25. Any other choice leaves NaN.
        /// </summary>
        private static float CalculatePseudoHeight(IProductCompound product, float[] channelNorms, PseuSpectraHeightChoice pseuSpectraHeightChoice)
        {
            int numChannels = channelNorms.Length;
            float height = float.NaN;

            switch (pseuSpectraHeightChoice)
            {
                case PseuSpectraHeightChoice.Flat:
                    height = 1f;
                    break;
                case PseuSpectraHeightChoice.QualityScore:

                    float qs = 0.0f;
                    foreach (ICompound c in product.CompoundChannels)
                    {
                        if (c != null)
                        {
                            qs = qs >= c.QualityScore ? qs : c.QualityScore;
                        }
                    }

                    height = qs / 100;
                    break;
                case PseuSpectraHeightChoice.AbundanceSum:
                    height = 0f;
                    foreach (ICompound c in product.CompoundChannels)
                    {
                        if (c != null)
                        {
                            height += (float)c.Abundance;
                        }
                    }
                    break;
                case PseuSpectraHeightChoice.AbundanceBalanced:
                    height = 0f;
                    for (int i = 0; i < numChannels; i++)
                    {
                        ICompound c = product.CompoundChannels[i];
                        if ((c != null) && (channelNorms[i] != 0))
                        {
                            height += (float)c.Abundance / channelNorms[i];
                        }
                    }
                    break;
            }
            return height;
        }

        public IList<IProductCompound> Products
        {
            get 
            {
                int n = m_products.Count;
                IProductCompound[] ps = new IProductCompound[n];
                m_products.CopyTo(ps);
                double[] masses = new double[n];
                for (int ii = 0; ii < n; ii++)
                {
                    masses[ii] = ps[ii].Mass;
                }
                // Sorting with a key array reorders the copy by mass while the stored list keeps
                // its order.
                Array.Sort(masses, ps);

                return ps;
            }
        }

        internal int TemperaryGroupID
        {
            get
            {
                return m_internalgroupID;
            }
        }
        internal IList<IProductCompound> ProductList
        {
            get
            {
                return m_products;
            }
        }

        public double Mass
        {
            get { return m_compound.Mass; }
        }


        public ICollection<Peak3D>[] Peaks
        {
            get
            {
                MassHunter.ICompound[] c = m_compound.CompoundChannels;
                int channelCount = c.Length;
                // Each channel set starts with that channel's own peaks when it is an MfeCompound,
                // then adds every product's peaks; the HashSet keeps a peak shared by precursor
                // and product only once.
                HashSet<Peak3D>[] hashedPeaks = new HashSet<Peak3D>[channelCount];
                int ii;
                for (ii = 0; ii < channelCount; ii++)
                {
                    MfeCompound cc = c[ii] as MfeCompound;
                    hashedPeaks[ii] = new HashSet<Peak3D>();
                    if (cc != null)
                    {
                        foreach (Peak3D p in cc.AllPeaks)
                        {
                            hashedPeaks[ii].Add(p);
                        }
                    }
                }
                // The loop casts each entry to ProductCompound, so every product must be that
                // type, not null, and supply at least as many peak lists as this compound has
                // channels.
                foreach (ProductCompound pcc in m_products)
                {
                    IList<Peak3D>[] allPeaks = pcc.Peaks;
                    for (ii = 0; ii < channelCount; ii++)
                        foreach (Peak3D p in allPeaks[ii])
                        {
                            hashedPeaks[ii].Add(p);
                        }
                }
                return hashedPeaks;
            }
        }

        public double RetentionTime
        {
            get 
            {
                return m_compound.RetentionTime; 
            }
        }

        public MassHunter.ICompound[] CompoundChannels
        {
            get { return m_compound.CompoundChannels; }
        }

        public int ChannelCount
        {
            get { return m_compound.CompoundChannels.Length; }
        }


        public double Abundance
        {
            // Abundance and Height use channel 0 only, whatever the other channel holds.
            get { return m_compound.CompoundChannels[0].Abundance; }
        }

        public double Height
        {
            get 
            {
                return m_compound.CompoundChannels[0].MaxHeight; 
            }
        }
        #endregion

        public void SortProductByMass()
        {
            m_products.Sort(new Comparer());
        }

        private class Comparer : IComparer<IProductCompound>
        {

            #region IComparer<IProductCompound> Members

            /// <summary>
            /// Orders by ascending mass; equal masses compare as 0, and List.Sort may leave such
            /// products in either order.
            /// </summary>
            public int Compare(IProductCompound a, IProductCompound b)
            {
                if (a.Mass == b.Mass)
                    return 0;
                else if (a.Mass < b.Mass)
                    return -1;
                else return 1;
            }

            #endregion
        }

        #region IPrecursorCompound Members

        public double GetAbundance(int channel)
        {
            return this.m_compound.GetAbundance(channel);
        }
        #endregion

        #region IFilterable Members

        /// <summary>
        /// The filter framework sees a fixed retention-time peak width of 0.2 and a fixed quality
        /// score of 100 for every precursor.
        /// </summary>
        double IFilterable.RetentionTimePeakWidth
        {
            get { return 0.2; }
        }

        float IFilterable.QualityScore
        {
            get { return 100; }
        }

        #endregion
    }
}
