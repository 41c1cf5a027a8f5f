using System;
using System.Collections.Generic;
using System.Text;
using Agilent.MSAcquisition.HashSignature.Properties;
using System.Xml;
using System.Globalization;
using System.IO;
using log4net;

namespace Agilent.MSAcquisition.HashSignature
{
    /// <summary>
    /// Implements HashComponentBase methods
    /// </summary>
    internal class HashComponentV1 : HashComponentBase
    {
        #region Private constant/readonly fields
        private static log4net.ILog s_log = log4net.LogManager.GetLogger(typeof(HashComponentV1));
        #endregion
        #region Private Fields
        private string m_UnUsedString;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets protocol version
        /// </summary>
        public override AlgorithmVersion CurrentAlgorithmVersion
        {
            get 
            {
                return AlgorithmVersion.Byte64; 
            }
        }

        /// <summary>
        /// schema version
        /// </summary>
        public override SchemaVersion? CurrentSchemaVersion
        {
            get 
            {
                return SchemaVersion.Version1;
            }
        }

        #endregion
        #region Public Methods

        #region CreateXmlFileAndAddHashCode

        /// <summary>
        /// Computes Checksum for Xml file and creates a new checksum file for specified Xml file.
        /// </summary>
        /// <param name="filePath">Path to an Xml file.</param>
        public override void GenerateHashForXmlFile(string filePath)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: GenerateHashForXmlFile(...) is method is not implemented.");
                }
                // V1 has no XML-file support; the exception is logged and rethrown.
                throw new NotImplementedException();
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("GenerateHashForXmlFile(...) failed. #Exception:{0}", ex);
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

        #endregion

        #region VerifyHashForXmlFile

