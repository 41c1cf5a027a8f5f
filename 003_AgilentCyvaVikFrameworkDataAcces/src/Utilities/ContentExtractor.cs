/*
 * Reads an XML file from a storage provider and collects every element with a given tag name, or
 * only the first one. When TEntity is string, each entity is the element's raw inner XML;
 * otherwise it is an object deserialized by an XmlSerializer for TEntity. The sync and async entry
 * points differ only in how the stream is opened, and both hand it to ReadEntitiesFromStream to
 * fill the list. Before deserializing, each element gets an XML declaration prefixed and obsolete
 * namespace strings replaced with the current one, so elements in older namespaces bind to the
 * current model.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml;
    using System.Xml.Serialization;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    internal sealed class ContentExtractor<TEntity> where TEntity : class
    {
        #region constants
        /// <summary>
        /// Prepended to each extracted element so that the element can be parsed as a standalone
        /// document.
        /// </summary>
        private const string XmlHeader = @"<?xml version=""1.0"" encoding=""utf-8""?>";
        #endregion

        #region fields
        /// <summary>
        /// Built once per extractor and reused for every matched element.
        /// </summary>
        private readonly XmlSerializer serializer;
        #endregion

        #region constructors
        internal ContentExtractor()
        {
            serializer = new XmlSerializer(typeof(TEntity));
        }
        #endregion

        #region public methods
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        internal IEnumerable<TEntity> ExtractEntities(IStorageProvider storageProvider, string path, VersionInfo version, string tagName, bool findAll = true)
        {
            var entities = new List<TEntity>();

            // The stream is disposed even when reading throws. In that case nothing is returned,
            // because the list is only handed back on success.
            using (var stream = storageProvider.OpenFile(path, version))
            {
                ReadEntitiesFromStream(tagName, findAll, stream, entities);
            }

            return entities;
        }

        /// <summary>
        /// Only the opening of the file is awaited and cancellable. Reading and deserializing still
        /// run synchronously after the await.
        /// </summary>
        internal async Task<IEnumerable<TEntity>> ExtractEntitiesAsync(IStorageProvider storageProvider, string path, VersionInfo version, string tagName, CancellationToken cancellationToken, bool findAll = true)
        {
            var entities = new List<TEntity>();

            using (var stream = await storageProvider.OpenFileAsync(path, version, cancellationToken))
            {
                ReadEntitiesFromStream(tagName, findAll, stream, entities);
            }

            return entities;
        }

        private void ReadEntitiesFromStream(string tagName, bool findAll, Stream stream, List<TEntity> entities)
        {
            using (var reader = new XmlTextReader(stream))
            {
                // With no resolver, the reader does not fetch external resources referenced from
                // the file.
                reader.XmlResolver = null;

                // ReadInnerXml and ReadOuterXml leave the reader on the node after the element, so
                // calling Read again would skip that node. The positioned flag makes the loop
                // inspect the current node first. For two adjacent matching elements, the second
                // is matched straight after the first is consumed, without a Read.
                var positioned = false;
                while (positioned || reader.Read())
                {
                    positioned = false;
                    // Name includes any namespace prefix and the comparison is ordinal, so tagName
                    // must match the prefix exactly as written in the file.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals(tagName))
                    {
                        if (typeof(TEntity) == typeof(string))
                        {
                            // The cast yields the inner markup without the element's own tags; an
                            // empty element gives an empty string.
                            var entity = reader.ReadInnerXml() as TEntity;

                            entities.Add(entity);
                        }
                        else
                        {
                            entities.Add(DeserializeXmlElement(new StringBuilder(reader.ReadOuterXml())));
                        }

                        positioned = true;

                        // With findAll false the result holds at most one entity.
                        if (!findAll)
                        {
                            return;
                        }
                    }
                }
            }
        }

    #endregion

    #region private methods
    private TEntity DeserializeXmlElement(StringBuilder xml)
        {
            xml.Insert(0, XmlHeader);

            // This is a plain text replacement over the whole fragment, so an obsolete namespace
            // string is rewritten wherever it appears, including inside text content.
            foreach (var oldNamespaces in AcamlVersions.ObsoleteNamespaceStrings)
            {
                xml.Replace(oldNamespaces, AcamlVersions.CurrentNamespaceString);
            }

            using (var textReader = new StringReader(xml.ToString()))
            {
                using (var xmlReader = new XmlTextReader(textReader))
                {
                    try
                    {
                        // The as cast turns an object that is not a TEntity into null, and that
                        // null is still added to the results.
                        return serializer.Deserialize(xmlReader) as TEntity;
                    }
                    catch (InvalidOperationException ex)
                    {
                        TraceDataAccess.Log.Exception(ex);
                        // Deserialization errors are logged, then rethrown with their original
                        // stack trace.
                        throw;
                    }
                }
            }
        }
        #endregion
    }
}
