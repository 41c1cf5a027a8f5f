/*
 * A signal data container that also exposes extraction parameters, read-only like its base's
 * members.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.CoreType
{
	using System;
	using System.Collections.Generic;

	public partial interface IExtractedSignalDataContainer<TData> : ISignalDataContainer<TData>
	{
		Agilent.CyvaVik.Framework.DataAccess.CoreTypes.IExtractionParameters ExtractionParameters { get; }
	}
}
