/*
 * Grants every permission: the indexer returns true for any key without looking it up.
 */
#region Using Directives

using Agilent.CyvaVik.Framework.Infrastructure.Services.Interfaces;

#endregion

namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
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
