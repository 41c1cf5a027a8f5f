namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IMethodSectionType
	{
		string Name { get; set; }
		string ID { get; set; }
		System.Collections.Generic.List<MethodSectionType> Sections { get; set; }
		System.Collections.Generic.List<MethodParameterType> Parameters { get; set; }
		System.Collections.Generic.List<MethodTableType> Tables { get; set; }
	}
}
