using System;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// Contains event data for the asynchronous loading
	/// </summary>
	public sealed class AsyncLoadingCompletedEventArgs : EventArgs
	{
		internal AsyncLoadingCompletedEventArgs(IACAML acaml)
		{
			// Both the object and its Doc must be non-null, because DocId is read from Doc on the
			// next lines.
			acaml = acaml.CheckNotNull("acaml");
			// ACAML.Doc has to be checked as well
			acaml.Doc = acaml.Doc.CheckNotNull("acaml.Doc");
			AcamlObject = acaml;
			// DocId is taken once here, so it keeps the Id the document had when loading finished.
			DocId = AcamlObject.Doc.GetGuid();
		}

		/// <summary>
		/// Gets the <see cref="IACAML"/> object which has finished loading.
		/// </summary>
		public IACAML AcamlObject { get; private set; }


		/// <summary>
		/// Gets the Id of the document that has been finished loading.
		/// </summary>
		public Guid DocId { get; private set; }
	}
}
