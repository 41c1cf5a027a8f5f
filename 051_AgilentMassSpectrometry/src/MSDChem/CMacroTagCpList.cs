/*
 * Maps macro names to CP_MACRO records in a SortedDictionary that uses ordinal case-insensitive
 * comparison, so "Abc" and "ABC" address the same entry and enumeration follows ordinal order
 * ignoring case. Each instance is bound at construction to the CommandProcessor that owns it,
 * which is exposed internally as CP.
 */
using System;
using System.Collections.Generic;


namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// CMacroTagCPList is a specialization of a SortedDictionary<String, CP_MACRO> for tracking macros tags.
    /// </summary>
    public class CMacroTagCpList : SortedDictionary<string, CP_MACRO>
    {
        protected ushort TagOffset { get; private set; }
        protected ushort NumPendingTags { get; private set; }
        internal CommandProcessor CP { get; private set; }

        internal CMacroTagCpList(CommandProcessor cp)
            : base(StringComparer.OrdinalIgnoreCase)
        {
            CP = cp;
        }

        protected void ClientDelete(string strToDelete, ushort dummy)
        {
        }

        protected void ClientReplace(String elem, String key)
        {
        }

        internal void Tag()
        {
        }

        internal void Purge()
        {
        }

    }
}
