using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Globalization;

namespace Agilent.MassSpectrometry.MSDChem
{
	/// <summary>
	/// Methods that operate on methods.
	/// </summary>
	public class Method
    {
        // The profile calls, done by the managed PrivateProfile reader and writer.
        public static uint GetPrivateProfileInt(string lpAppName,
                                                       string lpKeyName,
                                                       int lpDefault,
                                                       string lpFileName) => PrivateProfile.GetInt(lpAppName, lpKeyName, lpDefault, lpFileName);

        public static uint GetPrivateProfileString(string lpAppName,
                                                          string lpKeyName,
                                                          string lpDefault,
                                                          StringBuilder lpReturnedString,
                                                          int nSize,
                                                          string lpFileName) => PrivateProfile.GetString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);

        public static uint WritePrivateProfileString(string lpApplicationName,
                                                            string lpKeyName,
                                                            string lpString,
                                                            string lpFileName) => PrivateProfile.WriteString(lpApplicationName, lpKeyName, lpString, lpFileName);

        public static uint GetPrivateProfileString(string lpAppName,
                                                          string lpKeyName,
                                                          string lpDefault,
                                                          [In, Out] char[] lpReturnedString,
                                                          uint nSize,
                                                          string lpFileName) => PrivateProfile.GetString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);

        private static bool WritePrivateProfileSection(string lpAppName, string lpString, string lpFileName) => PrivateProfile.WriteSection(lpAppName, lpString, lpFileName);

        private static uint GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, uint nSize, string lpFileName) => PrivateProfile.GetSection(lpAppName, lpReturnedString, nSize, lpFileName);
        #region Acq.* helper functions

        #region Method.MSDChem.ini functions

        public static string GetAuditTrailFileName(string rstrMethodLocator)
        {
            // The file name is joined to the locator as given; unlike the item accessors, this
            // does not enforce the ".M" extension or strip trailing separators.
            return System.IO.Path.Combine(rstrMethodLocator, "CumulativeAuditTrail.xml");
        }

        #endregion

        /// <summary>
        /// Reads requested acq.ctl item from current method.
        /// </summary>
        /// <param name="rstrMethodLocator">File path for current method.</param>
        /// <param name="acqCtlPathComponents">Tokens of a path that locates an item with acq.ctl.</param>
        /// <param name="rstrResult">Method item requested.</param>
        /// <returns>True if operation succeeds, false otherwise.</returns>
        /// <remarks>For acq.ctl, the path is in the form "[Parameters]/ItemName".</remarks>
        static public bool GetAcqCtlItem(string rstrMethodLocator, string[] acqCtlPathComponents, out string rstrResult)
        {
            rstrResult = null;
            // Only the first token is used, as the key name; any later tokens are ignored.
            if (1 > acqCtlPathComponents.Length)
            {
                return false;
            }

            string section = acqCtlPathComponents[0];
            string path = System.IO.Path.Combine(rstrMethodLocator, "acq.ctl");

            StringBuilder resultBuilder = new StringBuilder(256);
            // The item name is read as the key under the fixed [Parameters] section; the
            // 256-character buffer truncates longer values, and an absent key yields an empty
            // string with a false result.
            uint returnVal = GetPrivateProfileString("Parameters", section, String.Empty, resultBuilder, 256, path);
            rstrResult = resultBuilder.ToString();

            // GetPrivateProfileString returns the number of characters copied, so a key that
            // exists with an empty value also reports false.
            return (0 < returnVal);
        }

        /// <summary>
        /// Modifies requested acq.ctl item from current method.
        /// </summary>
        /// <param name="rstrMethodLocator">File path for current method.</param>
        /// <param name="acqCtlPathComponents">Tokens of a path that locates an item with acq.ctl.</param>
        /// <param name="rstrValue">String value to put in item.</param>
        /// <returns>True if operation succeeds, false otherwise.</returns>
        /// <remarks>For acq.ctl, the path is in the form "[Parameters]/ItemName".</remarks>
        static public bool SetAcqCtlItem(string rstrMethodLocator, string[] acqCtlPathComponents, string rstrValue)
        {
            if (1 > acqCtlPathComponents.Length)
            {
                return false;
            }

            string section = acqCtlPathComponents[0];
            string path = System.IO.Path.Combine(rstrMethodLocator, "acq.ctl");

            // WritePrivateProfileString creates the file, section or key when absent, so success
            // does not mean the item existed beforehand.
            uint returnVal = WritePrivateProfileString("Parameters", section, rstrValue, path);
            return (0 < returnVal);
        }

        /// <summary>
        /// Modifies requested acq.ctl item from current method.
        /// </summary>
        /// <param name="rstrMethodLocator">File path for current method.</param>
        /// <param name="acqCtlPathComponents">Tokens of a path that locates an item with acq.ctl.</param>
        /// <param name="i32Value">Integer value to put in item.</param>
        /// <returns>True if operation succeeds, false otherwise.</returns>
        /// <remarks>For acq.ctl, the path is in the form "[Parameters]/ItemName".</remarks>
        static public bool SetAcqCtlItem(string rstrMethodLocator, string[] acqCtlPathComponents, int i32Value)
        {
            if (1 > acqCtlPathComponents.Length)
            {
                return false;
            }

            string section = acqCtlPathComponents[0];
            string path = System.IO.Path.Combine(rstrMethodLocator, "acq.ctl");

            // The integer is written with the current culture's formatting, unlike the invariant
            // culture used for doubles.
            uint returnVal = WritePrivateProfileString("Parameters", section, i32Value.ToString(), path);
            return (0 < returnVal);
        }

        /// <summary>
        /// Reads requested acq.ms item from current method.
        /// </summary>
        /// <param name="rstrMethodLocator">File path for current method.</param>
        /// <param name="acqMSPathComponents">Tokens of a path that locates an item with acq.ms.</param>
        /// <param name="rstrResult">Method item requested.</param>
        /// <returns>True if operation succeeds, false otherwise.</returns>
        /// <remarks>For acq.ms, the path is in the form "[/Header,/MemoryLists/MemoryList(i),/DataAcquisition,/ScanSegments/ScanSegment(i),/SIMChannels/Trace(i)]/ItemName"</remarks>
        static public bool GetAcqMSItem(string rstrMethodLocator, string[] acqMSPathComponents, out string rstrResult)
        {
            rstrResult = null;
            // Token 0 is the file type ("acq.ms"), token 1 the section and token 2 the key, so at
            // least three tokens are required and any beyond the third are ignored.
            if (3 > acqMSPathComponents.Length)
            {
                return false;
            }

            // A locator such as "acq.ms/Header/ItemName" gives section "Header" and key
            // "ItemName".
            string sectionName = acqMSPathComponents[1];
            string keyName = acqMSPathComponents[2];

            string path = System.IO.Path.Combine(rstrMethodLocator, "acq.ms");

            StringBuilder resultBuilder = new StringBuilder(256);
            uint returnVal = GetPrivateProfileString(sectionName, keyName, String.Empty, resultBuilder, 256, path);
            rstrResult = resultBuilder.ToString();
            
            return (0 < returnVal);
        }

        /// <summary>
        /// Modifies requested acq.ms item from current method.
        /// </summary>
        /// <param name="rstrMethodLocator">File path for current method.</param>
        /// <param name="acqMSPathComponents">Tokens of a path that locates an item with acq.ms.</param>
        /// <param name="rstrItemValue">Value assigned to an item.</param>
        /// <returns>True if operation succeeds, false otherwise.</returns>
        /// <remarks>For acq.ms, the path is in the form "[/Header,/MemoryLists/MemoryList(i),/DataAcquisition,/ScanSegments/ScanSegment(i),/SIMChannels/Trace(i)]/ItemName"</remarks>
        static public bool SetAcqMSItem(string rstrMethodLocator, string[] acqMSPathComponents, string rstrItemValue)
        {
            if (3 > acqMSPathComponents.Length)
            {
                return false;
            }

            string sectionName = acqMSPathComponents[1];
            string keyName = acqMSPathComponents[2];

            string path = System.IO.Path.Combine(rstrMethodLocator, "acq.ms");

            uint errorCode = WritePrivateProfileString(sectionName, keyName, rstrItemValue, path);

            return (0 < errorCode);
        }

        #endregion

        #region Generic functions
        /// <summary>
        /// Removes an item from the current method.
        /// </summary>
        /// <param name="rstrMethodLocator">File path for current method.</param>
        /// <param name="rstrItemLocator">A string description path for a method item that references a value assigned to an item.</param>
        /// <returns>True if operation succeeds, false otherwise.</returns>
        static public bool RemoveItem(string rstrMethodLocator, string rstrItemLocator)
        {
            // Trailing separators are removed first so that GetExtension and ChangeExtension see
            // the folder name itself; with "X.M\" the extension would read as empty and ".M" would
            // be applied to the wrong name.
            while (rstrMethodLocator.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                rstrMethodLocator = rstrMethodLocator.Substring(0, rstrMethodLocator.Length - 1);
            }
            
            // If given method file does not end with .M, then we will append it.
            string ext = Path.GetExtension(rstrMethodLocator);
            // The comparison ignores case, so ".m" is kept; any other extension is replaced rather
            // than appended, so "Run.old" becomes "Run.M".
            if (0 != string.Compare(ext, ".M", true))
            {
                rstrMethodLocator = Path.ChangeExtension(rstrMethodLocator, ".M");
            }


            // Split always returns at least one element, so the length check below that only
            // requires one token never fails; the check for a second token is what rejects
            // locators without a '/'.
            String[] pathTokens = rstrItemLocator.Split(new char[] { '/' });
            bool bFirst;
            bool bSecond;
            if (pathTokens.Length > 0)
            {
                bFirst = true;
            }
            else
            {
                return false;
            }
            if (pathTokens.Length > 1)
            {
                bSecond = true;
            }
            else
            {
                return false;
            }
            String methodType;
            if (bFirst)
            {
                methodType = pathTokens[0];
            }
            else
            {
                return false;
            }

            // The file type token is matched without regard to case; RemoveItem handles only
            // acq.ctl and acq.ms, so method.ini items cannot be removed here.
            if (0 == String.Compare(methodType, "acq.ctl", true))
            {
                string[] pathComponents = new string[1];
                // After the length check above this always takes pathTokens[1], the key within
                // [Parameters].
                pathComponents[0] = (pathTokens.Length > 1) ? pathTokens[1] : String.Empty;
                return RemoveAcqCtlItem(rstrMethodLocator, pathComponents);
            }
            if (0 == String.Compare(methodType, "acq.ms", true))
            {
                return RemoveAcqMSItem(rstrMethodLocator, pathTokens);
            }
            return false;

        }

        /// <summary>
        /// Removes an acq.ctl item from the current method.
        /// </summary>
        /// <param name="rstrMethodLocator">File path for current method.</param>
        /// <param name="acqCtlPathComponents">Tokens of a path that locates an item with acq.ctl.</param>
        /// <returns>True if operation succeeds, false otherwise.</returns>
        /// <remarks>For acq.ctl, the path is in the form "[Parameters]/ItemName".</remarks>
        static private bool RemoveAcqCtlItem(string rstrMethodLocator, string[] acqCtlPathComponents)
        {
            if (1 > acqCtlPathComponents.Length)
            {
                return false;
            }

            string section = acqCtlPathComponents[0];
            string path = System.IO.Path.Combine(rstrMethodLocator, "acq.ctl");

            // Passing a null value makes the profile API delete the key; the result does not
            // reveal whether the key existed before.
            return (0 != WritePrivateProfileString("Parameters", section, null, path));

        }

        /// <summary>
        /// Removes an acq.ms item from the current method.
        /// </summary>
        /// <param name="rstrMethodLocator">File path for current method.</param>
        /// <param name="acqMSPathComponents">Tokens of a path that locates an item with acq.ms.</param>
        /// <returns>True if operation succeeds, false otherwise.</returns>
        /// <remarks>For acq.ms, the path is in the form "[/Header,/MemoryLists/MemoryList(i),/DataAcquisition,/ScanSegments/ScanSegment(i),/SIMChannels/Trace(i)]/ItemName"</remarks>
        static private bool RemoveAcqMSItem(string rstrMethodLocator, string[] acqMSPathComponents)
        {
            int nTokenCount = acqMSPathComponents.Length;
            if (2 > nTokenCount)
            {
                return false;
            }

            uint errorCode;
            string path = System.IO.Path.Combine(rstrMethodLocator, "acq.ms");
            // Two tokens address a whole section, three address one key; any other count is
            // rejected.
            if (2 == nTokenCount) // Removes complete section from given method
            {
                string sectionName = acqMSPathComponents[1];
                // The section is read only to learn whether it has any content; the 10-character
                // request fits inside the 20-byte buffer, whose contents are discarded.
                IntPtr ss = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(20);
                // The return value counts characters copied, so any non-empty section gives a
                // non-zero result even though it is cut short at the requested size.
                errorCode = GetPrivateProfileSection(sectionName, ss, 10, path);
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ss);
                // A zero return means the section is absent or empty, and in that case nothing is
                // written and false is returned.
                if (0 == errorCode)
                {
                    return false;
                }
                // Writing an empty string with WritePrivateProfileSection replaces every key in
                // the section, leaving the section header in place.
                return WritePrivateProfileSection(sectionName, String.Empty, path);
            }
            else if (3 == nTokenCount) // Removes key from given section in given method
            {
                StringBuilder tempValue = new StringBuilder(256);
                // The key is read first so that removing an absent key, or one whose value is
                // empty, reports false instead of the unconditional success the delete would give.
                errorCode = GetPrivateProfileString(acqMSPathComponents[1], acqMSPathComponents[2], String.Empty, tempValue, 256, path);
                if (0 == errorCode)
                {
                    return false;
                }
                // A null value deletes just this key and leaves the rest of the section intact.
                return (0 != WritePrivateProfileString(acqMSPathComponents[1], acqMSPathComponents[2], null, path));
            }
            return false;
        }



        /// <summary>
        /// Reads requested method item from current method.
        /// </summary>
        /// <param name="rstrMethodLocator">File path for current method.</param>
        /// <param name="rstrItemLocator">A string description path for a method item that references a value assigned to an item.</param>
        /// <param name="rstrResult">Method item requested.</param>
        /// <returns>True if operation succeeds, false otherwise.</returns>
        static public bool GetString(string rstrMethodLocator, string rstrItemLocator, out string rstrResult)
        {
            // rstrResult stays null on every early failure return.
            rstrResult = null;
            while (rstrMethodLocator.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                rstrMethodLocator = rstrMethodLocator.Substring(0, rstrMethodLocator.Length - 1);
            }

            // If given method file does not end with .M, then we will append it.
            string ext = Path.GetExtension(rstrMethodLocator);
            if (0 != string.Compare(ext, ".M", true))
            {
                rstrMethodLocator = Path.ChangeExtension(rstrMethodLocator, ".M");
            }

            #region Extract first 2 tokens
            String[] pathTokens = rstrItemLocator.Split(new char[] { '/' });
            bool bFirst;
            bool bSecond;
            if (pathTokens.Length > 0)
            {
                bFirst = true;
            }
            else
            {
                return false;
            }
            if (pathTokens.Length > 1)
            {
                bSecond = true;
            }
            else
            {
                return false;
            }
            String methodType;
            if (bFirst)
            {
                methodType = pathTokens[0];
            }
            else
            {
                return false;
            }
            #endregion

            #region Extract token and dispatch to appropriate method file reader

            if (0 == String.Compare(methodType, "acq.ctl", true))
            {
                string[] pathComponents = new string[1];
                pathComponents[0] = (pathTokens.Length > 1) ? pathTokens[1] : String.Empty;
                return GetAcqCtlItem(rstrMethodLocator, pathComponents, out rstrResult);
            }
            if (0 == String.Compare(methodType, "acq.ms", true))
            {
                return GetAcqMSItem(rstrMethodLocator, pathTokens, out rstrResult);
            }

            // Unlike the other types, method.ini takes its section from token 1 and its key from
            // token 2, and a missing key token becomes an empty string.
            if (0 == String.Compare(methodType, "method.ini", true))
            {
                string[] pathComponents = new string[2];
                // pathTokens.Length is at least 2 at this point, so only the key token can be
                // absent.
                pathComponents[0] = (pathTokens.Length > 1) ? pathTokens[1] : String.Empty;
                pathComponents[1] = (pathTokens.Length > 2) ? pathTokens[2] : String.Empty;
                return GetMethodIniItem(rstrMethodLocator, pathComponents, out rstrResult);
            }

            #endregion

            // Any unrecognised file type fails with rstrResult still null.
            return false;
        }

        /// <summary>
        /// Modifies requested method item from current method.
        /// </summary>
        /// <param name="rstrMethodLocator">File path for current method.</param>
        /// <param name="rstrItemLocator">A string description path for a method item that references a value assigned to an item.</param>
        /// <param name="strItemValue">Value assigned to an item.</param>
        /// <returns>True if operation succeeds, false otherwise.</returns>
        static public bool SetString(string rstrMethodLocator, string rstrItemLocator, string strItemValue)
        {
            while (rstrMethodLocator.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                rstrMethodLocator = rstrMethodLocator.Substring(0, rstrMethodLocator.Length - 1);
            }

            // If given method file does not end with .M, then we will append it.
            string ext = Path.GetExtension(rstrMethodLocator);
            if (0 != string.Compare(ext, ".M", true))
            {
                rstrMethodLocator = Path.ChangeExtension(rstrMethodLocator, ".M");
            }

            #region Extract first 2 tokens
            String[] pathTokens = rstrItemLocator.Split(new char[] { '/' });
            bool bFirst;
            bool bSecond;
            if (pathTokens.Length > 0)
            {
                bFirst = true;
            }
			else
			{
				return false;
			}
			if (pathTokens.Length > 1)
			{
				bSecond = true;
			}
			else
			{
				return false;
			}
			String methodType;
			if (bFirst)
			{
				methodType = pathTokens[0];
			}
			else
			{
				return false;
			}
            #endregion

			#region Extract token and dispatch to appropriate method file reader

			if (0 == String.Compare(methodType, "acq.ctl", true))
            {
                string[] pathComponents = new string[1];
                pathComponents[0] = (pathTokens.Length > 1) ? pathTokens[1] : String.Empty;
                return SetAcqCtlItem(rstrMethodLocator, pathComponents, strItemValue);
            }
            if (0 == String.Compare(methodType, "acq.ms", true))
            {
                return SetAcqMSItem(rstrMethodLocator, pathTokens, strItemValue);
            }
            // Only acq.ctl and acq.ms can be written; a method.ini locator returns false without
            // writing anything.
            return false;

            #endregion
        }

        /// <summary>
		/// Reads an integer item from the given method file and magnitude.
		/// </summary>
		/// <param name="rstrMethodLocator">File path for current method.</param>
		/// <param name="rstrItemLocator">A string description path for a method item that references a value assigned to an item.</param>
		/// <param name="pi32Result">Integer value associated with method item requested.</param>
		/// <returns>True if operation succeeds, false otherwise.</returns>
		static public bool MSDChemGetMethodInteger(string rstrMethodLocator,
                                                  string rstrItemLocator,
                                                  out int pi32Result)
		{
            pi32Result = 0;
			string valueStr;
			bool bRet = GetString(rstrMethodLocator, rstrItemLocator, out valueStr);
			if (bRet) {
				// TryParse uses the current culture, while the scalar reader uses the invariant
				// culture; on a failed parse the result is set to 0.
				bRet = Int32.TryParse(valueStr, out pi32Result);
			}
			return bRet;
		}

		/// <summary>
		/// Reads a double item from the given method file and magnitude.
		/// </summary>
		/// <param name="rstrMethodLocator">File path for current method.</param>
		/// <param name="rstrItemLocator">A string description path for a method item that references a value assigned to an item.</param>
		/// <param name="pdResult">Double value associated with method item requested.</param>
		/// <returns>True if operation succeeds, false otherwise.</returns>
		static public bool MSDChemGetMethodScalar(string rstrMethodLocator, string rstrItemLocator, out double pdResult)
		{
            pdResult = 0;
            string valueStr;
			bool bRet = GetString(rstrMethodLocator, rstrItemLocator, out valueStr);
			if (bRet) {
				// With NumberStyles.Number, exponent notation such as "1E-05" is not accepted,
				// even though values written by MSDChemSetMethodScalar can take that form.
				bRet = double.TryParse(valueStr, NumberStyles.Number, CultureInfo.InvariantCulture.NumberFormat, out pdResult);
			}
			return bRet;
		}

		/// <summary>
		/// Modifies a double item in the current method and magnitude.
		/// </summary>
		/// <param name="rstrMethodLocator">File path for current method.</param>
		/// <param name="rstrItemLocator">A string description path for a method item that references a value assigned to an item.</param>
		/// <param name="dItemValue">Value assigned to item modified.</param>
		/// <returns>True if operation succeeds, false otherwise.</returns>
		static public bool MSDChemSetMethodScalar(string rstrMethodLocator,
																	 string rstrItemLocator,
																	 double dItemValue)
		{
			// The invariant culture keeps '.' as the decimal separator whatever the machine
			// locale, so 1.5 is always stored as "1.5" and never as "1,5".
			String strItemValue = dItemValue.ToString(CultureInfo.InvariantCulture.NumberFormat);
			return SetString(rstrMethodLocator, rstrItemLocator, strItemValue);
		}

		/// <summary>
		/// Reads requested method.ini item from current method.
		/// </summary>
		/// <param name="strMethodLocator">File path for current method.</param>
		/// <param name="acqCtlPathComponents">Tokens of a path that locates an item with method.ini.</param>
		/// <param name="rstrResult">Method item requested.</param>
		/// <returns>True if operation succeeds, false otherwise.</returns>
		/// <remarks>For method.ini, the path is in the form "[Parameters]/ItemName".</remarks>
		static private bool GetMethodIniItem(string strMethodLocator, string[] acqCtlPathComponents, out string rstrResult)
		{
			rstrResult = null;
			// Callers always pass exactly two components, a section and a key.
			if (2 != acqCtlPathComponents.Length)
			{
				return false;
			}

            string section = acqCtlPathComponents[0];
            string key = acqCtlPathComponents[1];
            string path = System.IO.Path.Combine(strMethodLocator, "method.ini");

            StringBuilder sb = new StringBuilder(256);
            // Unlike acq.ctl, the section here is given by the caller and is not fixed to
            // [Parameters]; values longer than the 256-character buffer are truncated.
            uint returnVal = GetPrivateProfileString(section, key, String.Empty, sb, 256, path);

            rstrResult = sb.ToString();
			
            return (0 < returnVal);
        }

        #endregion
    }
}
