using System;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using Agilent.MSAcquisition.HashSignature.Properties;
using log4net;

namespace Agilent.MSAcquisition.HashSignature
{
    /// <summary>
    /// Implements common functionality that can be used by specialized classes only.    
    /// All methods and events in this module are "FILE-HANDLE SAFE". On success all used file handles are
    /// released.
    /// Operation failure in any of the functions will cause methods to throw exceptions. If the need for new
    /// business logic is identified in future and this behavior doesn't satisfy such logic; it is advised to
    /// *ALWAYS* release all used file handles.
    /// </summary>
    internal abstract class HashComponentBase
    {
        #region Private constant/readonly fields
        private static log4net.ILog s_log = log4net.LogManager.GetLogger(typeof(HashComponentBase));
        #endregion
        #region Private Fields
        private string m_UnUsedString;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor of HashComponentBase
        /// </summary>
        protected HashComponentBase()
        {

        }
        #endregion

        #region Protected Abstract Methods

        #region ComputeHashForXmlFile

        /// <summary>
        /// Computes Checksum for Xml file and creates a new checksum file for specified Xml file.
        /// </summary>
        /// <param name="filePath">Path to an Xml file</param>
        public abstract void GenerateHashForXmlFile(string filePath);

        #endregion

        #region VerifyHashForXmlFile

        /// <summary>
        /// Verifies the Xml file for Checksum.
        /// </summary>
        /// <param name="filePath">Path to an Xml file</param>
        /// <returns>True if Xml Checksum Verification success otherwise false</returns>
        public abstract bool VerifyHashForXmlFile(string filePath);

        #endregion

        #region ComputeHashForFolder

        /// <summary>
        /// Computes Checksum for specified folder and creates a new checksum file in that folder.
        /// </summary>
        /// <param name="hashDataType">Data type of the folder</param>
        /// <param name="path">Path to a generic folder</param>
        /// <param name="foldersToInclude">Only these folders are considered as part of hash code computation.</param>
        public abstract void GenerateHashForFolder(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude);

        #endregion

        #region VerifyHashForFolder

        /// <summary>
        /// Verifies the hash of the given folder.
        /// </summary>
        /// <param name="hashDataType">Type of the data folder to verify</param>
        /// <param name="path">Path to a folder</param>
        /// <param name="foldersToInclude">Only these folders are considered as part of hash code computation.</param>
        /// <returns>True if folder checksum verification passed, otherwise false.</returns>
        public abstract bool VerifyHashForFolder(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude);

        #endregion

        #region Properties
        /// <summary>
        /// Gets protocol version
        /// </summary>
        public abstract AlgorithmVersion CurrentAlgorithmVersion { get; }

        /// <summary>
        /// Gets schema version
        /// </summary>
        public abstract SchemaVersion? CurrentSchemaVersion { get; }
        #endregion
        #endregion

        #region Protected Methods

        /// <summary>
        /// This method is used to create HashAlgorithm object.
        /// </summary>
        /// <param name="hasher">HashAlgorithm Object to be initialized.</param>
        protected void GetAlgorithm(ref HashAlgorithm hasher, AlgorithmVersion alorithmVersion = AlgorithmVersion.Byte64)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Entry");
                }
             

