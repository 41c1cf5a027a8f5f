/*
 * Blocks compounds that have fewer peaks than a configured minimum. The nested Parameter holds the
 * minimum as a byte together with a status, offers cloning, value equality and hashing, and reads
 * and writes both values as attributes of one XML element. The filter keeps the Parameter by
 * reference, and RunFilter compares compound.AllPeaks.Length with m_minIonCount.
 */
using System;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;

namespace CompoundFilters
{
     public class MinIonCountFilter : CommutableFilter
    {
        public class Parameter : IFilterParameter
        {
            #region fields
            private const string Title = "MinIonCountFilter";
            private const string anStatus = "Status";
            private const string anMinIonCount = "MinIonCount";


            public Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus m_status;
            /// <summary>
            /// Byte range is 0 to 255; values 0 and 1 make FilterStatus report NotApplied.
            /// </summary>
            public byte m_minIonCount;
            #endregion


            #region Clone, Equal

            public Parameter Clone()
            {
                Parameter copy = new Parameter();
                copy.m_status = m_status;
                copy.m_minIonCount = m_minIonCount;
                return copy;
            }

            /// <summary>
            /// A minimum of 0 or 1 yields NotApplied whatever m_status holds; only a minimum above
            /// 1 returns the stored status.
            /// </summary>
            public Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus FilterStatus
            {
                get
                {
                    if (m_minIonCount > 1)
                    {
                        return m_status;
                    }
                    return Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus.NotApplied;

                }
            }

            #region implementation for ainmplement IEquatable<>

            public override bool Equals(object obj)
            {
                Parameter other = obj as Parameter;
                return Equals(other);
            }

            /// <summary>
            /// Compares the stored m_status rather than FilterStatus, plus the minimum count.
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



                if (m_minIonCount != other.m_minIonCount)
                {
                    return false;
                }

                return true;
            }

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
            /// Sums the hashes of the two fields Equals compares, so equal parameters hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return m_status.GetHashCode()
                    + m_minIonCount.GetHashCode();
            }
            #endregion

            #region "IO"

            public XmlElement ToXml(XmlDocument doc)
            {
                XmlElement root = doc.CreateElement(Title);
                XmlAttribute attribute = null;

                attribute = doc.CreateAttribute(anStatus);
                attribute.Value = ((int)m_status).ToString();
                root.Attributes.Append(attribute);



                attribute = doc.CreateAttribute(anMinIonCount);
                attribute.Value = m_minIonCount.ToString();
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

            public void FromXml(XmlElement element)
            {
                XmlAttribute attribute = null;

                attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (attribute != null)
                {
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);
                }
                attribute = element.Attributes.GetNamedItem(anMinIonCount) as XmlAttribute;
                if (attribute != null)
                {
                    // byte.Parse throws OverflowException for values outside 0 to 255 and
                    // FormatException for non-numeric text.
                    m_minIonCount = byte.Parse(attribute.Value);
                }
            }
            #endregion

            
            #region public constructor
            public Parameter()
            {
            }
            #endregion
        }
        #region protected fields
        /// <summary>
        /// Protected and held by reference, so subclasses read the same object, and later edits to
        /// m_minIonCount take effect in RunFilter.
        /// </summary>
        protected Parameter m_parameter;
        #endregion
        #region constructor
        public MinIonCountFilter(Parameter p) : base(p)
        {
            m_parameter = p;
        }
        #endregion
        #region Do Filter
        /// <summary>
        /// Only an MfeCompound is accepted; anything else throws. Example: with a minimum of 3, a
        /// compound with 2 peaks is blocked and one with 3 passes.
        /// </summary>
        protected override Decision RunFilter(IFilterable obj)
        {
            BasicTypes.MfeCompound compound = obj as BasicTypes.MfeCompound;
            if (compound == null)
            {
                throw new System.Exception("bug"); ;
            }

            if (compound.AllPeaks.Length < m_parameter.m_minIonCount)
            {
                return Decision.Block;
            }
            else
            {
                return Decision.Pass;
            }
        }
        #endregion
    }


       

       
       
   
}
