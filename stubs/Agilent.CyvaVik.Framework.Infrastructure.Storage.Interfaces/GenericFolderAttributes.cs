// Stand-in for the CyvaVik framework storage GenericFolderAttributes flags (rights on a folder).
using System;

namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces
{
	[Flags]
	public enum GenericFolderAttributes
	{
		None = 0,
		CanAddFile = 1,
		CanDeleteFile = 2,
		CanReadFile = 4,
		IsStorageRoot = 8
	}
}
