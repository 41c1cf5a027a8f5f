/*
 * Reads a worklist XML file through a stream provider and turns its last SampleInfo element into a
 * new batch row, which is returned without being added to the Batch table. LoadSampleInfo loads
 * the document and first stores the default method paths and the custom attribute IDs from the
 * WorklistInfo section in instance fields. It then copies element texts into row columns and reads
 * instrument and operator details from the folder two levels above the worklist file. Last, it
 * parses the acquisition time, the completed flag and the custom attributes. ParseCustomAttributes
 * matches against the ID fields that ReadCustomAttributeIDs sets, so the IDs must be read first on
 * the same instance.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  public class Worklist
  {
    /// <summary>
    /// Flag text as it appears in the worklist: an element whose text is exactly "-1" is read as
    /// true, and any other text, such as "0" or "1", is read as false.
    /// </summary>
    internal const string YES = "-1";
    internal const string NO = "0";
    internal const string COMPLETED = "-1";

    private string batchFolder;
    private string worklistFile;
    private string sampleName;

    /// <summary>
    /// Defaults taken from WorklistInfo/Params by ReadDefaultPaths; they stay null when Params is
    /// absent and keep their values from an earlier load on this instance.
    /// </summary>
    private string defaultAcqMethodPath;
    private string defaultDAMethodPath;
    private string defaultDataPath;

    /// <summary>
    /// Attribute IDs taken from the worklist header, one per known column header;
    /// ParseCustomAttributes compares each sample's SampleDataArray ID against them. A header that
    /// never appears leaves its field at the default of 0, and a header whose ID fails to parse
    /// sets it to -1.
    /// </summary>
    private int sampleAmountAttrID;
    private int totalSampleAmountAttrID;
    private int userDefinedAttrID;
    private int userDefined1AttrID;
    private int userDefined2AttrID;
    private int userDefined3AttrID;
    private int userDefined4AttrID;
    private int userDefined5AttrID;
    private int userDefined6AttrID;
    private int userDefined7AttrID;
    private int userDefined8AttrID;
    private int userDefined9AttrID;
    private int samplingDateTimeAttrID;
    private int istdDilutionAttrID;
    private int expectedBarcodeAttrID;
    private int vialAttrID;

    private int tuneFileNameAttrID;
    private int tunePathNameAttrID;
    private int tuneFileTimeStampID;

    private int sequencePathID;

    /// <summary>
    /// sampleName and worklistFile are asserted to be non-empty, but batchFolder is not checked;
    /// LoadSampleInfo later trims trailing separators from it to build DataPathName.
    /// </summary>
    public Worklist(string batchFolder, string sampleName, string worklistFile)
    {
      Trace.Assert(sampleName != null && string.Empty != sampleName);
      Trace.Assert(worklistFile != null && string.Empty != worklistFile);
      this.batchFolder = batchFolder;
      this.sampleName = sampleName;
      this.worklistFile = worklistFile;
    }

    public string WorklistFile
    {
      get { return worklistFile; }
    }

    public string SampleName
    { 
      get { return sampleName; }
    }

    /// <summary>
    /// Returns null when the worklist has no SampleInfo element; otherwise returns a row created by
    /// NewBatchRow, keyed by the given batchId and sampleId, which the caller must add to the table
    /// itself.
    /// </summary>
    public QuantitationDataSet.BatchRow LoadSampleInfo(IStreamProvider streamProvider,
      QuantitationDataSet dataSet, short batchId, short sampleId)
    {
      Trace.Assert(dataSet != null);
      QuantitationDataSet.BatchRow sampleRow = null;

      XmlDocument document = new XmlDocument();
      // FileShare.ReadWrite lets the worklist be read while another process still has it open for
      // writing.
      using (Stream worklistStream = streamProvider.Open(worklistFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
      {
        document.Load(worklistStream);
      }

      XmlNode root = document.DocumentElement;

      // Both reads must come before the row is built, because the default paths and attribute IDs
      // they store are used below.
      ReadDefaultPaths(root);
      ReadCustomAttributeIDs(root);

      // get the last sample info node
      XmlNodeList sampleInfoNodes = root.SelectNodes("//SampleInfo");
      // either the sample info list is empty, or the last one is the newest one
      if (sampleInfoNodes.Count > 0)
      {
        // "//SampleInfo" searches the whole document and returns matches in document order, so the
        // last index is the last element in the file.
        XmlNode newSampleInfoNode = sampleInfoNodes[sampleInfoNodes.Count - 1];
        sampleRow = dataSet.Batch.NewBatchRow();
        sampleRow.BatchID = batchId;
        sampleRow.SampleID = sampleId;

        string value = GetElementText(newSampleInfoNode, "AcqMethod");
        // use the default if this is not specified at the sample level
        sampleRow.AcqMethodPathName = defaultAcqMethodPath;
        if (!string.IsNullOrEmpty(value))
        { // if path not there it will be ignored
          // The folder part replaces the default only when the provider returns a non-empty
          // string.
          string overridenPath = streamProvider.GetFolderPathName(value);
          if (!string.IsNullOrEmpty(overridenPath))
          { // otherwise use path from sampleinfo
            sampleRow.AcqMethodPathName = overridenPath;
          }
          // Path.GetFileName keeps only the last segment, so "D:\Methods\A.m" gives "A.m"; when
          // AcqMethod is empty this column is never assigned.
          sampleRow.AcqMethodFileName = System.IO.Path.GetFileName(value);
        }

        sampleRow.BalanceOverride = GetElementText(newSampleInfoNode, "BalanceType");
        sampleRow.Barcode = GetElementText(newSampleInfoNode, "Barcode");
        sampleRow.Comment = GetElementText(newSampleInfoNode, "Description");

        string durnMethod = GetElementText(newSampleInfoNode, "DAMethod");
        // use the default if this is not specified at the sample level
        sampleRow.DAMethodPathName = defaultDAMethodPath;
        if (durnMethod != null && string.Empty != durnMethod)
        { // if path not there it will be ignored
          string overridenPath = streamProvider.GetFolderPathName(durnMethod);
          // Only an empty string keeps the default here, so a null returned by the provider is
          // copied into DAMethodPathName.
          if (string.Empty != overridenPath)
          { // otherwise use path from sampleinfo
            sampleRow.DAMethodPathName = overridenPath;
          }
        }
        // Unlike AcqMethodFileName, this is assigned even when DAMethod is missing or empty, and
        // it uses the provider's GetFileName rather than Path.GetFileName.
        sampleRow.DAMethodFileName = streamProvider.GetFileName(durnMethod);

        // The data file name is the sampleName given to the constructor, not the Name element;
        // ParseCustomAttributes also uses it to identify the sample in trace messages.
        sampleRow.DataFileName = sampleName;

        // Every trailing slash or backslash is removed, so "C:\Batch\\" becomes "C:\Batch".
        sampleRow.DataPathName = batchFolder.TrimEnd('\\', '/');

        // The worklist element names differ from the column names (InjectionVolume fills
        // InjectorVolume and InjectionsPerLocation fills InjectionsPerPosition), so a rename on
        // either side must be kept in step here.
        XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns["Dilution"], newSampleInfoNode, "DilutionFactor");
        XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns["EquilibrationTime"], newSampleInfoNode, "EquilibrationTime");
        XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns["InjectorVolume"], newSampleInfoNode, "InjectionVolume");
        XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns["InjectionsPerPosition"], newSampleInfoNode, "InjectionsPerLocation");

        // GetFolderPathName is applied twice, once to the worklist file and once to its folder.
        // The instrument name, instrument type and operator are all read from the resulting
        // folder, which also supplies the fallback sample name below.
        string scanDir = streamProvider.GetFolderPathName(worklistFile);
        string textdataDir = streamProvider.GetFolderPathName(scanDir);
        sampleRow.InstrumentName = ArcherUtil.ReadInstrumentName(streamProvider, textdataDir);
        sampleRow.InstrumentType = ArcherUtil.ReadInstrumentType(streamProvider, textdataDir);
        sampleRow.AcqOperator = ArcherUtil.ReadOperatorName(streamProvider, textdataDir);

        // LevelName is cleared first, so a missing CalibLevelName leaves it null, while an empty
        // element gives an empty string.
        sampleRow.LevelName = null;
        XmlNode levelNameNode = newSampleInfoNode.SelectSingleNode("CalibLevelName");
        if (levelNameNode != null && levelNameNode.InnerText != null) 
        {
          sampleRow.LevelName = levelNameNode.InnerText;
        }

        XmlNode lockedNode = newSampleInfoNode.SelectSingleNode("SampleLockedRunMode");
        if (lockedNode != null)
        {
          // Locked is assigned only when the element exists, and it is true only for the exact
          // text "-1".
          sampleRow.Locked = YES == lockedNode.InnerText;
        }
        sampleRow.MatrixSpikeGroup = GetElementText(newSampleInfoNode, "MatrixSpikeGroup");

        sampleRow.PlateCode = GetElementText(newSampleInfoNode, "PlateCode");
        sampleRow.PlatePosition = GetElementText(newSampleInfoNode, "PlatePosition");

        sampleRow.RackCode = GetElementText(newSampleInfoNode, "RackCode");
        sampleRow.RackPosition = GetElementText(newSampleInfoNode, "RackPosition");

        sampleRow.SampleInformation = GetElementText(newSampleInfoNode, "SampleInformation");
        sampleRow.SampleName = GetElementText(newSampleInfoNode, "Name");
        // When the Name element gives no value, the last segment of the folder two levels above
        // the worklist is used as the sample name.
        if (sampleRow.IsSampleNameNull()) 
        {
          sampleRow.SampleName = streamProvider.GetFileName(textdataDir);
        }
        sampleRow.SamplePosition = GetElementText(newSampleInfoNode, "SamplePosition");
        sampleRow.SampleGroup = GetElementText(newSampleInfoNode, "SampleGroup");

        // The name is converted to the enum and back, so case variants and the alternate QC and CC
        // strings are stored as the one canonical string. An unrecognised or missing type is
        // stored as the string for SampleType.Unknown.
        SampleType sampleType = ParseSampleType(GetElementText(newSampleInfoNode, "SampleType"));
        string sampleTypeStr = Enums.GetSampleTypeString(sampleType);
        sampleRow.SampleType = sampleTypeStr;

        sampleRow.TrayName = GetElementText(newSampleInfoNode, "TrayName");

        // Both of these calls read the same AcqTime element. A parse failure in either one is only
        // traced, which leaves its column unset without stopping the load.
        ParseAcqDateTime(sampleRow, newSampleInfoNode);
        ParseAcqDateTimeLocal(sampleRow, newSampleInfoNode);
        ParseCompletedFlag(sampleRow, newSampleInfoNode);
        // This must stay after ReadCustomAttributeIDs and after DataFileName is set, because it
        // matches IDs and writes trace messages with that name.
        ParseCustomAttributes(sampleRow, newSampleInfoNode);
      }

      return sampleRow;
    }

    private void ReadDefaultPaths(XmlNode root)
    {
      // The path is relative to the root element, so only a Params element under a top-level
      // WorklistInfo is used.
      XmlNode parentNode = root.SelectSingleNode("WorklistInfo/Params");
      if (parentNode != null)
      {
        defaultAcqMethodPath = GetElementText(parentNode, "AcqMethodPath");
        defaultDAMethodPath = GetElementText(parentNode, "DAMethodPath");

        XmlNode dataFileNode = parentNode.SelectSingleNode("DataFileName");
        if (dataFileNode != null)
        {
          // DefaultPath is read only from inside a DataFileName element under Params.
          defaultDataPath = GetElementText(dataFileNode, "DefaultPath");
        }
      }
    }

    private string ReadOperatorName(XmlNode root)
    {
      string result = null;
      // "//Params" searches the whole document and takes the first match in document order.
      XmlNode resultNode = root.SelectSingleNode("//Params");
      if (resultNode != null) 
      {
        result = GetElementText(resultNode, "OperatorName");
        // An empty operator name is turned into null, so a caller only needs to check for null.
        if ("" == result) result = null;
      }
      return result;
    }

    /// <summary>
    /// Any exception from XmlUtil is rethrown as an ApplicationException whose message names the
    /// document BaseURI, the requested element and the parent node. Callers treat a null result as
    /// an absent value.
    /// </summary>
    private static string GetElementText(XmlNode parentNode, string elementName)
    {
      string result = null;

      try
      {
        result = XmlUtil.GetElementText(parentNode, elementName, false);
      }
      catch (Exception)
      {
        throw new ApplicationException(
            string.Format(ExceptionMessages.InvalidWorklist_ElementNotFound, parentNode.BaseURI, elementName, parentNode.Name));
      }

      return result;
    }

    /// <summary>
    /// The name is lowercased with the current culture and compared with lowercased Enums strings.
    /// The alternate QC and CC strings are compared case-sensitively with the raw input, so only
    /// their exact spelling matches. Null becomes "", which matches nothing and returns Unknown.
    /// </summary>
    internal static SampleType ParseSampleType(string sampleTypeName)
    {
      SampleType result = SampleType.Unknown;
      string lower = (sampleTypeName ?? string.Empty).ToLower();

      // Sample Iff not one of the control samples
      if (Enums.SampleType_Sample.ToLower() != lower)
      {
        if (Enums.SampleType_Calibration.ToLower() == lower)
        {
          result = SampleType.Calibration;
        }
        else if (Enums.SampleType_QC.ToLower() == lower ||
                 Properties.Resources.Alternate_QC_Sample_Type_String == sampleTypeName)
        {
          result = SampleType.QC;
        }
      }

      // Blank
      if (Enums.SampleType_Blank.ToLower() == lower)
      {
        result = SampleType.Blank;
      }
      // Double Blank
      else if (Enums.SampleType_DoubleBlank.ToLower() == lower)
      {
        result = SampleType.DoubleBlank;
      }

      // Matrix
      else if (Enums.SampleType_Matrix.ToLower() == lower)
      {
        result = SampleType.Matrix;
      }
      // Matrix Blank
      else if (Enums.SampleType_MatrixBlank.ToLower() == lower)
      {
        result = SampleType.MatrixBlank;
      }
      // Matrix Duplicate
      else if (Enums.SampleType_MatrixDup.ToLower() == lower)
      {
        result = SampleType.MatrixDup;
      }
      // Response Check Standard
      else if (Enums.SampleType_ResponseCheck.ToLower() == lower)
      {
        result = SampleType.ResponseCheck;
      }
      // Tune Check
      else if (Enums.SampleType_TuneCheck.ToLower() == lower)
      {
        result = SampleType.TuneCheck;
      }
      // Concentration Check Solution
      else if (Enums.SampleType_CC.ToLower() == lower ||
               Properties.Resources.Alternate_CC_Sample_Type_String == sampleTypeName)
      {
        result = SampleType.CC;
      }

      return result;
    }

    /// <summary>
    /// DateTime.Parse uses the current culture, so the same text can parse differently on machines
    /// with other regional settings.
    /// </summary>
    private static void ParseAcqDateTime(QuantitationDataSet.BatchRow sampleRow, XmlNode sampleInfoNode)
    {
      XmlNode acqDateTimeNode = sampleInfoNode.SelectSingleNode("AcqTime");
      if (acqDateTimeNode != null && acqDateTimeNode.InnerText != null)
      {
        try
        {
          // When AcqTime is missing or cannot be parsed, AcqDateTime is left unset and a message
          // naming the sample is written to the trace.
          sampleRow.AcqDateTime = DateTime.Parse(acqDateTimeNode.InnerText);
        }
        catch (Exception ex)
        {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to parse Worklist AcqDateTime = " +
                            acqDateTimeNode.InnerText + " for sample " +
                            (sampleRow.IsSampleNameNull() ? string.Empty : sampleRow.SampleName) + ": " + ex.Message);
        }
      }
      else
      {
        Trace.WriteLineIf(ts.TraceWarning, "AcqDateTime element not found in Worklist for sample " +
                          (sampleRow.IsSampleNameNull() ? string.Empty : sampleRow.SampleName));
      }
    }

    private static void ParseAcqDateTimeLocal(QuantitationDataSet.BatchRow sampleRow, XmlNode sampleInfoNode)
    {
      XmlNode acqDateTimeNode = sampleInfoNode.SelectSingleNode("AcqTime");
      // rawValue is null when AcqTime is missing, and that null is passed on to the format check.
      string rawValue = acqDateTimeNode?.InnerText;
      var sampleName = sampleRow.IsSampleNameNull() ? string.Empty : sampleRow.SampleName;
      // Only text that SampleInfo.IsInDateTimeOffsetRoundTripFormat accepts is parsed as a
      // DateTimeOffset. Any other text leaves AcqDateTimeLocal unset and is traced at info level
      // rather than as a warning.
      if (SampleInfo.IsInDateTimeOffsetRoundTripFormat(rawValue))
      {
        try
        {
          // InvariantCulture with RoundtripKind makes the parse independent of machine settings
          // and keeps the offset written in the text.
          sampleRow.AcqDateTimeLocal =
            DateTimeOffset.Parse(rawValue, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }
        catch (Exception ex)
        {
          Trace.WriteLineIf(ts.TraceWarning,
            $"Failed to parse Worklist AcqDateTimeLocal = {acqDateTimeNode.InnerText} for sample {sampleName}: {ex.Message}");
        }
      }
      else
      {
        Trace.WriteLineIf(ts.TraceInfo,
          $"AcqTime element not found or in UTC format in Worklist for sample {sampleName}");
      }
    }

    private static void ParseCompletedFlag(QuantitationDataSet.BatchRow sampleRow, XmlNode sampleInfoNode)
    {
      XmlNode completedNode = sampleInfoNode.SelectSingleNode("RunCompletedFlag");
      if (completedNode != null && completedNode.InnerText != null)
      {
        // Only the exact text "-1" marks the run as completed; "0", "1" or "true" all give false.
        sampleRow.Completed = (completedNode.InnerText == COMPLETED) ? true : false;
      }
      else
      {
        // When the element is missing, Completed is left unset instead of being set to false.
        Trace.WriteLineIf(ts.TraceWarning, "RunCompletedFlag element not found in Worklist for sample " +
                          (sampleRow.IsSampleNameNull() ? string.Empty : sampleRow.SampleName));
      }
    }

    private void ReadCustomAttributeIDs(XmlNode root)
    {
      // Header names are matched exactly and with case, and unknown headers are ignored. If the
      // same header appears twice, the later ID overwrites the earlier one.
      XmlNodeList attributeNodes = root.SelectNodes("WorklistInfo/AttributeInformation/Attributes");
      if (attributeNodes.Count > 0)
      {
        foreach (XmlNode attributeNode in attributeNodes)
        {
          string columnHeader = GetElementText(attributeNode, "HeaderName");
          if ("Sample Amount" == columnHeader)
          {
            sampleAmountAttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("Total Sample Amount" == columnHeader)
          {
            totalSampleAmountAttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("User Defined" == columnHeader)
          {
            userDefinedAttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("User Defined 1" == columnHeader)
          {
            userDefined1AttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("User Defined 2" == columnHeader)
          {
            userDefined2AttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("User Defined 3" == columnHeader)
          {
            userDefined3AttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("User Defined 4" == columnHeader)
          {
            userDefined4AttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("User Defined 5" == columnHeader)
          {
            userDefined5AttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("User Defined 6" == columnHeader)
          {
            userDefined6AttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("User Defined 7" == columnHeader)
          {
            userDefined7AttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("User Defined 8" == columnHeader)
          {
            userDefined8AttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("User Defined 9" == columnHeader)
          {
            userDefined9AttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("Sampling Date Time" == columnHeader)
          {
            samplingDateTimeAttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("ISTD Dilution" == columnHeader)
          {
            istdDilutionAttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("Expected Barcode" == columnHeader)
          {
            expectedBarcodeAttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("Vial" == columnHeader)
          {
            vialAttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("TuneName" == columnHeader)
          {
            tuneFileNameAttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("TunePath" == columnHeader)
          {
            tunePathNameAttrID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("TuneDateStamp" == columnHeader)
          {
            tuneFileTimeStampID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
          else if ("SeqPath" == columnHeader ||
            "SequencePath" == columnHeader)
          {
            sequencePathID = ParseAttributeID(attributeNode, columnHeader, -1);
          }
        }
      }
    }

    /// <summary>
    /// A missing AttributeID element makes int.Parse fail on null. That failure, a non-numeric text
    /// and the ApplicationException from GetElementText are all caught, traced and turned into
    /// defaultValue, so "12" gives 12 and "abc" gives defaultValue.
    /// </summary>
    private int ParseAttributeID(XmlNode attributeNode, string columnHeader, int defaultValue)
    {
      int result = defaultValue;
      try
      {
        // int.Parse uses the current culture here.
        result = int.Parse(GetElementText(attributeNode, "AttributeID"));
      }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceWarning, "Failed to parse " +
                          columnHeader + " AttributeID: " + ex.Message);
      }
      return result;
    }

    private void ParseCustomAttributes(QuantitationDataSet.BatchRow sampleRow, XmlNode sampleNode)
    {
      // Each SampleDataArray child of the sample holds one AttributeID and one DataValue, and all
      // such children are processed in document order.
      string attributeNodeName = "SampleDataArray";
      XmlNodeList sampleDataNodes = sampleNode.SelectNodes(attributeNodeName);
      // -2 differs from the -1 stored for header IDs that failed to parse, so a sample entry with
      // an unreadable ID is skipped and never matches a broken header.
      int defaultValue = -2;
      foreach (XmlNode sampleDataNode in sampleDataNodes)
      {
        int attrID = ParseAttributeID(sampleDataNode, attributeNodeName, defaultValue);
        if (defaultValue != attrID)
        {
          string attrValue = GetElementText(sampleDataNode, "DataValue");
          string sampleName = sampleRow.DataFileName;
          // An empty or missing DataValue is skipped and leaves the matching column unset.
          if (attrValue != null && string.Empty != attrValue)
          {

            // Sample Amount
            if (sampleAmountAttrID == attrID)
            {
              try
              {
                // InvariantCulture makes "1.5" parse as 1.5 on any machine; a value that cannot be
                // parsed is traced and SampleAmount is left unset.
                sampleRow.SampleAmount = double.Parse(attrValue, CultureInfo.InvariantCulture);
              }
              catch (Exception ex)
              {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute Sample Amount = " + attrValue +
                                  " for sample " + sampleName + ": " + ex.Message);
              }
            }

            // Total Sample Amount
            else if (totalSampleAmountAttrID == attrID)
            {
              try
              {
                sampleRow.TotalSampleAmount = double.Parse(attrValue, CultureInfo.InvariantCulture);
              }
              catch (Exception ex)
              {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute Total Sample Amount = " + attrValue +
                                  " for sample " + sampleName + ": " + ex.Message);
              }
            }

            // User Defined
            else if (userDefinedAttrID == attrID)
            {
              sampleRow.UserDefined = attrValue;
            }

            // User Defined 1
            else if (userDefined1AttrID == attrID)
            {
              sampleRow.UserDefined1 = attrValue;
            }

            // User Defined 2
            else if (userDefined2AttrID == attrID)
            {
              sampleRow.UserDefined2 = attrValue;
            }

            // User Defined 3
            else if (userDefined3AttrID == attrID)
            {
              sampleRow.UserDefined3 = attrValue;
            }

            // User Defined 4
            else if (userDefined4AttrID == attrID)
            {
              sampleRow.UserDefined4 = attrValue;
            }

            // User Defined 5
            else if (userDefined5AttrID == attrID)
            {
              sampleRow.UserDefined5 = attrValue;
            }

            // User Defined 6
            else if (userDefined6AttrID == attrID)
            {
              sampleRow.UserDefined6 = attrValue;
            }

            // User Defined 7
            else if (userDefined7AttrID == attrID)
            {
              sampleRow.UserDefined7 = attrValue;
            }

            // User Defined 8
            else if (userDefined8AttrID == attrID)
            {
              sampleRow.UserDefined8 = attrValue;
            }

            // User Defined 9
            else if (userDefined9AttrID == attrID)
            {
              sampleRow.UserDefined9 = attrValue;
            }

            // Sampling Date/Time
            else if (samplingDateTimeAttrID == attrID)
            {
              try
              {
                // The invariant culture is used here, unlike the AcqTime parse, which uses the
                // current culture.
                sampleRow.SamplingDateTime = DateTime.Parse(attrValue, CultureInfo.InvariantCulture);
              }
              catch (Exception ex)
              {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute SamplingDateTime = " + attrValue +
                                  " for sample " + sampleName + ": " + ex.Message);
              }
            }

            // ISTD Dilution
            else if (istdDilutionAttrID == attrID)
            {
              try
              {
                sampleRow.ISTDDilution = double.Parse(attrValue, CultureInfo.InvariantCulture);
              }
              catch (Exception ex)
              {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute ISTD Dilution = " + attrValue +
                                  " for sample " + sampleName + ": " + ex.Message);
              }
            }

            // Expected Barcode
            else if (expectedBarcodeAttrID == attrID)
            {
              sampleRow.ExpectedBarcode = attrValue;
            }

            // Vial
            else if (vialAttrID == attrID)
            {
              try
              {
                // Vial uses int.Parse with the current culture, unlike the double parses above,
                // which use the invariant culture.
                sampleRow.Vial = int.Parse(attrValue);
              }
              catch (Exception ex)
              {
                Trace.WriteLineIf(ts.TraceWarning, "Failed to parse custom attribute Vial = " + attrValue + " for sample " +
                                  sampleName + ": " + ex.Message);
              }
            }

            // TuneFileName
            else if (tuneFileNameAttrID == attrID)
            {
              sampleRow.TuneFileName = attrValue;
            }

            // TuneFilePath
            else if (tunePathNameAttrID == attrID)
            {
              sampleRow.TunePathName = attrValue;
            }

            // TuneFileTimeStamp
            else if (tuneFileTimeStampID == attrID)
            {
              try
              {
                // A timestamp that cannot be parsed is traced, and TuneFileLastTimeStamp is left
                // unset.
                sampleRow.TuneFileLastTimeStamp = DateTime.Parse(attrValue, CultureInfo.InvariantCulture);
              }
              catch (Exception ex)
              {
                Trace.WriteLineIf(ts.TraceWarning, $"Failed to parse custom attribute Tune File Time Stamp = {attrValue} for sample {sampleName}: {ex.Message}");
              }
            }

            // SequencePath
            else if (sequencePathID == attrID)
            {
              // Storing the path is left to SampleInfo.SetSequencePathName instead of assigning a
              // column directly.
              SampleInfo.SetSequencePathName(sampleRow, attrValue);
            }
          }
        }
      }
    }
  }
}
