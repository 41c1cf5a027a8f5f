namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Sealed subclass of DataLoadingException, so handlers written for loading failures also
    /// receive checksum failures.
    /// </summary>
    [Serializable]
    public sealed class DataChecksumException : DataLoadingException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataChecksumException" /> class.
        /// </summary>
        public DataChecksumException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataChecksumException" /> class.
        /// </summary>
        public DataChecksumException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataChecksumException" /> class.
        /// </summary>
        public DataChecksumException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Private because the class is sealed; deserialization still reaches it through
        /// reflection.
        /// </summary>
        private DataChecksumException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
