/*
 * Maps names to entries that each hold a symbol table and a real symbol name. Every method
 * upper-cases the name before using it as a key, so "abc" and "ABC" reach the same entry; a null
 * name throws on ToUpper.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.MSDChem
{
    //
    // CPbnList is just a specialization of the generic Dictionary:
    //
    internal class CPbnList : Dictionary<string, PBN_LIST_ENTRY>
    {
        internal CPbnList()
            : base(new Dictionary<string, PBN_LIST_ENTRY>(StringComparer.OrdinalIgnoreCase))
        {
        }

        internal bool Lookup(String name, out CSymbolTable symTbl, out String realname)
        {
            PBN_LIST_ENTRY entry;
            // A missing key leaves entry null, and so does a name whose value DelEntry set to
            // null, so Lookup returns false in both cases.
            TryGetValue(name.ToUpper(), out entry);
            if (null == entry)
            {
                symTbl = null;
                realname = null;
                return false;
            }
            symTbl = entry.SymbolTable;
            realname = entry.RealSymbolName;
            return true;
        }

        internal void AddEntry(String name, CSymbolTable symbolTable, string realname)
        {
            PBN_LIST_ENTRY pbnListElement = new PBN_LIST_ENTRY(realname, symbolTable);
            // The indexer overwrites any existing entry for the same upper-cased name instead of
            // throwing.
            this[name.ToUpper()] = pbnListElement;
        }

        internal bool DelEntry(String name)
        {
            if (!ContainsKey(name.ToUpper()))
                return false;

            // The key stays in the dictionary with a null value. Lookup treats it as absent, but
            // ContainsKey still finds it, so a second DelEntry on the same name also returns true.
            this[name.ToUpper()] = null;
            return true;
        }
    }
}
