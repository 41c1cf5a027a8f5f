using System;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// Provides data for the <see cref="AcamlObjectInitializedEvent"/>
	/// </summary>
	internal sealed class AcamlObjectInitializedEventArgs : EventArgs
	{
		/// <summary>
		/// Only this assembly creates these arguments, matching the internal event they belong to.
		/// </summary>
		internal AcamlObjectInitializedEventArgs(Guid docId)
		{
			DocId = docId;
		}

		/// <summary>
		/// Gets the Id of the document that has been initialized.
		/// </summary>
		public Guid DocId { get; private set; }
	}
}
