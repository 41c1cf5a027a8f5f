/*
 * Passes or blocks a compound according to the neutral modifications recorded on its isotope
 * clusters. RunFilter scans the compound's clusters and passes it as soon as one cluster carries a
 * modification that is in the configured set. When the set is null or empty, any modification at
 * all is enough. The nested Parameter holds the status and that set. It supports deep cloning and
 * value equality that ignores set order, and it reads and writes itself as attributes of one XML
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BasicTypes;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace CompoundFilters
{
    //
    // This filter examines the nuetral modification of a compound
    // 
    public class NeutralModificationFilter : CommutableFilter
    {
        protected Parameter m_parameter = null;
        public NeutralModificationFilter(Parameter parameter) : base(parameter)
        {
            m_parameter = parameter;
        }
        protected override Decision RunFilter(IFilterable obj)
        {
            MfeCompound c = obj as MfeCompound;
            // Only an MfeCompound exposes clusters here; any other IFilterable makes the method
            // throw.
            if (c == null)
                throw new Exception("bug");
            // A null or empty set accepts any modification, so the filter then blocks only
            // compounds that have no modified cluster.
            bool anyKind = m_parameter.m_modificationList == null || m_parameter.m_modificationList.Count == 0;
            bool pass=false;
            foreach (IsotopeCluster ic in c.Clusters)
            {
                IList<ChargeUnit> formulaList = ic.NeutralModifications;
                // A cluster with no modifications is skipped, and the later clusters are still
                // examined.
                if (formulaList == null || formulaList.Count == 0)
                    continue;

                if (anyKind)
                {
                    pass = true;
                    break;
                }
                foreach (ChargeUnit f in formulaList)
                {
                    // Membership is tested through the HashSet, so a match depends on how
                    // ChargeUnit defines Equals and GetHashCode.
                    if (m_parameter.m_modificationList.Contains(f))
                    {
                        pass = true;
                        break;
                    }
                }
                if (pass)
                    break;
            }
            if(pass)
                return Decision.Pass ;
            // Blocked when no cluster matches, which includes a compound with no clusters at all.
            return Decision.Block;
        }
        public class Parameter : IFilterParameter
        {
            public Parameter Clone()
            {
                NeutralModificationFilter.Parameter clone = new NeutralModificationFilter.Parameter();
                clone.m_status = m_status;
                if (m_modificationList == null)
                    clone.m_modificationList = null;
                else
                {
                    // Each ChargeUnit is cloned into a new set, so changing the clone's set or its
                    // members leaves this instance unchanged.
                    HashSet<ChargeUnit> set = new HashSet<ChargeUnit>();
                    foreach (ChargeUnit f in m_modificationList)
                        set.Add(f.Clone());
                    clone.m_modificationList = set;
                }
                return clone;
            }

            const string anStatus = "Status";
            const string anAnyKind = "AnyKind";
            const string anFormulaCount = "FormulaCount";
            const string anFormulaElement = "Formula_";

            const string Title = "ModeficationFilter";

            public FilterStatus m_status;
            /// <summary>
            /// RunFilter treats a null set and an empty set alike, and so does Equals.
            /// </summary>
            public HashSet<ChargeUnit> m_modificationList;

            public FilterStatus FilterStatus
            {
                get
                {
                    return m_status;
                }
            }
            #region Equality
            public override bool Equals(object obj)
            {
                NeutralModificationFilter.Parameter p2 = obj as NeutralModificationFilter.Parameter;
                return Equals(p2);
            }
            public bool Equals(NeutralModificationFilter.Parameter other)
            {
                if (object.ReferenceEquals(this, other))
                    return true;
                if ((object)other == null)
                    return false;
                if (m_status != other.m_status)
                    return false;
                // A null set counts as zero entries, so a null set equals an empty one.
                int c1 = m_modificationList == null ? 0 : m_modificationList.Count;
                int c2 = other.m_modificationList == null ? 0 : other.m_modificationList.Count;
                if (c1 != c2)
                    return false;
                if (m_modificationList != null)
                {
                    // A HashSet holds no duplicates, so with equal counts, finding every entry of
                    // this set in the other proves the two sets are equal.
                    foreach (ChargeUnit f in m_modificationList)
                    {
                        if (!other.m_modificationList.Contains(f))
                            return false;
                    }
                }
                return true;
            }
            public static bool operator ==(NeutralModificationFilter.Parameter p1, NeutralModificationFilter.Parameter p2)
            {
                if (object.ReferenceEquals(p1, p2))
                    return true;
                if ((object)p1 == null || (object)p2 == null)
                    return false;
                return p1.Equals(p2);
            }
            public static bool operator !=(NeutralModificationFilter.Parameter p1, NeutralModificationFilter.Parameter p2)
            {
                return !(p1 == p2);
            }
            public override int GetHashCode()
            {
                // Adding the element hashes gives the same code whatever order the set enumerates
                // in, which matches the order-free Equals.
                int code = m_status.GetHashCode();
                if (m_modificationList != null)
                {
                    foreach (ChargeUnit f in m_modificationList)
                        code += f.GetHashCode();
                }
                return code;
            }
            #endregion


            public XmlElement ToXml(XmlDocument doc)
            {
                XmlElement element = doc.CreateElement(Title);
                XmlAttribute attribute = null;

                attribute = doc.CreateAttribute(anStatus);
                attribute.Value = ((byte)m_status).ToString();
                element.Attributes.Append(attribute);

                // The count is written first so that FromXml knows how many Formula_ attributes to
                // read.
                int count = 0;
                if (m_modificationList != null)
                    count = m_modificationList.Count;

                attribute = doc.CreateAttribute(anFormulaCount);
                attribute.Value = count.ToString();
                element.Attributes.Append(attribute);


                if (m_modificationList != null)
                {
                    int i = 0;
                    foreach (ChargeUnit f in m_modificationList)
                    {
                        attribute = doc.CreateAttribute(anFormulaElement + i);
                        // Each entry is stored as its shorthand formula text under Formula_0,
                        // Formula_1 and so on, in set enumeration order; a null entry becomes an
                        // empty string.
                        attribute.Value = f == null ? "" : f.ShorthandFormula;
                        element.Attributes.Append(attribute);
                        i++;
                    }
                }
                return element;
            }
            public string Name { get { return Title; } }
            public void FromXml(XmlElement element)
            {
                XmlAttribute attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (attribute != null)
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);

                bool anyKind = false;
                attribute = element.Attributes.GetNamedItem(anAnyKind) as XmlAttribute;
                // A missing AnyKind attribute keeps the list read below.
                if (attribute != null)
                    anyKind = bool.Parse(attribute.Value);
                else
                    anyKind = false;

                int count = 0;
                attribute = element.Attributes.GetNamedItem(anFormulaCount) as XmlAttribute;
                if (attribute != null)
                    count = int.Parse(attribute.Value);

                // The set is always replaced, so a missing FormulaCount yields an empty set rather
                // than keeping the old one.
                m_modificationList = new HashSet<ChargeUnit>();
                for (int i = 0; i < count; i++)
                {
                    attribute = element.Attributes.GetNamedItem(anFormulaElement + i) as XmlAttribute;
                    String fs = attribute.Value;
                    
                    // Each formula string is turned back into a ChargeUnit, and duplicates
                    // collapse into one entry in the set.
                    m_modificationList.Add(new ChargeUnit(fs, 0));
                }
                // AnyKind true discards whatever was read and leaves an empty set, which RunFilter
                // treats as accepting any modification; ToXml writes no AnyKind attribute.
                if (anyKind)
                    m_modificationList = new HashSet<ChargeUnit>();
            }
        }


    }
}
