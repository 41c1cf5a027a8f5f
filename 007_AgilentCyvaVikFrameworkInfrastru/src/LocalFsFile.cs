/*
 * Turns a local FileInfo into a storage-neutral file description with name, full path, UTC times,
 * size and a flag set mapped from the file system attributes.
 */
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;
using System.IO;

namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices
{
    internal class LocalFsFile : GenericFileInfo
    {
        internal LocalFsFile(FileInfo fileInfo)
        {
            Name = fileInfo.Name;
            Path = fileInfo.FullName;
            // Both timestamps are taken in UTC rather than local time.
            CreationTime = fileInfo.CreationTimeUtc;
            LastModifiedTime = fileInfo.LastWriteTimeUtc;
            Length = fileInfo.Length;

            //
            // initialize the attributes
            //

            GenericFileAttributes attributes = Attributes;

            //
            // file hidden
            //

            if ((fileInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
            {
                attributes |= GenericFileAttributes.Hidden;
            }

            //
            // file readonly
            //

            if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                attributes |= GenericFileAttributes.ReadOnly;
            }

            //
            // file system
            //

            if ((fileInfo.Attributes & FileAttributes.System) == FileAttributes.System)
            {
                attributes |= GenericFileAttributes.System;
            }

            // The Hidden, ReadOnly and System bits are added to a local copy of the inherited
            // flags and written back in one assignment; no other file system attribute is carried
            // over.
            Attributes = attributes;
        }
    }
}
