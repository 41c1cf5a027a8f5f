/*
 * Models the charged part of an ion species. A ChargeUnit is one charging step: a gained neutral
 * molecule, a lost neutral molecule and an electron surplus, where z is the negated surplus. A
 * ChargeCarrier keeps a multiset of such units with counts. It multiplies each unit's mass, charge
 * and formula by its count and adds them up, and it sorts the mix into adduct or deduct so a
 * caller can get one modifier formula and count. ChargeUnit reads shorthand text with two
 * grammars, chosen by constructor. The carrier's dictionary merges units through ChargeUnit.Equals
 * and GetHashCode.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Biochemistry;

namespace BasicTypes
{
    /// <summary>
    /// A collection of charge units with counts. Its charge, masses and formula are the
    /// count-weighted sums over the units.
    /// </summary>
    public class ChargeCarrier
    {
        /// <summary>
        /// Maps each distinct unit to how often it occurs. Keys are compared with
        /// ChargeUnit.Equals. When anchor significance is on, two units that differ only in their
        /// anchor flag stay separate keys.
        /// </summary>
        private Dictionary<ChargeUnit, ushort> m_charges = new Dictionary<ChargeUnit, ushort>(1);

        /// <summary>
        /// Merges the count into an existing equal unit or adds a new key. For example, Add(H,2)
        /// followed by Add(H,3) leaves H with 5.
        /// </summary>
        public void Add(ChargeUnit charge, ushort count)
        {
            if (m_charges.ContainsKey(charge))
            {
                // The sum is cut to 16 bits, so 65535 + 1 wraps to 0.
                m_charges[charge] = (ushort)(count + m_charges[charge]);
            }
            else
            {
                m_charges.Add(charge, count);
            }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. Any change a caller makes alters this carrier's
        /// charge, mass and equality.
        /// </summary>
        public Dictionary<ChargeUnit, ushort> ChargeList
        {
            get { return m_charges; }
        }

        /// <summary>
        /// Pushes the flag into every unit. Because ChargeUnit.Equals reads that flag, this changes
        /// how keys compare here and against other carriers.
        /// </summary>
        public bool AnchorSignificant
        {
            set
            {
                foreach (ChargeUnit charge in this.m_charges.Keys)
                {
                    charge.AnchorSignificant = value;
                }
            }
        }

        /// <summary>
        /// True only when there is exactly one kind of unit and it matches a single proton gain or
        /// loss. IsSameTypeAs ignores anchor flags, so anchored and plain proton units both
        /// qualify.
        /// </summary>
        public bool IsProtonated
        {
            get
            {
                if (this.m_charges.Count > 1)
                {
                    return false;
                }
                m_charges.Keys.GetEnumerator().MoveNext();
                ChargeUnit charge = null;
                // Leaves the sole key in charge. On an empty carrier it stays null, so the result
                // is false.
                foreach (ChargeUnit ckey in this.m_charges.Keys)
                {
                    charge = ckey;
                }
                return (charge != null) && (charge.IsSameTypeAs(ChargeUnit.ProtonGain1) || charge.IsSameTypeAs(ChargeUnit.ProtonLoss1));
            }
        }

        /// <summary>
        /// Same test as IsProtonated, but against the pure-electron units, whose gain and loss
        /// parts are empty.
        /// </summary>
        public bool IsElectronCharged
        {
            get
            {
                if (this.m_charges.Count > 1)
                {
                    return false;
                }
                m_charges.Keys.GetEnumerator().MoveNext();
                ChargeUnit charge = null;
                foreach (ChargeUnit ckey in this.m_charges.Keys)
                {
                    charge = ckey;
                }
                return (charge != null) && (charge.IsSameTypeAs(ChargeUnit.ElectronGain1) || charge.IsSameTypeAs(ChargeUnit.ElectronLoss1));
            }
        }

        /// <summary>
        /// Stops at the first unit whose anchor flag is false. An empty carrier gives false.
        /// </summary>
        public bool HasNonAnchorChargeUnit
        {
            get
            {
                bool retVal = false;
                foreach (ChargeUnit charge in this.m_charges.Keys)
                {
                    if (!charge.IsAnchor)
                    {
                        retVal = true;
                        break;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// First checks that all charged units agree on adduct or deduct; a Mixed unit or a
        /// disagreement throws. Adduct with one kind gives that unit's shorthand and count, e.g.
        /// {Na:2} gives "Na", 2. Several kinds give count 1 and a joined formula, e.g. "H+Na".
        /// Deduct with one kind gives the lost molecule's formula and a negative count, e.g. {-H:2}
        /// gives "H", -2. With no chemistry the result is "", 0.
        /// </summary>
        public void GetModifierUnitAndCount(out string formula, out int count)
        {
            bool valid = true;
            ChargeUnit.AdductDeductStatus status = ChargeUnit.AdductDeductStatus.None;
            ChargeUnit.AdductDeductStatus charStatus;

            foreach (ChargeUnit charge in m_charges.Keys)
            {
                // Entries with count zero and neutral units (Z == 0) play no part in the
                // adduct/deduct decision.
                if ((m_charges[charge] != 0) && (charge.Z != 0))
                {
                    charStatus = charge.TheAdductDeductStatus;
                    if (charStatus == ChargeUnit.AdductDeductStatus.Mixed)
                    {
                        valid = false;
                        break;
                    }
                    else if (charStatus != ChargeUnit.AdductDeductStatus.None)
                    {
                        // The first unit that has chemistry sets the expected status. Every later
                        // unit must match it.
                        if (status == ChargeUnit.AdductDeductStatus.None) status = charStatus;
                        if (status != charStatus)
                        {
                            valid = false;
                            break;
                        }
                    }
                }
            }
            if (!valid)
                throw new Exception("IIonSpeciesDetails cannot handle adduct/deduct mix");

            count = 0;
            formula = string.Empty;
            if (status == ChargeUnit.AdductDeductStatus.Adduct)
            {
                // Counts every key, neutral ones included. A charged unit paired with a neutral
                // one therefore falls to the joined-formula branch.
                if (this.m_charges.Count == 1)
                {
                    foreach (ChargeUnit charge in this.m_charges.Keys)
                    {
                        formula = charge.ShorthandFormula;
                        count = m_charges[charge];
                    }
                }
                else
                {
                    bool includeNeutralModification = false;
                    count = 1; //just by convention
                    formula = this.GetShorthandFormula(includeNeutralModification);
                }
            }
            else if (status == ChargeUnit.AdductDeductStatus.Deduct)
            {
                if (this.m_charges.Count == 1)
                {
                    ChargeUnit theCharge = null;
                    foreach (ChargeUnit charge in this.m_charges.Keys)
                    {
                        theCharge = charge;
                    }
                    Molecule dummy;
                    Molecule lossPart;
                    theCharge.GetNeutralPart(out dummy, out lossPart);
                    formula = lossPart.Formula;
                    // The ushort count is widened to int before negation, so a deduct of 3 reports
                    // -3.
                    count = -m_charges[theCharge];
                }
                else
                {
                    bool includeNeutralModification = false; //note: here, we do not include any disturbances than Z (we cannot produce more)
                    Molecule gainPart;
                    Molecule lossPart;
                    // Only the loss part is used. It is the sum of all charged units' losses, and
                    // the whole group is reported as one loss (count -1).
                    this.GetGainAndLossParts(includeNeutralModification, out gainPart, out lossPart);
                    formula = lossPart.Formula;
                    count = -1;
                }
            }
        }
        /// <summary>
        /// Builds two fresh molecules by adding each unit's gain and loss, multiplied by its count.
        /// Neutral units are skipped unless requested, and zero-count entries add nothing.
        /// </summary>
        public void GetGainAndLossParts(bool includeNeutralModification, out Molecule gainPart, out Molecule lossPart)
        {
            Molecule gain = new Molecule();
            Molecule loss = new Molecule();

            foreach (ChargeUnit charge in m_charges.Keys)
            {
                if (!includeNeutralModification && (charge.Z == 0)) continue;
                Molecule eGain;
                Molecule eLoss;
                charge.GetNeutralPart(out eGain, out eLoss);
                ushort count = m_charges[charge];
                if (count != 0)
                {
                    gain.Add(eGain, count);
                    loss.Add(eLoss, count);
                }
            }
            gainPart = gain;
            lossPart = loss;
        }

        /// <summary>
        /// Keys the result by each unit's gain molecule and leaves out units that gain nothing. If
        /// two units give keys the dictionary treats as equal, Dictionary.Add throws.
        /// </summary>
        public Dictionary<Molecule, ushort> GetGainPart()
        {
            Dictionary<Molecule, ushort> dict = new Dictionary<Molecule, ushort>();

            foreach (ChargeUnit charge in m_charges.Keys)
            {
                Molecule eGain;
                Molecule eLoss;
                charge.GetNeutralPart(out eGain, out eLoss);

                if (eGain != null && eGain.AtomCount > 0)
                {
                    dict.Add(eGain, m_charges[charge]);
                }
            }

            return dict;
        }

        /// <summary>
        /// Adds up only neutral units that lose something and gain nothing, each weighted by its
        /// count. Charged units and neutral gains are ignored.
        /// </summary>
        public Molecule NeutralLoss
        {
            get
            {
                Molecule neutralLoss = new Molecule();

                foreach (ChargeUnit charge in m_charges.Keys)
                {
                    if (charge.Z == 0)
                    {
                        Molecule eGain;
                        Molecule eLoss;
                        charge.GetNeutralPart(out eGain, out eLoss);

                        if (eGain == null || eGain.AtomCount <= 0)
                        {
                            neutralLoss.Add(eLoss, m_charges[charge]);
                        }
                    }
                }

                return neutralLoss;
            }
        }

        /// <summary>
        /// Mirror of GetGainPart for lost molecules. The same duplicate-key rule applies.
        /// </summary>
        public Dictionary<Molecule, ushort> GetLossPart()
        {
            Dictionary<Molecule, ushort> dict = new Dictionary<Molecule, ushort>();

            foreach (ChargeUnit charge in m_charges.Keys)
            {
                Molecule eGain;
                Molecule eLoss;
                charge.GetNeutralPart(out eGain, out eLoss);

                if (eLoss != null && eLoss.AtomCount > 0)
                {
                    dict.Add(eLoss, m_charges[charge]);
                }
            }

            return dict;
        }

        /// <summary>
        /// True for an empty carrier, or for a single kind whose unit only gains, only loses, or
        /// does neither. False for several kinds, or for a unit that both gains and loses.
        /// </summary>
        public bool HasSingleKindAndSimpleChargeUnit
        {
            get
            {
                if (m_charges.Count > 1) return false;
                ChargeUnit kind = null;
                foreach (ChargeUnit ckey in m_charges.Keys)
                {
                    kind = ckey;
                }
                if (kind == null) return true;
                {
                    Molecule gain;
                    Molecule loss;
                    kind.GetNeutralPart(out gain, out loss);
                    if (gain==null || gain.AtomCount == 0) return true;
                    if (loss == null || loss.AtomCount == 0) return true;
                    return false;
                }
            }
        }

        public ChargeCarrier() { }

        /// <summary>
        /// Stores the given unit instance itself as the key, with its count.
        /// </summary>
        public ChargeCarrier(ChargeUnit chargeUnit, ushort count)
        {
            m_charges.Add(chargeUnit, count);
        }

        /// <summary>
        /// Adds each unit once through Add, so equal units merge. For example, [H, H, Na] becomes
        /// {H:2, Na:1}.
        /// </summary>
        public ChargeCarrier(ICollection<ChargeUnit> units)
        {
            foreach (ChargeUnit u in units)
            {
                this.Add(u, 1);
            }
        }

        /// <summary>
        /// Builds a single-kind carrier from a modifier formula, a signed unit amount and the total
        /// charge. A zero amount makes a pure electron carrier. Otherwise totalZ must divide evenly
        /// by the amount, and each unit carries totalZ / |amount|.
        /// </summary>
        public ChargeCarrier(string unitBaseFormula, int baseAmount, int totalZ)
        {
            if (baseAmount == 0)
            {
                // Zero or negative total charge means electrons are gained. For example, totalZ -2
                // gives ElectronGain with count 2, and totalZ 3 gives ElectronLoss with count 3.
                // totalZ 0 gives ElectronGain with count 0.
                ChargeUnit unit = (totalZ <= 0) ? ChargeUnit.ElectronGain : ChargeUnit.ElectronLoss;
                ushort count = (ushort)((totalZ >= 0) ? totalZ : -totalZ);
                // Cloning keeps the shared static unit out of this carrier. The AnchorSignificant
                // setter, which changes keys, then cannot reach the static instance.
                this.m_charges.Add(unit.Clone(), count);
            }
            else
            {
                // For example, totalZ 3 with amount 2 leaves a remainder and throws.
                if ((totalZ % baseAmount) == 0)
                {
                    if (unitBaseFormula != null)
                    {
                        unitBaseFormula = unitBaseFormula.Trim();
                        // Normalises the text to a Hill formula. Blank text is allowed and stays
                        // empty, but text that does not parse throws.
                        Molecule m = Molecule.ParseComplex(unitBaseFormula);
                        if ((m == null) && (unitBaseFormula != string.Empty))
                        {
                            throw new Exception("illegal formula for modifier");
                        }
                        if (m != null) unitBaseFormula = m.HillFormula;
                    }
                    // For example, amount -2 and totalZ -2 give count 2 with z -1 per unit.
                    ushort count = (ushort)((baseAmount >= 0) ? baseAmount : -baseAmount);
                    int totalZN = totalZ / count;
                    ChargeUnit unit = null;
                    bool isAnchor = false;
                    if (baseAmount >= 0)
                    {
                        // A positive amount means the formula is gained as written. It is parsed
                        // with ChargeUnit.Parse and marked non-anchor.
                        unit = new ChargeUnit(unitBaseFormula, totalZN, isAnchor);
                    }
                    else
                    {
                        // A negative amount turns the formula into its opposite, and this step
                        // needs a non-null formula. For example, "Na-H" becomes "+Na-H" and then
                        // "-Na+H".
                        string neutralFormula = unitBaseFormula.Trim();
                        if (!(neutralFormula.StartsWith("+") || neutralFormula.StartsWith("-")))
                        {
                            neutralFormula = "+" + neutralFormula;
                        }
                        // The placeholder characters are needed: swapping + to - directly would be
                        // undone by the later - to + swap.
                        neutralFormula = neutralFormula.Replace("+", "*"); //take care they are in this order
                        neutralFormula = neutralFormula.Replace("-", "/");
                        neutralFormula = neutralFormula.Replace("*", "-");
                        neutralFormula = neutralFormula.Replace("/", "+");
                        neutralFormula = neutralFormula.TrimStart(new char[] { '+' });
                        unit = new ChargeUnit(neutralFormula, totalZN, isAnchor);
                    }
                    this.m_charges.Add(unit, count);
                }
                else
                {
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// Flips the sign of every group. For example, "H2O-H" becomes "+H2O-H" and then "-H2O+H".
        /// Null returns null.
        /// </summary>
        private static string ReverseSings(string formula)
        {
            if (formula == null)
            {
                return null;
            }
            formula = formula.Trim();
            if (!(formula.StartsWith("+") || formula.StartsWith("-")))
            {
                formula = "+" + formula;
            }
            formula = formula.Replace("+", "*"); //take care they are in this order
            formula = formula.Replace("-", "/");
            formula = formula.Replace("*", "-");
            formula = formula.Replace("/", "+");
            return formula.TrimStart(new char[]{'+'});
        }

        /// <summary>
        /// Each unit's mass times its count. For example, {ProtonGain:2} gives twice (H mass minus
        /// one electron mass).
        /// </summary>
        public double LowestIsotopeMass
        {
            get
            {
                double mass = 0.0;
                foreach (ChargeUnit charge in m_charges.Keys)
                {
                    mass += charge.LowestIsotopeMass * ((ushort)m_charges[charge]);
                }
                return mass;
            }
        }

        public double MonoisotopicMass0
        {
            get
            {
                double mass = 0.0;

                foreach (ChargeUnit charge in m_charges.Keys)
                {
                    // Same weighted sum as LowestIsotopeMass, using each unit's monoisotopic mass.
                    mass += charge.MonoistopicMass * ((ushort)m_charges[charge]);
                }

                return mass;
            }
        }

        /// <summary>
        /// For example, {ProtonGain:2, ElectronGain:1} gives 2·1 + 1·(-1) = 1.
        /// </summary>
        public int Z
        {
            get
            {
                int z = 0;

                foreach (ChargeUnit ion in m_charges.Keys)
                {
                    z += ion.Z * ((ushort)m_charges[ion]);
                }

                return z;
            }
        }

        /// <summary>
        /// Includes neutral units, unlike the adduct formula built in GetModifierUnitAndCount.
        /// </summary>
        public string ShorthandFormula
        {
            get
            {
                return this.GetShorthandFormula(true);
            }
        }
        /// <summary>
        /// Joins the units in dictionary order. A unit whose shorthand starts with "-" uses that
        /// minus as its separator; otherwise "+" goes only between groups. For example, {Na:1,
        /// -H:2} gives "Na-2H".
        /// </summary>
        private string GetShorthandFormula(bool includeNeutralModifications)
        {
            string formula = string.Empty;


            foreach (ChargeUnit charge in m_charges.Keys)
            {
                if (!includeNeutralModifications && (charge.Z == 0)) continue;
                ushort count = m_charges[charge];
                string constantPart = charge.ShorthandFormula.Trim();
                string theSign = string.Empty;
                if (constantPart.StartsWith("-"))
                {
                    theSign = "-";
                    constantPart = constantPart.Substring(1);
                }
                else if (formula != string.Empty)
                {
                    theSign = "+";
                }

                formula = AppendGroup(formula, theSign, count, constantPart);
            }
            return formula;
        }
        /// <summary>
        /// Appends sign, count (only when above 1) and group. Brackets are added when the group
        /// contains "+", or when a count multiplies more than one atom. For example, (count 2,
        /// "H2O") gives "2(H2O)", while (2, "Na") gives "2Na".
        /// </summary>
        internal static string AppendGroup(string formula, string sign, ushort count, string groupFormula)
        {
            formula += sign;
            if (count > 1)
            {
                formula = formula + count;
            }

            //beautification - add brackets only if needed
            bool doAdd = (groupFormula.Contains("+") || ((count > 1) && !IsSingleAtom(groupFormula)));
            if (doAdd)
            {
                formula += "(";
            }
            formula += groupFormula;
            if (doAdd)
            {
                formula += ")";
            }

            return formula;
        }

        /// <summary>
        /// True for one character, or for an uppercase letter followed by a lowercase one. For
        /// example, "Na" is true, while "H2" and "NH" are false.
        /// </summary>
        private static bool IsSingleAtom(string formula)
        {
            int L = formula.Length;
            if (L == 1) return true; //e.g. "H"
            if (L > 2) return false;
            if (!char.IsUpper(formula, 0)) return false;
            if (!char.IsLower(formula, 1)) return false;
            return true;
        }

        /// <summary>
        /// A non-carrier becomes null through the cast, so the comparison returns false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            ChargeCarrier other = obj as ChargeCarrier;
            return this.Equals(other);
        }

        public static bool operator ==(ChargeCarrier ion1, ChargeCarrier ion2)
        {
            // The same reference, including two nulls, counts as equal without calling Equals.
            if (object.ReferenceEquals(ion1, ion2))
                return true;

            return ion1.Equals(ion2);
        }

        public static bool operator !=(ChargeCarrier ion1, ChargeCarrier ion2)
        {
            return !(ion1 == ion2);
        }

        /// <summary>
        /// Hashes only the number of unit kinds, which equal carriers always share. Carriers with
        /// the same number of kinds collide.
        /// </summary>
        public override int GetHashCode()
        {
            return this.m_charges.Count.GetHashCode();
        }

        /// <summary>
        /// Equal when both hold the same keys, compared with ChargeUnit equality, with the same
        /// counts. {H:2} and {H:1} differ.
        /// </summary>
        public bool Equals(ChargeCarrier that)
        {
            if ((object)that == null)
            {
                return false;
            }

            if (this.m_charges.Count != that.m_charges.Count)
            {
                return false;
            }

            foreach (ChargeUnit ckey in this.m_charges.Keys)
            {
                if (!that.m_charges.ContainsKey(ckey)) return false;
                if (this.m_charges[ckey] != that.m_charges[ckey]) return false;
            }

            return true;
        }
    }


    /// <summary>
    /// One charging step: a neutral gain, a neutral loss and an electron surplus, where Z =
    /// -surplus. Its masses and shorthand feed ChargeCarrier's totals.
    /// </summary>
    public class ChargeUnit
    {
        /// <summary>
        /// Built with the (formula, z) constructor, so they are parsed by Parse1 with anchor
        /// significance off.
        /// </summary>
        public static readonly ChargeUnit ProtonGain1 = new ChargeUnit("H", 1);
        public static readonly ChargeUnit ProtonLoss1 = new ChargeUnit("-H", -1);
        public static readonly ChargeUnit ElectronGain1 = new ChargeUnit("", -1);
        public static readonly ChargeUnit ElectronLoss1 = new ChargeUnit("", 1);

        /// <summary>
        /// Built with the three-argument constructor, so they are parsed by Parse and keep anchor
        /// significance on with the anchor flag set. ElectronGain has no molecules and one extra
        /// electron.
        /// </summary>
        public static readonly ChargeUnit ProtonGain = new ChargeUnit("H", 1, true);
        public static readonly ChargeUnit ProtonLoss = new ChargeUnit("-H", -1, true);
        public static readonly ChargeUnit ElectronGain = new ChargeUnit("", -1, true);
        public static readonly ChargeUnit ElectronLoss = new ChargeUnit("", 1, true);
        public static readonly ChargeUnit NaAdduct = new ChargeUnit("Na", 1, false);
        public static readonly ChargeUnit KAdduct = new ChargeUnit("K", 1, false);
        public static readonly ChargeUnit AmmoniaAdduct = new ChargeUnit("NH4", 1, false);

        /// <summary>
        /// Text as given, returned by ShorthandFormula when it is not empty. Clone does not copy
        /// it, and the molecule-based constructors leave it null.
        /// </summary>
        private string m_custermorFormula;
        /// <summary>
        /// Stored as -z in a signed byte. A z outside -127..128 wraps when cast.
        /// </summary>
        private sbyte m_extraElectronAmount;
        private bool m_isAnchor;

        private Molecule m_moleculeGained = new Molecule();
        private Molecule m_moleculeLost = new Molecule();
        /// <summary>
        /// Decides whether m_isAnchor takes part in Equals. It starts true and only the (formula,
        /// z) constructor and the setter turn it off.
        /// </summary>
        private bool m_anchorSignificant = true;

        /// <summary>
        /// Parses with Parse and keeps anchor significance on.
        /// </summary>
        public ChargeUnit(string neutralFormula, int z, bool isAnchor)
        {
            this.m_isAnchor = isAnchor;
            this.m_extraElectronAmount = (sbyte)-z;
            this.m_custermorFormula = neutralFormula;
            Parse(neutralFormula, out this.m_moleculeGained, out this.m_moleculeLost);
        }

        /// <summary>
        /// Stores the given molecules as they are. With no formula text, ShorthandFormula is built
        /// from them.
        /// </summary>
        public ChargeUnit(Molecule gainPart, Molecule lossPart, int z, bool isAnchor)
        {
            this.m_isAnchor = isAnchor;
            this.m_extraElectronAmount = (sbyte)-z;
            this.m_moleculeGained = gainPart;
            this.m_moleculeLost = lossPart;
        }
        public ChargeUnit(Molecule gainPart, Molecule lossPart, int z)
        {
            this.m_isAnchor = false;
            this.m_extraElectronAmount = (sbyte)(-z);
            this.m_moleculeGained = gainPart;
            this.m_moleculeLost = lossPart;
        }

        /// <summary>
        /// Splits on '+' into groups. A group's first segment is a loss when it starts with '-',
        /// and every later '-'-separated segment is a loss. For example, "Na-H" gains Na and loses
        /// H, and "-H+K" loses H and gains K. Each segment is added once with no multiplier. An
        /// empty segment, such as in "Na++K" or "Na-", throws.
        /// </summary>
        public static void Parse(string formula, out Molecule moleculeGained, out Molecule moleculeLost)
        {
            moleculeGained = new Molecule();
            moleculeLost = new Molecule();
            if ((formula == null) || (formula == string.Empty))
            {
                return;
            }
            // Removes leading pluses so "+Na" reads the same as "Na".
            string formulaLocal = formula.TrimStart(new char[] { '+' });
            string[] parts = formulaLocal.Split(new char[] { '+' });
            foreach (string part in parts)
            {
                string locPart = part.Trim();
                if (locPart.Length == 0)
                {
                    throw new Exception("Illegal formula");
                }
                bool isLoss = locPart.StartsWith("-");
                if (isLoss)
                {
                    // Strips every leading minus, so "--H" reads as a single loss of H.
                    locPart = locPart.TrimStart(new char[] { '-' });
                }
                string[] subParts = locPart.Split(new char[] { '-' });
                string locSPart = subParts[0].Trim();
                if (locSPart.Length > 0)
                {

                    Molecule m;
                    bool isValid = Molecule.Parse(locSPart, out m);
                    if (!isValid)
                    {
                        throw new Exception("Illegal formula");
                    }
                    if (isLoss)
                    {
                        moleculeLost.Add(m, 1);
                    }
                    else
                    {
                        moleculeGained.Add(m, 1);
                    }
                }
                else
                {
                    throw new Exception("Illegal formula");
                }
                // Segments after the first are always losses, whatever the first segment's sign
                // was.
                for (int i = 1, N = subParts.Length; i < N; i++)
                {
                    locSPart = subParts[i].Trim();
                    if (locSPart.Length == 0)
                    {
                        throw new Exception("Illegal formula");
                    }
                    Molecule m;
                    if (!Molecule.Parse(locSPart, out m))
                    {
                        throw new Exception("Illegal formula");
                    }
                    moleculeLost.Add(m, 1);
                }
            }
        }

        /// <summary>
        /// Null or blank counts as valid. Otherwise the text is valid when Parse does not throw,
        /// and any exception is caught and reported as false.
        /// </summary>
        public static bool FormulaIsValid(string formula)
        {
            if (formula == null)
            {
                return true;
            }
            formula = formula.Trim();
            if (formula == string.Empty)
            {
                return true;
            }
            bool retVal = true;
            try
            {
                Molecule dummy;
                Molecule dummy1;
                ChargeUnit.Parse(formula, out dummy, out dummy1);
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// A second grammar that reports failure as false instead of throwing. A leading '-' makes
        /// the rest one loss group. Otherwise at most one '-' separates a gain group from a loss
        /// group, and each group may carry a multiplier and brackets. For example, "2(H2O)-H" gains
        /// H2O twice and loses H. "e", "-e" and "*" give no molecules.
        /// </summary>
        private static bool Parse1(string formula, out Molecule moleculeGain, out Molecule moleculeLoss)
        {
            moleculeGain = new Molecule();
            moleculeLoss = new Molecule();

            if ((formula == null) || (formula == string.Empty))
            {
                return true;
            }
            // Spaces are removed first, so "2 H2O" parses like "2H2O".
            formula = formula.Replace(" ", "");
            if ((formula == "e") || (formula == "-e") || (formula == "*"))
            {
                return true;
            }
            if (formula.StartsWith("-"))
            {
                return ChargeUnit.ParseFormulaGroup(formula.Substring(1), out moleculeLoss);
            }
            string[] formulaParts = formula.Split(new char[] { '-' });
            // More than one '-' is rejected, so "A-B-C" returns false.
            if ((formulaParts.Length < 1) || (formulaParts.Length > 2))
            {
                return false;
            }
            bool res = ChargeUnit.ParseFormulaGroup(formulaParts[0], out moleculeGain);
            if (res)
            {
                if (formulaParts.Length == 2)
                {
                    res = ChargeUnit.ParseFormulaGroup(formulaParts[1], out moleculeLoss);
                }
            }
            return res;
        }

        /// <summary>
        /// Leading digits form the multiplier, and the rest may sit in one pair of brackets. For
        /// example, "3Na" gives Na times 3. Text that is all digits or empty, such as "12" or "",
        /// fails.
        /// </summary>
        private static bool ParseFormulaGroup(string formula, out Molecule molecule)
        {
            molecule = new Molecule();
            int multiplier = 1;
            int i = -1;
            for (int k = 0, N = formula.Length; k < N; k++)
            {
                char theChar = formula[k];
                if (!char.IsDigit(theChar))
                {
                    i = k;
                    break;
                }
            }
            if (i < 0)
            {
                return false;
            }
            if (i > 0)
            {
                string theMultiplierStr = formula.Substring(0, i);
                try
                {
                    // An overflowing multiplier throws inside int.Parse and is reported as false.
                    multiplier = int.Parse(theMultiplierStr);
                }
                catch
                {
                    return false;
                }
                // A zero multiplier, as in "0H", is rejected.
                if (multiplier <= 0)
                {
                    return false;
                }
                formula = formula.Substring(i);
            }
            if (formula.StartsWith("("))
            {
                if (!formula.EndsWith(")"))
                {
                    return false;
                }
                // Removes exactly one outer pair of brackets. An opening bracket without a closing
                // one has already failed.
                formula = formula.Substring(1, formula.Length - 2);
            }
            Molecule conc;
            bool res = Molecule.Parse(formula, out conc);
            if (!res)
            {
                return false;
            }
            molecule.Add(conc, multiplier);
            return true;
        }

        /// <summary>
        /// Checks text against the Parse1 grammar. Null or empty is accepted.
        /// </summary>
        public static bool FormulaIsValid1(string formula)
        {
            Molecule dummy;
            Molecule dummy1;
            return ChargeUnit.Parse1(formula, out dummy, out dummy1);
        }

        /// <summary>
        /// Hands out the stored gain and loss parts. ChargeCarrier relies on this for all of its
        /// formula and mass totals.
        /// </summary>
        public void GetNeutralPart(out Molecule gain, out Molecule loss)
        {
            gain = this.m_moleculeGained;
            loss = this.m_moleculeLost;
        }

        public bool IsAnchor
        {
            set { m_isAnchor = value; }
            get { return m_isAnchor; }
        }

        /// <summary>
        /// Matches the Na, K and NH4 adducts by parts and charge, ignoring anchor flags.
        /// </summary>
        public bool IsSalt
        {

            get
            {
                return IsSameTypeAs(NaAdduct) || IsSameTypeAs(KAdduct) || IsSameTypeAs(AmmoniaAdduct);
            }
        }

        /// <summary>
        /// Compares parts and electron surplus only, ignoring both anchor fields and the formula
        /// text. For example, ProtonGain1 and ProtonGain are the same type when their parsed parts
        /// are equal.
        /// </summary>
        public bool IsSameTypeAs(ChargeUnit another)
        {
            if ((object)another == null) return false;
            return (this.m_moleculeGained == another.m_moleculeGained) && (this.m_moleculeLost == another.m_moleculeLost) && (this.m_extraElectronAmount == another.m_extraElectronAmount);
        }
        public bool AnchorSignificant
        {
            set
            {
                this.m_anchorSignificant = value;
            }
        }
        /// <summary>
        /// Turns anchor significance off, so the anchor flag plays no part in equality. "e"
        /// requires z -1 and "-e" requires z 1; any other pairing, or text Parse1 rejects, throws.
        /// </summary>
        public ChargeUnit(string formula, int z)
        {
            m_anchorSignificant = false;
            m_extraElectronAmount = (sbyte)(-z);

            m_custermorFormula = formula.Replace(" ", "");
            if (((m_custermorFormula == "e") && (z != -1)) || ((m_custermorFormula == "-e") && (z != 1)))
            {
                throw new Exception();
            }
            bool success = ChargeUnit.Parse1(m_custermorFormula, out m_moleculeGained, out m_moleculeLost);
            if (!success)
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Significant when either the gained or the lost part is significant on its own.
        /// </summary>
        public bool ChangesIsotopePatternSignificantly()
        {
            if (ChangesIsotopePatternSignificantly(this.m_moleculeGained)) return true;
            if (ChangesIsotopePatternSignificantly(this.m_moleculeLost)) return true;
            
            return false;
        }

        /// <summary>
        /// Uses a fixed answer for a few Hill formulas and computes the isotope pattern for any
        /// other molecule. Empty parts count as no change.
        /// </summary>
        private static bool ChangesIsotopePatternSignificantly(Molecule molecule)
        {
            if ((molecule == null)||(molecule.AtomCount==0))
                return false; //no information on change (and no change, ofc)

            bool significantChange = false;
            switch (molecule.HillFormula)
            {
                case ("Na"):
                    significantChange = false;
                    break;
                case ("H"):
                case ("K"):
                case ("H4N"):
                case ("CHO2"):
                case ("C2H3O2"):
                case ("C2F3O2"):
                    significantChange = false;
                    break;
                /* cases that do change noticeably: Cl, Br */
                case ("Cl"):
                case ("Br"):
                    significantChange = true;
                    break;
                default:
                    significantChange = ChangesIsotopePatternSignificantly(molecule, 0.1f);
                    break;
            }
            return significantChange;
        }
        /// <summary>
        /// Computes the isotope pattern of one copy of the molecule. It is significant when the
        /// tallest peak holds less than 1 - threshold of the total. For example, peaks 0.85/0.15
        /// give 0.85 &lt; 0.9, so true, while 0.95/0.05 give false.
        /// </summary>
        private static bool ChangesIsotopePatternSignificantly(Molecule molecule, float threshold)
        {
            IsotopePatternCalculator.IsotopePatternCalculatorParameters par = new IsotopePatternCalculator.IsotopePatternCalculatorParameters();
            IsotopePatternCalculator.IsotopePatternCalculatorAlgebra alg = new IsotopePatternCalculator.IsotopePatternCalculatorAlgebra(molecule, 1, par);
            PeakList peaks = alg.Peaks;
            // A single peak means no isotope spread, so the answer is false.
            if (peaks.Length == 1)
            {
                return false;
            }

            float sum = 0;
            float maxPeak = 0;
            foreach (Peak peak in peaks)
            {
                float intensity = (float)peak.Intensity;
                sum += intensity;
                maxPeak = (maxPeak >= intensity ? maxPeak : intensity);
            }
            float relativeSize = maxPeak / sum;

            return (relativeSize < (1 - threshold));

        }

        /// <summary>
        /// Gain only is Adduct, loss only is Deduct, neither is None, and both is Mixed.
        /// GetModifierUnitAndCount throws on Mixed.
        /// </summary>
        public AdductDeductStatus TheAdductDeductStatus
        {
            get
            {
                if (this.m_moleculeGained.AtomCount == 0)
                {
                    if (this.m_moleculeLost.AtomCount != 0)
                    {
                        return AdductDeductStatus.Deduct;
                    }
                    else
                    {
                        return AdductDeductStatus.None; //no chemistry
                    }
                }
                else
                {
                    if (this.m_moleculeLost.AtomCount != 0)
                    {
                        return AdductDeductStatus.Mixed; //nobody can handle this
                    }
                    else
                    {
                        return AdductDeductStatus.Adduct;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the molecules with Clone and copies the electron count and both anchor flags. The
        /// formula text is not copied, so the clone's shorthand is rebuilt from its molecules.
        /// </summary>
        public ChargeUnit Clone()
        {
            ChargeUnit clone = new ChargeUnit();
            clone.m_moleculeGained = this.m_moleculeGained.Clone();
            clone.m_moleculeLost = this.m_moleculeLost.Clone();
            clone.m_extraElectronAmount = this.m_extraElectronAmount;
            clone.m_isAnchor = this.m_isAnchor;
            clone.m_anchorSignificant = this.m_anchorSignificant;
            return clone;
        }

        /// <summary>
        /// Returns the stored text if there is any. Otherwise it gives the gain formula, then "-"
        /// and the loss formula. With no molecules it falls back to electrons: 1 gives "e", -1
        /// gives "-e", and 2 gives "2e".
        /// </summary>
        public string ShorthandFormula
        {
            get
            {
                if ((this.m_custermorFormula != null) && (this.m_custermorFormula.Length > 0))
                {
                    return this.m_custermorFormula;
                }
                string formulaPart = string.Empty;
                if ((m_moleculeGained != null) && (this.m_moleculeGained.AtomCount > 0))
                {
                    formulaPart = this.m_moleculeGained.Formula;
                }
                if ((m_moleculeLost != null) && (this.m_moleculeLost.AtomCount > 0))
                {
                    formulaPart = formulaPart + "-" + this.m_moleculeLost.Formula;
                }
                if (formulaPart == string.Empty)
                {
                    if (this.m_extraElectronAmount == 1)
                    {
                        formulaPart = "e";
                    }
                    else if (this.m_extraElectronAmount == -1)
                    {
                        formulaPart = "-e";
                    }
                    else
                    {
                        formulaPart = this.m_extraElectronAmount.ToString() + "e";
                    }
                }
                return formulaPart;
            }
        }

        /// <summary>
        /// Gain mass minus loss mass plus one electron mass per extra electron. For example,
        /// ProtonGain gives H mass minus one electron mass.
        /// </summary>
        public double LowestIsotopeMass
        {
            get
            {
                double mass = this.m_moleculeGained.LowestIsotopeMass - this.m_moleculeLost.LowestIsotopeMass;
                return mass + this.m_extraElectronAmount * Constants.ElectronMass;
            }
        }

        /// <summary>
        /// Same formula as LowestIsotopeMass, using monoisotopic masses.
        /// </summary>
        public double MonoistopicMass
        {
            get
            {
                double mass = this.m_moleculeGained.MonoisotopicMass - this.m_moleculeLost.MonoisotopicMass;
                return mass + this.m_extraElectronAmount * Constants.ElectronMass;
            }
        }

        public enum AdductDeductStatus
        {
            None,
            Adduct,
            Deduct,
            Mixed /* invalid condition */
        }

        /// <summary>
        /// Used only by Clone, which fills every field afterwards.
        /// </summary>
        private ChargeUnit() { }

        /// <summary>
        /// Leaves out both anchor fields. Units that Equals separates only by anchor still share a
        /// hash, which keeps hashing consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int retVal = m_extraElectronAmount + m_moleculeGained.GetHashCode() + m_moleculeLost.GetHashCode();
            return retVal;
        }

        /// <summary>
        /// Requires equal parts, equal electron surplus and equal anchor significance. The anchor
        /// flag is compared only when anchor significance is on.
        /// </summary>
        public bool Equals(ChargeUnit another)
        {
            if ((object)another == null)
            {
                return false;
            }
            bool isEqual =
                (this.m_moleculeGained == another.m_moleculeGained) &&
                (this.m_moleculeLost == another.m_moleculeLost) &&
                (this.m_anchorSignificant == another.m_anchorSignificant) &&
                (this.m_extraElectronAmount == another.m_extraElectronAmount);
            // Both units' anchor-significance flags already match at this point, so checking only
            // this one keeps the relation symmetric.
            if (m_anchorSignificant)
            {
                isEqual = isEqual && (this.m_isAnchor == another.m_isAnchor);
            }
            return isEqual;
        }

        public override bool Equals(Object another)
        {
            ChargeUnit anotherIon = another as ChargeUnit;
            return this.Equals(anotherIon);
        }

        public static bool operator ==(ChargeUnit ion1, ChargeUnit ion2)
        {
            // The same reference, including two nulls, counts as equal without calling Equals.
            if (object.ReferenceEquals(ion1, ion2))
                return true;

            return ion1.Equals(ion2);
        }

        public static bool operator !=(ChargeUnit ion1, ChargeUnit ion2)
        {
            return !(ion1 == ion2);
        }

        /// <summary>
        /// Positive when electrons are missing. For example, a surplus of -1 gives Z = 1.
        /// </summary>
        public short Z
        {
            get
            {
                return (short)(-m_extraElectronAmount);
            }
        }

        /// <summary>
        /// The setter casts to sbyte, so values outside -128..127 wrap. Changing it alters Z and
        /// the hash, so a unit already used as a carrier key can no longer be found under its old
        /// hash.
        /// </summary>
        public int ExtraElectronCount
        {
            get { return m_extraElectronAmount; }
            set { m_extraElectronAmount = (sbyte)(value); }
        }

        /// <summary>
        /// Orders units by lowest-isotope mass. Units that are equal, or that differ but have the
        /// same mass, compare as 0.
        /// </summary>
        public class Comparer : IComparer<ChargeUnit>
        {

            #region IComparer Members

            public int Compare(ChargeUnit ion1, ChargeUnit ion2)
            {
                if (ion1 == ion2)
                {
                    return 0;
                }
                int retVal = 0;
                if (ion1.LowestIsotopeMass < ion2.LowestIsotopeMass)
                {
                    retVal = -1;
                }
                else if (ion1.LowestIsotopeMass > ion2.LowestIsotopeMass)
                {
                    retVal = 1;
                }

                return retVal;
            }

            #endregion
        }
    }


}
