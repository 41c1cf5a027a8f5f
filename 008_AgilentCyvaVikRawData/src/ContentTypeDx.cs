using System;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// String constants for use in data packages that need to should access raw data
    /// </summary>
    /// <remarks>
    /// Some naming decsions were made in the pre-IOLIB time frame:
    /// - prefixed with Dx: data exchange
    /// - has a "PartName" wich actually bears the wrong name - it is the content type, e.g. "application/vnd
    /// - part names in the package are in upper case(i.e. SIGNAL179 or ACMD, as opposed to Signal179 or Acmd) 
    /// </remarks>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "is ok", MessageId = "Dx", Scope = "namespace", Target = "Agilent.CyvaVik.RawData")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "is ok", MessageId = "Dx", Scope = "namespace", Target = "Agilent.CyvaVik.RawData")]
    public static class ContentTypeDx
    {
        /// <summary>
        /// content type of a 2d signal datastream (e.g. 740 answer signal)
        /// </summary>
        public const string Signal179 = "Agilent.CyvaVik.Rawdata/Signal179";

        /// <summary>
        /// content type of an instrument trace (e.g. oven temperature)
        /// </summary>
        public const string InstrumentTrace179 = "Agilent.CyvaVik.Rawdata/InstrumentTrace179";

        /// <summary>
        /// content type of a 2d signal datastream with non-equidistant xvalues (e.g. polygone)
        /// </summary>
        public const string SignalNonEquidistant179 = "Agilent.CyvaVik.Rawdata/SignalNonEquidistant179";

        /// <summary>
        /// content type of a spectra data stream (as .sp)
        /// </summary>
        public const string Spectra131 = "Agilent.CyvaVik.Rawdata/Spectra131";

        /// <summary>
        /// content type of spectra directory
        /// </summary>
        public const string SpectraDirectory131 = "Agilent.CyvaVik.Rawdata/SpectraDirectory131";

        /// <summary>
        /// content type of generic Results
        /// </summary>
        public const string GenericResults = "Agilent.CyvaVik.Rawdata/GenericResults";

       

        /// <summary>
        /// content type prefix of any data that is described in <see cref="ModDataModel.GenericParts"/>
        /// </summary>
        public const string GenericPart = "Agilent.CyvaVik.Rawdata/";

        /// <summary>
        /// table content type for instrument configuration 
        /// </summary>
        public const string ContentInstrumentConfiguration = "InstrumentConfiguration";

        /// <summary>
        /// table content type for acquisition method
        /// </summary>
        public const string ContentAcquisitionMethod = "AcquisitionMethod";

        /// <summary>
        /// content type of the ACMD xml file
        /// </summary>
        public const string Metadata = "Agilent.CyvaVik.Rawdata/ACMD";

        /// <summary>
        /// relationship type id of the ACMD xml file
        /// </summary>
        public const string RelationshipMetadata = "urn:schemas-agilent-com:acmd";

        /// <summary>
        /// relationship type id of the spectra directory
        /// </summary>
        public const string RelationshipSpectraDirectory = "urn:schemas-agilent-com:spectradirectory";
        /// <summary>
        /// relationship type id of the acquisition method
        /// </summary>
        public const string RelationshipAcquisitionMethod = "urn:schemas-agilent-com:AcquisitionMethod";

        /// <summary>
        /// relationship type id of the generic parts in th package
        /// </summary>
        /// 
        public const string RelationshipGenericParts = "urn:schemas-agilent-com:GenericParts";

        /// <summary>
        /// contenttype of MS data;
        /// </summary>
        public const string MsData = "Agilent.CyvaVik.Rawdata/MSData";

        /// <summary>
        /// contenttype of MS scan schema xml
        /// </summary>
        public const string MsScanXsd = "Agilent.CyvaVik.Rawdata/MSScanXsd";

        /// <summary>
        /// contenttype of MS contents xml
        /// </summary>
        public const string RelationshipMsScanXsd = "urn:schemas-agilent-com:xsd";

        /// <summary>
        /// contenttype of MS contents xml
        /// </summary>
        public const string MsContentsXml = "Agilent.CyvaVik.Rawdata/MSContentsXml";
        /// <summary>
        /// relation type id of MS contents xml
        /// </summary>
        public const string RelationshipMsContentsXml = "urn:schemas-agilent-com:xml";

        /// <summary>
        /// contenttype of MS devices xml
        /// </summary>
        public const string MsDevicesXml = "Agilent.CyvaVik.Rawdata/MSDevicesXml";
        /// <summary>
        /// relation type id for MS devices xml
        /// </summary>
        public const string RelationshipMsDevicesXml = "urn:schemas-agilent-com:xml";

        /// <summary>
        /// contenttype of MS timesegment xml
        /// </summary>
        public const string MsTimeSegmentXml = "Agilent.CyvaVik.Rawdata/MSTSXml";
        /// <summary>
        /// relation type id for MS timesegment xml
        /// </summary>
        public const string RelationshipMsTimeSegmentXml = "urn:schemas-agilent-com:xml";

        /// <summary>
        /// contenttype of IRMDataXml
        /// </summary>
        public const string DefaultMassCalXml = "Agilent.CyvaVik.Rawdata/DefaultMassCalXml";
        /// <summary>
        /// relation type id of IRMDataXml
        /// </summary>
        public const string RelationshipDefaultMassCalXml = "urn:schemas-agilent-com:xml";

    }
}
