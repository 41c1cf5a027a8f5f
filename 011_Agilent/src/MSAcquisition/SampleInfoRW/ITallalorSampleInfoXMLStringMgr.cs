using System;
using System.Runtime.InteropServices;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    //
    // Interface: ITallalorSampleInfoXMLStringMgr
    //
    // This interface enables managing sample metadata in an XML stream
    // roughly equivalent to a contents.xml SampleInfo block.
    //
    // ComVisible - This interface is COM visible
    // Guid - Unique identifier for this interface
    //

    [ComVisible(true),
    GuidAttribute("00152719-5406-4a53-B054-7300ED77EFDB")]
    public interface ITallalorSampleInfoXMLStringMgr
    {
        //
        // SetSchemaPath
        //
        // Set the schema path used for file operations.
        //
        // SchemaPath - Path to the directory that contains the schema to be
        //    used for file operations.
        //
        void SetSchemaPath(string SchemaPath);

        //
        // CacheSampleInfoFromXMLString
        //
        // Cache the sample info from the original XML String.
        //
        // SampleInfoXMLString - Original XML String, probably from LoadSampleInfoXMLStringIntoCache, usually an InstrumentDataFile_Sample Info Fragment XML
        // 
        void CacheSampleInfoFromXMLString(string SampleInfoXMLString);

        //
        // LoadSampleInfoXMLStringIntoCache
        //
        // Load and cache the sample info from the specified file.
        //
        // FilePath - Path to the file to read into the cache.  Can be a 
        //                 an xml fileset fragment block or 
        //                 a complete instrumentdatafile contents xml file.
        // SampleInfoXMLString - Output contents of the fileset fragment
        //
        void LoadSampleInfoXMLStringIntoCache(string FilePath, out string SampleInfoXMLString);

        //
        // ClearSaveXMLString
        //
        // clear cache of sample information.
        //
        void ClearSaveXMLString();

        //
        // AddSampleInfoField
        //
        // Add sample info to the cache.
        //
        // Name - system name of the attribute.
        // DisplayName - Display Name used for display purposes of this attribute
        // Value - Value stored as string
        // DataType - Data Type in string representation
        // Units - Units used, sometime blank.
        // FieldType - In string representation of type enum AttributeFieldType, one of the following.
        //          ""        - A user field.
        //          "Baked In"- A baked-in field
        //          "Instrument"- An instrument-manufactured field.
        //          "Baked Out"- A baked-out field.
        // 
        void AddSampleInfoField(string Name, string DisplayName, string Value, string DataType, string Units, string FieldType);

        //
        // GetSampleInfoField
        //
        // Get sample info from the cache.
        //
        // Name - system name of the attribute.
        // DisplayName - Display Name used for display purposes of this attribute
        // Value - Value stored as string
        // DataType - Data Type in string representation
        // Units - Units used, sometime blank.
        // FieldType - In string representation of type enum AttributeFieldType, one of the following.
        //          ""        - A user field.
        //          "Baked In"- A baked-in field
        //          "Instrument"- An instrument-manufactured field.
        //          "Baked Out"- A baked-out field.
        // 
        void GetSampleInfoField(string Name, out string DisplayName, out string Value, out string DataType, out string Units, out string FieldType);

        //
        // UpdateSampleInfoField
        //
        // Update Sample Info cache.
        //
        // Name - system name of the attribute.
        // Value - Value stored as string
        //
        void UpdateSampleInfoField(string Name, string Value);

        //
        // CreateSampleInfoXMLString
        //
        // create XML string with all of the SampleInfo cache, the cache is left intact.
        //
        // SampleInfoXMLString - Output XML String Fragment
        // 
        void CreateSampleInfoXMLString(out string SampleInfoXMLString);

        //
        // SaveSampleInfoXMLString
        //
        // Save string to the specified file.
        //
        // SampleInfoXMLString - XML String instance
        // FilePath - Path to the instrument data file, instrumentdatafile str, or contents file containing the Sample metadata node
        // 
        void SaveSampleInfoXMLString(string SampleInfoXMLString, string FilePath);

        //
        // SaveSampleInfoFromCache
        //
        // Save string to the specified file.
        //
        // FilePath - Path to the instrument data file containing the Sample metadata node.
        //
        void SaveSampleInfoFromCache(string FilePath);

        //
        // GetSampleInfo
        //
        // Get sample info from the cache.
        //
        // ArrSystemNames - Output array containing the keys corresponding to the
        //      metadata fields in the sample metadata file.
        // ArrDisplayNames - Output array containing the display names corresponding
        //      to the metadata fields in the sample metadata file.
        // ArrDataValues - Output array containing the values of each of the metadata
        //      fields in the sample metadata file.
        // ArrDataType - Output array will be populated with the datatype of
        //      each metadata field in the file as follows:
        //          1 - A string metadata field consisting of one or more letters
        //          2 - A 32-bit signed integer
        //          3 - A floating point metadata field
        // ArrUnits - Output array containing the units of each metadata field
        //      in the sample metadata file.
        //
        void GetSampleInfo(out string[] ArrSystemNames, out string[] ArrDisplayNames, out string[] ArrDataValues, out string[] ArrDataType, out string[] ArrUnits, out string[] ArrFieldType);

        //
        // UpdateSampleInfoFields
        //
        // Update Sample Info cache.
        //
        // systemNames - system names of the attributes to update
        // dataValues  - values to update that will match the systemNames order
        //
        void UpdateSampleInfoFields(string[] systemNames, string[] dataValues);

        //
        // GetSampleInfo Extended
        //
        // Get sample info from the cache.
        //
        // ArrSystemNames - Output array containing the keys corresponding to the
        //      metadata fields in the sample metadata file.
        // ArrDisplayNames - Output array containing the display names corresponding
        //      to the metadata fields in the sample metadata file.
        // ArrDataValues - Output array containing the values of each of the metadata
        //      fields in the sample metadata file.
        // ArrDataType - Output array will be populated with the datatype of
        //      each metadata field in the file as follows:
        //          1 - A string metadata field consisting of one or more letters
        //          2 - A 32-bit signed integer
        //          3 - A floating point metadata field
        // ArrUnits - Output array containing the units of each metadata field
        //      in the sample metadata file.
        // Overrides - Output array containing the analysis override data
        //
        void GetSampleInfoEx(out string[] ArrSystemNames, out string[] ArrDisplayNames, out string[] ArrDataValues, out string[] ArrDataType, out string[] ArrUnits, out string[] ArrFieldType, out string[] Overrides);

    }
}
