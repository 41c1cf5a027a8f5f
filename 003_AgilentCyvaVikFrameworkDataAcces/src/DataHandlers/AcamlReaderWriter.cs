using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Agilent.Acaml.Core;
using Agilent.Acaml21.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.StreamProxies;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces.Requests;
using System.Threading.Tasks;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Properties;
using System.Linq.Expressions;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers
{
    /// <summary>
    /// This class is the main class that exposes the services to work with ACAML documents. 
    /// It provides <see cref="CreateAcaml"/> or <see cref="CreateReader"/> methods that return new instances that 
    /// allow loading and saving ACAML.
    /// </summary>
    /// <remarks>
    /// It supports original (non-streaming) way of working with ACAML. Data is read and written in one atomic operation and user 
    /// is free to cache ACAMLs and access them later, because they are within memory.
    /// 
    /// For big documents more optimal way of processing would be to use the <see cref="IAcamlReader"/> and <see cref="IAcamlWriter"/> interfaces
    /// returned by the <see cref="CreateReader"/> and <see cref="CreateWriter"/> methods.
    /// 
    /// Do NOT cache references to already loaded ACAML documents. Some methods destroy and reinitialize them behind the scene
    /// and therefore the reference won't be valid any more.
    /// </remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "This class handles entire ACAML I/O which requires many types.")]
    public sealed class AcamlReaderWriter :
        IAcamlReaderWriter, IAcamlReaderWriterServices
    {
        #region Constructor.

        /// <summary>
        /// Initializes a new instance of the <see cref="AcamlReaderWriter"/> class
        /// with default configuration.
        /// </summary>
        public AcamlReaderWriter()
            : this(false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AcamlReaderWriter"/> class
        /// with specific configuration.
        /// </summary>
        /// <param name="validateChecksum">
        /// if set to <c>true</c> every time an existing ACAML document is loaded its checksum is validated.
        /// Default value is FALSE because it should not be required by most of the application when they load
        /// already validated ACAMLs.
        /// </param>
        /// <param name="validateSchema">
        /// if set to <c>true</c> every new ACAML document is validated to comply with the ACAML21 Schema
        /// when loaded and saved.
        /// </param>
        public AcamlReaderWriter(bool validateChecksum, bool validateSchema)
        {
            this.EnforceAcamlBusinessRules = false;
            this.ValidateChecksumOnLoad = validateChecksum;
            // The save-time checksum flag follows validateChecksum, so documents whose checksum
            // is checked on load also get it recalculated and validated on save.
            this.ValidateChecksumOnSave = validateChecksum;
            this.ValidateSchemaOnLoad = validateSchema;
            this.ValidateSchemaOnSave = validateSchema;
            // Defaults to true, so documents registered through PrepareAcamlAfterLoad are
            // registered for modification unless a caller turns this off.
            this.PrepareForDataModification = true;
        }

        #endregion // Constructor.

        #region Properties.

        /// <summary>
        /// Gets or sets a value indicating whether to perform checking and optional fixing of
        /// data and metadata to match CyvaVik business rules.
        /// </summary>
        /// <value>
        /// <c>true</c> to perform checks; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// This property is directly connected to the default behavior of checking and fixing
        /// data and metadata to match CyvaVik business rules. Those rules are enforced and applied
        /// via calls to the respective methods in the <see cref="Utilities.AcamlChecker"/> class.
        /// By default this property is set to FALSE which means that data only gets validated
        /// against ACAML schema and no additional business rules are applied in all operations 
        /// like loading of ACAML documents, etc.
        /// </remarks>
        public bool EnforceAcamlBusinessRules { get; set; }

        /// <summary>
        /// Get or sets a flag that indicates if the document shall be checked out for modification and its
        /// most recent version shall be loaded (<c>True</c>) or immutable version should be loaded (<c>False</c>).
        /// </summary>
        /// <value>Flat indicating data preparation for modification.</value>
        public bool PrepareForDataModification { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a checksum should be validated when loading ACAML stream from 
        /// the storage that supports it (otherwise just laoded).
        /// </summary>
        /// <value>
        /// Value indicating if checksum of ACAMLs upon load is validated.
        /// </value>
        public bool ValidateChecksumOnLoad { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a checksum should
        /// be validated and recalculated when saving.
        /// </summary>
        /// <value>
        /// Value indicating if ACAML stream checksums are validated on save/write.
        /// </value>
        public bool ValidateChecksumOnSave { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a schema should be validated when loading ACAML stream from 
        /// the storage that supports it (otherwise just loaded).
        /// </summary>
        /// <value>
        /// Value indicating if ACAML streams are validated upon load.
        /// </value>
        public bool ValidateSchemaOnLoad { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ACAML should be validated against the 
        /// ACAML21 schema when saving.
        /// </summary>
        /// <value>
        /// Value indicating if ACAML streams are validated against schema upon save/write
        /// </value>
        public bool ValidateSchemaOnSave { get; set; }

        #endregion // Properties.

        #region IACAML Factory.

        /// <summary>
        /// Creates new ACAML document.
        /// </summary>
        /// <param name="description">The document description (if any).</param>
        /// <param name="userName">User name of document creator (if any).</param>
        /// <param name="clientName">Client name of document creator (if any).</param>
        /// <param name="appType">Type of the creating application.</param>
        /// <returns>
        /// Instance of the new <see cref="Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.IACAML"/>
        /// object.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// The exception that is thrown when the specified <paramref name="appType"/>
        /// is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <remarks>
        /// <para>
        /// The document has unique CreationDate and DocID assigned. <br/>
        /// The ACAML content section is empty. <br/>
        /// </para>
        /// </remarks>
        [SuppressMessage("Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "ACAML creation should be silent. All exceptions are logged.")]
        public static IACAML CreateAcaml(
            string description,
            string userName,
            string clientName,
            AgilentAppType appType)
        {
            // Only appType is required; description, userName and clientName are escaped below and
            // may be null.
            appType = ParamValidator.CheckNotNull(appType, "appType");

            IACAML acaml;

            // The document template already contains every Content section as an empty element, so
            // a new document deserializes with empty collections instead of missing ones.
            var xmldoc = string.Format(CultureInfo.InvariantCulture,
                @"<?xml version=""1.0""?>
                                    <ACAML xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns=""urn:schemas-agilent-com:acaml21"">
                                      <Doc>
                                        <DocID>{0}</DocID>
                                        <DocInfo>
                                          <Description>{1}</Description>
                                          <CreatedByUser>{2}</CreatedByUser>
                                          <CreatedByApplication>
                                            <AgilentApp>
                                              <Name>{3}</Name>
                                              <Version>{4}</Version>
                                            </AgilentApp>
                                          </CreatedByApplication>
                                          <CreationDate>{5}</CreationDate>
                                          <ClientName>{6}</ClientName>
                                        </DocInfo>
        	                            <Content>
                                            <Resources/>
        		                            <SampleContexts/>
        		                            <SampleContextParams/>
        		                            <Samples/>
        		                            <SampleParams/>
        		                            <Injections/>
        		                            <InjectionParams/>
        	                            </Content>
                                      </Doc>
                                    </ACAML>",
                Guid.NewGuid(),
                SecurityElement.Escape(description),
                SecurityElement.Escape(userName),
                appType.Name,
                appType.Version,
                XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Utc),
                SecurityElement.Escape(clientName));

            using (var stream = new MemoryStream())
            {
                // Conversion runs without checksum or schema validation because the blank document
                // carries no checksum yet.
                AcamlConvert.ReadFromString(xmldoc, stream, false, false);
                stream.Position = 0;
                var serializer = new XmlSerializer(typeof(ACAML));
                try
                {
                    acaml = serializer.Deserialize(stream) as IACAML;
                }
                catch (Exception ex)
                {
                    TraceDataAccess.Log.Exception(ex);
                    return null;
                }
            }

            return acaml;
        }

        /// <summary>
        /// Merges sequence and injection ACAML documents. 
        /// </summary>
        /// <param name="sequenceAcaml">
        /// The sequence ACAML.
        /// </param>
        /// <param name="injectionMeasDataIds">
        /// All meas data ids that should be included into ACAML merge. If specified <c>NULL</c>, all meas data ids 
        /// are included (<see cref="AcamlMergeOptions.MergeAllInjections"/> option is used by default).
        /// </param>
        /// <returns>
        /// Instance of the new <see cref="IACAML"/> object.
        /// </returns>
        /// <remarks>
        /// <para>
        /// If <paramref name="sequenceAcaml"/> is <c>NULL</c> new <see cref="IACAML"/> object is returned.
        /// </para>
        /// <para>
        /// If the sequence and injection ACAMLs are not found, in progress or have not been produced 
        /// the calculated sequence output parameters can't be loaded. 
        /// </para>
        /// <para>
        /// This method releases the injections ACAMLs so ACAML data won't be attached to the memory anymore.
        /// </para>
        /// </remarks>
        public static void MergeInjectionAcamls(
            IACAML sequenceAcaml,
            IEnumerable<Guid> injectionMeasDataIds = null)
        {
            DistributedAcamlReader.MergeInjectionAcamls(sequenceAcaml, injectionMeasDataIds);
        }

        /// <summary>
        /// Explicitly unloads an ACAML document from memory.
        /// </summary>
        /// <param name="docId">The document identifier.</param>
        /// <remarks>
        /// Instances of ACAMLs are kept in memory until explicitly unloaded. Although these instances are reference counted and
        /// therefore memory is optimized, a user might unload them manually via this method. 
        /// Do not cache instances of ACAML documents and access them any time from code. They might have been manually unloaded
        /// and such reference will then become NULL.
        /// </remarks>
        [SuppressMessage(
            "Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods",
            MessageId = "System.GC.Collect",
            Justification = "The explicit call to GC.Collect() is necessary to immediatelly free resources for next ACAML load. At this point this is not a performance issue.")]
        public static void UnloadAcaml(Guid docId)
        {
            DataProviderFactory.Instance.UnregisterAcaml(docId);
        }

        /// <summary>
        /// Explicitly unloads several ACAML documents from memory.
        /// </summary>
        /// <param name="docIds">The document identifiers.</param>
        /// <remarks>
        /// Instances of ACAMLs are kept in memory until explicitly unloaded. Although these instances are reference counted and
        /// therefore memory is optimized, a user might unload them manually via this method. 
        /// Do not cache instances of ACAML documents and access them any time from code. They might have been manually unloaded
        /// and such reference will then become NULL.
        /// </remarks>
        [SuppressMessage(
            "Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods",
            MessageId = "System.GC.Collect",
            Justification = "The explicit call to GC.Collect() is necessary to immediatelly free resources for next ACAML load. At this point this is not a performance issue.")]
        public static void UnloadAcamls(IEnumerable<Guid> docIds)
        {
            DataProviderFactory.Instance.UnregisterAcamls(docIds);
        }

        /// <summary>
        /// Explicitly unloads all loaded ACAML documents from memory.
        /// </summary>
        /// <remarks>
        /// Instances of ACAMLs are kept in memory until explicitly unloaded. Although these instances are reference counted and
        /// therefore memory is optimized, a user might unload them manually via this method. 
        /// Do not cache instances of ACAML documents and access them any time from code. They might have been manually unloaded
        /// and such reference will then become NULL.
        /// </remarks>
        [SuppressMessage(
            "Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods",
            MessageId = "System.GC.Collect",
            Justification = "The explicit call to GC.Collect() is necessary to immediatelly free resources for next ACAML load. At this point this is not a performance issue.")]
        public static void UnloadAll()
        {
            DataProviderFactory.Instance.UnregisterAll();
        }

        /// <summary>
        /// Validates the ACAML document.
        /// </summary>
        /// <param name="acaml">The ACAML to validate.</param>
        /// <returns><c>true</c> if document is valid, otherwise <c>false</c>.</returns>
        public static bool Validate(IACAML acaml)
        {
            acaml = ParamValidator.CheckNotNull(acaml, "acaml");
            string storagePath = acaml.DocumentStoragePath;
            // The storage path is cleared while serializing and restored on both return paths.
            acaml.DocumentStoragePath = null; // Nullify required for serialization as it is XmlIgnore.

            using (var acamlProxy = new AcamlStreamProxy(true, true))
            {
                var serializer = new XmlSerializer(typeof(ACAML));
                serializer.Serialize(acamlProxy.FileBasedStream, acaml);
                try
                {
                    AcamlSchema.ValidateStream(acamlProxy.FileBasedStream);
                }
                catch (XmlSchemaValidationException ex)
                {
                    Console.WriteLine(ex.Message);
                    string workingDirectory = storagePath ?? Environment.CurrentDirectory;
                    string workingFolderName = Path.GetDirectoryName(workingDirectory);
                    string backupFileName = Path.Combine(workingFolderName ?? string.Empty, string.Format(CultureInfo.InvariantCulture, "INVALID_{0}_{1}.bak", acaml.Doc.DocID, DateTime.Now.Ticks));
                    // The stream is rewound because serialization and validation left it at the
                    // end.
                    acamlProxy.FileBasedStream.Position = 0;
                    using (var backupFileStream = new FileStream(backupFileName, FileMode.Create, FileAccess.Write))
                    {
                        acamlProxy.FileBasedStream.CopyTo(backupFileStream);
                    }
                    acaml.DocumentStoragePath = storagePath;
                    return false;
                }
            }

            acaml.DocumentStoragePath = storagePath; // Restore back after serialization.
            return true;
        }

        #endregion // IACAML Factory.

        #region IAcamlReaderWriter Members.

        /// <summary>
        /// Creates the ACAML reader object.
        /// </summary>
        /// <returns>
        /// The acaml reader object that implements IAcamlReader.
        /// </returns>
        public IAcamlReader CreateReader()
        {
            return new DistributedAcamlReader(this);
        }

        /// <summary>
        /// Creates the ACAML Writer object.
        /// </summary>
        /// <param name="pathHelper">Path helper instance.</param>
        /// <param name="acaml">The ACAML document to create the writer for. The contents of this document may be modified,
        /// if user seed it suitable and valid.</param>
        /// <param name="fileName">The name of the file that will be used for the new ACAML that data will be saved in.<br/>Should be
        /// left empty for typical cases and application to fill it automatically based on ACAML's Document ID and application directories.</param>
        /// <param name="saveOnlyChangedData">
        /// Flag that indicates whether to save only data that has been changed (<c>true</c>), or save all data
        /// that is currently present in the ACAML data structure and would be overwritten if it is not stored first.
        /// (<c>false</c>). Setting it to <c>false</c> will mostly require reading ACAML twice before modification.
        /// </param>
        /// <param name="updateMetadata">
        /// Flag that indicates whether the metadata section of the ACAML header should be automatically updated regardless
        /// of what is set currently within <paramref name="acaml"/>'s <c>DocInfo/CustomFields</c> section.
        /// </param>
        /// <returns>
        /// The ACAML Writer object.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// The exception that is thrown when the specified <paramref name="acaml"/>
        /// is a null reference (Nothing in Visual Basic).
        /// </exception>
        public IAcamlWriter CreateWriter(IPathHelper pathHelper, IACAML acaml, string fileName, bool saveOnlyChangedData = true, bool updateMetadata = true)
        {
            ParamValidator.CheckNotNull(acaml, "acaml");

            return new DistributedAcamlWriter(pathHelper, this, acaml, fileName, saveOnlyChangedData, updateMetadata);
        }

        #endregion // IAcamlReaderWriter Members.

        #region IInjectionsInfoProvider Members.

        /// <summary>
        /// Gets injection metadata load distribution strategy and parameters.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="path">the path to load ACAML document from.</param>
        /// <param name="createIfMissing">Flag indicating whether to create Injection MetaData on the fly from ACAML data itself if it is missing from ACAML header (file or database).</param>
        /// <returns>
        /// Injection metadata of a given ACAML document.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "By design.")]
        public IEnumerable<IInjectionMetaData> LoadAcamlMetadata(IStorageProvider storageProvider, string path, bool createIfMissing = true)
        {
            return LoadAcamlMetadata(storageProvider, path, null, createIfMissing);
        }

        /// <summary>
        /// Gets injection metadata load distribution strategy and parameters.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="path">the path to load ACAML document from.</param>
        /// <param name="version">The specific version of ACAML file.</param>
        /// <param name="createIfMissing">Flag indicating whether to create Injection MetaData on the fly from ACAML data itself if it is missing from ACAML header (file or database).</param>
        /// <returns>
        /// Injection metadata of a given ACAML document.
        /// </returns>
        public IEnumerable<IInjectionMetaData> LoadAcamlMetadata(IStorageProvider storageProvider, string path, VersionInfo version, bool createIfMissing = true)
        {
            path = ParamValidator.CheckNotNullOrEmpty(path, "path");
            storageProvider = ParamValidator.CheckNotNull(storageProvider, "storageProvider");

            // Metadata already kept by the storage provider is used first; the document itself is
            // read only when that is empty or cannot be deserialized.
            string metaDataString = version != null ? storageProvider.GetFileMetaData(path, version) : storageProvider.GetFileMetaData(path);
            if (!string.IsNullOrEmpty(metaDataString))
            {
                var metaData = InjectionMetaDataReaderWriter.Deserialize(metaDataString);
                if (metaData != null)
                {
                    return metaData; // CACHE HIT, LOADED FROM STORAGE PROVIDER - SUCCESS.
                }
            }

            // COULD NOT FIND PERSISTED METADATA, READ IT FROM ACAML STREAM.
            var docInfo = AcamlSelectiveLoader.ExtractDocInfo(storageProvider, path, version);
            // When createIfMissing is false and the header has no metadata, docInfo is
            // deserialized as is, which can give an empty result.
            if (!InjectionMetaDataReaderWriter.ContainsMetaData(docInfo) && createIfMissing)
            {
                // NO ERROR, NO METADATA. TRY TO READ ACAML AND CREATE METADATA FROM ACAML.
                try
                {
                    IACAML acaml;

                    using (var stream = storageProvider.OpenFile(path, version))
                    {
                        acaml = ((IAcamlReaderWriterServices)this).Deserialize(stream);
                    }

                    docInfo = CreateMetaDataFromAcaml(storageProvider, path, acaml);
                }
                catch (Exception ex)
                {
                    // WE SUMMARIZE ERRORS AND REWRITE THEM INTO A NEW EXCEPTION AND THEN THROW A NEW ONE.
                    var exxx = new DataLoadingException(string.Format(CultureInfo.InvariantCulture, Resources.Error_CouldNotExtractMetaDataLong, path, ex.Message));
                    TraceDataAccess.Log.Exception(exxx);
                    throw exxx;
                }
            }

            return InjectionMetaDataReaderWriter.Deserialize(docInfo); // CACHE MISS, NEW ACAML LOADED, METADATA CREATED.
        }

        /// <summary>
        /// Gets injection metadata load distribution strategy and parameters.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="path">the path to load the ACAML metadata from.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="createIfMissing">Indicates whether missing metadata should be created from ACAML.</param>
        /// <returns>
        /// Injection metadata of a given ACAML document.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "By design.")]
        public Task<IEnumerable<IInjectionMetaData>> LoadAcamlMetadataAsync(IStorageProvider storageProvider, string path, CancellationToken cancellationToken, bool createIfMissing = true)
        {
            return LoadAcamlMetadataAsync(storageProvider, path, null, cancellationToken, createIfMissing);
        }

        /// <summary>
        /// Gets injection metadata load distribution strategy and parameters.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="path">the path to load the ACAML metadata from.</param>
        /// <param name="version">The specific version of ACAML file.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="createIfMissing">Indicates whether missing metadata should be created from ACAML.</param>
        /// <returns>
        /// Injection metadata of a given ACAML document.
        /// </returns>
        public async Task<IEnumerable<IInjectionMetaData>> LoadAcamlMetadataAsync(IStorageProvider storageProvider, string path, VersionInfo version, CancellationToken cancellationToken, bool createIfMissing = true)
        {
            path = ParamValidator.CheckNotNullOrEmpty(path, "path");
            storageProvider = ParamValidator.CheckNotNull(storageProvider, "storageProvider");

            string metaDataString = version != null ? storageProvider.GetFileMetaData(path, version) : storageProvider.GetFileMetaData(path);
            // Unlike the synchronous method, a non-empty stored string is returned even if it
            // deserializes to null, without falling back to the document.
            if (!string.IsNullOrEmpty(metaDataString))
            {
                return InjectionMetaDataReaderWriter.Deserialize(metaDataString);
            }

            // COULD NOT FIND PERSISTED METADATA, READ IT FROM ACAML STREAM.
            var docInfo = await AcamlSelectiveLoader.ExtractDocInfoAsync(storageProvider, path, version, cancellationToken);

            if (!InjectionMetaDataReaderWriter.ContainsMetaData(docInfo) && createIfMissing)
            {
                // NO ERROR, NO METADATA. TRY TO READ ACAML AND CREATE METADATA FROM ACAML.
                try
                {
                    IACAML acaml;

                    using (var stream = await storageProvider.OpenFileAsync(path, version, cancellationToken))
                    {
                        // Warning: Provided cancellationToken is ignored here, because there is no support from other interfaces to be able to cancel it.
                        acaml = ((IAcamlReaderWriterServices)this).Deserialize(stream);
                    }

                    docInfo = CreateMetaDataFromAcaml(storageProvider, path, acaml);
                }
                catch (Exception ex)
                {
                    // WE SUMMARIZE ERRORS AND REWRITE THEM INTO A NEW EXCEPTION AND THEN THROW A NEW ONE.
                    var exxx = new DataLoadingException(string.Format(CultureInfo.InvariantCulture, Resources.Error_CouldNotExtractMetaDataLong, path, ex.Message));
                    TraceDataAccess.Log.Exception(exxx);
                    throw exxx;
                }
            }

            return InjectionMetaDataReaderWriter.Deserialize(docInfo); // CACHE MISS, NEW ACAML LOADED, METADATA CREATED.
        }

        /// <summary>
        /// Gets injection metadata load distribution strategy and parameters for multiple ACAMLs.
        /// </summary>
        /// <remarks>
        /// This method reads injection metadata from multiple acamls in parallel.
        /// </remarks>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="paths">ACAMLs paths.</param>
        /// <param name="createIfMissing">Flag indicating whether to read and create Injection MetaData on the fly from ACAML data itself if it is missing from ACAML header.</param>
        /// <returns>
        /// Dictionary of mapped Acaml's to their injection metadata.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "By design.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "By design.")]
        public IDictionary<string, IEnumerable<IInjectionMetaData>> LoadAcamlMetadata(IStorageProvider storageProvider, IEnumerable<string> paths, bool createIfMissing = true)
        {
            IDictionary<string, IEnumerable<IInjectionMetaData>> injectionMetaDataDictionary = new Dictionary<string, IEnumerable<IInjectionMetaData>>();
            var syncObject = new object();

            // Each path is loaded on a thread pool thread; the lock guards the non-thread-safe
            // Dictionary, and a duplicate path keeps the first result to finish. Any failure
            // surfaces as an AggregateException.
            Parallel.ForEach(paths, p =>
            {
                var metaData = LoadAcamlMetadata(storageProvider, p, createIfMissing);
                lock (syncObject)
                {
                    if (!injectionMetaDataDictionary.ContainsKey(p))
                    {
                        injectionMetaDataDictionary.Add(p, metaData);
                    }
                }
            });

            return injectionMetaDataDictionary;
        }

        /// <summary>
        /// Gets injection metadata load distribution strategy and parameters for multiple ACAMLs.
        /// </summary>
        /// <remarks>
        /// This method reads injection metadata from multiple acamls concurrently.
        /// </remarks>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="paths">ACAMLs paths.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="createIfMissing">Flag indicating whether to read and create Injection MetaData on the fly from ACAML data itself if it is missing from ACAML header.</param>
        /// <returns>
        /// Dictionary of mapped Acaml's to their injection metadata.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "By design.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "By design.")]
        public async Task<IDictionary<string, IEnumerable<IInjectionMetaData>>> LoadAcamlMetadataAsync(IStorageProvider storageProvider, IEnumerable<string> paths, CancellationToken cancellationToken, bool createIfMissing = true)
        {
            IDictionary<string, IEnumerable<IInjectionMetaData>> injectionMetaDataDictionary = new Dictionary<string, IEnumerable<IInjectionMetaData>>();
            // All loads start at once; ToDictionary throws ArgumentException on duplicate paths
            // before awaiting, unlike the parallel overload.
            var tasksAndPaths = paths.Select(path => new KeyValuePair<string, Task<IEnumerable<IInjectionMetaData>>>(path, LoadAcamlMetadataAsync(storageProvider, path, cancellationToken, createIfMissing))).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            // WhenAll rethrows the first failure, so one failing path fails the whole call and no
            // partial dictionary is returned.
            await Task.WhenAll(tasksAndPaths.Values);

            foreach (var taskAndPath in tasksAndPaths.Where(taskAndPath => !injectionMetaDataDictionary.ContainsKey(taskAndPath.Key)))
            {
                // Result does not block here because every task has already completed.
                injectionMetaDataDictionary.Add(taskAndPath.Key, taskAndPath.Value.Result);
            }

            return injectionMetaDataDictionary;
        }

        #endregion // IInjectionsInfoProvider Members.

        #region IAcamlReaderWriterServices Members.

        /// <summary>
        /// Deserializes the specified stream into <see cref="IACAML"/> object.
        /// </summary>
        /// <param name="acamlStream">Stream that has ACAML content.</param>
        /// <returns><see cref="IACAML"/> object that contains ACAML content.</returns>
        /// <remarks>
        /// Performs additional checks against file checksum if enabled via <see cref="AcamlReaderWriter.ValidateChecksumOnLoad"/> property.
        /// </remarks>
        /// <exception cref="DataChecksumException">
        /// Couldn't find checksum string or the document is not valid.
        /// </exception>
        IACAML IAcamlReaderWriterServices.Deserialize(Stream acamlStream)
        {
            ParamValidator.CheckNotNull(acamlStream, "acamlStream");

            try
            {
                using (var zippedStream = new TempFileStream())
                {
                    if (ValidateChecksumOnLoad)
                    {
                        //First check if document contains checksum string, or disable checksum verification if it's not.
                        acamlStream.Position = 0;
                        var acamlInfo = AcamlInfo.GetInfoFromStream(acamlStream);
                        // Only a document that declares a checksum algorithm is verified here; any
                        // verification failure is rethrown as DataChecksumException with the
                        // original as inner exception.
                        if (acamlInfo.ChecksumAlgorithm != AcamlChecksumAlgorithm.None)
                        {
                            acamlStream.Position = 0;
                            try
                            {
                                AcamlChecksum.VerifyStream(acamlStream, acamlInfo.ChecksumAlgorithm, acamlInfo.ChecksumString);
                            }
                            catch (Exception ex)
                            {
                                throw new DataChecksumException(ex.Message, ex);
                            }
                        }
                        else
                        {
                            // With checksum validation on, a document without a checksum is
                            // accepted only when its namespace is one of these older ACAML
                            // namespaces; any other namespace, including acaml21, is rejected as
                            // missing its checksum.
                            bool isLegacyAcamlNamespace =
                                acamlInfo.AcamlNamespace == "urn:schemas-agilent-com:acaml" ||
                                acamlInfo.AcamlNamespace == "urn:schemas-agilent-com:acaml11" ||
                                acamlInfo.AcamlNamespace == "urn:schemas-agilent-com:acaml12" ||
                                acamlInfo.AcamlNamespace == "urn:schemas-agilent-com:acaml13" ||
                                acamlInfo.AcamlNamespace == "urn:schemas-agilent-com:acaml14" ||
                                acamlInfo.AcamlNamespace == "urn:schemas-agilent-com:acaml15";

                            if (!isLegacyAcamlNamespace)
                            {
                                throw new DataChecksumException(Resources.Error_AcamlChecksumNotFound);
                            }
                        }
                    }

                    acamlStream.Position = 0;
                    // Reads from the start regardless of where the checksum check left the stream;
                    // the same load flags are passed through so conversion applies its own
                    // checksum and schema checks too.
                    AcamlConvert.ReadFromStream(acamlStream, zippedStream, ValidateChecksumOnLoad, ValidateSchemaOnLoad);

                    // Deserialize from uncompressed stream.
                    zippedStream.Position = 0;
                    var serializer = new XmlSerializer(typeof(ACAML));
                    // The "as" cast returns null rather than throwing if the deserialized root is
                    // not an IACAML.
                    var acaml = serializer.Deserialize(zippedStream) as IACAML;
                    return acaml;
                }
            }
            catch (Exception ex)
            {
                TraceDataAccess.Log.Exception(ex);
                // Rethrown after logging, so callers see the original exception while the trace
                // still records it; the input stream is left open for its owner.
                throw;
            }

            // Note - do not close acamlStream here.
        }

        /// <summary>
        /// Caches the ACAML document in-memory.
        /// </summary>
        /// <param name="storageProvider">Storage provider of the ACAML.</param>
        /// <param name="acaml">The ACAML document to cache.</param>
        /// <param name="documentStoragePath">The document storage path.</param>
        /// <returns>
        /// The prepared ACAML document.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// The exception that is thrown when the specified <paramref name="acaml"/> parameter
        /// is a null reference (Nothing in Visual Basic).
        /// </exception>
        IACAML IAcamlReaderWriterServices.PrepareAcamlAfterLoad(
            IStorageProvider storageProvider, IACAML acaml, string documentStoragePath)
        {
            ParamValidator.CheckNotNull(acaml, "acaml");

            if (!string.IsNullOrEmpty(documentStoragePath))
            {
                acaml.DocumentStoragePath = documentStoragePath;
            }

            // Fixes and optional business rules run before registration, so the registry only ever
            // holds the corrected document.
            ApplyFixesAndRules(acaml, storageProvider);
            // RegisterAcaml returns false when a document with the same DocID is already
            // registered; that case is turned into DataAlreadyLoadedException and no load event is
            // raised.
            var result = DataProviderFactory.Instance.RegisterAcaml(acaml, this.PrepareForDataModification);

            if (!result)
            {
                throw new DataAlreadyLoadedException(
                    string.Format("Failed to load file {0}: document with Guid {1} has already been loaded", documentStoragePath, acaml.Doc.DocID));
            }

            // Raise AsyncLoadingCompleted event to notify potential outstanding acamls are loaded.
            NotificationService.Instance.RaiseEvent<AsyncLoadingCompletedEvent, AsyncLoadingCompletedEventArgs>(
                new AsyncLoadingCompletedEventArgs(acaml));
            return acaml;
        }

        /// <summary>
        /// Prepares the ACAML document for saving.
        /// </summary>
        /// <param name="pathHelper">Path helper instance.</param>
        /// <param name="acaml">The ACAML document to prepare.</param>
        /// <param name="fileName">Full name of the file that will be used for saving, can be NULL (for loading a BLANK ACAML document).</param>
        /// <param name="updateMetadata">
        /// Flag that indicates whether the metadata section of the ACAML header should be automatically updated regardless
        /// of what is set currently within <paramref name="acaml"/>'s <c>DocInfo/CustomFields</c> section.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// The exception that is thrown when the specified <paramref name="acaml"/>
        /// parameter is a null reference (Nothing in Visual Basic).
        /// </exception>
        void IAcamlReaderWriterServices.PrepareAcamlBeforeSave(IPathHelper pathHelper, IACAML acaml, string fileName, bool updateMetadata)
        {
            ParamValidator.CheckNotNull(acaml, "acaml");

            // We must ensure that ACAML is being tracked by data provider registry.
            if (!DataProviderFactory.Instance.IsRegistered(acaml))
            {
                DataProviderFactory.Instance.RegisterAcaml(acaml, false);
            }

            // An empty file name falls back to the default name derived from the DocID, and the
            // storage path is set to match so the save-as check below does not fire.
            if (string.IsNullOrEmpty(fileName))
            {
                // Use default file name.
                var defaultFileName = AcamlObjectStore.GetDocumentFileName(acaml.Doc.GetGuid());
                fileName = defaultFileName;
                acaml.DocumentStoragePath = defaultFileName;
            }

            var provider = DataProviderFactory.Instance.GetProvider<GlobalDataProvider>(acaml);
            if (updateMetadata)
            {
                provider.FillAcamlMetadataSection();
            }
            else
            {
                // Without metadata update the custom fields section is cleared rather than kept,
                // so stale metadata is never written.
                acaml.Doc.DocInfo.CustomFields = null;
            }

            // Check if "save as" is being performed.
            if (!string.IsNullOrEmpty(acaml.DocumentStoragePath) && !acaml.DocumentStoragePath.Equals(fileName))
            {
                provider.SetNewDocumentId();
                acaml.DocumentStoragePath = fileName;
            }

            // Determine if the ACAML is being saved for the first time ever or not and set local storage directories appropriately
            string baseDirectory = AcamlObjectStore.GetDocumentBaseDirectory(pathHelper, acaml.Doc.GetGuid());

            // No base directory yet means the document has never been saved; its path is recorded
            // as the base directory for its DocID.
            if (string.IsNullOrWhiteSpace(baseDirectory))
            {
                acaml.DocumentStoragePath = fileName;
                AcamlObjectStore.UpdateDocumentBaseDirectory(acaml.Doc.GetGuid(), fileName);
            }
        }

        /// <summary>
        /// Serializes the specified ACAML document.
        /// </summary>
        /// <param name="acaml">The ACAML document.</param>
        /// <param name="acamlStream">The serialization output stream.</param>
        /// <exception cref="System.ArgumentNullException">
        /// The exception that is thrown when the specified <paramref name="acaml"/> or <paramref name="acamlStream"/>
        /// parameter is a null reference (Nothing in Visual Basic).
        /// </exception>
        void IAcamlReaderWriterServices.Serialize(IACAML acaml, Stream acamlStream)
        {
            ParamValidator.CheckNotNull(acaml, "acaml");
            ParamValidator.CheckNotNull(acamlStream, "acamlStream");
            string oldStoragePath = acaml.DocumentStoragePath;
            // DocumentStoragePath is excluded from XML, but it is cleared for the duration of
            // serialization and restored afterwards in finally.
            acaml.DocumentStoragePath = null; // Nullify required for serialization as it is XmlIgnore.
            try
            {
                using (Stream tempStream = new TempFileStream())
                {
                    var serializer = new XmlSerializer(typeof(ACAML));
                    serializer.Serialize(tempStream, acaml);

                    tempStream.Position = 0;
                    // The output is written from position zero, so existing content of the target
                    // stream is overwritten from the start.
                    acamlStream.Position = 0;

                    AcamlConvert.WriteToStream(tempStream, acamlStream, ValidateChecksumOnSave, ValidateSchemaOnSave);
                }
            }
            catch (Exception ex)
            {
                // On failure the caller's output stream is disposed, so callers must not use it
                // after an exception; the storage path is still restored by finally.
                if (acamlStream != null)
                {
                    acamlStream.Dispose();
                }

                TraceDataAccess.Log.Exception(ex);
                throw;
            }
            finally
            {
                // An empty or null original path is not restored, so the document keeps the null
                // set above.
                if (!string.IsNullOrEmpty(oldStoragePath))
                {
                    acaml.DocumentStoragePath = oldStoragePath; // Restore back after serialization.
                }
            }

            // The output stream is rewound after a successful write so the caller can read or copy
            // it from the start.
            acamlStream.Position = 0;
        }

        #endregion // IAcamlReaderWriterServices Members.

        #region Private Methods.

        private void ApplyFixesAndRules(IACAML acaml, IStorageFileAccess storageProvider)
        {
            var checker = new AcamlChecker();

            // Business rules run only when enforced, and always before the fixes, so fixes see the
            // rule-adjusted document.
            if (EnforceAcamlBusinessRules)
            {
                AcamlChecker.ApplyBusinessRules(acaml, storageProvider);
            }

            checker.ApplyFixes(acaml, storageProvider);
        }

        /// <summary>
        /// Creates the metadata <see cref="IDocInfoType"/> from ACAML, instead of trying to load it from 
        /// Storage Data Provider.
        /// </summary>
        /// <param name="storageProvider">The storage provider.</param>
        /// <param name="path">The path where ACAML was loaded from.</param>
        /// <param name="acaml">The new loaded ACAML document.</param>
        /// <returns>
        ///   <see cref="IDocInfoType"/> of the ACAML document with filled metadata.
        /// </returns>
        private IDocInfoType CreateMetaDataFromAcaml(IStorageProvider storageProvider, string path, IACAML acaml)
        {
            // Path is required for several services in data provider and ACAML object model.
            acaml.DocumentStoragePath = path;
            ApplyFixesAndRules(acaml, storageProvider);
            // Registration may fail if the DocID is already loaded; only a registration made here
            // is undone, so a document loaded elsewhere stays registered.
            bool bRegistered = DataProviderFactory.Instance.RegisterAcaml(acaml, false);
            var provider = DataProviderFactory.Instance.GetProvider<GlobalDataProvider>(acaml);
            provider.FillAcamlMetadataSection(acaml.Doc.DocInfo);
            // The DocInfo reference is captured before unregistering so it remains usable after
            // the document leaves the registry.
            var retVal = acaml.Doc.DocInfo;
            if (bRegistered)
            {
                DataProviderFactory.Instance.UnregisterAcaml(acaml.Doc.GetGuid());
            }

            return retVal;
        }

        #endregion // Private Methods.
    }
}
