namespace Agilent.CyvaVik.RawData
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.IO.Packaging;

    /// <summary>
    /// read access to package structured files (RAW files, RawData container)
    /// </summary>
    public class PackageReader : PackageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReader"/> class and Opens the package stream for read
        /// </summary>
        /// <param name="fileStream">stream for read</param>
        public PackageReader(Stream fileStream)
        {
            // Opened read-only. Format and I/O errors are logged and rethrown unchanged; any other
            // exception passes through without a log entry.
            try
            {
                this.RawDataPackage = Package.Open(fileStream, FileMode.Open, FileAccess.Read);
            }
            catch (FileFormatException ex)
            {
                RawDataTrace.LogWarning(string.Format(CultureInfo.InvariantCulture, "PackageReader: FileFormatException <{0}>", ex));
                throw;
            }
            catch (IOException ex)
            {
                RawDataTrace.LogWarning(string.Format(CultureInfo.InvariantCulture, "PackageReader: IOException <{0}>", ex));
                throw;
            }
        }

        /// <summary>
        /// Read 2D signal data of underlying package (has to have compiled with by GeneratePackComponents.cmd)
        /// </summary>
        /// <param name="traceId">signal to read, partname, e.g "Interpreted/" + scan.TraceId + ".H"</param>
        /// <param name="numberOfValues">number of values to skip and read</param>
        /// <param name="contentType">content type of 2D signal data</param>
        /// <returns>2D signal data or null</returns>
        internal SignalData Read2DSignal(string traceId, long numberOfValues, string contentType)
        {
            if (this.RawDataPackage != null)
            {
                // The name is completed the same way PackageWriter does, so the same traceId finds
                // the part written there.
                traceId = CompletePartName(traceId, contentType);
                var pOpartUri = PackUriHelper.CreatePartUri(new Uri(traceId, UriKind.Relative));
                // GetPart throws when no such part exists; only a content type mismatch leads to
                // the null return.
                var part = this.RawDataPackage.GetPart(pOpartUri);
                if (string.Equals(part.ContentType, contentType))
                {
                    var reader = new BinReader(part.GetStream(FileMode.Open, FileAccess.Read));
                    // Rewound so the signal is read from the first byte of the part.
                    reader.BaseStream.Seek(0, SeekOrigin.Begin);
                    // Convert.ToInt32 throws an OverflowException when numberOfValues lies outside
                    // the int range.
                    return SignalData.Read2DSignal(reader, Convert.ToInt32(numberOfValues));
                }
            }

            return null;
        }

        /// <summary>
        /// Read 3D UV data of underlying package
        /// </summary>
        /// <param name="traceId">partname</param>
        /// <returns>3D spectral data or null</returns>
        internal SpectraData ReadSpectra(string traceId)
        {
            if (this.RawDataPackage != null)
            {
                // Data and directory live in two parts, ".UV" and ".UVD" for the same traceId;
                // only when both are read are they merged.
                var dataonly = this.GetSpectraPackage(traceId, "Agilent.CyvaVik.Rawdata/Spectra131", SpectraFileMode.DataOnly);
                var directoryonly = this.GetSpectraPackage(traceId, "Agilent.CyvaVik.Rawdata/SpectraDirectory131", SpectraFileMode.DirectoryOnly);
                if (dataonly != null && directoryonly != null)
                {
                    return SpectraData.MergeSpectraData(dataonly, directoryonly);
                }
            }

            return null;
        }

        /// <summary>
        /// read generic result (e.g. PAH result table)
        /// </summary>
        /// <param name="traceId">partname</param>
        /// <returns>byte array of content or null</returns>
        internal byte[] ReadGenericResults(string traceId)
        {
            if (this.RawDataPackage != null)
            {
                traceId = CompletePartName(traceId, "Agilent.CyvaVik.Rawdata/GenericResults");
                var pOpartUri = PackUriHelper.CreatePartUri(new Uri(traceId, UriKind.Relative));
                var part = this.RawDataPackage.GetPart(pOpartUri);
                if (string.Equals(part.ContentType, "Agilent.CyvaVik.Rawdata/GenericResults"))
                {
                    // The whole part is copied, so the returned array does not depend on the
                    // package staying open.
                    var stream = part.GetStream(FileMode.Open, FileAccess.Read);
                    stream.Seek(0, SeekOrigin.Begin);
                    using (var resultsstream = new MemoryStream())
                    {
                        stream.CopyTo(resultsstream);
                        return resultsstream.ToArray();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Read a generic stream
        /// </summary>
        /// <param name="content">name to identify the stream, is added as content name to the package part (with prefix Agilent.CyvaVik.Rawdata/)</param>
        /// <returns>genericPartStream</returns>
        internal Stream ReadGenericPart(string content)
        {
            if (this.RawDataPackage != null)
            {
                // Only parts registered through a GenericParts relationship are searched; the
                // first one whose content type matches is returned.
                var rels = this.RawDataPackage.GetRelationshipsByType("urn:schemas-agilent-com:GenericParts");
                foreach (PackageRelationship rel in rels)
                {
                    var partUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), rel.TargetUri);
                    var part = this.RawDataPackage.GetPart(partUri);
                    if (string.Equals(part.ContentType, "Agilent.CyvaVik.Rawdata/" + content))
                    {
                        var stream = part.GetStream(FileMode.Open, FileAccess.Read);
                        stream.Seek(0, SeekOrigin.Begin);
                        // After CopyTo the copy is positioned at its end; a reader has to seek to
                        // 0 before reading.
                        var ms = new MemoryStream();
                        stream.CopyTo(ms);
                        return ms;
                    }
                }

                // Reached when no relationship matched; the caller gets null.
                RawDataTrace.LogError("PackageReader: no matching generic part found for " + content);
            }
            else
            {
                RawDataTrace.LogWarning("Packagereader: no open RawDataPackage");
            }

            return null;
        }

        /// <summary>
        /// open or create package part for spectra
        /// </summary>
        /// <param name="traceId">initial partname</param>
        /// <param name="contentType">content type of part</param>
        /// <param name="fileMode">mode for underlying data stream</param>
        /// <returns>spectra data or null</returns>
        private SpectraData GetSpectraPackage(string traceId, string contentType, SpectraFileMode fileMode)
        {
            // RawDataPackage is not checked here; the only caller checks it before calling.
            SpectraData specData = null;
            var partname = CompletePartName(traceId, contentType);
            var partUri = PackUriHelper.CreatePartUri(new Uri(partname, UriKind.Relative));
            var part = this.RawDataPackage.GetPart(partUri);
            if (string.Equals(part.ContentType, contentType))
            {
                var reader = new BinReader(part.GetStream(FileMode.Open, FileAccess.Read));
                reader.BaseStream.Seek(0, SeekOrigin.Begin);
                specData = SpectraData.Read3DSpectraData(reader, fileMode);
            }

            return specData;
        }
    }
}
