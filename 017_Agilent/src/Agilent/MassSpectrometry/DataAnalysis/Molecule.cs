using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Util;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Represents a molecle, parsable from a string, with mol weights, e.g. monoisotopic mass
    /// </summary>

    public class Molecule
    {
        /// <summary>
        /// Parses a molecule from formula string, e.g. "C37H31P3"
        /// </summary>
        /// <param name="formula"></param>
        /// <returns></returns>
        public static Molecule Parse(string formula)
        {
            Molecule molecule;
            // The out-parameter overload always creates a molecule, but only a successful parse is
            // returned here; a failed parse gives null.
            if (Molecule.Parse(formula, out molecule)) // formula parsed successfully
            {
                return molecule;
            }
            return null;
        }



        /// <summary>
        /// Returns a string that represents the current formula
        /// </summary>
        /// <returns>
        /// A string that represents the current formula.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return this.HillFormula;
        }



        /// <summary>
        /// Parses the given molecular formula and returns a Molecule in case of success
        /// </summary>
        /// <param name="formula">formula</param>
        /// <param name="molecule">OUT param - the parsed molecule</param>
        /// <returns>true of false depending if formula was valid or not</returns>
        public static bool Parse(string formula, out Molecule molecule)
        {
            molecule = new Molecule();
            // A null formula gives an empty molecule and counts as a successful parse, the same as
            // an empty or all-space string below.
            if (formula == null) { return true; }
            // Deuterium must be rewritten before the input is stored and parsed, so the stored
            // formula and the isotope table both see "[2H]" and never a bare "D".
            formula = ReplaceD(formula);

            molecule.m_inputFormula = (string)formula.Clone();
            formula = formula.Replace(" ", "");

            // An empty result after removing spaces also yields an empty molecule and returns
            // true.
            if (formula.Length == 0) { return true; }

            Dictionary<string, ushort> elementCounts = new Dictionary<string, ushort>();
            bool OK = Molecule.Parse(formula, elementCounts);
            if (!OK) { return false; }

            foreach (var symbol in elementCounts.Keys)
            {
                ushort count = elementCounts[symbol];
                // Keys starting with "[" are labelled isotopes and go to the artificial table; any
                // other key must be a known element symbol or the whole parse fails.
                if (symbol.StartsWith("["))
                {
                    Molecule.Isotope istp = null;
                    try { istp = Molecule.Isotope.Parse(symbol); }
                    catch { OK = false; break; }
                    molecule.m_artificialIsotopes.Add(istp, count);
                }
                else if (PeriodicTable.Contains(symbol))
                {
                    molecule.m_naturalPart.AddElements(symbol, count);
                }
                else
                {
                    OK = false;
                    break;
                }
            }

            return OK;
        }

        /// <summary>
        /// Parses elements counts from formula, possibly with brackets
        /// </summary>
        /// <param name="formula"></param>
        /// <param name="elementCounts">OUT param - natural elements for chemically equivalent molecule part</param>
        /// <returns>true or false depending if the formula was parsed successfully or not</returns>
        private static bool Parse(string formula, Dictionary<string, ushort> elementCounts)
        {
            List<string> simpleFormulas = new List<string>();
            bool OK = ParseToSimpleFormulas(formula, simpleFormulas);
            if (!OK) { return false; }

            foreach (string simpleFormula in simpleFormulas)
            {
                Dictionary<string, ushort> elementCounts2 = new Dictionary<string, ushort>();
                OK = ParseSimpleFormula(simpleFormula, elementCounts2);
                if (!OK) { return false; }

                foreach (var symbol in elementCounts2.Keys)
                {
                    ushort count = elementCounts2[symbol];
                    // Zero counts such as "O0" are skipped, so the element never shows up in the
                    // result.
                    if (count <= 0) { continue; }

                    if (elementCounts.ContainsKey(symbol))
                    {
                        // Adding counts across pieces can overflow ushort without a check; for
                        // example, 40000 plus 40000 wraps around.
                        elementCounts[symbol] += count;
                    }
                    else
                    {
                        elementCounts.Add(symbol, count);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Parses plain formula, w/o any brackets, natural or articial elements
        /// </summary>
        /// <param name="formula"></param>
        /// <param name="elementCounts">OUT param</param>
        /// <returns></returns>
        private static bool ParseSimpleFormula(string formula, Dictionary<string, ushort> elementCounts)
        {
            bool OK = true;

            while (formula.Length > 0)
            {
                string element = ConsumeElement(ref formula, out OK);
                if (!OK) { break; }

                ushort count = ConsumeNumber(ref formula, out OK);
                if (!OK) { break; }

                if (elementCounts.ContainsKey(element))
                {
                    // Repeated symbols in one piece are summed, so "CHCH" gives C2H2.
                    elementCounts[element] += count;
                }
                else
                {
                    elementCounts.Add(element, count);
                }
            }

            return OK;
        }


        /// <summary>
        /// Converts the original formula to simple formulas, removing all brackets
        /// </summary>
        /// <param name="formula"></param>
        /// <param name="simpleFormulas">OUT param</param>
        /// <returns></returns>
        private static bool ParseToSimpleFormulas(string formula, List<string> simpleFormulas)
        {
            if (!formula.Contains(")"))
            {
                simpleFormulas.Add(formula);
                return true;
            }

            // The first ")" closes the group. The first "(" must come at least two characters
            // before it, so "()" and "(X)" with one character are rejected. Nested brackets are
            // not supported.
            int searchStartIdx = formula.IndexOf(')');
            bool OK = true;
            do
            {
                int openingBracketIdx = formula.IndexOf('(');
                // A missing "(" or a ")" that comes too early stops the loop with a failure.
                if (openingBracketIdx < 0 || openingBracketIdx > searchStartIdx - 2)
                {
                    OK = false;
                    break;
                }

                if (openingBracketIdx > 0)
                {
                    string headFormula = formula.Substring(0, openingBracketIdx);
                    simpleFormulas.Add(headFormula);

                    formula = formula.Substring(openingBracketIdx);
                    // After the head is cut off, the ")" index is shifted by the same amount so it
                    // still points into the shortened string.
                    searchStartIdx -= openingBracketIdx;
                    openingBracketIdx = 0;
                }

                string headParenthesisContent = formula.Substring(1, searchStartIdx - openingBracketIdx - 1);
                formula = formula.Substring(searchStartIdx + 1);
                // The digits right after ")" are the group multiplier. An absent number gives 1,
                // and a value above ushort range fails.
                ushort headParenthesisMultiplier = ConsumeNumber(ref formula, out OK);
                if (!OK) { break; }

                // A multiplier of 0 adds no copy of the group, so "(OH)0" drops out of the
                // formula.
                for (int i = 0; i < headParenthesisMultiplier; i++)
                {
                    simpleFormulas.Add(headParenthesisContent);
                }

                searchStartIdx = formula.IndexOf(')');

            } while (searchStartIdx >= 0);

            // Whatever follows the last group, such as "H" in "(OH)2H", is added as a last simple
            // formula.
            if (OK && formula.Length > 0)
            {
                simpleFormulas.Add(formula);
            }

            return OK;
        }

        /// <summary>
        /// Retrieves symbol from formula like "[13C]6H12O6"
        /// </summary>
        /// <param name="formula"></param>
        /// <param name="OK"></param>
        /// <returns></returns>
        private static string ConsumeElement(ref string formula, out bool OK)
        {
            OK = true;
            int retainStart = -1;
            if (formula.StartsWith("["))
            {
                int bracketIdx = formula.IndexOf("]");
                // "]" must sit at index 3 or later, so "[" plus at least two characters, as in
                // "[2H]". Shorter or unclosed brackets fail.
                if (bracketIdx < 3)
                {
                    OK = false;
                    return null;
                }
                retainStart = bracketIdx + 1;
            }
            else if (formula.Length == 1)
            {
                retainStart = 1;
            }
            else
            {
                char ch = formula[1];
                // Only one lowercase letter is taken, so symbols longer than two letters are not
                // recognised as one symbol.
                if (char.IsLetter(ch) && char.IsLower(ch))
                {
                    retainStart = 2;
                }
                else
                {
                    retainStart = 1;
                }
            }

            string result = formula.Substring(0, retainStart);
            formula = formula.Substring(retainStart);
            return result;
        }

        /// <summary>
        /// Retrives the leading element count, for example "13C6H12O6" will return "13", and the formula will left "C6H12O6"
        /// </summary>
        /// <param name="formula"></param>
        /// <returns></returns>
        private static ushort ConsumeNumber(ref string formula, out bool OK)
        {
            OK = true;
            int length = formula.Length;
            // At the end of the string the implied count is 1.
            if (length == 0) { return 1; }

            int i;
            int helpIdx = length;
            for (i = 0; i < length; i++)
            {
                if (!char.IsDigit(formula, i))
                {
                    helpIdx = i;
                    break;
                }
            }

            ushort result = 1;
            if (helpIdx > 0)
            {
                try
                {
                    result = ushort.Parse(formula.Substring(0, helpIdx));
                }
                catch { OK = false; }
                formula = formula.Substring(helpIdx);
            }

            return result;
        }

        private Biochemistry.NaturalMolecule m_naturalPart = new Biochemistry.NaturalMolecule(); // contains the chemically eqvivalent naturalElements
                                                                                                 /// <summary>
                                                                                                 /// Contains artificial isotopes
                                                                                                 /// </summary>
        private Dictionary<Molecule.Isotope, ushort> m_artificialIsotopes = new Dictionary<Molecule.Isotope, ushort>();

        /// <summary>
        /// Constructor
        /// </summary>
        public Molecule()
        { }

        /// <summary>
        /// Can add artificial isotopes.
        /// </summary>
        /// <param name="another"></param>
        /// <param name="amount"></param>
        public void Add(Molecule another, int amount = 1)
        {
            m_inputFormula = null;
            if (amount == 0) { return; }

            m_naturalPart.Add(another.m_naturalPart, amount);
            foreach (Molecule.Isotope istp in another.m_artificialIsotopes.Keys)
            {
                int count = 0;
                if (m_artificialIsotopes.ContainsKey(istp))
                {
                    count = m_artificialIsotopes[istp];
                }
                // The sum is done in int, so a negative result is caught before any cast to
                // ushort.
                int newCount = count + amount * another.m_artificialIsotopes[istp];

                // Only the artificial part is checked here; the natural part is handled by
                // NaturalMolecule.Add.
                if (newCount < 0)
                {
                    throw new MSDAApplicationException(new UserMessage(ProgramModule.BaseMsUtils, BaseMsUtilsMessage.NotEnoughArtificialAtomsToSubtract));
                }
                if (newCount == 0)
                {
                    // An isotope that falls to zero is removed, so a zero count never stays in the
                    // table. Equals and Count depend on this.
                    if (count > 0)
                    {
                        m_artificialIsotopes.Remove(istp);
                    }
                }
                else
                {
                    if (count > 0)
                    {
                        m_artificialIsotopes[istp] = (ushort)newCount;
                    }
                    else
                    {
                        m_artificialIsotopes.Add(istp, (ushort)newCount);
                    }
                }
            }
        }

        /// <summary>
        /// Adds an element or an artificial isotope
        /// </summary>
        /// <param name="symbol">symbol of elment or artificial isotope , e.g. P or [13P]</param>
        /// <param name="amount">element count</param>
        public void AddElements(string symbol, int amount)
        {
            m_inputFormula = null;
            if (amount == 0) { return; }
            symbol = StandardizeSymbol(symbol);
            if (symbol.StartsWith("["))
            {
                Molecule.Isotope am = Molecule.Isotope.Parse(symbol);
                this.AddArtificialIsotopse(am, amount);
            }
            else
            {
                m_naturalPart.AddElements(symbol, amount);
            }
        }



        /// <summary>
        /// Replaces natural elements with artificial isotopes
        /// </summary>
        /// <param name="aritificalElement"></param>
        /// <param name="count"></param>
        public void ReplaceNaturalElementsWith(string aritificalElement, uint count)
        {
            aritificalElement = StandardizeSymbol(aritificalElement);
            Isotope artificialIsotope = Isotope.Parse(aritificalElement);
            byte atomicNumber = artificialIsotope.AtomicNumber;

            m_naturalPart.AddElements(atomicNumber, -(int)count);
            AddArtificialIsotopse(artificialIsotope, (int)count);
        }

        /// <summary>
        /// Substitutes formula like "D" with valid formula like "[2H]"
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns>standardized symbol</returns>
        private string StandardizeSymbol(string symbol)
        {
            symbol = symbol.Trim();
            if (symbol == "D")
            {
                symbol = "[2H]";
            }
            return symbol;
        }


        /// <summary>
        /// Adds artificial istopse
        /// </summary>
        /// <param name="istp"></param>
        /// <param name="amount"></param>
        private void AddArtificialIsotopse(Molecule.Isotope istp, int amount)
        {
            int count = 0;
            if (m_artificialIsotopes.ContainsKey(istp))
            {
                // The sum is done in int, so a negative result is caught before any cast to
                // ushort.
                count = m_artificialIsotopes[istp];
            }
            int newCount = count + amount;
            if (newCount < 0)
            {
                throw new MSDAApplicationException(new UserMessage(ProgramModule.BaseMsUtils, BaseMsUtilsMessage.NotEnoughArtificialAtomsToSubtract));
            }
            if (newCount == 0)
            {
                m_artificialIsotopes.Remove(istp);
            }
            else
            {
                m_artificialIsotopes[istp] = (ushort)newCount;
            }
        }

        /// <summary>
        /// Implementation of equals
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>true if the same, and otherwise false</returns>
        public override bool Equals(object obj)
        {
            Molecule other = obj as Molecule;
            return Equals(other);
        }

        /// <summary>
        /// Determines equality with another Molecule.
        /// </summary>
        /// <param name="another"></param>
        /// <returns></returns>
        public bool Equals(Molecule another)
        {
            if ((object)this == (object)another) { return true; }
            if ((object)another == null) { return false; }

            if (!m_naturalPart.Equals(another.m_naturalPart))
            {
                return false;
            }

            // Comparing sizes first, together with the key-by-key check, proves both tables hold
            // the same set of keys.
            if (m_artificialIsotopes.Count != another.m_artificialIsotopes.Count)
            {
                return false;
            }

            bool same = true;
            foreach (var c in another.m_artificialIsotopes.Keys)
            {
                if (!m_artificialIsotopes.ContainsKey(c))
                {
                    same = false;
                    break;
                }
                if (m_artificialIsotopes[c] != another.m_artificialIsotopes[c])
                {
                    same = false;
                    break;
                }
            }

            return same;
        }

        /// <summary>
        /// Implement "equals".
        /// </summary>
        /// <param name="object1"></param>
        /// <param name="object2"></param>
        /// <returns></returns>
        public static bool operator ==(Molecule object1, Molecule object2)
        {
            if (object.Equals(object1, object2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)object1 == null) || ((object)object2 == null))
            {
                return false;
            }

            return object1.Equals(object2);
        }

        /// <summary>
        /// Implement "not equals".
        /// </summary>
        /// <param name="object1"></param>
        /// <param name="object2"></param>
        /// <returns></returns>
        public static bool operator !=(Molecule object1, Molecule object2)
        {
            return !(object1 == object2);
        }

        /// <summary>
        /// Hash code computation
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Uses a sum, so the order of isotopes in the table does not change the hash; equal
            // molecules therefore get equal hashes.
            int code = m_naturalPart.GetHashCode();
            foreach (var a in m_artificialIsotopes.Keys)
            {
                code += a.GetHashCode() * m_artificialIsotopes[a];
            }

            return code;
        }

        /// <summary>
        /// Makes a copy of this molecule
        /// </summary>
        /// <returns></returns>
        public Molecule Clone()
        {
            Molecule dup = new Molecule();
            dup.m_naturalPart = m_naturalPart.Clone();
            dup.m_inputFormula = m_inputFormula;

            int istpNum = m_artificialIsotopes.Count;
            // The isotope keys are shared between the copies, not copied themselves; the count
            // table is a new dictionary.
            dup.m_artificialIsotopes = new Dictionary<Isotope, ushort>(istpNum);
            foreach (var istp in m_artificialIsotopes.Keys)
            {
                dup.m_artificialIsotopes.Add(istp, m_artificialIsotopes[istp]);
            }

            return dup;
        }

        /// <summary>
        /// Total number of atoms, p.ex. C3H4 molecule have 7 atoms
        /// </summary>
        public int AtomCount
        {
            get
            {
                int atomCount = m_naturalPart.AtomCount;
                foreach (ushort cnt in m_artificialIsotopes.Values)
                {
                    atomCount += cnt;
                }
                return atomCount;
            }
        }


        /// <summary>
        /// How many electrons? Basic to calculate valence number
        /// </summary>
        public int ElectronCount
        {
            get
            {
                int eCount = m_naturalPart.ElectronCount;
                foreach (var istp in m_artificialIsotopes.Keys)
                {
                    // Each labelled atom adds its atomic number, the same as a natural atom of
                    // that element; for example, 6 "[13C]" add 36 electrons.
                    eCount += istp.AtomicNumber * m_artificialIsotopes[istp];
                }

                return eCount;
            }
        }


        /// <summary>
        /// Determines if all atoms of the current "Molecule" are containted in a more complex "Molecule" - potentialParent
        /// </summary>
        /// <param name="potentialParent">more complex "molecule"</param>
        /// <returns></returns>
        public bool IsSubsetOf(Molecule potentialParent)
        {
            if (!m_naturalPart.IsSubsetOf(potentialParent.m_naturalPart))
            {
                return false;
            }

            // More isotope kinds than the parent can never be a subset; this is checked early
            // before the loop.
            if (m_artificialIsotopes.Count > potentialParent.m_artificialIsotopes.Count)
            {
                return false;
            }

            bool isSubset = true;
            foreach (Isotope istp in m_artificialIsotopes.Keys)
            {
                if (!potentialParent.m_artificialIsotopes.ContainsKey(istp))
                {
                    isSubset = false;
                    break;
                }
                if (m_artificialIsotopes[istp] > potentialParent.m_artificialIsotopes[istp])
                {
                    isSubset = false;
                    break;
                }
            }

            return isSubset;
        }


        /// <summary>
        /// Get symbols of all elements
        /// </summary>
        public string[] Elememts
        {
            get
            {
                string[] elements = new string[m_naturalPart.ElementCounts.Count + m_artificialIsotopes.Count];
                int idx = 0;
                foreach (byte atomicNumber in m_naturalPart.ElementCounts.Keys)
                {
                    elements[idx++] = PeriodicTable.GetSymbol(atomicNumber);
                }

                foreach (Isotope istp in m_artificialIsotopes.Keys)
                {
                    elements[idx++] = istp.Formula;
                }


                return elements;
            }
        }


        /// <summary>
        /// Retrieves the atom count of specific elements, if the element doesn't appear then returns 0
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public int GetAtomCountOf(string element)
        {
            // "D" is mapped to "[2H]" to match how it is stored. An unknown natural symbol depends
            // on what PeriodicTable.GetAtomicNumber does.
            if ("D" == element) { element = "[2H]"; }
            if (element.Contains("["))
            {
                Isotope isotope = Isotope.Parse(element);
                if (isotope == null)
                {
                    throw new Exception("Illegal symbol for element");
                }
                if (m_artificialIsotopes.ContainsKey(isotope))
                {
                    return m_artificialIsotopes[isotope];
                }
                return 0;
            }
            else
            {
                byte atomicNumber = PeriodicTable.GetAtomicNumber(element);
                return m_naturalPart.GetAtomCountOf(atomicNumber);
            }
        }


        /// <summary>
        /// MW using the most abundant isotopes, not worth caching
        /// </summary>
        public double MonoisotopicMass
        {
            get
            {
                return m_naturalPart.MonoisotopicMass + MassOfArtificialIstopes;
            }
        }


        /// <summary>
        /// MW using the naturally occurring isotopes abundance average, not worth caching
        /// </summary>
        public double CentroidMass
        {
            get
            {
                return m_naturalPart.CentroidMass + MassOfArtificialIstopes;
            }
        }


        /// <summary>
        /// MW using the most abundant isotopes, rounded
        /// </summary>
        public int MonoisotopicNominalMass
        {
            get
            {
                return m_naturalPart.MonoisotopicNominalMass + NominalMassOfArtificialIstopes;
            }
        }


        /// <summary>
        /// MW using of the least stable stopes
        /// </summary>
        public double LowestIsotopeMass
        {
            get
            {
                return m_naturalPart.LowestIsotopeMass + MassOfArtificialIstopes;
            }
        }


        /// <summary>
        /// MW using of the least stable stopes, rounded
        /// </summary>
        public int LowestIsotopeNominalMass
        {
            get
            {
                return m_naturalPart.LowestIsotopeNominalMass + NominalMassOfArtificialIstopes;
            }
        }


        /// <summary>
        /// Total mass of the artificial part of the molecule
        /// </summary>
        public double MassOfArtificialIstopes
        {
            get
            {
                double mass = 0;
                foreach (Isotope istp in m_artificialIsotopes.Keys)
                {
                    mass += m_artificialIsotopes[istp] * PeriodicTable.GetMass(istp.AtomicNumber, istp.IsotopeIDInPeriodicTable);
                }
                return mass;
            }
        }

        /// <summary>
        /// Total  mass of the artificial part of the molecule, rounded to the nearest integer
        /// </summary>
        public int NominalMassOfArtificialIstopes
        {
            get
            {
                int mass = 0;
                foreach (Isotope istp in m_artificialIsotopes.Keys)
                {
                    // Each isotope mass is rounded half up before it is multiplied by the count;
                    // for example, a mass of 13.0034 becomes 13, and 6 of them give 78.
                    int istpMass = (int)(0.5 + PeriodicTable.GetMass(istp.AtomicNumber, istp.IsotopeIDInPeriodicTable));
                    mass += m_artificialIsotopes[istp] * istpMass;
                }
                return mass;
            }
        }

        /// <summary>
        /// Double bond equivalent; nevative is allowed
        /// </summary>
        public float DoubleBondEquivalent
        {
            get
            {
                return ChemicallyEquivalent.DoubleBondEquivalent;
            }
        }

        /// <summary>
        /// Computes DBE/C12
        /// </summary>
        public float RelativeDoubleBondEquivalent
        {
            get
            {
                return ChemicallyEquivalent.RelativeDoubleBondEquivalent;
            }
        }


        private string m_inputFormula = null;
        /// <summary>
        /// Returns the orginal formula if possible. If not, returns Hill's formula.
        /// </summary>
        public string Formula
        {
            get
            {
                if (m_inputFormula != null) { return m_inputFormula; }
                return HillFormula;
            }
        }


        /// <summary>
        /// Returns the same molecule if no artificial isotopes are employed or the counterpart - Molecule with natural atoms only
        /// </summary>
        /// <returns></returns>
        public Molecule GetChemicallyEquivalentNaturalMolecule()
        {
            if (m_artificialIsotopes == null || m_artificialIsotopes.Count == 0)
            {
                return this;
            }

            Molecule equalMolecule = new Molecule();
            equalMolecule.m_naturalPart = ChemicallyEquivalent;
            return equalMolecule;
        }

        /// <summary>
        /// Determines if the molecule contains artificial elements like "D" or "13C".
        /// </summary>
        /// <returns></returns>
        public bool ContainsArtificalElements()
        {
            return m_artificialIsotopes != null && m_artificialIsotopes.Count > 0;
        }

        /// <summary>
        /// Examaines the isotopic pattern of the molecule: either only C12, C13, or both
        /// </summary>
        /// <returns></returns>
        public IsotopeCharacteristics GetIsotopeCharacter()
        {
            // Any labelled isotope reports AllElements, no matter which isotope it is.
            if (ContainsArtificalElements())
            {
                return IsotopeCharacteristics.AllElements;
            }
            return m_naturalPart.GetIsotopeCharacter();
        }

        /// <summary>
        /// Add a natural molecule or a fraction of it
        /// </summary>
        /// <param name="m"></param>
        /// <param name="amount"></param>
        internal void Add(Biochemistry.NaturalMolecule m, int amount)
        {
            m_inputFormula = null;
            if (amount == 0) { return; }

            m_naturalPart.Add(m, amount);
        }

        /// <summary>
        /// Contains the portion of the molecule which contains all-natural elements
        /// </summary>
        public Biochemistry.NaturalMolecule NaturalPart
        {
            get
            {
                return m_naturalPart;
            }
        }

        /// <summary>
        /// Add another molecule to this molecule
        /// </summary>
        /// <param name="another"></param>
        private void Add(Molecule another)
        {
            m_naturalPart.Add(another.m_naturalPart);
            foreach (var istp in another.m_artificialIsotopes.Keys)
            {
                if (m_artificialIsotopes.ContainsKey(istp))
                {
                    ushort count = (ushort)(m_artificialIsotopes[istp] + another.m_artificialIsotopes[istp]);
                    m_artificialIsotopes[istp] = count;
                }
                else
                {
                    m_artificialIsotopes.Add(istp, another.m_artificialIsotopes[istp]);
                }
            }

        }

        /// <summary>
        /// Get molecule formula in Hill's notation
        /// </summary>
        public string HillFormula
        {
            get
            {
                return Molecule.ComposeHillFormula(m_naturalPart.ElementCounts, m_artificialIsotopes);
            }
        }

        /// <summary>
        /// Composes a Hill formula string from natural elements
        /// </summary>
        /// <param name="naturalElements">natural chemically equivalent elements</param>
        /// <returns></returns>
        internal static string ComposeHillFormula(System.Collections.Generic.SortedList<byte, ushort> naturalElements)
        {
            return ComposeHillFormula(naturalElements, new Dictionary<Isotope, ushort>(1));
        }

        /// <summary>
        /// Composes a Hill formula string from possibly natural and artificial elements
        /// </summary>
        /// <param name="naturalElements">natural chemically equivalent elements</param>
        /// <param name="artificialElements">artificial isotopes with their counts</param>
        /// <returns></returns>
        private static string ComposeHillFormula(System.Collections.Generic.SortedList<byte, ushort> naturalElements, Dictionary<Isotope, ushort> artificialElements)
        {
            bool carbonExists = false;
            foreach (var a in naturalElements.Keys)
            {
                if (a == 6)
                {
                    carbonExists = true;
                    break;
                }
            }

            if (!carbonExists)
            {
                foreach (var b in artificialElements.Keys)
                {
                    if (b.AtomicNumber == 6)
                    {
                        carbonExists = true;
                        break;
                    }
                }
            }

            int elmtCount = naturalElements.Count + artificialElements.Count;
            string[] formulaParts = new string[elmtCount];
            string[] formulaPartSortKeys = new string[elmtCount];

            int idx = 0;
            foreach (var an in naturalElements.Keys)
            {
                formulaParts[idx] = FormatElementFormula(PeriodicTable.GetSymbol(an), naturalElements[an]);
                formulaPartSortKeys[idx] = GetHillsRuleSortingKey(an, 0, carbonExists);
                idx++;
            }
            foreach (var istp in artificialElements.Keys)
            {
                formulaParts[idx] = FormatElementFormula(istp.Formula, artificialElements[istp]);
                formulaPartSortKeys[idx] = GetHillsRuleSortingKey(istp.AtomicNumber, istp.NucleonNumber, carbonExists);
                idx++;
            }


            // Sorting the keys moves the matching formula parts with them; this keeps the symbols
            // and their counts together.
            Array.Sort(formulaPartSortKeys, formulaParts);

            StringBuilder sb = new StringBuilder();
            foreach (string subTerm in formulaParts)
            {
                sb.Append(subTerm);
            }
            return sb.ToString();
        }

        private static string GetHillsRuleSortingKey(byte atomicNumber, ushort nucleonNumber, bool carbonExists)
        {
            string part1 = null;

            if (carbonExists && (atomicNumber == 1 || atomicNumber == 6))
            {
                if (atomicNumber == 1)
                {
                    // "Aa" sorts after "A" and before any real symbol, so H follows C when carbon
                    // exists.
                    part1 = "Aa"; // uppercase and lowercase are lexical different, so "Aa" is in front of "AB"
                }
                else
                {
                    part1 = "A";
                }
            }
            else
            {
                part1 = PeriodicTable.GetSymbol(atomicNumber);
            }

            string part2 = null;
            if (nucleonNumber >= 100)
            {
                part2 = nucleonNumber.ToString();
            }
            else if (nucleonNumber >= 10)
            {
                part2 = "0" + nucleonNumber.ToString();
            }
            else
            {
                part2 = "00" + nucleonNumber.ToString();
            }

            return part1 + part2;
        }

        private static string FormatElementFormula(string symbol, int count)
        {
            // A negative count cannot be written as formula text and throws. A count of 0 writes
            // nothing, and a count of 1 writes only the symbol.
            if (count < 0) { throw new Exception(); }
            if (count == 0) { return ""; }

            string s = symbol;
            if (count > 1)
            {
                s += count.ToString();
            }
            return s;
        }


        /// <summary>
        /// Chamically equivalent molecule that constains only natural elements
        /// </summary>
        private Biochemistry.NaturalMolecule ChemicallyEquivalent
        {
            get
            {

                // Works on a clone so the natural part of this molecule is never changed.
                Biochemistry.NaturalMolecule equivalentPart = m_naturalPart.Clone();
                foreach (var istp in m_artificialIsotopes.Keys)
                {
                    equivalentPart.AddElements(istp.AtomicNumber, m_artificialIsotopes[istp]);
                }

                return equivalentPart;
            }
        }


        /// <summary>
        /// Multiplies this molecule by integer
        /// </summary>
        /// <param name="multiplier"></param>
        private void Multiply(int multiplier)
        {
            if (multiplier == 0)
            {
                m_naturalPart = new Biochemistry.NaturalMolecule();
                m_artificialIsotopes = new Dictionary<Isotope, ushort>(0);
                return;
            }
            if (multiplier == 1) { return; }


            Biochemistry.NaturalMolecule oriNatural = m_naturalPart;
            m_naturalPart = new Biochemistry.NaturalMolecule();
            for (int m = 0; m < multiplier; m++)
            {
                m_naturalPart.Add(oriNatural);
            }

            if (m_artificialIsotopes.Count > 0)
            {
                // The keys are copied first because a dictionary must not be changed while its key
                // collection is being enumerated.
                var keys = new Isotope[m_artificialIsotopes.Count];
                m_artificialIsotopes.Keys.CopyTo(keys, 0);
                foreach (Isotope key in keys)
                {
                    // The product is cast to ushort with no check and can wrap.
                    ushort countNew = (ushort)(m_artificialIsotopes[key] * multiplier);
                    m_artificialIsotopes[key] = countNew;
                }

            }
        }

        /// <summary>
        /// Add a given number of atoms of a given istope
        /// </summary>
        /// <param name="isotope"></param>
        /// <param name="count"></param>
        void AddIsotope(Isotope isotope, int count)
        {
            if (m_artificialIsotopes.ContainsKey(isotope))
            {
                ushort newCount = (ushort)(count + m_artificialIsotopes[isotope]);
                m_artificialIsotopes[isotope] = newCount;
            }
            else
            {
                m_artificialIsotopes.Add(isotope, (ushort)count);
            }
        }

        /// <summary>
        /// Extracts and removes the count from the supplied part, 
        /// and returns the extracted count. So for part = "3C(COOH)2" 
        /// this method returns 3 and changes the part to "C(COOH)2".
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        private static int ExtractLeadingNumber(ref string part)
        {
            part = part.TrimStart();

            bool firstCharIsDigit = char.IsDigit(part, 0);
            if (!firstCharIsDigit) { return 1; }

            int length = part.Length;
            int helpIdx = length;
            for (int i = 1; i < length; i++)
            {
                if (!char.IsDigit(part, i))
                {
                    helpIdx = i;
                    break;
                }
            }

            int multiplier = int.Parse(part.Substring(0, helpIdx));
            part = part.Substring(helpIdx);
            return multiplier;
        }

        /// <summary>
        /// Rewrites every "D" not followed by a lowercase letter as "[2H]", so "CD3" becomes
        /// "C[2H]3", while two-letter symbols such as "Dy" or "Db" stay untouched.
        /// </summary>
        private static string ReplaceD(string formula)
        {
            if (formula.Contains("D"))
            {
                int length = formula.Length;
                List<char> chs = new List<char>(length);

                for (int i = 0; i < length; i++)
                {
                    char ch = formula[i];
                    if (ch != 'D')
                    {
                        chs.Add(ch);
                        continue;
                    }

                    if (i < length - 1)
                    {
                        char helperCh = formula[i + 1];
                        // Only a following lowercase letter marks "D" as the start of a two-letter
                        // symbol; a digit, an uppercase letter or the end of the string makes it
                        // deuterium.
                        if (helperCh >= 'a' && helperCh <= 'z')
                        {
                            chs.Add(ch);
                            continue;
                        }
                    }
                    chs.Add('[');
                    chs.Add('2');
                    chs.Add('H');
                    chs.Add(']');
                }

                char[] chs2 = new char[chs.Count];
                chs.CopyTo(chs2);
                formula = new string(chs2);
            }

            return formula;
        }

        /// <summary>
        /// Parses "+"-separated groups such as "2H2O + [13C]6" and adds them together. It returns
        /// null for an empty term or for any group the parser rejects, but an empty or null input
        /// gives an empty molecule.
        /// </summary>
        public static Molecule ParseComplex(string formula)
        {
            Molecule molecule = new Molecule();

            if (formula == null || formula == string.Empty)
            {
                return molecule;
            }

            formula = ReplaceD(formula);
            molecule.m_inputFormula = formula;

            string[] parts = formula.Split(new char[] { '+' });

            try
            {
                foreach (string part in parts)
                {
                    // A stray "+", for example at the end, leaves an empty term and fails the
                    // whole parse.
                    if (part.Trim() == string.Empty) { return null; }
                    molecule.Add(ParseGroup(part));
                }
            }
            catch (Exception ex)
            {
                // Only this module's own "illegal formula" error turns into null; any other
                // exception is passed on to the caller.
                if (ex.Message == IllegalFormula)
                {
                    return null;
                }
                else
                {
                    throw;
                }
            }

            return molecule;
        }

        /// <summary>
        /// Nets out a plus/minus expression element by element. The positive total is written in
        /// Hill form, and the negative total follows after a "-"; for example, "C2H6 - CH4" gives
        /// "CH2". A term that does not parse gives null.
        /// </summary>
        public static string CompactComplexExpression(string formula)
        {
            IList<int> ranks;
            IList<string> molecules;
            StringUtilities.ParsePlusMinusExpression(formula, out ranks, out molecules);

            int moleculeCount = ranks.Count;
            // One term with rank 1 is just written again in Hill form.
            if (moleculeCount == 1 && ranks[0] == 1)
            {
                var molecule = Molecule.Parse(molecules[0]);
                return molecule == null ? null : molecule.HillFormula;
            }

            var allElements = new Dictionary<string, int>();

            for (int m = 0; m < moleculeCount; m++)
            {
                var molecule = Molecule.Parse(molecules[m]);
                if (molecule == null) { return null; }
                int rank = ranks[m];

                foreach (string element in molecule.Elememts)
                {
                    // Each element count is multiplied by the rank of its term, so subtracted
                    // terms add negative counts.
                    int countInCurrentMolecule = rank * molecule.GetAtomCountOf(element);
                    if (allElements.ContainsKey(element))
                    {
                        allElements[element] += countInCurrentMolecule;
                    }
                    else
                    {
                        allElements.Add(element, countInCurrentMolecule);
                    }
                }
            }

            var moleculeLeft = new Molecule();
            var moleculeRight = new Molecule();

            foreach (var element in allElements.Keys)
            {
                int rank = allElements[element];
                // Elements that net to zero are dropped from both sides.
                if (rank != 0)
                {
                    var another = Molecule.Parse(element);
                    if (rank > 0)
                    {
                        moleculeLeft.Add(another, rank);
                    }
                    else
                    {
                        moleculeRight.Add(another, -rank);
                    }
                }
            }


            string s = string.Empty;
            if (moleculeLeft.AtomCount > 0)
            {
                s = moleculeLeft.HillFormula;
            }

            if (moleculeRight.AtomCount > 0)
            {
                s = s + "-" + moleculeRight.HillFormula;
            }

            return s;
        }



        /// <summary>
        /// Parses one group: an optional leading multiplier, then either a bracketed group "(...)"
        /// or a plain formula, with bracketed isotopes taken out before the natural part is parsed.
        /// </summary>
        static Molecule ParseGroup(string group)
        {
            group = group.Trim();

            // this makes sure that he string is "C2" or "(C3H4)5" OR "[13C]6" etc, but not "C2H3 5", "CH3(CH3)2", "C2([13C]2H3)2", OR "[13C]2([13C]2H3)2"
            bool firstOrLastCharIsNumber = char.IsDigit(group, 0);
            // A group that both starts and ends with a digit is rejected, as in "2C3", because it
            // is unclear which number multiplies.
            if (firstOrLastCharIsNumber && char.IsDigit(group, group.Length - 1)) { throw new Exception(IllegalFormula); }
            int multiplier = ExtractLeadingNumber(ref group);

            bool isComplex = false;
            group = group.Trim();
            // Only a multiplier with nothing after it is rejected here.
            if (group.Length == 0) { throw new Exception(IllegalFormula); }
            if (group.StartsWith("("))
            {
                isComplex = true;
                if (!group.EndsWith(")"))
                {
                    throw new Exception(IllegalFormula);
                }

                group = group.Substring(1);
                group = group.Substring(0, group.Length - 1);
            }

            Molecule formula = new Molecule();
            string leftOver = string.Empty;
            while (true)
            {
                int idx = group.IndexOf('[');
                if (idx < 0)
                {
                    leftOver += group;
                    break;
                }

                int idx2 = group.IndexOf(']');
                if (idx2 < 0)
                {
                    throw new Exception(IllegalFormula);
                }

                int distance = idx2 - idx - 1;
                // A bracket must hold at least two characters, for example "2H", so "[]" and "[H]"
                // are rejected.
                if (distance < 2) { throw new Exception(IllegalFormula); } // like "[]"

                if (idx > 0)
                {
                    leftOver += group.Substring(0, idx);
                }

                string symbol = group.Substring(idx + 1, distance);

                // The text after "]" can start with a count for that isotope; no count means 1.
                group = group.Substring(idx2 + 1).Trim();

                int count = 1;
                if (group.Length > 0)
                {
                    count = ExtractLeadingNumber(ref group);
                }

                formula.AddIsotope(Isotope.Parse(symbol), count);

            }

            Biochemistry.NaturalMolecule naturalPart = ParseNatruralMoleculte(leftOver);
            if (naturalPart == null)
            {
                throw new Exception(IllegalFormula);
            }

            formula.m_naturalPart = naturalPart;

            // A leading multiplier without round brackets is allowed only for a single atom. "2C"
            // passes, but "2CH4" throws, because it must be written as "2(CH4)".
            if ((firstOrLastCharIsNumber && !isComplex) && formula.AtomCount > 1) { throw new Exception(IllegalFormula); }

            formula.Multiply(multiplier);
            return formula;
        }

        /// <summary>
        /// An empty formula gives an empty natural part. An unknown symbol or a bad count gives
        /// null, which the caller treats as an illegal formula.
        /// </summary>
        private static Biochemistry.NaturalMolecule ParseNatruralMoleculte(string formula)
        {
            if (formula == null || formula == string.Empty)
            {
                return new Biochemistry.NaturalMolecule();
            }

            System.Collections.Generic.SortedList<byte, ushort> elementCounts = new System.Collections.Generic.SortedList<byte, ushort>();
            try
            {
                System.Collections.Generic.SortedList<string, int> helpList = ParseFormula(formula);
                bool OK = true;
                foreach (string symbol in helpList.Keys)
                {
                    if (!PeriodicTable.Contains(symbol))
                    {
                        OK = false;
                        break;
                    }
                    // Because the counts are cast to ushort without a check, a count of 0 stays as
                    // an entry.
                    elementCounts.Add(PeriodicTable.GetAtomicNumber(symbol), (ushort)helpList[symbol]);
                }
                if (!OK) { elementCounts = null; }
            }
            catch
            {
                elementCounts = null;
            }
            if (elementCounts == null)
            {
                return null;
            }
            return new Biochemistry.NaturalMolecule(elementCounts);
        }


        /// <summary>
        /// Colltects a symbol like "H100" and "S"
        /// </summary>
        /// <param name="element"></param>
        /// <param name="elementCounts">Recive the OUT param</param>
        private static void Collect(string element, System.Collections.Generic.SortedList<string, int> elementCounts)
        {
            int length = element.Length;
            int helpIndex = length;
            for (int i = 0; i < length; i++)
            {
                if (element[i] >= '0' && element[i] <= '9')
                {
                    helpIndex = i;
                    break;
                }
            }

            string symbol = element.Substring(0, helpIndex);
            int count = 0;
            if (helpIndex == length)
            {
                count = 1;
            }
            else
            {
                // int.Parse throws when characters follow the digits, as in "C2x"; the caller
                // turns that into a failed parse.
                count = int.Parse(element.Substring(helpIndex));
            }

            if (elementCounts.ContainsKey(symbol))
            {
                elementCounts[symbol] = count + elementCounts[symbol];
            }
            else
            {
                elementCounts.Add(symbol, count);
            }
        }

        /// <summary>
        /// Splits a molecule formula into atom symbol and atoms acount, for example, "C3H6" will be split to "C"&"3" and "H"&3 pais
        /// </summary>
        /// <param name="molecularFormula">molecule formula</param>
        /// <returns>sorted list from the specified molecular formula, in the elements atom symbols as keys and the corresponding atoms as values</returns>
        /// <remarks>
        /// if an element has a 0 count, it will remain in the returned collection. for example, calling ParseFormula("CH3NO0") would return a sorted list with "C"."H"."N"."O" as keys and the corresponding atoms as values
        /// </remarks>
        private static System.Collections.Generic.SortedList<string, int> ParseFormula(string molecularFormula)
        {
            System.Collections.Generic.SortedList<string, int> molecule = new System.Collections.Generic.SortedList<string, int>();

            molecularFormula = molecularFormula.Trim();

            int length = molecularFormula.Length;
            int search_index = 0;
            while (search_index < length)
            {
                int temp_index = length;
                for (int i = search_index + 1; i < length; i++)
                {
                    char ch = molecularFormula[i];
                    if (ch >= 'A' && ch <= 'Z')
                    {
                        temp_index = i;
                        break;
                    }
                }
                Collect(molecularFormula.Substring(search_index, temp_index - search_index), molecule);

                search_index = temp_index;
            }

            return molecule;
        }

        private const string IllegalFormula = "illegal formula";

        /// <summary>
        /// Process a formula string and inserts spaces in order to formatting for display
        /// </summary>
        /// <param name="formula"></param>
        /// <returns></returns>
        public static string SpacedFormula(string formula) // call this when accepting a new formula only
        {
            string build = formula.Trim();

            int sqBracIdx = build.IndexOf('[', 0);
            if (sqBracIdx < 0) // no brackets at all
            {
                return SpacedSimpleFormula(build);
            }

            int sqBracLastIdx = build.IndexOf(']', sqBracIdx + 1);
            if (sqBracLastIdx > 0)
            {
                // Digits right after "]" belong to the isotope term and are not split off.
                while (sqBracLastIdx + 1 < build.Length && char.IsDigit(build[sqBracLastIdx + 1]))
                {
                    sqBracLastIdx++;
                }

                string part1 = build.Substring(0, sqBracIdx);
                part1 = SpacedSimpleFormula(part1);

                string part2 = build.Substring(sqBracIdx, sqBracLastIdx - sqBracIdx + 1);
                string part3 = build.Substring(sqBracLastIdx + 1);

                // The rest of the text is processed recursively, so several bracketed isotopes are
                // each handled the same way.
                part3 = SpacedFormula(part3);

                var sb = new System.Text.StringBuilder();
                if (part1.Length > 0) { sb.AppendFormat("{0} ", part1); }
                if (part2.Length > 0) { sb.Append(part2); }
                if (part3.Length > 0)
                {
                    if (sb.Length > 0) { sb.AppendFormat(" {0}", part3); }
                    else { sb.Append(part3); }
                }

                return sb.ToString();
            }
            else
            {
                throw new ArgumentException("Mismatched brackets");
            }
        }

        /// <summary>
        /// A variant of SpacedFormula that does not accept "[" "]" string pairs
        /// </summary>
        /// <param name="formula"></param>
        /// <returns></returns>
        private static string SpacedSimpleFormula(string formula)
        {
            string build = formula;

            char[] ups = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };
            List<string> simples = new List<string>();
            for (int startIdx = 0; startIdx < formula.Length;)
            {
                // The search starts one character later so the uppercase letter at startIdx does
                // not split itself.
                int upIdx = build.IndexOfAny(ups, startIdx + 1);
                if (upIdx < 0)
                {
                    simples.Add(formula.Substring(startIdx));
                    break;
                }
                simples.Add(formula.Substring(startIdx, upIdx - startIdx));
                startIdx = upIdx;
            }

            var sb = new System.Text.StringBuilder();
            if (simples.Count >= 1)
            {
                sb.Append(simples[0].Trim());
                for (int i = 1; i < simples.Count; i++)
                {
                    sb.AppendFormat(" {0}", simples[i].Trim());
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets a compact represenation of a formula string, like "H 10 C 8 Br" => "H10C8Br"
        /// </summary>
        /// <param name="formattedFormula"></param>
        /// <returns></returns>
        public static string CompactFormula(string formattedFormula)
        {
            return formattedFormula.Replace(" ", "");
        }

        /// <summary>
        /// A labelled isotope, identified by atomic number and nucleon number, used as a key in the
        /// artificial isotope table.
        /// </summary>
        class Isotope
        {
            private byte m_atomicNumber;
            private ushort m_nucleonNumber;

            /// <summary>
            /// Number of total protons plus neutrons like the "12" part in 12C.
            /// </summary>
            public ushort NucleonNumber
            {
                get
                {
                    return m_nucleonNumber;
                }
            }

            /// <summary>
            /// Parse an isotope fromula 12C or [12C], and creats a new istop
            /// </summary>
            /// <param name="symbol"></param>
            /// <returns>the parsed isotope</returns>
            public static Isotope Parse(string symbol)
            {
                symbol = symbol.Trim();

                if (symbol.StartsWith("["))
                {
                    symbol = symbol.TrimStart(new char[] { '[' });
                    symbol = symbol.TrimEnd(new char[] { ']' });
                }

                if (!char.IsDigit(symbol, 0)) { throw new Exception(IllegalFormula); }

                Isotope isotope = new Isotope();

                isotope.m_nucleonNumber = (ushort)ExtractLeadingNumber(ref symbol);

                try
                {
                    isotope.m_atomicNumber = PeriodicTable.GetAtomicNumber(symbol);
                    isotope.m_isotopeIDInPeriodicTable = PeriodicTable.GetIsotopeID(isotope.m_nucleonNumber, isotope.m_atomicNumber);
                }
                catch
                {
                    throw new Exception(IllegalFormula);
                }

                return isotope;
            }

            /// <summary>
            /// Returns isotope formula
            /// </summary>
            public string Formula
            {
                get
                {
                    // Deuterium is written as "D"; every other isotope is written in brackets,
                    // such as "[13C]".
                    if (m_atomicNumber == 1 && m_nucleonNumber == 2)
                    {
                        return "D";
                    }
                    else
                    {
                        return "[" + m_nucleonNumber.ToString() + PeriodicTable.GetSymbol(m_atomicNumber) + "]";
                    }
                }
            }

            /// <summary>
            /// Override equals
            /// </summary>
            /// <param name="obj">the other isotope</param>
            /// <returns>true if the same, and otherwise false</returns>
            public override bool Equals(Object obj)
            {
                var other = obj as Isotope;
                return Equals(other);
            }

            /// <summary>
            /// Determines if the given isotope is the same as this one: same atomic number and same nucleon number.
            /// </summary>
            /// <param name="another">the other isotope</param>
            /// <returns></returns>
            public bool Equals(Isotope another)
            {
                if ((object)this == (object)another) { return true; }
                if ((object)another == null) { return false; }

                return m_atomicNumber == another.m_atomicNumber && m_nucleonNumber == another.m_nucleonNumber;
            }


            /// <summary>
            /// Overrides the "equal operator" to determine if two isotopes are the same
            /// </summary>
            /// <param name="ion1"></param>
            /// <param name="ion2"></param>
            /// <returns></returns>
            public static bool operator ==(Isotope ion1, Isotope ion2)
            {
                if (object.Equals(ion1, ion2))
                {
                    return true;
                }

                // If one is null, but not both, return false.
                if (((object)ion1 == null) || ((object)ion2 == null))
                {
                    return false;
                }

                return ion1.Equals(ion2);
            }

            /// <summary>
            /// Override not equal operator
            /// </summary>
            /// <param name="ion1">Strongly typed isotope class instance</param>
            /// <param name="ion2">Stongly typed isotope class instance</param>
            /// <returns></returns>
            public static bool operator !=(Isotope ion1, Isotope ion2)
            {
                return !(ion1 == ion2);
            }

            /// <summary>
            /// Override GetHashCode method
            /// </summary>
            /// <returns>Hash code</returns>
            public override int GetHashCode()
            {
                return m_atomicNumber.GetHashCode();
            }

            /// <summary>
            /// 1 for H; 6 for C; 8 for O; 14 for Si
            /// </summary>
            public byte AtomicNumber
            {
                get
                {
                    return m_atomicNumber;
                }
            }

            /// <summary>
            /// Stays at byte.MaxValue until Parse looks up the real id.
            /// </summary>
            private byte m_isotopeIDInPeriodicTable = Byte.MaxValue;
            /// <summary>
            /// Identifier of this isotope in the periodic table
            /// </summary>
            public byte IsotopeIDInPeriodicTable
            {
                get
                {
                    return m_isotopeIDInPeriodicTable;
                }
            }
        }
    }
}
