/*
 * Contract for a disposable reader that builds one IACAML: a sequence ACAML is loaded from a
 * stream, and injection ACAMLs are found through references and prefetched from streams between
 * begin and end calls. They are then merged, optionally by meas-data id, before the finalized
 * document is fetched for a storage path.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    public interface IAcamlReader : IDisposable
    {
        Guid DocId { get; }

        IInjectionAcamlReference[] GetInjectionReferences();

        IDisposable CreatePrefetchLock();

        void LoadSequenceAcaml(Stream acamlStream);

        void PrefetchInjectionAcaml(IInjectionAcamlReference reference, Stream acamlStream);

        void BeginInjectionAcamlPrefetching();

        void EndInjectionAcamlPrefetching();

        bool IsPrefetchLockEnabled { get; }

        void MergeInjectionAcamls(IEnumerable<Guid> injectionMeasDataIds = null);

        IACAML GetFinalizedAcaml(IStorageProvider storageProvider, string documentStoragePath);
    }
}
