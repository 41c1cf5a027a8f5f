/*
 * Passes or blocks a compound by its mass. By default it uses a mass-defect model built from an
 * intercept, a slope and separate positive and negative tolerance terms. When the parameter marks
 * compounds as peptide-like, it uses a shared Averagine model instead. The nested Parameter stores
 * these values with a status, supports cloning, value equality and hashing, and round-trips
 * through attributes of one XML element. The filter constructor copies the six model values into a
 * MassDefectModel once, so RunFilter only asks the chosen model whether the mass is allowed.
 */
using System;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace CompoundFilters
{
    public class MassDefectFilter : CommutableFilter
    {
        public class Parameter : IFilterParameter
        {
            #region fields
            private const string Title = "MassDefectFilter";
            private const string anStatus = "Status";
            private const string anPeptideLike = "anPeptideLike";
            private const string anIntercept = "Intercept";
            private const string anSlope = "Slope";
            private const string anToleranceInterceptForPositiveDeviation = "ToleranceInterceptForPositiveDeviation";
            private const string anToleranceSlopeForPositiveDeviation = "ToleranceSlopeForPositiveDeviation";
            private const string anToleranceInterceptForNegativeDeviation = "ToleranceInterceptForNegativeDeviation";
            private const string anToleranceSlopeForNegativeDeviation = "ToleranceSlopeForNegativeDeviation";

            public Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus m_status;
            public bool m_peptideLike;     // if true, ssume peptide
            public double m_intercept;
            public double m_slope;
            /// <summary>
            /// The tolerance terms default to 0.5 each. With these defaults FilterStatus returns
            /// the stored status, because the slope tolerances are not zero.
            /// </summary>
            public double m_toleranceInterceptForPositiveDeviation = 0.5;
            public double m_toleranceSlopeForPositiveDeviation = 0.5;
            public double m_toleranceInterceptForNegativeDeviation = 0.5;
            public double m_toleranceSlopeForNegativeDeviation = 0.5;
            #endregion

            #region Clone, Equal

            public Parameter Clone()
            {
                Parameter copy = new Parameter();
                copy.m_status = m_status;
                copy.m_peptideLike = m_peptideLike;
                copy.m_intercept = m_intercept;
                copy.m_slope = m_slope;
                copy.m_toleranceInterceptForPositiveDeviation = m_toleranceInterceptForPositiveDeviation;
                copy.m_toleranceSlopeForPositiveDeviation = m_toleranceSlopeForPositiveDeviation;
                copy.m_toleranceInterceptForNegativeDeviation = m_toleranceInterceptForNegativeDeviation;
                copy.m_toleranceSlopeForNegativeDeviation = m_toleranceSlopeForNegativeDeviation;
                return copy;
            }

            /// <summary>
            /// Reports NotApplied only when the two intercept tolerances add up to at least 1.0,
            /// both slope tolerances are exactly 0, and peptide mode is off. Example: intercepts
            /// 0.5 and 0.5 with slopes 0 give NotApplied. The same intercepts with a slope of 0.5
            /// keep m_status, and setting m_peptideLike keeps m_status whatever the tolerances are.
            /// </summary>
            public Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus FilterStatus
            {
                get
                {
                    if (m_toleranceInterceptForPositiveDeviation + m_toleranceInterceptForNegativeDeviation >= 1.0
                        && m_toleranceSlopeForPositiveDeviation == 0.0
                        && m_toleranceSlopeForNegativeDeviation == 0.0
                        && !m_peptideLike)
                    {
                        return Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus.NotApplied;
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
            /// Compares all eight fields exactly, doubles included. A NaN field makes two separate
            /// parameters unequal, because NaN != NaN is true.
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

                if (m_peptideLike != other.m_peptideLike)
                {
                    return false;
                }

                if (m_intercept != other.m_intercept)
                {
                    return false;
                }

                if (m_slope != other.m_slope)
                {
                    return false;
                }

                if (m_toleranceInterceptForPositiveDeviation != other.m_toleranceInterceptForPositiveDeviation)
                {
                    return false;
                }

                if (m_toleranceSlopeForPositiveDeviation != other.m_toleranceSlopeForPositiveDeviation)
                {
                    return false;
                }

                if (m_toleranceInterceptForNegativeDeviation != other.m_toleranceInterceptForNegativeDeviation)
                {
                    return false;
                }

                if (m_toleranceSlopeForNegativeDeviation != other.m_toleranceSlopeForNegativeDeviation)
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
            /// Adds the hashes of the same eight fields that Equals compares, so equal parameters
            /// produce equal sums.
            /// </summary>
            public override int GetHashCode()
            {
                return m_status.GetHashCode()
                    + m_peptideLike.GetHashCode()

                    + m_intercept.GetHashCode()
                    + m_slope.GetHashCode()


                    + m_toleranceInterceptForPositiveDeviation.GetHashCode()
                    + m_toleranceSlopeForPositiveDeviation.GetHashCode()

                    + m_toleranceInterceptForNegativeDeviation.GetHashCode()
                    + m_toleranceSlopeForNegativeDeviation.GetHashCode();
            }
            #endregion

            #region "IO"

            /// <summary>
            /// Writes the status as an integer, m_peptideLike as True or False through
            /// bool.ToString, and the doubles in the current culture, which FromXml also uses when
            /// parsing.
            /// </summary>
            public XmlElement ToXml(XmlDocument doc)
            {
                XmlElement root = doc.CreateElement(Title);
                XmlAttribute attribute = null;

                attribute = doc.CreateAttribute(anStatus);
                attribute.Value = ((int)m_status).ToString();
                root.Attributes.Append(attribute);



                attribute = doc.CreateAttribute(anPeptideLike);
                attribute.Value = m_peptideLike.ToString();
                root.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anIntercept);
                attribute.Value = m_intercept.ToString();
                root.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anSlope);
                attribute.Value = m_slope.ToString();
                root.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anToleranceInterceptForPositiveDeviation);
                attribute.Value = m_toleranceInterceptForPositiveDeviation.ToString();
                root.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anToleranceSlopeForPositiveDeviation);
                attribute.Value = m_toleranceSlopeForPositiveDeviation.ToString();
                root.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anToleranceInterceptForNegativeDeviation);
                attribute.Value = m_toleranceInterceptForNegativeDeviation.ToString();
                root.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anToleranceSlopeForNegativeDeviation);
                attribute.Value = m_toleranceSlopeForNegativeDeviation.ToString();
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
            /// Each attribute is optional, and a missing one leaves the field unchanged, such as a
            /// tolerance default of 0.5. bool.Parse accepts the True or False text that ToXml
            /// writes, in any case, and throws FormatException on anything else, as double.Parse
            /// does on malformed numbers.
            /// </summary>
            public void FromXml(XmlElement element)
            {

                XmlAttribute attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (attribute != null)
                {
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);
                }

                attribute = element.Attributes.GetNamedItem(anPeptideLike) as XmlAttribute;
                if (attribute != null)
                {
                    m_peptideLike = bool.Parse(attribute.Value);
                }

                attribute = element.Attributes.GetNamedItem(anIntercept) as XmlAttribute;
                if (attribute != null)
                {
                    m_intercept = double.Parse(attribute.Value);
                }

                attribute = element.Attributes.GetNamedItem(anSlope) as XmlAttribute;
                if (attribute != null)
                {
                    m_slope = double.Parse(attribute.Value);
                }

                attribute = element.Attributes.GetNamedItem(anToleranceInterceptForPositiveDeviation) as XmlAttribute;
                if (attribute != null)
                {
                    m_toleranceInterceptForPositiveDeviation = double.Parse(attribute.Value);
                }

                attribute = element.Attributes.GetNamedItem(anToleranceSlopeForPositiveDeviation) as XmlAttribute;
                if (attribute != null)
                {
                    m_toleranceSlopeForPositiveDeviation = double.Parse(attribute.Value);
                }

                attribute = element.Attributes.GetNamedItem(anToleranceInterceptForNegativeDeviation) as XmlAttribute;
                if (attribute != null)
                {
                    m_toleranceInterceptForNegativeDeviation = double.Parse(attribute.Value);
                }

                attribute = element.Attributes.GetNamedItem(anToleranceSlopeForNegativeDeviation) as XmlAttribute;
                if (attribute != null)
                {
                    m_toleranceSlopeForNegativeDeviation = double.Parse(attribute.Value);
                }
            }
            #endregion

            // defaluts
            public Parameter()
            {
            }
        }   
            #region fields
        MassDefectModel m_model;
        bool m_peptideLike;
        #endregion

        #region private static variables
        /// <summary>
        /// A single static instance shared by every MassDefectFilter, used only when m_peptideLike
        /// is set.
        /// </summary>
        static readonly Averagine AveragineModel = new Averagine();
        #endregion


        #region constructor
        /// <summary>
        /// Builds the model even when the parameter reports NotApplied, and copies m_peptideLike,
        /// so later edits to the parameter do not change this filter's decisions.
        /// </summary>
        public MassDefectFilter(Parameter parameter) :base(parameter)
        {
            m_model = new MassDefectModel(
                    parameter.m_intercept,   
                    parameter.m_slope,
                    parameter.m_toleranceInterceptForPositiveDeviation,
                    parameter.m_toleranceSlopeForPositiveDeviation,
                    parameter.m_toleranceInterceptForNegativeDeviation,
                    parameter.m_toleranceSlopeForNegativeDeviation);

            m_peptideLike = parameter.m_peptideLike;

        }    
        #endregion

        #region implement abstract function
        /// <summary>
        /// Peptide mode consults only the Averagine model; otherwise the mass-defect model decides
        /// and its out deviation is discarded. Only Mass is read, so any IFilterable works here.
        /// </summary>
        protected override Decision RunFilter(IFilterable obj)
        {
            if (m_peptideLike)        // bypass Mass defect model
            {
                if (!AveragineModel.AllowsMass(obj.Mass))
                {
                    return Decision.Block;
                }
                else
                {
                    return Decision.Pass;
                }
            }
            else
            {
                double deviation;
                if (!m_model.AllowsMass(obj.Mass, out deviation))
                {
                    return Decision.Block;
                }
                else
                {
                    return Decision.Pass;
                }
            }
            
        }
        #endregion
    }
}
