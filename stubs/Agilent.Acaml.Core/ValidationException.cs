// Stand-in for the ACAML pipeline ValidationException: thrown when an ACAML document does not validate against the schema.
using System;
using System.Runtime.Serialization;

namespace Agilent.Acaml.Core
{
	[Serializable]
	public class ValidationException : Exception
	{
		public ValidationException()
		{
		}

		public ValidationException(string message)
			: base(message)
		{
		}

		public ValidationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected ValidationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
