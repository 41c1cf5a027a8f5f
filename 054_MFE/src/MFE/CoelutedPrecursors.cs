/*
 * Groups precursor compounds that elute together and reports the group's combined peaks, mean
 * retention time and largest height. The constructor copies the given precursors into a fixed
 * array and points each one's Group back at this instance, so every member can reach its group.
 * The aggregate properties walk that array again on each access instead of caching results. Peaks
 * and Height cast members to PrecursorCompound, so they rely on the array holding that type.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using CompoundFilters;
using BasicTypes;
using Chromatography;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Biochemistry;
using MathNet;
using Util;
using System.Collections;

namespace Mfe
{
    public class CoelutedPrecursors : ICoelutedPrecursors
    {
        /// <summary>
        /// Filled once in the constructor, in the caller's list order; Precursors returns this same
        /// array, so its length never changes.
        /// </summary>
        private IPrecursorCompound[] m_precursors;
        /// <summary>
        /// Only GroupID reads or writes this, so it stays 0 until a caller sets it.
        /// </summary>
        private int m_groupID;

        public CoelutedPrecursors(IList<PrecursorCompound> precursors)
        {            
            int n = precursors.Count;
            m_precursors = new IPrecursorCompound[n];
            int ii = 0;
            foreach (IPrecursorCompound c in precursors)
            {
                m_precursors[ii++] = c;
                // The parameter type makes every entry a PrecursorCompound, so this test only
                // skips null entries, which are still kept in the array.
                PrecursorCompound pc = c as PrecursorCompound;
                if(pc != null)
                    pc.Group = this;
            }
        }

        #region ICoelutedPrecursors Members

        public ICollection<Peak3D>[] Peaks
        {
            get
            {
                // The channel count comes from the first member, so the group must not be empty
                // and each member must supply at least that many peak collections.
                int channelCount = ((PrecursorCompound)m_precursors[0]).ChannelCount;
                HashSet < Peak3D >[] hashedPeaks = new HashSet < Peak3D >[channelCount];
                int ii;
                for (ii = 0; ii < channelCount; ii++)
                {
                    hashedPeaks[ii] = new HashSet<Peak3D>();
                }
                foreach (IPrecursorCompound pc in m_precursors)
                {
                    PrecursorCompound pcc = (PrecursorCompound)pc;
                    ICollection < Peak3D > [] allPeaks = pcc.Peaks;
                    for (ii = 0; ii < channelCount; ii++)
                        foreach (Peak3D p in allPeaks[ii])
                        {
                            // Per-channel HashSets merge peaks shared by several precursors, so
                            // each peak appears once per channel.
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
                double totalWeight = 0;
                double totalRT = 0;
                float w;
                foreach (IPrecursorCompound c in m_precursors)
                {
                    // Every weight is 1, so this is the plain mean: 5.0, 5.2 and 5.6 give 15.8 / 3
                    // ≈ 5.27, and an empty group gives 0/0, NaN.
                    w = 1;
                    totalWeight += w;
                    totalRT += w * c.RetentionTime;
                }
                return totalRT / totalWeight;
            }
        }

        public IList<IPrecursorCompound> Precursors
        {
            get { return m_precursors; }
        }

        public int GroupID
        {
            get
            {
                return m_groupID;
            }
            set
            {
                m_groupID = value;
            }
        }

        public double Height
        {
            get
            {
                // Starting at 0 means an empty group yields 0 and negative heights never win; each
                // member contributes only its channel 0 maximum height.
                double max = 0;
                foreach (IPrecursorCompound c in m_precursors)
                {
                    PrecursorCompound pc = (PrecursorCompound)c;
                    double own = pc.CompoundChannels[0].MaxHeight;
                    max = max >= own ? max : own;
                }

                return max;
            }
        }
        #endregion
    }
}
