/*
 * Passes compounds whose retention-time peak width lies within an inclusive range. RunFilter
 * compares the compound's width, narrowed to float, with the bounds held in the nested Parameter.
 * The Parameter reports itself not applied while the range is left fully open. It saves and loads
 * the status and both bounds as XML attributes.
 */
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace CompoundFilters
{
    // This will filter in/out those compounds with a retention time
    // peak width within the user specified range
    public class PeakRtWidthFilter : CommutableFilter
    {
        private Parameter m_parameter = null;
        public PeakRtWidthFilter(Parameter parameter)
            : base(parameter)
        {
            m_parameter = parameter;
        }

        protected override Decision RunFilter(IFilterable compound)
        {
            // Narrowed to float so that it compares like for like with the float bounds.
            float width = (float)compound.RetentionTimePeakWidth;
            // Both bounds are inclusive: with a range of 0.1 to 0.5, widths of 0.1 and 0.5 pass
            // and a width of 0.51 blocks.
            if (width >= m_parameter.m_minWidth && width <= m_parameter.m_maxWidth)
                return Decision.Pass;
            return Decision.Block;
        }

        public class Parameter : IFilterParameter
        {
            /// <summary>
            /// Upper bound that stands for no limit; it is also the default maximum.
            /// </summary>
            private const float BigNumber = (float)1e+25;
            const string Title = "PeakRtWidthFilter";
            const string anStatus = "Status";
            const string anMinWidth = "MinWidth";
            const string anMaxWidth = "MaxWidth";
            public FilterStatus m_status;
            public float m_minWidth;
            public float m_maxWidth = BigNumber;

            public FilterStatus FilterStatus
            {
                get
                {
                    // A fresh Parameter, with minimum 0 and maximum BigNumber, reports NotApplied
                    // whatever m_status holds; narrowing either bound lets m_status show through.
                    if (m_minWidth <= 0 && m_maxWidth >= BigNumber)
                        return FilterStatus.NotApplied;
                    return m_status;
                }
            }

            public XmlElement ToXml(XmlDocument doc)
            {
                XmlElement element = doc.CreateElement(Title);
                XmlAttribute attribute = doc.CreateAttribute(anStatus);
                // Writes the stored m_status rather than the derived FilterStatus, so an open
                // range keeps its status through a save and load.
                attribute.Value = ((byte)m_status).ToString();
                element.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anMinWidth);
                attribute.Value = m_minWidth.ToString();
                element.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anMaxWidth);
                attribute.Value = m_maxWidth.ToString();
                element.Attributes.Append(attribute);
                return element;
            }

            public string Name { get { return Title; } }

            /// <summary>
            /// A missing attribute leaves the current value unchanged.
            /// </summary>
            public void FromXml(XmlElement element)
            {
                XmlAttribute attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (attribute != null)
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);

                attribute = element.Attributes.GetNamedItem(anMinWidth) as XmlAttribute;
                if (attribute != null)
                    m_minWidth = float.Parse(attribute.Value);

                attribute = element.Attributes.GetNamedItem(anMaxWidth) as XmlAttribute;
                if (attribute != null)
                    m_maxWidth = float.Parse(attribute.Value);
            }
        }
    }
}
