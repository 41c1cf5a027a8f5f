namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    using System;
    using CoreTypes;

    /// <summary>
    /// SignalContainer contains a Signal object, its raw data and/or its result object.
    /// </summary>
    public sealed class SignalContainer : ObjectBaseType, ISignalContainer
    {
        /// <summary>
        /// This constructor is needed for the generic GetObjectsFromType method.
        /// </summary>
        public SignalContainer()
        {
        }

        /// <summary>
        /// This constructor is needed for the generic GetObjectsFromType method.
        /// Fills instance with passed signalMeasData objects and sets respective guid.
        /// </summary>
        /// <param name="signalMeasData">The SignalResult.</param>
        /// <param name="docId">Guid to set for docId of the created container.</param>
        public SignalContainer(ISignalType signalMeasData, Guid docId) : this(signalMeasData)
        {
            // DocId here has a public setter, unlike the other containers, so it can be reassigned
            // after construction.
            this.DocId = docId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalContainer"/> class.
        /// </summary>
        /// <param name="signalMeasData">The SignalResult.</param>
        public SignalContainer(ISignalType signalMeasData)
        {
            // The field is assigned before the null check, so a null signal stays null and Id
            // keeps its default.
            this.signalMeasData = signalMeasData;
            if (signalMeasData == null)
            {
                return;
            }

            this.signalMeasData = signalMeasData;
            // Id follows the signal's Id so the container matches its signal in lookups.
            this.Id = this.signalMeasData.Id;
        }

        /// <summary>
        /// Gets DocId (for internal use only).
        /// </summary>
        public Guid DocId { get; set; }

        /// <summary>
        /// Gets SignalMeasData 
        /// </summary>
        public ISignalType SignalMeasData
        {
            get
            {
                return this.signalMeasData;
            }
        }

        /// <summary>
        /// Gets and sets RawData 
        /// </summary>
        public IChromData SignalRawData { get; set; }

        /// <summary>
        /// Gets and sets SignalResult 
        /// </summary>
        public IInjectionSignalResultType SignalResult { get; set; }

        /// <summary>
        /// Gets and sets SpectrumRawData 
        /// </summary>
        public ISpectrumData SpectrumRawData { get; set; }

        private readonly ISignalType signalMeasData;
    }
}
