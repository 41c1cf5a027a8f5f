/*
 * Base exception for data loading errors, adding no members and passing each of the four standard
 * constructors straight to System.Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    [Serializable()]
    public class DataLoadingException : System.Exception
    {
        public DataLoadingException() : base()
        {
        }

        public DataLoadingException(string message) : base(message)
        {
        }

        public DataLoadingException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Protected so derived serializable exceptions can chain to it when deserialized.
        /// </summary>
        protected DataLoadingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
