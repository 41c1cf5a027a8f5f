// Stands in for the quantitative compliance assembly's licence record, filled in by a licence provider.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public class License : ILicense
    {
        public string Vendor { get; set; }
        public string Feature { get; set; }
        public string Version { get; set; }
        public int ExpirationDays { get; set; }
        public bool Demo { get; set; }
        public int Number { get; set; }
        public bool IsTrial { get; set; }
    }
}
