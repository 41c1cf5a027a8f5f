using System;

namespace Agilent.MSAcquisition.HashSignature
{
    /// <summary>
    /// Defines constant values for HashSignature module.
    /// </summary>
    public sealed class Globals
    {        
        #region Constants
        /// <summary>
        /// Character used as a path delimiter in multiple file or folder path inputs. 
        /// </summary>
        public const char PathDelimeter = ',';
        /// <summary>
        /// Name of the checksum file
        /// </summary>
        public const string ChecksumFileName = "checksum.xml";
        /// <summary>
        /// Checksum value used initially before the final checksum is calculated. This is the space-holder value which is subsequently updated.
        /// </summary>
        public const string DummyHashCode = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
        /// <summary>
        /// Maximum size of a data file supported for checksum generation algorithm.
        /// </summary>
        public const long MaxFileLength = 100 * 1024 * 1024;
        /// <summary>
        /// Attribute name for AlgorithmVersion
        /// </summary>
        public const string AlgoVersionAttributeName = "ALGO_VERSION";
        /// <summary>
        /// Attribute tag name for checksum file version.
        /// </summary>
        public const string VersionTagName = "Version";
        /// <summary>
        /// Attribute name for checksum file version.
        /// </summary>
        public const string SchemaVersionAttributeName = "SchemaVersion";
        /// <summary>
        /// Tag name for Folder.
        /// </summary>
        public const string FolderTagName = "Folder";
        /// <summary>
        /// Tag name for File.
        /// </summary>
        public const string FileTagName = "File";
        /// <summary>
        /// Tag name for Checksum.
        /// </summary>
        public const string ChecksumTagName = "Checksum";
        /// <summary>
        /// Tag name for name.
        /// </summary>
        public const string NameTagName = "name";
        /// <summary>
        /// For MAIN Tag in the checksum file.
        /// </summary>
        public const string MainTagName = "MAIN";
        /// <summary>
		/// Name of hash code attribute
		/// </summary>
		public const string HashCodeAttributeName = "HASHCODE";
        /// <summary>
        /// Backup File Extension
        /// </summary>
        public const string BackupFileExtn = ".bak";
        /// <summary>
        /// Checksum XML schema version1.
        /// </summary>
        public const string Schema1XMLFileString = "<Checksum><Version>1</Version><MAIN HASHCODE=\"\"></MAIN></Checksum>";
        #region Schema 2
        /// <summary>
        /// Checksum XML schema version2.
        /// </summary>
        public const string Schema2XMLFileString = "<Checksum SchemaVersion=\"2\" ALGO_VERSION=\"1\"><MAIN HASHCODE=\"\"></MAIN></Checksum>";
        /// <summary>
        /// Checksum XML schema version2.
        /// </summary>
        public const string Schema2XMLString = "<Checksum SchemaVersion=\"2\" ALGO_VERSION=\"1\"></Checksum>";
        /// <summary>
        /// Root Folder
        /// </summary>
        public const string RootFolder = "__ROOT";
        /// <summary>
        /// System Folder
        /// </summary>
        public const string SystemFolder = "System";
        /// <summary>
        /// Da Method Folder
        /// </summary>
        public const string DAMethodFolder = "DaMethod";
        /// <summary>
        /// Versions Folder
        /// </summary>
        public const string VersionsFolder = "Versions";
        #region File extensions
        /// <summary>
        /// File extension for method files
        /// </summary>
        public const string MethodFile_Extn = ".M";
        /// <summary>
        /// File extension for Acq Data files
        /// </summary>
        public const string DataFile_Extn = ".D";
        /// <summary>
        /// File extension for Acq Study files
        /// </summary>
        public const string StudyFile_Extn = ".S";
        /// <summary>
        /// XML file extension
        /// </summary>
        public const string XMLFile_Extn = ".XML";
        #endregion
        #endregion
        #endregion
    }
}
