namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Threading.Tasks;

    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>A ACAML reader writer.</summary>
    public interface IAcamlReaderWriter
    {
        /// <summary>
        /// Gets or sets a value indicating whether to enforce ACAML business rules
        /// </summary>
        bool EnforceAcamlBusinessRules { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to validate ACAML checksums when loading data
        /// </summary>
        bool ValidateChecksumOnLoad { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to validate ACAML checksums when saving data
        /// </summary>
        bool ValidateChecksumOnSave { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to perform schema validation when loading data
        /// </summary>
        bool ValidateSchemaOnLoad { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to perform schema validation when saving data
        /// </summary>
        bool ValidateSchemaOnSave { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ACAML data changes will be applied. If false, then all changes must be applied by caller manually.
        /// </summary>
        bool PrepareForDataModification { get; set; }

        /// <summary>
        /// Single-path overload without a version. The optional createIfMissing defaults to true,
        /// which is what the suppressed CA1026 warning flags. C# copies default values into the
        /// calling code at compile time, so changing the default here has no effect on existing
        /// callers until they are rebuilt.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design", 
            "CA1026:DefaultParametersShouldNotBeUsed", 
            Justification = "By design.")]
        IEnumerable<IInjectionMetaData> LoadAcamlMetadata(
            IStorageProvider storageProvider, string path, bool createIfMissing = true);


        /// <summary>
        /// Extracts all relevant metadata from path and returns IInjectionMetadata.
        /// 
        /// Note: Depending on the size of the .dstorage, this operation can take some time
        /// so this method should never be called synchronously from the UI thread.
        /// </summary>
        /// <returns>IInjectionMetadata with all metadata from path</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1026:DefaultParametersShouldNotBeUsed",
            Justification = "By design.")]
        IEnumerable<IInjectionMetaData> LoadAcamlMetadata(
            IStorageProvider storageProvider, string path, VersionInfo version, bool createIfMissing = true);

        /// <summary>
        /// Extracts all relevant metadata from paths and returns IDictionary of IInjectionMetadata for each path.
        /// 
        /// Note: Depending on the size of the .dstorage, this operation can take some time
        /// so this method should never be called synchronously from the UI thread.
        /// </summary>
        /// <returns>IInjectionMetadata with all metadata from path</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1026:DefaultParametersShouldNotBeUsed",
            Justification = "By design.")]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "By design.")]
        IDictionary<string, IEnumerable<IInjectionMetaData>> LoadAcamlMetadata(
            IStorageProvider storageProvider, IEnumerable<string> paths, bool createIfMissing = true);

        /// <summary>
        /// Asynchronous form of the single-path overload. The cancellation token comes before
        /// createIfMissing because C# requires optional parameters to come last. This overload
        /// suits the sibling notes that metadata loading on a large storage can be slow and should
        /// stay off the UI thread.
        /// </summary>
        Task<IEnumerable<IInjectionMetaData>> LoadAcamlMetadataAsync(
            IStorageProvider storageProvider, string path, CancellationToken cancellationToken, bool createIfMissing = true);

        /// <summary>
        /// Asynchronous form of the versioned overload. It takes the same version and
        /// createIfMissing arguments as the synchronous version, and createIfMissing also defaults
        /// to true, so the compile-time default rule above applies here too.
        /// </summary>
        Task<IEnumerable<IInjectionMetaData>> LoadAcamlMetadataAsync(IStorageProvider storageProvider, string path, VersionInfo version, CancellationToken cancellationToken, bool createIfMissing = true);

        /// <summary>
        /// Asynchronous form of the multi-path overload, with results keyed by path as in the
        /// synchronous version. CA1006 is suppressed because the return type nests three generic
        /// levels: a Task of a dictionary of enumerables. A path given twice cannot produce two
        /// keys, since dictionary keys are unique.
        /// </summary>
        [SuppressMessage(
             "Microsoft.Design",
             "CA1026:DefaultParametersShouldNotBeUsed",
             Justification = "By design.")]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "By design.")]
        Task<IDictionary<string, IEnumerable<IInjectionMetaData>>> LoadAcamlMetadataAsync(
            IStorageProvider storageProvider, IEnumerable<string> paths, CancellationToken cancellationToken, bool createIfMissing = true);

        /// <summary>
        /// Creates the reader to read ACAML.
        /// </summary>
        /// <returns>The <see cref="IAcamlReader"/></returns>
        IAcamlReader CreateReader();

        /// <summary>
        /// Creates the writer.
        /// </summary>
        /// <param name="pathHelper">Path helper of the .dstorage</param>
        /// <param name="acaml">ACAML from Mobile model</param>
        /// <param name="fileName">The file name.</param>
        /// <param name="saveOnlyChangedData">When false, all data is rewritten regardless of changes detected by IPrepareAcamlForDataModification. When true, only changed data is rewritten.</param>
        /// <param name="updateMetadata">Whether ACAML is being stored as .dstorage and dataset metadata needs to be updated when data is written to the ACAML</param>
        IAcamlWriter CreateWriter(
            IPathHelper pathHelper, IACAML acaml, string fileName, bool saveOnlyChangedData = true, bool updateMetadata = true);
    }
}