                // Any value other than Byte48 gets SHA512, the same as Byte64.
                switch (alorithmVersion)
                {
                    case AlgorithmVersion.Byte64:
                        hasher = new SHA512CryptoServiceProvider();
                        break;

                    case AlgorithmVersion.Byte48:
                        hasher = new SHA384CryptoServiceProvider();
                        break;

                    default:
                        hasher = new SHA512CryptoServiceProvider();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed and hasher is left unchanged, so a caller that passed
                // null gets a NullReferenceException on first use.
                m_UnUsedString = ex.ToString();

                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("GetAlgorithm(...) failed. #Exception:{0}", ex);
                }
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
        /// Generates 512 bit hashcode for the given file using SHA512 algorithm.
        /// Notes:
        /// Partial read byte[] has been used to read files greater than 100MB to avoid "Out Of Memory" exceptions.
        /// FileHandle safe means there is no problem in file handles after exception.
        /// </summary>
        /// <param name="filePath">File name with whole path to it</param>
        /// <returns>Generated Hash code</returns>
        protected byte[] ComputeHashForFile(string filePath, AlgorithmVersion algorithmVersion)
        {
            FileStream fileStream = null;
            byte[] hash = null;
            byte[] streamContent = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}", filePath, algorithmVersion.ToString());
                }
                // Open file for reading 
                fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // Files larger than MaxFileLength (100 MiB, 104,857,600 bytes) are hashed over a
                // 100 MiB buffer. The buffer holds only the first 50 MiB and the last 50 MiB, so
                // bytes in between never affect the hash. For a 300 MiB file, bytes from 50 MiB to
                // 250 MiB are skipped. A file of exactly 100 MiB takes the streaming branch and is
                // hashed whole.
                if (fileStream.Length > Globals.MaxFileLength)
                {
                    // Read first 50 and last 50 MB of file 
                    int bufferLength = 50 * 1048576;
                    streamContent = new byte[Globals.MaxFileLength];
                    // Read content in buffer 
                    fileStream.Seek(0, SeekOrigin.Begin);
                    fileStream.Read(streamContent, 0, bufferLength);
                    fileStream.Seek(-bufferLength, SeekOrigin.End);
                    fileStream.Read(streamContent, bufferLength, bufferLength);
                    hash = ComputeHashByte(streamContent, algorithmVersion);
                }
                else
                {
                    // Create hasher 
                    HashAlgorithm hasher = null;
                    // If GetAlgorithm fails it leaves hasher null; the next line then throws into
                    // the catch below, which returns null.
                    GetAlgorithm(ref hasher, algorithmVersion);
                    // Compute hash 
                    hash = hasher.ComputeHash(fileStream);
                    hasher.Clear();
                }
                fileStream.Close();
                //return result...
                return hash;
            }
            catch (Exception ex)
            {
                m_UnUsedString = ex.ToString();

                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("ComputeHashForFile(...) failed and will return null. #Exception:{0}", ex);
                }

                //return result...
                return null;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// Generates checksum for checksum file.
        /// </summary>
        /// <param name="checksumFile">Path to checksum file</param>
        /// <returns>Checksum byte array</returns>
        protected byte[] GenerateHashForChecksumFile(string checksumFile, AlgorithmVersion algoVersion)
        {
            byte[] hashCode = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}", checksumFile, algoVersion.ToString());
                }
                //backup the original file...
                string fileBackup = checksumFile + Globals.BackupFileExtn;
                // Overwrite is true, so a .bak left behind by an earlier run is replaced rather
                // than causing a failure.
                File.Copy(checksumFile, fileBackup, true);
                //set default checksum to overwrite the "original" content...
                XmlDocument doc = new XmlDocument();
                doc.Load(fileBackup);
                // The stored HASHCODE is replaced by the same DummyHashCode placeholder that
                // CreateChecksumFile had in place when it hashed the file. That lets the hash of
                // this copy be matched against the stored value. All work is done on the .bak
                // copy, so the checksum file itself is left untouched.
                doc.DocumentElement[Globals.MainTagName].Attributes[Globals.HashCodeAttributeName].Value = Globals.DummyHashCode;
                doc.Save(fileBackup);
                //calculate hashcode and return...
                hashCode = ComputeHashForFile(fileBackup, algoVersion);
                //delete the dummy checksum
                DeleteFile(fileBackup);
                // Null from ComputeHashForFile is passed straight through, and callers must treat
                // null as failure.
                return hashCode;
            }
            catch (Exception ex)
            {
                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("GenerateHashForChecksumFile(...) failed and will return null. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                hashCode = null;
                return hashCode;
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
        /// Computes hash for a folder.
        /// </summary>
        /// <param name="path">Path to folder</param>
        /// <param name="foldersToInclude">Only these folders are considered as part of hash code computation.</param>
        /// <param name="algoVersion">Algorithm Version</param>
        /// <returns>List of Hash Data to write to checksum</returns>
        protected List<ChecksumData> ComputeHashForFolder(string path, string foldersToInclude, AlgorithmVersion algoVersion)
        {
            List<ChecksumData> hashDataList = new List<ChecksumData>();
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2} ", path, foldersToInclude, algoVersion.ToString());
                }
                //First compute for __ROOT folder
                byte[] hashCode = null;
                List<string> finalFolders = new List<string>();
                // Sorted ordinal, ignoring case, so the folder order, and therefore the resulting
                // list, does not depend on the order the file system enumerates them.
                List<string> existingFoldersUnderPath = new List<string>(Directory.GetDirectories(path).OrderBy(d => d, StringComparer.OrdinalIgnoreCase));
                // With no list given, the root files come first, followed by every direct
                // subfolder by name in sorted order.
                if (string.IsNullOrEmpty(foldersToInclude))
                {
                    finalFolders.Add(Globals.RootFolder);
                    finalFolders.AddRange(existingFoldersUnderPath.Select(dir => Path.GetFileName(dir)));
                }
                else
                {
                    // Names are used in the order given and empty entries are dropped. A name
                    // listed twice is hashed and listed twice.
                    string[] splittedFolders = foldersToInclude.Split(new char[] { Globals.PathDelimeter }, StringSplitOptions.RemoveEmptyEntries);
                    if (splittedFolders != null && splittedFolders.Length > 0)
                    {
                        finalFolders.AddRange(splittedFolders);
                    }
                }

                foreach (var folder in finalFolders)
                {
                    if (string.Equals(folder, Globals.RootFolder, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Only the root's files are hashed, and checksum.xml is skipped so the
                        // checksum file never hashes itself. Subfolders of the root are not part
                        // of this entry.
                        hashCode = ComputeHashForFilesInFolder(path, Globals.ChecksumFileName, algoVersion);
                        // The root entry is the hash of the concatenated per-file hashes. With no
                        // files the input is null, ComputeHashByte returns null, and the entry
                        // gets an empty checksum.
                        hashCode = ComputeHashByte(hashCode, algoVersion);
                        if (hashCode != null)
                        {
                            hashDataList.Add(new ChecksumData() { Name = folder, Checksum = BitConverter.ToString(hashCode), AlgoVersion = algoVersion });
                        }
                        else
                        {
                            hashDataList.Add(new ChecksumData() { Name = folder, Checksum = string.Empty, AlgoVersion = algoVersion });
                        }
                    }
                    else if (existingFoldersUnderPath.Any(s => string.Equals(s, Path.Combine(path, folder), StringComparison.CurrentCultureIgnoreCase)))
                    {
                        // A listed name counts as present only if Path.Combine(path, name) matches
                        // a full path from GetDirectories, ignoring case. Subfolders are hashed
                        // recursively with no exclusion, so a checksum.xml inside a subfolder is
                        // part of its hash.
                        hashCode = ComputeHashForFolderInternal(Path.Combine(path, folder), null, algoVersion);
                        if (hashCode != null)
                        {
                            hashDataList.Add(new ChecksumData() { Name = folder, Checksum = BitConverter.ToString(hashCode), AlgoVersion = algoVersion });
                        }
                        else
                        {
                            hashDataList.Add(new ChecksumData() { Name = folder, Checksum = string.Empty, AlgoVersion = algoVersion });
                        }
                    }
                    else
                    {
                        // A listed folder that is missing stops the loop here; later names in the
                        // list are not processed.
                        throw new System.ArgumentException(string.Format(Resources.IDS_ERR_FolderNotFoundInPath, folder, path));
                    }
                }

                return hashDataList;
            }
            catch (Exception ex)
            {
                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("ComputeHashForFolder(...) failed. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                // A listed folder that does not exist (e.g. Versions of a .M) still ends the list
                // with the folders before it, as stored checksum files expect.
                if (ex.GetType() == typeof(System.ArgumentException))
                {
                    // The type check is exact, so derived types such as ArgumentNullException are
                    // rethrown. An ArgumentException raised before the loop, for example by
                    // Directory.GetDirectories on a malformed path, also ends up here and yields
                    // an empty list.
                    return hashDataList;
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

        /// <summary>
        /// Compares two files at files at the specified file system path as binary.
        /// </summary>
        /// <param name="file1">First file path as a string.</param>
        /// <param name="file2">Second file path as a string.</param>
        /// <returns>True if contents  of both files are equal, otherwise  false</returns>
        protected bool CompareFiles(string file1, string file2)
        {
            bool result = false;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}", file1, file2);
                }
                // Check existence of file.
                if (!File.Exists(file1))
                {
                    throw new FileNotFoundException(file1);
                }
                if (!File.Exists(file2))
                {
                    throw new FileNotFoundException(file2);
                }
                //Generate hash code and compare
                //We want to force checksum calculation with AlgorithmVersion = Byte64
                byte[] hash1 = ComputeHashForFile(file1, AlgorithmVersion.Byte64);
                // Both files are always hashed with SHA512, whatever algorithm the checksum files
                // declare. If either hash fails, BitConverter.ToString(null) throws and the
                // exception reaches the caller instead of a false result.
                byte[] hash2 = ComputeHashForFile(file2, AlgorithmVersion.Byte64);
                //Compare
                if (string.Equals(BitConverter.ToString(hash1), BitConverter.ToString(hash2), StringComparison.InvariantCultureIgnoreCase))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("CompareFiles(...) failed. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                result = false;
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
        /// Deletes the specified file from the specified file path.
        /// The file attribute is set to normal and the deletion is retried several times.
        /// </summary>
        /// <param name="filePath">The path of the file.</param>
        protected void DeleteFile(string filePath)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0} ", filePath);
                }
                FileInfo fileInfo = new FileInfo(filePath);
                // Attributes are reset first so a read-only file can be deleted. Setting them
                // throws if the file does not exist, so callers must check existence before
                // calling.
                fileInfo.Attributes = System.IO.FileAttributes.Normal;
                const int MAX_ATTEMPTS_TO_DELETE = 20;
                // Up to 20 attempts are made with no delay between them. Each failure is logged
                // and the loop tries again, stopping as soon as the file is gone.
                for (int index = 0; index < MAX_ATTEMPTS_TO_DELETE; ++index)
                {
                    // Refresh file existence state.
                    fileInfo.Refresh();
                    //if file does not exists, break
                    if (!fileInfo.Exists)
                    {
                        break;
                    }
                    try
                    {
                        // Try to delete the file.
                        fileInfo.Delete();
                    }
                    catch (Exception ex)
                    {
                        if (s_log.IsWarnEnabled)
                        {
                            s_log.Warn("DeleteFile(...) failed and for-loop will continue. #Exception:{0}", ex);
                        }
                    }
                }
                // Try to delete the file - explicitly.
                if (fileInfo.Exists)
                {
                    // A failure on this last attempt is not swallowed and reaches the caller.
                    fileInfo.Delete();
                }
            }
            catch (Exception ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("DeleteFile(...) failed. #Exception:{0}", ex);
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

        /// <summary>
        /// Returns data type based on the extention of folder or file.
        /// </summary>
        /// <param name="path">Path of folder/file</param>
        /// <returns>datatype of the specified xml file or folder.</returns>
        public ENUM_HASH_DATA_TYPE GetDataType(string path)
        {
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}", path);
                }

                int dotIndex = path.LastIndexOf(".", path.Length);
                // The extension runs from the last dot to the end, dot included; for example,
                // "Run1.d" gives ".D" and ACQ_DATA. A trailing separator, as in "Run1.d\", gives
                // ".D\" and GENERIC_FOLDER, as does a dot only in a parent folder name.
                string extn = dotIndex >= 0 ? path.Substring(dotIndex) : string.Empty;
                switch (extn.ToUpper())
                {
                    case Globals.MethodFile_Extn:
                        return ENUM_HASH_DATA_TYPE.ACQ_METHOD;

                    case Globals.DataFile_Extn:
                        return ENUM_HASH_DATA_TYPE.ACQ_DATA;

                    case Globals.StudyFile_Extn:
                        return ENUM_HASH_DATA_TYPE.ACQ_STUDY;

                    case Globals.XMLFile_Extn:
                        return ENUM_HASH_DATA_TYPE.XML_FILE;

                    default:
                        return ENUM_HASH_DATA_TYPE.GENERIC_FOLDER;
                }
            }
            catch (System.SystemException ex)
            {
                if (s_log.IsErrorEnabled)
                {
                    s_log.ErrorFormat("GetDataType(...) failed. #Exception:{0}", ex);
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
        #region Protected Properties

        /// <summary>
        /// Gets or sets the CurrentHashDataType
        /// </summary>
		protected ENUM_HASH_DATA_TYPE? CurrentHashDataType { get; set; }
        #endregion


        #region Private Methods

        /// <summary>
        /// Generates hashcode for the given set of bytes. This function is useful in generating hash-
        /// code for XML files.
        /// </summary>
        /// <param name="dataBytes">Array of bytes used to generate Hash CODE</param>
        /// <returns>Returns Hash CODE</returns>
        private byte[] ComputeHashByte(byte[] dataBytes, AlgorithmVersion algorithmVersion)
        {
            byte[] hashCode = null;
            HashAlgorithm hasher = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}", dataBytes, algorithmVersion.ToString());
                }

                //check for empty bytes
                if (dataBytes.Length != 0)
                {
                    // Empty input returns null rather than the hash of zero bytes. Null input
                    // throws inside the try and also returns null.
                    GetAlgorithm(ref hasher,algorithmVersion);
                    hashCode = hasher.ComputeHash(dataBytes);
                }
                return hashCode;
            }
            catch (Exception ex)
            {
                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("ComputeHashByte(...) failed and will return null. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                return null;
            }
            finally
            {
                if (hasher != null)
                {
                    hasher.Clear();
                }
                if (s_log.IsDebugEnabled)
                {
                    s_log.Debug("Exit");
                }
            }
        }

        /// <summary>
        /// Computes hash-code for files under the specified folder. The function traverses all child
        /// folders to compute HashCODE recursively and delivers final hash-code. The final HashCODE
        /// is byte array representation.
        /// </summary>
        /// <param name="path">Path to a folder</param>
        /// <returns>Hash code as byte array</returns>
        private byte[] ComputeHashForFolderInternal(string path, string fileToExcludeInBaseFolder, AlgorithmVersion algoVersion)
        {
            byte[] tempHashCode = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2} ", path, fileToExcludeInBaseFolder, algoVersion.ToString());
                }
                List<byte> listHashCode = new List<byte>();

                //compute hash code for files available in folder...
                tempHashCode = ComputeHashForFilesInFolder(path, fileToExcludeInBaseFolder, algoVersion);
                if (tempHashCode != null)
                {
                    listHashCode.AddRange(tempHashCode);
                }
                //recursively compute hash code for all available folders
                string[] dirList = Directory.GetDirectories(path).OrderBy(d => d, StringComparer.OrdinalIgnoreCase).ToArray();
                if (dirList != null)
                {
                    foreach (string dir in dirList)
                    {
                        tempHashCode = ComputeHashForFolderInternal(Path.Combine(path, dir), null, algoVersion);
                        if (tempHashCode != null)
                        {
                            listHashCode.AddRange(tempHashCode);
                        }
                    }
                }
                //return result...
                if (listHashCode.Count > 0)
                {
                    // Folder hash = H(file hashes || child folder hashes), with children in sorted
                    // order. For a folder with files a and b and a subfolder c holding file d, it
                    // is H(h(a) || h(b) || H(h(d))); each SHA512 hash is 64 bytes.
                    tempHashCode = ComputeHashByte(listHashCode.ToArray(), algoVersion);
                }
                else
                {
                    // A folder tree with no files at any depth yields null. Empty subfolders
                    // therefore add nothing, and creating one does not change the parent's hash.
                    tempHashCode = null;
                }
                return tempHashCode;
            }
            catch (Exception ex)
            {
                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("ComputeHashForFolderInternal(...) failed. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                tempHashCode = null;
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
        /// Computes the hash code for files under the specified folder path.
        /// </summary>
        /// <param name="path">Path, where to compute the hash for files.</param>
        /// <param name="fileToExclude">The file to exclude.</param>
        /// <param name="algoVersion">Version of AlgorithmVersion to use to compute checksum.</param>
        /// <returns>HashCode as byte array</returns>
        private byte[] ComputeHashForFilesInFolder(string path, string fileToExclude, AlgorithmVersion algoVersion)
        {
            byte[] finalHash = null;
            try
            {
                if (s_log.IsDebugEnabled)
                {
                    s_log.DebugFormat("Entry: {0}, {1}, {2}", path, fileToExclude, algoVersion.ToString());
                }
                // The ACQ_STUDY state comes from CurrentHashDataType, which the caller sets
                // beforehand. Only the study folder itself (a path ending in ".S") takes this
                // branch. Its top-level files are ignored, and subfolders such as System are
                // hashed the normal way.
                if (this.CurrentHashDataType.HasValue && this.CurrentHashDataType == ENUM_HASH_DATA_TYPE.ACQ_STUDY && path.EndsWith(Globals.StudyFile_Extn, StringComparison.CurrentCultureIgnoreCase))
                {
                    //For ACQ_STUDY we do not consider the top level files. Only we consider the checksum of each dataFolder
                    DirectoryInfo studyFolder = new DirectoryInfo(path);
                    // Only direct children whose names end in ".D" count. They are sorted ordinal,
                    // ignoring case, so the concatenation order is stable.
                    DirectoryInfo[] dataFolders = studyFolder.GetDirectories("*", SearchOption.TopDirectoryOnly).Where(d => d.Name.EndsWith(Globals.DataFile_Extn, StringComparison.OrdinalIgnoreCase)).OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase).ToArray();
                    List<byte> bytes = new List<byte>();
                    foreach (DirectoryInfo dataFolder in dataFolders)
                    {
                        string checksumFilePathInDataFolder = Path.Combine(dataFolder.FullName, Globals.ChecksumFileName);
                        finalHash = ComputeHashForFile(checksumFilePathInDataFolder, algoVersion);
                        if (finalHash != null)
                        {
                            bytes.AddRange(finalHash);
                        }
                        else
                        {
                            // Every data folder must already hold a readable checksum.xml; one
                            // missing or unreadable file fails the whole computation.
                            throw new Exception(string.Format(Resources.IDS_ERR_ChecksumCalculationFailed, dataFolder.FullName));
                        }
                    }
                    // These are the raw checksum-file hashes concatenated, not yet hashed. With no
                    // data folders this is an empty array, which the root caller turns into an
                    // empty checksum.
                    finalHash = bytes.ToArray();
                }
                else
                {
                    // Sorted ordinal, ignoring case, because the per-file hashes are concatenated
                    // and their order changes the result.
                    string[] files = Directory.GetFiles(path).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToArray();
                    if (files != null && files.Length > 0)
                    {
                        List<byte> fileHash = new List<byte>();
                        byte[] tempHashCode = null;
                        for (int index = 0; index < files.Length; index++)
                        {
                            // Exclusion matches the file name only, ignoring case. Recursive calls
                            // pass null, so it applies only to the top folder.
                            if (string.IsNullOrEmpty(fileToExclude) || !string.Equals(fileToExclude, Path.GetFileName(files[index]), StringComparison.CurrentCultureIgnoreCase))
                            {
                                tempHashCode = ComputeHashForFile(Path.Combine(path, files[index]), algoVersion);
                                if (tempHashCode == null)
                                {
                                    // A file that cannot be hashed fails the whole folder rather
                                    // than being skipped, so a partial hash is never produced.
                                    throw new Exception(string.Format(Resources.IDS_ERR_ChecksumCalculationFailed, files[index]));
                                }
                                fileHash.AddRange(tempHashCode);
                            }
                        }
                        finalHash = fileHash.ToArray();
                    }
                    else
                    {
                        // Null, not an empty array, marks a folder without files, so callers add
                        // nothing for it.
                        finalHash = null;
                    }
                }
                return finalHash;
            }
            catch (Exception ex)
            {
                if (s_log.IsWarnEnabled)
                {
                    s_log.Warn("ComputeHashForFilesInFolder(...) failed. #Exception:{0}", ex);
                }
                m_UnUsedString = ex.ToString();
                finalHash = null;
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
    }
}
