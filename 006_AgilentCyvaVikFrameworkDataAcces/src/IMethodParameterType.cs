/*
 * A method parameter whose name, unit and value are all kept as strings.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IMethodParameterType
	{
		string Name { get; set; }
		string Unit { get; set; }
		string Value { get; set; }
	}
}
