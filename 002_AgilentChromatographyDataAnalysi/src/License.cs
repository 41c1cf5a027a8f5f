/*
 * Describes a license granted without any check: it records the feature and version it was created
 * with and reports itself as neither demo nor trial.
 */
#region Using Directives

using Agilent.Chromatography.DataAnalysis.SharedServices;

#endregion

namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    internal class License : ILicense
    {
        public License(string feature, string version)
        {
            Feature = feature;
            Version = version;
        }

        #region ILicense Members

        public int ExpirationDays
        {
            // Reports the largest int, which puts the expiration as far off as the type allows.
            get { return int.MaxValue; }
        }

        #region Public and Private Properties

        public string Feature
        {
            get;
            private set;
        }

        public bool IsDemo
        {
            get { return false; }
        }

        public bool IsTrial
        {
            get { return false; }
        }

        public string Version
        {
            get;
            private set;
        }

        #endregion

        #endregion
    }
}
