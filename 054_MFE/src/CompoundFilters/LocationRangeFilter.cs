/*
 * Blocks compounds whose mass or retention time falls outside configured ranges. The nested
 * Parameter keeps a status and two ranges, with the retention-time range in seconds. It converts
 * that range to minutes when writing XML and back to seconds when reading. RunFilter scales the
 * compound's retention time by the same factor of 60 before an inclusive comparison, and a
 * compound with no positive mass always passes the mass test.
 */
using System;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;

namespace CompoundFilters
{
    public class LocationRangeFilter : CommutableFilter
    {
        public class Parameter : IFilterParameter
        {
            #region fileds
            private const string Title = "LocationRangeFilter";
            private const string anStatus = "Status";
            private const string anMinRT = "MinRT";
            private const string anMaxRT = "MaxRT";
            private const string anMinMass = "MinMass";
            private const string anMaxMass = "MaxMass";
            
            public Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus m_status;
            public Mathematics.RangeDouble m_rtRange;         // unit: second
            public Mathematics.RangeDouble m_massRange;
            #endregion

            #region Clone, Equal

            /// <summary>
            /// Copies the status and both range fields into a new Parameter, which then compares
            /// equal to the source through Equals.
            /// </summary>
            public Parameter Clone()
            {
                Parameter copy = new Parameter();
                copy.m_status = m_status;
                copy.m_rtRange = m_rtRange;
                copy.m_massRange = m_massRange;
                return copy;
            }

            /// <summary>
            /// Reports NotApplied when the RT range starts at or below 0 and reaches
            /// CompoundFilters.LargeRT, and the mass range starts at or below 0 and reaches
            /// CompoundFilters.LargeMZ; otherwise it returns the stored status. Double.Epsilon is
            /// the smallest positive double, so these margins act like plain comparisons against 0
            /// and the large bounds.
            /// </summary>
            public Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus FilterStatus
            {
                get
                {
                    double defaultRtMin = 0.0;
                    double defaultMassMin = 0.0;
                    double defaultRtMax = CompoundFilters.LargeRT;
                    double defaultMassMax = CompoundFilters.LargeMZ;


                    if (m_rtRange.Min <= defaultRtMin + Double.Epsilon)
                    {
                        if (m_massRange.Min <= defaultMassMin + Double.Epsilon)
                        {
                            if (m_rtRange.Max >= defaultRtMax - Double.Epsilon)
                            {
                                if (m_massRange.Max >= defaultMassMax - Double.Epsilon)
                                {
                                    return Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus.NotApplied;
                                }
                            }
                        }
                    }
                    return m_status;
                }
            }

            #region implementation for ainmplement IEquatable<>

            public override bool Equals(object obj)
            {
                Parameter other = obj as Parameter;
                return Equals(other);
            }

            /// <summary>
            /// Compares the stored m_status, not FilterStatus, so two parameters that both report
            /// NotApplied still differ if their stored statuses differ. The ranges are compared
            /// with RangeDouble's own != operator.
            /// </summary>
            public bool Equals(Parameter other)
            {
                // If parameter is null, return false. 
                if (Object.ReferenceEquals(other, null))
                {
                    return false;
                }

                // Optimization for a common success case
                if (Object.ReferenceEquals(this, other))
                {
                    return true;
                }

                if (m_status != other.m_status)
                {
                    return false;
                }

                if (m_rtRange != other.m_rtRange)
                {
                    return false;
                }

                if (m_massRange != other.m_massRange)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Handles nulls before delegating: null == null is true, and one null operand gives
            /// false without calling Equals on null.
            /// </summary>
            public static bool operator ==(Parameter p1, Parameter p2)
            {
                if (Object.ReferenceEquals(p1, p2))
                {
                    return true;
                }

                // If one is null, but not both then return false.  
                if (Object.ReferenceEquals(p1, null) || Object.ReferenceEquals(p2, null))
                {
                    return false;
                }

                // Return true if the fields match: 
                return p1.Equals(p2);
            }

            public static bool operator !=(Parameter p1, Parameter p2)
            {
                return !(p1 == p2);
            }

            #endregion

            /// <summary>
            /// The sum of the three field hashes, matching the fields Equals compares.
            /// </summary>
            public override int GetHashCode()
            {
                return m_status.GetHashCode()
                    + m_rtRange.GetHashCode()
                    + m_massRange.GetHashCode();
            }
            #endregion

            #region "IO"

            /// <summary>
            /// Status is written as its integer value, and retention times are divided by 60, so a
            /// range of 120 to 300 seconds is written as 2 and 5. Numbers use the current culture,
            /// as does the parsing in FromXml.
            /// </summary>
            public XmlElement ToXml(XmlDocument doc)
            {
                XmlElement root = doc.CreateElement(Title);
                XmlAttribute attribute = null;

                attribute = doc.CreateAttribute(anStatus);
                attribute.Value = ((int)m_status).ToString();
                root.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anMinRT);
                attribute.Value = (m_rtRange.Min / 60).ToString();
                root.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anMaxRT);
                attribute.Value = (m_rtRange.Max / 60).ToString();
                root.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anMinMass);
                attribute.Value = m_massRange.Min.ToString();
                root.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anMaxMass);
                attribute.Value = m_massRange.Max.ToString();
                root.Attributes.Append(attribute);