        /// <summary>
        /// Verifies the Xml file for Checksum.
        /// </summary>
        /// <param name="filePath">Path to an Xml file</param>
        /// <returns>True if Xml Checksum Verification success otherwise false</returns>
        public override bool VerifyHashForXmlFile(string filePath)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Entry: VerifyHashForXmlFile(...) is method is not implemented. ");
                }
                throw new NotImplementedException();
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("VerifyHashForXmlFile(...) failed. #Exception:{0}", ex);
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

        #endregion

        #region ComputeHashForFolder

        /// <summary>
        /// Computes Checksum for specified folder and creates a new checksum file in that folder.
        /// </summary>
        /// <param name="hashDataType">Data type of the folder</param>
        /// <param name="path">Path to a generic folder</param>
        /// <param name="foldersToInclude">Only these folders are considered as part of hash code computation.</param>
        public override void GenerateHashForFolder(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2}", hashDataType, path, foldersToInclude);
                }
                // ComputeHashForFilesInFolder reads this to apply the ACQ_STUDY rule. The value
                // stays set on the instance after the call.
                CurrentHashDataType = hashDataType;
                //compute and save signature...
                List<ChecksumData> hashDataList = null;
                switch (hashDataType)
                {
                    case ENUM_HASH_DATA_TYPE.ACQ_DATA: //computational logic for d-folder

                        //for acqdata we want to specifically compute for only the AcqData folder.
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, this.CurrentAlgorithmVersion);
                        CreateChecksumFile(path, hashDataList, Globals.ChecksumFileName, this.CurrentAlgorithmVersion);
                        break;
                    case ENUM_HASH_DATA_TYPE.ACQ_METHOD:
                        //for acqmethod we want to specifically compute for files under root folder
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, this.CurrentAlgorithmVersion);
                        CreateChecksumFile(path, hashDataList, Globals.ChecksumFileName, this.CurrentAlgorithmVersion);
                        break;
                    case ENUM_HASH_DATA_TYPE.ACQ_STUDY:
                        //for acqstudy we want to specifically compute for files under root folder + System folder
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, this.CurrentAlgorithmVersion);
                        CreateChecksumFile(path, hashDataList, Globals.ChecksumFileName, this.CurrentAlgorithmVersion);
                        break;
                    case ENUM_HASH_DATA_TYPE.GENERIC_FOLDER:
                        // Only generic folders use the caller's list; null or empty means the root
                        // files plus every subfolder.
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, this.CurrentAlgorithmVersion);
                        CreateChecksumFile(path, hashDataList, Globals.ChecksumFileName, this.CurrentAlgorithmVersion);
                        break;
                    case ENUM_HASH_DATA_TYPE.XML_FILE:
                        throw new System.InvalidOperationException(Resources.IDS_ERR_OnlyFolderSupported);
                    // Other values write nothing and return without error.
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

        #endregion
        #region VerifyHashForFolder

        /// <summary>
        /// Verifies the hash of the given folder.
        /// </summary>
        /// <param name="hashDataType">Type of the data folder to verify</param>
        /// <param name="path">Path to a folder</param>
        /// <param name="foldersToInclude">Only these folders are considered as part of hash code computation.</param>
        /// <returns>True if folder checksum verification passed, otherwise false.</returns>
        public override bool VerifyHashForFolder(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude)
        {
            bool passed = false;
            string tempChecksumFile = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2}", hashDataType.ToString(), path, foldersToInclude);
                }
                if(hashDataType==ENUM_HASH_DATA_TYPE.XML_FILE) 
                {
                    throw new System.InvalidOperationException(Resources.IDS_ERR_OnlyFolderSupported);    
                }
                
                string checksumFile = Path.Combine(path, Globals.ChecksumFileName);
                if (!File.Exists(checksumFile))
                {
                    // A missing checksum file raises an exception, not a false result.
                    throw new FileNotFoundException(checksumFile);
                }

                CurrentHashDataType = hashDataType;
                //compute and save signature...
                List<ChecksumData> hashDataList = null;
                // The path is made absolute because CreateChecksumFile combines it with the folder
                // path again, and Path.Combine returns a rooted second argument unchanged. The
                // temp file is written only after the folder hash has been computed, so it is not
                // part of that hash. A Checksum_Temp.xml already present in the folder would be
                // hashed like any other file.
                tempChecksumFile = Path.GetFullPath(Path.Combine(path, "Checksum_Temp.xml"));
                // The rebuilt file must use the algorithm recorded in the stored file; otherwise
                // every hash in it would differ.
                AlgorithmVersion algoVersion = GetAlgorithmVersion(checksumFile);
                switch (hashDataType)
                {
                    case ENUM_HASH_DATA_TYPE.ACQ_DATA: //computational logic for d-folder

                        //for acqdata we want to specifically compute for only the AcqData folder.
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, algoVersion);
                        CreateChecksumFile(path, hashDataList, tempChecksumFile, algoVersion);
                        break;
                    case ENUM_HASH_DATA_TYPE.ACQ_METHOD:
                        //for acqmethod we want to specifically compute for files under root folder
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, algoVersion);
                        CreateChecksumFile(path, hashDataList, tempChecksumFile, algoVersion);
                        break;
                    case ENUM_HASH_DATA_TYPE.ACQ_STUDY:
                        //for acqstudy we want to specifically compute for files under root folder + System folder
                        foldersToInclude = GetFoldersToInclude(hashDataType, path);
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, algoVersion);
                        CreateChecksumFile(path, hashDataList, tempChecksumFile, algoVersion);
                        break;
                    case ENUM_HASH_DATA_TYPE.GENERIC_FOLDER:
                        hashDataList = ComputeHashForFolder(path, foldersToInclude, algoVersion);
                        CreateChecksumFile(path, hashDataList, tempChecksumFile, algoVersion);
                        break;
                }

                //Compare the existing checksum file with the temp checksum file created.
                passed = this.CompareFiles(checksumFile, tempChecksumFile);
                return passed;
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("VerifyHashForFolder(...) failed. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                passed = false;
                // Only a mismatch returns false; any failure during recomputation is rethrown.
                throw;
            }
            finally
            {
                // The temp file is removed on every path, including failures. The existence check
                // matters because DeleteFile throws on a missing file.
                if (!string.IsNullOrEmpty(tempChecksumFile) && File.Exists(tempChecksumFile))
                {
                    //Delete Temp checksum file
                    this.DeleteFile(tempChecksumFile);
                }
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        #endregion
        #endregion

        #region Private Methods
        #region GetFoldersToInclude
        /// <summary>
        /// Gets Folders To Include
        /// </summary>
        /// <param name="hashDataType">Type of the data folder to verify</param>
        /// <param name="path">Path to a folder</param>
        /// <returns>Required Folder for Method</returns>
        private string GetFoldersToInclude(ENUM_HASH_DATA_TYPE hashDataType, string path)
        {
            string foldersToInclude = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}", hashDataType, path);
                }
                switch (hashDataType)
                {
                    case ENUM_HASH_DATA_TYPE.ACQ_DATA:
                        foldersToInclude = "AcqData";
                        break;
                    case ENUM_HASH_DATA_TYPE.ACQ_METHOD:
                        foldersToInclude = Globals.RootFolder;
                        break;
                    case ENUM_HASH_DATA_TYPE.ACQ_STUDY:
                        // This gives "__ROOT,System", and that order sets the order of the entries
                        // in the checksum file.
                        foldersToInclude = Globals.RootFolder + Globals.PathDelimeter + Globals.SystemFolder; //adding system folder because system comes under root in s folder.
                        break;
                }
                // GENERIC_FOLDER and any other type return null.
                return foldersToInclude;
            }
            catch (Exception ex)
            {
                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("GetFoldersToInclude(...) failed and will return null. #Exception:{0}", ex);
                }
                return foldersToInclude;
            }
            finally
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }
        #endregion
        #region CreateChecksumFile

        /// <summary>
        /// Creates Checksum file based on the hashcode and save it to file.
        /// </summary>
        /// <param name="path">Path of the folder where hashcode file has to create.</param>
        /// <param name="hashDataList">HashCode list for folder to save in file.</param>
        /// <param name="checksumFileName">Name of the file to save Hashcode of the folder.</param>
        /// <param name="algoVersion">The ALGO version for checksum.</param>
        private void CreateChecksumFile(string path, List<ChecksumData> hashDataList, string checksumFileName, AlgorithmVersion algoVersion)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2}, {3}", path, hashDataList, checksumFileName, algoVersion.ToString());
                }
                //check if file exists...
                string file = Path.Combine(path, checksumFileName);
                // An existing file is replaced, and its attributes are reset first so a read-only
                // checksum file can still be deleted.
                if (File.Exists(file))
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                //create checksum file...
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(Globals.Schema1XMLFileString); //loaded <Checksum><Version>1</Version><MAIN HASHCODE=\"\"></MAIN></Checksum>
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", Encoding.UTF8.BodyName, null);
                doc.InsertBefore(xmldecl, doc.DocumentElement);
                XmlComment comment = doc.CreateComment("Checksum file.");
                doc.InsertBefore(comment, doc.DocumentElement);
                // The file is first hashed with this placeholder in HASHCODE, and
                // GenerateHashForChecksumFile puts the same placeholder back to recompute that
                // hash.
                doc.DocumentElement[Globals.MainTagName].Attributes[Globals.HashCodeAttributeName].Value = Globals.DummyHashCode;

                //add hash code to the element...
                foreach (ChecksumData checksumData in hashDataList)
                {
                    // Element names are the folder names upper-cased; for example, "AcqData"
                    // becomes ACQDATA and "__ROOT" stays __ROOT.
                    XmlNode node = doc.CreateNode(XmlNodeType.Element, checksumData.Name.ToUpper(), string.Empty);
                    node.Attributes.Append(doc.CreateAttribute(Globals.AlgoVersionAttributeName));
                    // Invariant culture keeps the number's text the same on every locale, since
                    // the file is compared byte for byte.
                    node.Attributes[Globals.AlgoVersionAttributeName].Value = checksumData.AlgoVersion.ToNumeric().ToString(CultureInfo.InvariantCulture);
                    node.InnerText = checksumData.Checksum;
                    doc.DocumentElement[Globals.MainTagName].AppendChild(node);
                }
                //save temp file...
                doc.Save(file);
                //now compute hash and save actual file...
                byte[] hashCode = ComputeHashForFile(file, algoVersion);
                // The value is hyphenated hex: 64 SHA512 bytes give 191 characters (128 hex digits
                // plus 63 hyphens), and 48 SHA384 bytes give 143.
                doc.DocumentElement[Globals.MainTagName].Attributes[Globals.HashCodeAttributeName].Value = BitConverter.ToString(hashCode);
                doc.Save(file);
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("CreateChecksumFile(...) failed. #Exception:{0}", ex);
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
        #endregion
        #region GetAlgorithmVersion

        /// <summary>
        /// Gets the algorithm version.
        /// </summary>
        /// <param name="checksumFile">The checksum file.</param>
        /// <returns>AlgorithmVersion value</returns>
        private AlgorithmVersion GetAlgorithmVersion(string checksumFile)
        {
            AlgorithmVersion algoVersion = AlgorithmVersion.Byte64;

            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}", checksumFile);
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(checksumFile);
                // The schema 1 file holds the version in a Version element under the root. If it
                // is missing or does not parse, the catch falls back to Byte64 rather than
                // failing.
                string version = doc.DocumentElement[Globals.VersionTagName].InnerText;
                // Enum.Parse accepts either a member name or its numeric value.
                algoVersion = (AlgorithmVersion)Enum.Parse(typeof(AlgorithmVersion), version);
                return algoVersion;
            }
            catch (Exception ex)
            {
                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("GetAlgorithmVersion(...) failed. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                algoVersion = this.CurrentAlgorithmVersion;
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
        #endregion
        #endregion
    }
}
