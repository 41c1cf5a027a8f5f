// The Quant UI command-line assembly's resource holder is not in the repository: this is the part Utilities.ShowUsage
// calls (the resource manager whose strings describe the switches).
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UICommandLine
{
    public class CommandLineResources
    {
        public CommandLineResources(ResourceManager resourceManager)
        {
            ResourceManager = resourceManager;
        }

        public ResourceManager ResourceManager { get; }
    }
}
