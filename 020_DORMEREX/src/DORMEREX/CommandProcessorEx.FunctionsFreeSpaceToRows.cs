/*
 * Implements built-in functions for a command-processor script language: disk free space, the
 * current directory, reading INI or XML profile files, string search and case, maths, open-file
 * checks, ticks, random numbers and element counts of array and matrix arguments. Each public
 * static entry point reads its arguments from the args array, with script arguments starting at
 * index 1 for most of them, and sets cpResult to a new OBJ_SCALAR, OBJ_STRING or OBJ_STRINGARRAY.
 * Entry points that need module state cast cpClient.DORMEREXModule to CommandProcessorEx and call
 * a private instance method of the same name. Profile reads go through IsXMLFileName: a name
 * ending in .xml is parsed with XmlTextReader as an inifile element holding inikey sections and
 * their iniitem entries, and any other name goes to the Windows profile calls. An empty file-name
 * argument falls back to the module's own ini file path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Xml;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using CommandProcessorEx;
using CommandProcessorEx.Properties;

namespace DORMEREX
{
    public partial class CommandProcessorEx : IDisposable
    {
        #region Function - DoubleFileName funcs

        /// <summary>
        /// Returns the bytes free on the drive named by argument 1 as a scalar, by calling the
        /// instance overload on the module.
        /// </summary>
        public static void corecp_function_freespace(CCpClient cpClient,
                                                     OBJ_BASECLASS[] args,
                                                     out OBJ_BASECLASS cpResult)
        {
            var strDrive = OBJ_STRING.CP_STRINGPARAM(args, 1);
            double dTotalFree;

            // The cast gives null if DORMEREXModule is some other type, and the next call would
            // then fail.
            var core = cpClient.DORMEREXModule as CommandProcessorEx;

            // Execute function body
            core.corecp_function_freespace(strDrive, out dTotalFree);

            OBJ_SCALAR obj_Ret;
            OBJ_SCALAR.OBJOP_CREATE(dTotalFree, out obj_Ret);
            cpResult = obj_Ret;
        }

        /// <summary>
        /// Validates the drive, turns a bare letter into a root path and asks the Windows API for
        /// the free space, throwing ERR_CP_INVALID_DISK on bad input or a failed call.
        /// </summary>
        private void corecp_function_freespace(string strDrive, out double dTotalFree)
        {
            long FreeBytesAvailable = 0;
            long TotalNumberOfBytes = 0;
            long TotalNumberOfFreeBytes = 0;


            // The first character must be an ASCII letter, so an empty string, a digit, a
            // backslash or the characters between 'Z' and 'a', such as '[' or '_', are rejected
            // before any system call.
            if ( (strDrive.Length < 1) ||
                 (strDrive[0] < 'A') ||
                 ((strDrive[0] > 'Z') && (strDrive[0] < 'a')) ||
                 (strDrive[0] > 'z')
               )
                throw new CommandProcessorException("ERR_CP_INVALID_DISK",
                                                    String.Format(Resources.ERR_CP_INVALID_DISK, strDrive));
            else
            {
                // Builds a root path from short input, so "C" and "C:" both become "C:\". The
                // second character of a two-character string is not checked. Longer strings such
                // as "D:\data\" are passed on unchanged.
                switch(strDrive.Length)
                {
                    case 1:
                        strDrive += Path.VolumeSeparatorChar;
                        strDrive += Path.DirectorySeparatorChar;
                        break;

                    case 2:
                        strDrive += Path.DirectorySeparatorChar;
                        break;
                }


                // A false return, such as for a letter with no mounted drive, is reported with the
                // completed path, such as "Q:\", in the message.
                if (GetDiskFreeSpaceEx(strDrive, ref FreeBytesAvailable, ref TotalNumberOfBytes,
                                       ref TotalNumberOfFreeBytes) == false)
                    throw new CommandProcessorException("ERR_CP_INVALID_DISK",
                                                        String.Format(Resources.ERR_CP_INVALID_DISK, strDrive));
                // The free-byte count available to the caller is returned, not the disk's total
                // free bytes. The long is widened to double so it can be stored in a script
                // scalar.
                dTotalFree = FreeBytesAvailable;
            }
        }

        #endregion

        #region Function - S (no arguments)

        /// <summary>
        /// Returns the process's current working directory as a string and ignores all arguments.
        /// </summary>
        public static void corecp_function_getcwdDolr(CCpClient cpClient,
                                                      OBJ_BASECLASS[] args,
                                                      out OBJ_BASECLASS cpResult)
        {
            OBJ_STRING obj_Ret;
            OBJ_STRING.OBJOP_CREATE(Environment.CurrentDirectory, out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - SSSS

        /// <summary>
        /// Reads an integer key: argument 1 is the file, 2 the section and 3 the key. The default
        /// passed down is -1, and the uint result is cast back to int before widening, so an INI
        /// default of 0xFFFFFFFF reaches the script as -1 and not as 4294967295.
        /// </summary>
        public static void corecp_function_getiniint(CCpClient cpClient,
                                                     OBJ_BASECLASS[] args,
                                                     out OBJ_BASECLASS cpResult)
        {
            var core = cpClient.DORMEREXModule as CommandProcessorEx;
            var strFileName = OBJ_STRING.CP_STRINGPARAM(args, 1);
            var strAppName = OBJ_STRING.CP_STRINGPARAM(args, 2);
            var strKeyName = OBJ_STRING.CP_STRINGPARAM(args, 3);

            // An empty file argument means the module's own ini file.
            if (0 == strFileName.Length)
                strFileName = core.m_IniFileFullPathName;

            // Execute function body
            double dResult = (int)_GetPrivateProfileInt(strAppName, strKeyName, -1, strFileName);

            OBJ_SCALAR obj_Ret;
            OBJ_SCALAR.OBJOP_CREATE(dResult, out obj_Ret);
            cpResult = obj_Ret;
        }

        /// <summary>
        /// Dispatches an integer profile read by file type. In the XML branch the value attribute
        /// of the matching iniitem is parsed as an unsigned number.
        /// </summary>
        private static uint _GetPrivateProfileInt(String appName, String keyName, Int32 defaultValue, string fileName)
        {
            if (IsXMLFileName(fileName) == true)
            {
                string strResult;
                _GetPrivateProfileString(appName, keyName, "value", defaultValue.ToString(),
                                         out strResult, fileName);

                // TryParse leaves Result at 0 when parsing fails, so a missing XML key, an empty
                // value, a negative number such as "-1" or text gives 0, not the default.
                UInt32 Result;
                UInt32.TryParse(strResult, out Result);
                return Result;
            }
            // Non-XML files use the Windows call, which returns the default (here as a uint) when
            // the section or key is absent.
            return GetPrivateProfileInt(appName, keyName, defaultValue, fileName);
        }

        #endregion

        #region Function - SSSSS

        /// <summary>
        /// Reads one string from an INI or XML profile. For XML files the iniitem's value attribute
        /// is read, and a missing XML entry yields an empty string whatever defaultValue holds.
        /// </summary>
        public static string GetIniString(string sectionName, string keyName, string defaultValue, string iniFileName)
        {
            string strResult;
            _GetPrivateProfileString(sectionName, keyName, "value", defaultValue, out strResult, iniFileName);
            return strResult;
        }

        #endregion

        #region Function - SSSSDolr

        /// <summary>
        /// Reads from a profile file: argument 1 is the file, 2 the section and 3 the key. The
        /// result is a single string, or all key names of the section when the key argument is
        /// empty.
        /// </summary>
        public static void corecp_function_getinistringDolr(CCpClient cpClient,
                                                            OBJ_BASECLASS[] args,
                                                            out OBJ_BASECLASS cpResult)
        {
            var core = cpClient.DORMEREXModule as CommandProcessorEx;
            var strFileName = OBJ_STRING.CP_STRINGPARAM(args, 1);
            var strAppName = OBJ_STRING.CP_STRINGPARAM(args, 2);
            var strKeyName = OBJ_STRING.CP_STRINGPARAM(args, 3);

            if (0 == strFileName.Length)
                strFileName = core.IniFileFullPathName;

            // An empty key switches to listing the section's keys. For XML files that is the
            // iniitem names of the matching inikey, not their values.
            if (0 == strKeyName.Length)
                GetMultiIniString(strFileName, strAppName, out cpResult);
            else
                GetSingleIniString(strFileName, strAppName, strKeyName, "value", out cpResult);
        }

        #endregion

        #region Function - SSSSDolrD

        /// <summary>
        /// Same as getinistringDolr but with a fourth argument naming the XML attribute to read.
        /// INI files ignore it, and an empty name falls back to "value".
        /// </summary>
        public static void corecp_Function_getinistringDolr_Value(CCpClient cpClient, OBJ_BASECLASS[] args,
                                                                  out OBJ_BASECLASS cpResult)
        {
            var core = cpClient.DORMEREXModule as CommandProcessorEx;
            var strFileName = OBJ_STRING.CP_STRINGPARAM(args, 1);
            var strAppName = OBJ_STRING.CP_STRINGPARAM(args, 2);
            var strKeyName = OBJ_STRING.CP_STRINGPARAM(args, 3);
            var strValueName = OBJ_STRING.CP_STRINGPARAM(args, 4);

            if (0 == strFileName.Length)
                strFileName = core.IniFileFullPathName;

            if (0 == strKeyName.Length)
                GetMultiIniString(strFileName, strAppName, out cpResult);
            else
                GetSingleIniString(strFileName, strAppName, strKeyName, strValueName, out cpResult);
        }

        /// <summary>
        /// Collects names from an XML profile: with a section name, the name attributes of the
        /// iniitem children of each inikey whose name matches case-insensitively, and with an empty
        /// section, the names of all inikey elements. returnedString stays null when there is no
        /// inifile element or the XML is malformed. Otherwise it is set to an array, which can be
        /// empty.
        /// </summary>
        public static void GetXMLProfileString(string appName, string defaultResult, out string[] returnedString, string fileName)
        {
            var returnedStringList = new List<string>();
            returnedString = null;

            // Only a missing file or folder becomes SYSERR_OPENFILE_FAILED. Any other constructor
            // error is rethrown as it is.
            XmlTextReader textReader;
            try
            {
                textReader = new XmlTextReader(fileName);
            }
            catch (Exception exception)
            {
                if (exception is FileNotFoundException || exception is DirectoryNotFoundException)
                {
                    throw new CommandProcessorException("SYSERR_OPENFILE_FAILED",
                                                        String.Format(Resources.SYSERR_OPENFILE_FAILED, fileName));
                }
                throw;
            }
            try
            {
                // Without an inifile element the method returns early, leaving returnedString
                // null, which the caller reports as a missing section.
                if (!textReader.ReadToDescendant("inifile"))
                {
                    return;
                }
                // Every inikey is visited, so a section name that occurs twice adds the items of
                // both sections to the list in document order.
                while (true)
                {
                    //run through all keys
                    if (!textReader.ReadToFollowing("inikey"))
                    {
                        break;
                    }
                    // GetAttribute gives null when an inikey has no name attribute. Such an entry
                    // never matches a section name but is still added to the list when all
                    // sections are listed.
                    var keyName = textReader.GetAttribute("name");
                    if (!string.IsNullOrEmpty(appName))
                    {
                        if (0 == String.Compare(appName, keyName, true))
                        {
                            // A matching section with no iniitem child stops the scan, leaving an
                            // empty list and not null.
                            if (!textReader.ReadToDescendant("iniitem"))
                            {
                                break;
                            }
                            string result = textReader.GetAttribute("name");
                            returnedStringList.Add(result);

                            // ReadToNextSibling moves across the remaining iniitem siblings. For a
                            // section with items "a" and "b" the list ends as ["a", "b"].
                            while (textReader.ReadToNextSibling("iniitem"))
                            {
                                result = textReader.GetAttribute("name");
                                returnedStringList.Add(result);
                            }
                        }
                    }
                    else
                    {
                        returnedStringList.Add(keyName);
                    }
                }
            }
            catch (Exception exception)
            {
                // Malformed XML returns before the list is copied out, so everything collected so
                // far is dropped and the result is null.
                if (exception is XmlException)
                {
                    return;
                }
                // A missing file found only once reading has begun gets the same error as one
                // found at construction. Any other exception is swallowed, and the names collected
                // up to that point are returned.
                if (exception is FileNotFoundException)
                {
                    throw new CommandProcessorException("SYSERR_OPENFILE_FAILED",
                                                        String.Format(Resources.SYSERR_OPENFILE_FAILED, fileName));
                }
            }
            finally
            {
                textReader.Close();
            }
            // Reached after a full scan, or after a swallowed non-XML exception, and in both cases
            // gives a non-null array.
            returnedString = returnedStringList.ToArray();
        }

        /// <summary>
        /// Lists a section's key names into lpReturnedString and returns a count: the number of
        /// names for XML, or the character count from the Windows call for INI. A missing section
        /// raises ERR_GETINISTRING_NO_KEY in both branches.
        /// </summary>
        private static uint _GetPrivateProfileString(string strAppName, string lpDefault, out string[] lpReturnedString,
                                                     uint nSize, string lpFileName)
        {
            uint dResult = 0;
            if (IsXMLFileName(lpFileName) == true)
            {
                GetXMLProfileString(strAppName, lpDefault, out lpReturnedString, lpFileName);
                // A malformed file or one without an inifile element gives no list, and is reported
                // as the INI branch reports a missing file or section.
                if (lpReturnedString == null)
                    throw new CommandProcessorException("ERR_GETINISTRING_NO_KEY",
                                                        String.Format(Resources.ERR_GETINISTRING_NO_KEY, strAppName,
                                                                      lpFileName));
                return (uint)lpReturnedString.Length;
            }

            // The buffer holds nSize characters. A null key name asks the Windows profile call for
            // every key name in the section, each followed by a null character.
            char[] tmp = new char[nSize];
            dResult = GetPrivateProfileString(strAppName, null, lpDefault, tmp, nSize, lpFileName);

            string strResult = new String(tmp);
            // When the call fills the buffer with lpDefault, the section or file is taken to be
            // missing. Callers therefore pass a default that cannot be a real key name, and an
            // empty default turns this check off.
            if (string.Empty != lpDefault && lpDefault.CompareTo(strResult) == 0)
                throw new CommandProcessorException("ERR_GETINISTRING_NO_KEY",
                                                    String.Format(Resources.ERR_GETINISTRING_NO_KEY, strAppName,
                                                                  lpFileName));
            // The whole buffer is split, unused slots included, so "K1\0K2\0\0…" gives ["K1",
            // "K2", "", "", …]. Callers must stop at the first empty entry.
            lpReturnedString = strResult.Split(new char[1] { '\0' });
            return dResult;
        }

        /// <summary>
        /// Gets all the key names in the given section of the ini file.
        /// </summary>
        private static void GetMultiIniString(
            string strFileName,
            string strAppName,
            out OBJ_BASECLASS cpResult)
        {
            String[] result = null;
            // g_NoSuchINISection is the marker default that makes the INI branch throw when the
            // section is absent.
            _GetPrivateProfileString(strAppName, g_NoSuchINISection, out result, GETINISTRING_BUFFER_SIZE,
                                     strFileName);
            // An empty list from an XML section with no items becomes one empty string. This still
            // counts as zero names below and yields a zero-element string array.
            if (result.Length == 0)
                result = new[] { string.Empty };

            Int32 listSize = FindNumberOfNonemptyStrings(result);

            OBJ_STRING obj_Ret;

            // One key comes back as a plain string and not as a one-element array. Two or more
            // keys fill an OBJ_STRINGARRAY of exactly that size.
            if (1 == listSize)
            {
                OBJ_STRING.OBJOP_CREATE(result[0], out obj_Ret);
                cpResult = obj_Ret;
                return;
            }

            OBJ_STRINGARRAY obj_StrArray;

            OBJ_STRINGARRAY.OBJOP_CREATE(listSize, out obj_StrArray);

            for (int i = 0; i < listSize; i++)
                obj_StrArray[i] = result[i];

            cpResult = obj_StrArray;
        }


        /// <summary>
        /// The array may contain empty strings, so we must be careful to 
        /// stop at the first empty string
        /// </summary>
        /// <param name="input"></param>
        /// <returns>the number of non-empty strings at the beginning of the input list</returns>
        private static int FindNumberOfNonemptyStrings(String[] input)
        {
            // Counts entries until the first empty string, so ["a", "", "b"] gives 1 and ["a",
            // "b"] gives 2. An entry that is null would throw here.
            int result = 0;
            while (result < input.Length)
            {
                if (input[result].Length == 0)
                    break;
                result++;
            }
            return result;
        }

        /// <summary>
        /// Gets a single ini string.
        /// </summary>
        private static void GetSingleIniString(
            string strFileName,
            string strAppName,
            string strKeyName,
            string strValueName,
            out OBJ_BASECLASS cpResult)
        {
            // Reads one value with an empty default, so a missing INI key gives "". A zero length
            // from the lookup, including the null an XML attribute lookup can give, is turned into
            // "" before wrapping.
            string resultBuffer;

            if (0 == _GetPrivateProfileString(strAppName, strKeyName, strValueName, string.Empty, out resultBuffer,
                                              strFileName))
            {
                resultBuffer = String.Empty;
            }

            OBJ_STRING obj_Ret;
            OBJ_STRING.OBJOP_CREATE(resultBuffer, out obj_Ret);
            cpResult = obj_Ret;
        }

        /// <summary>
        /// Reads a profile string from an INI file, or from an XML profile file 
        /// when the file name has the .xml extension.
        /// </summary>
        /// <param name="appName">Application name. 
        /// In the case of reading out all key names any value can be passed</param>
        /// <param name="keyName">Key name</param>
        /// <param name="valueName">Value name</param>
        /// <param name="defaultResult">a default value to place in the Var</param>
        /// <param name="returnedString">To return value</param>
        /// <param name="fileName">Profile file name</param>
        /// <returns>The length of the returned string</returns>
        private static uint _GetPrivateProfileString(string appName, string keyName, string valueName,
                                                     string defaultResult, out string returnedString,
                                                     string fileName)
        {
            // XML files are read through the attribute-based lookup. A null result, from a missing
            // attribute, is reported as length 0.
            if (IsXMLFileName(fileName) == true)
            {
                GetXMLProfileString(appName, keyName, valueName, defaultResult, out returnedString, fileName);
                if (returnedString != null)
                    return (uint) returnedString.Length;
                else
                    return 0;
            }

            // The INI value is limited by the 255-character buffer size passed to the Windows
            // call, and valueName plays no part in this branch.
            Int32 maxSize = 255;
            StringBuilder returnBuffer = new StringBuilder(maxSize);
            uint dResult = GetPrivateProfileString(
                                                   appName,
                                                   keyName,
                                                   defaultResult,
                                                   returnBuffer,
                                                   maxSize,
                                                   fileName);

            returnedString = returnBuffer.ToString();
            return dResult;
        }

        /// <summary>
        /// Finds the first inikey whose name matches appName and, in it, the first iniitem whose
        /// name matches keyName, both case-insensitively. It then returns either that element's
        /// text content (bGetContents) or the named attribute, which is null when the attribute is
        /// absent. A missing file, missing section or key, or XML error gives an empty string and
        /// not an exception, and defaultResult is not read.
        /// </summary>
        public static void GetXMLProfileString(string appName, string keyName, string attributeName,
                                               string defaultResult, bool bGetContents, out string returnedString,
                                               string fileName)
        {
            returnedString = String.Empty;
            // The existence check makes a missing file give "" here, whereas the key-listing
            // overload throws for it.
            if (!File.Exists(fileName))
            {
                return;
            }
            // An empty attribute name means the value attribute.
            if (String.IsNullOrEmpty(attributeName))
            {
                attributeName = "value";
            }

            XmlTextReader textReader;
            try
            {
                textReader = new XmlTextReader(fileName);
            }
            catch (Exception exception)
            {
                if (exception is FileNotFoundException || exception is DirectoryNotFoundException)
                {
                    throw new CommandProcessorException("SYSERR_OPENFILE_FAILED",
                                                        String.Format(Resources.SYSERR_OPENFILE_FAILED, fileName));
                }
                throw;
            }

            try
            {
                if (textReader.ReadToDescendant("inifile"))
                {
                    while (true)
                    {
                        //run through all keys
                        if (!textReader.ReadToFollowing("inikey"))
                        {
                            return;
                        }
                        // String.Compare with ignoreCase set to true makes "Paths" match an inikey
                        // named "PATHS".
                        if (0 == String.Compare(appName, textReader.GetAttribute("name"), true))
                        {
                            for (bool found = textReader.ReadToDescendant("iniitem"); found; found = textReader.ReadToNextSibling("iniitem"))
                            {
                                if (0 == String.Compare(keyName, textReader.GetAttribute("name"), true))
                                {
                                    string result;
                                    if (bGetContents)
                                    {
                                        result = textReader.ReadElementContentAsString();
                                    }
                                    else
                                    {
                                        result = textReader.GetAttribute(attributeName);
                                    }
                                    returnedString = result;
                                    return;
                                }
                            }
                            // Only the first matching section is searched. If it lacks the key,
                            // the scan ends with "" even when a later inikey has the same name.
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // XML errors and any exception other than a missing file leave returnedString as
                // it was set before the error, normally "".
                if (exception is XmlException)
                {
                    return;
                }
                if (exception is FileNotFoundException)
                {
                    throw new CommandProcessorException("SYSERR_OPENFILE_FAILED",
                                                        String.Format(Resources.SYSERR_OPENFILE_FAILED, fileName));
                }
                return;
            }
            finally
            {
                textReader.Close();
            }
        }

        /// <summary>
        /// Attribute-reading form of the lookup, with bGetContents false.
        /// </summary>
        private static void GetXMLProfileString(string appName, string keyName, string valueName, string defaultResult,
                                                 out string returnedString, string fileName)
        {
            GetXMLProfileString(appName, keyName, valueName, defaultResult, false, out returnedString, fileName);
        }

        /// <summary>
        /// Compares the extension without regard to case, so "Setup.XML" counts as XML while
        /// "setup.xml.bak" (extension ".bak") does not.
        /// </summary>
        private static bool IsXMLFileName(string fileName)
        {
            string extension = Path.GetExtension(fileName);
            return 0 == String.Compare(extension, ".xml", true);
        }

        #endregion

        #region Function - SSSSI

        /// <summary>
        /// Finds the key whose integer value equals argument 3 in the section named by argument 2
        /// of the file named by argument 1, which defaults to the module's ini file.
        /// </summary>
        public static void corecp_function_inistrforintDolr(CCpClient cpClient,
                                                            OBJ_BASECLASS[] args,
                                                            out OBJ_BASECLASS cpResult)
        {
            var core = cpClient.DORMEREXModule as CommandProcessorEx;
            var strFileName = OBJ_STRING.CP_STRINGPARAM(args, 1);
            var strAppName = OBJ_STRING.CP_STRINGPARAM(args, 2);
            var dItem = OBJ_SCALAR.CP_SCALARPARAM(args, 3);

            if (0 == strFileName.Length)
                strFileName = core.m_IniFileFullPathName;

            core.corecp_function_inistrforintDolr(cpClient.CP, strFileName, strAppName, dItem, out cpResult);
        }

        /// <summary>
        /// Find the key in the given section whose integer value exactly matches 
        /// the given item number, and return the key.
        /// </summary>
        /// <param name="commandProcessor">the calling command processor</param>
        /// <param name="strFileName">full file path</param>
        /// <param name="strAppName">ini section name</param>
        /// <param name="dItem">int passed to GetPrivateProfileInt</param>
        /// <param name="cpResult">key name where the Value equals dItem. If no matches, empty string</param>
        private void corecp_function_inistrforintDolr(CommandProcessor commandProcessor,
                                                      string strFileName, string strAppName, double dItem,
                                                      out OBJ_BASECLASS cpResult)
        {
            //in this implementation the $array_retrieved final argument is ignored

            char[] tmp = new char[2048];
            // The key names are always read through the Windows profile call, even for .xml file
            // names, while the values below go through _GetPrivateProfileInt, which branches on
            // the file type. bufLen is the character count written into the 2048-character buffer.
            uint bufLen = GetPrivateProfileString(strAppName, null, string.Empty, tmp, 2048,
                                                  strFileName);

            // A missing or empty section gives an empty string result.
            if (0 == bufLen)
            {
                OBJ_STRING obj_ret1;
                OBJ_STRING.OBJOP_CREATE(string.Empty, out obj_ret1);
                cpResult = obj_ret1;
                return;
            }

            List<string> keys = FromNullSeparatedStringList(tmp, (int)bufLen);
            // The scalar is truncated toward zero, so 3.7 searches for 3 and -0.5 for 0.
            int iithSubstance = (int)dItem;
            for (int i = 0; i < keys.Count; i++)
            {
                uint keyValue = _GetPrivateProfileInt(strAppName, keys[i], -1, strFileName);
                // The int is compared with the uint by widening both to long. A key with no
                // integer value comes back as 4294967295, so a search for -1 never matches it. The
                // first key in file order whose value matches wins.
                if (iithSubstance == keyValue)
                {
                    OBJ_STRING obj_ret2;
                    OBJ_STRING.OBJOP_CREATE(keys[i], out obj_ret2);
                    cpResult = obj_ret2;
                    return;
                }
            }

            OBJ_STRING obj_ret;
            OBJ_STRING.OBJOP_CREATE(string.Empty, out obj_ret);
            cpResult = obj_ret;
        }

        /// <summary>
        /// Splits the first bufLen characters at null characters and drops empty runs. With
        /// "ab\0\0cd\0" and bufLen 7 the result is ["ab", "cd"]. With bufLen 6, "cd" has no closing
        /// null inside the range and is left out, giving ["ab"].
        /// </summary>
        private static List<string> FromNullSeparatedStringList(char[] tmp, int bufLen)
        {
            var sb = new StringBuilder();
            var list = new List<string>();
            for (int i = 0; i < bufLen; i++)
            {
                // A token is added only when a null ends it, and doubled nulls are skipped because
                // the builder is then empty.
                if (tmp[i] == '\0')
                {
                    if (sb.Length > 0)
                    {
                        list.Add(sb.ToString());
                        sb = new StringBuilder();
                    }
                }
                else
                    sb.Append(tmp[i]);
            }

            return list;
        }

        #endregion

        #region Function - SS

        /// <summary>
        /// Returns the 1-based position of the first occurrence of argument 2 in argument 1, or 0.
        /// For "hello" and "l", IndexOf gives 2, so the result is 3.
        /// </summary>
        public static void corecp_function_instr(CCpClient cpClient,
                                                 OBJ_BASECLASS[] args,
                                                 out OBJ_BASECLASS cpResult)
        {
            // read string args
            var strString = OBJ_STRING.CP_STRINGPARAM(args, 1);
            var strSearchString = OBJ_STRING.CP_STRINGPARAM(args, 2);

            // Execute function body
            double dResult;
            // An empty or null string on either side gives 0 and not a match at position 1.
            if (string.IsNullOrEmpty(strString) || string.IsNullOrEmpty(strSearchString))
            {
                dResult = 0;
            }
            else
            {
                // The search is case-sensitive using the current culture. A miss gives -1 + 1 = 0,
                // the same value as the empty-input case.
                dResult = strString.IndexOf(strSearchString, 0, StringComparison.CurrentCulture) + 1;
            }

            OBJ_SCALAR obj_Ret;
        
            OBJ_SCALAR.OBJOP_CREATE(dResult, out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - SystemRelated

        /// <summary>
        /// Returns the character count of argument 1 as a scalar.
        /// </summary>
        public static void corecp_function_len(CCpClient cpClient,
                                               OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR obj_Ret;

            OBJ_SCALAR.OBJOP_CREATE(
                                    OBJ_STRING.CP_STRINGPARAM(args, 1).Length,
                                    out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - SystemRelated

        /// <summary>
        /// Natural logarithm of argument 1. Zero and negative inputs raise
        /// ERR_CP_INVALID_LN_FUNCTION_ARG instead of returning NaN or negative infinity.
        /// </summary>
        public static void corecp_function_ln(CCpClient cpClient,
                                              OBJ_BASECLASS[] args,
                                              out OBJ_BASECLASS cpResult)
        {
            var dParam1 = OBJ_SCALAR.CP_SCALARPARAM(args, 1);

            // Parameter validation
            if (dParam1 <= 0)
                throw new CommandProcessorException("ERR_CP_INVALID_LN_FUNCTION_ARG",
                                                    String.Format(Resources.ERR_CP_INVALID_LN_FUNCTION_ARG, dParam1));

            OBJ_SCALAR obj_Ret;

            OBJ_SCALAR.OBJOP_CREATE(Math.Log(dParam1), out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - SystemRelated

        /// <summary>
        /// Base-10 logarithm of argument 1, so 1000 gives 3. Non-positive input raises
        /// ERR_CP_INVALID_LOG_FUNCTION_ARG.
        /// </summary>
        public static void corecp_function_log(CCpClient cpClient,
                                               OBJ_BASECLASS[] args,
                                               out OBJ_BASECLASS cpResult)
        {
            var dParam1 = OBJ_SCALAR.CP_SCALARPARAM(args, 1);

            // Parameter validation
            if (dParam1 <= 0)
                throw new CommandProcessorException("ERR_CP_INVALID_LOG_FUNCTION_ARG",
                                                    String.Format(Resources.ERR_CP_INVALID_LOG_FUNCTION_ARG, dParam1));

            OBJ_SCALAR obj_Ret;

            OBJ_SCALAR.OBJOP_CREATE(Math.Log10(dParam1), out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - SystemRelated

        /// <summary>
        /// Returns argument 1 in lower case using the current culture's casing rules.
        /// </summary>
        public static void corecp_function_lowerDolr(CCpClient cpClient,
                                                     OBJ_BASECLASS[] args,
                                                     out OBJ_BASECLASS cpResult)
        {
            OBJ_STRING obj_Ret;

            OBJ_STRING.OBJOP_CREATE(
                                    OBJ_STRING.CP_STRINGPARAM(args, 1).ToLower(),
                                    out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - D (with file arg)

        /// <summary>
        /// Returns 1 when the file number in argument 1 has an entry in the module's open-file
        /// list, and otherwise 0.
        /// </summary>
        public static void corecp_function_isopen(CCpClient cpClient,
                                                  OBJ_BASECLASS[] args,
                                                  out OBJ_BASECLASS cpResult)
        {
            var core = cpClient.DORMEREXModule as CommandProcessorEx;
            var dFileNumber = OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            double dIsOpen;

            core.corecp_function_isopen(dFileNumber, out dIsOpen);

            OBJ_SCALAR obj_Ret;
            OBJ_SCALAR.OBJOP_CREATE(dIsOpen, out obj_Ret);
            cpResult = obj_Ret;
        }

        private void corecp_function_isopen(double dFileNumber, out double dIsOpen)
        {
            // The number is validated by CheckFileNumber before the lookup.
            CheckFileNumber(dFileNumber);
            CP_OPENFILE opf;
            // The double is truncated to an int key, so 2.9 checks file 2.
            var nFileNumber = (int)dFileNumber;
            OpenFileList.TryGetValue(nFileNumber, out opf);
            if (null != opf)
                dIsOpen = 1;
            else
                dIsOpen = 0;
        }

        #endregion

        #region Function - Scalar

        /// <summary>
        /// Integer remainder of argument 1 by argument 2, both rounded first. Math.Round rounds
        /// halves to the even integer, so 7.6 and 2.5 become 8 and 2, giving 0.
        /// </summary>
        public static void corecp_function_mod(CCpClient cpClient,
                                               OBJ_BASECLASS[] args,
                                               out OBJ_BASECLASS cpResult)
        {
            var nRop1 = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            var nRop2 = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));

            OBJ_SCALAR obj_Ret;
            // A zero divisor gives 0 and not an exception. The sign follows the dividend, so -7
            // mod 3 is -1.
            OBJ_SCALAR.OBJOP_CREATE(
                                    nRop2 != 0 ? nRop1 % nRop2 : 0,
                                    out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - Scalar

        public static void corecp_function_mtime(CCpClient cpClient,
                                                 OBJ_BASECLASS[] args,
                                                 out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR obj_Ret;

            // Environment.TickCount counts milliseconds since system start as an int, so it turns
            // negative after about 24.9 days of uptime.
            OBJ_SCALAR.OBJOP_CREATE(Environment.TickCount, out obj_Ret);

            cpResult = obj_Ret;
        }

        #endregion

        #region Function - Scalar Requests About Scalar Variable
 
        //******************************************
        //*	Name: ScalarNum 

        //*	Description: 	This function is a special instance of length() that always returns 1, used with scalar var.
        //******************************************/

        public static void ScalarNum(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR obj_Ret;
            // The argument is not read, so the result is the same for any scalar.
            OBJ_SCALAR.OBJOP_CREATE(1, out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - String Requests About String Variable

        //******************************************
        //*	Name: StringNum 

        //*	Description: 	This function is a special instance of length() that always returns 1, used with string var.
        //******************************************/

        public static void StringNum(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR obj_Ret;
            // The argument is not read, so the result is the same for any string.
            OBJ_SCALAR.OBJOP_CREATE(1, out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - ScalarArray Requests About ScalarArray Variable
        //******************************************
        //*	Name: ScalarArrayNum 

        //*	Description: 	This function is a special instance of length() that returns the number of elements in scalararray, used with scalararray var.
        //******************************************/

        public static void ScalarArrayNum(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR obj_Ret;
            // Argument 1 must be a scalar array, since the cast throws for any other type.
            OBJ_SCALAR.OBJOP_CREATE(((OBJ_SCALARARRAY)(object)(OBJ_BASECLASS.CP_PARAM(args, 1))).nElements, out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - StringArray Requests About StringArray Variable

        //******************************************
        //*	Name: StringArrayNum 

        //*	Description: 	This function is a special instance of length() that returns the number of elements in stringarray, used with stringarray var.
        //******************************************/

        public static void StringArrayNum(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR obj_Ret;
            // Argument 1 must be a string array, since the cast throws for any other type.
            OBJ_SCALAR.OBJOP_CREATE(((OBJ_STRINGARRAY)(object)(OBJ_BASECLASS.CP_PARAM(args, 1))).nElements, out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - constant

        /// <summary>
        /// Raises argument 1 to the power of argument 2 with Math.Pow, so 2 and 10 give 1024.
        /// </summary>
        public static void corecp_function_pow(CCpClient cpClient,
                                               OBJ_BASECLASS[] args,
                                               out OBJ_BASECLASS cpResult)
        {
            var dParam1 = OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            var dParam2 = OBJ_SCALAR.CP_SCALARPARAM(args, 2);

            double dResult;
            try
            {
                dResult = Math.Pow(dParam1, dParam2);
            }
            catch (InvalidOperationException)
            {
                throw new CommandProcessorException("ERR_CP_INVALID_POW_FUNCTION_ARG",
                                                    String.Format(Resources.ERR_CP_INVALID_POW_FUNCTION_ARG, dParam1,
                                                                  dParam2));
            }

            OBJ_SCALAR obj_Ret;

            OBJ_SCALAR.OBJOP_CREATE(dResult, out obj_Ret);
            cpResult = obj_Ret;
        }
     
        #endregion

        #region Function - no args

        /// <summary>
        /// Returns the next value from the module's rand instance, so successive calls in a session
        /// draw from one shared sequence.
        /// </summary>
        public static void corecp_function_rand(CCpClient cpClient,
                                                OBJ_BASECLASS[] args,
                                                out OBJ_BASECLASS result)
        {
            OBJ_SCALAR obj_Ret;
            OBJ_SCALAR.OBJOP_CREATE((cpClient.DORMEREXModule as CommandProcessorEx).CPCmd_RAND(), out obj_Ret);
            result = obj_Ret;
        }

        private double CPCmd_RAND()
        {
            return this.rand.Next();
        }

        #endregion

        #region Function - SS

        /// <summary>
        /// Returns the 1-based position of the last occurrence of argument 2 in argument 1, or 0 if
        /// there is none. Unlike instr this search ignores case, so "aXbx" and "x" give 4.
        /// </summary>
        public static void corecp_function_reverseinstr(CCpClient cpClient,
                                                        OBJ_BASECLASS[] args,
                                                        out OBJ_BASECLASS cpResult)
        {
            // read string args
            var strString = OBJ_STRING.CP_STRINGPARAM(args, 1);
            var strSearchString = OBJ_STRING.CP_STRINGPARAM(args, 2);

            //	Function body
            double dResult = strString.LastIndexOf(strSearchString, strString.Length - 1,
                                                   StringComparison.CurrentCultureIgnoreCase) + 1;

            OBJ_SCALAR obj_Ret;

            OBJ_SCALAR.OBJOP_CREATE(dResult, out obj_Ret);
            cpResult = obj_Ret;
        }
        #endregion

        #region Function - D

        /// <summary>
        /// Rounds argument 1 to an integer, with halves going to the even neighbour, so 2.5 gives 2
        /// and 3.5 gives 4.
        /// </summary>
        public static void corecp_function_round(CCpClient cpClient,
                                                 OBJ_BASECLASS[] args,
                                                 out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR obj_Ret;

            OBJ_SCALAR.OBJOP_CREATE(
                                    Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1)),
                                    out obj_Ret);
            cpResult = obj_Ret;
        }

        #endregion

        #region Function - Scalar Requests About Scalar Variable

        //******************************************
        //*	Name: ScalarMatrixRows 

        //*	Description: 	This function is a special instance of length() that returns the number of rows of matrix.
        //******************************************/
        public static void ScalarMatrixRows(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR obj_Ret;
            // The matrix is read from args[0] directly, not through CP_PARAM at index 1 as the
            // other count functions do.
            OBJ_SCALAR.OBJOP_CREATE(((OBJ_SCALARMATRIX)(object)(args[0])).NumRows, out obj_Ret);
            cpResult = obj_Ret;
        }
        #endregion

        #region Function - adjust scalar array elt (for mobile)


        /// <summary>
        /// Stores the scalar in args[0] into the array in args[1] at the 1-based index in args[2],
        /// and returns args[0] itself as the result.
        /// </summary>
        public static void ScalarArrayEltAssign(CCpClient cpClient,
                                                OBJ_BASECLASS[] args,
                                                out OBJ_BASECLASS cpResult)
        {
            // Declare and read in call-by-val parameters
            Int32 scIndex = (Int32)((OBJ_SCALAR)(args[2])).Value - 1;

            // The index cast truncates, so an index of 2.9 becomes 2 and writes element [1].
            // Out-of-range indexes raise ERR_CP_ARRAY_BOUNDS, reporting the 1-based number.
            OBJ_SCALARARRAY scArray = (OBJ_SCALARARRAY)(object)args[1];

            // Range check
            if (scIndex < 0 || scIndex >= scArray.nElements)
                throw new CommandProcessorException("ERR_CP_ARRAY_BOUNDS",
                                                    String.Format(Resources.ERR_CP_ARRAY_BOUNDS, scIndex + 1));

            scArray[scIndex] = ((OBJ_SCALAR)args[0]).Value;

            // The result is the same object as the assigned value, not a copy made here.
            cpResult = args[0];
        }
        #endregion
    }
    
}
