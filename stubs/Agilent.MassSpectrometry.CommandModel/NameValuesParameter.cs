// Stands in for the CommandModel framework: a NameValue list written as a CodeDom array expression.
namespace Agilent.MassSpectrometry.CommandModel
{
    using System.CodeDom;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.MassSpectrometry.CommandModel.Model;

    public class NameValuesParameter : ICodeDomParameter
    {
        private readonly List<NameValue> m_values;

        public NameValuesParameter(IEnumerable<NameValue> values)
        {
            m_values = values == null ? new List<NameValue>() : values.ToList();
        }

        public NameValue[] Values { get { return m_values.ToArray(); } }

        public CodeExpression GetExpression()
        {
            return new CodeArrayCreateExpression(typeof(NameValue),
                m_values.Select(v => v.GetExpression()).ToArray());
        }
    }
}
