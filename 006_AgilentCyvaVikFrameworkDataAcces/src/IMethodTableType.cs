namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IMethodTableType
	{
	}
}
