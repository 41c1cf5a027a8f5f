using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This object provides a map between the compound and which time segment there is in the method
    /// </summary>
    public class CompoundMap
    {
        private AcquisitionMethod m_acqMethod;
        /// <summary>
        /// This list provides all of the compounds in the method...that is why they are not dependent.
        /// </summary>
        private List<IAcquisitionCompound> m_compounds;
        private List<string> m_cpdKeys;
        private Dictionary<string, List<int>> m_tsMap;
        private bool m_overlappedTimeSegments = false;

        internal CompoundMap(AcquisitionMethod method)
        {
            m_acqMethod = method;
            Init();
        }

        #region Initializtion
        private void Init()
        {
            m_compounds = new List<IAcquisitionCompound>();
            m_cpdKeys = new List<string>();
            m_tsMap = new Dictionary<string, List<int>>();

            // Index lists hold ITimeSegment.Index values, not positions in this array.
            ITimeSegment[] tSegs = m_acqMethod.GetTimeSegments();
            foreach (ITimeSegment tSeg in tSegs)
            {
                int tSegIndex = tSeg.Index;
                foreach (IAcquisitionCompound cpd in tSeg.GetCompounds())
                {
                    string key = GetCompoundKey(cpd);
                    //Find if we have the key or not
                    List<int> value = null;
                    if (m_tsMap.TryGetValue(key, out value))
                    {
                        // A compound seen again only adds its segment index, once per segment. The
                        // first instance stays as the representative compound.
                        if (!value.Contains(tSegIndex))
                            m_tsMap[key].Add(tSegIndex);
                    }
                    else //No key means a new compound
                    {
                        //Populate data members
                        value = new List<int>();
                        value.Add(tSegIndex);
                        m_tsMap.Add(key, value);
                        // m_cpdKeys and m_compounds are appended together, so the same position
                        // refers to the same compound in both.
                        m_cpdKeys.Add(key);
                        m_compounds.Add(cpd);
                    }
                }
            }
            CheckForOverlapedTimeSegments(tSegs);
        }

        private void CheckForOverlapedTimeSegments(ITimeSegment[] timeSegments)
        {
            if (timeSegments.Length > 0)
            {
                // Assumes segments are in time order. Stops at the first start before the previous
                // end. Example: 0–5 then 4–9 overlap; 0–5 then 5–9 do not.
                ITimeSegment prevSeg = timeSegments[0];
                for (int i = 1; i < timeSegments.Length; i++)
                {
                    ITimeSegment curSeg = timeSegments[i];
                    if (curSeg.StartTime < prevSeg.EndTime)
                    {
                        m_overlappedTimeSegments = true;
                        break;
                    }
                    else
                    {
                        prevSeg = curSeg;
                    }
                }
            }
        }

        /// <summary>
        /// Compounds are equal when name, precursor m/z to 4 decimals and scan type agree. Example:
        /// "X", 123.45678 and MRM give "X123.4568" plus the MRM text. The number uses the current
        /// culture, which is consistent within one map.
        /// </summary>
        private string GetCompoundKey(IAcquisitionCompound cpd)
        {
            return cpd.Name + String.Format("{0:F4}", cpd.PrecursorIonMZ) + Enums.GetMSScanTypeString(cpd.ScanType);
        }

        #endregion //Initializtion

        #region Properties
        public int Count
        {
            get { return m_cpdKeys.Count; }
        }

        /// <summary>
        /// Returns an IAcquisitionCompound object based on the parameters passsed in
        /// </summary>
        /// <param name="index">the compound index to return</param>
        /// <returns>The IAcquisition object at index</returns>
        public IAcquisitionCompound this[int index]
        {
            get { return m_compounds[index]; }
        }

        /// <summary>
        /// Are the time segments overlapping each other.
        /// </summary>
        public bool OverlappedTimeSegments
        {
            get { return m_overlappedTimeSegments; }
        }

        #endregion //Properties

        #region Methods
        /// <summary>
        /// Gets the time segment the compound is within.  For QQQ the compounds are unique within a time segment.
        /// </summary>
        /// <param name="compound">The compound to find.</param>
        /// <returns>The time segment index of that compound</returns>
        public int[] GetTimeSegmentsForCompound(IAcquisitionCompound compound)
        {
            // Matches by key, so any compound with the same name, precursor and scan type finds
            // the same segments. An unknown compound gives an empty array.
            string key = GetCompoundKey(compound);
            List<int> value = null;
            if (m_tsMap.TryGetValue(key, out value))
                return value.ToArray();
            return new int[0];
        }

        /// <summary>
        /// Returns the time segments where the input compound index maps.
        /// </summary>
        /// <param name="cpdIndex">the compound index</param>
        /// <returns>The index of the time segment that cpdIndex is in.</returns>
        public int[] GetTimeSegmentsForCompoundByIndex(int cpdIndex)
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException. A valid index always
            // has a map entry, because keys and map are filled together.
            string key = m_cpdKeys[cpdIndex];
            List<int> result = null;
            if (m_tsMap.TryGetValue(key, out result))
                return result.ToArray();
            return new int[0];
        }

    }
    #endregion //Methods
}
