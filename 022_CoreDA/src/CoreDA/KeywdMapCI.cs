/*
 * Makes keyword lookups ignore case: it overrides the two comparison hooks that the base
 * ExactMatch and PrefixMatch call, so both still return 1-based positions.
 */
using System;

namespace CoreDA
{
    class KeywdMapCI : KeywdMap
    {
#region members

#endregion

#region Methods

#region Constructors
        internal KeywdMapCI(System.UInt16 u16Size) : base(u16Size) { }
#endregion Constructors

        protected override bool FullCompare(string strCandidate, string strStandard)
        {
            return (System.String.Compare(strCandidate, strStandard, true) == 0); // case insensitive comparison 
        }


        protected override bool PrefixCompare(string strCandidate, string strStandard, System.UInt16 usNumChars)
        {
            // Compares at most usNumChars leading characters of each string, ignoring case, so
            // prefix "VER" matches entry "verbose".
            return (System.String.Compare(strCandidate, 0, strStandard, 0, usNumChars, true) == 0); // case insensitive comparison 
        }
#endregion Methods
    }
}
