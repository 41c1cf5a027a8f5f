/*
 * Exposes hash generation and verification for XML files and data folders to COM clients through
 * IHashComponent, and chooses which versioned hash implementation does the work. Every public
 * method validates its arguments first. Generation always uses HashComponentV2, while verification
 * reads the schema version stored with the checksum data to pick HashComponentV1 or
 * HashComponentV2, so data hashed under the older scheme can still be checked. For a folder that
 * record is checksum.xml in the folder root; for a single XML file it is a Checksum child of the
 * document element. Each method logs entry and exit at debug level, logs failures at error level
 * and rethrows the original exception.
 */
using System;
using Agilent.MSAcquisition.HashSignature.Properties;
using log4net;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Linq;

namespace Agilent.MSAcquisition.HashSignature
{
    /// <summary>
    /// The fixed Guid gives the class a stable COM class identity; clients registered against this
    /// value stop finding the class if it changes.
    /// </summary>
    [Guid("9A44C61C-B5A2-4848-9E89-B074A78FCAA7")]
    [ComVisible(true)]
    public class CHashComponent : IHashComponent
    {
        #region Data Members

        /// <summary>
        /// One static logger is shared by all instances; each method checks IsDebugEnabled or
        /// IsErrorEnabled first, so the format arguments are not built when that level is switched
        /// off.
        /// </summary>
        private static readonly ILog s_log = LogManager.GetLogger(typeof(CHashComponent));

        private string m_UnUsedString;
        #endregion

        #region Public Methods

