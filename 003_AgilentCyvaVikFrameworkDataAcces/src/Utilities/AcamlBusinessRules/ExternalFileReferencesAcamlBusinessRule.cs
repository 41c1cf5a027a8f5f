namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlBusinessRules
{
    using System.Collections.Generic;
    using System.Linq;

    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Extensions;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// Check that all files referenced in an Acaml exist in storage
    /// </summary>
    internal class ExternalFileReferencesAcamlBusinessRule : IAcamlBusinessRule
    {
        /// <summary>
        /// Failure messages
        /// </summary>
        private readonly List<string> messages;

        /// <summary>
        /// Path to the folder that contains the document
        /// </summary>
        private string documentRootPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalFileReferencesAcamlBusinessRule"/> class
        /// </summary>
        public ExternalFileReferencesAcamlBusinessRule(bool throwIfFailed)
        {
            // Messages build up across calls to Apply and are never cleared.
            this.messages = new List<string>();
            this.ThrowIfFailed = throwIfFailed;
        }

        /// <summary>
        /// Gets the failure messages
        /// </summary>
        public IEnumerable<string> Messages
        {
            get { return this.messages; }
        }

        /// <summary>
        /// Gets the order number of this business rule
        /// </summary>
        public int OrderNumber
        {
            // Order number among the document business rules.
            get { return 1; }
        }

        /// <summary>
        /// Gets value indicating whether an exception should be thrown if the business fails
        /// </summary>
        public bool ThrowIfFailed
        {
            get;
            private set;
        }

        /// <summary>
        /// Applies the business rule to the input acaml
        /// </summary>
        /// <param name="storageFileAccess">
        /// Provides access to storage operations
        /// </param>
        /// <param name="acaml">
        /// The acaml to apply the business rule to
        /// </param>
        /// <returns>
        /// True if the acaml meets all business rules else false
        /// </returns>
        public bool Apply(IStorageFileAccess storageFileAccess, IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            // Relative data file references are resolved against the folder that holds the
            // document, so this must be set before any file check runs.
            this.documentRootPath = storageFileAccess.GetDirectoryName(acaml.DocumentStoragePath);

            // A document without an injections section has no file references and passes.
            if (acaml.Doc.Content.Injections == null)
            {
                return true;
            }

            // An injections section with no measurement data is treated as a failure, yet no
            // message is recorded for it.
            if (acaml.Doc.Content.Injections.MeasData == null)
            {
                return false;
            }

            // All() stops at the first injection or item that fails, so messages list only the
            // first missing file, not every one.
            var list = acaml.Doc.Content.Injections.MeasData.All(
                    injection =>
                    injection.BinaryData.GetBinaryDataItems().ToList().All(be => this.ExternalFileExists(storageFileAccess, be)));

            return list;
        }

        /// <summary>
        /// Determines whether the external file for the given binary data item exists
        /// </summary>
        /// <param name="storageFileAccess">
        /// Provides access to storage operations
        /// </param>
        /// <param name="binaryDataItem">
        /// The binary data item
        /// </param>
        /// <returns>
        /// True if file exists else false
        /// </returns>
        private bool ExternalFileExists(IStorageFileAccess storageFileAccess, BinaryDataItemType binaryDataItem)
        {
            bool allExist = true;

            if (binaryDataItem.Data != null)
            {
                var dataFileRef = binaryDataItem.Data.Item as DataFileRefType;
                // A reference that cannot be resolved to a path counts as missing, and its message
                // starts with the empty path.
                var path = dataFileRef.GetPath(storageFileAccess, this.documentRootPath);
                if (string.IsNullOrEmpty(path) || !storageFileAccess.Exists(path))
                {
                    this.messages.Add(path + " does not exist.");
                    allExist = false;
                }
            }

            return allExist;
        }
    }
}
