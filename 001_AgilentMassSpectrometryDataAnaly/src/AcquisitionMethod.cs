using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.IO;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis;
using  Agilent.MassSpectrometry;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class represents an QQQMethod, which contains information about the compounds, scan information and other
    /// quantitative analysis related information from an B.05.x/B.06.x QQQ Acquisition.  The AcquisitionMethod
    /// class will always read an QQQacqmethod.xml file.
    /// 
    /// This class emphasizes trying to read as much as the schema information as possible as opposed to just the sample info and
    /// data files so that we have greater flexibility and information about the previously run QQQ data.  This can obviously change
    /// the transformation of schema information into DFD/CEF.
    /// 
    /// Schema versions are united under the QQQacqmethod.xsd file.  This was first released for WorkStation 
    /// DA group.  This schema governs the creation of an AcqMethod for the 6430 family of instruments.
    /// </summary>
    public class AcquisitionMethod
    {
        #region Members

           #region Public Constants
           /// <summary>
           /// Subfolder of the sample directory that holds the method folder and, for runs with LC,
           /// AcqMethod.xml.
           /// </summary>
           public const String AcqDataDirName = "AcqData";
           public const String AcqMethodDirPattern = "*.m";
           public const String AcqMethodFilePattern = "*.xml";
           public const String AcqMethodFileWithLC = "AcqMethod.xml";
           public const String AcqMethodSchemaFile = "qqqacqmethod.xsd";
           public const String AcqMethodWithLCSchemaFile = "acqmethod.xsd";
           public const String AcqMethodFileNamePattern = "qqqacqmethod";
           public const String AcqMethodFileName_GCQQQ = "qqqacqmethod.xml";          // GC-QQQ
           /// <summary>
           /// Matched as a substring of the file name, not as a whole name.
           /// </summary>
           public const String AcqMethodFileNamePattern_LCQQQ = "192_1";              // LC-QQQ B.06.0
           public const String AcqMethodFileName_GCSQ = "acq.ms";                     // GC-SQ

           #endregion

           #region Private Datamembers

           private AcqMethodType _acqMethodType;
           /// <summary>
           /// Only loaded for GC_QQQ and LC_QQQ; a GC_MS read leaves it as it was, which may be
           /// null.
           /// </summary>
           private XmlDataDocument acqMethodDoc = null;
           /// <summary>
           /// Filled by AcquisitionMethodReader through AddTimeSegment. Only segments marked as
           /// saved are added, so list position and TimeSegment.Index can differ.
           /// </summary>
           private List<TimeSegment> timeSegments;
           private QRAI_BandInfo _bbiInfo;
           private String acqMethodPath;

           #endregion

        #endregion

        #region Constructors
        //Constructor :: Takes input the xml file varients
        public AcquisitionMethod()
        {
            _acqMethodType = AcqMethodType.GC_MS;
            timeSegments = new List<TimeSegment>();
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// This method deterministically identifies an acquisition method path given a sample info data file
        /// </summary>
        /// <param name="acqSampleDirPath">The complete reference which points to the sample directory for a viewer instance</param>
        public void SetAcquisitionPath(string acqSampleDirPath)
        {
            // Any failure here, such as a missing AcqData folder or several *.m folders, falls
            // back to the sample directory itself. IsAcquisitionMethodPresent then returns false,
            // because File.Exists is false for a directory.
            try
            {
                this.acqMethodPath = GetAcquisitionMethodFilePath(acqSampleDirPath);
            }
            catch (Exception)
            {
                acqMethodPath = acqSampleDirPath;
            }
        }

        /// <summary>
        /// This method reads an xml node and loads the information into an internal dataset.
        /// </summary>
        /// <param name="acqMethodPath">The complete reference which points to the acqmethod file for a viewer instance</param>
        /// <returns>void</returns>
        public void ReadFromFile(String acqMethodPath, AcqMethodType acqMethodType)
        {
            // Cleared before parsing, so a failed read leaves no segments from an earlier method.
            timeSegments.Clear();

            try
            {
                if (acqMethodType != AcqMethodType.GC_MS)
                {
                    // Read xml into a new dataset
                    DataSet dataSet = new DataSet();
                    // Invariant locale so numbers and dates in the XML do not depend on the user's
                    // regional settings.
                    dataSet.Locale = CultureInfo.InvariantCulture;
                    dataSet.ReadXml(acqMethodPath, XmlReadMode.InferSchema);

                    // Now fill in the acqMethod
                    acqMethodDoc = new XmlDataDocument(dataSet);
                }

                //Always save off the current filename as available information
                this.acqMethodPath = acqMethodPath;
                // Path and type are stored only after the XML parsed, except for GC_MS, where
                // nothing is parsed.
                this._acqMethodType = acqMethodType;
                _bbiInfo = QRAI_BandInfo.Read(Path.GetDirectoryName(acqMethodPath));
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as ApplicationException with the path and the inner
                // message only.
                throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture, Properties.Resources.ErrMsg_FailedToReadAcqMethod, acqMethodPath, ex.Message));
            }
        }
        /// <summary>
        /// Checks whether any scan element has unspecified ion polarity.
        /// </summary>
        public Boolean IsIonPolarityUnspecified
        {
            get
            {
                foreach (TimeSegment timeSegment in this.timeSegments)
                {
                    foreach (IScanElement scanElement in timeSegment.GetScanElements())
                    {
                        // Every scan element must derive from ScanElement, or this cast throws
                        // InvalidCastException. Returns false when there are no segments or
                        // elements.
                        ScanElement se = (ScanElement)scanElement;
                        if (se.IonPolarity == IonPolarity.Unspecified)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Infers ion polarity of scan elements from the TuneFileName element values of an acquisition method.
        /// </summary>
		public IonPolarity InferIonPolarityFromTuneFileName()
        {
			// Needs acqMethodDoc loaded, so it cannot follow a GC_MS read on a fresh instance. The
			// XPath looks for tuneFile one level below the root only.
			var node = this.acqMethodDoc.DocumentElement.SelectSingleNode("*/tuneFile");
			if (node != null)
			{
				var tuneFileName = node.InnerText;
				if (tuneFileName.Contains("nci.tune.xml"))
					return IonPolarity.Negative;
			}
			else
			{
				// With no tuneFile node, any *.nci.tune.xml next to the method file marks it
				// negative.
				var dir = new DirectoryInfo(Path.GetDirectoryName(acqMethodPath));
				if (dir.GetFiles("*.nci.tune.xml").Length > 0)
					return IonPolarity.Negative;
			}
			// Positive is the default whenever no NCI tune file is found.
			return IonPolarity.Positive;
        }

        /// <summary>
        /// Sets the ion polarity of scan elements to the default polarity.
        /// </summary>
        /// <param name="defaultPolarity">Default polarity to be set.</param>
        public void SetDefaultIonPolarity(IonPolarity defaultPolarity)
        {
            // Unspecified or other values are ignored and leave every element unchanged.
            if (defaultPolarity == IonPolarity.Positive || defaultPolarity == IonPolarity.Negative)
            {
                foreach (TimeSegment timeSegment in this.timeSegments)
                {
                    foreach (IScanElement scanElement in timeSegment.GetScanElements())
                    {
                        ScanElement se = (ScanElement)scanElement;
                        se.SetDefaultIonPolarity(defaultPolarity);
                    }
                }
            }
        }

        public static AcqMethodType GetAcqMethodType(string sampleDirPath)
        {
            ChromatographyType chromType = ArcherUtil.GetChromatographyType(sampleDirPath);
            if (chromType == ChromatographyType.GC)
            {
                string acqMethod = GetAcquisitionMethodFilePath(sampleDirPath);
                // Case-sensitive suffix test, while AcquisitionMethodReader compares the same
                // suffix ignoring case.
                if (acqMethod.EndsWith(AcqMethodFileName_GCSQ))
                    return AcqMethodType.GC_MS;
                // Any other GC method file, qqqacqmethod.xml or an LC name pattern, counts as
                // GC_QQQ.
                return AcqMethodType.GC_QQQ;
            }
            // Anything not reported as GC is treated as LC_QQQ without looking for a file.
            return AcqMethodType.LC_QQQ;
        }

        /// <summary>
        /// Returns the full name (including the directory path) of the acquisition method file.
        /// </summary>
        /// <param name="acqSampleDirPath">Path to the acquisition sample directory.</param>
        /// <exception cref="ApplicationException">Throws exception if the specified sample directory location 
        /// or acquisition method file based on the naming convention is not found.</exception>
        public static string GetAcquisitionMethodFilePath(IStreamProvider streamProvider, string acqSampleDirPath)
        {
            return GetAcquisitionMethodFilePath(acqSampleDirPath);
        }

        public static string GetAcquisitionMethodFilePath(string acqSampleDirPath)
        {
            string acqMethodParentDir = acqSampleDirPath + "/" + AcqDataDirName;
            if (!Directory.Exists(acqMethodParentDir))
            {
                throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.ErrMsg_AcqDataDirNotFound, acqMethodParentDir));
            }
            DirectoryInfo di = new DirectoryInfo(acqMethodParentDir);
            // Exactly one *.m folder is required; none or several throws.
            DirectoryInfo[] acqMethodDirs = di.GetDirectories(AcqMethodDirPattern);
            if (acqMethodDirs.Length == 0)
            {
                throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.ErrMsg_NoAcqMethodFound, acqMethodParentDir));
            }
            else if (acqMethodDirs.Length > 1)
            {
                throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.ErrMsg_MultipleMethodsFound, acqMethodParentDir));
            }
            string acqMethodFilePath = null;
            FileInfo[] acqMethodFiles = acqMethodDirs[0].GetFiles(AcqMethodFilePattern);
            string instrumentType = ArcherUtil.ReadInstrumentType(acqSampleDirPath);
            // A single XML file is taken whatever its name.
            if (acqMethodFiles.Length == 1)
            {
                acqMethodFilePath = acqMethodFiles[0].FullName;
            }
            // B.06.00 and later workstation we can have more tha one xml
            else if (acqMethodFiles.Length > 0 && instrumentType == "QQQ")
            {
                // With several XML files, the first in enumeration order that matches either name
                // wins. If none matches, or the instrument is not "QQQ", the search falls through
                // to acq.ms.
                foreach (FileInfo info in acqMethodFiles)
                {
                    if (info.Name == AcqMethodFileName_GCQQQ)
                    {
                        acqMethodFilePath = info.FullName;
                        break;
                    }
                    else if (info.Name.Contains(AcqMethodFileNamePattern_LCQQQ))
                    {
                        acqMethodFilePath = info.FullName;
                        break;
                    }
                    
                }
            }
            // check for possibility that acq method is GC-MS
            if (acqMethodFilePath == null)
            {
                // acq.ms is looked for only when no XML file was chosen.
                acqMethodFiles = acqMethodDirs[0].GetFiles(AcqMethodFileName_GCSQ);
                if (acqMethodFiles.Length == 1)
                {
                    acqMethodFilePath = acqMethodFiles[0].FullName;
                }
            }

            if (acqMethodFilePath == null)
            {
                throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.ErrMsg_AcqMethodFileNotFound, acqMethodDirs[0]));
            }

            return acqMethodFilePath;            
        }

        public static string GetAcqMethodWithLC_FilePath(String acqSampleDirPath)
        {
            string acqMethodParentDir = acqSampleDirPath + "/" + AcqDataDirName;
            if (!Directory.Exists(acqMethodParentDir))
                throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture,
                                Properties.Resources.ErrMsg_AcqDataDirNotFound, acqMethodParentDir));
            // This file sits directly in AcqData, not in the *.m folder.
            string acqMethod = acqMethodParentDir + "/" + AcqMethodFileWithLC;
            if (!File.Exists(acqMethod))
                throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture,
                                Properties.Resources.ErrMsg_AcqMethodFileNotFound, acqMethodParentDir));

            return acqMethod;
        }
        #endregion
        /// <summary>
        /// Gets the time segments.
        /// </summary>
        /// <returns>An array of time segments.</returns>
        public ITimeSegment[] GetTimeSegments()
        {
            // Returns a copy, so callers cannot add or remove segments.
            return timeSegments.ToArray();
        }

        /// <summary>
        /// Gets the time segment with the specified index.
        /// </summary>
        /// <param name="timeSegmentIndex">Time segment index. Index is an integer beginning with zero.</param>
        /// <returns>A ITimeSegment object</returns>
        public ITimeSegment GetTimeSegmentByIndex(int timeSegmentIndex)
        {
            foreach (TimeSegment ts in timeSegments)
            {
                // Matches TimeSegment.Index as read from the file, not the list position. Returns
                // null when that segment was not saved or does not exist.
                if (ts.Index == timeSegmentIndex)
                {
                    return ts;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets all scans of a given scan type for all time segments.
        /// </summary>
        /// <param name="scanType">Scan mode of interest.</param>
        /// <returns>A list of scan elements.</returns>
        public List<IScanElement> GetScans(MSScanType scanType)
        {
            List<IScanElement> scans = new List<IScanElement>();
            foreach (TimeSegment ts in this.timeSegments)
            {
                scans.AddRange(ts.GetScanElements(scanType));
            }
            return scans;
        }

        /// <summary>
        /// Builds a compound map for all of the compounds in the acquisition method.
        /// </summary>
        /// <returns>A compound map object</returns>
        public CompoundMap GetCompoundMap()
        {
            return new CompoundMap(this);
        }

        /// <summary>
        /// Gets the m/z range that covers min low m/z and max high m/z of all SCAN/XIC elements
        /// </summary>
        /// <returns>Returns the min/max m/z values that show the m/z range for the acq method.</returns>
        public IRange GetOverallMzScanRange()
        {
            // Only ScanBaseElement ranges count; MRM and SIM elements are skipped.
            double mzLow = Double.MaxValue;
            double mzHigh = 0;
            foreach (TimeSegment ts in this.timeSegments)
            {
                foreach (IScanElement se in ts.GetScanElements())
                {
                    ScanBaseElement sbe = se as ScanBaseElement;
                    if (sbe != null)
                    {
                        if (sbe.LowMz < mzLow)
                        {
                            mzLow = sbe.LowMz;
                        }
                        if (sbe.HighMz > mzHigh)
                        {
                            mzHigh = sbe.HighMz;
                        }
                    }
                }
            }
            // Zero doubles as "nothing found": with no range elements mzHigh stays 0 and null is
            // returned. Example: ranges 50–300 and 100–450 give 50–450.
            if (mzHigh > 0.0)
                return new MinMaxRange(mzLow, mzHigh);
            return null;
        }

        #region Properties
        /// <summary>
        /// Returns true if acquisition method is present; otherwise false.
        /// </summary>
        public Boolean IsAcquisitionMethodPresent
        {
            get { return File.Exists(acqMethodPath); }
        }
        public XmlDataDocument XmlDataDoc
        {
            get{ return this.acqMethodDoc; }
        }
        public DataSet DataSet
        {
            // Throws NullReferenceException when no XML was loaded.
            get{ return this.acqMethodDoc.DataSet; }
        }        
        public String AcqMethodPath
        {
            get { return this.acqMethodPath; }
        }
        public AcqMethodType AcqMethodType
        {
            get{ return this._acqMethodType; }
        }
        /// <summary>
        /// Gets the band boundary information.
        /// </summary>
        /// <value>The BBI.</value>
        public QRAI_BandInfo BBI
        {
            get { return _bbiInfo; }
        }
        #endregion

        #region Internal Methods
        internal void AddTimeSegment(TimeSegment timeSegment)
        {
            this.timeSegments.Add(timeSegment);
        }
        #endregion Internal Methods

    }
}
