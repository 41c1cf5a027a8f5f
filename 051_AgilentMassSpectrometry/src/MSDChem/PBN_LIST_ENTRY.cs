/*
 * Pairs a real symbol name with the CSymbolTable it belongs to. Both are set once by the
 * constructor and are read-only from outside.
 */
using System;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class PBN_LIST_ENTRY
    {
        public string RealSymbolName { get; private set; }
        public CSymbolTable SymbolTable { get; private set; }

        public PBN_LIST_ENTRY(String strRealName, CSymbolTable symbolTable)
        {
            RealSymbolName = strRealName;
            SymbolTable = symbolTable;
        }
    }
}
