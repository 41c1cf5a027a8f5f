// Stand-in for the CyvaVik framework storage StorageException.
using System;
using System.Runtime.Serialization;

namespace Agilent.CyvaVik.Framework.Common
{
	[Serializable]
	public class StorageException : Exception
	{
		public StorageException()
		{
		}

		public StorageException(string message)
			: base(message)
		{
		}

		public StorageException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected StorageException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
