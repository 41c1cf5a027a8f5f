// Stands in for the quantitative compliance assembly's server description; the local provider has no server and hands out null.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IServerInfo
    {
        string Name { get; }
    }
}
