/*
 * Holds one constant that names the Properties.Resources resource set.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal class ResourceDef
    {
        internal const string ResourceName = "Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources";
    }
}
