using System;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// Provides event data for the <see cref="ReadyForDataModificationsEvent"/>
	/// </summary>
	public sealed class ReadyForDataModificationsEventArgs : EventArgs
	{
		/// <summary>
		/// Only this assembly creates these arguments; handlers compare DocId to pick out their own
		/// document.
		/// </summary>
		internal ReadyForDataModificationsEventArgs(Guid docId)
		{
			DocId = docId;
		}

		/// <summary>
		/// Gets the Id of the document that is ready for data modifications (now).
		/// </summary>
		public Guid DocId { get; private set; }
	}
}
