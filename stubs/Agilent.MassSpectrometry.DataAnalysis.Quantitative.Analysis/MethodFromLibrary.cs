// Stands in for the Quant method-from-library enums that the library commands parse (the workflow mode is imported
// from namespace MethodFromLibrary, the ion mode is seen from the commands' own namespace).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodFromLibrary
{
    public enum MethodFromLibraryWorkflowMode
    {
        AgilentMS,
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public enum MethodFromLibraryIonMode
    {
        Default,
    }
}
