namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Derives from DataLoadingException, so a handler for that base type also catches this case.
    /// It is not sealed and keeps a protected serialization constructor, so subclasses can chain to
    /// it and still serialize across application domain boundaries.
    /// </summary>
    [Serializable]
    public class DataAlreadyLoadedException : DataLoadingException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataAlreadyLoadedException"/> class.
        /// </summary>
        public DataAlreadyLoadedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataAlreadyLoadedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public DataAlreadyLoadedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataAlreadyLoadedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public DataAlreadyLoadedException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataAlreadyLoadedException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected DataAlreadyLoadedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
