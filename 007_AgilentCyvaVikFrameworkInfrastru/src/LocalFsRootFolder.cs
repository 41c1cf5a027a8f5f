/*
 * Stands for the storage root as a generic folder whose name and path are empty and whose only
 * flag is IsStorageRoot.
 */
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;


namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
    internal class LocalFsRootFolder : GenericFolderInfo
    {
        internal LocalFsRootFolder()
        {
            Path = string.Empty;
            Name = string.Empty;
            Attributes = GenericFolderAttributes.IsStorageRoot;
        }
    }
}
