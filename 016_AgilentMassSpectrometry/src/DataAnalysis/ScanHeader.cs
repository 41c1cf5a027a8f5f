/*
 * Holds the header values for a scan file and a set of spectrum formats keyed by their FormatId,
 * which the writing code fills, checks and then queries. Callers set the device type and the
 * number of spectra per scan, and add formats with AddElement. ValidateHeaderInfo then checks that
 * these counts agree before the header is used. The lookup helpers scan the dictionary in key
 * order, matching on storage mode, index or format ID. GetSpectraFormatIDs turns a desired storage
 * type into a list of format IDs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The class ScanHeader holds the information for the scanheader.
    /// </summary>
    [System.Runtime.InteropServices.ProgIdAttribute("BaseDataWriter.ScanHeader")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("123F6478-2AE0-4721-8CB9-EF52875FBFCB")]
    public class ScanHeader
    {
        private FileType m_FileType;
        private byte[] m_CheckSum; // It should be initialized to 0 by default;
        private int m_FileVersion;
        private DeviceType m_DeviceType;
        private int m_NumOfSpectraPerScan;
        /// <summary>
        /// Counts the formats added since creation or the last Clear. AddElement and Clear keep it
        /// equal to the dictionary's Count.
        /// </summary>
        private int m_NumOfSpectraFormats;
        private int m_ScanRecordPadding;
        private int m_ScanRecordOffset;
        /// <summary>
        /// Keyed by each format's FormatId, so two formats with the same ID cannot both be stored.
        /// </summary>
        private Dictionary<int, SpectrumFormat> m_SpectraFormatList;

        /// <summary>
		/// Initializes a new instance of the ScanHeader class.
        /// </summary>
        public ScanHeader()
        {
            // Without an argument, the header starts at file version 1.
            Init(1);
        }

        /// <summary>
        /// Initialize a new instance of the ScanHeader class by version.
        /// </summary>
        public ScanHeader(int version)
        {
            Init(version);
        }

        /// <summary>
        /// Both constructors share this reset. The 64-byte checksum array starts as all zeros, and
        /// DeviceType.None marks the header as incomplete until a caller sets a device type.
        /// </summary>
        private void Init(int version) 
        {
            m_FileType = FileType.D; 
            m_CheckSum = new byte[64]; 
            m_FileVersion = version;
            m_DeviceType = DeviceType.None;
            m_NumOfSpectraPerScan = 0;
            m_NumOfSpectraFormats = 0;
            m_ScanRecordPadding = 0;
            m_ScanRecordOffset = 0;
            m_SpectraFormatList = new Dictionary<int, SpectrumFormat>();
        }

        /// <summary>
        /// Gets or sets the FileVersion.
        /// </summary>
        public int FileVersion
        {
            get { return m_FileVersion; }
            set { m_FileVersion = value; }
        }

        /// <summary>
        /// Gets or sets the DeviceType.
        /// </summary>
        public DeviceType DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        /// <summary>
        /// Gets or sets the no. of spectra per scan.
        /// </summary>
        public int NumOfSpectraPerScan
        {
            get { return m_NumOfSpectraPerScan; }
            set { m_NumOfSpectraPerScan = value; }
        }

        
        /// <summary>
        /// Gets or sets the scan record padding.
        /// </summary>
        public int ScanRecordPadding
        {
            get { return m_ScanRecordPadding; }
            set { m_ScanRecordPadding = value; }
        }

        /// <summary>
        /// Adds a spectrum format to the scan header.
        /// </summary>
        public void AddElement(SpectrumFormat value)
        {
            // Dictionary.Add throws ArgumentException on a duplicate FormatId. The counter below
            // is then never reached, so it stays in step with the dictionary.
            m_SpectraFormatList.Add(value.FormatId, value);
            m_NumOfSpectraFormats++;
        }

        internal FileType FileType
        {
            get{ return m_FileType; }
        }

        internal byte[] CheckSum
        {
            get { return m_CheckSum; }
        }

        internal int NumOfSpectraFormats
        {
            get { return m_NumOfSpectraFormats; }
        }

        internal int ScanRecordOffset
        {
            get { return m_ScanRecordOffset; }
            set { m_ScanRecordOffset = value; }
        }

        /// <summary>
        /// The checks run in order: device type, then both counts, then their ratio, then each
        /// format's own Validate. The first failure throws InvalidDataException with a resource
        /// message.
        /// </summary>
        internal void ValidateHeaderInfo()
        {
            if (m_DeviceType == DeviceType.None)
            {
                throw new InvalidDataException(BaseUtilities.GetResourceString("UnspecifiedDataType", true));
            }

            if ((m_NumOfSpectraFormats <= 0 ) || (m_NumOfSpectraPerScan <= 0 ))
            {
                throw new InvalidDataException(BaseUtilities.GetResourceString("InvalidNoOfSpectrumFormats", true));
            }

            // Spectra per scan must lie between 1 and the number of formats. For example, 3 per
            // scan with 2 formats added throws here, while 2 per scan with 3 formats passes.
            if (m_NumOfSpectraPerScan > m_NumOfSpectraFormats)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(BaseUtilities.GetResourceString("InvalidNoOfSpectraPerScan", true), m_NumOfSpectraPerScan, m_NumOfSpectraFormats);
                throw new InvalidDataException(sb.ToString());
            }

            SpectrumFormat sf;

            // The per-format checks run only after the header-level counts have passed.
            foreach (KeyValuePair<int, SpectrumFormat> kvp in m_SpectraFormatList)
            {
                sf = kvp.Value;
                sf.Validate();
            }
        }

        /// <summary>
        /// Returns null, not an exception, when no format has that ID.
        /// </summary>
        internal SpectrumFormat GetElement(int formatid)
        {
            if (m_SpectraFormatList.ContainsKey(formatid))
            {
                return m_SpectraFormatList[formatid];
            }
            return null;
        }

        /// <summary>
        /// Positions follow the order of the dictionary's key collection, which is the same order
        /// GetSamplingTypes and GetAllSpectraFormatIDs use. An index equal to or past Count returns
        /// null. A negative index passes the check, and the array access then throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal SpectrumFormat GetElementForIndex(int index)
        {
            SpectrumFormat value = null;

            int totalcount = m_SpectraFormatList.Count;
            if (totalcount > index)
            {
                Dictionary<int, SpectrumFormat>.KeyCollection mykeys = m_SpectraFormatList.Keys;
                int[] hashKeys = new int[mykeys.Count];
                mykeys.CopyTo(hashKeys, 0);

                value = m_SpectraFormatList[hashKeys[index]];
                return value;
            }
            return null;
        }

        /// <summary>
        /// Empties the formats but leaves the device type, spectra per scan and other header values
        /// unchanged.
        /// </summary>
        internal void Clear()
        {
            m_SpectraFormatList.Clear();
            m_NumOfSpectraFormats = 0;
        }

        /// <summary>
        /// A linear scan that stops at the first format whose storage mode matches. It returns
        /// false on an empty header.
        /// </summary>
        internal bool Contains(MSStorageMode mSStorageMode)
        {
            bool bFound = false;
            SpectrumFormat sf = null;

            Dictionary<int, SpectrumFormat>.KeyCollection mykeys = m_SpectraFormatList.Keys;
            int[] hashKeys = new int[mykeys.Count];
            mykeys.CopyTo(hashKeys, 0);

            for (int i=0; i<hashKeys.Length; i++)
            {                
                sf = m_SpectraFormatList[hashKeys[i]];
                if (sf.MSStorageMode == mSStorageMode)
                {
                    bFound = true;
                    break;
                }
            }
            return bFound;
        }

        /// <summary>
        /// Returns the first match in key order, or null if no format has this storage mode.
        /// </summary>
        internal SpectrumFormat GetSpectrumFormat(MSStorageMode mSStorageMode)
        {
            SpectrumFormat sf = null;

            foreach (KeyValuePair<int, SpectrumFormat> kvp in m_SpectraFormatList)
            {
                if (kvp.Value.MSStorageMode == mSStorageMode)
                {
                    sf = kvp.Value;
                    break;
                }
            }
            return sf;
        }

        /// <summary>
        /// Returns the FormatId of the first matching format. It returns 0 when nothing matches, so
        /// the result alone cannot tell a missing format from one whose ID is 0.
        /// </summary>
        internal int GetSpectrumFormatID(MSStorageMode mSStorageMode)
        {
            int sfID = 0;
            SpectrumFormat sf = null;

            foreach (KeyValuePair<int, SpectrumFormat> kvp in m_SpectraFormatList)
            {
                sf = kvp.Value;
                if (sf.MSStorageMode == mSStorageMode)
                {
                    sfID = sf.FormatId;
                    break;
                }
            }
            return sfID;
        }

        /// <summary>
        /// Entry i of the result belongs to the format at position i in key order, the same
        /// position GetElementForIndex(i) returns. An empty header gives an empty array.
        /// </summary>
        internal XSamplingType[] GetSamplingTypes() 
        {
            int totalcount = m_SpectraFormatList.Count;

            XSamplingType[] types = new XSamplingType[totalcount];

            SpectrumFormat value;

            Dictionary<int, SpectrumFormat>.KeyCollection mykeys = m_SpectraFormatList.Keys; 
            int[] hashKeys = new int[mykeys.Count];
            mykeys.CopyTo(hashKeys, 0); 

            for (int index = 0; index < hashKeys.Length; index++)
            {
                value = m_SpectraFormatList[hashKeys[index]];
                types[index] = value.XSamplingType;
            }
            return types;
        }


        internal List<int> GetSpectraFormatIDs(DesiredMSStorageType desiredStorageType)
        {
            List<int>  arrSpectraFormatIDs = new List<int>();

            // AnyCentroid returns every format ID, whatever the storage mode.
            if (DesiredMSStorageType.AnyCentroid == desiredStorageType)
            {
                GetAllSpectraFormatIDs(arrSpectraFormatIDs);
                return arrSpectraFormatIDs;
            }

            bool bFoundPrimary = false;
            int primaryFmtId = 0;
            switch (desiredStorageType)
            {
                // The single-mode cases add at most one ID, through the shared check after the
                // switch.
                case DesiredMSStorageType.ProfileOnly:
                    bFoundPrimary = GetSpectrumFormatID(MSStorageMode.ProfileSpectrum, out primaryFmtId);
                    break;
                case DesiredMSStorageType.PeakOnly:
                    bFoundPrimary = GetSpectrumFormatID(MSStorageMode.PeakData, out primaryFmtId);
                    break;
                // Both IDs can be returned, profile first. With a profile format of ID 1 and a
                // peak format of ID 2, the list is [1, 2]. With only the peak format present, it
                // is [2].
                case DesiredMSStorageType.ProfileElsePeak:
                    bFoundPrimary = GetSpectrumFormatID(MSStorageMode.ProfileSpectrum, out primaryFmtId);
                    if(bFoundPrimary)
                    {
                        arrSpectraFormatIDs.Add(primaryFmtId);
                    }
                    bFoundPrimary = GetSpectrumFormatID(MSStorageMode.PeakData, out primaryFmtId);    
                    break;
                // This mirrors the case above in reverse order. Peak and profile formats with IDs
                // 2 and 1 give [2, 1].
                case DesiredMSStorageType.PeakElseProfile:
                    bFoundPrimary = GetSpectrumFormatID(MSStorageMode.PeakData, out primaryFmtId);
                    if (bFoundPrimary)
                    {
                        arrSpectraFormatIDs.Add(primaryFmtId);
                    }
                    bFoundPrimary = GetSpectrumFormatID(MSStorageMode.ProfileSpectrum, out primaryFmtId);                  
                    break;
                // Any other value, including any not named above, throws NotSupportedException.
                default:
                     throw new NotSupportedException(BaseUtilities.GetResourceString("UnspecifiedMSStorageMode", true));
            }

            // This adds the result of the last lookup in the switch: the only lookup in the
            // single-mode cases, or the fallback mode's lookup in the two-mode cases.
            if (bFoundPrimary) 
            {
                arrSpectraFormatIDs.Add(primaryFmtId);
            }

            return arrSpectraFormatIDs;
        }


        /// <summary>
        /// The caller's list is cleared first, so it ends up holding only this header's format IDs,
        /// in key order.
        /// </summary>
        public void GetAllSpectraFormatIDs(List<int> arrSpectraFormatIDs)
        {
            if (arrSpectraFormatIDs == null)
            {
                arrSpectraFormatIDs = new List<int>();
            }
            arrSpectraFormatIDs.Clear();
            Dictionary<int, SpectrumFormat>.KeyCollection mykeys = m_SpectraFormatList.Keys;
            int[] hashKeys = new int[mykeys.Count];
            mykeys.CopyTo(hashKeys, 0);

            for (int i=0; i<hashKeys.Length; i++)
            {
                arrSpectraFormatIDs.Add(hashKeys[i]);
            }
        }

        /// <summary>
        /// Reports the dictionary key of the first format whose storage mode matches, and whether
        /// one was found. The out value stays 0 when the result is false, so callers should rely on
        /// the bool and not on the ID.
        /// </summary>
        private bool GetSpectrumFormatID(MSStorageMode mSStorageMode, out int spectrumFormatID)
        {
            spectrumFormatID = 0;
            bool bFound = false;
            SpectrumFormat sf = null;

            Dictionary<int, SpectrumFormat>.KeyCollection mykeys = m_SpectraFormatList.Keys;
            int[] hashKeys = new int[mykeys.Count];
            mykeys.CopyTo(hashKeys, 0);

            for (int i=0; i< hashKeys.Length; i++)
            {
                sf = m_SpectraFormatList[hashKeys[i]];
                if (sf.MSStorageMode == mSStorageMode)
                {
                    bFound = true;
                    spectrumFormatID = hashKeys[i];
                    break;
                }
            }
            return bFound;

        }
    }// end of class
}// end of namespace