        /// <summary>
        ///  This function will generate hash for the file specified
        /// </summary>
        /// <param name="hashDataType">data type can be Acq Method, Acq Data, Acq Study or XMLFile</param>
        /// <param name="filePath">File path</param>
        void IHashComponent.GenerateHashForFile(ENUM_HASH_DATA_TYPE hashDataType, string filePath)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}", hashDataType.ToString(), filePath);
                }

                // Only XML_FILE is accepted here, and the two ForFolder methods reject exactly
                // this value, so XML files and folders go through separate entry points.
                if (ENUM_HASH_DATA_TYPE.XML_FILE != hashDataType)
                {
                    throw new ArgumentException(Properties.Resources.IDS_ERR_OnlyXMLSupported);
                }

                // Null and empty paths are both reported as ArgumentNullException, and this check
                // runs before the file system is touched.
                if (String.IsNullOrEmpty(filePath))
                {
                    throw new ArgumentNullException();
                }
                else if (!File.Exists(filePath))
                {
                    // The resource text is a format string with the path inserted at placeholder
                    // zero, formatted in the current culture.
                    throw new FileNotFoundException(string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.IDS_ERR_FileNotFound, filePath));
                }
                else
                {
                    // Generation always uses the newest implementation, whatever version a
                    // Checksum node already in the file records; verification later reads the
                    // version back to choose its checker.
                    HashComponentBase objComponent = GetLatestHashComponent();
                    objComponent.GenerateHashForXmlFile(filePath);
                }
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("IHashComponent.GenerateHashForFile(...) failed. #Exception:{0}", ex);
                }

                m_UnUsedString = ex.ToString();

                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see where it really failed, not this line.
                throw;
            }
            finally
            {
                // The finally block runs on success and on failure alike, so every Entry in the
                // debug log is matched by an Exit.
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// This function will compare the computed hash value with the hash stored in the file. The function will
        /// return true if both values are same.
        /// </summary>
        /// <param name="hashDataType">data type can be Acq Method, Acq Data, Acq Study or XMLFile</param>
        /// <param name="filePath">File path</param>
        bool IHashComponent.VerifyHashForFile(ENUM_HASH_DATA_TYPE hashDataType, string filePath)
        {
            // This stays false unless the verifier returns true; on any exception nothing is
            // returned, because the catch block rethrows.
            bool isValidDataObject = false;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}", hashDataType.ToString(), filePath);
                }

                if (ENUM_HASH_DATA_TYPE.XML_FILE != hashDataType)
                {
                    throw new ArgumentException(Properties.Resources.IDS_ERR_OnlyXMLSupported);
                }

                if (String.IsNullOrEmpty(filePath))
                {
                    throw new ArgumentNullException();
                }
                else if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException(string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.IDS_ERR_FileNotFound, filePath));
                }
                else
                {
                    // The implementation is chosen from the file's own Checksum node. For example,
                    // a Checksum node with SchemaVersion set to 2 gives HashComponentV2, and one
                    // with no attributes gives HashComponentV1.
                    HashComponentBase objComponent = GetHashComponentForXML(filePath);
                    isValidDataObject = objComponent.VerifyHashForXmlFile(filePath);
                }

                return isValidDataObject;
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("IHashComponent.VerifyHashForFile(...) failed. #Exception:{0}", ex);
                }

                m_UnUsedString = ex.ToString();

                throw;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        ///  This function will generate hash for the folder specified
        /// </summary>
        /// <param name="hashDataType">data type can be Acq Method, Acq Data, Acq Study or XMLFile</param>
        /// <param name="path">Folder path</param>
        void IHashComponent.GenerateHashForFolder(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2}", hashDataType.ToString(), path, foldersToInclude);
                }

                // Every value except XML_FILE, including GENERIC_FOLDER, goes on to the component
                // unchanged.
                if (ENUM_HASH_DATA_TYPE.XML_FILE == hashDataType)
                {
                    throw new ArgumentException(Properties.Resources.IDS_ERR_XMLNotSupported);
                }

                if (String.IsNullOrEmpty(path))
                {
                    throw new ArgumentNullException();
                }
                else if (!Directory.Exists(path))
                {
                    throw new DirectoryNotFoundException(string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.IDS_ERR_DirectoryNotFound, path));
                }
                else
                {
                    // The component gets the caller's data type as given; no type detection
                    // happens on this path, unlike GenerateHash.
                    HashComponentBase objComponent = GetLatestHashComponent();
                    objComponent.GenerateHashForFolder(hashDataType, path, foldersToInclude);
                }
            }
            catch (SystemException ex)
            {
                // This handler catches only SystemException types; an exception of any other kind
                // skips this error log, but still passes through the finally block and reaches the
                // caller.
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("IHashComponent.GenerateHashForFolder(...) failed. #Exception:{0}", ex);
                }

                m_UnUsedString = ex.ToString();

                throw;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// This function will compare the computed hash value with the hash stored in the file. The function will
        /// return true if both values are same.
        /// </summary>
        /// <param name="hashDataType">data type can be Acq Method, Acq Data, Acq Study or XMLFile</param>
        /// <param name="path">Folder path</param>
        bool IHashComponent.VerifyHashForFolder(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude)
        {
            bool isValidDataObject = false;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2}", hashDataType.ToString(), path, foldersToInclude);
                }

                if (ENUM_HASH_DATA_TYPE.XML_FILE == hashDataType)
                {
                    throw new ArgumentException(Properties.Resources.IDS_ERR_XMLNotSupported);
                }

                if (String.IsNullOrEmpty(path))
                {
                    throw new ArgumentNullException();
                }
                else if (!Directory.Exists(path))
                {
                    throw new DirectoryNotFoundException(string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.IDS_ERR_DirectoryNotFound, path));
                }
                else
                {
                    // The verifier is chosen from checksum.xml in the folder root; if that file is
                    // absent, the call fails before any hashing starts.
                    HashComponentBase objComponent = GetHashComponent(path);
                    isValidDataObject = objComponent.VerifyHashForFolder(hashDataType, path, foldersToInclude);
                }

                return isValidDataObject;
            }
            catch (SystemException ex)
            {
                // GetHashComponent reports missing checksum data as a plain Exception, which is
                // not a SystemException, so it bypasses this handler; it has already been logged
                // inside GetHashComponent.
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("IHashComponent.VerifyHashForFolder(...) failed. #Exception:{0}", ex);
                }

                m_UnUsedString = ex.ToString();

                throw;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// This function will generate hash for the data object at the path specified.
        /// </summary>
        /// <param name="path">Folder path</param>
        void IHashComponent.GenerateHash(string path, string foldersToInclude)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}", path, foldersToInclude);
                }

                if (String.IsNullOrEmpty(path))
                {
                    throw new ArgumentNullException();
                }
                else if (!Directory.Exists(path))
                {
                    throw new DirectoryNotFoundException(string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.IDS_ERR_DirectoryNotFound, path));
                }
                else
                {
                    HashComponentBase objComponent = GetLatestHashComponent();
                    // The caller passes no data type here; the newest component derives it from
                    // the path and then generates with it.
                    ENUM_HASH_DATA_TYPE dataType = objComponent.GetDataType(path);
                    objComponent.GenerateHashForFolder(dataType, path, foldersToInclude);
                }
            }
            catch (SystemException ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("IHashComponent.GenerateHash(...) failed. #Exception:{0}", ex);
                }

                m_UnUsedString = ex.ToString();

                throw;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// This function computes hash value of the folder specified and compares with the hash stored in the file.
        /// The function will return true if both values are same.
        /// </summary>
        /// <param name="path">Folder path</param>
        bool IHashComponent.VerifyHash(string path, string foldersToInclude)
        {
            bool isValidDataObject = false;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}", path, foldersToInclude);
                }

                if (String.IsNullOrEmpty(path))
                {
                    throw new ArgumentNullException();
                }
                else if (!Directory.Exists(path))
                {
                    throw new DirectoryNotFoundException(string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.IDS_ERR_DirectoryNotFound, path));
                }
                else
                {
                    HashComponentBase objComponent = GetHashComponent(path);
                    // Type detection runs on the component chosen from checksum.xml, so the V1 or
                    // V2 rules decide the data type as well as the hash comparison.
                    ENUM_HASH_DATA_TYPE dataType = objComponent.GetDataType(path);
                    isValidDataObject = objComponent.VerifyHashForFolder(dataType, path, foldersToInclude);
                }

                return isValidDataObject;
            }
            catch (SystemException ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("IHashComponent.VerifyHash(...) failed. #Exception:{0}", ex);
                }

                m_UnUsedString = ex.ToString();

                throw;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// This function generates the hash for the data object of the given type at the path specified.
        /// </summary>
        /// <param name="hashDataType">data type can be Acq Method, Acq Data, Acq Study or XMLFile</param>
        /// <param name="path">Folder path</param>
        void IHashComponent.GenerateHashForDataObject(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2}", hashDataType.ToString(), path, foldersToInclude);
                }

                // Unlike the ForFolder methods, this path does not reject XML_FILE; the caller's
                // type goes straight to the component.
                if (String.IsNullOrEmpty(path))
                {
                    throw new ArgumentNullException();
                }
                else if (!Directory.Exists(path))
                {
                    throw new DirectoryNotFoundException(string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.IDS_ERR_DirectoryNotFound, path));
                }
                else
                {
                    // This is the same call GenerateHashForFolder makes, minus the XML_FILE check,
                    // and this method's handler catches every Exception rather than only
                    // SystemException.
                    HashComponentBase objComponent = GetLatestHashComponent();
                    objComponent.GenerateHashForFolder(hashDataType, path, foldersToInclude);
                }
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("IHashComponent.GenerateHashForDataObject(...) failed. #Exception:{0}", ex);
                }

                m_UnUsedString = ex.ToString();

                throw;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// This function verifies the hash for the data object of the given type at the path specified.
        /// </summary>
        /// <param name="hashDataType">data type can be Acq Method, Acq Data, Acq Study or XMLFile</param>
        /// <param name="path">Folder path</param>
        bool IHashComponent.VerifyHashForDataObject(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude)
        {
            bool isValidDataObject = false;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2}", hashDataType.ToString(), path, foldersToInclude);
                }

                if (String.IsNullOrEmpty(path))
                {
                    throw new ArgumentNullException();
                }
                else if (!Directory.Exists(path))
                {
                    throw new DirectoryNotFoundException(string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.IDS_ERR_DirectoryNotFound, path));
                }
                else
                {
                    // This method catches only SystemException, while GenerateHashForDataObject
                    // catches every Exception, so a missing checksum.xml is logged here only by
                    // GetHashComponent.
                    HashComponentBase objComponent = GetHashComponent(path);
                    isValidDataObject = objComponent.VerifyHashForFolder(hashDataType, path, foldersToInclude);
                }

                return isValidDataObject;
            }
            catch (SystemException ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("IHashComponent.VerifyHashForDataObject(...) failed. #Exception:{0}", ex);
                }

                m_UnUsedString = ex.ToString();

                throw;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// This function is used to get the latest Hash Component
        /// </summary>
        /// <returns>Latest Hash Component</returns>
        private HashComponentBase GetLatestHashComponent()
        {
            // A new instance is made on every call, with no caching; changing the class returned
            // here changes the scheme for all four generate methods at once.
            return new HashComponentV2();
        }

        /// <summary>
        /// This function is used to get the Hash Component for the Xml file.
        /// </summary>
        /// <param name="xmlFile">Xml file path</param>
        /// <returns>HashComponent object matching the checksum data of the file</returns>
        private HashComponentBase GetHashComponentForXML(string xmlFile)
        {
            HashComponentBase hashComponent = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}", xmlFile);
                }
                // Open the XML file
                XmlDocument xmlChecksumFile = new XmlDocument();
                // A null XmlResolver stops Load from fetching external DTDs or entities the file
                // refers to.
                xmlChecksumFile.XmlResolver = null;
                xmlChecksumFile.Load(xmlFile);

                // Locate the checksum node
                XmlNode checksumNode = null;
                // Only direct children of the root element are searched, and the first name match
                // wins; a Checksum element nested deeper is not found. The name match ignores
                // case, so checksum also qualifies.
                foreach (XmlNode node in xmlChecksumFile.DocumentElement.ChildNodes)
                {
                    if (String.Equals(node.Name, "Checksum", StringComparison.CurrentCultureIgnoreCase))
                    {
                        checksumNode = node;
                        break;
                    }
                }

                // Get the hashcomponent
                if (checksumNode != null)
                {
                    hashComponent = GetHashComponent(checksumNode);
                }
                else
                {
                    // Missing checksum data is raised as a plain Exception with a resource
                    // message, not a more specific exception type.
                    throw new Exception(Properties.Resources.IDS_ERR_ChecksumDataNotFound);
                }

                return hashComponent;
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("GetHashComponentForXML(...) failed. #Exception:{0}", ex);
                }

                m_UnUsedString = ex.ToString();

                throw;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// This function is used to get the hash component
        /// </summary>
        /// <param name="path">Folder path</param>
        private HashComponentBase GetHashComponent(string path)
        {
            HashComponentBase hashComponent = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}", path);
                }

                // A folder's checksum record must be named checksum.xml directly inside that
                // folder; subfolders are not searched.
                string xmlPath = Path.Combine(path, "checksum.xml");
                if (!File.Exists(xmlPath))
                {
                    throw new Exception(Properties.Resources.IDS_ERR_ChecksumDataNotFound);
                }

                // Read the Schema version from the SchemaVersion attribute
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlPath);

                // The root element is passed in, so for folders SchemaVersion is read from the
                // root of checksum.xml, whereas for XML files it is read from the Checksum child.
                hashComponent = GetHashComponent(doc.DocumentElement);

                return hashComponent;
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("GetHashComponent(...) failed. #Exception:{0}", ex);
                }

                m_UnUsedString = ex.ToString();

                throw;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }


        /// <summary>
        /// This function is used to get the hash component
        /// </summary>
        /// <param name="xmlNode">Node holding the checksum data</param>
        private HashComponentBase GetHashComponent(XmlNode xmlNode)
        {
            HashComponentBase hashComponent = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}", xmlNode);
                }

                // Read the Schema version from the SchemaVersion attribute
                SchemaVersion ver = SchemaVersion.Version1;
                if (xmlNode.Attributes.Count > 0)
                {
                    // The attributes are copied into an array because XmlAttributeCollection is
                    // not a generic collection, and the array lets LINQ Any run the name test.
                    XmlAttribute[] attrs = new XmlAttribute[xmlNode.Attributes.Count];
                    xmlNode.Attributes.CopyTo(attrs, 0);
                    if (attrs.Any((XmlAttribute attr) => (string.Equals(attr.Name, "SchemaVersion", StringComparison.CurrentCultureIgnoreCase))))
                    {
                        // Enum.Parse with ignoreCase accepts either the member name or its number,
                        // so Version2, version2 and 2 all give Version2; text that is neither
                        // throws ArgumentException.
                        ver = (SchemaVersion)Enum.Parse(typeof(SchemaVersion), xmlNode.Attributes["SchemaVersion"].Value, true);
                    }
                    else
                    {
                        // version1 doesn't have schema version attribute
                        ver = SchemaVersion.Version1;
                    }
                }
                else
                {
                    // version1 doesn't have schema version attribute
                    ver = SchemaVersion.Version1;
                }
                // By this point ver is Version1 when the attribute is absent, or whatever value
                // was parsed, which may be a number with no named member.
                hashComponent = GetHashComponent(ver);

                return hashComponent;
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("GetHashComponent(...) failed. #Exception:{0}", ex);
                }

                m_UnUsedString = ex.ToString();

                throw;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// This function is used to get the hash component
        /// </summary>
        /// <param name="schemaVersion">Schema version of the checksum data</param>
        private HashComponentBase GetHashComponent(SchemaVersion schemaVersion)
        {
            HashComponentBase hashComponent = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}", schemaVersion.ToString());
                }

                // For example, 1 gives HashComponentV1 and 2 gives HashComponentV2; any other
                // number parsed from the attribute, such as 3, falls to default and also gets
                // HashComponentV2.
                switch (schemaVersion)
                {
                    case SchemaVersion.Version1:
                        hashComponent = new HashComponentV1();
                        break;
                    case SchemaVersion.Version2:
                        hashComponent = new HashComponentV2();
                        break;
                    default:
                        hashComponent = new HashComponentV2();
                        break;
                }
                return hashComponent;
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("GetHashComponent(...) failed. #Exception:{0}", ex);
                }

                throw;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        #endregion Private Methods
    }
}
