// Stands in for the quantitative compliance assembly's user session record.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public class UserSession : IUserSession
    {
        public string UserName { get; set; }
        public string FullName { get; set; }
        public string Domain { get; set; }
    }
}
