/*
 * Reads and writes typed settings in one XML configuration file, held as a single XmlDocument that
 * is loaded on first use. Each public getter or setter first calls EnsureXMLConfigFileLoaded, then
 * builds XPath strings under the root element with ConstructElementPath. It then reads the inner
 * text of the matching nodes, or changes the document and saves it back to the same file at once.
 * Color settings use their own paths, root/PCS/name or root/PCS-n/name, and reload the file from
 * disk before each access. Caught IO, XML and XPath errors come back to the caller as false
 * instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.IO;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class XMLConfiguration
    {
        /// <summary>
        /// The same path is used for Load and for every Save, so each change is written straight
        /// back to the file it came from.
        /// </summary>
        private string m_strFileName;
        /// <summary>
        /// Stays true until a load succeeds, and is set true again when a color method fails to
        /// re-parse the file, so the next call builds a fresh document.
        /// </summary>
        private bool m_bReloadNeeded;
        /// <summary>
        /// The document shared by all reads and writes; it is null after a failed load, and every
        /// public method goes through EnsureXMLConfigFileLoaded before using it.
        /// </summary>
        private XmlDocument piXMLDom;

        /// <summary>
        /// Only records the path; the file is not touched until the first get or set call.
        /// </summary>
        internal XMLConfiguration(string fileName)
        {
            m_strFileName = fileName;
            m_bReloadNeeded = true;
        }

        /// <summary>
        /// A new XmlDocument is created on each attempt. On an IO or parse error the field is set
        /// to null and the flag stays true, so the next call tries again. Once a load succeeds,
        /// later calls return true without reading the disk, so edits made to the file by others
        /// are seen only by the color methods, which reload on their own.
        /// </summary>
        private bool EnsureXMLConfigFileLoaded()
        {
            if (m_bReloadNeeded)
            {
                piXMLDom = new XmlDocument();
                try
                {
                    piXMLDom.Load(m_strFileName);
                    m_bReloadNeeded = false;
                }
                catch (System.IO.IOException)
                {
                    piXMLDom = null;
                    return false;
                }
                catch (System.Xml.XmlException)
                {
                    piXMLDom = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The root element name becomes the first step of every XPath built here. Because the
        /// paths are evaluated from the document node, "Root/Child" selects children of the root
        /// element.
        /// </summary>
        private void GetRootElementName(XmlDocument pXMLDOMDocument, out string elementName)
        {
            elementName = string.Empty;

            // Get the Root Element.
            elementName = pXMLDOMDocument.DocumentElement.Name;
        }

        /// <summary>
        /// Example: with root "Config", parent "Instrument,Settings" and value "Gain", the child
        /// path is "Config/Instrument-Settings/Gain" and the parent path is
        /// "Config/Instrument-Settings". A null or empty parent gives "Config/Gain" and "Config".
        /// </summary>
        private void ConstructElementPath(XmlDocument theXMLDocument, string strParentElementPath, string strValueName, out string strChildNodePath, out string strParentNodePath)
        {
            string rootName;
            GetRootElementName(theXMLDocument, out rootName);
            if (string.IsNullOrEmpty(strParentElementPath))
            {
                strChildNodePath = string.Format("{0}/{1}", rootName, strValueName);
                strParentNodePath = rootName;
            }
            else
            {
                string elementPath = strParentElementPath;
                // Every comma becomes a hyphen, since a comma cannot appear in an XML element
                // name; "A,B" therefore addresses the element "A-B".
                elementPath = elementPath.Replace(',', '-');
                strChildNodePath = string.Format("{0}/{1}/{2}", rootName, elementPath, strValueName);
                strParentNodePath = string.Format("{0}/{1}", rootName, elementPath);
            }
        }

        /// <summary>
        /// Collects the inner text of every node the path matches, in document order. It returns
        /// false for a malformed XPath or when nothing matches, and the callers then leave their
        /// default value in place.
        /// </summary>
        private bool GetElementText(string strElementPath, out List<string> strElementTextItems)
        {
            strElementTextItems = new List<string>();
            XmlNodeList theList;
            try
            {
                // SelectNodes throws XPathException for a malformed expression; that case is
                // turned into false here.
                theList = piXMLDom.SelectNodes(strElementPath);
            }
            catch (System.Xml.XPath.XPathException)
            {
                return false;
            }
            int listLength = theList.Count;
            if (0 < listLength)
            {
                for (int i = 0; i < listLength; i++)
                {
                    string aString;
                    if (!GetElementListText(theList, i, out aString))
                    {
                        return false;
                    }
                    strElementTextItems.Add(aString);
                }
                return true;
            }
            // Zero matches is reported the same way as a bad path.
            return false;
        }

        /// <summary>
        /// Bounds check on the node list. GetElementText only passes indexes below Count, so from
        /// there it always succeeds.
        /// </summary>
        private bool GetElementListText(XmlNodeList xnl, int index, out string strElementText)
        {
            strElementText = string.Empty;
            if (index >= xnl.Count)
            {
                // This must be a problem since index was expected to be less than theList.Count.
                return false;
            }
            // InnerText joins all descendant text, so an element that has child elements yields
            // their combined text.
            strElementText = xnl[index].InnerText;
            return true;
        }

        /// <summary>
        /// The occurrence index picks among all elements matched by the full child path across the
        /// whole document, not among parents. Text "0x1F" becomes "1F" and is read as hex, giving
        /// 31; "42" gives 42. Unparseable text leaves 0, because TryParse sets its output to 0 on
        /// failure. The method returns false only when the file cannot be loaded.
        /// </summary>
        public bool GetApplicationDWORD(string strInputParentElementPath, int iParentElementOccurrenceIndex,
            string str32BitUnsignedIntegerValueName, out uint u32Value)
        {
            u32Value = 0;
            if (!EnsureXMLConfigFileLoaded())
            {
                return false;
            }
            List<string> elementItems;
            string childElementPath;
            string parentPath;
            ConstructElementPath(piXMLDom, strInputParentElementPath, str32BitUnsignedIntegerValueName, out childElementPath, out parentPath);
            if (GetElementText(childElementPath, out elementItems))
            {
                // A negative or too-large index leaves the value at 0.
                if (0 <= iParentElementOccurrenceIndex && iParentElementOccurrenceIndex < elementItems.Count)
                {
                    string strValue = elementItems[iParentElementOccurrenceIndex];
                    // The prefix test ignores case, so "0X1F" is read as hex as well.
                    if (strValue.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The "0x" prefix must be removed before parsing as a hex number.
                        strValue = strValue.Substring(2);
                        // HexNumber accepts hex digits with surrounding white space but no sign.
                        // Anything above FFFFFFFF fails and leaves 0.
                        uint.TryParse(strValue, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out u32Value);
                    }
                    else
                    {
                        // Parsed as a decimal number; a negative value or one above uint.MaxValue
                        // fails and leaves 0.
                        uint.TryParse(strValue, out u32Value);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same lookup as GetApplicationDWORD; the third parameter is the element name. Hex text is
        /// parsed as a uint and widened, so "0x10" gives 16.0, and hex wider than 32 bits gives 0.
        /// </summary>
        public bool GetApplicationIEEEDoubleFloat(string strInputParentElementPath, int iParentElementOccurrenceIndex,
            string str32BitUnsignedIntegerValueName, out double dValue)
        {
            dValue = 0.0F;
            if (!EnsureXMLConfigFileLoaded())
            {
                return false;
            }
            List<string> elementItems;
            string childElementPath;
            string parentPath;
            ConstructElementPath(piXMLDom, strInputParentElementPath, str32BitUnsignedIntegerValueName, out childElementPath, out parentPath);
            if (GetElementText(childElementPath, out elementItems))
            {
                if (0 <= iParentElementOccurrenceIndex && iParentElementOccurrenceIndex < elementItems.Count)
                {
                    // Fix 63712: This case covers values that are expressed in Hex.
                    string strConfiguredValue = elementItems[iParentElementOccurrenceIndex];
                    if (strConfiguredValue.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The "0x" prefix must be removed before parsing as a hex number.
                        strConfiguredValue = strConfiguredValue.Substring(2);
                        uint temp;
                        uint.TryParse(strConfiguredValue, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out temp);
                        dValue = (double)temp;
                    }
                    else
                    {
                        // Decimal text is parsed with the current culture, so which characters
                        // count as decimal and group separators depends on the machine's settings.
                        double.TryParse(strConfiguredValue, out dValue);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// This function gets a string type value from the configuration file using an Xpath that is based on
        /// The root element, the Xpath that identifies the parent element, and the name of the string element in the 
        /// parent element list specified by the Xpath.
        /// </summary>
        /// <param name="strInputParentElementPath"></param>
        /// <param name="iParentPathOccurrenceIndex"></param>
        /// <param name="strStringValueName"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public bool GetApplicationString(string strInputParentElementPath, int iParentPathOccurrenceIndex,
            string strStringValueName, out string strValue)
        {
            // A missing element and an empty element both produce an empty string, and the method
            // still returns true.
            strValue = string.Empty;
            if (!EnsureXMLConfigFileLoaded())
            {
                return false;
            }
            List<string> elementItems;
            string childElementPath;
            string parentPath;
            ConstructElementPath(piXMLDom, strInputParentElementPath, strStringValueName, out childElementPath, out parentPath);
            if (GetElementText(childElementPath, out elementItems))
            {
                // As in the other getters, the index counts matches of the full child path across
                // the document.
                if (0 <= iParentPathOccurrenceIndex && iParentPathOccurrenceIndex < elementItems.Count)
                {
                    strValue = elementItems[iParentPathOccurrenceIndex];
                }
            }
            return true;
        }


        /// <summary>
        /// This function gets a configured a display or history color from the configuration file.
        /// </summary>
        /// <param name="instId"></param>
        /// <param name="strValueName"></param>
        /// <param name="dwRGB"></param>
        /// <returns></returns>
        public bool GetConfiguredColor(int instId, string strValueName, out uint dwRGB)
        {
            dwRGB = 0;
            if (!EnsureXMLConfigFileLoaded())
            {
                return false;
            }
            // The file is reloaded from disk even when it is already loaded, so the color reflects
            // the current file. If parsing fails, the flag is set so that the next
            // EnsureXMLConfigFileLoaded rebuilds the document.
            try
            {
                piXMLDom.Load(m_strFileName);
            }
            catch (System.Xml.XmlException)
            {
                m_bReloadNeeded = true;
                return false;
            }
            // Example: XML Configuration File GUIDefault PCS/CurveOverBackground
            string rootName;
            string sourceValueName = string.Empty;

            // Removes white space from the value name.
            for (int i = 0; i < strValueName.Length; i++)
            {
                if (' ' != strValueName[i])
                {
                    sourceValueName += strValueName[i];
                }
            }

            GetRootElementName(piXMLDom, out rootName);
            string strElementPath;
            // instId 0 addresses the shared PCS element; instId 2, for example, gives
            // "Root/PCS-2/name".
            if (instId == 0)
            {
                strElementPath = string.Format("{0}/PCS/{1}", rootName, sourceValueName);
            }
            else
            {
                strElementPath = string.Format("{0}/PCS-{1}/{2}", rootName, instId, sourceValueName);
            }
            XmlNode theNode;
            try
            {
                theNode = piXMLDom.SelectSingleNode(strElementPath);
            }
            catch (System.Xml.XmlException)
            {
                dwRGB = 0;
                return false;
            }
            if (theNode == null)
            {
                return false;
            }
            // Only decimal text is accepted, which matches what SetConfiguredColor writes. Hex
            // text leaves 0, yet the method still returns true.
            uint.TryParse(theNode.InnerText, out dwRGB);
            return true;
        }

        private bool SetElementText(string strChildElementPath, string strParentElementPath, string strChildElementName, string strChildElementTextValue)
        {
            try
            {
                if (RefersToAttribute(strChildElementPath))
                {
                    // Added 5/29/2013 to fix 133593.
                    // Sets an xml attribute directly,
                    string strNode, strAttribute;
                    DivideIntoNodeAndAttribute(strChildElementPath, out strNode, out strAttribute);
                    XmlNode aNode = piXMLDom.SelectSingleNode(strNode);
                    if (null != aNode)
                    {
                        // When the attribute already exists, control falls through to the second
                        // way: SelectSingleNode returns the attribute node, and setting its
                        // InnerText sets its value.
                        if (aNode.Attributes[strAttribute] == null)
                        {
                            // Create an arbitrary attribute.
                            XmlAttribute aXmlAttribute = piXMLDom.CreateAttribute(strAttribute);
                            aXmlAttribute.Value = strChildElementTextValue;
                            aNode.Attributes.Append(aXmlAttribute);
                            piXMLDom.Save(m_strFileName);
                            return true;
                        }
                    }
                }
                // Otherwise, either of the conditions above failed.
                XmlNode theNode = piXMLDom.SelectSingleNode(strChildElementPath);
                if (theNode != null)
                {
                    theNode.InnerText = strChildElementTextValue;
                    piXMLDom.Save(m_strFileName);
                    return true;
                }

                // Neither the node nor its attribute was found, so a new child is created under
                // the parent. If the parent is missing as well, nothing is written.
                XmlNode theParentNode = piXMLDom.SelectSingleNode(strParentElementPath);
                if (theParentNode != null)
                {
                    string strLastElementSansOrdinal;
                    string strLastElementSansAtSymbolAndAttributeName;
                    int ordinalOut;
                    string strAttributeName;
                    bool bIsAttribute = false;
                    try
                    {
                        // For a name such as "Test[2]", the ordinal is 2 and the element name is
                        // "Test". A plain name such as "Gain" comes back unchanged with no
                        // attribute.
                        ExtractArrayReference(strChildElementName, out ordinalOut, out strLastElementSansAtSymbolAndAttributeName, out strLastElementSansOrdinal);
                        ExtractAttributeReference(strLastElementSansAtSymbolAndAttributeName, out strAttributeName);

                        // CreateNode throws XmlException for a name that is not a valid XML name;
                        // the catch below turns this into false.
                        theNode = piXMLDom.CreateNode(XmlNodeType.Element, strLastElementSansOrdinal, null);
                        // An attribute is added only when both its name and the value are
                        // non-empty; otherwise the value goes into the element's text after it is
                        // appended.
                        if (!string.IsNullOrEmpty(strAttributeName) && !string.IsNullOrEmpty(strChildElementTextValue))
                        {
                            XmlAttribute attribute = piXMLDom.CreateAttribute(strAttributeName);
                            attribute.Value = strChildElementTextValue;
                            theNode.Attributes.Append(attribute);
                            bIsAttribute = true;
                        }
                    }
                    catch (System.Xml.XmlException)
                    {
                        return false;
                    }
                    try
                    {
                        theParentNode.AppendChild(theNode);
                    }
                    catch (System.Xml.XmlException)
                    {
                        return false;
                    }
                    if (!bIsAttribute)
                    {
                        theNode.InnerText = strChildElementTextValue;
                    }
                    try
                    {
                        piXMLDom.Save(m_strFileName);
                    }
                    catch (System.Xml.XmlException)
                    {
                        return false;
                    }
                }
            }
            catch (System.Xml.XPath.XPathException)
            {
                return false;
            }
            return false;
        }

        private void DivideIntoNodeAndAttribute(string strChildElementPath, out string strNode, out string strAttribute)
        {
            // Added 5/29/2013 to fix 133593.
            // The code currently assumes that the attribute is preceeded by an @ sign.  But in general it isn't.
            // A test: Is the last element an attribute denoted by an @ sign?
            int iLastSlashIndex = strChildElementPath.LastIndexOf("/");
            if (0 > iLastSlashIndex)
            {
                strNode = strChildElementPath;
                strAttribute = null;
                return;
            }

            strNode = strChildElementPath.Substring(0, iLastSlashIndex);
            strAttribute = strChildElementPath.Substring(iLastSlashIndex);
            if (strAttribute.StartsWith("/@"))
            {
                strAttribute = strAttribute.Substring(2);
            }
        }

        private bool RefersToAttribute(string rstrChildElementPath)
        {
            // Added 5/29/2013 to fix 133593.
            // The code currently assumes that the attribute is preceeded by an @ sign.  But in general it isn't.
            // A test: Is the last element an attribute denoted by an @ sign?
            int iLastSlashIndex = rstrChildElementPath.LastIndexOf("/");
            if (0 > iLastSlashIndex)
            {
                return false;
            }
            // This is the whole final step, including its leading slash.
            string strLastElementSansOrdinal = rstrChildElementPath.Substring(iLastSlashIndex);
            if (!strLastElementSansOrdinal.StartsWith("/@"))
            {
                return false;
            }

            for (int i = 2; i < strLastElementSansOrdinal.Length; i++)
            {
                if (!char.IsLetterOrDigit(strLastElementSansOrdinal[i]))
                {
                    return false;
                }
            }
            // It means that the tail of rstrChildElementPath denotes an attribute.
            return true;
        }

        /// <summary>
        /// Strips a bracketed number from a name. For "Test[2]", '[' is at 4 and ']' at 6, the text
        /// between is "2", so the ordinal is 2 and both names become "Test". Anything that fails a
        /// check leaves the outputs as the input with ordinal 0.
        /// </summary>
        private void ExtractArrayReference(string strOperand, out int i32Ordinal, out string strXPathWithAttribute, out string strNodeNameOnly)
        {
            // Added 3/10/2014 to fix 19890.
            // In the current (1)master, 
            // strOperand could be like Test[1]/@p1, instead of like Test@p1[1].
            // The current one works under strOperand like Test@p1[1].
            strXPathWithAttribute = strOperand;
            strNodeNameOnly = strOperand;
            i32Ordinal = 0;

            // If strOperand is like Test@p1[1]:
            // The point: Does it have a [?
            int openBracketLocation = strOperand.IndexOf('[');
            // A missing '[' or one at index 0 is rejected, because a name must come before the
            // bracket.
            if (1 > openBracketLocation)
            {
                return;
            }

            // The second point: Do we have a ] after it?
            int closeBracketLocation = strOperand.IndexOf(']');
            // IndexOf finds the first ']' anywhere in the string, which can lie before '['; the
            // next check rejects that case.
            if (0 > closeBracketLocation)
            {
                return;
            }

            // The third point: Is the first character directly after it a numberal?
            if (openBracketLocation > closeBracketLocation - 2) // Doesn't contain anything within 
            {
                return;
            }
            // Non-numeric content such as "Test[a]" fails here, and TryParse leaves the ordinal at
            // 0.
            if (!int.TryParse(strOperand.Substring(openBracketLocation + 1, closeBracketLocation - 1 - openBracketLocation), out i32Ordinal))
            {
                return;
            }

            // If we have come this far, it appears that we have determined that it's the required syntax.  
            // Set up the XPath to exclude the ordinal.
            strNodeNameOnly = strOperand.Substring(0, openBracketLocation);
            // and to get ignore the additional ord on the back of the name, need to look farther.
            strXPathWithAttribute = strOperand.Substring(0, openBracketLocation) + strOperand.Substring(Math.Min(strOperand.Length, closeBracketLocation + 1));
        }

        /// <summary>
        /// "Test@p1" gives "p1". A name with no '@', or with '@' at index 0, gives null.
        /// </summary>
        private void ExtractAttributeReference(string strOperand, out string strAttributeName)
        {
            // Added 3/10/2014 to fix 19890.
            // In the current (1)master, 
            // strOperand could be like Test[1]/@p1, instead of like Test@p1[1].
            // The current one works under strOperand like Test@p1[1].
            strAttributeName = null;

            // The point: Does it have an @?
            int openBracketLocation = strOperand.IndexOf('@');
            if (1 > openBracketLocation)
            {
                return;
            }
            strAttributeName = strOperand.Substring(Math.Min(openBracketLocation + 1, strOperand.Length - 1));
        }

        /// <summary>
        /// The value is written as decimal text, so 255 becomes "255" and GetApplicationDWORD reads
        /// it back through its decimal branch. After a successful load, true is returned whatever
        /// SetElementText reports.
        /// </summary>
        public bool SetApplicationDWORD(string rstrParentElementPath, string rstrDWORDValueName, uint dwValue)
        {
            if (!EnsureXMLConfigFileLoaded())
            {
                return false;
            }
            string strChildElementPath;
            string strParentElementPath;
            ConstructElementPath(piXMLDom, rstrParentElementPath, rstrDWORDValueName, out strChildElementPath, out strParentElementPath);
            string strDWORDValueText = string.Format("{0}", dwValue);
            SetElementText(strChildElementPath, strParentElementPath, rstrDWORDValueName, strDWORDValueText);
            return true;
        }

        /// <summary>
        /// The text is stored as given through SetElementText. Commas in the parent path are mapped
        /// to hyphens, as in the getters.
        /// </summary>
        public bool SetApplicationString(string rstrParentElementPath, string rstrStringValueName, string rstrValue)
        {
            if (!EnsureXMLConfigFileLoaded())
            {
                return false;
            }
            string strChildElementPath;
            string strParentElementPath;
            ConstructElementPath(piXMLDom, rstrParentElementPath, rstrStringValueName, out strChildElementPath, out strParentElementPath);
            SetElementText(strChildElementPath, strParentElementPath, rstrStringValueName, rstrValue);
            return true;
        }

        /// <summary>
        /// Only updates an element that already exists under PCS or PCS-n. A missing element
        /// returns false, and nothing is created.
        /// </summary>
        public bool SetConfiguredColor(int instId, string rstrValueName, uint dwRGB)
        {
            string rootName;
            string strDiskFileName = this.m_strFileName;
            XmlNode theNode;
            string strElementName = string.Empty;

            if (!EnsureXMLConfigFileLoaded())
            {
                return false;
            }

            for (int i = 0; i < rstrValueName.Length; i++)
            {
                if (' ' != rstrValueName[i])
                {
                    strElementName += rstrValueName[i];
                }
            }

            GetRootElementName(piXMLDom, out rootName);

            string strElementPath;
            if (instId == 0)
            {
                strElementPath = string.Format("{0}/PCS/{1}", rootName, strElementName);
                // For instId 0, the same color is first written to instruments 1 through 4 by
                // recursion. Each of those calls reloads and saves the file on its own, and their
                // results are not checked, so a missing PCS-n element does not stop the shared PCS
                // update.
                for (int i = 1; i <= 4; i++)
                {
                    SetConfiguredColor(i, rstrValueName, dwRGB);
                }
            }
            else
            {
                strElementPath = string.Format("{0}/PCS-{1}/{2}", rootName, instId, strElementName);
            }

            try
            {
                // The reload comes after the recursive calls, so the document includes the changes
                // they already saved. Because every write is saved at once, nothing in memory is
                // lost.
                piXMLDom.Load(strDiskFileName);
            }
            catch (System.Xml.XmlException)
            {
                m_bReloadNeeded = true;
                return false;
            }
            try
            {
                theNode = piXMLDom.SelectSingleNode(strElementPath);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            if (theNode == null)
            {
                return false;
            }

            string strDWORDValueText = string.Format("{0}", dwRGB);

            // Decimal text, the form GetConfiguredColor parses.
            theNode.InnerText = strDWORDValueText;
            try
            {
                piXMLDom.Save(strDiskFileName);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This function will insert an XML text element into a set of XML text elements and insert the specified text data with the new element.
        /// </summary>
        /// <param name="rstrParentElementPath">Specifies the request element path.</param>
        /// <param name="iParentPathOccurrenceIndex">Specifies the index used to locate the XML element to insert the new element into.</param>
        /// <param name="rstrChildElementName">Specifies the name of the new element to insert.</param>
        /// <param name="rstrChildElementTextValue">Specifies the text to be inserted with the new element. This text can be the empty (NULL) string.</param>
        private bool InsertElementText(string rstrParentElementPath, int iParentPathOccurrenceIndex, string rstrChildElementName, string rstrChildElementTextValue)
        {
            // Here the occurrence index selects among the parent elements the path matches, unlike
            // the getters, which count child matches. The new child is appended as the last child
            // even when a sibling with the same name exists, so repeated inserts build up elements
            // that the getters then reach by occurrence index.
            int nCount;
            XmlNodeList theNodeList;
            try
            {
                theNodeList = piXMLDom.SelectNodes(rstrParentElementPath);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            nCount = theNodeList.Count;
            // An index equal to or above the number of matching parents fails before anything is
            // changed.
            if (iParentPathOccurrenceIndex >= nCount)
            {
                return false;
            }
            XmlNode newNode;
            XmlNode theParentNode;
            try
            {
                theParentNode = theNodeList.Item(iParentPathOccurrenceIndex);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            try
            {
                newNode = piXMLDom.CreateNode(XmlNodeType.Element, rstrChildElementName, null);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            try
            {
                theParentNode.AppendChild(newNode);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            // A null or empty text leaves the new element empty.
            if (!string.IsNullOrEmpty(rstrChildElementTextValue))
            {
                newNode.InnerText = rstrChildElementTextValue;
            }
            try
            {
                piXMLDom.Save(m_strFileName);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works only on the first element the parent path matches, and removes the first child
        /// selected by the name under it. A missing parent gives false. A missing child gives true
        /// without saving, so deleting something already gone counts as success. Duplicates added
        /// by InsertElementText need one call each to remove.
        /// </summary>
        private bool DeleteElementText(string strParentElementPath, string strChildElementName)
        {
            XmlNodeList theParentNodeList;
            try
            {
                theParentNodeList = piXMLDom.SelectNodes(strParentElementPath);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            XmlNode theChildNode;
            XmlNode theParentNode;
            try
            {
                theParentNode = theParentNodeList.Item(0);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            if (theParentNode == null)
            {
                return false;
            }
            try
            {
                theChildNode = theParentNode.SelectSingleNode(strChildElementName);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            if (theChildNode == null)
            {
                return true;
            }
            try
            {
                theParentNode.RemoveChild(theChildNode);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            try
            {
                piXMLDom.Save(m_strFileName);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the parent path from ConstructElementPath is used, so commas in it become hyphens.
        /// After a successful load, true is returned whatever the insert reports.
        /// </summary>
        public bool InsertApplicationString(string strParentElementPath, int iParentElementOccurrenceIndex, string strChildValueName,
            string strValue)
        {
            if (!EnsureXMLConfigFileLoaded())
            {
                return false;
            }
            string strChildElementPath;
            string strParentPath;
            ConstructElementPath(piXMLDom, strParentElementPath, strChildValueName, out strChildElementPath, out strParentPath);
            InsertElementText(strParentPath, iParentElementOccurrenceIndex, strChildValueName, strValue);
            return true;
        }

        /// <summary>
        /// Removes the first child with the given name under the first element matching the parent
        /// path. After a successful load, true is returned whatever DeleteElementText reports.
        /// </summary>
        public bool DeleteApplicationString(string strParentElementPath, int iParentElementOccurrenceIndex, string strChildValueName)
        {
            if (!EnsureXMLConfigFileLoaded())
            {
                return false;
            }
            string strChildElementPath;
            string strParentPath;
            ConstructElementPath(piXMLDom, strParentElementPath, strChildValueName, out strChildElementPath, out strParentPath);
            DeleteElementText(strParentPath, strChildValueName);
            return true;
        }
    }
}
