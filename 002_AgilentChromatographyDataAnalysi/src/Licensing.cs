/*
 * Grants every license request: AcquireLicense builds a License from the feature and version and
 * ignores groupId, IsLicenseAcquired always returns true, and releasing does nothing because no
 * licenses are tracked.
 */
#region Using Directives

using Agilent.Chromatography.DataAnalysis.SharedServices;

#endregion

namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    public class Licensing : ILicensing
    {
        #region ILicensing Members

        public ILicense AcquireLicense(string feature, string version, string groupId)
        {
            return new License(feature, version);
        }

        public bool IsLicenseAcquired(string feature, string version)
        {
            return true;
        }

        public void Release(ILicense license)
        {
            
        }

        public void ReleaseAll()
        {

        }

        #endregion
    }
}
