/*
 * Describes a local directory as a generic folder with its name, full path and UTC creation time,
 * plus fixed add, delete and read permissions not read from the directory.
 */
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;
using System.IO;

namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
    internal class LocalFsFolder : GenericFolderInfo
    {
        internal LocalFsFolder(DirectoryInfo dirInfo)
        {
            Name = dirInfo.Name;
            Path = dirInfo.FullName;
            CreationTime = dirInfo.CreationTimeUtc;
            Attributes = GenericFolderAttributes.CanAddFile | GenericFolderAttributes.CanDeleteFile | GenericFolderAttributes.CanReadFile;

        }
    }
}
