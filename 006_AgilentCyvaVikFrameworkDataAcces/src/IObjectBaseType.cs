/*
 * An object root with a string Id that can be set and a GetGuid method.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	using System;
	using System.Collections.Generic;

	public partial interface IObjectBaseType : IObjectRoot
	{
		string Id { get; set; }
		System.Guid GetGuid();
	}
}
