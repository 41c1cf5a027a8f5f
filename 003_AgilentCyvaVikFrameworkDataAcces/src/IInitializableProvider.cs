/*
 * Declares the internal contract for providers that are set up with a document id and data root,
 * later reset, and that expose a settable transaction flag.
 */
using System;
using Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
    internal interface IInitializableProvider
    {
        void FlushUpdateModificationDateBuffer();
        
        void Initialize(Guid docId, object dataRoot, bool registerMetadataCallbacks);

        void Reset();

        bool IsInProcessingTransaction { get; set; }
    }
}
