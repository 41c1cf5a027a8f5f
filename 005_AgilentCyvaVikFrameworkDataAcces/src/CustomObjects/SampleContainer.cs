namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    using System;
    using CoreTypes;

    /// <summary>
    /// SampleContainer contains a SampleSetupType and a SampleMeasData object.
    /// </summary>
    public sealed class SampleContainer : ObjectBaseType, ISampleContainer
    {
        /// <summary>
        /// This constructor is needed for the generic GetObjectsOfType method.
        /// Fills container with passed sampleSetup and sampleMeasData objects
        /// and sets respective guid.
        /// </summary>
        /// <param name="sampleSetup">The SampleSetup.</param>
        /// <param name="docId">Guid to set on Acaml .</param>
        public SampleContainer(ISampleSetupType sampleSetup, Guid docId)
            : this(sampleSetup)
        {
            // DocId is assigned after the chained constructor, so it is kept even when sampleSetup
            // is null.
            this.DocId = docId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleContainer"/> class.
        /// </summary>
        /// <param name="sampleSetup">The SampleSetup.</param>
        public SampleContainer(ISampleSetupType sampleSetup)
        {
            // A null setup returns early, leaving Id at its base default and SampleSetup null.
            if (sampleSetup == null)
            {
                return;
            }

            this.sampleSetup = sampleSetup;
            // The container is identified by its sample setup's Id.
            this.Id = this.sampleSetup.Id;
        }

        /// <summary>
        /// Gets DocId (for internal use only).
        /// </summary>
        public Guid DocId { get; private set; }

        /// <summary>
        /// Gets SampleMeasData 
        /// </summary>
        public ISampleMeasDataType SampleMeasData { get; set; }

        /// <summary>
        /// Gets SampleSetup
        /// </summary>
        public ISampleSetupType SampleSetup
        {
            get
            {
                return this.sampleSetup;
            }
        }

        private readonly ISampleSetupType sampleSetup;
    }
}
