namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Derives from Exception directly, not from DataLoadingException, so handlers for loading
    /// failures never catch update failures.
    /// </summary>
    [Serializable]
    public sealed class DataUpdateException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataUpdateException"/> class.
        /// </summary>
        public DataUpdateException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataUpdateException"/> class.
        /// </summary>
        public DataUpdateException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataUpdateException"/> class.
        /// </summary>
        public DataUpdateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Private because the class is sealed; deserialization still finds it.
        /// </summary>
        private DataUpdateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
