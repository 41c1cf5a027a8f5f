namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    // (alias "Properties" dropped: it clashed with the namespace Quantitative.Properties it names)

    /// <summary>
    /// Utility methods to help with XML parsing.
    /// </summary>
    public class XmlUtil
    {
        /// <summary>
        /// Shortcut for GetElementText(parentNode, elementName, true).
        /// </summary>
        public static string GetElementText(XmlNode parentNode,
                                            string elementName)
        {
            // The element is required, so a missing element throws instead of returning null.
            return GetElementText(parentNode, elementName, true);
        }

        /// <summary>
        /// Parses the child node of a specified parent node to get that child node's inner text.
        /// </summary>
        /// <param name="parentNode">The parent node for the child we want to inspect.</param>
        /// <param name="elementName">The name of the child node we'd like to get.</param>
        /// <param name="mustExist">if true, then an ApplicationException will be thrown if the element does not exist.
        ///                               if false, then this method will return null rather than throwing an ApplicationException. </param>
        /// <returns>The inner text of the specified element.</returns>
        /// <exception cref="ApplicationException">Throws if element is not found.</exception>
        public static string
            GetElementText(XmlNode parentNode,
                           string elementName, bool mustExist)
        {
            string elementVal = null;
            // elementName is an XPath expression evaluated relative to parentNode, so a plain name
            // matches only direct children.
            XmlNode currentNode = parentNode.SelectSingleNode(elementName);
            if (currentNode == null)
            {
                if (mustExist)
                {
                    // The message is formatted with the element name and the parent's name.
                    throw new ApplicationException(
                            String.Format(CultureInfo.InvariantCulture,
                                          Properties.Resources.XMLElementNotFound,
                                          elementName, parentNode.Name));
                }
            }
            else
            {
                // InnerText joins the text of all descendants, so nested markup is flattened.
                elementVal = currentNode.InnerText;
            }
            return elementVal;
        }

        /// <summary>
        /// Parses the child node of a specified parent node to get that child node's inner text, as a double.
        /// </summary>
        /// <param name="parentNode">The parent node for the child we want to inspect.</param>
        /// <param name="elementName">The name of the child node we'd like to get.</param>
        /// <param name="defaultValue">The default value to return if the element is null or cannot be parsed.</param>
        /// <returns>The inner text of the specified element, as a double.</returns>
        public static double
            GetElementValueAsDouble(XmlNode parentNode,
                                    string elementName, double defaultValue)
        {
            // The default is returned both when the element is missing and when its text does not
            // parse; each case is logged to Trace.
            double value = defaultValue;

            XmlNode currentNode = parentNode.SelectSingleNode(elementName);
            if (currentNode != null)
            {
                try
                {
                    // Parsing uses the invariant culture, so "1.5" is read the same on every
                    // locale and "1,5" does not parse as one and a half.
                    value =
                        Double.Parse(currentNode.InnerText,
                                     CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    Trace.WriteLine(
                                    String.Format(CultureInfo.InvariantCulture,
                                                  "Element {0} has value {1} cannot be parsed as double; using default {2}",
                                                  elementName, currentNode.InnerText,
                                                  defaultValue));
                }
            }
            else
            {
                Trace.WriteLine(
                                String.Format(CultureInfo.InvariantCulture,
                                              "Element {0} not found in parent node {1}",
                                              elementName, parentNode.Name));
            }
            return value;
        }

        /// <summary>
        /// Parses the child node of a specified parent node to get that child node's inner text, as an int.
        /// </summary>
        /// <param name="parentNode">The parent node for the child we want to inspect.</param>
        /// <param name="elementName">The name of the child node we'd like to get.</param>
        /// <param name="defaultValue">The default value to return if the element is null or cannot be parsed.</param>
        /// <returns>The inner text of the specified element, as an int.</returns>
        public static int
            GetElementValueAsInt32(XmlNode parentNode, string elementName,
                                   int defaultValue)
        {
            int value = defaultValue;

            XmlNode currentNode = parentNode.SelectSingleNode(elementName);
            if (currentNode != null)
            {
                try
                {
                    // Parsing uses the invariant culture; text such as "1.0" or a value beyond
                    // Int32 range falls back to the default.
                    value = Int32.Parse(currentNode.InnerText,
                                        CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    Trace.WriteLine(
                                    String.Format(CultureInfo.InvariantCulture,
                                                  "Element {0} has value {1} cannot be parsed as Int32; using default {2}",
                                                  elementName, currentNode.InnerText,
                                                  defaultValue));
                }
            }
            else
            {
                Trace.WriteLine(
                                String.Format(CultureInfo.InvariantCulture,
                                              "Element {0} not found in parent node {1}",
                                              elementName, parentNode.Name));
            }
            return value;
        }

        /// <summary>
        /// Parses the child node of a specified parent node to get that child node's inner text, as a boolean.
        /// </summary>
        /// <param name="parentNode">The parent node for the child we want to inspect.</param>
        /// <param name="elementName">The name of the child node we'd like to get.</param>
        /// <param name="defaultValue">The default value to return if the element is null or cannot be parsed.</param>
        /// <returns>The inner text of the specified element, as a boolean.</returns>
        public static bool
            GetElementValueAsBoolean(XmlNode parentNode, string elementName,
                                     bool defaultValue)
        {
            bool value = defaultValue;

            XmlNode currentNode = parentNode.SelectSingleNode(elementName);
            if (currentNode != null)
            {
                try
                {
                    // Only "True" or "False" are accepted, in any case and with surrounding
                    // whitespace; "1" or "yes" fall back to the default.
                    value = Boolean.Parse(currentNode.InnerText);
                }
                catch (Exception)
                {
                    Trace.WriteLine(
                                    String.Format(CultureInfo.InvariantCulture,
                                                  "Element {0} has value {1} cannot be parsed as Boolean; using default {2}",
                                                  elementName, currentNode.InnerText,
                                                  defaultValue));
                }
            }
            else
            {
                Trace.WriteLine(
                                String.Format(CultureInfo.InvariantCulture,
                                              "Element {0} not found in parent node {1}",
                                              elementName, parentNode.Name));
            }
            return value;
        }

        /// <summary>
        /// Parses an XML element to get that element's inner text.
        /// </summary>
        /// <param name="elementNode">The element to parse.</param>
        /// <param name="attributeName">The name of the child node we'd like to get.</param>
        /// <returns>The inner text of the specified element.</returns>
        /// <exception cref="ApplicationException">Throws if element is not found.</exception>
        public static string
            GetAttributeText(XmlNode elementNode,
                             string attributeName)
        {
            // The attribute is looked up by exact name on the element itself; a node without an
            // attribute collection, such as a text node, makes this throw.
            XmlAttribute currentAttribute = elementNode.Attributes[attributeName];

            if (currentAttribute == null)
            {
                throw new ApplicationException(
                        String.Format(CultureInfo.InvariantCulture,
                                      Properties.Resources.XMLAttributeNotFound,
                                      attributeName, elementNode.Name));
            }

            // An attribute that is present but empty returns an empty string instead of throwing.
            return currentAttribute.InnerText;
        }

        /// <summary>
        /// Parses an element out of the document and stores its parsed value in the given data column.
        /// </summary>
        /// <param name="dataRow">The data row to receive the parsed element value.</param>
        /// <param name="column">The column to receive the parse element value.</param>
        /// <param name="parentNode">The XML node that contains the desired element.</param>
        /// <param name="elementName">The name of the element to be parsed.</param>
        public static void
            ElementToColumn(DataRow dataRow, DataColumn column,
                            XmlNode parentNode, string elementName)
        {
            // A missing element is not an error here; it leads to DBNull below.
            string value = GetElementText(parentNode, elementName, false);
            if (value != null)
            {
                try
                {
                    // Column types not listed below are left untouched, so the row keeps its
                    // previous value for them.
                    if (typeof(string) == column.DataType)
                    {
                        dataRow[column.ColumnName] = value;
                    }
                    else if (typeof(Double) == column.DataType)
                    {
                        dataRow[column.ColumnName] =
                                Double.Parse(value,
                                             CultureInfo.InvariantCulture);
                    }
                    else if (typeof(Int32) == column.DataType)
                    {
                        // Unlike the Double branch, Int32 and DateTime use the current culture
                        // when parsing.
                        dataRow[column.ColumnName] = Int32.Parse(value);
                    }
                    else if (typeof(Boolean) == column.DataType)
                    {
                        dataRow[column.ColumnName] = Boolean.Parse(value);
                    }
                    else if (typeof(DateTime) == column.DataType)
                    {
                        dataRow[column.ColumnName] = DateTime.Parse(value);
                    }
                }
                catch (Exception)
                {
                    // A parse failure leaves the column's previous value in place rather than
                    // storing DBNull.
                    Trace.WriteLineIf(ts.TraceWarning,
                                      "Failed to parse element " + elementName +
                                      "='" + value + "' in " + parentNode.BaseURI);
                }
            }
            else
            {
                // The row and column must allow null, or this assignment throws out of the method.
                dataRow[column.ColumnName] = DBNull.Value;
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Element " + elementName + " not found in " +
                                  parentNode.BaseURI);
            }
        }

        /// <summary>
        /// Writes a comment to the given StreamWriter.
        ///
        /// Comment is written inside XML comment syntax: &lt;!-- COMMENT --&gt;.
        /// END OF LINE is written after. Indent is printed before comment.
        /// </summary>
        /// <param name="sw">StreamWriter to write to.</param>
        /// <param name="indent">Indent prefix.</param>
        /// <param name="comment">Comment to write.</param>
        public static void WriteComment(StreamWriter sw, string indent,
                                        string comment)
        {
            // The comment text is not escaped, so a "--" inside it produces XML that is not well
            // formed.
            sw.WriteLine("{0}<!-- {1} -->", indent, comment);
        }

        /// <summary>
        /// Writes an element with the desired name and value into the stream, formatted with the default format.
        /// </summary>
        /// <param name="sw">StreamWriter to which the element will be written.</param>
        /// <param name="indent">The indent prefix.</param>
        /// <param name="elementName">The name of the element</param>
        /// <param name="value">The value of the element.</param>
        /// <seealso cref="WriteElement(StreamWriter,string,string,object,string)"/>
        public static void WriteElement(StreamWriter sw, string indent,
                                        string elementName, object value)
        {
            // The "G" format gives the general string form of numbers, using the invariant
            // culture.
            WriteElement(sw, indent, elementName, value, "G");
        }

        /// <summary>
        /// Writes an element with the desired name and value into the stream, formatted as desired.
        /// </summary>
        /// <param name="sw">StreamWriter to which the element will be written.</param>
        /// <param name="indent">The indent prefix.</param>
        /// <param name="elementName">The name of the element</param>
        /// <param name="value">The value of the element.</param>
        /// <param name="format">A valid format string, or null to use no format string.</param>
        public static void WriteElement(StreamWriter sw, string indent,
                                        string elementName, object value,
                                        string format)
        {
            if (format == null)
            {
                // The value is written unescaped, so characters such as '<' or '&' produce XML
                // that is not well formed.
                sw.WriteLine(string.Format(CultureInfo.InvariantCulture,
                                           "{0}<{1}>{2}</{1}>", indent, elementName, value));
            }
            else
            {
                // The doubled braces survive as literal braces, so format "F2" yields
                // "{0}<{1}>{2:F2}</{1}>".
                string formatex = string.Format("{{0}}<{{1}}>{{2:{0}}}</{{1}}>",
                                                format);
                sw.WriteLine(string.Format(CultureInfo.InvariantCulture,
                                           formatex, indent, elementName, value));
            }
        }
    }
}
