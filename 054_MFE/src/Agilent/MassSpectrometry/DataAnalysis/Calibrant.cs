/*
 * Holds one calibrant's mass, retention time, usage and name, and derives per-list corrections
 * from the objects matched to each calibrant. Each calibrant maps to a list of matched objects
 * whose index i lines up with the i-th compared list. Calibrants used for time feed per-list
 * polynomial models of time shift. Calibrants used for intensity feed per-list scaling factors.
 * TimeAndIntensity calibrants take part in both.
 */
using System.Collections.Generic;

using CompoundFilters;
using Mathematics;

using CnEngine = ChemStation.Engine.Core;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// An informal struct for a Calibrant
    /// </summary>
    public class Calibrant {
        public double Mass = System.Double.NaN;
        public float Time = System.Single.NaN;
        public CnEngine.StandardUsage StandardUsage;
        public string IdName = string.Empty;
        /// <summary>
        /// Copies all four fields; IdName must be non-null, or the Clone call throws.
        /// </summary>
        public Calibrant Clone() {
            Calibrant rv = new Calibrant();
            rv.StandardUsage = this.StandardUsage;
            rv.Mass = this.Mass;
            rv.Time = this.Time;
            rv.IdName = (string)this.IdName.Clone();
            return rv;
        }
        #region object overrides
        public override bool Equals(object obj) {
            Calibrant item = obj as Calibrant;
            return Equals(item);
        }
        /// <summary>
        /// Equal only when usage, mass, time and name all match exactly; the numbers are compared
        /// with !=, with no tolerance.
        /// </summary>
        public bool Equals(Calibrant other) {
            if (object.ReferenceEquals(this, other)) {
                return true;
            }
            if ((object)other == null) {
                return false;
            }

            if (this.StandardUsage != other.StandardUsage) {
                return false;
            }

            if (this.Mass != other.Mass) {
                return false;
            }

            if (this.Time != other.Time) {
                return false;
            }

            if (this.IdName != other.IdName) {
                return false;
            }

            return true;
        }
        public static bool operator ==(Calibrant p1, Calibrant p2) {
            if (ReferenceEquals(p1, p2)) {
                return true;
            }
            if (((object)p1 == null) || ((object)p2 == null)) {
                return false;
            }
            return p1.Equals(p2);
        }
        public static bool operator !=(Calibrant p1, Calibrant p2) {
            return (!(p1 == p2));
        }
        /// <summary>
        /// Sums hashes of the same four fields Equals compares, so equal calibrants hash alike; a
        /// null IdName throws here.
        /// </summary>
        public override int GetHashCode() {
            return StandardUsage.GetHashCode() + Mass.GetHashCode() + Time.GetHashCode() + IdName.GetHashCode();
        }
        #endregion
        /// <summary>
        /// Returns one regression per entry of objectLists, which is read only for its count. Each
        /// model fits shift = matched time minus calibrant time against calibrant time, over the
        /// time-usage standards. Every such standard's list must therefore hold at least
        /// objectLists.Count objects, in the same order as objectLists. Example: a calibrant at 5.0
        /// matched at 5.2 in list i adds the point (5.0, 0.2) to model i.
        /// </summary>
        internal static IList<Regression> ModelUsingStandards(
            IList<ICollection<ICorrelatableObject>> objectLists,
            IDictionary<Calibrant, IList<ICorrelatableObject>> standards
            ) {
            IDictionary<Calibrant, IList<ICorrelatableObject>> standards_used = ExtractCorrectionStandards(standards);
            int maxDegree = DetermineMaxDegreeForTimeShift(standards_used.Keys);
            int nLists = objectLists.Count;
            Regression[] rs = new Regression[nLists];

            for (int i = 0; i < nLists; i++) {
                Regression.ModelSpec ms = RegressionPolynomial.ModelSpecification;
                ms.spec["min degree N1"] = 0;
                // maxDegree is 1, so each model is at most a straight line.
                ms.spec["max degree N2"] = maxDegree;
                Regression r = new RegressionPolynomial(ms);
                foreach (Calibrant c1 in standards_used.Keys) {
                    float c1T = c1.Time;
                    r.AddObservation(c1T, standards_used[c1][i].Time - c1T);
                }
                r.Fit(0.0);
                rs[i] = r;
            }

            return rs;
        }
        /// <summary>
        /// Keeps only TimeOnly and TimeAndIntensity calibrants; IntensityOnly, and any other usage
        /// value, is dropped because the switch has no default.
        /// </summary>
        private static IDictionary<Calibrant, IList<ICorrelatableObject>> ExtractCorrectionStandards(IDictionary<Calibrant, IList<ICorrelatableObject>> input) {
            IDictionary<Calibrant, IList<ICorrelatableObject>> results = new Dictionary<Calibrant, IList<ICorrelatableObject>>();

            foreach (Calibrant c in input.Keys) {
                switch (c.StandardUsage) {
                    case CnEngine.StandardUsage.IntensityOnly:
                        break;
                    case CnEngine.StandardUsage.TimeOnly:
                    case CnEngine.StandardUsage.TimeAndIntensity:
                        results.Add(c, input[c]);
                        break;
                }
            }

            return results;
        }

        /// <summary>
        /// Ignores its argument and returns 1 for any input.
        /// </summary>
        private static int DetermineMaxDegreeForTimeShift(ICollection<Calibrant> calibrants) {
            return 1;
        }
        /// <summary>
        /// For each index i, returns the reciprocal of the summed intensity of object i across all
        /// intensity-usage standards. At least one such standard must exist, since the entry count
        /// comes from the first list. Example: intensities 200 and 300 total 500 and give 0.002; a
        /// total of zero gives positive infinity.
        /// </summary>
        public static IList<float> GetScalingFactors(IDictionary<Calibrant, IList<ICorrelatableObject>> calibrants) {
            IList<IList<ICorrelatableObject>> iList = ExtractNormalizationStandards(calibrants);
            int nEntries = iList[0].Count;
            float[] rv = new float[nEntries];
            for (int i = 0; i < nEntries; i++) {
                float total = 0.0f;
                foreach (IList<ICorrelatableObject> objList in iList) {
                    ICorrelatableObject ico = objList[i];
                    total += (float)ico.Intensity;
                }
                rv[i] = 1.0f / total;
            }
            return rv;
        }
        /// <summary>
        /// Keeps IntensityOnly and TimeAndIntensity lists, in the dictionary's key enumeration
        /// order.
        /// </summary>
        private static IList<IList<ICorrelatableObject>> ExtractNormalizationStandards(IDictionary<Calibrant, IList<ICorrelatableObject>> input) {
            List<IList<ICorrelatableObject>> results = new List<IList<ICorrelatableObject>>();
            foreach (Calibrant c in input.Keys) {
                switch (c.StandardUsage) {
                    case CnEngine.StandardUsage.IntensityOnly:
                    case CnEngine.StandardUsage.TimeAndIntensity:
                        results.Add(input[c]);
                        break;
                    case CnEngine.StandardUsage.TimeOnly:
                        break;
                }
            }
            return results;
        }
    }
}
