using System;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// Provides data for the <see cref="DataChangedEvent"/>
	/// </summary>
	public sealed class DataChangedEventArgs : EventArgs
	{
		/// <summary>
		/// ChangeLevel is not set here; it stays at its default until the raiser assigns it after
		/// construction.
		/// </summary>
		internal DataChangedEventArgs(Guid docId)
		{
			DocId = docId;
        }

        /// <summary>
        /// Gets a value indicating the level of data change, e.g. single value, entire object, etc.
        /// </summary>
        public DataChangeLevel ChangeLevel
        {
            get; set;
        }

		/// <summary>
		/// Gets the Id of the document that has been finished loading.
		/// </summary>
		public Guid DocId { get; private set; }
	}
}
