/*
 * Keeps named groups of atoms, each a symbol with a formula, in static tables with one table per
 * derived type, and answers mass and electron-count lookups against the table of the instance's
 * runtime type. A derived type's static constructor fills a fresh table through AllocateMemory and
 * Add before its first instance is built, and that instance constructor then records the current
 * table for the type.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Biochemistry
{
    public class SuperAtomSet
    {
        /// <summary>
        /// Each allocation starts a new table; a set keeps the table that was current when its type
        /// was first constructed.
        /// </summary>
        protected static void AllocateMemory(int size)
        { m_collections = new Dictionary<string, SuperAtom>(size); }
        protected static void Add(string symbol, string formual)
        { m_collections.Add(symbol, new SuperAtom(symbol, formual)); }
        /// <summary>
        /// Unknown symbols make the indexer-based lookups below throw KeyNotFoundException, while
        /// Contains just answers false.
        /// </summary>
        public bool Contains(string symbol)
        { return m_table.ContainsKey(symbol); }

        public double GetMass(string symbol, MassIsotopeChoice massChoice)
        {
            double mass = 0.0;
            switch(massChoice)
            {
                case MassIsotopeChoice.LowestIsotope:
                    mass = m_table[symbol].LowestIsotopeMass; 
                    break;
                case MassIsotopeChoice.Monoisotopic:
                    mass = m_table[symbol].MonoisotopicMass0; 
                    break;
            }
            // Choices other than LowestIsotope and Monoisotopic give 0.
            return mass;
        }
        public UInt16 GetElectronCount(string symbol)
        { return m_table[symbol].ElectronCount; }
        private static Dictionary<string, SuperAtom> m_collections;
        private static readonly Dictionary<Type, Dictionary<string, SuperAtom>> s_tables = new Dictionary<Type, Dictionary<string, SuperAtom>>();
        private readonly Dictionary<string, SuperAtom> m_table;
        public SuperAtomSet()
        {
            // The lock stops two first instances of one type from both adding to s_tables; later
            // instances reuse the stored table.
            lock (s_tables)
            {
                if (!s_tables.TryGetValue(GetType(), out m_table))
                { m_table = m_collections; s_tables.Add(GetType(), m_table); }
            }
        }
    }

    public class AminoAcids : SuperAtomSet
    {
        static AminoAcids()
        {
            AllocateMemory(20);

            Add("G", "H3C2ON");         Add("A", "H5C3ON");         Add("S", "H5C3O2N");
            Add("P", "H7C5ON");         Add("V", "H9C5ON");         Add("T", "H7C4O2N");
            Add("C", "H5C3ONS");        Add("L", "H11C6ON");        Add("I", "H11C6ON");
            Add("N", "H6C4O2N2");       Add("D", "H5C4O3N");        Add("K", "H12C6ON2");
            Add("Q", "H8C5O2N2");       Add("E", "H7C5O3N");        Add("M", "H9C5ONS");
            Add("H", "H7C6ON3");        Add("F", "H9C9ON");         Add("R", "H12C6ON4");
            Add("Y", "H9C9O2N");        Add("W", "H10C11ON2");
        }
    }
}
