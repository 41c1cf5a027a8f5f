/*
 * Bundles one candidate match as a list of ion matches plus the scores and m/z shift data that
 * rate it. Callers fill the values through the Set methods, and the explicit IAmrtMatch properties
 * read them back. The mass-difference properties derive ppm and mDa errors from the shift data on
 * each read. They return NaN until SetMzShiftData has given a nonzero lowest calculated m/z.
 * Cloning goes through the copy constructor, which also clones every ion match in the list.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry;

namespace Agilent.MassSpectrometry {
    /// <summary>
    /// Each list item is one ion match, and the fields beside it hold the match-level scores and
    /// the m/z shift data.
    /// </summary>
    public class AmrtMatch : List<IIonMatch>, IAmrtMatch {
        private double m_scoreOverall;
        private double m_scoreCombinedIon;
        private double m_scoreMass;
        private double m_scoreAbund;
        private double m_scoreSpacing;
        private double m_scoreRt;
        private bool m_hasRtScore;
        private double m_scaleFactor;
        private double m_lowestCalcMz;
        private double m_mzShiftFromCalc;
        private double m_ionNeutralMassDifference;
        private int m_signedZ;

        public AmrtMatch() {
            m_scaleFactor = 1.0;
            m_scoreAbund = 0.0;
            m_scoreMass = 0.0;
            m_scoreCombinedIon = 0.0;
            m_scoreOverall = 0.0;
            m_scoreRt = 0.0;
            m_scoreSpacing = 0.0;
            m_hasRtScore = false;
            m_signedZ = 0;
            m_lowestCalcMz = 0.0;
            m_mzShiftFromCalc = 0.0;
            m_ionNeutralMassDifference = 0.0;
            Clear();
        }

        /// <summary>
        /// Scores come from the interface, so any IAmrtMatch can be copied, but the m/z shift data
        /// is reachable only on another AmrtMatch.
        /// </summary>
        public AmrtMatch(IAmrtMatch src) {
            m_scaleFactor = src.AbundanceScaleFactor;
            m_scoreAbund = src.IonAbundanceScore;
            m_scoreMass = src.MassScore;
            m_scoreCombinedIon = src.CombinedIonScore;
            m_scoreOverall = src.OverallScore;
            m_hasRtScore = src.HasRtScore;
            // The RT score is read only when one is set, because the RtScore getter throws
            // otherwise.
            if (m_hasRtScore) {
                m_scoreRt = src.RtScore;
            } else {
                m_scoreRt = 0.0;
            }
            m_scoreSpacing = src.IonSpacingScore;
            m_signedZ = 0;
            m_lowestCalcMz = 0.0;
            m_mzShiftFromCalc = 0.0;
            m_ionNeutralMassDifference = 0.0;
            // For any other IAmrtMatch the shift data stays zero, so the copy's mass-difference
            // properties return NaN.
            AmrtMatch src2 = src as AmrtMatch;
            if (src2 != null) {
                m_signedZ = src2.m_signedZ;
                m_lowestCalcMz = src2.m_lowestCalcMz;
                m_mzShiftFromCalc = src2.m_mzShiftFromCalc;
                m_ionNeutralMassDifference = src2.m_ionNeutralMassDifference;
            }
            List<IIonMatch> me = this;
            me.Clear();
            // Each ion match is cloned, so changing an ion in the copy leaves the source's ions as
            // they were.
            foreach (IIonMatch im in src) {
                me.Add(im.Clone() as IIonMatch);
            }
        }

        /// <summary>
        /// The mass-difference properties depend on these values, and they return NaN while
        /// lowestCalcMz is still zero.
        /// </summary>
        public void SetMzShiftData(int signedZ, double lowestCalcMz, double mzShiftFromCalc, double ionShiftFromNeutral) {
            m_signedZ = signedZ;
            m_lowestCalcMz = lowestCalcMz;
            m_mzShiftFromCalc = mzShiftFromCalc;
            m_ionNeutralMassDifference = ionShiftFromNeutral;
        }

        public void SetIonScores(double mass, double abund, double spacing, double combinedIon) {
            m_scoreMass = mass;
            m_scoreAbund = abund;
            m_scoreSpacing = spacing;
            m_scoreCombinedIon = combinedIon;
        }

        public void SetOverallScore(double score) {
            m_scoreOverall = score;
        }

        /// <summary>
        /// NaN acts as a "no RT score" marker: it clears the flag and stores zero instead of
        /// keeping NaN.
        /// </summary>
        public void SetRtScore(double rtScore) {
            if (double.IsNaN(rtScore)) {
                m_hasRtScore = false;
                m_scoreRt = 0.0;
            } else {
                m_scoreRt = rtScore;
                m_hasRtScore = true;
            }
        }

        public void SetScaleFactor(double scaleFactor) {
            m_scaleFactor = scaleFactor;
        }

        double IAmrtMatch.OverallScore {
            get {
                return m_scoreOverall;
            }
        }

        double IAmrtMatch.CombinedIonScore {
            get {
                return m_scoreCombinedIon;
            }
        }

        double IAmrtMatch.MassScore {
            get {
                return m_scoreMass;
            }
        }

        double IAmrtMatch.IonAbundanceScore {
            get {
                return m_scoreAbund;
            }
        }

        double IAmrtMatch.IonSpacingScore {
            get {
                return m_scoreSpacing;
            }
        }

        /// <summary>
        /// Read HasRtScore first, because this getter throws whenever no RT score has been set.
        /// </summary>
        double IAmrtMatch.RtScore {
            get {
                if (!m_hasRtScore) {
                    throw new InvalidOperationException("Cannot return an RT score when none has been set");
                }
                return m_scoreRt;
            }
        }

        bool IAmrtMatch.HasRtScore {
            get {
                return m_hasRtScore;
            }
        }

        double IAmrtMatch.AbundanceScaleFactor {
            get {
                return m_scaleFactor;
            }
        }

        /// <summary>
        /// The observed m/z shift is scaled to a neutral mass shift and divided by the calculated
        /// neutral mass. For example, z = 2, lowest m/z 500 and shift 0.001 give a mass difference
        /// of 0.002, which is about 2 ppm of the roughly 1000 Da mass.
        /// </summary>
        double IAmrtMatch.MassDiffFromCalcPpm {
            get {
                if (m_lowestCalcMz == 0) {
                    return double.NaN;
                }
                double z = Math.Abs(m_signedZ);
                double obsNeutralMass = m_lowestCalcMz * z + m_signedZ * Biochemistry.Constants.ElectronMass;
                obsNeutralMass -= m_ionNeutralMassDifference;
                double massDiff = z * m_mzShiftFromCalc;
                return 1000000.0 * massDiff / obsNeutralMass;
            }
        }

        /// <summary>
        /// The same difference taken relative to the observed mass: it divides by calculated mass
        /// plus difference and flips the sign, so the example above gives about -2 ppm.
        /// </summary>
        double IAmrtMatch.MassDiffFromObsPpm {
            get {
                if (m_lowestCalcMz == 0) {
                    return double.NaN;
                }
                double z = Math.Abs(m_signedZ);
                double calNeutralMass = m_lowestCalcMz * z + m_signedZ * Biochemistry.Constants.ElectronMass - m_ionNeutralMassDifference;
                double massDiff = z * m_mzShiftFromCalc;
                double obsNeutralMass = calNeutralMass + massDiff;
                return -1000000.0 * massDiff / obsNeutralMass;
            }
        }

        /// <summary>
        /// The result is only |z| times the m/z shift in milli-daltons, so z = 2 and a shift of
        /// 0.001 give 2 mDa. Here lowestCalcMz serves only as the "data set" check.
        /// </summary>
        double IAmrtMatch.MassDiffFromCalcMDa {
            get {
                if (m_lowestCalcMz == 0) {
                    return double.NaN;
                }
                double z = Math.Abs(m_signedZ);
                double massDiff = z * m_mzShiftFromCalc;
                return 1000.0 * massDiff;
            }
        }

        /// <summary>
        /// This is the calc-based mDa value with its sign flipped.
        /// </summary>
        double IAmrtMatch.MassDiffFromObsMDa {
            get {
                if (m_lowestCalcMz == 0) {
                    return double.NaN;
                }
                return -1.0 * ((IAmrtMatch)this).MassDiffFromCalcMDa;
            }
        }

        IAmrtMatch IAmrtMatch.Clone() {
            return new AmrtMatch(this);
        }
    }
}
