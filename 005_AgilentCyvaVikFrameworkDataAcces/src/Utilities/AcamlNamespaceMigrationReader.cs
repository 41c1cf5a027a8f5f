using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities
{
    /// <summary>
    /// Implements an XML reader for acaml files providing support
    /// for a smooth transition from acaml 2.0 to acaml 2.1 and up.
    /// </summary>
    /// <remarks>
    /// acaml 2.1 no longer uses the obsolete acaml namespaces. 
    /// This class makes sure that old acaml 2.0 files can still be read by the deserializer.
    /// acaml is intended to be used only with a datareader to prevent access to other properties of 
    /// <see cref="XmlTextReader"/>. Use XmlReader instead!
    /// </remarks>
    public class AcamlNamespaceMigrationReader : XmlTextReader
    {
        /// <summary>
        /// Filled once by the static constructor and only read afterwards, so lookups from
        /// NamespaceURI need no locking.
        /// </summary>
        private static readonly HashSet<string> ObsoleteAcamlNamesspaces;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "Cannot do this inline (afaik).")]
        static AcamlNamespaceMigrationReader()
        {
            ObsoleteAcamlNamesspaces = new HashSet<string>();
            // The Where clause is evaluated lazily during the foreach, so it skips duplicates
            // already added; HashSet.Add would ignore them anyway.
            var namespaceQuery = AcamlVersions.ObsoleteNamespaceStrings
                .Select(AcamlVersions.GetFullNamespace)
                .Where(obsoleteNamespace => !ObsoleteAcamlNamesspaces.Contains(obsoleteNamespace));

            foreach (var @namespace in namespaceQuery)
            {
                ObsoleteAcamlNamesspaces.Add(@namespace);
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AcamlNamespaceMigrationReader"/> class.
        /// </summary>
        /// <param name="stream">The XML stream to get the data from.</param>
        public AcamlNamespaceMigrationReader(Stream stream)
            : base(new StreamReader(stream))
        {
            // A null resolver means external DTDs and entities referenced by the document are
            // never fetched while reading.
            this.XmlResolver = null;
        }
        
        /// <summary>
        /// Gets the namespace URI (as defined in the XML specification) of the node on which the reader is positioned.
        /// </summary>
        /// <returns>The namespace URI of the current node; otherwise an empty string.</returns>
        public override string NamespaceURI
        {
            get
            {
                // Every obsolete namespace maps to the single current one, so the deserializer
                // sees old and new files as the same schema. Prefixes and other reader members are
                // passed through unchanged.
                if (ObsoleteAcamlNamesspaces.Contains(base.NamespaceURI))
                {
                    return "urn:schemas-agilent-com:acaml21";
                }
                // Any namespace not in the obsolete set, including the empty string for
                // unqualified nodes, passes through as is.
                return base.NamespaceURI;
            }
        }
    }
}
