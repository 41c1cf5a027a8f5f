namespace Agilent.CyvaVik.RawData
{
    using System; 
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.IO.Packaging;

    /// <summary>
    /// read and write access to package structured files (RAW files, RawData container)
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1126:PrefixCallsCorrectly", Justification = "conflicts with fxcop")]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Reviewed. Suppression is OK here.")]
    public class PackageWriter : PackageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PackageWriter"/> class.
        /// </summary>
        /// <param name="fileStream">stream for read and write</param>
        public PackageWriter(Stream fileStream)
        {
            // A null stream leaves RawDataPackage null; every Add, Extend and Save method then
            // logs an error and returns false or does nothing.
            if (fileStream != null)
            {
                try
                {
                    // new stream is empty
                    var fm = fileStream.Length == 0 ? FileMode.Create : FileMode.Open;
                    // An empty stream gets a new package; a non-empty one is opened so parts are
                    // added to the existing container. Package.Open with only a mode uses
                    // read-write access.
                    this.RawDataPackage = Package.Open(fileStream, fm);
                }
                catch (IOException ex)
                {
                    // Only IOException is logged here. FileFormatException derives from
                    // FormatException, so a stream that is not a valid package propagates without
                    // a log entry.
                    RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "PackageWriter: could not access RawDataPackage exception <{0}>", ex));
                    throw;
                }
            }
        }

        /// <summary>
        /// Add 2D signal data to underlying package (has to have compiled with by GeneratePackComponents.cmd)
        /// </summary>
        /// <param name="traceId">signal ident (=name), e.g scan.TraceId + ".H"</param>
        /// <param name="contentType">content type for 2D signal data</param>
        /// <param name="signalData">2D signal data</param>
        /// <returns>true if written, else false</returns>
        internal bool Add2DSignal(string traceId, string contentType, SignalData signalData)
        {
            bool succeeded = false;
            if (this.RawDataPackage != null && signalData != null)
            {
                traceId = CompletePartName(traceId, contentType);
                var partUri = PackUriHelper.CreatePartUri(new Uri(traceId, UriKind.Relative));
                // CreatePart throws when the part already exists, so this is for a new trace only;
                // appending goes through Extend2DSignal.
                var part = this.RawDataPackage.CreatePart(partUri, contentType, CompressionOption.NotCompressed);
                if (part != null)
                {
                    using (var ms = new MemoryStream())
                    {
                        // The signal is serialized into memory first, so the part only receives
                        // bytes after Write2DSignal reports success. On failure the part created
                        // above stays in the package without content.
                        var writer = new BinWriter(ms);
                        succeeded = signalData.Write2DSignal(writer);
                        if (succeeded)
                        {
                            // Rewinding the memory stream makes the copy below start at its first
                            // byte.
                            ms.Seek(0, SeekOrigin.Begin);
                            writer.BaseStream.CopyTo(part.GetStream());
                            part.GetStream().Close();
                        }
                        else
                        {
                            RawDataTrace.LogError("PackageWriter: could not write 2D signal data");
                        }
                    }
                }
                else
                {
                    RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "PackageWriter: could not create PackagePart <{0}>", partUri));
                }
            }
            else
            {
                RawDataTrace.LogError("PackageWriter: RawDataPackage or signaldata not given");
            }

            return succeeded;
        }

        /// <summary>
        /// Append 2D signal data to existing package part (has to ave been compiled with by GeneratePackComponents.cmd)
        /// </summary>
        /// <param name="traceId">signal ident (=name), partname e.g "Interpreted/" + scan.TraceId + ".H"</param>
        /// <param name="contentType">content type of 2D signal data</param>
        /// <param name="signalData">2D signal data with values to append</param>
        /// <returns>true if written, else false</returns>
        internal bool Extend2DSignal(string traceId, string contentType, SignalData signalData)
        {
            bool succeeded = false;
            if (this.RawDataPackage != null && signalData != null)
            {
                traceId = CompletePartName(traceId, contentType);
                var partUri = PackUriHelper.CreatePartUri(new Uri(traceId, UriKind.Relative));
                var part = this.RawDataPackage.GetPart(partUri);
                // GetPart throws when the part is missing; an existing part with another content
                // type is logged and yields false.
                if (string.Equals(part.ContentType, contentType))
                {
                    // Opened with FileMode.Open and ReadWrite, so the existing content is kept for
                    // Extend2DSignal to append to.
                    var writer = new BinWriter(part.GetStream(FileMode.Open, FileAccess.ReadWrite));
                    succeeded = signalData.Extend2DSignal(writer);
                }
                else
                {
                    RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "PackageWriter: could not access PackagePart <{0}>", partUri));
                }
            }
            else
            {
                RawDataTrace.LogError("PackageWriter: RawDataPackage or signaldata not given");
            }

            return succeeded;
        }

        /// <summary>
        /// Write 3D UV data to underlying package
        /// </summary>
        /// <param name="traceId">trace ident, needed for internal filename generation, normally <see cref="IInstrumentTrace.TraceId"/></param>
        /// <param name="specData">3D spectral data</param>
        /// <returns>true if written, else false</returns>
        internal bool AddSpectra(string traceId, SpectraData specData)
        {
            bool succeeded = false;
            if (this.RawDataPackage != null && specData != null)
            {
                succeeded = this.AddSpectraPackage(traceId, specData);
            }
            else
            {
                RawDataTrace.LogError("PackageWriter: RawDataPackage or spectradata not given");
            }

            return succeeded;
        }

        /// <summary>
        /// Append 3D UV data to existing underlying package part
        /// </summary>
        /// <param name="traceId">trace ident, partname e.g "Interpreted/" + scan.TraceId + ".H"</param>
        /// <param name="specData">3D spectral data</param>
        /// <returns>true if written, else false</returns>
        internal bool ExtendSpectra(string traceId, SpectraData specData)
        {
            bool succeeded = false;
            // Because of the && below, the directory is only extended after the data part was
            // extended successfully; a failed data extension leaves the directory untouched.
            if (this.RawDataPackage != null && specData != null)
            {
                // update data, then directory in order to avoid inconsistencies in case of reading parallel
                succeeded = this.ExtendSpectraPackage(traceId, "Agilent.CyvaVik.Rawdata/Spectra131", SpectraFileMode.DataOnly, specData);

                // this should be in sync now, so do not check succeed again
                succeeded = succeeded && this.ExtendSpectraPackage(traceId, "Agilent.CyvaVik.Rawdata/SpectraDirectory131", SpectraFileMode.DirectoryOnly, specData);
            }
            else
            {
                RawDataTrace.LogError("PackageWriter: RawDataPackage or spectradata not given");
            }

            return succeeded;
        }

        /// <summary>
        /// write generic result (e.g. PAH result table)
        /// </summary>
        /// <param name="traceId">partname without extension, extension is added for content type</param>
        /// <param name="content">content to write</param>
        /// <returns>true if written, else false</returns>
        internal bool AddGenericResults(string traceId, byte[] content)
        {
            bool succeeded = false;
            if (this.RawDataPackage != null && content != null)
            {
                // The part name gets ".grd", which ReadGenericResults adds the same way to find it
                // again.
                traceId = CompletePartName(traceId, "Agilent.CyvaVik.Rawdata/GenericResults");
                var partUri = PackUriHelper.CreatePartUri(new Uri(traceId, UriKind.Relative));
                // CreatePart throws for an existing name, so each traceId can hold one result
                // table.
                var part = this.RawDataPackage.CreatePart(partUri, "Agilent.CyvaVik.Rawdata/GenericResults", CompressionOption.NotCompressed);
                if (part != null)
                {
                    using (var ms = new MemoryStream(content))
                    {
                        ms.Seek(0, SeekOrigin.Begin);
                        ms.CopyTo(part.GetStream());
                        part.GetStream().Close();
                        succeeded = true;
                    }
                }
                else
                {
                    RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "PackageWriter: could not create PackagePart <{0}>", partUri));
                }
            }
            else
            {
                RawDataTrace.LogError("PackageWriter: RawDataPackage or content not given");
            }

            return succeeded;
        }

        /// <summary>
        /// Add a generic stream
        /// </summary>
        /// <param name="genericPartStream">used by extension readers</param>
        /// <param name="content">content-name and key of the original stream</param>
        /// <returns>true if written, else false</returns>
        internal bool AddGenericPart(Stream genericPartStream, string content)
        {
            bool succeeded = false;
            if (this.RawDataPackage != null && genericPartStream != null && !string.IsNullOrEmpty(content))
            {
                // content serves as both part name and content type suffix: "PeakTable" creates
                // the part "/PeakTable" of type "Agilent.CyvaVik.Rawdata/PeakTable". It has to be
                // a valid relative part URI.
                var partUri = PackUriHelper.CreatePartUri(new Uri(content, UriKind.Relative));
                // Unlike the other parts this one is stored with normal compression. A second call
                // with the same content throws, because the part already exists.
                var part = this.RawDataPackage.CreatePart(partUri, "Agilent.CyvaVik.Rawdata/" + content, CompressionOption.Normal);
                if (part != null)
                {
                    // The caller's stream is rewound, so it must be seekable and is copied from
                    // the start whatever its position.
                    genericPartStream.Seek(0, SeekOrigin.Begin);
                    genericPartStream.CopyTo(part.GetStream());
                    part.GetStream().Close();
                    succeeded = true;
                    // ReadGenericPart finds parts only through this package-level relationship; a
                    // part without it cannot be read back.
                    this.RawDataPackage.CreateRelationship(partUri, TargetMode.Internal, "urn:schemas-agilent-com:GenericParts");
                }
                else
                {
                    RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "PackageWriter: could not create PackagePart <{0}>", partUri));
                }
            }
            else
            {
                RawDataTrace.LogError("PackageWriter: RawDataPackage or genericPartStream or contentname not given");
            }

            return succeeded;
        }

        /// <summary>
        /// save metadata including acquisition metadata
        /// </summary>
        /// <param name="metadata">information to save</param>
        internal void SaveMetadata(RawMetadata metadata)
        {
            if (metadata != null && this.RawDataPackage != null)
            {
                // Metadata always lives in the fixed part "/injection.acmd", so each package holds
                // one metadata set.
                var metadataUri = PackUriHelper.CreatePartUri(new Uri("injection.acmd", UriKind.Relative));

                // Delete part if it already exists,
                // including all relationships.
                if (this.RawDataPackage.PartExists(metadataUri))
                {
                    // Removing the old acmd relationships as well keeps exactly one relationship
                    // pointing at the metadata part after the new one is added below.
                    this.RawDataPackage.DeletePart(metadataUri);
                    var rels = this.RawDataPackage.GetRelationshipsByType("urn:schemas-agilent-com:acmd");
                    // The relationships are copied into a list first, so deleting them does not
                    // change the collection being enumerated.
                    var relationshipList = new List<PackageRelationship>(rels);

                    foreach (var relationship in relationshipList)
                    {
                        this.RawDataPackage.DeleteRelationship(relationship.Id);
                    }
                }

                var part = this.RawDataPackage.CreatePart(metadataUri, "Agilent.CyvaVik.Rawdata/ACMD", CompressionOption.NotCompressed);
                if (part != null)
                {
                    using (var ms = new MemoryStream())
                    {
                        // If Save throws, the part created above stays empty and no relationship
                        // is added.
                        metadata.Save(ms);

                        ms.Seek(0, SeekOrigin.Begin);
                        ms.CopyTo(part.GetStream());
                        part.GetStream().Close();

                        // The relationship is added only after the content is written;
                        // LoadMetadata locates the part through it.
                        this.RawDataPackage.CreateRelationship(metadataUri, TargetMode.Internal, "urn:schemas-agilent-com:acmd");
                    }
                }
                else
                {
                    RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "PackageWriter: could not create PackagePart <{0}>", metadataUri));
                }
            }
            else
            {
                RawDataTrace.LogError("PackageWriter: RawDataPackage or metadata not given");
            }
        }

        /// <summary>
        /// create 2 package parts with spectra data and directory data and write content in there
        /// </summary>
        /// <param name="traceId">trace ident, needed for internal filename generation, normally <see cref="IInstrumentTrace.TraceId"/></param>
        /// <param name="specData">3D spectral data</param>
        /// <returns>true if written, else false</returns>
        private bool AddSpectraPackage(string traceId, SpectraData specData)
        {
            bool succeeded = false;

            // Both part names derive from the same traceId: "DAD1" gives "/DAD1.UV" for the data
            // and "/DAD1.UVD" for the directory, which ReadSpectra expects.
            var partname1 = CompletePartName(traceId, "Agilent.CyvaVik.Rawdata/Spectra131");
            var partUri1 = PackUriHelper.CreatePartUri(new Uri(partname1, UriKind.Relative));

            var partname2 = CompletePartName(traceId, "Agilent.CyvaVik.Rawdata/SpectraDirectory131");
            var partUri2 = PackUriHelper.CreatePartUri(new Uri(partname2, UriKind.Relative));

            // create part with spectral data, using name as given;
            var part = this.RawDataPackage.CreatePart(partUri1, "Agilent.CyvaVik.Rawdata/Spectra131", CompressionOption.NotCompressed);
            // Both parts are created before anything is written; CreatePart throws if either name
            // already exists, so spectra for a traceId are added once and extended afterwards.
            if (part != null)
            {
                // create part with spectra directory data
                var part2 = this.RawDataPackage.CreatePart(partUri2, "Agilent.CyvaVik.Rawdata/SpectraDirectory131", CompressionOption.NotCompressed);
                if (part2 != null)
                {
                    using (var ms = new MemoryStream())
                    {
                        var writer = new BinWriter(ms);
                        // Data and directory are serialized from the same SpectraData with
                        // different modes, each through its own memory stream.
                        succeeded = specData.Write3DSpectraData(writer, SpectraFileMode.DataOnly);
                        if (succeeded)
                        {
                            ms.Seek(0, SeekOrigin.Begin);
                            writer.BaseStream.CopyTo(part.GetStream());
                            part.GetStream().Close();
                        }
                        else
                        {
                            RawDataTrace.LogError("PackageWriter: could not write 3D spectra data");
                        }
                    }

                    using (var ms = new MemoryStream())
                    {
                        var writer = new BinWriter(ms);
                        succeeded = specData.Write3DSpectraData(writer, SpectraFileMode.DirectoryOnly) && succeeded;
                        // The spectradirectory relationship below is only created when the
                        // data and directory writes both succeeded.
                        if (succeeded)
                        {
                            ms.Seek(0, SeekOrigin.Begin);
                            writer.BaseStream.CopyTo(part2.GetStream());
                            part2.GetStream().Close();

                            // relationship to the data is required to make it openable by other packagereaders
                            part.CreateRelationship(partUri2, TargetMode.Internal, "urn:schemas-agilent-com:spectradirectory");
                        }
                        else
                        {
                            RawDataTrace.LogError("PackageWriter: could not write 3D spectra directory data");
                        }
                    }
                }
                else
                {
                    RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "PackageWriter: could not create PackagePart <{0}>", partUri2));
                }
            }
            else
            {
                RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "PackageWriter: could not create PackagePart <{0}>", partUri1));
            }

            return succeeded;
        }

        /// <summary>
        /// access package parts for spectra and append content
        /// </summary>
        /// <param name="traceId">initial partname</param>
        /// <param name="contentType">content type of part</param>
        /// <param name="fileMode">mode for underlying data stream</param>
        /// <param name="specData">3D spectral data to extend spectra with</param>
        /// <returns>true if written, else false</returns>
        private bool ExtendSpectraPackage(string traceId, string contentType, SpectraFileMode fileMode, SpectraData specData)
        {
            bool succeeded = false;
            var partname = CompletePartName(traceId, contentType);
            var partUri = PackUriHelper.CreatePartUri(new Uri(partname, UriKind.Relative));
            // GetPart throws when the part is missing; a wrong content type is logged and yields
            // false.
            var part = this.RawDataPackage.GetPart(partUri);
            if (string.Equals(part.ContentType, contentType))
            {
                // fileMode tells ExtendSpectraData whether this part holds the data or the
                // directory section.
                var writer = new BinWriter(part.GetStream(FileMode.Open, FileAccess.ReadWrite));
                succeeded = specData.ExtendSpectraData(writer, fileMode);
            }
            else
            {
                RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "PackageWriter: could not access PackagePart <{0}>", partUri));
            }

            return succeeded;
        }
    }
}
