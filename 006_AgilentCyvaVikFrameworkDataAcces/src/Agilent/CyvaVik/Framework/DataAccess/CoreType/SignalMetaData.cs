namespace Agilent.CyvaVik.Framework.DataAccess.CoreType
{
    /// <summary>
    /// This class provides the basic meta data for a signal and it is a immutable type.
    /// </summary>
    public class SignalMetaData : ISignalMetaData
    {
        /// <summary>
        /// Constructor to initialize the Signal Meta Data.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="description">Description</param>
        /// <param name="traceId">TraceId</param>
        public SignalMetaData(string name, string description, string traceId)
        {
            // The values are kept as passed, null included; every setter is private, so they are
            // fixed once the constructor returns.
            Name = name;
            Description = description;
            TraceId = traceId;
        }

        /// <summary>
        /// Returns the signal name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Returns the signal description.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Returns the unique identifier for signal.
        /// </summary>
        public string TraceId { get; private set; }
    }
}
