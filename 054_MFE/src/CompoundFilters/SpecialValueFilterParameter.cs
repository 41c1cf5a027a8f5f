/*
 * Matches an observed value against point values, each widened by a tolerance that grows linearly
 * with the value, and against explicit ranges, and stores this configuration as XML attributes.
 * Derived classes supply the element title and attribute names, and set defaults in Initialize,
 * which the base constructor calls. RunFilter checks points first and ranges second, returning
 * true on the first hit. FilterStatus reports NotApplied whenever both points and ranges are
 * empty, whatever status is stored. Equals treats the point values as an unordered multiset, and
 * GetHashCode uses only the status and sizes, so the two stay consistent.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace CompoundFilters {
    /// <summary>
    /// Implements tolerances that vary with observed mass.
    /// </summary>
    public abstract class SpecialValueFilterParameter : IFilterParameter {
        /// <summary>
        /// Called from the base constructor, so it runs before the body of any derived constructor.
        /// </summary>
        protected abstract void Initialize();
        /// <summary>
        /// Fills clone with its own copies of this instance's arrays; the tolerance coefficients
        /// and range list must be non-null or the Clone calls throw. The value list is copied into
        /// a new double array, so the clone never shares the source collection.
        /// </summary>
        protected void CopyTo(SpecialValueFilterParameter clone) {
            clone.m_status = m_status;
            clone.m_toleranceCoefficients = (double[])m_toleranceCoefficients.Clone();
            clone.m_rangeList = (Mathematics.RangeDouble[])m_rangeList.Clone();
            if (m_valueList == null) {
                clone.m_valueList = null;
                return;
            }
            int n = m_valueList.Count;
            double[] newStorage = new double[n];
            this.m_valueList.CopyTo(newStorage, 0);
            clone.m_valueList = newStorage;
        }
        /// <summary>
        /// Starts empty rather than null, so RunFilter can enumerate it before any ranges are set.
        /// </summary>
        public Mathematics.RangeDouble[] m_rangeList = new Mathematics.RangeDouble[0];
        public FilterStatus m_status;
        /// <summary>
        /// Point values matched within the tolerance; null and empty both disable point matching.
        /// </summary>
        public ICollection<double> m_valueList;
        /// <summary>
        /// Element 0 is a constant tolerance and optional element 1 a factor on the observed value;
        /// RunFilter ignores any further elements.
        /// </summary>
        public double[] m_toleranceCoefficients;
        protected SpecialValueFilterParameter() {
            Initialize();
        }
        /// <summary>
        /// Name of the element ToXml writes, also returned by Name.
        /// </summary>
        protected abstract string Title { get; }
        /// <summary>
        /// Attribute names from the derived class: the value-count name, plus prefixes to which an
        /// index (and _Min or _Max for ranges) is appended.
        /// </summary>
        protected abstract string anMassListLength { get; }
        protected abstract string anMassListElement { get; }
        protected abstract string anMassRangeElement { get; }
        public FilterStatus FilterStatus {
            get {
                if (((m_valueList == null) || (m_valueList.Count == 0))
                && ((m_rangeList == null) || (m_rangeList.Length == 0))
                ) {
                    return FilterStatus.NotApplied;
                }
                else {
                    return m_status;
                }
            }
        }
        /// <summary>
        /// Tolerance is coefficient 0 plus coefficient 1 times the observed value, not the listed
        /// one, and the window is inclusive at both ends. Example: coefficients {0.01, 0.00001} and
        /// observed 500 give 0.015, so a listed 500.01 matches because 500 lies in [499.995,
        /// 500.025]. Listed values need at least one coefficient. Ranges are tried only if no point
        /// matched.
        /// </summary>
        static public bool RunFilter(double theValue, SpecialValueFilterParameter parameter) {
            if (parameter.m_valueList != null) {
                double tolerance = double.NaN;
                // An empty list leaves tolerance NaN, but the loop below then has nothing to
                // compare.
                if (parameter.m_valueList.Count > 0) {
                    tolerance = parameter.m_toleranceCoefficients[0];
                    if (parameter.m_toleranceCoefficients.Length > 1) {
                        tolerance += parameter.m_toleranceCoefficients[1] * theValue;
                    }
                }

                foreach (double v in parameter.m_valueList) {
                    double c = (double)v;
                    if (
                        (theValue >= c - tolerance)
                        && (theValue <= c + tolerance)) {
                        return true;
                    }
                }
            }
            foreach (Mathematics.RangeDouble range in parameter.m_rangeList) {
                if (range.Includes(theValue)) {
                    return true;
                }
            }
            return false;
        }
        #region object overrides
        public override bool Equals(object obj) {
            SpecialValueFilterParameter parameter = obj as SpecialValueFilterParameter;
            return Equals(parameter);
        }
        /// <summary>
        /// Compares status, then tolerance coefficients in order, then ranges in order, then point
        /// values as sorted copies; a null collection counts as empty at each step.
        /// </summary>
        public bool Equals(SpecialValueFilterParameter other) {
            if (Object.ReferenceEquals(this, other)) {
                return true;
            }
            if ((object)other == null) {
                return false;
            }

            if (this.m_status != other.m_status) {
                return false;
            }

            int n1 = this.m_toleranceCoefficients == null ? 0 : this.m_toleranceCoefficients.Length;
            int n2 = other.m_toleranceCoefficients == null ? 0 : other.m_toleranceCoefficients.Length;
            if (n1 != n2) {
                return false;
            }
            for (int i = 0; i < n1; i++) {
                if (this.m_toleranceCoefficients[i] != other.m_toleranceCoefficients[i]) {
                    return false;
                }
            }

            n1 = m_rangeList == null ? 0 : m_rangeList.Length;
            n2 = other.m_rangeList == null ? 0 : other.m_rangeList.Length;
            if (n1 != n2) {
                return false;
            }
            for (int i = 0; i < n1; i++) {
                if (this.m_rangeList[i] != other.m_rangeList[i]) {
                    return false;
                }
            }

            n1 = m_valueList == null ? 0 : m_valueList.Count;
            n2 = other.m_valueList == null ? 0 : other.m_valueList.Count;
            if (n1 != n2) {
                return false;
            }
            // Sorting copies leaves both collections untouched; values {3, 1} and {1, 3} compare
            // equal.
            if ((n1 > 0) && (n2 > 0)) {
                double[] values = new double[n1];
                this.m_valueList.CopyTo(values, 0);
                double[] otherValues = new double[n2];
                other.m_valueList.CopyTo(otherValues, 0);
                Array.Sort(values);
                Array.Sort(otherValues);
                for (int i = 0; i < n1; i++) {
                    if (values[i] != otherValues[i]) {
                        return false;
                    }
                }
            }

            return true;
        }
        public static bool operator ==(SpecialValueFilterParameter p1, SpecialValueFilterParameter p2) {
            if (ReferenceEquals(p1, p2)) {
                return true;
            }
            if (((object)p1 == null) || ((object)p2 == null)) {
                return false;
            }
            return p1.Equals(p2);
        }
        public static bool operator !=(SpecialValueFilterParameter p1, SpecialValueFilterParameter p2) {
            return (!(p1 == p2));
        }
        /// <summary>
        /// Uses only status and collection lengths, so instances Equals matches despite a different
        /// value order still hash alike. A null collection adds nothing and an empty one adds zero,
        /// so null and empty give the same hash, as Equals requires.
        /// </summary>
        public override int GetHashCode() {
            int hash = m_status.GetHashCode();
            if (this.m_valueList != null) {
                hash += this.m_valueList.Count.GetHashCode();
            }
            if (this.m_toleranceCoefficients != null) {
                hash += this.m_toleranceCoefficients.Length.GetHashCode();
            }
            if (this.m_rangeList != null) {
                hash += this.m_rangeList.Length.GetHashCode();
            }
            return hash;
        }
        #endregion
        /// <summary>
        /// Writes one element named Title: the status as its numeric byte, each collection's
        /// length, then one attribute per entry named by prefix plus zero-based index. Numbers use
        /// the default ToString, which follows the current culture, as do the double.Parse calls
        /// that read them back.
        /// </summary>
        public XmlElement ToXml(XmlDocument doc) {
            const string anStatus = "Status";
            const string anToleranceCoeffCount = "ToleranceCoeffCount";
            const string anToleranceCoeffElement = "ToleranceCoeffElement_";
            const string anRangeListLength = "RangeListLength";

            XmlElement element = doc.CreateElement(this.Title);
            XmlAttribute attribute = null;

            attribute = doc.CreateAttribute(anStatus);
            attribute.Value = ((byte)this.m_status).ToString();
            element.Attributes.Append(attribute);

            int limit = 0;
            if (this.m_valueList != null) {
                limit = this.m_valueList.Count;
            }
            attribute = doc.CreateAttribute(this.anMassListLength);
            attribute.Value = limit.ToString();
            element.Attributes.Append(attribute);

            int h = 0;
            if (this.m_valueList != null) {
                // Indices follow the collection's enumeration order, which FromXml restores as
                // array order.
                foreach (double t in this.m_valueList) {
                    double value = (double)t;
                    attribute = doc.CreateAttribute(anMassListElement + h);
                    h++;
                    attribute.Value = value.ToString();
                    element.Attributes.Append(attribute);
                }
            }

            limit = 0;
            if (this.m_toleranceCoefficients != null) {
                limit = this.m_toleranceCoefficients.Length;
            }
            attribute = doc.CreateAttribute(anToleranceCoeffCount);
            attribute.Value = limit.ToString();
            element.Attributes.Append(attribute);
            for (int i = 0; i < limit; i++) {
                attribute = doc.CreateAttribute(anToleranceCoeffElement + i);
                attribute.Value = this.m_toleranceCoefficients[i].ToString();
                element.Attributes.Append(attribute);
            }

            limit = 0;
            if (this.m_rangeList != null) {
                limit = this.m_rangeList.Length;
            }
            attribute = doc.CreateAttribute(anRangeListLength);
            attribute.Value = limit.ToString();
            element.Attributes.Append(attribute);
            for (int i = 0; i < limit; i++) {
                attribute = doc.CreateAttribute(anMassRangeElement + i + "_Min");
                attribute.Value = this.m_rangeList[i].Min.ToString();
                element.Attributes.Append(attribute);
                attribute = doc.CreateAttribute(anMassRangeElement + i + "_Max");
                attribute.Value = this.m_rangeList[i].Max.ToString();
                element.Attributes.Append(attribute);
            }

            return element;
        }
        public string Name { get { return Title; } }
        /// <summary>
        /// Status is replaced only when its attribute exists. The value list is replaced only when
        /// a positive length is read, so an absent or zero length keeps the existing list. A
        /// missing value attribute reads as 0.0, and non-numeric text makes int.Parse or
        /// double.Parse throw.
        /// </summary>
        public void FromXml(XmlElement element) {
            const string anStatus = "Status";

            XmlAttribute attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
            if (attribute != null) {
                this.m_status = CompoundFilterXml.ParseStatus(attribute.Value);
            }

            int limit = 0;
            attribute = element.Attributes.GetNamedItem(this.anMassListLength) as XmlAttribute;
            if (attribute != null) {
                limit = int.Parse(attribute.Value);
            }
            if (limit > 0) {
                double[] values = new double[limit];
                for (int i = 0; i < limit; i++) {
                    attribute = element.Attributes.GetNamedItem(anMassListElement + i) as XmlAttribute;
                    if (attribute != null) {
                        values[i] = double.Parse(attribute.Value);
                    }
                }
                this.m_valueList = values;
            }

            ReadRangeList(element);
        }
        /// <summary>
        /// Unlike the value list, coefficients and ranges are always replaced, with empty arrays
        /// when their counts are absent; a missing coefficient or bound reads as 0.0.
        /// </summary>
        protected virtual void ReadRangeList(XmlElement element) {
            const string anToleranceCoeffCount = "ToleranceCoeffCount";
            const string anToleranceCoeffElement = "ToleranceCoeffElement_";
            const string anRangeListLength = "RangeListLength";

            XmlAttribute attribute;
            int limit = 0;
            attribute = element.Attributes.GetNamedItem(anToleranceCoeffCount) as XmlAttribute;
            if (attribute != null) {
                limit = int.Parse(attribute.Value);
            }
            this.m_toleranceCoefficients = new double[limit];
            for (int i = 0; i < limit; i++) {
                attribute = element.Attributes.GetNamedItem(anToleranceCoeffElement + i) as XmlAttribute;
                if (attribute != null) {
                    this.m_toleranceCoefficients[i] = double.Parse(attribute.Value);
                }
            }

            limit = 0;
            attribute = element.Attributes.GetNamedItem(anRangeListLength) as XmlAttribute;
            if (attribute != null) {
                limit = int.Parse(attribute.Value);
            }
            this.m_rangeList = new Mathematics.RangeDouble[limit];
            for (int i = 0; i < limit; i++) {
                double min = 0.0;
                attribute = element.Attributes.GetNamedItem(anMassRangeElement + i + "_Min") as XmlAttribute;
                if (attribute != null) {
                    min = double.Parse(attribute.Value);
                }
                double max = 0.0;
                attribute = element.Attributes.GetNamedItem(anMassRangeElement + i + "_Max") as XmlAttribute;
                if (attribute != null) {
                    max = double.Parse(attribute.Value);
                }
                this.m_rangeList[i] = new Mathematics.RangeDouble(min, max);
            }
        }
    }
}
