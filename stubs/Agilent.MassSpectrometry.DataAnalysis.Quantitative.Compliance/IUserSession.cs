// Stands in for the quantitative compliance assembly's user session: who is logged on.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IUserSession
    {
        string UserName { get; }
        string FullName { get; }
        string Domain { get; }
    }
}
