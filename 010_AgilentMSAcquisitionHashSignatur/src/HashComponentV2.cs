/*
 * Creates and checks checksums for acquisition XML files and folders. For one XML file, the first
 * Checksum element is removed, the rest is saved to a uniquely named .bak copy and hashed, and a
 * new Checksum element carrying the hex hash is appended; verification repeats the removal and
 * hashing and compares the result with the stored HASHCODE. For folders, per-folder hashes from
 * the inherited helpers become Folder elements in checksum.xml, and that file is then hashed over
 * itself while its HASHCODE still holds a placeholder. Folder verification rebuilds the same file
 * as Checksum_Temp.xml, using the algorithm version read from the stored file, and compares the
 * two files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using log4net;
using System.Globalization;

namespace Agilent.MSAcquisition.HashSignature
{
    /// <summary>
    /// Schema-version-2 checksum component. New hashes use the Byte64 algorithm. Folder
    /// verification instead uses whatever ALGO_VERSION the existing checksum.xml records, so files
    /// written with another algorithm can still be checked.
    /// </summary>
    class HashComponentV2 : HashComponentBase
    {
        #region private members

        private static readonly ILog s_log = LogManager.GetLogger(typeof(HashComponentV2));
        /// <summary>
        /// Every catch block below stores the exception text here before rethrowing or returning.
        /// </summary>
        private string m_UnUsedString = null;

        #endregion private members

        #region abstract members override
        /// <summary>
        /// Used when generating new checksums and as the fallback when a stored algorithm version
        /// cannot be read.
        /// </summary>
        public override AlgorithmVersion CurrentAlgorithmVersion
        {
            get
            {
                return AlgorithmVersion.Byte64;
            }
        }

        /// <summary>
        /// Written into the SchemaVersion attribute of every Checksum element and checksum.xml this
        /// class produces.
        /// </summary>
        public override SchemaVersion? CurrentSchemaVersion
        {
            get
            {
                return SchemaVersion.Version2;
            }
        }

        /// <summary>
        /// Rewrites the file in place. A later VerifyHashForXmlFile only matches if the rest of the
        /// document is unchanged, because both methods hash the same re-serialized content.
        /// </summary>
        public override void GenerateHashForXmlFile(String filePath)
        {
            string filePathBackUp = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}", filePath);
                }

                XmlDocument xmlFile = new XmlDocument();
                // No resolver, so loading does not fetch external DTDs or entities referenced by
                // the file.
                xmlFile.XmlResolver = null;
                xmlFile.Load(filePath);

                // Only the first match is removed. The hash must be taken without the old
                // checksum, otherwise regenerating would hash its own previous result.
                XmlNodeList CheckSumList = xmlFile.DocumentElement.GetElementsByTagName("Checksum");
                if (CheckSumList != null && CheckSumList.Count > 0)
                {
                    XmlNode checkSumNodeTobeRmv = CheckSumList[0];
                    xmlFile.DocumentElement.RemoveChild(checkSumNodeTobeRmv);
                }

                // A GUID suffix keeps concurrent calls on the same file from sharing one temporary
                // copy.
                filePathBackUp = filePath + "." + Guid.NewGuid().ToString("N") + ".bak";
                // The document is saved first so the hash covers the exact bytes XmlDocument
                // writes, which verification reproduces the same way.
                xmlFile.Save(filePathBackUp);

                byte[] hash = ComputeHashForFile(filePathBackUp, CurrentAlgorithmVersion);

                XmlNode nodeChecksum = xmlFile.CreateNode(XmlNodeType.Element, "Checksum", string.Empty);

                XmlAttribute xmlsch_ver_ = xmlFile.CreateAttribute("SchemaVersion");
                xmlsch_ver_.Value = EnumExtension.ToNumeric(CurrentSchemaVersion.Value).ToString(CultureInfo.InvariantCulture);
                nodeChecksum.Attributes.Append(xmlsch_ver_);

                XmlAttribute xmlalgo_version_ = xmlFile.CreateAttribute("ALGO_VERSION");
                xmlalgo_version_.Value = EnumExtension.ToNumeric(CurrentAlgorithmVersion).ToString(CultureInfo.InvariantCulture);
                nodeChecksum.Attributes.Append(xmlalgo_version_);

                XmlNode nodeMain = xmlFile.CreateNode(XmlNodeType.Element, "MAIN", string.Empty);
                XmlAttribute checksum_hashcode = xmlFile.CreateAttribute("HASHCODE");
                // BitConverter gives dash-separated uppercase hex, e.g. bytes 0xAB,0x01 become
                // "AB-01". Verification compares in that same form.
                checksum_hashcode.Value = BitConverter.ToString(hash);
                nodeMain.Attributes.Append(checksum_hashcode);

                nodeChecksum.AppendChild(nodeMain);
                // Appended after hashing, so the Checksum element itself never contributes to the
                // hash.
                xmlFile.DocumentElement.AppendChild(nodeChecksum);

                xmlFile.Save(filePath);
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("GenerateHashForXmlFile(...) failed. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                throw;
            }
            finally
            {
                // The uniquely named .bak copy is removed even when hashing or saving fails.
                if (!string.IsNullOrEmpty(filePathBackUp))
                {
                    if (File.Exists(filePathBackUp))
                    {
                        DeleteFile(filePathBackUp);
                    }
                }

                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// Unlike the generator, any failure here, including a missing Checksum element, is logged
        /// and turned into false rather than thrown.
        /// </summary>
        public override bool VerifyHashForXmlFile(String filePath)
        {
            bool isVerified = false;
            string filePathBackUp = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}", filePath);
                }

                XmlDocument xmlFile = new XmlDocument();
                xmlFile.XmlResolver = null;
                xmlFile.Load(filePath);

                string cachedHashFromXml;
                // Overwritten from the file below. The default only matters on paths that end in
                // an exception.
                AlgorithmVersion algorithmVersion = AlgorithmVersion.Byte64;
                XmlNodeList CheckSumList = xmlFile.DocumentElement.GetElementsByTagName("Checksum");
                if ((CheckSumList != null) && (CheckSumList.Count > 0))
                {
                    // Reads the direct-child Checksum of the root. A missing MAIN element or
                    // HASHCODE attribute throws, and the catch below turns that into false.
                    cachedHashFromXml = xmlFile.DocumentElement["Checksum"]["MAIN"].Attributes["HASHCODE"].Value;
                    // ALGO_VERSION holds the numeric enum value, which Enum.Parse accepts as a
                    // digit string.
                    algorithmVersion = (AlgorithmVersion)Enum.Parse(typeof(AlgorithmVersion), xmlFile.DocumentElement["Checksum"].Attributes["ALGO_VERSION"].Value);
                    // Removal must happen after reading the stored values and before saving, so
                    // the hashed copy matches what GenerateHashForXmlFile hashed.
                    xmlFile.DocumentElement.RemoveChild(CheckSumList[0]);
                }
                else
                {
                    throw new Exception(Properties.Resources.IDS_ERR_ChecksumDataNotFound);
                }

                filePathBackUp = filePath + "." + Guid.NewGuid().ToString("N") + ".bak";
                xmlFile.Save(filePathBackUp);

                byte[] hash = ComputeHashForFile(filePathBackUp, algorithmVersion);

                string hashInHex = BitConverter.ToString(hash);
                // Case-insensitive, so a stored hash written in lowercase hex still matches
                // BitConverter's uppercase output.
                isVerified = string.Equals(cachedHashFromXml, hashInHex, StringComparison.InvariantCultureIgnoreCase);
                return isVerified;
            }
            catch (Exception ex)
            {
                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("VerifyHashForXmlFile(...) failed and will return false. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                isVerified = false;
                return isVerified;
            }
            finally
            {
                if (!string.IsNullOrEmpty(filePathBackUp))
                {
                    if (File.Exists(filePathBackUp))
                    {
                        DeleteFile(filePathBackUp);
                    }
                }

                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// For the three ACQ types the caller's folder list is ignored and replaced by a fixed or
        /// discovered list. GENERIC_FOLDER uses the list as given, and an unlisted type does
        /// nothing.
        /// </summary>
        public override void GenerateHashForFolder(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2}", hashDataType.ToString(), path, foldersToInclude);
                }

                // Set on the instance before any of the hashing helpers below run.
                CurrentHashDataType = hashDataType;
                List<ChecksumData> hashDataList = null;
                switch (hashDataType)
                {
                    case ENUM_HASH_DATA_TYPE.ACQ_DATA:
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, CurrentAlgorithmVersion);
                        CreateChecksumFile(path, hashDataList, "checksum.xml", CurrentAlgorithmVersion);
                        break;

                    case ENUM_HASH_DATA_TYPE.ACQ_METHOD:
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, CurrentAlgorithmVersion);
                        CreateChecksumFile(path, hashDataList, "checksum.xml", CurrentAlgorithmVersion);
                        break;

                    case ENUM_HASH_DATA_TYPE.ACQ_STUDY:
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, CurrentAlgorithmVersion);
                        CreateChecksumFile(path, hashDataList, "checksum.xml", CurrentAlgorithmVersion);
                        break;

                    case ENUM_HASH_DATA_TYPE.GENERIC_FOLDER:
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, CurrentAlgorithmVersion);
                        CreateChecksumFile(path, hashDataList, "checksum.xml", CurrentAlgorithmVersion);
                        break;

                    case ENUM_HASH_DATA_TYPE.XML_FILE:
                        // Single files must go through GenerateHashForXmlFile. The catch logs and
                        // rethrows this.
                        throw new InvalidOperationException(Properties.Resources.IDS_ERR_OnlyFolderSupported);

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("GenerateHashForFolder(...) failed. #Exception:{0}", ex);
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
        /// Rebuilds checksum.xml under a temporary name with the same folder lists as generation,
        /// then compares it with the stored file. Unlike the XML-file check, errors are rethrown
        /// rather than returned as false.
        /// </summary>
        public override bool VerifyHashForFolder(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude)
        {
            bool isVerified = false;
            string tempChecksumFile = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2}", hashDataType.ToString(), path, foldersToInclude);
                }

                if (hashDataType == ENUM_HASH_DATA_TYPE.XML_FILE)
                {
                    throw new InvalidOperationException(Properties.Resources.IDS_ERR_OnlyFolderSupported);
                }

                string existingChecksumFile = Path.Combine(path, "checksum.xml");
                if (!File.Exists(existingChecksumFile))
                {
                    throw new FileNotFoundException(existingChecksumFile);
                }

                CurrentHashDataType = hashDataType;
                List<ChecksumData> hashDataList = null;
                // This is an absolute path. When CreateChecksumFile combines it with the folder
                // path, Path.Combine keeps the rooted second argument, so the temporary file lands
                // exactly here.
                tempChecksumFile = Path.GetFullPath(Path.Combine(path, "Checksum_Temp.xml"));

                // Reading the version from the stored file lets checksums made with a different
                // algorithm be recomputed the same way. An unreadable version falls back to
                // Byte64.
                AlgorithmVersion algoVersion = GetAlgorithmVersion(existingChecksumFile);

                switch (hashDataType)
                {
                    case ENUM_HASH_DATA_TYPE.ACQ_DATA:
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);

                        hashDataList = ComputeHashForFolder(path, foldersToInclude, algoVersion);
                        CreateChecksumFile(path, hashDataList, tempChecksumFile, algoVersion);
                        break;

                    case ENUM_HASH_DATA_TYPE.ACQ_METHOD:
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);

                        hashDataList = ComputeHashForFolder(path, foldersToInclude, algoVersion);
                        CreateChecksumFile(path, hashDataList, tempChecksumFile, algoVersion);
                        break;

                    case ENUM_HASH_DATA_TYPE.ACQ_STUDY:
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);

                        hashDataList = ComputeHashForFolder(path, foldersToInclude, algoVersion);
                        CreateChecksumFile(path, hashDataList, tempChecksumFile, algoVersion);

                        break;

                    case ENUM_HASH_DATA_TYPE.GENERIC_FOLDER:
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, algoVersion);
                        CreateChecksumFile(path, hashDataList, tempChecksumFile, algoVersion);
                        break;

                    default:
                        break;
                }

                // The stored file carries a HASHCODE computed over itself with the placeholder.
                // The rebuilt file goes through the same steps, so identical folder hashes yield
                // identical files.
                isVerified = CompareFiles(existingChecksumFile, tempChecksumFile);
                return isVerified;
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("VerifyHashForFolder(...) failed. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                isVerified = false;
                throw;
            }
            finally
            {
                // The temporary file is removed whether the comparison succeeded, failed or threw.
                if (!string.IsNullOrEmpty(tempChecksumFile))
                {
                    if (File.Exists(tempChecksumFile))
                    {
                        DeleteFile(tempChecksumFile);
                    }
                }

                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }
        #endregion abstract members override

        #region private implementation

        /// <summary>
        /// Builds the comma-separated folder list for each ACQ type. For example, ACQ_METHOD's
        /// format puts the ',' argument between the three names, giving "__ROOT,DaMethod,Versions".
        /// Other types get null.
        /// </summary>
        private string GetFoldersToInclude(ENUM_HASH_DATA_TYPE hashDataType, string path)
        {
            string returnFolders = null;

            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}", hashDataType.ToString(), path);
                }

                switch (hashDataType)
                {
                    case ENUM_HASH_DATA_TYPE.ACQ_DATA:
                        // Only the AcqData folder is covered for acquisition data.
                        returnFolders = "AcqData";
                        break;

                    case ENUM_HASH_DATA_TYPE.ACQ_METHOD:
                        returnFolders = string.Format("{1}{0}{2}{0}{3}",
                                                        ',',
                                                        "__ROOT",
                                                        "DaMethod",
                                                        "Versions");
                        break;

                    case ENUM_HASH_DATA_TYPE.ACQ_STUDY:
                        returnFolders = string.Format("{1}{0}{2}",
                                                        ',',
                                                        "__ROOT",
                                                        "System");
                        // Every top-level *.M subfolder is added by name after "__ROOT,System",
                        // e.g. "__ROOT,System,A.M,B.M", in name order, and
                        // verification compares files whose folder entries follow this list.
                        string[] subFolders = Directory.GetDirectories(path, "*", SearchOption.TopDirectoryOnly).Where(d => d.EndsWith(".M", StringComparison.OrdinalIgnoreCase)).OrderBy(d => d, StringComparer.OrdinalIgnoreCase).ToArray();
                        if (subFolders != null && subFolders.Length > 0)
                        {
                            // Only folder names are joined, not full paths, so the list does not
                            // depend on where the study folder sits.
                            returnFolders = returnFolders + ',' +
                                             string.Join(','.ToString(),
                                                            subFolders.Select(s => Path.GetFileName(s)).ToArray<string>());
                        }
                        break;

                    default:
                        break;
                }

                return returnFolders;
            }
            catch (Exception ex)
            {
                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("GetFoldersToInclude(...) failed and will return null. #Exception:{0}", ex);
                }

                // If listing subfolders throws, this returns the partial "__ROOT,System" value set
                // earlier, not null.
                return returnFolders;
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
        /// Writes the checksum file in two passes. The first save holds the placeholder HASHCODE
        /// and that file is hashed. The second save writes the real hash, so the finished file
        /// differs from the hashed one only in that attribute.
        /// </summary>
        private void CreateChecksumFile(string path, List<ChecksumData> hashDataList, string checksumFileName, AlgorithmVersion algoVersion)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2}, {3}", path, hashDataList, checksumFileName, algoVersion.ToString());
                }

                // When checksumFileName is already rooted, as with the verification temp file,
                // Path.Combine returns it unchanged.
                string checksumFile = Path.Combine(path, checksumFileName);
                if (File.Exists(checksumFile))
                {
                    // making it writable if only readable before overwriting, otherwise, ioexception will happen
                    File.SetAttributes(checksumFile, FileAttributes.Normal);
                    File.Delete(checksumFile);
                }

                XmlDocument xmlDoc = new XmlDocument();
                // Template whose attribute values are all overwritten below. It fixes the element
                // layout that both generation and verification produce.
                xmlDoc.LoadXml(@"<Checksum SchemaVersion=""2"" ALGO_VERSION=""1""><MAIN HASHCODE=""""></MAIN></Checksum>");
                XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", Encoding.UTF8.BodyName, null);
                xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);

                XmlComment commentNode = xmlDoc.CreateComment("Checksum file.");
                // Inserted before the root after the declaration, so the output order is
                // declaration, comment, root.
                xmlDoc.InsertBefore(commentNode, xmlDoc.DocumentElement);

                xmlDoc.DocumentElement.Attributes["SchemaVersion"].Value = EnumExtension.ToNumeric(CurrentSchemaVersion.Value).ToString(CultureInfo.InvariantCulture);
                xmlDoc.DocumentElement.Attributes["ALGO_VERSION"].Value = EnumExtension.ToNumeric(algoVersion).ToString(CultureInfo.InvariantCulture);
                // Hashing happens while this fixed value is in place. Verification rebuilds the
                // file with the same value, so changing it would make older checksum files fail to
                // match.
                xmlDoc.DocumentElement["MAIN"].Attributes["HASHCODE"].Value = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                // Folder elements keep the order of hashDataList. A different order would give a
                // different file and a failed comparison.
                foreach (ChecksumData hashData in hashDataList)
                {
                    XmlNode nodeFolder = xmlDoc.CreateNode(XmlNodeType.Element, "Folder", string.Empty);
                    nodeFolder.Attributes.Append(xmlDoc.CreateAttribute("name"));
                    nodeFolder.Attributes["name"].Value = hashData.Name;
                    nodeFolder.InnerText = hashData.Checksum;
                    xmlDoc.DocumentElement["MAIN"].AppendChild(nodeFolder);
                }

                xmlDoc.Save(checksumFile);

                // Hashes the file as saved with the placeholder, using the caller's algorithm so
                // verification can match older files.
                byte[] hash = ComputeHashForFile(checksumFile, algoVersion);
                xmlDoc.DocumentElement["MAIN"].Attributes["HASHCODE"].Value = BitConverter.ToString(hash);

                xmlDoc.Save(checksumFile);
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("CreateChecksumFile(...) failed. Exception:{0}", ex);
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
        /// Reads the root ALGO_VERSION attribute of an existing checksum.xml. A missing attribute
        /// or an unparsable value is logged, and the current algorithm version is returned instead
        /// of throwing.
        /// </summary>
        private AlgorithmVersion GetAlgorithmVersion(string checksumFile)
        {
            AlgorithmVersion algoVersion = AlgorithmVersion.Byte64;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}", checksumFile);
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(checksumFile);

                string strAlgoVersion = xmlDoc.DocumentElement.Attributes["ALGO_VERSION"].Value;
                // The attribute holds the numeric form written by CreateChecksumFile, which
                // Enum.Parse accepts.
                algoVersion = (AlgorithmVersion)Enum.Parse(typeof(AlgorithmVersion), strAlgoVersion);

                return algoVersion;
            }
            catch (Exception ex)
            {
                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("GetAlgorithmVersion(...) failed. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                // The fallback means a damaged version attribute still leads to a recomputation,
                // using Byte64.
                algoVersion = CurrentAlgorithmVersion;

                return algoVersion;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        #endregion private implementation
    }
}
