/*
 * Declares the internal contract for writing an IACAML to a stream and reading one back, plus
 * steps applied to an ACAML after loading and before saving.
 */
using System.IO;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    internal interface IAcamlReaderWriterServices
    {
        void Serialize(IACAML acaml, Stream acamlStream);

        IACAML Deserialize(Stream acamlStream);

        IACAML PrepareAcamlAfterLoad(IStorageProvider storageProvider, IACAML acaml, string documentStoragePath);

        /// <summary>
        /// Callers that leave out updateMetadata pass true.
        /// </summary>
        void PrepareAcamlBeforeSave(IPathHelper pathHelper, IACAML acaml, string fileName, bool updateMetadata = true);
    }
}
