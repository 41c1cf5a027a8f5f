namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    using System;
    using CoreTypes;

    /// <summary>
    /// SampleContextContainer contains a SampleSetupType and a SampleMeasData object.
    /// </summary>
    public sealed class SampleContextContainer : ObjectBaseType, ISampleContextContainer
    {
        /// <summary>
        /// This constructor is needed for the generic GetObjectsOfType method.
        /// Fills container with passed sampleSetup and sampleMeasData objects
        /// and sets respective guid.
        /// </summary>
        /// <param name="sampleSetupContext">The SampleSetupContextType.</param>
        /// <param name="docId">Guid to set on Acaml .</param>
        public SampleContextContainer(ISampleSetupContextType sampleSetupContext, Guid docId)
            : this(sampleSetupContext)
        {
            // The chained constructor runs first, so DocId is set even when the context is null.
            this.DocId = docId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleContextContainer"/> class.
        /// </summary>
        /// <param name="sampleSetupContext">The SampleSetupContext.</param>
        public SampleContextContainer(ISampleSetupContextType sampleSetupContext)
        {
            // A null context leaves the container empty with default Id and a null
            // SampleSetupContext.
            if (sampleSetupContext == null)
            {
                return;
            }

            this.sampleSetupContext = sampleSetupContext;
            // The container's Id mirrors the setup context's Id so lookups by Id find the
            // container.
            this.Id = this.sampleSetupContext.Id;
        }

        /// <summary>
        /// Gets DocId (for internal use only).
        /// </summary>
        public Guid DocId { get; private set; }

        /// <summary>
        /// Gets SampleMeasData 
        /// </summary>
        public ISampleMeasDataContextType SampleMeasDataContext { get; set; }

        /// <summary>
        /// Gets SampleSetupContext
        /// </summary>
        public ISampleSetupContextType SampleSetupContext
        {
            get
            {
                return this.sampleSetupContext;
            }
        }

        private readonly ISampleSetupContextType sampleSetupContext;
    }
}
