namespace Agilent.CyvaVik.Framework.DataAccess.CoreType
{
    /// <summary>
    /// Signal Data Container wraps signal data along with meta data
    /// </summary>
    /// <typeparam name="T">the type of signal data.</typeparam>
    public class SignalDataContainer<T> : ISignalDataContainer<T>
    {
        /// <summary>
        /// Constructor for the Signal Data Container.
        /// </summary>
        /// <param name="signalData">signal data</param>
        /// <param name="signalMetaData">signal meta data</param>
        public SignalDataContainer(T signalData, ISignalMetaData signalMetaData)
        {
            // Both values are stored as given with no null check, so a container may hold null
            // data or null metadata.
            SignalData = signalData;
            SignalMetaData = signalMetaData;
        }

        /// <summary>
        /// The signal data.
        /// </summary>
        public T SignalData
        {
            get;
            private set;
        }

        /// <summary>
        /// The signal meta data.
        /// </summary>
        public ISignalMetaData SignalMetaData
        {
            get;
            private set;
        }
    }
}
