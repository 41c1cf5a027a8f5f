namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects
{
    using System;
    using CoreTypes;

    /// <summary>
    /// SamplePurityContainer contains a MSSamplePuritySetupType and a MSSamplePurityResultType object.
    /// </summary>
    public sealed class SamplePurityContainer : ObjectBaseType, ISamplePurityContainer
    {
        /// <summary>
        /// This constructor is needed for the generic GetObjectsOfType method.
        /// </summary>
        public SamplePurityContainer()
        {
        }

        /// <summary>
        /// This constructor is needed for the generic GetObjectsOfType method.
        /// Fills container with passed MSMSSamplePuritySetupType object
        /// and sets respective guid.
        /// </summary>
        /// <param name="samplePuritySetup">MSSamplePuritySetupType object.</param>
        /// <param name="docId">Guid to set on Acaml.</param>
        public SamplePurityContainer(IMSSamplePuritySetupType samplePuritySetup, Guid docId) : this(samplePuritySetup)
        {
            this.DocId = docId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SamplePurityContainer"/> class.
        /// </summary>
        /// <param name="samplePuritySetup">Custom purity analysis setup type.</param>
        public SamplePurityContainer(IMSSamplePuritySetupType samplePuritySetup)
        {
            // A null setup leaves the container empty: Id keeps the base default and
            // SamplePuritySetup stays null, so callers must check it.
            if (samplePuritySetup == null)
            {
                return;
            }

            this.samplePuritySetup = samplePuritySetup;
            // The container takes the setup's Id, so results attached later are keyed to this
            // value.
            this.Id = this.samplePuritySetup.Id;
        }

        /// <summary>
        /// Gets DocId (for internal use only)
        /// </summary>
        public Guid DocId { get; private set; }

        /// <summary>
        /// Gets SamplePurityResult 
        /// </summary>
        public IMSSamplePurityResultType SamplePurityResult { get; private set; }

        /// <summary>
        /// Gets SampleSetup
        /// </summary>
        public IMSSamplePuritySetupType SamplePuritySetup
        {
            get
            {
                return this.samplePuritySetup;
            }
        }

        /// <summary>
        /// Sets Purity Result.
        /// </summary>
        /// <param name="samplePurityResult">Purity result</param>
        public void AddSamplePurityResult(IMSSamplePurityResultType samplePurityResult)
        {
            if (samplePurityResult == null)
            {
                // Passing null clears any earlier result rather than leaving it in place.
                this.SamplePurityResult = null;
                return;
            }

            // A result whose setup reference is missing or points to another setup is re-pointed
            // at this container's Id, which changes the passed object itself.
            if (samplePurityResult.MSSamplePuritySetup_ID == null ||
                samplePurityResult.MSSamplePuritySetup_ID.Id != this.Id)
            {
                samplePurityResult.MSSamplePuritySetup_ID = new MSSamplePuritySetupRefType { Id = this.Id };
            }

            this.SamplePurityResult = samplePurityResult;
        }

        private readonly IMSSamplePuritySetupType samplePuritySetup;
    }
}
