/*
 * Describes an ion species as a number of base molecules M plus a set of modification units, each
 * with its own count, such as two M plus one H carrying a single positive charge. Charge and ion
 * mass are summed directly from the units here. m/z, the modified molecule and the modification
 * formula text come from ModifiedMoleculeUtil, and parsing goes to ModifiedMoleculeExpression.
 * Equality and hashing compare unit counts, and equality also compares the base count. BinaryWrite
 * and BinaryRead share a fixed field order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Biochemistry
{
    public class MoleculeModifier
    {
        /// <summary>
        /// Accepts only a modifier with exactly one unit of nonzero charge whose formula trims to
        /// "H" or "-H", or to "-" and "H" separated by spaces. For example, "- H" passes the
        /// first-character and last-character checks, and Substring(1).Trim() leaves "H", so it
        /// returns true. The unit count is not checked, so three of the same H unit still returns
        /// true. species itself is dereferenced, so it must not be null.
        /// </summary>
        public static bool ModificationsAreProtonsOnly(MoleculeModifier species)
        {
            const string HTrimmed = "H";

            if (species.Modifications == null || species.Modifications.Count != 1)
            {
                return false;
            }
            var key = species.Modifications.Keys.First();
            if (key.Formula == null || key.Z == 0)
            {
                return false;
            }

            var trimmed = key.Formula.Trim();
            if (trimmed.Length == 0)
            {
                return false;
            }
            if (trimmed == "H" || trimmed == "-H")
            {
                return true;
            }
            if (trimmed[0] == '-' && trimmed.Last() == 'H')
            {
                trimmed = trimmed.Substring(1).Trim();
                return trimmed == HTrimmed;
            }
            return false;
        }
        /// <summary>
        /// True only for a single charged unit whose formula trims to empty, meaning the unit
        /// carries charge but no atoms.
        /// </summary>
        public static bool ModificationsAreElectronsOnly(MoleculeModifier species)
        {
            if (species.Modifications == null || species.Modifications.Count != 1)
            {
                return false;
            }
            var key = species.Modifications.Keys.First();
            if (key.Z == 0)
            {
                return false;
            }
            return key.Formula.Trim() == string.Empty;
        }

        /// <summary>
        /// Shared presets with base count 1 and one occurrence of each unit.
        /// </summary>
        public static MoleculeModifier ProtonGain = new MoleculeModifier(ModificationUnit.ProtonGain, 1);
        public static MoleculeModifier ProtonLoss = new MoleculeModifier(ModificationUnit.ProtonLoss, 1);
        public static MoleculeModifier ElectronGain = new MoleculeModifier(ModificationUnit.ElectronGain, 1);
        public static MoleculeModifier ElectronLoss = new MoleculeModifier(ModificationUnit.ElectronLoss, 1);

        /// <summary>
        /// Number of base molecules M in the ion. It is 0 only after the parameterless constructor,
        /// which Clone uses before overwriting it.
        /// </summary>
        private byte m_baseCount;

        /// <summary>
        /// Maps each modification unit to how many times it occurs in the ion.
        /// </summary>
        private IDictionary<ModificationUnit, ushort> m_modifications = new Dictionary<ModificationUnit, ushort>(2);

        public MoleculeModifier()
        {
            m_baseCount = 0;
        }

        public MoleculeModifier(string modificationUnit, short zPerUnit, ushort unitCount)
        {
            m_baseCount = 1;
            var mu = new ModificationUnit(modificationUnit, zPerUnit);
            m_modifications.Add(mu, unitCount);
        }

        public MoleculeModifier(ModificationUnit modificationUnit, ushort unitCount)
        {
            m_baseCount = 1;
            m_modifications.Add(modificationUnit, unitCount);
        }
        public MoleculeModifier(IModificationUnit modificationUnit, ushort unitCount)
        {
            m_baseCount = 1;
            m_modifications.Add(modificationUnit as ModificationUnit, unitCount);
        }

        /// <summary>
        /// Stores the given dictionary reference itself, so later changes made through either
        /// reference are seen by both.
        /// </summary>
        public MoleculeModifier(byte baseCount, IDictionary<ModificationUnit, ushort> modifications)
        {
            m_baseCount = baseCount;
            m_modifications = modifications;
        }
        /// <summary>
        /// The electron delta from the helper is discarded, and only the gained and lost molecules
        /// reach the caller.
        /// </summary>
        public void GetAductsAndDeducts(out Agilent.MassSpectrometry.DataAnalysis.Molecule gain, out Agilent.MassSpectrometry.DataAnalysis.Molecule loss)
        {
            short electronsDelta;
            ModifiedMoleculeUtil.GetModifierMolecule(this, out gain, out loss, out electronsDelta);
        }

        public IDictionary<ModificationUnit, ushort> Modifications
        {
            get { return m_modifications; }
        }

        /// <summary>
        /// Builds a new dictionary with the same entries, so adding or removing units on the clone
        /// leaves this instance's dictionary unchanged. A null dictionary stays null on the clone.
        /// </summary>
        public MoleculeModifier Clone()
        {
            var clone = new MoleculeModifier();
            clone.m_baseCount = m_baseCount;
            if (m_modifications == null)
            {
                return clone;
            }
            var count = m_modifications.Count;
            clone.m_modifications = new Dictionary<ModificationUnit, ushort>(count);
            foreach (var unit in m_modifications.Keys)
            {
                clone.m_modifications.Add(unit, m_modifications[unit]);
            }
            return clone;
        }

        public static MoleculeModifier Parse(string expression)
        {
            return ModifiedMoleculeExpression.Parse(expression);
        }

        public double GetMz(double baseMoleculeMass)
        {
            return ModifiedMoleculeUtil.GetMz(this, baseMoleculeMass);
        }

        /// <summary>
        /// Parses the formula into a Molecule and then uses the Molecule overload.
        /// </summary>
        public double GetMz(string formula)
        {
            var baseMolecule = Molecule.Parse(formula);
            return GetMz(baseMolecule);
        }

        public double GetMz(Molecule molecule)
        {
            return ModifiedMoleculeUtil.GetMz(this, molecule);
        }

        public double GetBaseMoleculeMass(double mz)
        {
            return ModifiedMoleculeUtil.GetBaseMoleculeMass(this, mz);
        }

        /// <summary>
        /// Computes base mass × base count + Σ(count × unit mass). For example, base count 2, base
        /// mass 100 and one unit of mass 1.007 give 201.007.
        /// </summary>
        public double GetIonMass(double baseMoleculeMass)
        {
            var mass = baseMoleculeMass * m_baseCount;

            foreach (var unit in m_modifications.Keys)
            {
                mass += m_modifications[unit] * unit.GetMass();
            }
            return mass;
        }

        public Molecule Modify(Molecule original)
        {
            return ModifiedMoleculeUtil.GetModifiedMolecule(this, original);
        }

        public byte BaseCount
        {
            get { return m_baseCount; }
        }

        /// <summary>
        /// Sums count × unit charge in an int before narrowing to short. For example, two units of
        /// +1 and one unit of −1 give +1.
        /// </summary>
        public short Z
        {
            get
            {
                var z = 0;
                foreach (var unit in m_modifications.Keys)
                {
                    z += m_modifications[unit] * unit.Z;
                }
                return (short)z;
            }
        }

        public override string ToString()
        {
            return GetIupacExpression();
        }

        /// <summary>
        /// A formula of exactly "-e" or "+e" is left out, so a lone electron change renders as
        /// "[M]+" or "[M]-". For base count 2, formula "H" and Z = 1, the result is "[2M+H]+". For
        /// Z = −2, the suffix is "2-", with the count before the sign. Z = 0 adds no suffix.
        /// </summary>
        public string GetIupacExpression()
        {
            var baseCount = BaseCount;
            var baseMolecule = (baseCount == 1) ? "M" : baseCount + "M";
            var modificationFormula = GetModificationFormula();
            if (modificationFormula != "-e" && modificationFormula != "+e")
            {
                if (!modificationFormula.StartsWith("-") && !string.IsNullOrEmpty(modificationFormula))
                {
                    baseMolecule += "+";
                }
                baseMolecule += modificationFormula;
            }

            var chargeCount = string.Empty;
            // A magnitude of 1 is written as a bare sign, without the digit.
            if (Z != 0 && Math.Abs(Z) != 1)
            {
                chargeCount = Math.Abs(Z).ToString();
            }
            if (Z > 0)
            {
                chargeCount += "+";
            }
            else if (Z < 0)
            {
                chargeCount += "-";
            }

            return "[" + baseMolecule + "]" + chargeCount;
        }

        /// <summary>
        /// Unlike the IUPAC form, this uses parentheses, keeps electron formulas and puts the sign
        /// before the count, as in "(2M+H)+" or "(M+2H)+2". When the formula is empty and |Z| = 1,
        /// the parentheses are dropped, giving "M+" or "M-".
        /// </summary>
        public string GetShorthandIonFormula()
        {
            var baseCount = BaseCount;
            var baseMolecule = (baseCount == 1) ? "M" : baseCount + "M";
            var modificationFormula = GetModificationFormula();
            if (!string.IsNullOrEmpty(modificationFormula))
            {
                if (!modificationFormula.StartsWith("-"))
                {
                    baseMolecule += "+";
                }
                baseMolecule += modificationFormula;
            }

            var chargeCount = string.Empty;
            if (Z != 0 && Math.Abs(Z) != 1)
            {
                chargeCount = Math.Abs(Z).ToString();
            }
            if (Z > 0)
            {
                chargeCount = "+" + chargeCount;
            }
            else if (Z < 0)
            {
                chargeCount = "-" + chargeCount;
            }

            var result = "(" + baseMolecule + ")" + chargeCount;
            if (result == "(M)+")
            {
                result = "M+";
            }
            else if (result == "(M)-")
            {
                result = "M-";
            }
            return result;
        }


        /// <summary>
        /// Returns empty when there are no units, so callers can skip adding "+".
        /// </summary>
        internal string GetModificationFormula()
        {
            if (m_modifications == null || m_modifications.Count == 0)
            {
                return string.Empty;
            }
            return ModifiedMoleculeUtil.GetFormula(m_modifications, ModifiedMoleculeUtil.ChargeStatus.Either);
        }

        #region Object override

        /// <summary>
        /// A non-MoleculeModifier argument becomes null, which the typed Equals rejects.
        /// </summary>
        public override bool Equals(object another)
        {
            var modifier = another as MoleculeModifier;

            return Equals(modifier);
        }

        /// <summary>
        /// The object casts compare references, which avoids recursing into this operator. The
        /// first check also makes two nulls equal.
        /// </summary>
        public static bool operator ==(MoleculeModifier m1, MoleculeModifier m2)
        {
            if ((object)m1 == (object)m2)
            {
                return true;
            }
            if ((object)m1 == null)
            {
                return false;
            }

            return m1.Equals(m2);
        }

        public static bool operator !=(MoleculeModifier m1, MoleculeModifier m2)
        {
            return !(m1 == m2);
        }

        /// <summary>
        /// Sums unit hash × count. Addition does not depend on dictionary order, so equal modifiers
        /// hash alike. The base count is not used, so [M+H] and [2M+H] get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            var modifications = m_modifications;
            if (modifications == null)
            {
                return 0;
            }

            var hashcode = 0;
            foreach (var unit in modifications.Keys)
            {
                hashcode += unit.GetHashCode() * modifications[unit];
            }
            return hashcode;
        }

        #endregion

        /// <summary>
        /// Equal when the base counts match and both dictionaries have the same keys with the same
        /// counts. Key order does not matter.
        /// </summary>
        public bool Equals(MoleculeModifier another)
        {
            if ((object)this == (object)another)
            {
                return true;
            }

            if ((object)another == null)
            {
                return false;
            }

            if (BaseCount != another.BaseCount)
            {
                return false;
            }

            var m1 = m_modifications;
            var m2 = another.m_modifications;
            var count = m1.Count;
            if (count != m2.Count)
            {
                return false;
            }

            foreach (var unit in m1.Keys)
            {
                if (!m2.ContainsKey(unit))
                {
                    return false;
                }
                if (m2[unit] != m1[unit])
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// The layout is the base count as a ushort, then the unit count as a ushort, then for each
        /// unit its formula string, charge and count. A null modifier is written as a single ushort
        /// 0, which BinaryRead treats as null.
        /// </summary>
        public static void BinaryWrite(BinaryWriter writer, MoleculeModifier modifier)
        {
            if (modifier == null)
            {
                writer.Write((ushort) 0);
                return;
            }
            writer.Write((ushort) modifier.BaseCount);
            var dictionary = modifier.Modifications;
            var countModifiers = dictionary == null ? 0 : dictionary.Count;
            writer.Write((ushort) countModifiers);
            if (dictionary != null)
            {
                foreach (var unit in dictionary.Keys)
                {
                    // The field order and types must match the ReadString, ReadInt16 and
                    // ReadUInt16 sequence in BinaryRead.
                    writer.Write(unit.Formula);
                    writer.Write(unit.Z);
                    writer.Write(dictionary[unit]);
                }
            }
        }

        /// <summary>
        /// A leading 0 returns null without reading anything more. Otherwise the units are rebuilt
        /// into a new dictionary, and the ushort base count is narrowed back to byte.
        /// </summary>
        public static MoleculeModifier BinaryRead(BinaryReader reader)
        {
            var countBases = reader.ReadUInt16();
            if (countBases == 0)
            {
                return null;
            }
            var dictionary = new Dictionary<ModificationUnit, ushort>();
            var countModifiers = reader.ReadUInt16();
            for (var i = 0; i < countModifiers; i++)
            {
                var formula = reader.ReadString();
                var z = reader.ReadInt16();
                var count = reader.ReadUInt16();
                var unit = new ModificationUnit(formula, z);
                dictionary.Add(unit, count);
            }
            return new MoleculeModifier((byte) countBases, dictionary);
        }
    }
}
