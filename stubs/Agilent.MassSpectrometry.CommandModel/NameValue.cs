// Stands in for the CommandModel framework: a column name and its value, a command parameter.
namespace Agilent.MassSpectrometry.CommandModel
{
    using System;
    using System.CodeDom;
    using Agilent.MassSpectrometry.CommandModel.Model;

    [Serializable]
    public class NameValue : ICodeDomParameter
    {
        public NameValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public NameValue(NameValue other) : this(other.Name, other.Value)
        {
        }

        public string Name { get; set; }

        public object Value { get; set; }

        public CodeExpression GetExpression()
        {
            return new CodeObjectCreateExpression(typeof(NameValue),
                new CodePrimitiveExpression(Name), CodeDomValue.Of(Value));
        }

        public override string ToString()
        {
            return Name + "=" + Value;
        }
    }
}
