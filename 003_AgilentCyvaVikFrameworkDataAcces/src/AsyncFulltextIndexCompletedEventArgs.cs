using System;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// Contains event data for the asynchronous fulltext indexing
	/// </summary>
	public sealed class AsyncFulltextIndexCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// Only code inside this assembly creates these arguments; subscribers only read the
		/// document Id.
		/// </summary>
		internal AsyncFulltextIndexCompletedEventArgs(Guid docId)
		{
			DocId = docId;
		}

		/// <summary>
		/// Gets the Id of the document that has been finished loading.
		/// </summary>
		public Guid DocId { get; private set; }
	}
}
