namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.StreamProxies
{
    using System.Diagnostics.CodeAnalysis;
    using System.IO;

    using Agilent.Acaml.Core;
    using Agilent.Acaml21.Utilities;
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.Diagnostics;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// Reader for ACAML streams that utilizes the Agilent.Acaml21 serialization pipeline.
    /// </summary>
    public class AcamlStreamProxy : StreamProxyBase, IAcamlStreamProxy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AcamlStreamProxy"/> class.
        /// </summary>
        /// <param name="verifyChecksum">
        /// True to verify checksums.
        /// </param>
        /// <param name="validateSchema">
        /// True to validate the schema.
        /// </param>
        public AcamlStreamProxy(bool verifyChecksum, bool validateSchema)
            : base(verifyChecksum, validateSchema)
        {
        }

        /// <summary>
        /// Reads from the given stream
        /// </summary>
        /// <param name="storageFileAccess">
        /// Provides access to storage operations
        /// </param>
        /// <param name="path">
        /// The path
        /// </param>
        /// <returns>
        /// True if succeeded else false
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Default parameters by design.")]
        public override bool Read(IStorageFileAccess storageFileAccess, string path)
        {
            // The file is opened and disposed here. Checksum and schema failures are logged as
            // critical and rethrown unchanged, so callers still receive the original exception
            // type.
            storageFileAccess = ParamValidator.CheckNotNull(storageFileAccess, "storageFileAccess");

            using (var stream = storageFileAccess.OpenFile(path))
            {
                try
                {
                    // Checksum and schema checks run only when enabled through the constructor
                    // flags.
                    AcamlConvert.ReadFromStream(stream, this.FileBasedStream, this.VerifyChecksum, this.ValidateSchema);
                }
                catch (ChecksumException ex)
                {
                    Trace.Log.ExceptionCritical(ex);
                    throw;
                }
                catch (ValidationException ex)
                {
                    Trace.Log.ExceptionCritical(ex);
                    throw;
                }
            }

            // Every failure throws, so this method only ever returns true.
            return true;
        }

        /// <summary>
        /// Reads the from the associated stream.
        /// </summary>
        /// <returns>
        /// Returns true if successful, false if not.
        /// </returns>
        public override bool Read(Stream stream)
        {
            // This overload takes ownership of the caller's stream and disposes it even when
            // reading throws.
            using (stream)
            {
                try
                {
                    AcamlConvert.ReadFromStream(stream, this.FileBasedStream, this.VerifyChecksum, this.ValidateSchema);
                }
                catch (ChecksumException ex)
                {
                    Trace.Log.ExceptionCritical(ex);
                    throw;
                }
                catch (ValidationException ex)
                {
                    Trace.Log.ExceptionCritical(ex);
                    throw;
                }
            }

            // As in the other overload, failures throw and the result is always true.
            return true;
        }
    }
}
