/*
 * Holds the extraction settings, which are a peak-count limit and a SampleChemistryInfo that the
 * constructor seeds with Na and K adducts. The getters read their values straight from that
 * chemistry object. Clone builds a fresh instance and then overwrites both fields. Equality
 * compares the same two fields, and the hash code combines them.
 */
using System;
using System.Collections.Generic;

using BasicTypes;
using BaseCommon;

namespace MhdFile
{
    /// <summary>
    /// Defines user specified damain
    /// </summary>
    public class ExtractorUserParameters
    {
        /// <summary>
        /// How many features are too many?
        /// </summary>
        public int MaxSpectralPeakCount;

        public SampleChemistryInfo SampleChemistryInfo = new SampleChemistryInfo();

        public ExtractorUserParameters()
        {
            MaxSpectralPeakCount = DefaultMaxSpectralPeakCount;

            // UI standard is Na and K
            List<ChargeUnit> charges = new List<ChargeUnit>(2);
            charges.Add(ChargeUnit.NaAdduct);
            charges.Add(ChargeUnit.KAdduct);

            SampleChemistryInfo.SetAdducts(false, charges, null);
        }

        public ExtractorUserParameters Clone()
        {
            // The constructor first sets up the default adducts, which the next steps replace with
            // this object's values.
            ExtractorUserParameters ret = new ExtractorUserParameters();

            ret.MaxSpectralPeakCount = MaxSpectralPeakCount;
            ret.SampleChemistryInfo = SampleChemistryInfo.Clone();

            return ret;
        }

        #region getters

        public bool C13IsotopePattern { get { return this.SampleChemistryInfo.Averagine; } }
        public bool SaltDominated { get { return this.SampleChemistryInfo.SaltDominated; } }

        public byte MaxChargeCount {
            get {
                return this.SampleChemistryInfo.MaxChargeCount;
            }
        }

        #endregion getters

        #region Equals, GetHash

        public static bool operator ==(ExtractorUserParameters p1, ExtractorUserParameters p2)
        {
            // Two nulls pass this reference check and return true, so the next line only catches a
            // null left operand with a non-null right one.
            if ((object)p1 == (object)p2) return true;
            if ((object)p1 == null) return false;
            return p1.Equals(p2);
        }

        public static bool operator !=(ExtractorUserParameters p1, ExtractorUserParameters p2)
        {
            return !(p1 == p2);
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj)) return true;
            return Equals(obj as ExtractorUserParameters);
        }

        public bool Equals(ExtractorUserParameters p)
        {
            // This goes through the overloaded operator, and a null p makes both operands null,
            // which returns true there.
            if (p == null) return false;

            bool bRet = (MaxSpectralPeakCount == p.MaxSpectralPeakCount);
			bRet &= SampleChemistryInfo == p.SampleChemistryInfo;
            return bRet;
        }

        public override int GetHashCode()
        {
            // For example, a chemistry hash of 5 and a count of 1000000 sum to 1000005 before the
            // long's own hash is taken.
            return ((long)(SampleChemistryInfo.GetHashCode() + MaxSpectralPeakCount)).GetHashCode();
        }
        #endregion Equals, GetHash

        public static readonly int DefaultMaxSpectralPeakCount = 1000000;
    }
}