                return root;
            }

            public string Name
            {
                get
                {
                    return Title;
                }
            }

            /// <summary>
            /// Each attribute is optional. Retention times are multiplied by 60 back to seconds,
            /// and a missing MinRT gives 0 seconds.
            /// </summary>
            public void FromXml(XmlElement element)
            {
                XmlAttribute attribute = null;


                attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (attribute != null)
                {
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);

                }

                double minValue = 0;
                attribute = element.Attributes.GetNamedItem(anMinRT) as XmlAttribute;
                if (attribute != null)
                {
                    minValue = double.Parse(attribute.Value) * 60;
                }
                double maxValue = -1;
                attribute = element.Attributes.GetNamedItem(anMaxRT) as XmlAttribute;
                if (attribute != null)
                {
                    maxValue = double.Parse(attribute.Value) * 60;
                }
                m_rtRange = new Mathematics.RangeDouble(minValue, maxValue);


                attribute = element.Attributes.GetNamedItem(anMinMass) as XmlAttribute;
                if (attribute != null)
                {
                    minValue = double.Parse(attribute.Value);
                }

                attribute = element.Attributes.GetNamedItem(anMaxMass) as XmlAttribute;
                if (attribute != null)
                {
                    maxValue = double.Parse(attribute.Value);
                }

                m_massRange = new Mathematics.RangeDouble(minValue, maxValue);
            }
            #endregion
           
            // defaluts
            public Parameter()
            {
            }
        }

        #region fields
        Parameter m_parameter;
        #endregion

       
        #region constructor
        public LocationRangeFilter(Parameter parameter) :base(parameter)
        {
          // Keeps a reference, so later edits to the parameter's public ranges are seen by
          // RunFilter.
          m_parameter = parameter;
        }    
        #endregion

        #region override
        /// <summary>
        /// A mass at or below 0 counts as in range, so such compounds are judged by retention time
        /// alone. Both tests include their bounds. Example: a RetentionTime of 2.5 becomes 150,
        /// which passes an RT range of 120 to 300 seconds.
        /// </summary>
        protected override Decision RunFilter(IFilterable c)
        {
            double mass = c.Mass;
            bool bMassInRange = false;
            if (mass <= 0)
            {
                bMassInRange = true;
            }
            else
            {
                bMassInRange = mass >= m_parameter.m_massRange.Min && mass <= m_parameter.m_massRange.Max;
            }
            // RetentionTime is narrowed to float before scaling to seconds, while the range bounds
            // stay double.
            float rt = (float)c.RetentionTime * 60;
            bool bRTInRange = rt >= m_parameter.m_rtRange.Min && rt <= m_parameter.m_rtRange.Max;

            if (!bMassInRange || !bRTInRange)
            {
                return Decision.Block;
            }
            return Decision.Pass;
        }
        #endregion
    }
}
