// Stand-in for the CyvaVik framework storage GenericFolderInfo: what a storage tells about one folder.
using System;

namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces
{
	public class GenericFolderInfo
	{
		public string Name { get; set; }
		public string Path { get; set; }
		public DateTime CreationTime { get; set; }
		public GenericFolderAttributes Attributes { get; set; }
	}
}
