/*
 * Holds a sample's chemistry settings: a flag named Averagine, a maximum charge count and two
 * ChargeUnit adduct lists, one with positive and one with negative charge. The SetAdducts,
 * SetPositiveAdducts and SetNegativeAdducts methods replace the lists, either from unit lists or
 * from formula strings. On the way in, they mark or clear the IsAnchor flag of salt units in the
 * positive list and throw on repeated units. SaltDominated is not stored; it is read back from
 * those anchor flags. Equality and the hash compare both fields and both lists without regard to
 * list order.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using MSPolarity = Agilent.MassSpectrometry.DataAnalysis.MassHunter.SpectrumSetMetadata.MSPolarity;

namespace BasicTypes
{
    public class SampleChemistryInfo
    {
        public bool Averagine;

        /// <summary>
        /// Starts at 255 (byte.MaxValue) and is part of both equality and the hash.
        /// </summary>
        public byte MaxChargeCount = byte.MaxValue;

        /// <returns>warning. null if ok.</returns>
        public static string Validate(IList<ChargeUnit> adducts)
        {
            // A null list produces no warning, the same as a valid list.
            if (adducts == null)
            {
                return null;
            }

            string warning = null;
            
            // Stops at the first offending unit, so only one warning is returned. Within a unit,
            // protons are checked before electrons.
            foreach (ChargeUnit unit in adducts)
            {
                if (unit.IsSameTypeAs(ChargeUnit.ProtonGain) || unit.IsSameTypeAs(ChargeUnit.ProtonLoss))
                {
                    warning = "Adduct list should not have protons";
                    break;
                }
                if (unit.IsSameTypeAs(ChargeUnit.ElectronGain) || unit.IsSameTypeAs(ChargeUnit.ElectronLoss))
                {
                    warning = "Adduct list should not have elelectron";
                    break;
                }
            }

            return warning;
        }

        /// <summary>
        /// Returns the stored list itself rather than a copy, so callers that edit it change this
        /// object. Any polarity other than Positive or Negative yields null.
        /// </summary>
        public List<ChargeUnit> GetAdductsForPolarity(MSPolarity polarity)
        {
            List<ChargeUnit> result = null;
            switch (polarity)
            {
                case MSPolarity.Positive:
                    result = m_positiveAdducts;
                    break;
                case MSPolarity.Negative:
                    result = m_negativeAdducts;
                    break;
            }
            return result;
        }

        private List<ChargeUnit> m_positiveAdducts = new List<ChargeUnit>();        
        public List<ChargeUnit> PositiveAdducts
        {
            get { return m_positiveAdducts; }
        }

        private List<ChargeUnit> m_negativeAdducts = new List<ChargeUnit>();
        public List<ChargeUnit> NegativeAdducts
        {
            get { return m_negativeAdducts; }
        }

        /// <summary>
        /// Builds a new list on every call, with positives before negatives. Editing the result
        /// does not touch the stored lists.
        /// </summary>
        public List<ChargeUnit> CombinedAdducts
        {
            get
            {
                List<ChargeUnit> result = new List<ChargeUnit>(m_positiveAdducts.Count + m_negativeAdducts.Count);
                result.AddRange(m_positiveAdducts);
                result.AddRange(m_negativeAdducts);
                return result;
            }
        }

        /// <summary>
        /// Null lists become empty lists. Only the positive list gets salt labelling. Both lists
        /// are stored by reference. If labelling throws, neither list is replaced, but the IsAnchor
        /// flags on the passed units may already have changed. If the positive repeat check throws,
        /// the positive list has been replaced and the negative one has not.
        /// </summary>
        public void SetAdducts(bool saltDominated, List<ChargeUnit> positiveAdducts, List<ChargeUnit> negativeAdducts)
        {
            if (positiveAdducts == null)
            {
                positiveAdducts = new List<ChargeUnit>(1);
            }
            if (negativeAdducts == null)
            {
                negativeAdducts = new List<ChargeUnit>(1);
            }

            m_positiveAdducts = LabelSaltDominated(positiveAdducts, saltDominated);
            CheckNoRepeats(m_positiveAdducts);

            m_negativeAdducts = negativeAdducts;
            CheckNoRepeats(m_negativeAdducts);
        }

        public void SetAdducts(bool saltDominated, IList<ChargeUnit> combinedAdducts)
        {
            if (combinedAdducts == null)
            {
                combinedAdducts = new List<ChargeUnit>(1);
            }

            List<ChargeUnit> positive = new List<ChargeUnit>();
            List<ChargeUnit> negative = new List<ChargeUnit>();
            foreach (var unit in combinedAdducts)
            {
                // Any unit with Z of 0 or below goes to the negative list. For example, Z = +1
                // goes to positive, while Z = -1 and Z = 0 go to negative.
                if ( unit.Z > 0 )
                {
                    positive.Add(unit);
                }
                else
                {
                    negative.Add(unit);
                }
            }

            SetAdducts(saltDominated, positive, negative);
        }

        /// <summary>
        /// Repeats are detected through the dictionary, so what counts as a repeat depends on
        /// ChargeUnit's own equality and hash. The first repeat found throws an Exception whose
        /// message names both formulas.
        /// </summary>
        private static void CheckNoRepeats(IList<ChargeUnit> units)
        {
            var units2 = new Dictionary<ChargeUnit, object>(units.Count);
            foreach (var unit in units)
            {
                if (units2.ContainsKey(unit))
                {
                    ChargeUnit other = null;
                    // Scans the keys already seen to find the earlier unit matching the repeat, so
                    // the message can show both formulas.
                    foreach (var key in units2.Keys)
                    {
                        if (key == unit)
                        {
                            other = key;
                        }
                    }
                    string msg = "Both " + unit.ShorthandFormula + " and " + other.ShorthandFormula + " are in the adduct list";
                    throw new Exception(msg);
                }
                units2.Add(unit, null);
            }
        }

        private static List<ChargeUnit> LabelSaltDominated(List<ChargeUnit> positiveAdducts, bool saltDominated)
        {
            // When false, the salt units' IsAnchor flags are cleared, so units anchored earlier no
            // longer count toward SaltDominated.
            if (saltDominated)
            {
                int n = 0;
                foreach (ChargeUnit unit in positiveAdducts)
                {
                    if (unit.IsSalt)
                    {
                        unit.IsAnchor = true;
                        ++n;
                    }
                }
                // Each salt unit in the list is counted. With only Na selected, n is 1 and this
                // throws; with Na and K, n is 2 and the call passes.
                if (n < 2)
                {
                    string msg = "at least 2 ions out of Na, K, NH4 must be selected for 'Salt dominated'";
                    throw new Exception(msg);
                }
            }
            else
            {
                foreach (ChargeUnit unit in positiveAdducts)
                {
                    if (unit.IsSalt)
                    {
                        unit.IsAnchor = false;
                    }
                }
            }
            return positiveAdducts;
        }

        /// <summary>
        /// Every string becomes a ChargeUnit with z = +1. Labelling and the repeat check then run
        /// in the same order as in SetAdducts.
        /// </summary>
        public void SetPositiveAdducts(IList<string> adducts, bool saltDominated)
        {
            List<ChargeUnit> adductUnits = CreateUnits(adducts, 1);
            m_positiveAdducts = LabelSaltDominated(adductUnits, saltDominated);

            CheckNoRepeats(m_positiveAdducts);
        }

        public void SetNegativeAdducts(IList<string> adducts)
        {
            // The list is assigned before the repeat check, so when the check throws, the rejected
            // list is still stored.
            m_negativeAdducts = CreateUnits(adducts, -1);

            CheckNoRepeats(m_negativeAdducts);
        }

        /// <summary>
        /// Builds a new unit from each string with the given charge sign and false as the third
        /// argument. A null string list would fail at adducts.Count.
        /// </summary>
        private static List<ChargeUnit> CreateUnits(IList<string> adducts, int z)
        {
            List<ChargeUnit> result = new List<ChargeUnit>(adducts.Count);
            foreach (var adduct in adducts)
            {
                result.Add(new ChargeUnit(adduct, z, false));
            }
            return result;
        }

        /// <summary>
        /// Returns true as soon as one positive unit is both a salt and an anchor. Negative adducts
        /// never affect the result.
        /// </summary>
        public bool SaltDominated
        {
            get
            {
                bool result = false;
                foreach (ChargeUnit unit in m_positiveAdducts )
                {
                    if (unit.IsSalt && unit.IsAnchor)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
        }
        
        public bool Equals(SampleChemistryInfo p)
        {
            // This comparison goes through the overloaded operator ==. For a null p, it returns
            // true through ReferenceEquals, so no recursion reaches here twice with a non-null p.
            if (p == null)
                return false;

            bool result = (Averagine == p.Averagine) && (MaxChargeCount == p.MaxChargeCount);
            // The &= steps evaluate both list comparisons even when an earlier test has already
            // failed.
            result &= AdductListEqual(m_positiveAdducts, p.m_positiveAdducts);
            result &= AdductListEqual(m_negativeAdducts, p.m_negativeAdducts);

            return result;
        }

        public override int GetHashCode()
        {
            // Every unit of each list feeds the hash, in any order. For example, with Averagine true
            // and MaxChargeCount 255, the base is 255 << 22 = 0x3FC00000 before the adduct hashes
            // are added.
            uint hash = (uint) (((Averagine ? 0 : int.MinValue ) + MaxChargeCount) << 22);
            // Summing the unit hashes gives the same value for any order. This matches
            // AdductListEqual, which also ignores order.
            if (m_positiveAdducts != null)
            {
                foreach (ChargeUnit unit in m_positiveAdducts)
                    hash += ((uint)unit.GetHashCode());
            }
            if (m_negativeAdducts != null)
            {
                foreach (ChargeUnit unit in m_negativeAdducts)
                    hash += ((uint)unit.GetHashCode());
            }
            return hash.GetHashCode();
        }

        /// <summary>
        /// Equal lists need the same count, and every unit of a2 must be found among a1's units.
        /// The Dictionary.Add call throws if a1 holds a repeated unit, which the setters prevent
        /// through CheckNoRepeats. Two null lists compare unequal.
        /// </summary>
        private bool AdductListEqual(IList<ChargeUnit> a1, IList<ChargeUnit> a2)
        {
            if ((a1 == null) || (a2 == null))
            {
                return false;
            }
            if (a1.Count != a2.Count)
            {
                return false;
            }
            Dictionary<ChargeUnit, object> units = new Dictionary<ChargeUnit, object>(a1.Count);
            foreach ( ChargeUnit unit in a1 )
            {
                units.Add(unit, null);
            }
            bool result = true;
            foreach ( ChargeUnit unit in a2 )
            {
                if ( !units.ContainsKey(unit) )
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// The clone gets new lists, but they hold the same ChargeUnit objects. A later salt
        /// labelling that changes IsAnchor on those units is therefore seen by both objects.
        /// </summary>
        public SampleChemistryInfo Clone()
        {
            SampleChemistryInfo clone = new SampleChemistryInfo();
            clone.Averagine = Averagine;
            clone.MaxChargeCount = MaxChargeCount;
            clone.m_positiveAdducts = new List<ChargeUnit>();
            clone.m_positiveAdducts.AddRange(m_positiveAdducts);
            clone.m_negativeAdducts = new List<ChargeUnit>();
            clone.m_negativeAdducts.AddRange(m_negativeAdducts);
            return clone;
        }

        static public bool operator ==(SampleChemistryInfo p1, SampleChemistryInfo p2)
        {
            // This also covers two null operands, which compare equal.
            if (object.ReferenceEquals(p1, p2))
            {
                return true;
            }
            else if (object.ReferenceEquals(p1, null))
            {
                return false;
            }
            else
            {
                // Here p1 is non-null, so a null p2 reaches Equals and yields false.
                return (p1.Equals(p2));
            }
        }

        static public bool operator !=(SampleChemistryInfo p1, SampleChemistryInfo p2)
        {
            return (!(p1 == p2));
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
                return true;
            // An object of any other type becomes null through the as cast and compares unequal.
            return Equals(obj as SampleChemistryInfo);
        }

    }
}
