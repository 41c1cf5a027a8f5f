// Stand-in for the ACAML pipeline ChecksumException: thrown when the checksum of an ACAML document does not match its content.
using System;
using System.Runtime.Serialization;

namespace Agilent.Acaml.Core
{
	[Serializable]
	public class ChecksumException : Exception
	{
		public ChecksumException()
		{
		}

		public ChecksumException(string message)
			: base(message)
		{
		}

		public ChecksumException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected ChecksumException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
