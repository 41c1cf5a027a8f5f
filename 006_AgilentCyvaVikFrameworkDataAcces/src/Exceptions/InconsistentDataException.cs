using System;
using System.Runtime.Serialization;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Exceptions
{
	/// <summary>
	/// Thrown when the data sets do not fit each other (e.g. different lengths or x ranges).
	/// </summary>
	[Serializable]
	public class InconsistentDataException : Exception
	{
		public InconsistentDataException()
		{
		}

		protected InconsistentDataException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
