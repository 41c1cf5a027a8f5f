/*
 * Represents a set of compounds treated as eluting together and builds such sets from a compound
 * list. GetCoelutionGroups optionally filters the compounds, then hands them to the grouper. Split
 * then divides a group recursively at its largest retention time gap until each part is narrow
 * enough. Group-level values such as RT, saturation, maximum volume and the peak list are derived
 * from the member compounds, with RT cached after the first positive result.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace BasicTypes
{
    public class CoelutionGroup : ICoelutionGroup
    {
        IList _compounds;
        float _rt;

        public static CoelutionGroup[] GetCoelutionGroups(IList<MfeCompound> compounds, CompoundFilterParameters filterParameters, float maxGroupSpread)
        {
            IList<MfeCompound> compoundList = null;
            CompoundFilters.CompoundFilters compoundFilters = null;
            // A null filterParameters skips filtering and groups the input list as given.
            if (filterParameters == null)
            {
                compoundList = compounds;
            }
            else
            {
                compoundFilters = new CompoundFilters.CompoundFilters(filterParameters);
                compoundList = compoundFilters.FilterCompounds(compounds);
            }
            CoelutionGroup[] groups = CommonAlgorithms.CompoundGrouper.GroupCompounds(compoundList, maxGroupSpread);
            return groups;
        }

        /// <summary>
        /// Keeps the given list itself. Most accessors later read its members as MfeCompound, so
        /// they must be of that type.
        /// </summary>
        public CoelutionGroup(IList compounds)
        {
            _compounds = compounds;
        }

        public CoelutionGroup()
        {
            _compounds = new List<ICompound>();
        }

        public void SortCompoundsByAbundance()
        {
            MfeCompound.SortListBy(_compounds, MfeCompound.SortingType.ByVolume, false);
        }

        public float RT
        {
            get
            {
                // A stored value of zero or less counts as not computed, so the average is
                // recalculated on each read until it becomes positive.
                if (_rt <= 0f)
                {
                    CalculateRT();
                }
                return _rt;
            }
        }

        public double RetentionTime
        {
            get { return RT / 60f; }
        }

        public bool Saturated
        {
            get
            {
                bool saturated = false;
                foreach (ICompound c in _compounds)
                {
                    if (c.Saturated)
                    {
                        saturated = true;
                        break;
                    }
                }
                return saturated;
            }
        }

        /// <summary>
        /// Stays -1 until a caller assigns an ID.
        /// </summary>
        private short _id = -1;

        public short ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Largest MaxVolume among the compounds, or 0 when the group is empty or all volumes are
        /// zero or negative, since the running maximum starts at 0.
        /// </summary>
        public float MaxVolume
        {
            get
            {
                float max = 0f;
                foreach (MfeCompound m in _compounds)
                {
                    max = (max >= m.MaxVolume ? max : m.MaxVolume);
                }
                return max;
            }
        }

        public List<Peak> AllPeaks
        {
            get
            {
                List<Peak> peaks = new List<Peak>();
                foreach (MfeCompound cmpd in _compounds)
                {
                    foreach (Peak p in cmpd.AllPeaks)
                    {
                        peaks.Add(p);
                    }
                }
                return peaks;
            }
        }

        /// <summary>
        /// Averages the RT of every peak across all compounds, so a compound with more peaks weighs
        /// more than one with few.
        /// </summary>
        private void CalculateRT()
        {
            double spread = 0;
            int peakCount = 0;
            foreach (MfeCompound m in _compounds)
            {
                foreach (Peak3D p in m.AllPeaks)
                {
                    spread += p.RT;
                    ++peakCount;
                }
            }
            _rt = (float)(spread / peakCount);
        }

        public ICompound[] Compounds
        {
            get
            {
                // When the backing list is already an ICompound array it is returned directly, so
                // changes to the result reach the group; otherwise a new array is filled.
                if (_compounds is ICompound[])
                    return _compounds as ICompound[];

                ICompound[] compounds = new ICompound[_compounds.Count];
                _compounds.CopyTo(compounds, 0);
                return compounds;
            }
        }

        /// <summary>
        /// Returns null when the group is left whole; otherwise it splits at the midpoint of the
        /// widest gap between sorted compound RTs, recurses into both halves and returns the leaf
        /// groups. A group whose spread is within maxRTSpread is still split when spread /
        /// maxRTSpread * count / penalityCompoundCount reaches 1, so large groups split sooner.
        /// Example: RTs 10, 11, 20 with maxRTSpread 5 and penalityCompoundCount 4. The spread of 10
        /// exceeds 5 and the widest gap is 11 to 20, so the split falls at 15.5. The pair 10, 11
        /// scores 1/5 * 2/4 = 0.1 and stays whole, and the single compound returns null, giving two
        /// groups.
        /// </summary>
        public List<CoelutionGroup> Split(float maxRTSpread, float penalityCompoundCount)
        {
            int numCompounds = _compounds.Count;
            if (numCompounds < 2)
                return null;

            // Determine maximum spread among given compounds
            float[] rtOfCompounds = new float[numCompounds];
            int index = 0;
            foreach (MfeCompound cmpd in _compounds)
            {
                rtOfCompounds[index++] = cmpd.RT;
            }
            Array.Sort(rtOfCompounds);
            float totalSpread = rtOfCompounds[numCompounds - 1] - rtOfCompounds[0];

            // Break this group of compounds into two groups one of split the RT
            // boundary between two compounds that are farthest apart.
            // Determine the farthest apart.
            if (totalSpread <= maxRTSpread)
            {
                float penalizedSpread = totalSpread / maxRTSpread * (numCompounds / penalityCompoundCount);
                // Written as !(x >= 1) so that a NaN score, as from 0/0 when both spreads are
                // zero, also leaves the group whole.
                if (!(penalizedSpread >= 1f))
                    return null;
            }
            float rtSplit = -1;
            float maxDif = 0;
            for (int i = 0; i < numCompounds - 1; ++i)
            {
                float dif = rtOfCompounds[i + 1] - rtOfCompounds[i];
                if (maxDif < dif)
                {
                    maxDif = dif;
                    rtSplit = 0.5f * (rtOfCompounds[i + 1] + rtOfCompounds[i]);
                }
            }

            // Split this group into two groups and recursively split.
            CoelutionGroup smallerGroup = new CoelutionGroup();
            CoelutionGroup largerGroup = new CoelutionGroup();
            foreach (MfeCompound cmpd in _compounds)
            {
                // A compound exactly at rtSplit goes to the later group.
                if (cmpd.RT < rtSplit)
                    smallerGroup._compounds.Add(cmpd);
                else
                    largerGroup._compounds.Add(cmpd);
            }
            List<CoelutionGroup> originalGroups = new List<CoelutionGroup>(2);
            List<CoelutionGroup> splitGroups;
            splitGroups = smallerGroup.Split(maxRTSpread, penalityCompoundCount);
            if (splitGroups == null)
                originalGroups.Add(smallerGroup);
            else
                originalGroups.AddRange(splitGroups);
            splitGroups = largerGroup.Split(maxRTSpread, penalityCompoundCount);
            if (splitGroups == null)
                originalGroups.Add(largerGroup);
            else
                originalGroups.AddRange(splitGroups);
            return originalGroups;
        }
    }
}
