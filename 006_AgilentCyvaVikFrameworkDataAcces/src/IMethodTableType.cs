namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IMethodTableType
	{
		string Name { get; set; }
		string ID { get; set; }
		System.Collections.Generic.List<MethodRowType> Rows { get; set; }
	}
}
