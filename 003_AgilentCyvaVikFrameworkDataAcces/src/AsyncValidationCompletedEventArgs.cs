using System;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// Contains event data for the asynchronous validation
	/// </summary>
	public sealed class AsyncValidationCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// The message may accompany both a passed and a failed validation; the constructor does
		/// not check it for null.
		/// </summary>
		internal AsyncValidationCompletedEventArgs(bool isValid, Guid docId, string message)
		{
			DocId = docId;
			IsValid = isValid;
			Message = message;
		}

		/// <summary>
		/// Gets the Id of the document that has been finished loading.
		/// </summary>
		public Guid DocId { get; private set; }

		/// <summary>
		/// Gets a value indicating whether the validation was successful.
		/// </summary>
		/// <value>
		/// <c>true</c> if fully valid; otherwise, <c>false</c>.
		/// </value>
		public bool IsValid { get; private set; }

		/// <summary>
		/// Gets a message with further description about the success or failure of the validation
		/// </summary>
		/// <value>The message.</value>
		public string Message { get; private set; }
	}
}
