// Stands in for the CommandModel framework: writes a command parameter value as a CodeDom expression.
namespace Agilent.MassSpectrometry.CommandModel
{
    using System;
    using System.CodeDom;
    using System.Linq;
    using Agilent.MassSpectrometry.CommandModel.Model;

    public static class CodeDomValue
    {
        public static CodeExpression Of(object value)
        {
            ICodeDomParameter p = value as ICodeDomParameter;
            if (p != null)
                return p.GetExpression();
            if (value is Enum)
                return new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(value.GetType()), value.ToString());
            Array a = value as Array;
            if (a != null && !(value is string))
                return new CodeArrayCreateExpression(value.GetType().GetElementType(),
                    a.Cast<object>().Select(Of).ToArray());
            if (value is DateTime)
                return new CodeObjectCreateExpression(typeof(DateTime), new CodePrimitiveExpression(((DateTime)value).Ticks));
            return new CodePrimitiveExpression(value);
        }
    }
}
