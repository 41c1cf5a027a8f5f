// Stands in for the Quant UI configuration assembly's UI settings, kept in the application settings (AppLogicConfiguration).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    public static class UIConfiguration
    {
        private const string Group = "Quant";
        private const string Section = "UI";

        /// <summary>True when number formats are locked by the administrator and may not be edited.</summary>
        public static bool LockNumberFormats
        {
            get { return AppLogicConfiguration.GetLocalValue(Group, Section, "LockNumberFormats", false); }
        }
    }
}
