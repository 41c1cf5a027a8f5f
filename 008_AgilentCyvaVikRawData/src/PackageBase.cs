namespace Agilent.CyvaVik.RawData
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.IO.Packaging;

    /// <summary>
    /// base class for create and read access to package structured files (RAW files, RawData container)
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Reviewed. Suppression is OK here.")]
    public abstract class PackageBase
    {
        /// <summary>
        /// file name extensions for content types.
        ///  we store as part, but pkgwin expet these extensions for accessing a trace within a rawdata container
        /// </summary>
        static readonly Dictionary<string, string> Extensions = new Dictionary<string, string>
        {
            { "Agilent.CyvaVik.Rawdata/Signal179", ".CH" },
            { "Agilent.CyvaVik.Rawdata/SignalNonEquidistant179", ".NE" },
            { "Agilent.CyvaVik.Rawdata/InstrumentTrace179", ".IT" },
            { "Agilent.CyvaVik.Rawdata/Spectra131", ".UV" },
            { "Agilent.CyvaVik.Rawdata/SpectraDirectory131", ".UVD" },
            { "Agilent.CyvaVik.Rawdata/GenericResults", ".grd" }
        };

        /// <summary>
        /// Gets or sets the underlying package open for reading or writing
        /// </summary>
        internal protected Package RawDataPackage { get; set; }

        /// <summary>
        /// close the underlying package
        /// </summary>
        public void Close()
        {
            // Close does nothing when no package was opened, for instance after a PackageWriter
            // was given a null stream.
            if (RawDataPackage != null)
            {
                RawDataPackage.Close();
            }
        }

        /// <summary>
        /// load metadata from underlying package
        /// </summary>
        /// <returns>metadat structure or null</returns>
        public RawMetadata LoadMetadata()
        {
            if (RawDataPackage != null)
            {
                // ResolvePartUri against the package root turns each relationship target into an
                // absolute part URI. If several acmd relationships exist, the loop keeps the last
                // one.
                var rels = RawDataPackage.GetRelationshipsByType("urn:schemas-agilent-com:acmd");
                Uri partUri = null;
                foreach (PackageRelationship rel in rels)
                {
                    partUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), rel.TargetUri);
                }

                // No acmd relationship means no metadata part; this is logged as an error and null
                // is returned.
                if (partUri != null)
                {
                    PackagePart part = RawDataPackage.GetPart(partUri);
                    var meta = RawMetadata.Load(part.GetStream(FileMode.Open, FileAccess.Read));
                    return meta;
                }
                else
                {
                    RawDataTrace.LogError("PackageBase: no meta data found");
                }
            }
            else
            {
                RawDataTrace.LogWarning("PackageBase: no open RawDataPackage");
            }

            return null;
        }

        /// <summary>
        /// complete the partname by adding the extension for the contenttype
        /// </summary>
        /// <param name="partname">name with relative path</param>
        /// <param name="contentType">content type of part</param>
        /// <returns>completed partname</returns>
        internal static string CompletePartName(string partname, string contentType)
        {
            string ext = string.Empty;
            // Unknown content types get an empty extension; EndsWith with an empty string is
            // always true, so such names come back unchanged.
            if (Extensions.ContainsKey(contentType))
            {
                ext = Extensions[contentType];
            }

            // The check ignores case, so an existing suffix is not doubled: "DAD1A" with Signal179
            // becomes "DAD1A.CH", while "DAD1A.ch" is kept as is.
            if (!partname.ToUpperInvariant().EndsWith(ext.ToUpperInvariant(), StringComparison.OrdinalIgnoreCase))
            {
                partname += ext;
            }

            return partname;
        }
    }
}
