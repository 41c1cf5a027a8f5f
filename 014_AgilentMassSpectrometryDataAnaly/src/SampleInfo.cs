/*
 * Reads one sample's XML description and turns it into a single Batch table row. The constructor
 * records the data file path and the XML path, and fills two lookup tables that map element text
 * to Batch column names. LoadSampleInfo loads the XML through the supplied stream provider and
 * creates a row when any Name or DisplayName element exists. It then walks the Name elements first
 * and the DisplayName elements second. Name elements that need special parsing (methods, flags,
 * sample type, acquisition time) are handled in place, and the rest go through the lookup tables
 * and XmlUtil.ElementToColumn.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Structure representing a sample row in Batch.xml
    /// </summary>
    public partial class SampleInfo
    {
        /// <summary>
        /// Stored as the row's DataFileName. The XML path is what LoadSampleInfo opens, and it is
        /// also the base from which DataPathName is derived.
        /// </summary>
        private string sampleFilePath;
        private string sampleInfoXmlPath;

        /// <summary>
        /// Keys are the text of Name elements and values are Batch column names, used as given with
        /// Columns[...]. Filled once in the constructor and only read afterwards.
        /// </summary>
        private Dictionary<string, string> xmlNamesToDataSetMap;
        /// <summary>
        /// Same shape, keyed on DisplayName text, and read only by SetColumnValue during the second
        /// pass of LoadSampleInfo.
        /// </summary>
        private Dictionary<string, string> xmlDisplayNamesToDataSetMap;

        #region SampleInfo constructor

        /// <summary>
        /// Constructs an instance of SampleInfo class
        /// </summary>
        /// <param name="sampleFilePath">Sample Data file</param>
        /// <param name="sampleInfoXmlPath">Path to the SampleInfo.xml file</param>
        public SampleInfo(string sampleFilePath, string sampleInfoXmlPath)
        {
            this.sampleFilePath = sampleFilePath;
            this.sampleInfoXmlPath = sampleInfoXmlPath;

            // Both maps are read by LoadSampleInfo and SetColumnValue, so they must exist before
            // any load.
            this.InitXmlNamesToDataSetMap();
            this.InitXmlDisplayNamesToDataSetMap();
        }
        private void InitXmlDisplayNamesToDataSetMap()
        {
            // Dictionary.Add throws on a repeated key, so each display name can appear only once;
            // a duplicate entry would make the constructor fail.
            this.xmlDisplayNamesToDataSetMap = new Dictionary<string, string>();

            this.xmlDisplayNamesToDataSetMap.Add("Expected Barcode", "ExpectedBarcode");
            this.xmlDisplayNamesToDataSetMap.Add("ISTD Dilution", "ISTDDilution");
            this.xmlDisplayNamesToDataSetMap.Add("Sample Amount", "SampleAmount");
            this.xmlDisplayNamesToDataSetMap.Add("Sampling Date Time", "SamplingDateTime");
            this.xmlDisplayNamesToDataSetMap.Add("Total Sample Amount", "TotalSampleAmount");
            // Lookups are exact, case-sensitive matches on the element text, so each key must
            // match the XML spelling, spaces included.
            this.xmlDisplayNamesToDataSetMap.Add("TuneDateStamp", "TuneFileLastTimeStamp");

            this.xmlDisplayNamesToDataSetMap.Add("TuneName", "TuneFileName");
            this.xmlDisplayNamesToDataSetMap.Add("TunePath", "TunePathName");
            this.xmlDisplayNamesToDataSetMap.Add("User Defined", "UserDefined");
            this.xmlDisplayNamesToDataSetMap.Add("User Defined 1", "UserDefined1");

            this.xmlDisplayNamesToDataSetMap.Add("User Defined 2", "UserDefined2");
            this.xmlDisplayNamesToDataSetMap.Add("User Defined 3", "UserDefined3");
            this.xmlDisplayNamesToDataSetMap.Add("User Defined 4", "UserDefined4");
            this.xmlDisplayNamesToDataSetMap.Add("User Defined 5", "UserDefined5");

            this.xmlDisplayNamesToDataSetMap.Add("User Defined 6", "UserDefined6");
            this.xmlDisplayNamesToDataSetMap.Add("User Defined 7", "UserDefined7");
            this.xmlDisplayNamesToDataSetMap.Add("User Defined 8", "UserDefined8");
            this.xmlDisplayNamesToDataSetMap.Add("User Defined 9", "UserDefined9");

            this.xmlDisplayNamesToDataSetMap.Add("Vial", "Vial");
            this.xmlDisplayNamesToDataSetMap.Add("Acquisition Time #2", "DualInjectorAcqDateTime");
            this.xmlDisplayNamesToDataSetMap.Add("Dual Inj Vol", "DualInjectorVolume");
        }
        private void InitXmlNamesToDataSetMap()
        {
            // Also filled with Add, so keys must be unique here too, although several keys may map
            // to the same column.
            this.xmlNamesToDataSetMap = new Dictionary<string, string>();
            this.xmlNamesToDataSetMap.Add("OperatorName", "AcqOperator");

            this.xmlNamesToDataSetMap.Add("Balance Override", "BalanceOverride");
            this.xmlNamesToDataSetMap.Add("Barcode", "Barcode");
            this.xmlNamesToDataSetMap.Add("Comment", "Comment");
            this.xmlNamesToDataSetMap.Add("RunCompletedFlag", "Completed");

            this.xmlNamesToDataSetMap.Add("Dilution", "Dilution");
            this.xmlNamesToDataSetMap.Add("Equilib Time (min)", "EquilibrationTime");
            this.xmlNamesToDataSetMap.Add("InjectionsPerLocation", "InjectionsPerPosition");
            this.xmlNamesToDataSetMap.Add("InstrumentName", "InstrumentName");

            this.xmlNamesToDataSetMap.Add("Inj Vol (µl)", "InjectorVolume");
            this.xmlNamesToDataSetMap.Add("Level Name", "LevelName");

            this.xmlNamesToDataSetMap.Add("SampleLockedRunMode", "Locked");
            this.xmlNamesToDataSetMap.Add("MatrixSpikeGroup", "MatrixSpikeGroup");

            this.xmlNamesToDataSetMap.Add("Plate Code", "PlateCode");
            this.xmlNamesToDataSetMap.Add("Plate Position", "PlatePosition");

            this.xmlNamesToDataSetMap.Add("Rack Code", "RackCode");
            this.xmlNamesToDataSetMap.Add("Rack Position", "RackPosition");

            this.xmlNamesToDataSetMap.Add("SampleGroup", "SampleGroup");
            this.xmlNamesToDataSetMap.Add("SampleInformation", "SampleInformation");

            this.xmlNamesToDataSetMap.Add("Sample Name", "SampleName");
            this.xmlNamesToDataSetMap.Add("Sample Position", "SamplePosition");

            this.xmlNamesToDataSetMap.Add("Sample Type", "SampleType");
            this.xmlNamesToDataSetMap.Add("TrayName", "TrayName");

            this.xmlNamesToDataSetMap.Add("SampleAmount", "SampleAmount");
            this.xmlNamesToDataSetMap.Add("TotalSampleAmount", "TotalSampleAmount");
            // The spaced and unspaced spellings of the amount names resolve to the same two
            // columns, so either form in the XML fills them.
            this.xmlNamesToDataSetMap.Add("Sample Amount", "SampleAmount");
            this.xmlNamesToDataSetMap.Add("Total Sample Amount", "TotalSampleAmount");
        }
        #endregion
        #region Behavior methods

        /// <summary>
        /// Loads sample info into the specified data set
        /// </summary>
        /// <param name="streamProvider">Stream provider</param>
        /// <param name="batchDataSet">batch dataset</param>
        /// <param name="batchId">batch Id</param>
        /// <param name="sampleId">sample Id</param>
        /// <returns>Batch dataset row representing a sample</returns>
        public QuantitationDataSet.BatchRow LoadSampleInfo(IStreamProvider streamProvider, QuantitationDataSet batchDataSet, short batchId, short sampleId)
        {
            // Stays null when the XML has neither Name nor DisplayName elements. The loops then
            // have nothing to visit and null is returned.
            QuantitationDataSet.BatchRow sampleRow = null;

            //
            // Load SampleInfo.xml into a Xml Document
            //
            XmlDocument xdoc = new XmlDocument();
            // The file is opened read-only while others may still read and write it. The using
            // block closes the stream as soon as Load has consumed it.
            using (Stream stream = streamProvider.Open(this.sampleInfoXmlPath, System.IO.FileMode.Open,
                System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                xdoc.Load(stream);
            }

            //
            // Parse the worklist info and fill the dataset with sample info
            //

            // A sample info file contains elements defined under "Name" tags and "Display Name" tags
            //  <Element ...>
            //    <Name>SampleName</Name>
            //    <DisplayName>Sample Name</DisplayName>
            //    <Value>UNKN 25nM</Value>
            //  </Element>
            XmlElement sampleInfoTable = xdoc.DocumentElement;
            // The // prefix searches the whole document from its root, so Name and DisplayName
            // elements are found at any depth.
            XmlNodeList nameNodes = sampleInfoTable.SelectNodes("//Name");
            XmlNodeList displayNameNodes = sampleInfoTable.SelectNodes("//DisplayName");

            //
            // Add a new sample record to the data set
            //
            if (nameNodes.Count > 0 || displayNameNodes.Count > 0)
            {
                // NewBatchRow creates a row with the table's schema but does not add it to the
                // Batch table; this method only fills and returns it.
                sampleRow = batchDataSet.Batch.NewBatchRow();
                sampleRow.BatchID = batchId;
                sampleRow.SampleID = sampleId;
                sampleRow.DataFileName = this.sampleFilePath;

                // Three GetDirectoryName calls climb three levels from the XML file. Example:
                // D:\Data\B1\S1.d\AcqData\info.xml gives D:\Data\B1\S1.d\AcqData, then
                // D:\Data\B1\S1.d, then D:\Data\B1.
                string dataPathName = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(this.sampleInfoXmlPath)));
                // Trailing separators are trimmed so the stored path never ends in / or \. Null or
                // empty results pass through unchanged.
                dataPathName = string.IsNullOrEmpty(dataPathName) ? dataPathName : dataPathName.TrimEnd(new char[] { '/', '\\' });
                sampleRow.DataPathName = dataPathName;
            }

            // Parse all element that has a "Name" tag
            foreach (XmlNode node in nameNodes)
            {
                // Each Name node's sibling Value element, reached through ParentNode, carries the
                // data. The comparisons are case-sensitive and the first matching branch wins.
                if (node.InnerText == "Method")
                {
                    string methodPath = XmlUtil.GetElementText(node.ParentNode, "Value");
                    if (!string.IsNullOrEmpty(methodPath))
                    {
                        // A full path is split into file name and directory. Example:
                        // D:\Methods\a.m stores a.m and D:\Methods, while a bare a.m stores only
                        // the file name because its directory part is empty.
                        sampleRow.AcqMethodFileName = Path.GetFileName(methodPath);
                        string methodPathName = Path.GetDirectoryName(methodPath);
                        if (string.Empty != methodPathName)
                        {
                            sampleRow.AcqMethodPathName = methodPathName;
                        }
                    }
                }
                else if (node.InnerText == "Override DA Method")
                {
                    string daMethodPath = XmlUtil.GetElementText(node.ParentNode, "Value");
                    if (!string.IsNullOrEmpty(daMethodPath))
                    {
                        // Same split as for the acquisition method, written into the DA method
                        // columns.
                        sampleRow.DAMethodFileName = Path.GetFileName(daMethodPath);
                        string daMethodPathName = Path.GetDirectoryName(daMethodPath);
                        if (string.Empty != daMethodPathName)
                        {
                            sampleRow.DAMethodPathName = daMethodPathName;
                        }
                    }
                }
                else if (node.InnerText == "RunCompletedFlag")
                {
                    string value = XmlUtil.GetElementText(node.ParentNode, "Value");
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Either -1 or true, in any letter case, sets the flag. Any other
                        // non-empty value skips to the next node and leaves Completed as it was,
                        // and so does an empty value.
                        if (value == "-1" || value.ToLower() == true.ToString().ToLower())
                            sampleRow.Completed = true;
                        else
                            continue;
                    }
                }
                else if (node.InnerText == "SampleLockedRunMode")
                {
                    string value = XmlUtil.GetElementText(node.ParentNode, "Value");
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Same rule for Locked: only -1 or a case-insensitive true sets it.
                        if (value == "-1" || value.ToLower() == true.ToString().ToLower())
                            sampleRow.Locked = true;
                        else
                            continue;
                    }
                }
                else if (node.InnerText == "Sample Type")
                {
                    // The text goes through Worklist.ParseSampleType, and the string form of the
                    // parsed result is stored, not the raw text.
                    sampleRow.SampleType = Worklist.ParseSampleType(XmlUtil.GetElementText(node.ParentNode, "Value")).ToString();
                }
                else if (node.InnerText == "AcqTime")
                {
                    // The raw value is first stored in AcqDateTime by the shared converter.
                    // AcqDateTimeLocal is set only when the text also ends in an explicit offset.
                    XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.AcqDateTimeColumn, node.ParentNode, "Value");

                    // Check if timestamp is in DateTimeOffset round trip format. 
                    // This means that the RowAcqDateTimeLocal has a valid DateTimeOffset with the UTC time
                    string acqTime = XmlUtil.GetElementText(node.ParentNode, "Value", false);
                    if (IsInDateTimeOffsetRoundTripFormat(acqTime))
                    {
                        // A parse failure is caught and traced, so loading continues with
                        // AcqDateTimeLocal left unset.
                        try
                        {
                            // Parsing the datetime string with format should set offsets correctly.
                            // Parsing the datetime string without format sets the offset to that of
                            // the current machine.
                            sampleRow.AcqDateTimeLocal = DateTimeOffset.Parse(acqTime, CultureInfo.InvariantCulture,
                                                                            DateTimeStyles.RoundtripKind);
                        }
                        catch (Exception conversionException)
                        {
                            // SampleName may not be set yet, because elements are handled in
                            // document order; hence the null check before reading it.
                            Trace.WriteLineIf(ts.TraceWarning, 
                                            "Failed to parse Worklist AcqDateTimeLocal = " + acqTime + " for sample " +
                                            (sampleRow.IsSampleNameNull() ? string.Empty : sampleRow.SampleName) +
                                            ": " + conversionException.Message);
                        }
                    }
                    else
                    {
                        Trace.WriteLineIf(ts.TraceInfo,
                                        "AcqTime element not found or in UTC format in Worklist for sample " + (sampleRow.IsSampleNameNull() ? string.Empty : sampleRow.SampleName));
                    }
                }
                else if (this.xmlNamesToDataSetMap.ContainsKey(node.InnerText))
                {
                    // Every other Name falls through to this map. Names missing from it are
                    // ignored, and the mapped value selects the target column by name.
                    string wlNameField = this.xmlNamesToDataSetMap[node.InnerText];
                    XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns[wlNameField], node.ParentNode, "Value");
                }
            }

            // Above loop processes nodes that have "Name" tags. We are now going to parse all nodes that have a related "DisplayName" tag
            foreach (XmlNode node in displayNameNodes)
            {
                // This pass runs after the Name pass, so where a Name and a DisplayName both map
                // to the same column, the display-name write is the last one.
                switch (node.InnerText)
                {
                    // Both spellings go to the sequence-path splitter, which fills two columns
                    // from one value instead of using the map.
                    case "SeqPath":
                    case "SequencePath":
                        SetSequencePathName(node, sampleRow);
                        break;
                    // Handled exactly like the default case: it is looked up in the display-name
                    // map, which sends it to DualInjectorAcqDateTime.
                    case "Acquisition Time #2":
                        SetColumnValue(node, sampleRow);
                        break;

                    default:
                        SetColumnValue(node, sampleRow);
                        break;
                }
            }

            return sampleRow;
        }

        /// <summary>
        /// Writes the sibling Value into the column mapped from the DisplayName text. A null node,
        /// a null row or an unmapped name leaves the row untouched.
        /// </summary>
        private void SetColumnValue(XmlNode displayNameNode, QuantitationDataSet.BatchRow sampleRow)
        {
            if (displayNameNode == null || sampleRow == null)
                return;

            string columnName;

            if (this.xmlDisplayNamesToDataSetMap.TryGetValue(displayNameNode.InnerText, out columnName))
            {
                XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns[columnName], displayNameNode.ParentNode, "Value");
            }
        }

        /// <summary>
        /// Reads the Value text next to the DisplayName and hands it to the string overload. Any
        /// exception is caught and traced as a warning, so one bad path does not stop the load.
        /// </summary>
        internal static void SetSequencePathName(XmlNode displayNameNode, QuantitationDataSet.BatchRow sampleRow)
        {
            if (displayNameNode == null || sampleRow == null)
                return;

            string sequencePathFullName = XmlUtil.GetElementText(displayNameNode.ParentNode, "Value", false);

            try
            {
                SetSequencePathName(sampleRow, sequencePathFullName);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse element " + displayNameNode.InnerText + "='" + sequencePathFullName);
            }

        }

        // This method parses the given SequencePath string and puts each file individually
        // into a different column i.e. file name in SequenceFileName column and sequence dir name into the SequencePathName 
        // column in the Sample
        internal static void SetSequencePathName(QuantitationDataSet.BatchRow sampleRow, string sequencePathFullName)
        {
            // A null or empty string and a null row both return early without touching the row.
            if (string.IsNullOrEmpty(sequencePathFullName))
                return;

            if (sampleRow == null)
                return;

            string sequenceFileName = Path.GetFileName(sequencePathFullName);
            string sequencePathName = Path.GetDirectoryName(sequencePathFullName);

            if (!string.IsNullOrEmpty(sequenceFileName))
            {
                sampleRow.SequenceFileName = sequenceFileName;
            }

            if (!string.IsNullOrEmpty(sequencePathName))
            {
                sampleRow.SequencePathName = sequencePathName;
            }
        }

        /// <summary>
        /// Tests only the shape of the string and does not parse it. It returns true when the
        /// string ends in a digit, is longer than 6 characters, and has + or - at the sixth
        /// position from the end. Example: in ...03.0446331-07:00 that character is -, so the
        /// result is true, while a value ending in Z fails the digit test. The length check must
        /// come before indexing Length-6, which would be out of range for short strings.
        /// </summary>
        internal static bool IsInDateTimeOffsetRoundTripFormat(string str)
        {
            // "2009-09-18T14:25:03.0446331-07:00" 
            if (string.IsNullOrEmpty(str))
                return false;

            // last character should be a digit
            if (!Char.IsDigit(str[str.Length - 1]))
                return false;

            // should have more than 6 characters
            if (6 >= str.Length)
                return false;

            // last 6th character should be - or +
            char ch = str[str.Length - 6];
            if ('-' == ch || '+' == ch)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
