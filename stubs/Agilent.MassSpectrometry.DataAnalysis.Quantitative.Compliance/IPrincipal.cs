// Stands in for the quantitative compliance assembly's principal contract: role membership of the logged-on user.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IPrincipal
    {
        bool IsInRole(string role);
    }
}
