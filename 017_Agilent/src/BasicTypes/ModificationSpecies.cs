/*
 * Describes an ion species as a base count plus a collection of modification units, each with a
 * charge per unit and a signed count. Instances come from a single unit, from a CEF-style text
 * expression, from a default charge carrier for a charge state, from an older species description,
 * or from a binary stream written by BinaryWrite. A base count of zero marks the species as
 * undetermined, and its modification collection may then be null. BinaryRead expects exactly the
 * field order BinaryWrite produces, starting with the version number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using A = Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Biochemistry;

namespace BasicTypes
{
    public class ModificationSpecies : Agilent.MassSpectrometry.DataAnalysis.IModificationSpecies
    {
        /// <summary>
        /// Text kept with the class for use outside this file; nothing in this class reads it.
        /// </summary>
        public static readonly string UnknownSpeciesMessage = "unknown ion species";
        public static A.IModificationSpecies ProtonGain;
        /// <summary>
        /// The four shared species are built once in the static constructor, each holding one unit
        /// counted once with a base count of 1.
        /// </summary>
        public static A.IModificationSpecies ProtonLoss;
        public static A.IModificationSpecies ElectronGain;
        public static A.IModificationSpecies ElectronLoss;

        /// <summary>
        /// Null after the default constructor or an old-style source with base count 0, and the
        /// Modifications property then returns null.
        /// </summary>
        ModificationUnitCollection m_modifications;
        /// <summary>
        /// Zero means undetermined; every constructor that builds units sets it to 1 or to a value
        /// from its source.
        /// </summary>
        byte m_baseCount;

        /// <summary>
        /// Written first by BinaryWrite; BinaryRead throws on any other value, so changing the
        /// layout needs a new number.
        /// </summary>
        const int CurrentVersion = 0;

        #region construction
        static ModificationSpecies()
        {
            ProtonGain = new ModificationSpecies(ModificationUnit.ProtonGain, 1);
            ProtonLoss = new ModificationSpecies(ModificationUnit.ProtonLoss, 1);
            ElectronGain = new ModificationSpecies(ModificationUnit.ElectronGain, 1);
            ElectronLoss = new ModificationSpecies(ModificationUnit.ElectronLoss, 1);
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public ModificationSpecies()
        {
            // The collection stays null, so the species reports IsInUndeterminedState and
            // Modifications returns null.
            m_baseCount = 0;
        }
        /// <summary>
        /// Contructor to be used when the target instance is to be reloaded from a file
        /// </summary>
        /// <param name="baseCount"></param>
        /// <param name="modifications"></param>
        public ModificationSpecies(byte baseCount, ModificationUnitCollection modifications)
        {
            m_baseCount = baseCount;
            // The caller's collection reference is stored as is, so later changes to it show
            // through this instance.
            m_modifications = modifications;
        }
        /// <summary>
        ///  Constructor for a modification unit of constant monoisotopic mass gain (or loss)
        /// </summary>
        /// <param name="modificationUnit">formula for modification unit</param>
        /// <param name="zPerUnit"></param>
        /// <param name="unitCount"></param>
        [CLSCompliant(false)]
        public ModificationSpecies(string modificationUnit, short zPerUnit, ushort unitCount)
        {
            m_baseCount = 1;
            A.IModificationUnit unit = new ModificationUnit(modificationUnit, zPerUnit);
            m_modifications = new ModificationUnitCollection();
            m_modifications.Add(unit, unitCount); 
        }
        /// <summary>
        ///  Constructor for a modification unit of constant monoisotopic mass gain (or loss)
        /// </summary>
        /// <param name="modificationUnit">modification unit</param>
        /// <param name="unitCount"></param>
        [CLSCompliant(false)]
        public ModificationSpecies(A.IModificationUnit modificationUnit, ushort unitCount)
        {
            m_baseCount = 1;
            m_modifications = new ModificationUnitCollection();
            m_modifications.Add(modificationUnit, unitCount); 
        } 
        public ModificationSpecies(A.IIonSpeciesDetails oldStyle)
        {
            m_baseCount = (byte)oldStyle.BaseCount;
            // An undetermined source yields no modifications at all, and any neutral loss is
            // ignored.
            if (m_baseCount == 0) return;

            int totalZ = -oldStyle.ElectronCount; // MSD Chemstation signed opposite as Agilent.MassSpectrometry.DataAnalysis.ModificationSpecies
            // this way, z > 0 corresponds to protonation and so forth
            m_modifications = ParseOldStyle(oldStyle.ModifierFormula, oldStyle.ModifierCount, totalZ);

            string neutralLoss = oldStyle.NeutralLoss;
            // The neutral loss becomes a zero-charge unit whose formula is negated with a leading
            // "-", counted once; for example "H2O" is stored as "-H2O".
            if (neutralLoss != null && neutralLoss.Trim() != string.Empty)
            {
                A.IModificationUnit neutral = new ModificationUnit("-" + neutralLoss.Trim(), 0);
                m_modifications.Add(neutral, 1);
            }
        }
        #endregion
        #region Properties
        public override byte BaseCount
        {
            get { return m_baseCount; }
        }
        public override IDictionary<A.IModificationUnit, short> Modifications
        {
            get { return m_modifications == null ? null : m_modifications.Modifications; }
        }
        public override bool IsInUndeterminedState
        {
            get { return m_baseCount == 0; }
        }
        #endregion
        #region Constructing
        /// <summary>
        /// The isotope index is split off after the last "+" only when ContainsIsotopeIndex finds a
        /// second plus sign, e.g. "M+H+1" gives the expression "M+H" and isotope index 1, while
        /// "M+H" keeps the whole text and index 0. The rest is split into multimer number and
        /// adduct formula, and the adduct carries the full charge z.
        /// </summary>
        public static A.IModificationSpecies ParseCefFormat(string CefFormat, int z, out byte isotopeIndex)
        {
            if (CefFormat.Contains("["))
                throw new Exception("neutal modification not handled");
            string numberAndAdductFormulae = null;
            isotopeIndex = 255; // special number
            if (ContainsIsotopeIndex(CefFormat))
            {
                int last_plus = CefFormat.LastIndexOf("+");
                numberAndAdductFormulae = CefFormat.Substring(0, last_plus);
                isotopeIndex = byte.Parse(CefFormat.Substring(last_plus + 1));
            }
            else
            {
                numberAndAdductFormulae = CefFormat;
                isotopeIndex = 0;
            }
            string adductFormulae;
            byte multimerNumber;
            QualSpeciesExpressionUtilities.ParseMultimerNumberAndAdducts(numberAndAdductFormulae, out multimerNumber, out adductFormulae);
            ModificationUnitCollection adductCharge = CreateChargeCarrier(z, adductFormulae, null);
            return new ModificationSpecies(multimerNumber, adductCharge);
        }
        private static bool ContainsIsotopeIndex(string text)
        {
            // M can appear in adducts so can't just do lastinstance, examples: 
            //		M+CO2H-H+a+45Ca
            //		X+45Ca+1.0011
            int index_of_m = text.IndexOf("M+"); // look for M+
            // The search starts two characters after "M+"; if "M+" is absent the start is index 1.
            // Traced: "M+H" finds no plus and returns false, "M+H+1" finds one at index 3, and
            // "2M+H+1" finds one at index 4.
            int plus_after_m = text.IndexOf('+', index_of_m + 2); // look for plus after M+
            return plus_after_m > 1;
        }
        public static A.IModificationSpecies CreateDefaultIonSpecies(int z, A.MassHunter.SpectrumSetMetadata.MSSourceType ionSource)
        {
            // Only electrospray sources are accepted; any other source type throws.
            if (ionSource != A.MassHunter.SpectrumSetMetadata.MSSourceType.ESI)
                throw new Exception();
            ushort absZ = (ushort)Math.Abs(z);
            // Positive z gives |z| proton gains; zero or negative z gives |z| proton losses, so z
            // = -2 yields two proton losses.
            if (z > 0)
                return new ModificationSpecies(ModificationUnit.ProtonGain, absZ);
            else 
                return new ModificationSpecies(ModificationUnit.ProtonLoss, absZ);
        }
        public static A.IModificationSpecies CreateDefaultIonSpecies(int z, IonizationChargeType chargeType)
        {
            string modification = null;
            // Proton charging uses "H" or "-H" as the unit formula, while electron charging uses
            // an empty formula so the charge alone accounts for the mass change.
            switch (chargeType)
            {
                case IonizationChargeType.Proton:
                    modification = z >= 0 ? "H" : "-H";
                    break;
                case IonizationChargeType.Electron:
                    modification = string.Empty;
                    break;
                default:
                    throw new ApplicationException();
            }

            // Each unit carries a single charge whose sign follows z; e.g. z = -3 with proton
            // charging gives unit "-H", charge -1, count 3.
            short unitCharge = (short)(z > 0 ? 1 : -1);
            ushort unitCount = (ushort)Math.Abs(z);
            return new ModificationSpecies(modification, unitCharge, unitCount);
        }
        internal static ModificationUnitCollection CreateChargeCarrier(int z, string chargedModification, string neutralModification)
        {
            ModificationUnitCollection modifications = new ModificationUnitCollection();
            ushort di;
            // The parser returns the unit count through di, so the charged part may hold several
            // units sharing the total charge z.
            A.IModificationUnit partOne = QualSpeciesExpressionUtilities.Parse(chargedModification, z, out di);
            modifications.Add(partOne, di);
            if (neutralModification != null && neutralModification != string.Empty)
            {
                // The neutral part is parsed with zero charge and always added once; its returned
                // count is not used.
                A.IModificationUnit partDeux = QualSpeciesExpressionUtilities.Parse(neutralModification, 0, out di);
                modifications.Add(partDeux, 1);
            }
            return modifications;
        }
        #endregion
        #region IO
        public void BinaryWrite(BinaryWriter writer)
        {
            writer.Write(CurrentVersion);
            writer.Write(m_baseCount);
            IDictionary<A.IModificationUnit, short> tmp = m_modifications == null ? null : m_modifications.Modifications;
            // A null collection is written as zero entries, so reading it back gives an empty
            // collection rather than null.
            int length = tmp == null ? 0 : tmp.Count;
            writer.Write(length);
            if (tmp != null)
            {
                // Each entry is written as formula, unit charge, then signed count, matching the
                // per-entry reads in BinaryRead.
                foreach (A.IModificationUnit unit in tmp.Keys)
                {
                    writer.Write(unit.Formula);
                    writer.Write(unit.Z);
                    writer.Write(tmp[unit]);
                }
            }
        }
        public void BinaryRead(BinaryReader reader)
        {
            int version = reader.ReadInt32();
            if (version != CurrentVersion)
                throw new Exception();
            m_baseCount = reader.ReadByte();
            // Existing state is replaced; entries go straight into the Modifications dictionary as
            // formula, Int16 charge and Int16 count.
            m_modifications = new ModificationUnitCollection();
            int length = reader.ReadInt32();
            for (int i = 0; i < length; i++)
            {
                string unitFormula = reader.ReadString();
                short unitZ = reader.ReadInt16();
                short unitAmount = reader.ReadInt16();
                ModificationUnit unit = new ModificationUnit(unitFormula, unitZ);
                m_modifications.Modifications.Add(unit, unitAmount);
            }
        }
        #endregion
        #region Translation from Old-Style
        static ModificationUnitCollection ParseOldStyle(string unitBaseFormula, int baseAmount, int totalZ)
        {
            ModificationUnitCollection modifications = new ModificationUnitCollection();
            // With no base amount, a single empty-formula unit carries all of the charge: sign
            // from totalZ, with zero treated as negative, and count |totalZ|.
            if (baseAmount == 0)
            {
                int sign = totalZ > 0 ? 1 : -1;
                A.IModificationUnit undetermined = new ModificationUnit("", (short)sign);
                modifications.Add(undetermined, (ushort)System.Math.Abs(totalZ));
                return modifications;
            }
            // The charge must split evenly across the units; e.g. totalZ 2 with baseAmount 2 gives
            // unit charge 1, while totalZ 3 with baseAmount 2 reaches the throw below.
            if (totalZ % baseAmount == 0)
            {
                // validize formula
                if (unitBaseFormula != null)
                {
                    unitBaseFormula = unitBaseFormula.Trim();
                    Agilent.MassSpectrometry.DataAnalysis.Molecule mol = Molecule.ParseComplex(unitBaseFormula);
                    // An empty formula is allowed; any other text the molecule parser rejects
                    // throws, and parsed formulas are rewritten in Hill order.
                    if (mol == null && unitBaseFormula != string.Empty)
                        throw new Exception("illegal formula for modifier");
                    if (mol != null)
                        unitBaseFormula = mol.HillFormula;
                }
                ushort unitCount = (ushort)(baseAmount >= 0 ? baseAmount : -baseAmount);
                // unitCount is positive, so the unit charge keeps the sign of totalZ even when
                // baseAmount is negative.
                int unitZ = totalZ / unitCount;
                A.IModificationUnit modification = null;
                if (baseAmount >= 0)
                {
                    modification = new ModificationUnit(unitBaseFormula, (short)unitZ);
                }
                else
                {
                    // A negative base amount is expressed as a unit with every sign in its formula
                    // swapped, using "*" and "/" as placeholders so the two replacements do not
                    // undo each other; "H" becomes "+H", then "*H", then "-H".
                    string negatedFormula = unitBaseFormula.Trim();
                    if (!negatedFormula.StartsWith("+") && !negatedFormula.StartsWith("-")) 
                        negatedFormula = "+" + negatedFormula;
                    negatedFormula = negatedFormula.Replace("+", "*");
                    negatedFormula = negatedFormula.Replace("-", "/");
                    negatedFormula = negatedFormula.Replace("*", "-");
                    negatedFormula = negatedFormula.Replace("/", "+");
                    // A leading "+" left by the swap is dropped, so "-X+Y" style input becomes
                    // "X-Y".
                    negatedFormula = negatedFormula.TrimStart(new char[] { '+' });
                    modification = new ModificationUnit(negatedFormula, (short)unitZ);
                }
                modifications.Add(modification, unitCount);
            }
            else
            {
                throw new Exception();
            }
            return modifications;
        }
        #endregion
    }
}
