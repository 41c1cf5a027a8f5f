using System;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel
{
    /// <summary>
    /// class of <c>DataFactoryException</c>
    /// </summary>
    [Serializable]
    public sealed class DataFactoryException : Exception
    {
        /// <summary>   
        /// Initializes a new instance of the <see cref="DataFactoryException"/> class. 
        /// </summary>
        public DataFactoryException()
        {
        }

        /// <summary>   
        /// Initializes a new instance of the <see cref="DataFactoryException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        public DataFactoryException(string message)
            : base(message)
        {
        }

        /// <summary>   
        /// Initializes a new instance of the <see cref="DataFactoryException"/> class with a specified error message and a reference to 
        /// the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">
        /// The error message that explains the reason for the exception.
        /// </param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception. If the <paramref name="innerException">innerException</paramref> parameter is not <c>null</c>, 
        /// the current exception is raised in a <c>catch</c> block that handles the inner exception. 
        /// </param>
        public DataFactoryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>   
        /// Initializes a new instance of the <see cref="DataFactoryException"/> class with serialized data.
        /// </summary>
        /// <param name="info">
        /// The object that holds the serialized object data.
        /// </param>
        /// <param name="context">
        /// The contextual information about the source or destination.
        /// </param>
        private DataFactoryException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
