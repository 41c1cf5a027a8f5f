// Stands in for the Quant analysis engine's method validation message (the reference spectrum setup returns a list of them).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>One message about the method, as the method error list pane shows it.</summary>
    public class MethodValidationMessage
    {
        public MethodValidationMessage(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
