using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Provides compound and compound spectrum access to .d analysis data files and to processed-file.xml
	/// performs intermdiate spectral/chromatographic processing tasks for Quantitation
	/// </summary>
	public class QuantDataAccess : IDataAccess, IReadChromatogram, IReadSpectra, ISample, IActuals, IUserCalibration, IDisposable
	{
		/// <summary>
		/// Created once in the constructor and owned by this instance. CloseDataFile and Dispose
		/// both call its Dispose, but the reference itself is never replaced.
		/// </summary>
		private MSScanData scanData;

		/// <summary>
		/// Written only by ReadEIC, after an extraction returns without throwing. TIC requests
		/// leave it unchanged.
		/// </summary>
		private IPSetExtractChrom lastChromFilter;
		private IPSetUnits defaultPsetUnits;
		private IPSetPrecision defaultPsetPrecision;
		private INumericFormat numberFormat;

        /// <summary>
        /// Becomes true only after ReadFromFile returns. If the read throws, the flag keeps its
        /// earlier value.
        /// </summary>
        private bool isOpen = false;
		#region IDisposable

		/// <summary>
		/// QuantDataAccess constructor
		/// </summary>
		/// <param name="numberFormat">please refer to <see cref="INumericFormat"/> for more information</param>
		public QuantDataAccess(INumericFormat numberFormat)
		{
            // The defaults below let DataUnit and PrecisionType return non-null values before
            // SetUnitPrecisionValue is called.
            this.scanData = new MSScanData();
			
			this.defaultPsetUnits = new PSetUnits();
			this.defaultPsetPrecision = new PSetPrecision();

			this.numberFormat = numberFormat;
		}

		/// <summary>
		/// Free any resources currently allocated to this instance
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "This won't be derived from by design")]
		public void Dispose()
		{
			// The finalizer is suppressed before the managed cleanup runs. Nothing is released
			// when disposing is false.
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		/// <summary>
		/// Free any resources currently allocated to this instance
		/// </summary>
		/// <param name="disposing">True if called Dispose, False if called by the finalizer</param>
		protected void Dispose(bool disposing)
		{
			// All cleanup here is managed, so a call from a finalizer (disposing false) does
			// nothing.
			if (disposing)
			{
				if (this.scanData != null)
				{
                    this.scanData.Dispose();
				}
			}
		}
		#endregion

		/// <summary>
		/// Provides access to the underlying data in this instance
		/// </summary>
		public MSScanData ScanData
		{
			get { return this.scanData; }
		}

		#region IDataAccess Members

		/// <summary>
		/// Sample-scoped metadata related to the acquisition of the sample
		/// </summary>
		public IAcqMetaData AcquisitionMetaData
		{
			get { return this.scanData.AcquisitionMetaData; }
		}

		/// <summary>
		/// Filename of the currently open sample file
		/// </summary>
		public string DataFileName
		{
            get { return scanData.DataDirectory; }
		}

		/// <summary>
		/// Units to be used in all report rows
		/// </summary>
		public IPSetUnits DataUnit { get { return this.defaultPsetUnits; } }

		/// <summary>
		/// Stores general sample file information. Returns an IBDAFileInformation interface
		/// </summary>
		public IBDAFileInformation FileInformation
		{
            get { return scanData.FileInfo; }
		}

		/// <summary>
		/// Gets overall range of mass for the given sample
		/// </summary>
		/// <returns>Returns Mass Range</returns>
		public DoubleParameterLimit MassRangesOverallLimit
		{
			get
			{
                // The limits come from the scan file information that scanData holds, so they
                // describe the sample read by the last OpenDataFile.
                var msScanFileInformation = this.scanData.FileInfo.MSScanFileInformation;
			    double xmin = msScanFileInformation.MzScanRangeMinimum;
				double xmax = msScanFileInformation.MzScanRangeMaximum;

				// Both ends are absolute m/z values, not offsets relative to another value.
				return new DoubleParameterLimit(xmin, xmax, LimitType.ABSOLUTE, LimitType.ABSOLUTE);
			}
		}

		/// <summary>
		/// Instance of IPSetPrecision class
		/// </summary>
		/// <exception cref="IDataAccessException">The exception is thrown
		/// when the IPSetPrecision object cannot be  properly recognized</exception>
		public IPSetPrecision PrecisionType
		{
			get { return this.defaultPsetPrecision; }
		}

		/// <summary>
		/// Default directory for XML schema and style sheet files.  If this is empty when BatchWriteReport()
		/// is called, Reporting tries to extract the directory for the schema and style sheet from the
		/// Configuration.xml for the domain that the data resides in once the client program has successfully
		/// opened the sample file.
		/// 
		/// This field can also be used to specify a substitute schema and style sheet file.  While this is allowed
		/// to be set at any time, it will probably only make sense to set this after the client program has
		/// successfully opened the sample data file.  In this case, BatchWriteReport() will use the new
		/// default schema and style sheet file to generate the reports.  In this case, no matter what else is
		/// in the Configuration.xml for the domain, this field takes priority when deciding where to look for
		/// the schema and style sheet files.  Please make sure this directory exists before setting it to this
		/// field - however, it's okay as long as the directory exists by the time BatchWriteReport() is called.
		/// If you clear this field after having set it, BatchWriteReport() returns to default behavior of
		/// trying to read the schema and style sheet info from the Configuration.xml
		/// </summary>
		public string SchemaDefaultDirectory
		{
            get { throw new ApplicationException(Resources.Msg_NotImplemented); }
            set { throw new ApplicationException(Resources.Msg_NotImplemented); }
		}

		/// <summary>
		/// Closes the opened data files
		/// </summary>
		/// <exception cref="QuantitativeAnalysisException">
		/// This exception is thrown if the file is not opened in the first place
		/// </exception>
		public void CloseDataFile()
		{
            // The same MSScanData instance stays referenced after this call. A later Dispose
            // therefore calls its Dispose a second time, and a later OpenDataFile reads into this
            // same instance.
            scanData.Dispose();
            this.isOpen = false;
		}

		/// <summary>
		/// Checks if the given sample file is open and read for other
		/// file operations
		/// </summary>
		/// <returns>Returns True if open, False if not open</returns>
		public bool IsFileOpen()
		{
            return isOpen;
		}

        /// <summary>
        /// Reader for MSScanRecord_XXXXX_XXXXX.bin files
        /// </summary>
        /// <returns>A list of MSScanRecord objects.</returns>
        public IBdaMsScanRecordCollection GetDataDependentScanInfo()
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

		/// <summary>
		/// Gets the collection of element names associated with the specified time segment ID.
		/// </summary>
		/// <param name="timesegmentID">The int to be used as the TimesegmentId while recovering their
		/// associated element nam.</param>
		/// <exception cref="ArgumentException"><paramref name="timesegmentID"/> is out of range.</exception>
		/// <returns>The dictionary of available Element IDs in the time segment.  The dictionary key
		/// is mass of the element, and the value is the name.  The dictionary also contains an empty
		/// string (0) and a generic element name (214.97495) if the usual element names do not exist
		/// for this time-segment, e.g.</returns>
		public Dictionary<double, string> GetElementNameCollection(int timesegmentID)
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

        public bool GetMsDeviceDelayTime(out double dDelay)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

		/// <summary>
		/// Gets the time range (in minutes) for the specified time segment ID. 
		/// </summary>
		/// <param name="timesegmentID">The int to be used as the TimesegmentId while recovering their
		/// associated time range</param>
		/// <param name="numOfScans">The integer containing the number of scans in this segment</param>
		/// <returns> The timesegmentId's associated <see cref="IRange"/> in minutes. The IRange
		/// object is structured as (x, y) with x as the starting time, and y as the end time in minutes for this segment.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="timesegmentID"/> is null.</exception>
		/// <exception cref="QuantitativeAnalysisException">d
		/// This exception is thrown if the call to BDA API fails/throws exception.</exception>
		/// <exception cref="ArgumentException"><paramref name="timesegmentID"/> is out of range
		/// (i.e.: negative or greater than the number of time segments available.</exception>
		public IRange GetTimeSegmentDetails(int timesegmentID, out int numOfScans)
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		/// <summary>
		/// Stores a DataTable of ScanIndex values in the .d folder for user to access
		/// the data while calling RejectScansInGC method	
		/// </summary>
		/// <exception cref="QuantitativeAnalysisException">
		/// This exception is thrown if the file is not opened OR while creating
		/// the entry for scan rejection flag value.
		/// </exception>
		public DataTable ScanRejectionFlagValueTable
		{
			get { throw new ApplicationException(Resources.Msg_NotImplemented); }
			set { throw new ApplicationException(Resources.Msg_NotImplemented); }
		}

		/// <summary>
		/// Clears the scan rejection flag value table
		/// </summary>
		/// <exception cref="QuantitativeAnalysisException">
		/// This exception is thrown if the file is not opened in the first place.
		/// </exception>
		public void ClearScanRejectionFlagValueTable()
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		/// <summary>
		/// Gets each time segment's first and last scan's retention time from
		/// Acqdata/Datadepntscaninfo/Timesegment.bin.
		/// </summary>
		/// <returns>A RangeCollection of time segments (in minutes) as Range objects</returns>
		/// <exception cref="QuantitativeAnalysisException">There was a problem getting
		/// the segment information from the binary file.</exception>
        public Agilent.MassSpectrometry.DataAnalysis.RangeCollection GetTimeSegmentRanges()
        {
            // Returns the collection held by scanData as it stands, without reading the file
            // again.
            return this.scanData.TimeSegmentRangeCol;
        }

        /// <summary>
        /// Returns true if the sample has completed acquisition.  False if sample acquisition
        /// failed or is currently in progress
        /// </summary>
        /// <exception cref="QuantitativeAnalysisException">An error occurred while verifying the
        /// sample file's acquisition state</exception>
        public bool IsAcquisitionStatusComplete()
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

        public bool IsDataDependentScanInfoPresent()
        {
            // Always false, so callers never take the data-dependent scan path.
            return false;
        }

        /// <summary>
        /// Loads a sample file into memory
        /// </summary>
        /// <param name="dataDir">Path to a GcmsData directory</param>
        /// <returns>True if successfully read, False for failure</returns>
        public bool OpenDataFile(string dataDir)
        {
            // Despite its name, the flag is true when DefaultMassCal.xml is absent.
            bool fileExists = !File.Exists(Path.Combine(dataDir, "AcqData", "DefaultMassCal.xml"));
            scanData.ReadFromFile(dataDir, fileExists);
            // The method always returns true. A failure reaches the caller only as an exception
            // thrown by ReadFromFile.
            this.isOpen = true;
            return true;
        }

        public bool OpenDataFile(string dataDir, IStreamProvider streamProvider)
        {
            return OpenDataFile(dataDir);
        }

        public bool OpenDataFile(string dataDir, bool bOptimizeFileHandling)
        {
            // The optimize flag is ignored; this behaves exactly like the single-argument
            // overload.
            return OpenDataFile(dataDir);
        }

		/// <summary>
		/// Persists the scan rejection flag value table.
		/// </summary>
		/// <exception cref="QuantitativeAnalysisException">
		/// This exception is thrown if the file is not opened in the first place OR
		/// while persisting scan rejection values.</exception>
		public void PersistScanRejectionFlagValueTable()
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		/// <summary>
		/// Refreshes the data file adding any information/spectra/chromatograms retrieved during any ongoing acquisition
		/// </summary>
		/// <param name="isNewDataPresent">Returns true if there are any new spectra/chromatograms
		/// retrieved during the refresh operation</param>
		/// <returns>True if successfully refreshed, False on failure</returns>
		/// <exception cref="QuantitativeAnalysisException">
		/// This exception is thrown if the file is not opened OR
		/// if there is any error while refereshing the file.
		/// </exception>
		public bool RefreshDataFile(out bool isNewDataPresent)
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

        /// <summary>
        /// Set method to Units and Precisions for the Agilent.MassSpectrometry.DataAnalysis.IDatAccess object.
        /// </summary>
        /// <param name="psetUnits">Units for Time, Mass, and Abundance</param>
        /// <param name="psetPrecision">Precision for Time, Mass and Abundance</param>
        /// <exception cref="IDataAccessException">Throws exception if the IPSetUnits object is null</exception>
        public void SetUnitPrecisionValue(IPSetUnits psetUnits, IPSetPrecision psetPrecision)
        {
            // Both values are stored as given, without a null check. A null here makes DataUnit
            // and PrecisionType return null.
            this.defaultPsetPrecision = psetPrecision;
            this.defaultPsetUnits = psetUnits;
        }

		/// <summary>
		/// Adds delay information to the relevant scan and spectrum records
		/// </summary>
		/// <param name="psetDeviceDelay">The IPSetDeviceDelayInfo unit to be used while updating the delay infortmation</param>
		/// <exception cref="QuantitativeAnalysisException">
		/// This exception is thrown while updating the delay information.
		/// </exception>
        public void UpdateDelayInformation(IPSetDeviceDelayInfo psetDeviceDelay)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		/// <summary>
		/// Gets the collection of scans for the specified scan type.
		/// </summary>
		/// <param name="scanType">The MSScanType to be used as the scan type while recovering scan records.</param>
		/// <returns> The collection of scan records</returns>
		/// <exception cref="QuantitativeAnalysisException">
		/// This exception is thrown if the file is not opened OR
		/// if there is any error while reading the scan records.
		/// </exception>
        public IBdaMsScanRecordCollection GetScanRecordsInfo(MSScanType scanType)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

        /// <summary>
        /// Set method to Units IPSetUnits object.
        /// </summary>
        /// <param name="psetUnits">Units for Time, Mass, and Abundance</param>
        public void SetUnitValue(IPSetUnits psetUnits)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		/// <summary>
		/// Sets the desired MS Storage Type for reading data from the file
		/// </summary>
		/// <exception cref="QuantitativeAnalysisException">
		/// Thrown when client tries to get/set a property but failed internally.</exception>
		public DesiredMSStorageType DesiredMSStorageTypeToUse
		{
			get { throw new ApplicationException(Resources.Msg_NotImplemented); }
			set { throw new ApplicationException(Resources.Msg_NotImplemented); }
		}

		/// <summary>
		/// Gets an array of the time segment IDs.
		/// </summary>
		/// <returns>An array containing the time segments Ids</returns>
		/// <exception cref="QuantitativeAnalysisException">
		/// This exception is thrown if the file is not opened in the first place, or if
		/// ther is an error while reading the file.
		/// </exception>
		public int[] GetTimeSegmentsIDArray()
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

        /// <summary>
        /// Returns the Agilent.MassSpectrometry.DataAccess.BDAAccess object
        /// </summary>
        public IBDADataAccess BaseDataAccess
        {
            get { throw new ApplicationException(Resources.Msg_NotImplemented); }
        }

		#endregion

		#region IReadChromatogram

		/// <summary>
		/// Get chromatogram data from a Scan Data File.
		/// </summary>
		/// <param name="extractParamSet">Instance of the IPSetExtractChrom interface.</param>
		/// <returns>Array of Chromatogram objects. Chromatogram objects are
		/// returned in the same order as in extractParamSet.</returns>
		/// <exception cref="ArgumentNullException">extractParamSet is null.</exception>
		/// <exception cref="ApplicationException">
		/// This exception is thrown if extractParamSet is incomplete OR
		/// if the call to BDA API fails/throws exception.</exception>
		public IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet)
		{
			// Chromatogram types other than EIC, EIC_SIC and TIC fall through, and the method
			// returns null rather than an empty array.
			IChromatogram[] chrom = null;

			if (ChromType.EIC == extractParamSet.ChromatogramType || ChromType.EIC_SIC == extractParamSet.ChromatogramType)
			{
                chrom = ReadEIC(extractParamSet);
            }
			else if (ChromType.TIC == extractParamSet.ChromatogramType)
			{
                chrom = ReadTIC(extractParamSet);
            }

			return chrom;
		}

		private IChromatogram[] ReadEIC(IPSetExtractChrom extractParamSet)
		{
            var eicChrom = new EIC(this.numberFormat);
            // For EIC, cycle summing depends only on what the data supports; DoCycleSum is not
            // consulted, unlike in ReadTIC.
            if (this.scanData.CanCycleSum)
            {
                eicChrom.GetChromatogramWithCycleSum(this.scanData, extractParamSet);
            }
            else
            {
                eicChrom.GetChromatogram(this.scanData, extractParamSet);
            }

            // Recorded only after extraction succeeds, so a failed request never replaces the
            // previous filter.
            this.lastChromFilter = extractParamSet;
            return new IChromatogram[] { eicChrom };
		}

		private IChromatogram[] ReadTIC(IPSetExtractChrom extractParamSet)
		{
			var ticChrom = new TIC(this.numberFormat);

            // Both conditions are needed: the caller must request summing and the data must
            // support it. Otherwise the plain per-scan chromatogram is read.
            if (extractParamSet.DoCycleSum && this.scanData.CanCycleSum)
            {
                ticChrom.GetChromatogramWithCycleSum(this.scanData, extractParamSet);
            }
            else
            {
                ticChrom.GetChromatogram(this.scanData, extractParamSet);
            }

            return new IChromatogram[] { ticChrom };
		}


		/// <summary>
		/// Get chromatogram data from a Scan Data File, with background filtering
		/// </summary>
		/// <param name="extractParamSet">Instance of the IPSetExtractChrom interface.</param>
		/// <param name="excludeParamSet">Instance of the IPSetExcludeMass interface.</param>		
		/// <returns> Array of Chromatogram objects. Chromatogram objects are
		/// returned in the same order as in extractParamSet.</returns>
		/// <exception cref="ArgumentNullException"> extractParamSet is null.</exception>
		/// <exception cref="ArgumentNullException"> excludeParamSet is null.</exception>
		/// <exception cref="ApplicationException">.
		/// This exception is thrown if extractParamSet is incomplete OR
		/// if the call to BDA API fails/throws exception.</exception>
		public IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }
		#endregion

		#region IReadSpectra Members

		/// <summary>
		/// Gets spectrum data from a sample file. Coresponds to the BDA API call:
		/// IDataAccess.GetSpectra() 
		/// </summary>
		/// <param name="spectrumRequest">IPSetSpecExtract.</param>
		/// <exception cref="ArgumentNullException">spectrumRequest is null.</exception>
		/// <exception cref="ApplicationException">
		/// This exception is thrown if spectrumRequest is incomplete OR
		/// if the call to BDA API fails/throws exception.</exception>
		/// <returns>Array of Spectra matching IPSetSpecExtract requests.</returns>
		public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum spectrumRequest)
        {
            Spectrum spectrum = new Spectrum(this.numberFormat);
            // Only MZ_PROFILE requests are filled. Any other type still returns a one-element
            // array holding an unfilled Spectrum.
            if (SpecType.MZ_PROFILE == spectrumRequest.SpectrumType)
            {
                spectrum.GetSpectrum(this.scanData, spectrumRequest);
            }
            return new ISpectrum[] { spectrum };
        }

		/// <summary>
		/// Gets spectrum data from a sample file, and subtracts the background spectra listed in the "backgroundSpecArrayToSubtract" parameter. 
		/// This implementation utilizes the BDA API call:
		/// IDataAccess.GetSpectra() 
		/// </summary>
		/// <param name="spectrumRequest">IPSetSpecExtract.</param>
		/// <param name="backgroundSpecArrayToSubtract">Spectrum/a which is/are to removed from the current spectrum</param>
		/// <exception cref="ArgumentNullException">spectrumRequest is null.</exception>
		/// <exception cref="ApplicationException">
		/// This exception is thrown if spectrumRequest is incomplete OR
		/// if the call to BDA API fails/throws exception.</exception>
		/// <returns>Array of Spectra matching IPSetSpecExtract requests.</returns>
		public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum spectrumRequest, ISpectrum[] backgroundSpecArrayToSubtract)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

		/// <summary>
		/// Gets spectrum data from a sample file. This implementation utilizes the BDA API call:
		/// IDataAccess.GetSpectra() 
		/// </summary>
		/// <param name="specType">the spectrum type</param>
		/// <param name="scanIDArray">the scans requested.</param>
		/// <exception cref="ApplicationException">
		/// This exception is thrown if spectrumRequest is incomplete OR
		/// if the call to BDA API fails/throws exception.</exception>
		/// <returns>Array of Spectra matching IPSetSpecExtract requests.</returns>
        public ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

        /// <summary>
        /// Return a single spectrum, given the sample name and scanID. This API is faster than the other
        /// "ReadSpectrum()" APIs because it deals with only a single spectrum and does not require a 
        ///"IPSetSpecExtract" class construction as a parameter for API. Chiefly because of this, it is
        /// also easier to test with then the other API versions. The spectra will be returned
        /// in similar fashion to calling ReadSpectrum(IPSetSpecExtract) 
        /// </summary>
        /// <param name="scanNumber">Scan Number of the spectrum to retrieve.</param>
        /// <param name="bMassUnits">If true, return Mass Units; If false, return TOF Counts</param>
        /// <returns>ISpectrum object</returns>
        /// <exception cref="ApplicationException">
        /// This exception/error is thrown if the call to BDA API failed.</exception>
        public ISpectrum ReadSpectrum(int scanNumber, bool bMassUnits)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

		/// <summary>
		/// Reads the spectra from the sample file
		/// </summary>
		/// <param name="apseParameters">Peak spectrum extraction parameters</param>
		/// <param name="specRequest">Parameters for extracting the spectrum</param>
		/// <param name="sourceChromatogram">Chromatogram</param>
		/// <param name="backgroundSpectrum">Array of background spectra to be subtracted from the a target spectrum</param>
		/// <param name="peakNumber">ID of the peak used for calculating background spectra range</param>
		/// <exception cref="ApplicationException"/>
		/// <exception cref="ArgumentNullException"/>
		public ISpectrum[] ReadSpectrum(
			IPSetPeakSpectrumExtraction apseParameters,
			IPSetExtractSpectrum specRequest, 
			IChromatogram sourceChromatogram,
			ISpectrum[] backgroundSpectrum,
			long peakNumber)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

		/// <summary>
		/// Gets spectrum data from a sample file. This implementation utilizes the BDA API call:
		/// IDataAccess.GetSpectra() 
		/// </summary>
		/// <param name="specType">the spectrum type.</param>
		/// <param name="scanIDArray">the scans requested.</param>
		/// <param name="desiredStorageMode">the mode in which the spectrum needs to be returned.</param>
		/// <exception cref="ApplicationException">
		/// This exception is thrown if spectrumRequest is incomplete OR
		/// if the call to BDA API fails/throws exception.</exception>
		/// <returns>Array of Spectra matching IPSetSpecExtract requests.</returns>
		public ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray, DesiredMSStorageType desiredStorageMode)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

        /// <summary>
        /// Performs Spectra resolvation
        /// </summary>
        /// <param name="specRequest">Requests for extracting spectrum</param>
        /// <param name="apseParameters">Peak spectrum parameters for average</param>
        /// <param name="peakIDParam">Parameters for peak trace</param>
        /// <exception cref="ApplicationException">Thrown when spectrum extraction failed</exception>
        public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum specRequest, IPSetPeakSpectrumExtraction apseParameters, IPSetPeakID peakIDParam)
         {
             throw new ApplicationException(Resources.Msg_NotImplemented);

         }


		/// <summary>
		/// Extracts Average spectrum and/or Spectrum Deconvolution resolved data
		/// </summary>
		/// <param name="specRequest">Requests for extracting spectrum</param>
		/// <param name="apseParameters">Peak spectrum parameters for average</param>
		/// <param name="peakIDParam">Parameters for peak trace</param>
		/// <param name="startEndTimeRanges">Start and end scans or time</param>
		/// <exception cref="ApplicationException">Thrown when spectrum extraction failed</exception>
		public ISpectrum[] ReadSpectrum(
			IPSetExtractSpectrum specRequest,
			IPSetPeakSpectrumExtraction apseParameters,
			IPSetPeakID peakIDParam,
			IPSetRangeCollection startEndTimeRanges)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

		#endregion

		#region ISample Members

		/// <summary>
		/// Returns the sample annotations for the specified category.
		/// </summary>
		/// <param name="category">The annotation category.</param>
		/// <returns>DataSet containing the specified sample annotations.
		/// The DataSet is always guaranteed to contain two tables.  The first (index 0) is
		/// the requested annotations.  While the number of tables is fixed at two, the information
		/// contained in these tables may change in the future if new values are added or removed from the SchemaFile.
		/// </returns>
		/// <exception cref="ArgumentNullException">category is null.</exception>
		/// <exception cref="QuantitativeAnalysisException">Thrown if the report generation failed internally
		/// due to an unexpected error/state/data.</exception>
		public DataSet GetSampleData(SampleCategory category)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

		/// <summary>
		/// Returns a contextulalized DataSet object.
		/// The method will set some values as known by the QuantContext class:
		/// 1) Sample ID
		/// 2) Samples Acqusition date
		/// 3) Data File Name
		/// 4) The Vial Position
		/// 5) Name and Comment (acquired from the user) 
		/// 
		/// All other sample annotations are empty.
		/// </summary>
		/// <param name="internalNamePrefix">The annotation category.</param>
		/// <returns>DataSet containing the specified sample annotations.
		/// The DataSet is always guaranteed to contain two tables.  The first (index 0) is
		/// the requested annotations.  While the number of tables is fixed at two, the information
		/// contained in these tables may change in the future if new values are added or removed from the SchemaFile.
		/// </returns>
		/// <exception cref="ArgumentNullException">category is null.</exception>
		/// <exception cref="QuantitativeAnalysisException">Thrown if the report generation failed internally
		/// due to an unexpected error/state/data.</exception>
		public DataSet GetSampleData(string internalNamePrefix)        
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

		/// <summary>
		/// Returns the annotation for the specified object
		/// </summary>
		/// <param name="internalName">The __InternalName value</param>
		/// <returns>The annotation value for the specified Object</returns>
		/// <exception cref="ArgumentNullException">category is null.</exception>
		/// <exception cref="QuantitativeAnalysisException">Thrown if the report generation failed internally
		/// due to an unexpected error/state/data.</exception>
		public string GetSampleValue(string internalName)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }


		#endregion
		#region Temporary APIs to be sent to BDA

		/// <summary>
		/// Reads the spectrum from the sample file
		/// </summary>
		/// <param name="rowIndex">Row index of the spectra record</param>
		/// <param name="bMassUnits">Whether the abundance is in the Mass unit</param>
		/// <param name="desiredStorageMode">Desired storage mode</param>
		public ISpectrum ReadSpectrum(int rowIndex, bool bMassUnits, DesiredMSStorageType desiredStorageMode)
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

		
		/// <summary>
		/// Get array of names of available actuals
		/// </summary>
		/// <returns>a string array of actual names</returns>
		/// <exception cref="ArgumentException">Null or empty string argument.</exception>
		/// <exception cref="ApplicationException">Thrown if the report generation failed internally
		/// due to an unexpected error/state/data.</exception>
		public string[] GetActualNames()
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		/// <summary>
		/// Get a DataSet with actual data of the acquired sample at this time.
		/// </summary>
		/// <param name="timeInMins">Current sample time in minutes</param>
		/// <returns>a DataSet with all the actual names and values for that specific sample at that time.</returns>
		/// <exception cref="ArgumentException">Null or empty string argument.</exception>
		/// <exception cref="ApplicationException">Thrown if the report generation failed internally
		/// due to an unexpected error/state/data.</exception>
		public DataSet GetActuals(double timeInMins)
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		/// <summary>
		/// Get array of chromatogram values of the acquired sample
		/// </summary>
		/// <param name="actualDisplayName">One of the displayed names of a given actual</param>
		/// <param name="xArray">Out param to hold time in minutes</param>
		/// <param name="yArray">Out param to hold the values</param>
		/// <exception cref="ArgumentException">Null or empty string argument.</exception>
		/// <exception cref="ApplicationException">Thrown if the report generation failed internally
		/// due to an unexpected error/state/data.</exception>
		public void GetActualValue(string actualDisplayName, out double[] xArray, out double[] yArray)
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		/// <summary>
		/// Reports truth whether there exist any actuals from acquisition
		/// </summary>
		/// <returns>true if actuals detected otherwise false.</returns>
		/// <exception cref="ApplicationException">Thrown if the report generation failed internally
		/// due to an unexpected error/state/data.</exception>
		public bool IsActualsPresent()
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }





		#region IUserCalibration Members

		/// <summary>
		/// Clears all existing user calibration data.
		/// </summary>
		/// <exception cref="QuantitativeAnalysisException">Thrown if the process failed internally
		/// due to an unexpected error/state/data.</exception>
		public void ClearUserCalibration()
		{
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		/// <summary>
		/// Reports truth whether there exist any user calibration for the contained context.
		/// </summary>
		/// <returns>true if user calibration exists, otherwise false.</returns>
		/// <exception cref="QuantitativeAnalysisException">Thrown if the process failed internally
		/// due to an unexpected error/state/data.</exception>
		public bool IsUserCalibrationPresent()
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		/// <summary>
		/// Saves the user calibration and corrects the spectral information in the internal file.
		/// </summary>
		/// <param name="psetTofCalib">a IPSetTofCalibration interface.</param>
		/// <exception cref="ArgumentNullException">specArray is null.</exception>
		/// <exception cref="IndexOutOfRangeException">If the array size and stored saved spectrum array do not match.</exception>
		/// <exception cref="QuantitativeAnalysisException">Thrown if the process failed internally
		/// due to an unexpected error/state/data.</exception>
		public void SaveUserCalibration(IPSetTofCalibration psetTofCalib)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		/// <summary>
		/// Saves the spectra into the file.
		/// </summary>
		/// <param name="specArray">Spectrum array containing ISpectrum objects to be saved. They are converted internally in this call.</param>
		/// <param name="psetTofCalib">a IPSetTofCalibration interface with all required parameters/data to save spectra.</param>
		/// <exception cref="ArgumentNullException">specArray is null.</exception>
		/// <exception cref="IndexOutOfRangeException">If the array size and stored saved spectrum array do not match.</exception>
		/// <exception cref="QuantitativeAnalysisException">Thrown if the report generation failed internally
		/// due to an unexpected error/state/data.</exception>
		public void SaveUserCalibration(ISpectrum[] specArray, IPSetTofCalibration psetTofCalib)
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
		}

		#endregion

		#endregion
	}
}
