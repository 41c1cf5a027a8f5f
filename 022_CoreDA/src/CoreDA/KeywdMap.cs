using System;
using System.Collections.Generic;
using System.Linq;

namespace CoreDA
{
    internal class KeywdMap : System.Collections.Generic.List<string>
    {

#region members
        // Next free position (also gives overall size)
        private System.UInt16 m_u16AddIndex;
#endregion

#region Methods

#region Constructors
        /// <summary>
        /// The size is kept as the scan bound for both lookups; the list itself starts empty.
        /// </summary>
        internal KeywdMap(System.UInt16 usSize)
        {
            // store size of overall list
            m_u16AddIndex = usSize;
        }

        /// <summary>
        /// Returns the new keyword count, or 0 when the list is full or the keyword is null or
        /// empty.
        /// </summary>
        private System.UInt16 Add(System.String pKwd)
        {
            // No entres left?
            if (m_u16AddIndex >= this.Count)
            {
                return 0;
            }
            // Bad Keyword pointer
            if (pKwd == null)
            {
                return 0;
            }
            // No Keyword to store
            if (System.String.IsNullOrEmpty(pKwd))
            {
                return 0;
            }
            // store the new keyword in the list
            base.Add(pKwd);
            // return the number of defined keywords
            return ((ushort)this.Count);
        }

        /// <summary>
        /// Ordinal-free, culture-sensitive comparison that respects case; subclasses override this
        /// to change matching.
        /// </summary>
        protected virtual bool FullCompare(string pCandidate, string pStandard)
        {
            return (System.String.Compare(pCandidate, pStandard)==0); // case sensitive comparison
        }


        /// <summary>
        /// A keyword shorter than the prefix never matches, because the compared substrings then
        /// differ in length.
        /// </summary>
        protected virtual bool PrefixCompare(string pCandidate, string pStandard, System.UInt16 usNumChars)
        {
            return (System.String.Compare(pCandidate, 0, pStandard, 0, usNumChars)==0); // case sensitive comparison
        }
#endregion Constructors

        // public routine to check for known argument
        // keywords of a particular type; returns the
        // index into the list of known keywords (added
        // in order, 0 indicating no match).  This routine
        // checks for exact matches of the complete argument
        // keyword (i.e. complete len characters)
        internal System.UInt16 ExactMatch(System.String strCandidate)
        {
            // No-op
            if (strCandidate == null)
            {
                return 0;
            }
            // scan Keyword table
            for (System.UInt16 u16Idx = 0; u16Idx < m_u16AddIndex && u16Idx < this.Count; u16Idx++)
            {
                // The first keyword in list order wins, so duplicates after it are never reported.
                if (FullCompare(this[u16Idx], strCandidate))
                {
                    // Positions count from 1 so that 0 can mean no match.
                    return ((ushort)(u16Idx + 1)); // return index of exact match (from 1)
                }
            }
            // no exact match found
            return (0);
        }


        /// <summary>
        /// Returns the 1-based position of the first keyword beginning with pPrefix, or 0. With an
        /// ambiguous abbreviation the earlier keyword wins.
        /// </summary>
        internal System.UInt16 PrefixMatch(System.String pPrefix)
        {
            // No prefix
            if (System.String.IsNullOrEmpty(pPrefix))
            {
                return 0;
            }
            // Store length of prefix
            ushort u16Len = (ushort)pPrefix.Length;
            // scan Keyword list
            for (ushort u16Idx = 0; u16Idx < m_u16AddIndex && u16Idx < this.Count; u16Idx++)
            {
                if (PrefixCompare(this[u16Idx], pPrefix, u16Len))
                {
                    return ((ushort)(u16Idx + 1)); // return index of prefix match (from 1)
                }
            }
            // no prefix found
            return (0);
        }
#endregion Methods
    }
}
