/*
 * Passes compounds whose quality score lies within an inclusive range. The nested Parameter holds
 * the status and both bounds, and it reports itself NotApplied when the range covers 0 to 100. It
 * supports cloning and value equality, and it saves and loads itself as XML attributes.
 */
using System;
using System.Linq;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace CompoundFilters
{
    // This will filter in/out those compounds with a quality score 
    // within the user specified range
    public class QualityScoreFilter : CommutableFilter
    {
        private Parameter m_parameter = null;
        public QualityScoreFilter(Parameter parameter)
            : base(parameter)
        {
            m_parameter = parameter;
        }

        protected override Decision RunFilter(IFilterable compound)
        {
            float qs = compound.QualityScore;
            // Both bounds are inclusive, so a score equal to either bound passes.
            if (qs >= m_parameter.m_minScore && qs <= m_parameter.m_maxScore)
                return Decision.Pass;
            return Decision.Block;
        }

        public class Parameter : IFilterParameter
        {
            public QualityScoreFilter.Parameter Clone()
            {
                QualityScoreFilter.Parameter clone = new QualityScoreFilter.Parameter();
                clone.m_status = m_status;
                clone.m_minScore = m_minScore;
                clone.m_maxScore = m_maxScore;
                return clone;
            }

            const string Title = "QualityScoreFilter";
            const string anStatus = "Status";
            const string anMinScore = "MinScore";
            const string anMaxScore = "MaxScore";

            public FilterStatus m_status;
            public float m_minScore;
            /// <summary>
            /// Defaults to 0, so a fresh Parameter has the range 0..0 and is not treated as open.
            /// </summary>
            public float m_maxScore;

            public FilterStatus FilterStatus 
            {
                get 
                {
                    // Example: a range of 0 to 100 reports NotApplied, while 50 to 100, or the
                    // default 0 to 0, reports m_status.
                    if (m_minScore <= 0 && m_maxScore >= 100)
                        return FilterStatus.NotApplied;
                    return m_status;
                }
            }

            #region Equality

            public override bool Equals(object obj)
            {
                Parameter p2 = obj as Parameter;
                return Equals(p2);
                
            }
            public bool Equals(Parameter other)
            {
                if (object.ReferenceEquals(this, other))
                    return true;
                if ((object)other == null)
                    return false;
                // Compares the stored m_status rather than the derived FilterStatus, so two open
                // ranges with different stored statuses are unequal.
                if (m_status != other.m_status)
                    return false;
                // The bounds are compared with exact float equality, so values that differ only in
                // the last digits are unequal.
                if (m_minScore != other.m_minScore)
                    return false;
                if (m_maxScore != other.m_maxScore)
                    return false;
                return true;
            }
            public static bool operator ==(Parameter p1, Parameter p2)
            {
                if(object.ReferenceEquals(p1, p2))
                    return true;
                if((object)p1==null || (object)p2==null)
                    return false;
                // Both are non-null and distinct objects here, so the field-by-field Equals
                // decides.
                return p1.Equals(p2);
            }
            public static bool operator !=(Parameter p1, Parameter p2)
            {
                return ! ( p1 == p2 );
            }
            public override int GetHashCode()
            {
                // Built from the same three fields that Equals compares, so equal parameters get
                // equal codes.
                return m_status.GetHashCode() + m_minScore.GetHashCode() + m_maxScore.GetHashCode();
            }
            #endregion
            public XmlElement ToXml(XmlDocument doc)
            {
                XmlElement element = doc.CreateElement(Title);
                XmlAttribute attribute = null;

                attribute = doc.CreateAttribute(anStatus);
                // Status is written as its numeric byte value and read back through
                // CompoundFilterXml.ParseStatus.
                attribute.Value = ((byte)m_status).ToString();
                element.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anMinScore);
                attribute.Value = m_minScore.ToString();
                element.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anMaxScore);
                attribute.Value = m_maxScore.ToString();
                element.Attributes.Append(attribute);

                return element;
            }

            public string Name { get { return Title; } }
            
            public void FromXml(XmlElement element)
            {
                XmlAttribute attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (attribute != null)
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);

                // A missing attribute keeps the current bound.
                attribute = element.Attributes.GetNamedItem(anMinScore) as XmlAttribute;
                if (attribute != null)
                    m_minScore = float.Parse(attribute.Value);

                attribute = element.Attributes.GetNamedItem(anMaxScore) as XmlAttribute;
                if (attribute != null)
                    m_maxScore = float.Parse(attribute.Value);
            }
        }
    }
}
