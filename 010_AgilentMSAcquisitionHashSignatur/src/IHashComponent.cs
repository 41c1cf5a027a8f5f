/*
 * Declares the COM-visible contract for generating and verifying hashes; each Generate method has
 * a Verify partner that takes the same arguments and returns true on a match. The enum values are
 * explicit, so the numbers COM clients pass for each data type stay the same if members are
 * reordered, but changing a number breaks existing callers.
 */
using Agilent.MSAcquisition.HashSignature.Properties;
using log4net;
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Agilent.MSAcquisition.HashSignature
{
    [Guid("2BA89C30-F0D8-4cc6-8D35-CBB558139451")]
    [ComVisible(true)]
    public enum ENUM_HASH_DATA_TYPE
    {
        ACQ_METHOD = 0,
        ACQ_DATA = 1,
        ACQ_STUDY = 2,
        XML_FILE = 3,
        GENERIC_FOLDER = 4
    };

    [Guid("A5FCA7C2-1F7D-44f9-8E61-F213533FD7BA")]
    [ComVisible(true)]
    public interface IHashComponent
    {
        void GenerateHash(string path, string foldersToInclude);
        bool VerifyHash(string path, string foldersToInclude);

        void GenerateHashForDataObject(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude);
        bool VerifyHashForDataObject(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude);

        void GenerateHashForFile(ENUM_HASH_DATA_TYPE hashDataType, string filePath);
        bool VerifyHashForFile(ENUM_HASH_DATA_TYPE hashDataType, string filePath);

        void GenerateHashForFolder(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude);
        bool VerifyHashForFolder(ENUM_HASH_DATA_TYPE hashDataType, string path, string foldersToInclude);
    }
}
