namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    using System;
    using CoreTypes;

    /// <summary>
    /// InjectionContainer contains an InjectionResult, an InjectionMeasData and references to Signals.
    /// </summary>
    public sealed class InjectionContainer : ObjectBaseType, IInjectionContainer
    {
        /// <summary>
        /// This constructor is needed for the generic GetObjectsFromType method.
        /// </summary>
        public InjectionContainer()
        {
        }

        /// <summary>
        /// This constructor is needed for the generic GetObjectsOfType method.
        /// Fills container with passed injectionSetup and injectionResult objects
        /// and sets respective guid.
        /// </summary>
        /// <param name="injectionMeasData">The InjectionMeasData.</param>
        /// <param name="docId">Guid to set on Acaml.</param>
        public InjectionContainer(IInjectionMeasDataType injectionMeasData, Guid docId) : this(injectionMeasData)
        {
            // The chained constructor runs first; DocId is set whether or not the measurement data
            // was null.
            this.DocId = docId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InjectionContainer"/> class.
        /// </summary>
        /// <param name="injectionMeasData">The injection MeasData.</param>
        public InjectionContainer(IInjectionMeasDataType injectionMeasData)
        {
            // With null measurement data the container has no Id and InjectionMeasData stays null.
            if (injectionMeasData == null)
            {
                return;
            }

            this.injectionMeasData = injectionMeasData;
            // Id is taken from the measurement data, so the container and its data share one
            // identity.
            this.Id = this.injectionMeasData.Id;
        }

        /// <summary>
        /// Gets DocId (for internal use only).
        /// </summary>
        public Guid DocId { get; private set; }

        /// <summary>
        /// Gets InjectionMeasData 
        /// </summary>
        public IInjectionMeasDataType InjectionMeasData
        {
            get
            {
                return this.injectionMeasData;
            }
        }

        /// <summary>
        /// Gets and sets InjectionResult 
        /// </summary>
        public IInjectionResultType InjectionResult { get; set; }

        private readonly IInjectionMeasDataType injectionMeasData;
    }
}
