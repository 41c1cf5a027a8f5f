using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Provides services related to ModificationUnit and ModificationSpecies
    /// </summary>
    public abstract class IModificationUnit
    {
        /// <summary>
        /// Returns the formula in the form of "A-B"
        /// </summary>
        abstract public string Formula { get; }

        /// <summary>
        /// Gets the charge
        /// </summary>
        abstract public short Z { get; }

        /// <summary>
        /// Determines whether this modification unit is the same as another.
        /// </summary>
        public override bool Equals(Object another)
        {
            // A non-unit object becomes null here, so the typed Equals returns false for it.
            IModificationUnit an = another as IModificationUnit;
            return Equals(an);
        }

        /// <summary>
        /// comparator that allows nulls.
        /// </summary>
        public static bool operator ==(IModificationUnit m1, IModificationUnit m2)
        {
            //take care of the case when both object are null;
            if (Object.ReferenceEquals(m1, m2))
                return true;
            // The reference check has already handled both sides being null, so only m1 is null
            // here; returning early avoids calling Equals on null.
            if (Object.ReferenceEquals(m1, null))
                return false;
            return m1.Equals(m2);
        }

        /// <summary>
        /// un-equality comparator that allows null.
        /// </summary>
        public static bool operator !=(IModificationUnit m1, IModificationUnit m2)
        {
            return !(m1 == m2);
        }

        /// <summary>
        /// Returns a hash code of this modification unit.
        /// </summary>
        public override int GetHashCode()
        {
            // we don't care whether formula = A-B or B-A
            // the following scheme will guarantee that 
            // (A-B) and (B-A) have the same hashcode and equal according to Equals
            // method.
            Molecule A, B;
            // The hash is a sum, and addition does not depend on order, so A-B and B-A hash the
            // same. A null side adds nothing.
            ModificationUtils.ParseModificationUnit(this.Formula, out A, out B);
            int result = this.Z.GetHashCode();
            if (A != null) result += A.GetHashCode();
            if (B != null) result += B.GetHashCode();
            return result;
        }

        /// <summary>
        /// Determines whether this modification unit is the same as another.
        /// </summary>
        public bool Equals(IModificationUnit another)
        {
            // check the reference first...
            if (Object.ReferenceEquals(this, another)) return true;
            // if another is null return false, the previous "check" is for
            // null == null. If both of object are null, return true.
            if (Object.ReferenceEquals(another, null)) return false;
            // if charge not equal, never equal...
            if (this.Z != another.Z) return false;
            // now compare the formula it self.
            // You might send #-@ and @-# for this function
            // it is still possible to return true.
            return ModificationUtils.FormulasAreEquivalent(this.Formula, another.Formula);
        }

    }
    /// <summary>
    /// Equality and hashing use only BaseCount and Modifications; IsInUndeterminedState plays no
    /// part.
    /// </summary>
    public abstract class IModificationSpecies
    {
        abstract public byte BaseCount { get; }
        abstract public IDictionary<IModificationUnit, short> Modifications { get; }
        abstract public bool IsInUndeterminedState { get; }

        /// <summary>
        /// Determines whether this modification species is the same as another.
        /// </summary>
        public override bool Equals(Object another)
        {
            // A non-species object becomes null here, so the typed Equals returns false for it.
            IModificationSpecies IModificationSpeciesAnother = another as IModificationSpecies;
            return Equals(IModificationSpeciesAnother);
        }

        /// <summary>
        /// comparator that allows nulls.
        /// </summary>
        public static bool operator ==(IModificationSpecies m1, IModificationSpecies m2)
        {
            //take care of the case when both object are null;
            if (Object.ReferenceEquals(m1, m2))
                return true;
            if (Object.ReferenceEquals(m1, null))
                return false;
            return m1.Equals(m2);
        }

        /// <summary>
        /// un-equality comparator that allows null.
        /// </summary>
        public static bool operator !=(IModificationSpecies m1, IModificationSpecies m2)
        {
            return !(m1 == m2);
        }

        /// <summary>
        /// Gets a hash code of this object
        /// </summary>
        public override int GetHashCode()
        {
            // A null dictionary hashes to 0. The sum does not depend on enumeration order. A unit
            // with count 0 adds nothing, so it hashes like an empty map. For example, units
            // hashing to 7 and 3 with counts 2 and 1 give 7*2 + 3*1 = 17.
            IDictionary<IModificationUnit, short> mods = this.Modifications;
            if (mods == null)
                return 0;
            int sum = 0;
            foreach (IModificationUnit mod in mods.Keys)
                sum += mod.GetHashCode() * mods[mod];
            return sum;
        }

        /// <summary>
        /// Determines whether this modification species is the same as another.
        /// </summary>
        public bool Equals(IModificationSpecies another)
        {
            // check the reference first...
            if (Object.ReferenceEquals(this, another)) return true;
            // if another is null return false, the previous "check" is for
            // null == null. If both of object are null, return true.
            if (Object.ReferenceEquals(another, null)) return false;
            // let's compare BaseCount and Modifications
            if (this.BaseCount != another.BaseCount) return false;

            IDictionary<IModificationUnit, short> thisMods = this.Modifications;
            IDictionary<IModificationUnit, short> thatMods = another.Modifications;
            // if not same number of modifications, false
            if (thisMods.Count != thatMods.Count) return false;
            // if same number of mods then comaire they have the same key and
            // value that have correspoding modification reason.
            foreach (IModificationUnit mod in thisMods.Keys)
            {
                // With equal counts, finding every key of this map in the other means the key sets
                // match. With the default comparer, lookup goes through the unit's GetHashCode and
                // Equals, so a key written B-A finds A-B.
                if (! thatMods.ContainsKey(mod)) return false;
                if (thatMods[mod] != thisMods[mod]) return false;
            }
            // we pass all the test and no false detect...
            return true;
        }
    }
}
