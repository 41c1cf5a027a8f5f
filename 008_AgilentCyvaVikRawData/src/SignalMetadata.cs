/*
 * Holds descriptive metadata for one recorded signal as settable properties: value range, time
 * span, device and channel identity, units, counts, detector details and data-channel identifiers.
 * The only logic ties the internal Encoding string to the read-only TypeOfSignal. Setting Encoding
 * looks the string up in a fixed table and stores the matching SignalType, or Undefined when the
 * string is not listed. TypeOfSignal keeps its default enum value until Encoding is first
 * assigned.
 */
using System.Collections.Generic;

namespace Agilent.CyvaVik.RawData
{
    public class SignalMetadata
    {
//----------------------------------------------------------
        #region == Properties of Signal_2.0 (Rev 179) ==

        public string Description { get; set; }
        public double Max { get; set; }
        public double Min { get; set; }
        public string TraceId { get; set; }
        public string DeviceName { get; set; }
        public string DeviceNumber { get; set; }
        public string ChannelName { get; set; }
        public string Units { get; set; }
        public double StartTime { get; set; }
        public double EndTime { get; set; }
        public double Slope { get; set; }
        public long NumberOfValues { get; set; }

        #endregion

        #region == Properties of MS_7.0 ==

        public SpectraDetectorType DetectorType { get; set; }
        public double ScaleFactor { get; set; }

        #endregion

        #region == Properties of Signal_NonEquidistant_2 (Rev 179) ==

        public int NumberOfRecords { get; set; }

        #endregion
//-----------------------------------------------------------
        #region == Signal_7.0 ==       

        public string ExternalElementPaths { get; set; }
    

        #endregion
//-----------------------------------------------------------

        public string DataChannelId { get; set; }   // DataChannelId
        public string DataChannelName { get; set; }  // DataChannelName
        public string DataChannelDescription { get; set; }  // DataChannelDescription
        public string DataContentId { get; set; }  // DataContentId
        public string DataContentSequenceNumber { get; set; }  // DataContentSequenceNumber
        public string DataContentType { get; set; }  // DataContentType
        public bool IsIntegrable { get; set; }

        /// <summary>
        /// Lookup uses the default exact, case-sensitive string comparison, so
        /// "Agilent.CyvaVik.Rawdata/MSData" yields MS, while the same text with different casing or
        /// extra spaces yields Undefined.
        /// </summary>
        private static readonly Dictionary<string, SignalType> SignalTypes = new Dictionary<string, SignalType>
                                                                                 {
                                                                                     {"Agilent.CyvaVik.Rawdata/Signal179", SignalType.Signal2D},
                                                                                     {"Agilent.CyvaVik.Rawdata/InstrumentTrace179", SignalType.InstrumentTrace},
                                                                                     {"Agilent.CyvaVik.Rawdata/SignalNonEquidistant179", SignalType.SignalNonEquidistant2D},
                                                                                     {"Agilent.CyvaVik.Rawdata/Spectra131", SignalType.Spectra3D},
                                                                                     {"Agilent.CyvaVik.Rawdata/MSData", SignalType.MS},
                                                                                     {"Agilent.CyvaVik.Rawdata/GenericResults", SignalType.GenericAnalyticalResults}
                                                                                 };

        private string encoding;
        private SignalType typeOfSignal;
        internal string Encoding
        {
            get { return encoding; }
            set
            {
                encoding = value;
                // The reset comes before the lookup so that assigning an unlisted encoding does
                // not leave an earlier recognized type in place; a null value is stored and resets
                // the type before ContainsKey throws ArgumentNullException.
                typeOfSignal = SignalType.Undefined;
                if (SignalTypes.ContainsKey(encoding))
                {
                    typeOfSignal = SignalTypes[encoding];
                }
            }
        }
        /// <summary>
        /// Has no setter; it changes only as a side effect of assigning Encoding.
        /// </summary>
        public SignalType TypeOfSignal
        {
            get { return typeOfSignal; }
        }
    }
}
