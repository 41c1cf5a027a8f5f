// Stands in for the quantitative compliance assembly: the project settings service a server provider offers (GetService); the local provider has none.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IProjectSettings
    {
        int? CurrentProjectID { get; }
        string CurrentProjectName { get; }
        string CurrentProjectPathName { get; }
    }
}
