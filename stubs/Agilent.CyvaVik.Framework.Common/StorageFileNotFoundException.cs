// Stand-in for the CyvaVik framework storage StorageFileNotFoundException.
using System;
using System.Runtime.Serialization;

namespace Agilent.CyvaVik.Framework.Common
{
	[Serializable]
	public class StorageFileNotFoundException : StorageException
	{
		public StorageFileNotFoundException()
		{
		}

		public StorageFileNotFoundException(string message)
			: base(message)
		{
		}

		public StorageFileNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public StorageFileNotFoundException(Exception innerException)
			: base(innerException == null ? null : innerException.Message, innerException)
		{
		}

		protected StorageFileNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
