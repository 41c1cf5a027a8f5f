namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// Interface for ACAML Writer.
    /// </summary>
    public interface IAcamlWriter : IDisposable
    {
        /// <summary>
        /// Gets SequenceAcamlStream.
        /// </summary>
        Stream SequenceAcamlStream { get; }

        /// <summary>
        /// Will be invoked when ACAML is saved and will clear the changes made to sequence.
        /// </summary>
        void SetSequenceAcamlSaved();

        /// <summary>
        /// Gets InjectionAcamlsParts.
        /// </summary>
        IDictionary<Guid, IInjectionAcamlPart> InjectionAcamlsParts { get; }

        /// <summary>
        /// Will be invoked after dependent objects saved their states.
        /// </summary>
        void ClearChangesOnSaved();
    }
}
