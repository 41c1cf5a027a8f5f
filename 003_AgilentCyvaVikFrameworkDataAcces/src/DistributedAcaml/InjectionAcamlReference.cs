/*
 * Holds identifiers for an injection's ACAML data. A base reference pairs a measurement id with a
 * file name, and a derived part adds the stream holding the data, a saved flag and an optional
 * context. A part can be built from raw values, from an injection context, or by copying another
 * reference's id and name.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    using System;
    using System.IO;

    using Common.Utilities;

    using Interfaces;

    internal class InjectionAcamlPart : InjectionAcamlReference, IInjectionAcamlPart
    {
        public InjectionAcamlPart(Guid injectionMeasDataId, string injectionFileName, Stream injectionAcamlStream)
            : base(injectionMeasDataId, injectionFileName)
        {
            this.InjectionAcamlStream = injectionAcamlStream;
        }

        /// <summary>
        /// Only this constructor sets Context, so parts made by the other two constructors have a
        /// null Context. The id and file name are read from the context and go through the base
        /// constructor's file name check.
        /// </summary>
        public InjectionAcamlPart(InjectionContext injectionContext, Stream injectionAcamlStream)
            : base(injectionContext.InjectionMeasDataId, injectionContext.Filename)
        {
            this.Context = injectionContext;
            this.InjectionAcamlStream = injectionAcamlStream;
        }

        /// <summary>
        /// The stream is stored as given, and the class never disposes of it.
        /// </summary>
        public InjectionAcamlPart(IInjectionAcamlReference injectionAcamlReference, Stream injectionAcamlStream)
            : base(injectionAcamlReference)
        {
            this.InjectionAcamlStream = injectionAcamlStream;
        }

        public Stream InjectionAcamlStream { get; private set; }

        /// <summary>
        /// IsSaved starts false, and only this method sets it. Nothing here clears it again.
        /// </summary>
        public void SetSaved()
        {
            this.IsSaved = true;
        }

        /// <summary>
        /// Indicates whether the stream was saved to its underlying storage
        /// </summary>
        public bool IsSaved { get; private set; }

        /// <summary>
        /// Additional information to attach to the reference.
        /// </summary>
        public InjectionContext Context
        { 
            get; 
            private set;
        }
    }

    internal class InjectionAcamlReference : IInjectionAcamlReference
    {
        public InjectionAcamlReference(Guid injectionMeasDataId, string injectionFileName)
        {
            this.InjectionMeasDataId = injectionMeasDataId;
            this.InjectionFileName = injectionFileName.CheckNotNullOrEmpty("injectionFileName");
        }

        /// <summary>
        /// Copies both values from the given reference without running the file name check that the
        /// other constructor applies.
        /// </summary>
        public InjectionAcamlReference(IInjectionAcamlReference injectionAcamlReference)
        {
            injectionAcamlReference.CheckNotNull("injectionAcamlReference");

            this.InjectionMeasDataId = injectionAcamlReference.InjectionMeasDataId;
            this.InjectionFileName = injectionAcamlReference.InjectionFileName;
        }

        public Guid InjectionMeasDataId { get; private set; }

        public string InjectionFileName { get; private set; }
    }
}
