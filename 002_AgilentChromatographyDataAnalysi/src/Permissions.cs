/*
 * Grants every permission: the indexer returns true for any key, null included, so no permission
 * is ever denied.
 */
#region Using Directives

using Agilent.Chromatography.DataAnalysis.SharedServices;

#endregion

namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    internal class Permissions : IPermissions
    {
        #region IPermissions Members

        public bool this[string key]
        {
            get { return true; }
        }

        #endregion
    }
}
