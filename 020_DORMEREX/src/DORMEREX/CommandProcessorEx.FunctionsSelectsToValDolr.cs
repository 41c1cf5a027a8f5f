/*
 * Implements the command processor's script functions and the helpers they rely on. Every public
 * static function has the same shape: it reads typed values from the argument array, validates
 * them, and returns a new scalar or string object through cpResult. Array, matrix and string
 * subscripts arrive 1-based and are shifted to 0-based before any bounds check. The two
 * setinistring functions pass through _WritePrivateProfileString, which picks the XML writer or
 * the plain INI writer by file name. An empty file name falls back to the lazily cached
 * IniFileFullPathName. The remaining functions cover math, string comparison, time text, number
 * parsing, help paths and localized file lookup.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Microsoft.Win32.SafeHandles;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MSDrivers.CommonMessageBoxProvider;
using global::CommandProcessorEx;
using Properties = global::CommandProcessorEx.Properties;

namespace DORMEREX
{
    /*-----------------------------------------------------------------------------------*/
    public partial class CommandProcessorEx : IDisposable
    {
        #region Array cp functions   (moved from mscorel.dll. top func registered ScalarArraySelect)
        /// <summary>
        /// function returns an element of an array of scalars
        /// </summary>
        public static void ScalarArrayScalarSelect(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
                // Set first because the language requires the out parameter to be assigned; a
                // caller only sees the null if an exception leaves the method.
                cpResult = null;
                OBJ_SCALARARRAY psca = (OBJ_SCALARARRAY)OBJ_BASECLASS.CP_PARAM(args, CommandProcessor.CP_ARG_FIRST);
                // Script indices are 1-based. The cast truncates toward zero, so an argument of
                // 2.7 becomes 2 and then index 1. An argument of 0 becomes -1 and fails the check
                // below.
                int index = (int)OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_SECOND)-1;
                // The error reports index+1, the truncated 1-based value the script supplied, not
                // the raw argument.
                if (index < 0 || index >= psca.nElements)
                    throw new CommandProcessorException(CommandProcessor.ERR_CP_ARRAY_BOUNDS, string.Format(Properties.Resources.ERR_CP_ARRAY_BOUNDS,index+1));
                OBJ_SCALAR result;
                // Copies the element's value into a new scalar object rather than returning the
                // array's storage.
                OBJ_SCALAR.OBJOP_CREATE(psca[index], out result);
                cpResult = result;
            }         


        /// <summary>
        /// cp function assigns value of a single scalar to an element of a matrix of scalars
        /// </summary>
        public static void ScalarMatrixEltAssign(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
                // Argument layout is value first, matrix second, row third, column fourth, all
                // 1-based; truncation works as in ScalarArrayScalarSelect.
                int row = (int)OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_THIRD) - 1;
                int col = (int)OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_FOURTH)-1 ;
            OBJ_SCALARMATRIX psca = (OBJ_SCALARMATRIX)OBJ_BASECLASS.CP_PARAM(args, CommandProcessor.CP_ARG_SECOND);
            
            // Rows and columns are checked separately. Both raise ERR_CP_ARRAY_BOUNDS with the
            // matrix message, carrying whichever 1-based number was out of range.
            if (row < 0 || row >= psca.NumRows)
                     throw new CommandProcessorException(CommandProcessor.ERR_CP_ARRAY_BOUNDS,
                         string.Format(Properties.Resources.ERR_CP_MATRIX_ARRAY_BOUNDS,row+1));
            if (col < 0 || col >= psca.NumColumns)
                     throw new CommandProcessorException(CommandProcessor.ERR_CP_ARRAY_BOUNDS,
                         string.Format(Properties.Resources.ERR_CP_MATRIX_ARRAY_BOUNDS,col+1));
                // Writes into the matrix object passed as the second argument, so the caller's
                // matrix changes in place.
                psca[row, col] = OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_FIRST);
                // The result is the first argument, the assigned value, not the matrix; an
                // assignment expression therefore evaluates to the value stored.
                cpResult = args[0];
            
        }      


        /// <summary>
        /// good for getting values of a matrix of scalars
        /// </summary>
        public static void ScalarMatrixScalarSelect(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
                cpResult = null;
                // Argument layout for reads is matrix first, row second, column third, unlike the
                // assign function where the matrix is second.
                int row = (int)OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_SECOND) - 1;
                int col = (int)OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_THIRD) - 1;
                OBJ_SCALARMATRIX psca = (OBJ_SCALARMATRIX)OBJ_BASECLASS.CP_PARAM(args, CommandProcessor.CP_ARG_FIRST);
                if (row < 0 || row >= psca.NumRows)
                    throw new CommandProcessorException(CommandProcessor.ERR_CP_ARRAY_BOUNDS,
                        string.Format(Properties.Resources.ERR_CP_MATRIX_ARRAY_BOUNDS,row+1));
                if (col < 0 || col >= psca.NumColumns)
                    throw new CommandProcessorException(CommandProcessor.ERR_CP_ARRAY_BOUNDS,
                        string.Format(Properties.Resources.ERR_CP_MATRIX_ARRAY_BOUNDS,col+1));
                OBJ_SCALAR result;
                OBJ_SCALAR.OBJOP_CREATE(psca[row, col], out result);
                cpResult = result;
            }         


        #endregion  //Array cp functions    (moved from mscorel.dll)

        
        #region Function: getinistring/_setinistring

        /// <summary>
        /// function: corecp_function_setinistring-
        /// Usage:  setinistring(default, "application", "key", "value")
        /// Usage:  setinistring(file,    "application", "key", "value")
        ///         setinistring(file, "application/context", "key", "value")
        ///         setinistring(default, "application", "key")
        /// Usage:  setinistring(default, "application/context", "key", "value")
        ///         setinistring(file, "application/context", "key")
        /// Will ERASE the key, if the value is an empty string.
        /// Will ERASE the entire application, if the key is an empty string.
        public static void corecp_function_setinistring(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx c = cpClient.DORMEREXModule as CommandProcessorEx;
            // The nested conditions throw only when full compliance mode is on and no macro is
            // running; outside compliance mode the function works from any context.
            if (FullComplianceMode())
                if (!cp.IsMacroRunning())
                    throw new CommandProcessorException(CommandProcessor.ERR_CP_MACRO_ONLY,
                        Properties.Resources.ERR_CP_MACRO_ONLY);

            string fileName    = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_FIRST);
            string application = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_SECOND);
            string key         = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_THIRD);
            string value       = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_FOURTH);
            
            // An empty file name selects the default INI file; its path is resolved on first use
            // and cached by IniFileFullPathName.
            if (0 == fileName.Length)
                fileName = c.IniFileFullPathName;

            uint status;
            // The empty-string rules become nulls here: an empty key passes a null key name, which
            // makes the XML writer remove the whole section. The XML attribute name is fixed to
            // "value" in this function.
            if (key.Length == 0)
            {
                status = _WritePrivateProfileString(application, null, "value", value, fileName);
            }
            else if (value.Length == 0)
            {
                // An empty value passes null data, which makes the XML writer delete the "value"
                // attribute of that item while leaving the item element itself in place.
                status = _WritePrivateProfileString(application, key, "value", null, fileName);
            }
            else
            {
                status = _WritePrivateProfileString(application, key, "value", value, fileName);
            }

            OBJ_SCALAR result;
            // The status is returned to the script as a number; from the XML path it is always 1.
            OBJ_SCALAR.OBJOP_CREATE(status, out result);
            cpResult = result;
        }             


        /// <summary>
        /// function: corecp_function_setinistring_Value-
        /// Usage:  setinistring(default, "application", "key", "valueName", "valueData")
        /// Usage:  setinistring(file,    "application", "key", "valueName", "valueData")
        ///         setinistring(file, "application/context", "key", "valueName", "valueData")
        ///         setinistring(default, "application", "key", "valueName")
        /// Usage:  setinistring(default, "application/context", "key", "valueName", "valueData")
        ///         setinistring(file, "application/context", "key", "valueName")
        /// Will ERASE the key=valueName, if the valueData is an empty string.
        /// Will ERASE the "the entire application", if the key is an empty string.
        public static void corecp_function_setinistring_Value(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx c = cpClient.DORMEREXModule as CommandProcessorEx;
            // Same compliance gate as corecp_function_setinistring: it refuses only when
            // compliance mode is on and no macro is running.
            if (FullComplianceMode())
                if (!cp.IsMacroRunning())
                    throw new CommandProcessorException(CommandProcessor.ERR_CP_MACRO_ONLY,
                        Properties.Resources.ERR_CP_MACRO_ONLY);

            string fileName      = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_FIRST);
            string application   = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_SECOND);
            string key           = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_THIRD);
            string valueName     = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_FOURTH);
            string valueData     = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_FIFTH);

            if (0 == fileName.Length)
                fileName = c.IniFileFullPathName;

            uint status;
            // Mirrors corecp_function_setinistring, but the caller chooses the attribute name
            // (valueName) instead of the fixed "value". For example, setinistring(file, "app",
            // "k", "color", "") deletes only the color attribute of item k.
            if (key.Length == 0)
            {
                status = _WritePrivateProfileString(application, null, valueName, valueData, fileName);
            }
            else if (valueData.Length == 0)
            {
                status = _WritePrivateProfileString(application, key, valueName, null, fileName);
            }
            else
            {
                status = _WritePrivateProfileString(application, key, valueName, valueData, fileName);
            }

            OBJ_SCALAR result;
            OBJ_SCALAR.OBJOP_CREATE(status, out result);
            cpResult = result;
        }        
        

        /// <returns>Return zero if successful, non-zero if error occurred</returns>
        private static uint _WritePrivateProfileString(string applicationName, string keyName,
            string valueName, string valueData, string fileName)
        {
            uint status;
            // The file name alone decides the format; the XML path uses all five parts.
            if (IsXMLFileName(fileName))
            {
                status = WriteXMLProfileString(applicationName, keyName, valueName, valueData,fileName);
            }
            else
            {
                // The INI branch never receives valueName, so in the _Value variant the value name
                // has no effect on plain INI files.
                status = WritePrivateProfileString(applicationName,
                    keyName, valueData, fileName);
            }
            return status;
        }

        
        /// <summary>
        /// Forwards with bWriteContents false, so only the section, attribute and erase branches
        /// below can run.
        /// </summary>
        static uint WriteXMLProfileString(string applicationName, string keyName,string valueName, 
            string valueData, string fileName)
        {
            return WriteXMLProfileString(applicationName, keyName, valueName, valueData, false,fileName);
        }

        /// <summary>
        /// This is the INI over the Agilent-Style XML version of the private ini file
        /// </summary>
        public static uint WriteXMLProfileString(string applicationName, string keyName, string attributeName, 
            string attributeValue, bool bWriteContents, string fileName)       
        {
            // With a null XmlResolver, the load below does not fetch external DTDs or entities.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;

            // A missing file is first created as a skeleton with an inifile root, so the load
            // below always has a document to read.
            if (!(System.IO.File.Exists(fileName)))
            {
                CreateNewIniXml(fileName);
            }

            // The reader is disposed at the end of this block, before Save rewrites the same file
            // at the end of the method.
            using (StreamReader sw = File.OpenText(fileName))
            {
                xmlDoc.Load(sw);

 
                XmlNode rootNode = xmlDoc.SelectSingleNode("/inifile");     

                // Sections are inikey elements directly under inifile, matched by their name
                // attribute.
                string path = String.Format("/inifile/inikey[@name='{0}']", applicationName);
                XmlNode sectionNode = xmlDoc.SelectSingleNode(path);
                
                // A missing section is created even on the erase-section path. In that case the
                // next branches remove it again, so erasing an absent section leaves the file
                // unchanged apart from being re-saved.
                if (sectionNode == null) // inikey
                {
                    sectionNode = xmlDoc.CreateNode(XmlNodeType.Element, "inikey", null);

                    XmlAttribute sectionAttribute = xmlDoc.CreateAttribute("name");
                    sectionAttribute.Value = applicationName;

                    sectionNode.Attributes.Append(sectionAttribute);
                    rootNode.AppendChild(sectionNode);
                }


                // The item is searched only inside this section. With a null keyName,
                // String.Format inserts an empty string, and the lookup result is not used on that
                // path.
                path = String.Format("iniitem[@name='{0}']", keyName);
                XmlNode itemNode = sectionNode.SelectSingleNode(path);
                // bWriteContents is checked before the erase cases, so it takes precedence over a
                // null key or null value.
                if (bWriteContents)
                {
                    itemNode.Value = attributeValue;
                }
                else if (keyName == null)
                {
                    // Removes the section element together with all of its iniitem children.
                    sectionNode.ParentNode.RemoveChild(sectionNode);
                }
                else if (attributeValue == null)
                {
                    // Deleting an attribute that is absent, or on an item that does not exist, is
                    // a no-op; the file is still saved.
                    if (itemNode != null && itemNode.Attributes[attributeName] != null)
                        itemNode.Attributes.Remove(itemNode.Attributes[attributeName]);
                }
                else
                {
                    // An existing attribute is overwritten and a new one is appended, so repeated
                    // writes never create duplicate attributes on one item.
                    if (itemNode != null)
                    {
                        if (itemNode.Attributes[attributeName] != null)
                        {
                            itemNode.Attributes[attributeName].Value = attributeValue;
                        }
                        else
                        {
                            XmlAttribute itemAttribute = xmlDoc.CreateAttribute(attributeName);
                            itemAttribute.Value = attributeValue;
                            itemNode.Attributes.Append(itemAttribute);
                        }
                    }
                    else
                    {
                        // A new item has the shape <iniitem name="key" attributeName="data"/> and
                        // is appended at the end of its section.
                        XmlNode keyItem = xmlDoc.CreateNode(XmlNodeType.Element, "iniitem", null);
                    
                        XmlAttribute itemAttribute = xmlDoc.CreateAttribute("name");
                        itemAttribute.Value = keyName;
                        keyItem.Attributes.Append(itemAttribute);

                        itemAttribute = xmlDoc.CreateAttribute(attributeName);
                        itemAttribute.Value = attributeValue;
                        keyItem.Attributes.Append(itemAttribute);
                                        
                        sectionNode.AppendChild(keyItem);
                    }
                }

            }
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            // Exceptions from Save propagate to the script function rather than being turned into
            // a status value.
            xmlDoc.Save(fileName);     // ALWAYS returns nothing.
            return 1;   //  For now, ALWAYS return success
        }

        /// <summary>
        /// Builds a new file holding an XML declaration, an inifile root and one SampleKey section
        /// whose timeCreated item records the creation time.
        /// </summary>
        private static void CreateNewIniXml(string xmlFileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // FileMode.CreateNew throws IOException if the file already exists, so this is only
            // called after the File.Exists check in WriteXMLProfileString.
            FileStream xmlStream = new FileStream(xmlFileName,
                FileMode.CreateNew, FileAccess.Write, FileShare.None);

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);

            XmlElement root = xmlDoc.CreateElement("inifile");
            // DocumentElement is still null at this point, and InsertBefore with a null reference
            // node appends; the declaration therefore becomes the first child, ahead of the root
            // appended next.
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
            xmlDoc.AppendChild(root);
            // The timestamp is written with DateTime.ToString in the current culture, so its text
            // format depends on the machine's settings.
            CreateIniXmlKey("SampleKey", xmlDoc, "timeCreated", DateTime.Now.ToString());

            xmlDoc.Save(xmlStream);
            xmlStream.Close();
        }

        /// <summary>
        /// Produces &lt;inikey name="keyName"&gt;&lt;iniitem name="newValueName"
        /// value="newValueData"&gt;comment for newValueName&lt;/iniitem&gt;&lt;/inikey&gt; and puts
        /// it before any existing sections.
        /// </summary>
        private static void CreateIniXmlKey(string keyName, XmlDocument xmlDoc, string newValueName,
            string newValueData)
        {
            XmlElement newKeyElement = xmlDoc.CreateElement("inikey");
            newKeyElement.SetAttribute("name", keyName);
            // Requires a document element, which is why CreateNewIniXml appends the root before
            // calling this method.
            xmlDoc.DocumentElement.PrependChild(newKeyElement);
            XmlElement newValueElement = xmlDoc.CreateElement("iniitem");
            newValueElement.SetAttribute("name", newValueName);
            newValueElement.SetAttribute("value", newValueData);
            XmlText text = xmlDoc.CreateTextNode(string.Format("comment for {0}", newValueName));
            newKeyElement.AppendChild(newValueElement);
            newValueElement.AppendChild(text);
        }

        #endregion //Function: getinistring/_setinistring
        


        #region function: sqr

        public static void corecp_function_sqr(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            double x =
                OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_FIRST);
            OBJ_SCALAR result;
            // Squares in double arithmetic. Magnitudes above about 1.34e154 overflow to infinity
            // instead of raising an error.
            OBJ_SCALAR.OBJOP_CREATE(x * x, out result);
            cpResult = result;
        }

        #endregion

        #region function: sqrt

        public static void corecp_function_sqrt(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            double x =
                OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_FIRST);

            // Negative arguments raise a command processor error instead of letting Math.Sqrt
            // return NaN. A NaN argument fails this test and passes through as NaN.
            if (x < 0)
                throw new CommandProcessorException(CommandProcessor.ERR_CP_INVALID_SQRT_FUNCTION_ARG,
                    string.Format(Properties.Resources.ERR_CP_INVALID_SQRT_FUNCTION_ARG, x));

            OBJ_SCALAR result;
            OBJ_SCALAR.OBJOP_CREATE(Math.Sqrt(x), out result);
            cpResult = result;
        }

        #endregion

        #region function: strcmp

        public static void corecp_function_strcmp(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            string s1 = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_FIRST);
            string s2 = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_SECOND);
            OBJ_SCALAR result;
            // Comparison ignores case under the current culture, so "abc" against "ABC" gives 0. A
            // non-zero result is only negative or positive, not necessarily -1 or 1.
            OBJ_SCALAR.OBJOP_CREATE(String.Compare(s1, s2, StringComparison.CurrentCultureIgnoreCase), out result);
            cpResult = result;
        }

        #endregion


        #region String cp functions     (moved from mscorel.dll.   top func registered is StringScalarSelect)

        /// <summary>
        /// function replaces element of an array of strings by a string
        /// </summary>
        public static void StringArrayEltAssign(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
                // Argument layout is new string first, string array second, 1-based index third;
                // truncation and bounds work as for scalar arrays.
                int index = (int)OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_THIRD)-1 ;
                OBJ_STRINGARRAY psta = (OBJ_STRINGARRAY)OBJ_BASECLASS.CP_PARAM(args, CommandProcessor.CP_ARG_SECOND);
                if (index < 0 || index >= psta.nElements)
                    throw new CommandProcessorException(CommandProcessor.ERR_CP_ARRAY_BOUNDS,
                        string.Format(Properties.Resources.ERR_CP_ARRAY_BOUNDS,index+1));
                // The string array passed as the second argument is modified in place, and the
                // assigned string object is returned as the expression's value.
                psta[index] = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_FIRST);
                cpResult = OBJ_BASECLASS.CP_PARAM(args, CommandProcessor.CP_ARG_FIRST);
            }        


        /// <summary>
        /// function returns an element of an array of strings
        /// </summary>
        public static void StringArrayScalarSelect(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
                cpResult = null;
                // Argument layout is string array first, 1-based index second.
                int index = (int)OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_SECOND)-1 ;
                OBJ_STRINGARRAY psta = (OBJ_STRINGARRAY)OBJ_BASECLASS.CP_PARAM(args, CommandProcessor.CP_ARG_FIRST);
                if (index < 0 || index >= psta.nElements)
                    throw new CommandProcessorException(CommandProcessor.ERR_CP_ARRAY_BOUNDS,
                        string.Format(Properties.Resources.ERR_CP_ARRAY_BOUNDS,index+1));
                OBJ_STRING result;
                // The element is copied into a new string object, so later changes to the returned
                // object do not touch the array.
                OBJ_STRING.OBJOP_CREATE(psta[index], out result);
                cpResult = result;
            }  


        /// <summary>
        /// function returns nth element of a string
        /// </summary>
        public static void StringScalarSelect(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
                CommandProcessor cp = cpClient.CP;
                cpResult = null;
                // get the input string
                string s1 = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_FIRST);
                int len = s1.Length;
                // determine in which character position S1 resides
                int ipos = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_SECOND)) -1;
            
            // The position is rounded with Math.Round's default to-even rule, so 2.5 gives 2 and
            // index 1. An empty string fails every position. For "hello" with position 2, the
            // result is "e".
            if ((ipos < 0) || (ipos >= s1.Length)) 
                throw new CommandProcessorException(CommandProcessor.ERR_CP_ARRAY_BOUNDS,
                    string.Format(Properties.Resources.ERR_CP_ARRAY_BOUNDS,ipos+1));
                  OBJ_STRING result;          
                  // The result is a one-character string, not a numeric character code.
                  OBJ_STRING.OBJOP_CREATE(s1.Substring(ipos, 1), out result);
                  cpResult = result;
        }         


        /// <summary>
        /// function returns a substring
        /// </summary>
        public static void StringRangeSelect(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
                // Argument layout is source string first, range second. Both bounds are rounded
                // and shifted to 0-based, and a bound below 1 raises an array-bounds error.
                OBJ_RANGE pva=(OBJ_RANGE)OBJ_BASECLASS.CP_PARAM(args, CommandProcessor.CP_ARG_SECOND);
                // perform subscripting function for a character array 
                int leftIndex = (int)(Math.Round(pva.LeftBound)-1.0);
                if (leftIndex < 0)
                    throw new CommandProcessorException(CommandProcessor.ERR_CP_ARRAY_BOUNDS,
                        string.Format(Properties.Resources.ERR_CP_ARRAY_BOUNDS,leftIndex+1));
                // determine in which characters of S1 reside between l and r, inclusive
                int rightIndex = (int)(Math.Round(pva.RightBound)-1.0);
                if (rightIndex < 0)
                    throw new CommandProcessorException(CommandProcessor.ERR_CP_ARRAY_BOUNDS,
                        string.Format(Properties.Resources.ERR_CP_ARRAY_BOUNDS,rightIndex+1));
                // extract from substring and return,get the input string
                string source=OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_FIRST);
                string segment;
                // Only the right end is clipped. For "abcdef" with range 2..4, indices 1..3 give
                // "bcd". A range of 5..99 clips to index 5 and gives "ef". A left bound past the
                // end gives an empty string instead of an error.
                if (leftIndex >= source.Length) {
                    segment = string.Empty;
                } else {
                    if (rightIndex >= source.Length) {
                        rightIndex = source.Length-1;
                    }
                    // A right bound exactly one below the left gives length 0 and an empty string.
                    // A right bound lower still gives a negative length, and Substring then throws
                    // ArgumentOutOfRangeException instead of a command processor error.
                    segment = source.Substring(leftIndex, rightIndex-leftIndex+1);
                }

                OBJ_STRING result;
                OBJ_STRING.OBJOP_CREATE(segment, out result);
                cpResult = result;
            } 
        

        #endregion // String cp functions     (moved from mscorel.dll)
        

        #region functions: time, timeDolr

        public static void corecp_function_time(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {

            // The count starts from local wall-clock time and uses an unspecified-kind 1970-01-01
            // value. The subtraction ignores time zones, so the seconds are offset from UTC-based
            // epoch seconds by the local UTC offset.
            DateTime currentTime             = DateTime.Now;
            DateTime timeOfGetTickCountWraps = new DateTime(1970, 1, 1); 
            TimeSpan timeValue               = currentTime - timeOfGetTickCountWraps;

            OBJ_SCALAR result;
            // Rounds to the nearest whole second, using the to-even rule at exactly .5.
            OBJ_SCALAR.OBJOP_CREATE(Math.Round(timeValue.TotalSeconds), out result);
            cpResult = result;
        }


        /// <summary>
        /// The static entry point forwards to the instance method on the client's module. That
        /// module must be a CommandProcessorEx, or the as-cast yields null and the call fails.
        /// </summary>
        public static void corecp_function_timeDolr(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            string strTime;
            (cpClient.DORMEREXModule as CommandProcessorEx).corecp_function_timeDolr(cp, out strTime);
            OBJ_STRING result;
            OBJ_STRING.OBJOP_CREATE(strTime, out result);
            cpResult = result;
        }


        /// <summary>
        /// The same DateTime is used for the returned text and for SetDateComponentStrings, so both
        /// reflect one instant.
        /// </summary>
        void corecp_function_timeDolr(CommandProcessor cp, out string strTime)
        {
            DateTime dateTime;
            GetTimeString(cp, false, out strTime, out dateTime);
            SetDateComponentStrings(cp, dateTime);
        }


        /// <summary>
        /// A mmddyy of true returns DateTime.ToString() in the current culture and ignores
        /// TIME_USE_LOCALE. Otherwise, a non-zero TIME_USE_LOCALE formats with the UI culture, and
        /// zero formats with the invariant culture.
        /// </summary>
        static void GetTimeString(CommandProcessor cp, bool mmddyy, out string str, out DateTime dateTime)
        {
            dateTime = DateTime.Now;
            double useLocale;
            cp.TryGetScalar("TIME_USE_LOCALE", out useLocale);
            bool bUseLocale = (0.0 != useLocale);
            if (mmddyy)
            {
                str = dateTime.ToString();
                return;
            }
            CultureInfo cInfo;
            // The default pattern is abbreviated weekday, abbreviated month, two-digit day,
            // 24-hour time and four-digit year; the alternative puts the year first.
            const string millennialDateTime     = "{0:ddd MMM dd HH:mm:ss yyyy}";
            const string kChinaMillennialDateTime = "{0:yyyy MM dd ddd HH:mm:ss}";
            bool bCultureChina = false;

            if (bUseLocale)
            {
                cInfo = Thread.CurrentThread.CurrentUICulture;
                // The year-first pattern is used only when the locale is enabled and the UI
                // culture LCID equals 2052; every other culture keeps the default pattern with
                // that culture's names.
                bCultureChina = (2052 == cInfo.LCID);    
            }
            else
            {
                cInfo = CultureInfo.InvariantCulture;
            }

            str = string.Format(cInfo, (bCultureChina ? kChinaMillennialDateTime : millennialDateTime), dateTime);
        }


        #endregion //functions: time, timeDolr


        #region function: trunc
        
        public static void corecp_function_trunc(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            double x = OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_FIRST);
            OBJ_SCALAR result;
            // Truncation goes toward zero, so 2.7 gives 2 and -2.7 gives -2.
            OBJ_SCALAR.OBJOP_CREATE(Math.Truncate(x), out result);
            cpResult = result;
        }

        #endregion //function: trunc


        #region function: upperDolr

        public static void corecp_function_upperDolr(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            string inputString = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_FIRST);
            OBJ_STRING result;
            // ToUpper follows the current culture's casing rules, so results for some letters vary
            // by machine culture.
            OBJ_STRING.OBJOP_CREATE(inputString.ToUpper(), out result);
            cpResult = result;
        }

        #endregion //function: upperDolr
        

        #region functions: val, valDolr

        public static void corecp_function_val(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            double val = 0.0;
            // Commas become decimal points, so "3,5" parses as 3.5. Because no commas remain,
            // AllowThousands never matches a comma.
            string argCopy = OBJ_STRING.CP_STRINGPARAM(args, CommandProcessor.CP_ARG_FIRST).Replace(',', '.');
            NumberFormatInfo nfi = NumberFormatInfo.InvariantInfo;
            // Characters are trimmed from the end until a prefix parses. For "12abc", "12ab" and
            // "12a" fail and "12" gives 12. For "1,234.5", the text becomes "1.234.5" and trimming
            // stops at "1.234".
            while (!string.IsNullOrEmpty(argCopy) &&
                   !double.TryParse(argCopy,
                                    NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent |
                                    NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite |
                                    NumberStyles.AllowThousands | NumberStyles.AllowTrailingSign |
                                    NumberStyles.AllowTrailingWhite,
                                    nfi,
                                    out val))
            {
                // If nothing parses, the loop ends at an empty string. TryParse has already set
                // val to 0 on each failure, so text such as "abc12" yields 0, and so does an empty
                // argument.
                argCopy = argCopy.Substring(0, argCopy.Length - 1);
            }
            OBJ_SCALAR result;
            OBJ_SCALAR.OBJOP_CREATE(val, out result);
            cpResult = result;
        }


        public static void corecp_function_valDolr(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx c = cpClient.DORMEREXModule as CommandProcessorEx;
            // get the active calling object
            double argument = OBJ_SCALAR.CP_SCALARPARAM(args, CommandProcessor.CP_ARG_FIRST);
            string val;
            // The number arrives as a scalar and is turned into text by the instance method; the
            // module must be a CommandProcessorEx, as with timeDolr.
            c.corecp_function_valDolr(cp, argument, out val);
            OBJ_STRING result;
            OBJ_STRING.OBJOP_CREATE(val, out result);
            cpResult = result;
        }


        void corecp_function_valDolr(CommandProcessor cp, double dArgument, out string strResult)
        {
            // Formatting follows the culture returned by PrintCulture for this processor, so
            // decimal separators in the result can vary with that setting.
            strResult = dArgument.ToString(PrintCulture(cp));
        }


        #endregion //functions: val, valDolr



        #region method: ShowHTMLHelp

        private const uint GETINISTRING_BUFFER_SIZE = 2048;

        /// <summary>
        /// Function shows an HTML help file, e.g. ThisApp.chm
        /// </summary>
        /// <param name="strHelpURL">Path or URL of the help file to open</param>
        public static void ShowHTMLHelp(string strHelpURL)
        {
            try
            {
                // The path or URL is handed to the shell, which opens it with whatever program is
                // associated with it.
                Process.Start(strHelpURL);
            }
            catch (System.ComponentModel.Win32Exception Ex)
            {
                // Only Win32Exception, such as a missing file or an unassociated type, is shown to
                // the user with the path and error message; other exceptions propagate.
                MessageBoxProvider.Show(strHelpURL, Ex.Message, null);
            }
        }

        private static string GetHelpPath(CommandProcessor cp)
        {
            string value;
            // _HELPPATH$ wins when it is non-empty. Otherwise a Help subfolder of _EXEPATH$ is
            // used, so an exe path of "bin" gives "bin\Help". If both are empty, null is returned.
            cp.TryGetString("_HELPPATH$", out value);

            if (String.IsNullOrEmpty(value))
            {
                // Use the _EXEPATH$ as specified by CommandProcessor:
                cp.TryGetString("_EXEPATH$", out value);
                if (String.IsNullOrEmpty(value))
                    return null;
                value = Path.Combine(value, "Help");
            }
            return value;
        }

        #endregion


        #region GetLocalizedFile
        /// <summary>
        /// Tries names from most to least specific. For "Help.chm" under de-DE, it checks
        /// Help-de-DE.chm, Help-de.chm, Help-deu.chm, Help-DEU.chm and Help-en.chm, in that order.
        /// </summary>
        public static string GetLocalizedFile(string strPath, string strFile)
        {
            string filename = Path.GetFileNameWithoutExtension(strFile);
            string ext = Path.GetExtension(strFile);
            CultureInfo culture = CultureInfo.CurrentUICulture;
            string localizedFileName = GetLocalizedFileName(culture.Name, strPath,
                filename, ext, true);
            if (localizedFileName == null)
            {
                localizedFileName = GetLocalizedFileName(culture.TwoLetterISOLanguageName, strPath,
                    filename, ext, true);
            }
            if (localizedFileName == null)
            {
                localizedFileName = GetLocalizedFileName(culture.ThreeLetterISOLanguageName, strPath,
                    filename, ext, true);
            }
            if (localizedFileName == null)
            {
                localizedFileName = GetLocalizedFileName(culture.ThreeLetterWindowsLanguageName, strPath,
                    filename, ext, true);
            }
            if (localizedFileName == null)
            {
                localizedFileName = GetLocalizedFileName("en", strPath,
                    filename, ext, true);
            }
            if (localizedFileName == null)
            {
                // The message box appears before the fallback, and the fallback skips the
                // existence check. The method therefore never returns null, even when no file
                // exists.
                System.Windows.MessageBox.Show("Cannot find any file that matches either the OS culture or English; using default file name");
                localizedFileName = GetLocalizedFileName(string.Empty, strPath,
                    filename, ext, false);
            }

            return localizedFileName;
        }

        /// <summary>
        /// Builds "&lt;name&gt;-&lt;culture&gt;&lt;ext&gt;" and omits the hyphen for an empty
        /// culture. With checkExistence true, it returns null unless the file exists.
        /// </summary>
        static string GetLocalizedFileName(string culture, string strDir, string FileName,
             string Extension, bool checkExistence)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(FileName);
            if (string.Empty != culture)
            {
                sb.Append("-");
                sb.Append(culture);
            }
            sb.Append(Extension);
            string strFile = sb.ToString();

            string strPath;
            // A null directory leaves a bare file name, which File.Exists resolves against the
            // process's current directory.
            if (strDir != null)
            {
                strPath = Path.Combine(strDir, strFile);
            }
            else
            {
                strPath = strFile;  //  this just returns strFile if strDir is null
            }
            if (false == checkExistence)
            {
                return strPath;
            }
            if (File.Exists(strPath))
            {
                return strPath;
            }
            return null;
        }

        #endregion //GetLocalizedFile



        #region Ini File Methods
        public enum ExecutableType
        {
            Unknown,
            DOS,
            Win32Console,
            Windows
        };

        /// <summary>
        /// Resolved on first read and cached in m_IniFileFullPathName. A null or empty cached value
        /// triggers resolution again.
        /// </summary>
        internal string IniFileFullPathName
        {
            get
            {
                if (string.IsNullOrEmpty(m_IniFileFullPathName))
                {
                    m_IniFileFullPathName = DetermineIniFileFullPathName();
                }
                return m_IniFileFullPathName;
            }
        }
        /// <summary>
        /// The presence of instctlmainframe.mac next to the executing assembly switches the INI
        /// location to that assembly's folder.
        /// </summary>
        private static bool IsMsinsctlNet()
        {
            return (File.Exists(Path.Combine(GetExecutablesPath(), "instctlmainframe.mac")));
        }


        /// <summary>
        /// Returns the directory of the assembly containing this code, which is not necessarily the
        /// process's working directory.
        /// </summary>
        private static string GetExecutablesPath()
        {
            return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        private static string GetUserPath()
        {
            return GetExecutablesPath();
        }

        /// <summary>
        /// Without the marker file, the INI file sits in the parent of the system folder, usually
        /// the Windows directory. Either way the file name is msdchem.ini.
        /// </summary>
        private static string DetermineIniFileFullPathName()
        {
            string strPath;
            if (IsMsinsctlNet())
            {
                strPath = GetUserPath();
            }
            else
            {
                strPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
                strPath = Directory.GetParent(strPath).ToString();
            }
            return Path.Combine(strPath, "msdchem.ini");
        }

        #endregion // Ini File Methods



        #region FolderBrowser

        internal class FolderBrowserTimerState
        {
            /// <summary>
            /// Each new instance starts its own counter at 50.
            /// </summary>
            internal int retries = 50;
        }

        #endregion


        #region <classes for cp commands ScalarArraySelect(!), ScalarMatrixScalarSelect, ScalarMatrixEltAssign, StringArrayEltAssign>
        /// <summary>
        /// Holds a public, mutable key and value, both typed object; the parameterless constructor
        /// leaves both null.
        /// </summary>
        public class KVM
        {
            public object Key;
            public object Value;

            public KVM()
            {
            }

            public KVM(object key, object value)
            {
                Key = key;
                Value = value;
            }
        }

        #endregion //<classes for cp commands ScalarArraySelect (!), ScalarMatrixScalarSelect, ScalarMatrixEltAssign, StringArrayEltAssign>



        #region <classes for cp function rand>
        public class Rand
        {
            /// <summary>
            /// The fixed seed makes every new Rand instance produce the same sequence of values.
            /// </summary>
            private Random randy = new Random(1234567);

            public Rand()
            {
            }

            public double Next()
            {
                // Returns a double that is at least 0.0 and less than 1.0.
                return randy.NextDouble();                
            }
        }
#endregion 


        #region <delegates>

        /// <summary>
        /// A public callback type taking two int arguments and returning bool; the private
        /// delegates below carry form, menu item, title or tool strip arguments.
        /// </summary>
        public delegate bool EnumWindowsProc(int hWnd, int lParam);
        private delegate void ChangeMenuItemTextDelegate(Form formParent, ToolStripMenuItem toolStripMenuSubItem, string strLabel);
        private delegate void ChangeTitleTextDelegate(Form formParent, string strNewTitle);
        private delegate void DisposeMenuStripDelegate(ToolStrip theStrip);
        private delegate void ForegroundMainWindowDelegate(Form formParent);

        #endregion //delegates
    }
}
