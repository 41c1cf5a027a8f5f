/*
 * Passes compounds whose mass matches one of the user's special mass values. It hands the match
 * test, with the compound's mass, to SpecialValueFilterParameter.RunFilter. The nested Parameter
 * supplies the XML names and default tolerance coefficients that the shared base class uses. It
 * also accepts an element that carries a single Tolerance attribute.
 */
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace CompoundFilters
{
    // This will filter in/out those compounds with a mass close
    // to an special mass value. The special mass value will be
    // specified by the end user.
    public class SpecialMassFilter : CommutableFilter
    {
        private Parameter m_parameter = null;
        public SpecialMassFilter(Parameter parameter)
            : base(parameter)
        {
            m_parameter = parameter;
        }

        protected override Decision RunFilter(IFilterable compound)
        {
            if (SpecialValueFilterParameter.RunFilter(compound.Mass, m_parameter))
                return Decision.Pass;
            return Decision.Block;
        }

        public class Parameter : SpecialValueFilterParameter
        {
            public Parameter Clone()
            {
                Parameter clone = new Parameter();
                // CopyTo, from the base class, fills the new instance.
                CopyTo(clone);
                return clone;
            }

            const string anTolerance = "Tolerance";

            protected override void Initialize()
            {
                // Default coefficients, kept until XML or a caller replaces them.
                m_toleranceCoefficients = new double[2] { 0.005, 0.0 };
            }
            protected override string Title
            {
                get { return "SpecialMassFilter"; }
            }
            protected override string anMassListLength
            {
                get { return "MassListLength"; }
            }
            protected override string anMassListElement
            {
                get { return "MassListElement_"; }
            }
            protected override string anMassRangeElement
            {
                get { return "MassRangeElement_"; }
            }
            protected override void ReadRangeList(XmlElement element)
            {
                XmlAttribute att = element.Attributes.GetNamedItem(anTolerance) as XmlAttribute;
                if (att == null)
                {
                    // Without a Tolerance attribute, the base class reads the range list in its
                    // usual form.
                    base.ReadRangeList(element);
                    return;
                }
                double tolerance;
                // Tries an invariant-culture parse first, so a dot decimal works in any locale. It
                // falls back to a current-culture parse, which throws if that fails too.
                m_toleranceCoefficients[0] = double.TryParse(att.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tolerance) ? tolerance : double.Parse(att.Value);
                m_toleranceCoefficients[1] = 0.0;
                // In this form the second coefficient is reset and the range list is left empty,
                // so only the tolerance comes from the element.
                m_rangeList = new Mathematics.RangeDouble[0];
            }
        }
    }
}
