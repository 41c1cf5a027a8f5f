namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	using System;
	using System.Runtime.Serialization;
	using System.Security.Permissions;


    /// <summary>
	/// <para>Exception thrown by Application Commands</para>
	/// </summary>
	[Serializable]
	public class ApplicationCommandException : ApplicationException
	{
		/// <summary>
		/// Stays 0 when no help id is given to the constructor.
		/// </summary>
		private int m_helpId;
		/// <summary>
		/// <para>Initializes a new instance of the <see cref="ApplicationCommandException"/> class</para>
		/// </summary>
		public ApplicationCommandException()
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="ApplicationCommandException"/> class.</para>
		/// </summary>
		/// <param name="message">The message associated with the exception instance.</param>
		public ApplicationCommandException(string message) : base(message)
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="ApplicationCommandException"/> class.</para>
		/// </summary>
		/// <param name="message">The message associated with the exception instance.</param>
		/// <param name="helpId">The help topic ID for this exception.</param>
		public ApplicationCommandException(string message, int helpId) : base(message)
		{
			// Only the two overloads with a helpId parameter set this field.
			m_helpId = helpId;
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="ApplicationCommandException"/> class.</para>
		/// </summary>
		/// <param name="message">The message associated with the exception instance.</param>
		/// <param name="innerException">The <see cref="System.Exception"/> that was thrown during a command's execution that caused this ApplicationCommandException.</param>
		public ApplicationCommandException(string message, Exception innerException) : base(message, innerException)
		{		
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="ApplicationCommandException"/> class.</para>
		/// </summary>
		/// <param name="message">The message associated with the exception instance.</param>
		/// <param name="innerException">The <see cref="System.Exception"/> that was thrown during a command's execution that caused this ApplicationCommandException.</param>
		/// <param name="helpId">The help topic ID for this exception.</param>
		public ApplicationCommandException(string message, Exception innerException, int helpId) : base(message, innerException)
		{
			m_helpId = helpId;
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="ApplicationCommandException"/> class during deserialization.</para>
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected ApplicationCommandException(SerializationInfo info, StreamingContext context)
		: base(info, context)
		{}

		/// <summary>
		/// <para>Sets the <see langword="SerializationInfo"/> used to create the instance.</para>
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		/// <exception cref="ArgumentNullException"/>
		/// <filterpriority>2</filterpriority>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base class stores the standard exception fields before the help id is added.
			base.GetObjectData(info, context);

			// Stored under the key "HelpId" alongside the base exception data.
			info.AddValue("HelpId", m_helpId);
		}

		/// <summary>
		/// <para>Gets the help topic ID for this exception.</para>
		/// </summary>
		public int HelpId { get { return m_helpId; } }
    }

    /// <summary>
    /// <para>Exception thrown by Applicaton Commands when cancelled by the user or in response to a cancellation request.</para>
    /// </summary>
    [Serializable]
    public class ApplicationCommandCancelledException : ApplicationCommandException
    {
        /// <summary>
        /// <para>Initializes a new instance of the <see cref="ApplicationCommandCancelledException"/> class</para>
        /// </summary>
		public ApplicationCommandCancelledException() { }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="ApplicationCommandCancelledException"/> class.</para>
        /// </summary>
        /// <param name="message">The message associated with the exception instance.</param>
        public ApplicationCommandCancelledException(string message) : base(message) { }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="ApplicationCommandCancelledException"/> class.</para>
        /// </summary>
        /// <param name="message">The message associated with the exception instance.</param>
        /// <param name="helpId">The help topic ID for this exception.</param>
		public ApplicationCommandCancelledException(string message, int helpId) : base(message, helpId) { }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="ApplicationCommandCancelledException"/> class.</para>
        /// </summary>
        /// <param name="message">The message associated with the exception instance.</param>
        /// <param name="innerException">The <see cref="System.Exception"/> that was thrown during a command's execution that caused this ApplicationCommandCancelledException.</param>
		public ApplicationCommandCancelledException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="ApplicationCommandCancelledException"/> class.</para>
        /// </summary>
        /// <param name="message">The message associated with the exception instance.</param>
        /// <param name="innerException">The <see cref="System.Exception"/> that was thrown during a command's execution that caused this ApplicationCommandCancelledException.</param>
        /// <param name="helpId">The help topic ID for this exception.</param>
		public ApplicationCommandCancelledException(string message, Exception innerException, int helpId) : base(message, innerException, helpId) { }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="ApplicationCommandCancelledException"/> class during deserialization.</para>
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
		protected ApplicationCommandCancelledException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

}
