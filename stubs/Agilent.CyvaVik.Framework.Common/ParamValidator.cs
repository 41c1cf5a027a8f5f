// Stand-in for the CyvaVik framework ParamValidator: argument checks that return the checked value.
using System;

namespace Agilent.CyvaVik.Framework.Common.Utilities
{
	public static class ParamValidator
	{
		public static T CheckNotNull<T>(this T value, string parameterName)
		{
			if (value == null)
				throw new ArgumentNullException(parameterName);
			return value;
		}

		public static string CheckNotNullOrEmpty(this string value, string parameterName)
		{
			if (value == null)
				throw new ArgumentNullException(parameterName);
			if (value.Length == 0)
				throw new ArgumentException("The value must not be empty.", parameterName);
			return value;
		}
	}
}
