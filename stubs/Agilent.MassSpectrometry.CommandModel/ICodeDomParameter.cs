// Stands in for the CommandModel framework: a command parameter that writes itself as a CodeDom expression (commands recorded as script).
namespace Agilent.MassSpectrometry.CommandModel.Model
{
    using System.CodeDom;

    public interface ICodeDomParameter
    {
        CodeExpression GetExpression();
    }
}
