/*
 * Read-only pairing of a signal's data, of any type, with its metadata.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreType
{
	using System;
	using System.Collections.Generic;

	public partial interface ISignalDataContainer<T>
	{
		T SignalData { get; }
		ISignalMetaData SignalMetaData { get; }
	}
}
