// Stand-in for the CyvaVik framework storage GenericFileInfo: what a storage tells about one file.
using System;

namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces
{
	public class GenericFileInfo
	{
		public string Name { get; set; }
		public string Path { get; set; }
		public DateTime CreationTime { get; set; }
		public DateTime LastModifiedTime { get; set; }
		public long Length { get; set; }
		public GenericFileAttributes Attributes { get; set; }
	}
}
