/*
 * Read-only descriptive fields of a signal: name, description and trace id.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreType
{
	using System;
	using System.Collections.Generic;

	public partial interface ISignalMetaData
	{
		string Name { get; }
		string Description { get; }
		string TraceId { get; }
	}
}
