using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreType
{
    /// <summary>
    /// Extracted signal data container which contains the extraction parameters.
    /// </summary>
    /// <typeparam name="TData">the type of signal data.</typeparam>
    public class ExtractedSignalDataContainer<TData> : SignalDataContainer<TData>, IExtractedSignalDataContainer<TData>
    {
        /// <summary>
        /// Constructor with signal data, signal meta data and extraction parameters.
        /// </summary>
        /// <param name="signalData">signal data</param>
        /// <param name="signalMetaData">signal meta data</param>
        /// <param name="extractionParameters">extraction parameters</param>
        public ExtractedSignalDataContainer(TData signalData, ISignalMetaData signalMetaData,
            IExtractionParameters extractionParameters)
            : base(signalData, signalMetaData)
        {
            // The parameters are stored as given; null is accepted and no copy is taken, so later
            // changes to the object show through here.
            ExtractionParameters = extractionParameters;
        }

        /// <summary>
        /// This contains the extraction parameters for the extracted data.
        /// </summary>
        public IExtractionParameters ExtractionParameters { get; private set; }
    }
}
