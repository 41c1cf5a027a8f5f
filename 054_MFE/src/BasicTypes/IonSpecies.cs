/*
 * Models an ion as a count of base molecules (the multimer number) plus a ChargeCarrier that maps
 * charge units, including zero-charge neutral gains or losses, to their counts. The constructors
 * build that carrier from a details object, from an explicit modifier and charge, from a ready
 * carrier, or by parsing a qualifier expression. The mass methods convert between ion m/z and
 * monomer mass by multiplying by |Z|, subtracting the carrier mass and dividing by the multimer
 * number, and they also run the reverse. A multimer number of 0 marks an undetermined species, for
 * which the mass methods return 0 and the formula reads "M + ?". Many members call m_chargeCarrier
 * without a null check, so they need a species that has a carrier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace BasicTypes
{
    public class IonSpecies : IMolModificationSpecies
    {
        #region IMolModificationSpecies Members

        int IMolModificationSpecies.BaseCount
        {
            get
            {
                return m_multimerNumber;
            }
        }

        /// <summary>
        /// Builds a new list on each call, with one MolModification per charge unit that copies its
        /// charge, shorthand formula and count; gives null rather than an empty list when there is
        /// no carrier.
        /// </summary>
        System.Collections.Generic.IList<IMolModification> IMolModificationSpecies.Modifications
        {
            get
            {
                if (m_chargeCarrier == null)
                    return null;
                Dictionary<ChargeUnit, ushort> chargeInfo = m_chargeCarrier.ChargeList;
                List<IMolModification> modifs = new List<IMolModification>(chargeInfo.Count);
                foreach (ChargeUnit unit in chargeInfo.Keys)
                {
                    MolModificationUnit molUnit = new MolModificationUnit();
                    molUnit.Z = unit.Z;
                    molUnit.Formula = unit.ShorthandFormula;
                    MolModification molModif = new MolModification(molUnit, chargeInfo[unit]);
                    modifs.Add(molModif);
                }
                return modifs;
            }
        }

        #endregion

        public static readonly string UnknownSpeciesMessage = "unknown ion species";

        /// <summary>
        /// Leaves the multimer number at 0 and the carrier null, so the instance is undetermined
        /// and the carrier-delegating members throw NullReferenceException on it.
        /// </summary>
        public IonSpecies()
        {
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="input"></param>
        public IonSpecies(IIonSpeciesDetails input)
        {
            this.m_multimerNumber = input.BaseCount;
            // A base count of 0 returns early with no carrier, which gives an undetermined
            // species.
            if (m_multimerNumber == 0)
                return;
            // The charge passed in is the negated electron count; for example, ElectronCount 1
            // gives a charge argument of -1.
            this.m_chargeCarrier = new ChargeCarrier(input.ModifierFormula, input.ModifierCount, -input.ElectronCount);
            string neutralLoss = input.NeutralLoss;
            // A non-blank neutral loss is trimmed, prefixed with "-" and added once as a
            // zero-charge unit; for example, " H2O " becomes "-H2O".
            if (neutralLoss != null && neutralLoss.Trim() != String.Empty)
            {
                // Add neutral loss
                string neutralFormula = "-" + neutralLoss.Trim();
                ChargeUnit neutralUnit = new ChargeUnit(neutralFormula, 0);
                m_chargeCarrier.Add(neutralUnit, 1);
            }
        }

        /// <summary>
        /// The multimer number is not checked, so passing 0 yields an undetermined species that
        /// still has a carrier.
        /// </summary>
        public IonSpecies(int multimerNumber, string modifier, int modifierCount, int z)
        {
            this.m_multimerNumber = multimerNumber;
            this.m_chargeCarrier = new ChargeCarrier(modifier, modifierCount, z);
        }

        public IonSpecies(int multimerNumber, ChargeCarrier carrier)
        {
            this.m_multimerNumber = multimerNumber;
            this.m_chargeCarrier = carrier;
        }

        public IonSpecies(string QualExpression, int z)
        {
            string aString, lossString;
            byte baseCount;
            QualSpeciesExpressionUtilities.Parse(QualExpression, out baseCount, out aString, out lossString);
            m_multimerNumber = (int)baseCount;
            ushort count;
            // The anchor text is parsed with the requested charge z, and its parsed count becomes
            // the carrier's count.
            ChargeUnit anchorMod = QualSpeciesExpressionUtilities.Parse(aString, z, out count);
            m_chargeCarrier = new ChargeCarrier(anchorMod, count);
            if (lossString!=null && lossString!="")
            {
                // The loss is parsed with charge 0, and the count this parse writes is ignored,
                // because the loss is always added once.
                ChargeUnit lossMod = QualSpeciesExpressionUtilities.Parse(lossString, 0, out count);
                m_chargeCarrier.Add(lossMod, 1);
            }
        }

        public Dictionary<ChargeUnit, ushort> ChargeList
        {
            get
            {
                // Null without a carrier; otherwise it is the carrier's own ChargeList property.
                if (m_chargeCarrier == null)
                    return null;
                return m_chargeCarrier.ChargeList;
            }
        }

        /// <summary>
        /// Holds the units whose Z is 0; gives an empty list when there is no carrier, unlike
        /// ChargeList, which gives null.
        /// </summary>
        public ICollection<ChargeUnit> NeutralModifications
        {
            get
            {
                List<ChargeUnit> neutralUnits = new List<ChargeUnit>();
                if (m_chargeCarrier == null)
                    return neutralUnits;
                IDictionary<ChargeUnit, ushort> chargeInfo = m_chargeCarrier.ChargeList;
                foreach (ChargeUnit unit in chargeInfo.Keys)
                {
                    if (unit.Z == 0)
                        neutralUnits.Add(unit);
                }
                return neutralUnits;
            }
        }

        /// <summary>
        /// The complement of NeutralModifications: only the units whose Z is not zero.
        /// </summary>
        internal ICollection<ChargeUnit> GetChargedChargeCarriers()
        {
            List<ChargeUnit> chargedUnits = new List<ChargeUnit>();
            if (m_chargeCarrier == null)
                return chargedUnits;
            IDictionary<ChargeUnit, ushort> chargeInfo = m_chargeCarrier.ChargeList;
            foreach (ChargeUnit unit in chargeInfo.Keys)
            {
                if (unit.Z != 0)
                    chargedUnits.Add(unit);
            }
            return chargedUnits;
        }

        public void AddChargeUnit(ChargeUnit unit, ushort count)
        {
            // Throws NullReferenceException when the species has no carrier.
            m_chargeCarrier.Add(unit, count);
        }
        
        public Molecule NeutralLoss
        {
            get
            {
                // Without a carrier the result is a new empty Molecule, not null.
                if (m_chargeCarrier == null) // default value
                    return new Molecule();

                return m_chargeCarrier.NeutralLoss;
            }
        }

        public bool IsProtonated
        {
            get
            {
                // This and the flag members below delegate without a null guard, so they need a
                // carrier.
                return m_chargeCarrier.IsProtonated;
            }
        }

        public bool IsElectronCharged
        {
            get
            {
                return m_chargeCarrier.IsElectronCharged;
            }
        }

        public bool AnchorSignificant
        {
            set
            {
                m_chargeCarrier.AnchorSignificant= value;
            }
        }

        public bool HasSingleKindAndSimpleChargeUnit
        {
            get
            {
                return m_chargeCarrier.HasSingleKindAndSimpleChargeUnit;
            }
        }

        /// <summary>
        /// E.g.: "M + 1H"
        /// </summary>
        public string ShorthandSpeciesFormula
        {
            get
            {
                if (IsInUndeterminedState)
                    return "M + ?";

                #region base part
                // For example, multimer 2 gives "2M" and multimer 1 gives "M".
                string baseString = (m_multimerNumber == 1) ? "M" : m_multimerNumber + "M";
                #endregion

                #region ion part
                string modificationString = ShorthandModificationFormula;
                if (modificationString == "" || modificationString == null)
                    return baseString;
                // A plus sign goes in only when the modification does not already begin with "-",
                // so "H" gives "M+H" while "-H" gives "M-H".
                if (!modificationString.StartsWith("-"))
                    baseString += "+";
                baseString += modificationString;
                #endregion

                return baseString;
            }
        }

        public string ShorthandModificationFormula
        {
            get
            {
                // Both a missing carrier and a null carrier formula give an empty string, which
                // ShorthandSpeciesFormula treats as "no ion part".
                if (m_chargeCarrier == null)
                    return String.Empty;
                if (m_chargeCarrier.ShorthandFormula == null)
                    return String.Empty;
                return m_chargeCarrier.ShorthandFormula.Trim();
            }
        }

        public uint ChargeCount
        {
            get
            {
                // The absolute value of Z; for example, Z = -3 gives 3.
                int z = Z;
                if (z < 0)
                    return (uint)-z;
                else
                    return (uint)z;
            }
        }

        public static IonSpecies CreateDefaultIonSpecies(int precursorZ, SpectrumSetMetadata.MSSourceType ionSource)
        {
            // Only the ESI source is accepted; every other source type throws a plain Exception.
            switch (ionSource)
            {
                case SpectrumSetMetadata.MSSourceType.ESI:
                    break;
                default:
                    throw new Exception();
            }

            #region mz charge unit and clarification
            ChargeCarrier carrier = null;
            // A positive charge uses ProtonGain1 with count z, and zero or a negative charge uses
            // ProtonLoss1 with count -z; for example, -2 gives two proton losses and 0 gives a
            // ProtonLoss1 count of 0.
            if (precursorZ > 0)
            {
                carrier = new ChargeCarrier(ChargeUnit.ProtonGain1, (ushort)precursorZ);
            }
            else
            {
                carrier = new ChargeCarrier(ChargeUnit.ProtonLoss1, (ushort)-precursorZ);
            }
            #endregion

            return new IonSpecies(1, carrier);
        }

        
        public static IonSpecies CreateBase(int z, Ionization.ChargeType chargeType)
        {
            string formula = null;
            int count = 0;
            // Electron charging passes no formula and count 0 with charge z, and Proton passes "H"
            // with count z; any other charge type falls through with the same values as Electron.
            switch (chargeType)
            {
                case Ionization.ChargeType.Electron:
                    formula = null;
                    count = 0;
                    break;
                case Ionization.ChargeType.Proton:
                    formula = "H";
                    count = z;
                    break;
                default:
                    break;
            }
            return new IonSpecies(1, formula, count, z);
        }

        
        public double CalculateMonomerLowestIsotopeMass(double ionMZ)
        {
            if (IsInUndeterminedState)
                return 0;

            double totalLowestIsotopeMass = CalculateIonLowestIsotopeMass(ionMZ);
            // For example, m/z 500 at Z 2 gives ion mass 1000; with carrier mass c and multimer 2
            // the monomer mass is (1000 - c) / 2.
            double monomerLowestIsotopeMass = (totalLowestIsotopeMass - ChargeCarrierLowestIsotopeMass) / m_multimerNumber;
            return monomerLowestIsotopeMass;
        }

        /// <summary>
        /// Mass here is regarded as lowest isotope mass
        /// </summary>
        /// <param name="ionMZ"></param>
        /// <returns></returns>
        public double CalculateIonLowestIsotopeMass(double ionMZ)
        {
            if (IsInUndeterminedState)
                return 0;

            int z = Z;
            // An uncharged species returns the m/z as the mass; for a charged one this is only m/z
            // times |Z|, with no carrier mass taken off here.
            if (z == 0)
                return ionMZ;

            int absZ = (z > 0) ? z : -z;
            return ionMZ * absZ;
        }

        /// <summary>
        /// gets the monoisotopic mass of the monomer from the ion m/z
        /// </summary>
        /// <param name="ionMZ"></param>
        /// <returns></returns>
        public double CalculateMonomerMonoisotopicMass0(double ionMZ)
        {
            if (IsInUndeterminedState)
                return 0;

            int z = Z;
            // For Z 0 this returns ionMZ unchanged, with neither the carrier subtraction nor the
            // multimer division applied.
            if (z == 0)
                return ionMZ;
            int absZ = (z > 0) ? z : -z;
            double ionMass = ionMZ * absZ;
            // Uses the carrier's monoisotopic mass rather than its lowest-isotope mass.
            double residueMass = (ionMass - ChargeCarrierMonoisotopicMass) / m_multimerNumber;
            return residueMass;
        }

        public double CalculateMonoisotopicMZ(double monomerMonoisotopicMass)
        {
            // Runs the reverse of CalculateMonomerMonoisotopicMass0: the monomer mass times the
            // multimer number, plus the carrier mass, divided by |Z|. For example, monomer 999,
            // multimer 1, carrier mass c and Z 1 give 999 + c. It reads m_chargeCarrier.Z
            // directly, so a carrier is required.
            double ionMass = monomerMonoisotopicMass * m_multimerNumber + ChargeCarrierMonoisotopicMass;
            int charge = m_chargeCarrier.Z;
            if (charge == 0)
                return ionMass;
            return ionMass / ((charge > 0) ? charge : -charge);
        }

        public double CalculateLowestIsotopeMZ(double monomerLowestIsotopeMass)
        {
            // The same reverse calculation as CalculateMonoisotopicMZ, but with lowest-isotope
            // masses.
            double ionMass = monomerLowestIsotopeMass * m_multimerNumber + ChargeCarrierLowestIsotopeMass;
            int charge = m_chargeCarrier.Z;
            if (charge == 0)
                return ionMass;
            return ionMass / ((charge > 0) ? charge : -charge);
        }

        public double ChargeCarrierLowestIsotopeMass
        {
            get
            {
                // 0 without a carrier, so the monomer formulas then subtract nothing.
                if (m_chargeCarrier == null)
                    return 0;
                return m_chargeCarrier.LowestIsotopeMass;
            }
        }

        private double ChargeCarrierMonoisotopicMass
        {
            get
            {
                if (m_chargeCarrier == null)
                    return 0;
                return m_chargeCarrier.MonoisotopicMass0;
            }
        }

        public int MultimerNumber
        {
            get
            {
                return m_multimerNumber;
            }
        }

        /// <summary>
        /// gets the charge in SpeciesString
        /// </summary>
        public int Z
        {
            get
            {
                // 0 without a carrier, which the mass methods treat as uncharged.
                if (m_chargeCarrier == null)
                    return 0;
                return m_chargeCarrier.Z;
            }
        }

        /// <summary>
        /// gets Molecular from SpeciesString
        /// </summary>
        /// <returns></returns>
        public Molecule GetMoleculeOfTotalIon(Molecule baseMolecule)
        {
            // Composition is base molecule times the multimer number, plus the carrier's gain part
            // once, minus its loss part once. It requires a carrier.
            Molecule result = new Molecule();
            result.Add(baseMolecule, m_multimerNumber);
            Molecule gains;
            Molecule losses;
            m_chargeCarrier.GetGainAndLossParts(true, out gains, out losses);

            result.Add(gains, 1);
            result.Add(losses, -1);
            return result;
        }

        public Dictionary<Molecule, ushort> GetChargeCarrierGains()
        {
            return m_chargeCarrier.GetGainPart();
        }

        public Dictionary<Molecule, ushort> GetChargeCarrierLosses()
        {
            return m_chargeCarrier.GetLossPart();
        }

        public bool HasNonAnchorChargeUnit
        {
            get
            {
                return m_chargeCarrier.HasNonAnchorChargeUnit;
            }
        }

        /// <summary>
        /// if m_chargeCarrier==null, formula="?" and count=1
        /// </summary>
        /// <param name="formula"></param>
        /// <param name="count"></param>
        public void GetModifierUnitAndCount(out string formula, out int count)
        {
            // Without a carrier the output is formula "?" with count 1, as the summary states, so
            // callers always receive values.
            if (m_chargeCarrier == null)
            {
                count = 1;
                formula = "?";
                return;
            }
            m_chargeCarrier.GetModifierUnitAndCount(out formula, out count);
        }

        public bool IsInUndeterminedState
        {
            get
            {
                // Only the multimer number decides this; whether a carrier is present is not
                // considered.
                return m_multimerNumber == 0;
            }
        }

        public override int GetHashCode()
        {
            // The carrier's hash plus the multimer number, with 0 standing in for the hash when
            // there is no carrier.
            int totalChargeHashCode = (m_chargeCarrier == null) ? 0 : m_chargeCarrier.GetHashCode();
            return totalChargeHashCode + m_multimerNumber;
        }

        public override bool Equals(object another)
        {
            // An argument that is not an IonSpecies becomes null through "as", so this returns
            // false.
            IonSpecies anotherIon = another as IonSpecies;
            return Equals(anotherIon);
        }

        public static bool operator == (IonSpecies ion1, IonSpecies ion2)
        {
            // ReferenceEquals avoids recursing into this operator: both null gives true, only the
            // left null gives false, and otherwise Equals(IonSpecies) decides, which returns false
            // for a null right side.
            if (Object.ReferenceEquals(ion1, ion2))
                return true;
            if (Object.ReferenceEquals(ion1, null))
                return false;
            return ion1.Equals(ion2);
        }

        public static bool operator != (IonSpecies ion1, IonSpecies ion2)
        {
            return !(ion1 == ion2);

        }

        public bool Equals(IonSpecies another)
        {
            // This null test goes through the overloaded ==, which settles a null argument by
            // reference checks, so it ends without looping back here.
            if (another==null)
                return false;
            if (m_multimerNumber != another.m_multimerNumber)
                return false;            
            // Carriers are compared with the != operator as ChargeCarrier defines it, so two
            // species are equal only when their multimer numbers match and that comparison finds
            // the carriers equal.
            if (this.m_chargeCarrier != another.m_chargeCarrier)
                return false;
            return true;
        }

        #region private section
        /// <summary>
        /// The count of base molecules in the ion; 0 is the undetermined state.
        /// </summary>
        private int m_multimerNumber;
        /// <summary>
        /// Null after the default constructor, after a details object with base count 0, or when a
        /// null carrier is passed in.
        /// </summary>
        private ChargeCarrier m_chargeCarrier;
        #endregion
    }
}
