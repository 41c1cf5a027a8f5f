using System;
using System.Runtime.Serialization;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Exceptions
{
	/// <summary>
	/// Thrown when a unit cannot be converted.
	/// </summary>
	[Serializable]
	public class UnknownUnitException : Exception
	{
		public UnknownUnitException()
		{
		}

		protected UnknownUnitException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
