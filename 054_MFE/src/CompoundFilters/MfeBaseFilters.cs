/*
 * Defines compound filters and the parameter sets that configure and persist them.
 * CommutableFilter subclasses judge one item at a time: RunFilter returns a Decision, and Pass
 * turns it into keep or discard using the parameter's FilterStatus, so the same test can keep
 * matches or drop them. AbundanceFilter works on a whole list instead, sorting by size and
 * truncating by count and thresholds. Each Parameter writes itself to an XmlElement of named
 * attributes and reads one back, trying invariant-culture numbers first. Parameters report
 * NotApplied when their settings cannot restrict anything.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;
using System.Xml;
using System.Globalization;
using Mathematics;

namespace CompoundFilters {
    #region helper classes
    /// <summary>
    /// Base for filters whose verdict on each item is independent of the others, so such filters
    /// can be applied in any order. A subclass supplies only RunFilter; Pass applies the
    /// parameter's FilterStatus to that verdict.
    /// </summary>
    public abstract class CommutableFilter
    {
        /// <summary>
        /// Held as the interface so Pass and IsApplied can read FilterStatus; subclasses keep their
        /// own typed reference to the same object.
        /// </summary>
        IFilterParameter m_parameter;

        /// <summary>
        /// NotApplicable means the test has nothing to say about the item. Pass means the item
        /// meets the criterion and Block means it does not, before FilterStatus is taken into
        /// account.
        /// </summary>
        protected enum Decision { NotApplicable, Pass, Block };
        protected abstract Decision RunFilter(IFilterable c);
        public CommutableFilter(IFilterParameter parmeter) {
            m_parameter = parmeter;
        }

        /// <summary>
        /// FilterStatus is derived by each Parameter, not stored directly, so settings that cannot
        /// restrict anything report NotApplied here even when a status was set.
        /// </summary>
        public bool IsApplied {
            get { return m_parameter.FilterStatus!= FilterStatus.NotApplied; }
        }
        /// <summary>
        /// When FilterStatus is Block, the verdict is inverted: items the test marks Pass are
        /// dropped and those it marks Block are kept. Any other status keeps Pass items and drops
        /// Block items. NotApplicable items are always kept. For example, with status Block, an
        /// abundance test that returns Pass for an item yields false.
        /// </summary>
        public bool Pass(IFilterable c) {
            Decision result = RunFilter(c);
            bool pass = false;
            switch (result) {
                case Decision.NotApplicable: pass = true; break;
                case Decision.Block:
                    pass = (m_parameter.FilterStatus == FilterStatus.Block) ? true : false;
                    break;
                case Decision.Pass:
                    pass = (m_parameter.FilterStatus == FilterStatus.Block) ? false : true;
                    break;
                default: throw new Exception();
            }
            return pass;
        }
    }
    #endregion helper classes


    #region individual filters
    public class AbsoluteAbundanceFilter : CommutableFilter
    {
        /// <summary>
        /// Same object as the base class's parameter, typed so the threshold field can be read
        /// directly.
        /// </summary>
        Parameter m_parameter;
        public AbsoluteAbundanceFilter(Parameter parameter) : base(parameter) {
            m_parameter = parameter;
        }
        /// <summary>
        /// The comparison is inclusive. With a minimum of 1000, an item with abundance 1000 gets
        /// Pass and one with 999.9 gets Block.
        /// </summary>
        protected override Decision RunFilter(IFilterable obj) {
            return (obj.Abundance >= m_parameter.m_minAbundace) ? Decision.Pass : Decision.Block;
        }
        public class Parameter : IFilterParameter
        {
            const string Title = "AbsoluteIntensityFilter";
            const string anStatus = "Status";
            const string anMinIntensity = "MinIntensity";
            public FilterStatus m_status;
            public float m_minAbundace;
            /// <summary>
            /// Shallow member copy. Both fields are value types, so the clone shares no state with
            /// the original.
            /// </summary>
            public Parameter Clone() {
                Parameter p = new Parameter();
                p.m_status = m_status;
                p.m_minAbundace = m_minAbundace;
                return p;
            }

            #region public properties
            public FilterStatus FilterStatus {
                // A minimum of zero or below, or NaN, cannot exclude anything, so the filter
                // reports NotApplied whatever m_status holds.
                get { return (m_minAbundace <= 0 || float.IsNaN(m_minAbundace)) ? FilterStatus.NotApplied : m_status; }
            }
            public override bool Equals(object obj) {
                Parameter p = obj as Parameter;
                return Equals(p);
            }
            /// <summary>
            /// Two parameters whose minimums are both NaN count as equal here, even though NaN !=
            /// NaN under ordinary float comparison.
            /// </summary>
            public bool Equals(Parameter other) {
                if (object.ReferenceEquals(this, other))
                    return true;
                else if (null == other)
                    return false;
                if (m_status != other.m_status)
                    return false;
                // The inner comparison is skipped only when both values are NaN. If just one is
                // NaN, != is true and the method returns false.
                if (!(float.IsNaN(m_minAbundace) && float.IsNaN(other.m_minAbundace)))
                    if (m_minAbundace != other.m_minAbundace)
                        return false;
                return true;
            }
            /// <summary>
            /// Reference check first so two nulls compare equal. A single null is unequal, which
            /// keeps the call to Equals from running on null.
            /// </summary>
            public static bool operator ==(Parameter p1, Parameter p2) {
                if (object.ReferenceEquals(p1, p2))
                    return true;
                else if (null == p1 || null == p2)
                    return false;
                else
                    return p1.Equals(p2);
            }
            public static bool operator !=(Parameter p1, Parameter p2)
            {
                return !(p1 == p2);
            }
            /// <summary>
            /// Sums the field hashes. Equal parameters have equal fields, including matching NaN,
            /// which hash identically, so they get equal hashes.
            /// </summary>
            public override int GetHashCode() {
                return m_minAbundace.GetHashCode() + m_status.GetHashCode();
            }
            /// <summary>
            /// Status is stored as the enum's integer value, and FromXml hands it to
            /// CompoundFilterXml.ParseStatus.
            /// </summary>
            public XmlElement ToXml(XmlDocument doc) {
                XmlElement element = doc.CreateElement(Title);
                XmlAttribute attribute = null;
                attribute = doc.CreateAttribute(anStatus);
                attribute.Value = ((int)m_status).ToString();
                element.Attributes.Append(attribute);
                attribute = doc.CreateAttribute(anMinIntensity);
                // The float is written with the invariant culture and read back with it, so the
                // value loads the same under any decimal separator. Older files written with the
                // current culture are still read with that culture.
                attribute.Value = m_minAbundace.ToString(CultureInfo.InvariantCulture);
                element.Attributes.Append(attribute);
                return element;
            }

            public string Name {
                get { return Title; }
            }
            /// <summary>
            /// Attributes that are absent leave the current field values untouched rather than
            /// resetting them.
            /// </summary>
            public void FromXml(XmlElement element) {
                XmlAttribute attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (null != attribute)
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);
                attribute = element.Attributes.GetNamedItem(anMinIntensity) as XmlAttribute;
                float parsed;
                if (null != attribute)
                    m_minAbundace = float.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed) ? parsed : float.Parse(attribute.Value);
            }
            #endregion public properties
        }
    }
    
    /// <summary>
    /// Keeps the largest compounds in a list, measured by height or abundance. It drops those below
    /// an absolute or relative threshold and caps how many are kept.
    /// </summary>
    public class AbundanceFilter
    {
        Parameter m_parameter;
        public AbundanceFilter(Parameter p) {
            m_parameter = p;
        }

        /// <summary>
        /// Every element must be an IFilterable, or the cast throws. When filtering applies, the
        /// result is ordered from largest to smallest; the wide-open path returns the input order
        /// unchanged.
        /// </summary>
        public IList<IFilterable> Filter(System.Collections.IList inputCompounds) {
            int inputCount = inputCompounds.Count;
            if (0 == inputCount)
                return new MfeCompound[0];
            // Nothing could be removed, so the method returns a copy in the original order without
            // sorting.
            if (IsWideOpen(inputCount)) {
                IFilterable[] retVal = new IFilterable[inputCount];
                inputCompounds.CopyTo(retVal, 0);
                return retVal;
            }
            bool useHeight = m_parameter.m_useHeight;
            IFilterable[] xs = new IFilterable[inputCount];
            float[] keys = new float[inputCount];
            for (int i = 0; i < inputCount; i++) {
                IFilterable c = (IFilterable)inputCompounds[i];
                xs[i] = c;
                // Keys are negated so that Array.Sort's ascending order puts the largest height or
                // abundance first.
                keys[i] = -(float)(useHeight ? c.Height : c.Abundance);
            }
            // Sorts the keys and moves the matching compound in xs with each one. The sort is not
            // stable, so items with equal keys may change relative order.
            Array.Sort<float, IFilterable>(keys, xs);
            float aMin = m_parameter.m_minAbsoluteAbundance;
            // The relative threshold is a fraction of the largest value, which is -keys[0] after
            // sorting. With a largest value of 5,000,000 and a fraction of 0.01, rMin is 50,000.
            float rMin = m_parameter.m_minRelativeAbundance * -keys[0];
            // The stricter of the two thresholds wins. With aMin 10,000 and rMin 50,000, items
            // below 50,000 are cut.
            float iMin = (aMin >= rMin ? aMin : rMin);
            int realCount = inputCount;
            // m_maxCount defaults to int.MaxValue, which means there is no cap.
            if ( realCount > m_parameter.m_maxCount)
                realCount = m_parameter.m_maxCount;
            // The list is sorted from largest down, so the first item below the threshold marks
            // where all later items fail too.
            for(int i = 0; i < realCount; i++){
                if ( -keys[i] < iMin)
                {
                    realCount = i;
                    break;
                }
            }
            // Nothing was trimmed, so the sorted array is returned as is, without another copy.
            if (realCount == inputCount)
                return xs;
            IFilterable[] retVal2 = new IFilterable[realCount];
            for (int i = 0; i < realCount; i++)
                retVal2[i] = xs[i];
            return retVal2;
        }
        /// <summary>
        /// True when filtering can be skipped. Any status other than NotApplied, Block included,
        /// otherwise leads to the same keep-the-largest behaviour in Filter.
        /// </summary>
        bool IsWideOpen(int inputCount) {
            if (Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus.NotApplied == m_parameter.m_status)
                return true;
            return (inputCount <= m_parameter.m_maxCount)
                && (0 >= m_parameter.m_minAbsoluteAbundance)
                && (0 >= m_parameter.m_minRelativeAbundance);
        }

        /// <summary>
        /// Unlike the other parameters, this one does not implement IFilterParameter, so it has no
        /// derived FilterStatus; Filter reads m_status directly.
        /// </summary>
        public class Parameter
        {
            const string anStatus = "Status";
            const string Title = "AbundanceFilter";
            const string anType = "ThresholdType";
            const string anValue = "ThresholdValue";
            const string anMaxCount = "MaxCompoundCount";
            const string anMinAbsoluteAbundance = "MinAbsoluteAbundance";
            const string anMinRelativeAbundance = "MinRelativeAbundance";
            const string anUseHeight = "UseHeight";
            public FilterStatus m_status;
            /// <summary>
            /// int.MaxValue default leaves the count uncapped until a file or caller sets a limit.
            /// </summary>
            public int m_maxCount = int.MaxValue;
            public float m_minAbsoluteAbundance;
            public float m_minRelativeAbundance;
            public bool m_useHeight;

            public XmlElement ToXml(XmlDocument doc)
            {
                XmlElement element = doc.CreateElement(Title);
                XmlAttribute attribute = null;
                attribute = doc.CreateAttribute(anStatus);
                attribute.Value = ((int)m_status).ToString();
                element.Attributes.Append(attribute);
                attribute = doc.CreateAttribute(anMaxCount);
                attribute.Value = m_maxCount.ToString();
                element.Attributes.Append(attribute);
                attribute = doc.CreateAttribute(anMinAbsoluteAbundance);
                attribute.Value = m_minAbsoluteAbundance.ToString(CultureInfo.InvariantCulture);
                element.Attributes.Append(attribute);
                attribute = doc.CreateAttribute(anMinRelativeAbundance);
                attribute.Value = m_minRelativeAbundance.ToString(CultureInfo.InvariantCulture);
                element.Attributes.Append(attribute);
                attribute = doc.CreateAttribute(anUseHeight);
                // bool.ToString writes "True" or "False", which bool.Parse in FromXml reads back.
                attribute.Value = m_useHeight.ToString();
                element.Attributes.Append(attribute);
                return element;
            }

            public string Name
            {
                get { return Title; }
            }
            /// <summary>
            /// Status is kept if its attribute is absent, but the other fields are reset to their
            /// defaults first. A file that omits a value therefore gets the default instead of a
            /// stale setting.
            /// </summary>
            public void FromXml(XmlElement element)
            {
                XmlAttribute attribute = null;
                attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (null != attribute)
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);
                m_maxCount = System.Int32.MaxValue;
                m_minAbsoluteAbundance = 0.0f;
                m_minRelativeAbundance = 0.0f;
                m_useHeight = false;
                attribute = element.Attributes.GetNamedItem(anMaxCount) as XmlAttribute;
                // The MaxCompoundCount attribute marks the current format. Without it, the element
                // is read as the older single-threshold layout.
                if (null == attribute) {
                    FromOldFormat(element);
                    return;
                }

                // Parsed with the current culture; a non-numeric value throws FormatException.
                m_maxCount = int.Parse(attribute.Value);
                float parsed;
                attribute = element.Attributes.GetNamedItem(anMinAbsoluteAbundance) as XmlAttribute;
                if (null != attribute)
                    m_minAbsoluteAbundance= float.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed) ? parsed : float.Parse(attribute.Value);
                attribute = element.Attributes.GetNamedItem(anMinRelativeAbundance) as XmlAttribute;
                if (null != attribute)
                    m_minRelativeAbundance = float.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed) ? parsed : float.Parse(attribute.Value);
                attribute = element.Attributes.GetNamedItem(anUseHeight) as XmlAttribute;
                if (null != attribute)
                    m_useHeight = bool.Parse(attribute.Value);
            }
            /// <summary>
            /// The older layout stores one criterion: ThresholdType picks which field
            /// ThresholdValue fills. Type 1 sets the relative minimum, 2 the absolute minimum, and
            /// 3 the maximum count. Any other type, or a missing attribute, leaves the defaults
            /// that FromXml has just set.
            /// </summary>
            public void FromOldFormat(XmlElement element) {
                XmlAttribute attribute = null;
                attribute = element.Attributes.GetNamedItem(anType) as XmlAttribute;
                if (null == attribute)
                    return;
                byte type = byte.Parse(attribute.Value);
                attribute = element.Attributes.GetNamedItem(anValue) as XmlAttribute;
                if (null == attribute)
                    return;
                float value;
                if (!float.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    value = float.Parse(attribute.Value);
                switch (type) {
                    case 1:
                        m_minRelativeAbundance = value;
                        break;
                    case 2:
                        m_minAbsoluteAbundance= value;
                        break;
                    case 3:
                        // Rounds to the nearest count by adding 0.5 and truncating. A value of 9.6
                        // becomes 10 and 9.4 becomes 9.
                        m_maxCount = ((int)(0.5f + value));
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Judges a compound by the charge states it was seen in, compared against an inclusive range
    /// of absolute charges.
    /// </summary>
    public class ChargeStateFilter : CommutableFilter
    {
        protected Parameter m_parameter;
        public ChargeStateFilter(Parameter parameter) : base(parameter) {
            m_parameter = parameter;
        }
        /// <summary>
        /// Only MfeCompound carries ZStates, so any other IFilterable makes this throw. Negative
        /// charge states are compared by magnitude.
        /// </summary>
        protected override Decision RunFilter(IFilterable obj) {
            MfeCompound mfeCompound = obj as MfeCompound;
            if (null == mfeCompound)
                throw new Exception("bug");
            int countStateMatched = 0;
            foreach (int s in mfeCompound.ZStates) {
                int az = (s >= 0) ? s : -s;
                if (az >= m_parameter.m_minChargeCount && az <= m_parameter.m_maxChargeCount)
                    countStateMatched++;
            }
            // Number of distinct charges in the inclusive range. For a range of 2 to 4 that is 3.
            int countStateAllowed = (int)m_parameter.m_maxChargeCount - m_parameter.m_minChargeCount + 1;
            // With ZStates {2, -3, 5} and a range of 2 to 4, two states match. If the full range
            // is required, 2 != 3 gives Block. Otherwise at least one match is enough and the
            // result is Pass.
            if ((m_parameter.m_fullRangeRequired && countStateMatched != countStateAllowed)
                || (!m_parameter.m_fullRangeRequired && countStateMatched <= 0))
                return Decision.Block;
            return Decision.Pass;
        }

        public class Parameter : IFilterParameter
        {
            const string Title = "ChargeStateFilter";
            const string anStatus = "Status";
            const string anMinChargeCount = "MinChargeCount";
            const string anMaxChargeCount = "MaxChargeCount";
            const string anFullRangeRequired = "FullRangeRequired";
            public FilterStatus m_status;
            public byte m_minChargeCount;
            public byte m_maxChargeCount;
            public bool m_fullRangeRequired;
            /// <summary>
            /// Member copy of four value-type fields; the clone is independent of the original.
            /// </summary>
            public Parameter Clone() {
                Parameter p = new Parameter();
                p.m_status = m_status;
                p.m_minChargeCount = m_minChargeCount;
                p.m_maxChargeCount = m_maxChargeCount;
                p.m_fullRangeRequired = m_fullRangeRequired;
                return p;
            }

            #region public properties
            public FilterStatus FilterStatus
            {
                get
                {
                    // A range of 0 to 255 spans every value the byte bounds can hold. Without the
                    // full-range requirement, that setting cannot reject anything a narrower range
                    // would, so the filter reports NotApplied.
                    return (!m_fullRangeRequired && 0 == m_minChargeCount && 255 == m_maxChargeCount) ? FilterStatus.NotApplied : m_status;
                }
            }
            public override bool Equals(object obj) {
                Parameter p = obj as Parameter;
                return Equals(p);
            }
            public bool Equals(Parameter other) {
                if (object.ReferenceEquals(this, other))
                    return true;
                else if (null == other)
                    return false;
                if (m_status != other.m_status)
                    return false;
                if (m_minChargeCount != other.m_minChargeCount)
                    return false;
                if (m_maxChargeCount != other.m_maxChargeCount)
                    return false;
                if (m_fullRangeRequired != other.m_fullRangeRequired)
                    return false;
                return true;
            }
            public static bool operator ==(Parameter p1, Parameter p2)
            {
                if (object.ReferenceEquals(p1, p2))
                    return true;
                else if (null == p1 || null == p2)
                    return false;
                else
                    return p1.Equals(p2);
            }
            public static bool operator !=(Parameter p1, Parameter p2) {
                return !(p1 == p2);
            }
            /// <summary>
            /// Sum of the field hashes. Equal parameters have identical fields and so equal hashes.
            /// </summary>
            public override int GetHashCode() {
                return m_status.GetHashCode() + m_minChargeCount.GetHashCode() + m_maxChargeCount.GetHashCode() + m_fullRangeRequired.GetHashCode();
            }
            public XmlElement ToXml(XmlDocument doc) {
                XmlElement element = doc.CreateElement(Title);
                XmlAttribute attribute = null;
                attribute = doc.CreateAttribute(anStatus);
                attribute.Value = ((int)m_status).ToString();
                element.Attributes.Append(attribute);
                attribute = doc.CreateAttribute(anMinChargeCount);
                attribute.Value = m_minChargeCount.ToString();
                element.Attributes.Append(attribute);
                attribute = doc.CreateAttribute(anMaxChargeCount);
                attribute.Value = m_maxChargeCount.ToString();
                element.Attributes.Append(attribute);
                attribute = doc.CreateAttribute(anFullRangeRequired);
                attribute.Value = m_fullRangeRequired.ToString();
                element.Attributes.Append(attribute);
                return element;
            }

            public string Name {
                get { return Title; }
            }
            /// <summary>
            /// Absent attributes keep their current values. byte.Parse throws OverflowException for
            /// values above 255 or below 0.
            /// </summary>
            public void FromXml(XmlElement element) {
                XmlAttribute attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (null != attribute)
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);
                attribute = element.Attributes.GetNamedItem(anMinChargeCount) as XmlAttribute;
                if (null != attribute)
                    m_minChargeCount = byte.Parse(attribute.Value);
                attribute = element.Attributes.GetNamedItem(anMaxChargeCount) as XmlAttribute;
                if (null != attribute)
                    m_maxChargeCount = byte.Parse(attribute.Value);
                attribute = element.Attributes.GetNamedItem(anFullRangeRequired) as XmlAttribute;
                if (null != attribute)
                    m_fullRangeRequired = bool.Parse(attribute.Value);
            }
            #endregion public properties
        }
    }

    /// <summary>
    /// Holds the settings for a filter on element counts, keyed by element symbol, together with a
    /// height-variation value.
    /// </summary>
    public class CompositionFilter : CommutableFilter
    {
        protected Parameter m_parameter;
        public CompositionFilter(Parameter parameter) : base(parameter) {
            m_parameter = parameter;
        }
        protected override Decision RunFilter(IFilterable obj) {
            throw new Exception();
        }

        public class Parameter : IFilterParameter
        {
            const string Title = "CompositionFilter";
            const string anStatus = "Status";
            const string anHeightVariation = "HeightVariation";
            const string anElementCount = "ElementCount";
            const string anListElement = "Element_";
            const string anListMin = "MinCount_";
            const string anListMax = "MaxCount_";
            public FilterStatus m_status;
            /// <summary>
            /// Maps an element symbol to its allowed count range. It may be null, which
            /// FilterStatus, Equals, GetHashCode and ToXml each handle.
            /// </summary>
            public IDictionary<string,RangeInt>  m_elementCountRanges;
            public float m_heightVariation = 0.075f;
            /// <summary>
            /// Starts with ranges for six elements: C 1-100, H 2-200, O and N 0-30, S 0-10, P 0-5.
            /// </summary>
            public Parameter() {
                Dictionary<string, RangeInt> er = new Dictionary<string, RangeInt>(6);
                er.Add("C", new RangeInt(1, 100));
                er.Add("H", new RangeInt(2, 200));
                er.Add("O", new RangeInt(0, 30));
                er.Add("N", new RangeInt(0, 30));
                er.Add("S", new RangeInt(0, 10));
                er.Add("P", new RangeInt(0, 5));
                m_elementCountRanges = er;
            }
            /// <summary>
            /// The constructor's defaults are replaced by a new dictionary holding the same
            /// entries. Adding or removing keys on the clone does not affect the original.
            /// </summary>
            public Parameter Clone() {
                Parameter p = new Parameter();
                p.m_status= m_status;
                p.m_heightVariation = m_heightVariation;
                Dictionary<string,RangeInt> er = new Dictionary<string,RangeInt>(m_elementCountRanges.Count);
                foreach ( string k in m_elementCountRanges.Keys)
                    er.Add(k, m_elementCountRanges[k]);
                p.m_elementCountRanges = er;
                return p;
            }
            #region public properties
            /// <summary>
            /// An empty or null range table, or a height variation of zero or below or NaN, leaves
            /// nothing to test, so the filter reports NotApplied.
            /// </summary>
            public FilterStatus FilterStatus {
                get { 
                    if ( null== m_elementCountRanges)
                        return FilterStatus.NotApplied;
                    if (0 >= m_elementCountRanges.Count || 0 >= m_heightVariation || float.IsNaN(m_heightVariation) )
                        return FilterStatus.NotApplied;
                    return m_status; }
            }
            public override bool Equals(object obj) {
                Parameter p = obj as Parameter;
                return Equals(p);
            }
            /// <summary>
            /// A null table counts as empty, so a null table and an empty one are equal. Counts are
            /// compared first; once they match, finding every key of this table in the other with
            /// the same range proves the two key sets are identical.
            /// </summary>
            public bool Equals(Parameter other) {
                if (object.ReferenceEquals(this, other))
                    return true;
                else if (null == other)
                    return false;
                if (m_status != other.m_status)
                    return false;
                if (m_heightVariation != other.m_heightVariation)
                    return false;
                int c1 = (null == m_elementCountRanges) ? 0 : m_elementCountRanges.Count;
                int c2 = (null == other.m_elementCountRanges) ? 0 : other.m_elementCountRanges.Count;
                if (c1 != c2)
                    return false;
                if (null != m_elementCountRanges) {
                    foreach (string k1 in m_elementCountRanges.Keys) {
                        if (!other.m_elementCountRanges.ContainsKey(k1))
                            return false;
                        if (m_elementCountRanges[k1] != other.m_elementCountRanges[k1])
                            return false;
                    }
                }
                return true;
            }
            public static bool operator ==(Parameter p1, Parameter p2)
            {
                if (object.ReferenceEquals(p1, p2))
                    return true;
                else if (null == p1 || null == p2)
                    return false;
                else
                    return p1.Equals(p2);
            }
            public static bool operator !=(Parameter p1, Parameter p2)
            {
                return !(p1 == p2);
            }
            /// <summary>
            /// Adds only each range's Min to the status and variation hashes. Addition ignores
            /// dictionary enumeration order, and equal parameters give equal sums.
            /// </summary>
            public override int GetHashCode() {
                int c = m_status.GetHashCode() + m_heightVariation.GetHashCode();
                if (null == m_elementCountRanges)
                    return c;
                foreach ( RangeInt r in m_elementCountRanges.Values)
                    c += r.Min;
                return c;
            }

            /// <summary>
            /// The dictionary is flattened into numbered attributes, with ElementCount giving how
            /// many sets follow. For the defaults, the first set would be Element_0="C",
            /// MinCount_0="1", MaxCount_0="100". Indices follow the dictionary's enumeration order.
            /// </summary>
            public XmlElement ToXml(XmlDocument doc) {
                XmlElement element = doc.CreateElement(Title);
                XmlAttribute attribute = null;
                attribute = doc.CreateAttribute(anStatus);
                attribute.Value = ((int)m_status).ToString();
                element.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anHeightVariation);
                attribute.Value = m_heightVariation.ToString(CultureInfo.InvariantCulture);
                element.Attributes.Append(attribute);

                int count = 0;
                if (null != m_elementCountRanges)
                    count = m_elementCountRanges.Count;
                attribute = doc.CreateAttribute(anElementCount);
                attribute.Value = count.ToString();
                element.Attributes.Append(attribute);

                if (null != m_elementCountRanges) {
                    int i = 0;
                    foreach (string k in m_elementCountRanges.Keys) {
                        attribute = doc.CreateAttribute(anListElement + i);
                        attribute.Value = k;
                        element.Attributes.Append(attribute);
                        RangeInt range = m_elementCountRanges[k];
                        attribute = doc.CreateAttribute(anListMin + i);
                        attribute.Value = range.Min.ToString();
                        element.Attributes.Append(attribute);
                        attribute = doc.CreateAttribute(anListMax + i);
                        attribute.Value = range.Max.ToString();
                        element.Attributes.Append(attribute);
                        i++;
                    }
                }

                return element;
            }

            public string Name {
                get { return Title; }
            }
            /// <summary>
            /// Attributes that are absent keep the current values. An ElementCount of zero or
            /// missing leaves the existing table, such as the constructor defaults, in place.
            /// </summary>
            public void FromXml(XmlElement element) {
                XmlAttribute attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (null != attribute)
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);

                attribute = element.Attributes.GetNamedItem(anHeightVariation) as XmlAttribute;
                float parsed;
                if (null != attribute)
                    m_heightVariation = float.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed) ? parsed : float.Parse(attribute.Value);

                attribute = element.Attributes.GetNamedItem(anElementCount) as XmlAttribute;
                int count = 0;
                if (null != attribute)
                    count = int.Parse(attribute.Value);
                if (count > 0) {
                    // A positive count replaces the whole table, so entries not listed in the
                    // element are dropped.
                    m_elementCountRanges = new Dictionary<string,RangeInt>(count);
                    // An index missing any of its three attributes is skipped, so the table may
                    // end up with fewer entries than count. A repeated element symbol makes
                    // Dictionary.Add throw ArgumentException.
                    for (int i = 0; i < count; i++) {
                        attribute = element.Attributes.GetNamedItem(anListElement + i) as XmlAttribute;
                        if (null == attribute)
                            continue;
                        string a = attribute.Value;
                        attribute = element.Attributes.GetNamedItem(anListMin + i) as XmlAttribute;
                        if (null == attribute)
                            continue;
                        int b = int.Parse(attribute.Value);
                        attribute = element.Attributes.GetNamedItem(anListMax + i) as XmlAttribute;
                        if (null == attribute)
                            continue;
                        int c = int.Parse(attribute.Value);
                        m_elementCountRanges.Add(a, new RangeInt(b, c));
                    }
                }

            }
            #endregion public properties
        }
    }
    #endregion individual filters


}
