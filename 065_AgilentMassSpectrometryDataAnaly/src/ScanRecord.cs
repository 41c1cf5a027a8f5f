using System;
using System.IO;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public abstract class ScanRecord: IMassCalibrationID, IDisposable
	{
		#region Constants

		internal const int MRM_SCAN_RECORD_SIZE_IN_BYTES = 96;
		internal const int SPECTRUM_RECORD_SIZE_IN_BYTES = 52;
		internal const int DEFAULT_CAPACITY = 2;

		#endregion

		#region Private member variables
		private bool v1;
		private int scanID;
		private int scanMethodID;
		private double scanTime;
		private int msLevel;
		private int scanType;
		private double tic;
		private int timeSegmentID;
		private double basePeakAbundance;
		private int cycleNumber;
		private int ionPolarity;

		/// <summary>
		/// x interval between points when the (x,y) data are arrays 
		/// containing a subsampling of the full set of y values (e.g. 
		/// stepped-mz).
		/// </summary>
		private double xSamplingPeriod;

		// optional fields
		private int calibrationID;
		private long massCalOffset;
		private SchemaBasedScanRecordFields optionalFields;
		private double abundanceLimit;

		// spectrum headers
		private MSSpectrumHeader[] spectrumHeaders;

		// spectrum data
		private SpectrumData spectrumData;
		#endregion Private member variables

		#region Abstract members
		public abstract double MzOfInterest { get; }
		public abstract double CollisionEnergy { get; }
		public abstract double FragmentorVoltage { get; }


		protected abstract void SetCollisionEnergy(double collisionEnergy);
		protected abstract void SetFragmentor(double fragmentor);
		protected abstract void SetMzOfInterest(double mzOfInterest);

		internal abstract bool IsAcceptedBy(ChromatogramFilter filter);
		internal abstract bool IsAcceptedBy(SpectrumFilter filter);
		#endregion Abstract members

		#region Construction and Destruction
		/// <summary>
		/// cycleNumber stays -1 and calibrationID stays 1 when the file's schema does not supply
		/// them.
		/// </summary>
		internal ScanRecord(int versionNumber) {
			v1 = (versionNumber == 1);
			cycleNumber = -1;
			spectrumData = null;
			calibrationID = 1;
		}

		#pragma warning disable 1591
		public void Dispose()
		{
			// Only the spectrum reference is dropped, so suppressing finalization before the
			// release changes nothing observable.
			GC.SuppressFinalize(this);
			Dispose(true);
		}
		#pragma warning restore 1591

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (spectrumData != null)
				{
					spectrumData = null;
				}
			}
		}
		#endregion Construction and Destruction

		#region Properties

		/// <summary>
		/// Gets unique id number for this scan record.
		/// </summary>
		public int ScanID
		{
			get { return scanID; }
		}

		/// <summary>
		/// Gets identifier for mass calibration curve segment to associate
		///  with this scan. (1-based).
		/// </summary>
		public int CalibrationID
		{
			get { return calibrationID; }
		}

		/// <summary>
		/// Gets offset in file to mass calibration for this scan
		/// </summary>
		public long MassCalOffset
		{
			get { return massCalOffset; }
		}
		/// <summary>
		/// Gets identifier for to scan method used for this scan. The value 
		/// is 1-based index into the scan method collection of the data file.
		/// </summary>
		public int ScanMethodID
		{
			get { return scanMethodID; }
		}

		/// <summary>
		/// Gets time (in minutes) at which scan occurred.
		/// </summary>
		public double ScanTime
		{
			get { return scanTime; }
		}

		/// <summary>
		/// Gets type of TIC scan type. (example, MS, MS2, MRM, Constant Neutral Gain,  etc)
		/// </summary>
		public int ScanType
		{
			get { return scanType; }
		}

		/// <summary>
		/// Gets sum of all intensity abundances in scan
		/// </summary>
		public double TIC
		{
			get { return tic; }
		}

		/// <summary>
		/// Gets identifier of time segment to which this scan is associated.(1-based)
		/// </summary>
		public int TimeSegmentID
		{
			get { return timeSegmentID; }
		}

		// obsolete - but keep in for v1, because it is in the existing data structures
		/// <summary>
		/// Gets mass spectrometer polarity setting (for example, positive, negative) 
		///  used for scan.
		/// </summary>
		public int IonPolarity
		{
			get { return ionPolarity; }
		}

		/// <summary>
		/// Gets identifier for cycle containing this scan. (1-based)
		/// </summary>
		public int CycleNumber
		{
			get { return cycleNumber; }
		}

		/// <summary>
		/// Gets abundance of peak with highest abundance in scan
		/// </summary>
		public double BasePeakAbundance
		{
			get { return basePeakAbundance; }
		}

		/// <summary>
		/// Gets a threshold below which a scan's abundance values are considered noise
		/// </summary>
		public double AbundanceLimit
		{
			get { return abundanceLimit; }
		}

		/// <summary>
		/// Gets the MS scan data for this scan record.
		/// </summary>
		public SpectrumData SpectrumData
		{
			get { return spectrumData; }
		}

		/// <summary>
		/// Get the array of spectrum headers for this scan. This is null if ReadSpectra was true
		/// when this scan was read from the data file.
		/// </summary>
		internal MSSpectrumHeader[] SpectrumHeaders
		{
			get { return spectrumHeaders; }
		}


		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Loads the scan record. 
		/// </summary>
		/// <param name="scanData">Scan data positioned at the record to load.</param>
		/// <returns>The number of points in the spectrum that was loaded</returns>
		/// <exception cref="ApplicationException">Thrown when an error occurs loading the scan record.</exception>
		/// <remarks> We are reading the Index info (tic, time etc), and the spectrum 
		/// that TIC used for.  There will only be one spectrum in the spectrum (data) array when this code executes.
		/// So set the YSpectrum to the first member of the spectrum array - so the rest of the application will work.</remarks>
		internal int Load(MSScanData scanData)
		{
			// Reads in file order: required fields, optional fields, spectrum headers or spectra,
			// then padding. Returns the largest point count among this scan's spectra.
			BinaryReader reader = scanData.ScanReader;
			try
			{
				ReadRequiredFields(reader);

				if (scanData.IsWritable)
				{
					// For writable data the parsed optional fields are kept, because
					// WriteScanRecordHeader writes them back through optionalFields. Read-only
					// loads leave optionalFields null, so only records loaded as writable can be
					// written.
					optionalFields = new SchemaBasedScanRecordFields(scanData.ScanHeader.FileVersion);
					optionalFields.Read(scanData);
					cycleNumber = optionalFields.CycleNumber;
					calibrationID = optionalFields.CalibrationID;
					massCalOffset = optionalFields.MassCalOffset;
					abundanceLimit = optionalFields.AbundanceLimit;
					xSamplingPeriod = optionalFields.XSamplingPeriod;
					SetCollisionEnergy(optionalFields.CollisionEnergy);
					SetFragmentor(optionalFields.FragmentorVoltage);
					SetMzOfInterest(optionalFields.MzOfInterest);
				}
				else
				{
					ReadOptionalFields(scanData);
				}
			}
			catch (EndOfStreamException)
			{
				throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Resources.Msg_EOFInScanRecord, scanID));
			}

			// Called outside the try above because ReadSpectrum reports its own EOF message with
			// the spectrum id.
			int numPointsInLoadedSpectrum = ReadSpectrum(scanData);

			// some files have padding at the end of a scan record to allow fast access on windows
			if (scanData.ScanHeader.ScanRecordPadding > 0)
			{
				// Padding is skipped after the spectrum headers so the reader sits at the start of
				// the next scan record.
				reader.BaseStream.Seek(scanData.ScanHeader.ScanRecordPadding, SeekOrigin.Current);
			}

			return numPointsInLoadedSpectrum;
		}

		/// <summary>
		/// Sets the CycleNumber property
		/// </summary>
		/// <param name="cycleNumber">The new cycle number value.</param>
		internal void SetCycleNumber(int cycleNumber)
		{
			this.cycleNumber = cycleNumber;
		}

		/// <summary>
		/// Reads the type of scan in a scan record.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="versionNumber"></param>
		/// <returns>The scan type.</returns>
		internal static int ReadScanType(System.IO.BinaryReader reader, int versionNumber)
		{
			int offset;
			if (versionNumber == 1)
			{
				offset = 24;
			}
			else
			{
				offset = 22;
			}
			// Skips the required fields ahead of scanType without consuming them. Version 1 stores
			// msLevel as Int32, so the offset is 4+4+4+8+4 = 24; later versions store it as Int16,
			// giving 22. The seek back of offset + 4 leaves the stream exactly where it started.
			reader.BaseStream.Seek(offset, System.IO.SeekOrigin.Current);
			int scanType = reader.ReadInt32();
			reader.BaseStream.Seek(-(offset + 4), System.IO.SeekOrigin.Current);

			return scanType;

		}
		#endregion Public Methods

		#region private methods
		/// <summary>
		/// Reads the scan record's required fields from the scan file.
		/// </summary>
		/// <param name="reader">Reader to read the scan record from </param>
		protected void ReadRequiredFields(BinaryReader reader)
		{
			// The read order and widths here define the start of every scan record, and
			// ReadScanType's skip offsets depend on them. The same order applies to
			// WriteScanRecordHeader.
			scanID = reader.ReadInt32();
			scanMethodID = reader.ReadInt32();
			timeSegmentID = reader.ReadInt32();
			scanTime = reader.ReadDouble();
			if (v1)
			{
				msLevel = reader.ReadInt32();
			}
			else
			{
				msLevel = reader.ReadInt16();
			}
			scanType = reader.ReadInt32();
			tic = reader.ReadDouble();
			// This slot is read to keep position but its value is not kept.
			reader.ReadDouble(); // CoAdd Factor
			basePeakAbundance = reader.ReadDouble();
		}

		private void ReadOptionalFields(MSScanData scanData)
		{
			BinaryReader reader = scanData.ScanReader;

			// Every field listed in the schema must be consumed at its exact width, even when its
			// value is discarded. Otherwise every later field and the spectrum headers that follow
			// are read from the wrong position.
			foreach (ScanRecordField field in scanData.ScanRecordSchema.Fields)
			{
                switch (field)
				{
					case ScanRecordField.CalibrationID: calibrationID = reader.ReadInt32(); break;
					case ScanRecordField.CycleNumber: cycleNumber = reader.ReadInt32(); break;
					case ScanRecordField.Status: reader.ReadInt32(); break;
					case ScanRecordField.IonMode: reader.ReadInt32(); break;
					// Widths of IonPolarity, Fragmentor, CollisionEnergy and the IsDynamic flags
					// depend on the file version and must match what the writer of that version
					// produced.
					case ScanRecordField.IonPolarity:
						if (v1)
						{
							ionPolarity = reader.ReadInt32();
						}
						else
						{
							ionPolarity = reader.ReadInt16();
						}
						break;
					case ScanRecordField.Fragmentor:
						if (v1)
						{
							SetFragmentor(reader.ReadDouble());
						}
						else
						{
							SetFragmentor(reader.ReadSingle());
						}
						break;
					case ScanRecordField.CollisionEnergy:
						if (v1)
						{
							SetCollisionEnergy(reader.ReadDouble());
						}
						else
						{
							SetCollisionEnergy(reader.ReadSingle());
						}
						break;
					case ScanRecordField.MzOfInterest: SetMzOfInterest(reader.ReadDouble()); break;
					case ScanRecordField.AbundanceLimit: abundanceLimit = reader.ReadDouble(); break;
					case ScanRecordField.SamplingPeriod: xSamplingPeriod = reader.ReadDouble(); break;
					case ScanRecordField.MeasuredMassRangeMin: reader.ReadDouble(); break;
					case ScanRecordField.MeasuredMassRangeMax: reader.ReadDouble(); break;
					case ScanRecordField.Threshold: reader.ReadDouble(); break;
					case ScanRecordField.ChargeState: reader.ReadInt32(); break;
					case ScanRecordField.FragmentationMode: reader.ReadInt32(); break;
					case ScanRecordField.IsFragmentorDynamic:
						if (v1)
						{
							reader.ReadInt32();
						}
						else
						{
							reader.ReadInt16();
						}
						break;
					case ScanRecordField.IsCollisionEnergyDynamic:
						if (v1)
						{
							reader.ReadInt32();
						}
						else
						{
							reader.ReadInt16();
						}
						break;
					case ScanRecordField.ChromScaleFactor: reader.ReadSingle(); break;
					case ScanRecordField.DDScanID: reader.ReadInt32(); break;
					case ScanRecordField.DDScanParamMz: reader.ReadDouble(); break;
					case ScanRecordField.MassCalOffset:
						// The schema decides whether the offset is stored in 4 or 8 bytes, and
						// both are widened to long.
						if (scanData.ScanRecordSchema.IsMassCalOffset32bit)
						{
							massCalOffset = reader.ReadInt32();
						}
						else
						{
							massCalOffset = reader.ReadInt64();
						}
						break;
					case ScanRecordField.ActualsOffset:
						if (scanData.ScanRecordSchema.IsActualsOffset32bit)
						{
							reader.ReadInt32();
						}
						else
						{
							reader.ReadInt64();
						}
						break;
					case ScanRecordField.NumOfActualsPerScan: reader.ReadInt32(); break;
					case ScanRecordField.OneDataRangeDeltaYOffset: reader.ReadInt32(); break;
					case ScanRecordField.CompensationField: reader.ReadSingle(); break;
					case ScanRecordField.DispersionField: reader.ReadSingle(); break;
					case ScanRecordField.MzIsolationWidth: reader.ReadSingle(); break;
					case ScanRecordField.DwellTime: reader.ReadInt32(); break;
					case ScanRecordField.DDScanID2: reader.ReadInt32(); break;
					case ScanRecordField.DDScanID3: reader.ReadInt32(); break;
                }
			}		
		}

		private int ReadSpectrum(MSScanData scanData)
		{
			BinaryReader reader = scanData.ScanReader;

			// Stays -1 in the EOF message if the stream ends before the first id is read.
			int spectrumId = -1;
			int maxNumPoints = 0;

			int numSpectraPerScan = scanData.ScanHeader.NumSpectraPerScan;

			// Headers are cached only when spectra are not read now. When ReadSpectra is true,
			// spectrumHeaders is left unassigned here.
			if (!scanData.ReadSpectra)
			{
				spectrumHeaders = new MSSpectrumHeader[numSpectraPerScan];
			}

			try
			{
				// Each header's layout is an id (Int32 in version 1, Int16 after), an Int64
				// offset, an Int32 byte count, an Int32 point count, then the schema's optional
				// spectrum fields.
				for (int i = 0; i < numSpectraPerScan; ++i)
				{
					if (v1)
					{
						spectrumId = reader.ReadInt32();
					}
					else
					{
						spectrumId = reader.ReadInt16();
					}
					long spectrumOffset = reader.ReadInt64();
					int byteCount = reader.ReadInt32();
					int pointCount = reader.ReadInt32();
					// The compressed size is the default for the uncompressed size when the schema
					// has no UncompressedByteCount field.
					int uncompressedByteCount = byteCount;

					DoubleRange rowspecMzRange;
					DoubleRange rowSpecYRange;
					int oneDataRangeDeltaYOffset;
					ReadOptionalSpectrumParams(scanData, ref uncompressedByteCount, out rowspecMzRange,  out  rowSpecYRange, out oneDataRangeDeltaYOffset);

					if (!scanData.ReadSpectra)
					{
						//for qtof, need to apply mass calibration to lower part of the mass range now
						if (rowspecMzRange.Min > 2000 && scanData.ScanHeader.GetSpectrumFormat(spectrumId - 1).CompressionScheme != CompressionScheme.OneDataRange)
						{
							var range = new[] {rowspecMzRange.Min, rowspecMzRange.Max};
							scanData.ApplyMassCalToXValues(this, range);
							rowspecMzRange = new DoubleRange (range[0], range[1]);
						}
						spectrumHeaders[i] = new MSSpectrumHeader(spectrumId, spectrumOffset,
																	byteCount, pointCount, uncompressedByteCount, rowspecMzRange, rowSpecYRange, oneDataRangeDeltaYOffset);
					}
					else
					{
						ReadSpectrumImpl(scanData, spectrumId, spectrumOffset, byteCount, pointCount, uncompressedByteCount, oneDataRangeDeltaYOffset, rowspecMzRange.Min);
					}

					// The maximum is taken over all spectra whether or not their data were read.
					maxNumPoints = Math.Max(maxNumPoints, pointCount);
				}
			}
			catch (EndOfStreamException)
			{
				throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Resources.Msg_EOFInSpectrumRecord, scanID, spectrumId));
			}

			return maxNumPoints;
		}
		/// <summary>
		/// Reads spectrum information from the scanfile using the previously cached header
		/// </summary>
		/// <param name="scanData">Scan Data</param>
		/// <param name="spectrumType">The type of spectrum we want to read - generally will be Centroid or YSpectrum</param>
		/// <returns>The number of points read</returns>
		public int ReadSpectrumUsingCachedHeader(MSScanData scanData, MSStorageMode spectrumType)
		{
			int numPoints = 0;
			int spectrumId = -1;
			try
			{
				//Loop through all the cached spectrum headers
				for (int i = 0; i < spectrumHeaders.Length; ++i)
				{
					MSSpectrumHeader spectrumHeader = spectrumHeaders[i];
					spectrumId = spectrumHeader.SpectrumID;
					SpectrumFormat sf = scanData.ScanHeader.GetSpectrumFormat(spectrumId - 1);
					//If we find a match for the spectrum type
					if (sf.MSStorageMode == spectrumType)
					{
						//read the entire spectrum data for this spectrum into memory
						ReadSpectrumImpl(scanData, spectrumId, spectrumHeader.SpectrumOffset, spectrumHeader.ByteCount, spectrumHeader.PointCount, spectrumHeader.UncompressedByteCount, spectrumHeader.OneDataRangeDeltaYOffset, spectrumHeader.MzRange.Min);
						// Mass calibration runs after the data are read, since it acts on the
						// spectrumData just loaded.
						if (sf.IsXTimeOfFlight)
						{
							//apply mass cal if we just read tof scan
							scanData.ApplyMassCal(this);
						}
						numPoints = spectrumHeader.PointCount;
						break;
					}
				}

				return numPoints;
			}
			catch (EndOfStreamException)
			{
				throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Resources.Msg_EOFInSpectrumRecord, scanID, spectrumId));
			}
		}

		/// <summary>
		/// Returns the cached header for the Profile Data portion of the scan
		/// </summary>
		/// <param name="scanData">Scan Data </param>
		/// <returns>Cached Spectrum header for Profile Data</returns>
		public MSSpectrumHeader GetProfileSpectrumHeader (MSScanData scanData )
		{
				// Returns the first profile header found, or null when this scan has none.
				// Requires cached headers.
				for (int i = 0; i < spectrumHeaders.Length; ++i)
				{
					MSSpectrumHeader spectrumHeader = spectrumHeaders[i];
					int spectrumId = spectrumHeader.SpectrumID;
					SpectrumFormat sf = scanData.ScanHeader.GetSpectrumFormat(spectrumId - 1);
					if (sf.MSStorageMode == MSStorageMode.ProfileSpectrum)
					{
						//return cached profile spectrum header
						return spectrumHeader;
					}
				}
			return null;
		}
		/// <summary>
		/// Read Spectrum -
		/// </summary>
		/// <param name="scanData">ScanData information</param>
		/// <param name="spectrumId">The ID for which spectrum we are going to read</param>
		/// <param name="spectrumOffset">The offset in the scan file which this spectrum starts.</param>
		/// <param name="byteCount">the number of bytes in this spectrum</param>
		/// <param name="pointCount">The number of points in this spectrum</param>
		/// <param name="uncompressedByteCount">Uncompressed data size for this spectrum</param>
		/// <param name="oneDataRangeDeltaYOffset"></param>
		/// <param name="mzMin"></param>
		private void ReadSpectrumImpl(MSScanData scanData,
										int spectrumId,
										long spectrumOffset,
										int byteCount, 
										int pointCount, 
										int uncompressedByteCount, 
										int oneDataRangeDeltaYOffset,
										double mzMin)
		{
			// An empty spectrum or a negative offset reads nothing and leaves any previous
			// spectrumData in place.
			if (pointCount > 0 && spectrumOffset >= 0)
			{
				SpectrumFormat sf = scanData.ScanHeader.GetSpectrumFormat(spectrumId - 1);
				switch (sf.XSamplingType)
				{
					case XSamplingType.Regular:
						switch (sf.CompressionScheme)
						{
							case CompressionScheme.OneDataRange:
								{
									// For this scheme the y values start at the stored delta past
									// the spectrum offset. The x values are not stored; they come
									// from mzMin and xSamplingPeriod.
									spectrumOffset += oneDataRangeDeltaYOffset;
									ReadOneDataRangeSteppedSequence(scanData, sf, spectrumOffset, pointCount, mzMin);
								}
								break;
							case CompressionScheme.ZDelta:
							case CompressionScheme.Bzip2:
							case CompressionScheme.Lzf:
								ReadCompressedSteppedMzSequence(scanData, sf, spectrumOffset, pointCount, byteCount, uncompressedByteCount);
								break;
							default:
								ReadSteppedMzSequence(scanData, sf, spectrumOffset, pointCount);
								break;
						}
						break;
					case XSamplingType.Irregular:
					case XSamplingType.Supersampled:
					case XSamplingType.Quadratic:
						ReadMzPoints(scanData, sf, spectrumOffset, pointCount);
						break;
					default:
						throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Resources.Msg_BadSamplingType, sf.XSamplingType));
				}
			}
		}

		/// <summary>
		/// </summary>
		/// <param name="scanData"></param>
		/// <param name="uncompressedByteCount"></param>
		/// <param name="specMzRange"></param>
		/// <param name="specYRange"></param>
		/// <param name="oneDataRangeDeltaYOffset"></param>
		private void ReadOptionalSpectrumParams(MSScanData scanData, 
												ref  int uncompressedByteCount, 
												out  DoubleRange specMzRange,
												out  DoubleRange specYRange,
												out  int oneDataRangeDeltaYOffset)
		{
			BinaryReader reader = scanData.ScanReader;
			double specXMin = 0.0;
			double specXMax = 0.0;
			double specYMin = 0.0;
			double specYMax = 0.0;
			oneDataRangeDeltaYOffset = 0;

			// Fields absent from the schema stay 0.0, giving a 0..0 range. uncompressedByteCount
			// keeps the caller's value unless the schema supplies one.
			foreach (ScanRecordField field in scanData.ScanRecordSchema.OptionalSpectrumFields)
			{
				switch (field)
				{
					case ScanRecordField.MinX: specXMin = reader.ReadDouble(); break;
					case ScanRecordField.MinY: specYMin = reader.ReadDouble(); break;
					case ScanRecordField.MaxX: specXMax = reader.ReadDouble(); break;
					case ScanRecordField.MaxY: specYMax = reader.ReadDouble(); break;
					case ScanRecordField.MeasuredNoise: reader.ReadDouble(); break;
					case ScanRecordField.UncompressedByteCount: uncompressedByteCount = reader.ReadInt32(); break;
					case ScanRecordField.OneDataRangeDeltaYOffset: oneDataRangeDeltaYOffset = reader.ReadInt32(); break;
				}
			}
			specMzRange = new DoubleRange(specXMin, specXMax);
			specYRange = new DoubleRange(specYMin, specYMax);
		}

		/// <summary>
		/// Reads Irregular, Suppersampled 
		/// </summary>
		/// <param name="scanData">The details of this scan</param>
		/// <param name="spectrumFormat">The format of this spectrum</param>
		/// <param name="offset">The offset in the scan file at which this spectrum starts</param>
		/// <param name="pointCount">The size of the spectrum</param>
		private void ReadMzPoints(MSScanData scanData, SpectrumFormat spectrumFormat, long offset, int pointCount)
		{
			ISpectrumReader reader = scanData.GetSpectrumReader(spectrumFormat);
			if (reader == null)
			{
				// Without a reader for this format nothing is read and spectrumData keeps its
				// previous value.
				return;
			}
			reader.FileOffset = offset;

			// Format [0] describes x and format [1] describes y, so at least two entries are
			// needed.
			if (spectrumFormat.PointValueFormats.Length <= 1)
			{
				throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Resources.Msg_TooFewSpectrumFormats, spectrumFormat.PointValueFormats.Length));
			}
			DataFileValueDataType dataType = spectrumFormat.PointValueFormats[0].DataType;
			switch (dataType)
			{
				case DataFileValueDataType.DoubleFloat:
					{
						// DoubleFloat maps to 4-byte float arrays and DoubleDouble to 8-byte
						// doubles. All x values are read before any y values.
						float[] mzValues = new float[pointCount];
						reader.Read(mzValues);

						dataType = spectrumFormat.PointValueFormats[1].DataType;
						switch (dataType)
						{
							case DataFileValueDataType.Int:
								{
									int[] abundanceValues = new int[pointCount];
									reader.Read(abundanceValues);
									spectrumData = new SpectrumDataFI(mzValues, abundanceValues);
								}
								break;
							case DataFileValueDataType.DoubleFloat:
								{
									float[] abundanceValues = new float[pointCount];
									reader.Read(abundanceValues);
									spectrumData = new SpectrumDataFF(mzValues, abundanceValues);
								}
								break;
							default: ThrowUnsupportedDataFormat(spectrumFormat.PointValueFormats); break;
						}
					}
					break;

				case DataFileValueDataType.DoubleDouble:
					{
						double[] mzValues = new double[pointCount];
						reader.Read(mzValues);

						dataType = spectrumFormat.PointValueFormats[1].DataType;
						switch (dataType)
						{
							case DataFileValueDataType.Int:
								{
									int[] abundanceValues = new int[pointCount];
									reader.Read(abundanceValues);
									spectrumData = new SpectrumDataDI(mzValues, abundanceValues);
								}
								break;
							case DataFileValueDataType.DoubleFloat:
								{
									float[] abundanceValues = new float[pointCount];
									reader.Read(abundanceValues);
									spectrumData = new SpectrumDataDF(mzValues, abundanceValues);
								}
								break;
							case DataFileValueDataType.DoubleDouble:
								{
									double[] abundanceValues = new double[pointCount];
									reader.Read(abundanceValues);
									spectrumData = new SpectrumDataDD(mzValues, abundanceValues, scanData.ScanHeader.IsAccurateMass);
								}
								break;

							default: ThrowUnsupportedDataFormat(spectrumFormat.PointValueFormats); break;
						}
					}
					break;

				default: throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Resources.Msg_UnsupportedMzDataType, spectrumFormat.PointValueFormats[0].DataType));
			}
		}

		private void ThrowUnsupportedDataFormat(PointValueFormat[] pointValueFormats)
		{
			throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Resources.Msg_UnsupportedDataTypeCombination, 
				pointValueFormats[0].DataType, pointValueFormats[1].DataType));
		}

		/// <summary>
		/// See ReadMzPoints.
		/// </summary>
		/// <remarks>
		/// Stepped m/z scans are regularly sampled and only read the intensity values.
		/// Note that the m/z values are calculable from mzOfFirstStep, mzStep and sequence index.
		/// </remarks>
		private void ReadSteppedMzSequence(MSScanData scanData, SpectrumFormat spectrumFormat, long offset, int pointCount)
		{
			ISpectrumReader reader = scanData.GetSpectrumReader(spectrumFormat);
			if (reader == null)
			{
				return;
			}
			reader.FileOffset = offset;

			double mzOfFirstStep, mzStep;
			// The stream starts with the first m/z and the step, each as wide as format [0]. It is
			// followed by pointCount abundances, and the m/z of point i is mzOfFirstStep + i *
			// mzStep.
			if (DataFileValueDataType.DoubleFloat == spectrumFormat.PointValueFormats[0].DataType)
			{
				mzOfFirstStep = reader.ReadSingle();
				mzStep = reader.ReadSingle();
			}
			else
			{
				mzOfFirstStep = reader.ReadDouble();
				mzStep = reader.ReadDouble();
			}

			// A y type not listed here leaves spectrumData unchanged.
			switch (spectrumFormat.PointValueFormats[1].DataType)
			{
				case DataFileValueDataType.Int: ReadAbundanceAsInt(reader, mzOfFirstStep, mzStep, pointCount); break;
				case DataFileValueDataType.DoubleFloat: ReadAbundanceAsFloat(reader, mzOfFirstStep, mzStep, pointCount); break;
				case DataFileValueDataType.DoubleDouble: ReadAbundanceAsDouble(reader, mzOfFirstStep, mzStep, pointCount); break;
			}
		}

		/// <summary>
		/// See ReadMzPoints.
		/// </summary>
		/// <remarks>
		/// One Data Range m/z scans are regularly sampled and only read the intensity values.
		/// </remarks>
		private void ReadOneDataRangeSteppedSequence(MSScanData scanData, SpectrumFormat spectrumFormat, long offset, int pointCount, double xMin)
		{
			ISpectrumReader reader = scanData.GetSpectrumReader(spectrumFormat);
			if (reader == null)
			{
				return;
			}
			reader.FileOffset = offset;

			// xSamplingPeriod comes from the scan's optional fields, so those must be read before
			// this spectrum.
			switch (spectrumFormat.PointValueFormats[1].DataType)
			{
				case DataFileValueDataType.Int: ReadAbundanceAsInt(reader, xMin, xSamplingPeriod, pointCount); break;
				case DataFileValueDataType.DoubleFloat: ReadAbundanceAsFloat(reader, xMin, xSamplingPeriod, pointCount); break;
				case DataFileValueDataType.DoubleDouble: ReadAbundanceAsDouble(reader, xMin, xSamplingPeriod, pointCount); break;
			}
		}

		private void ReadCompressedSteppedMzSequence(MSScanData scanData, SpectrumFormat spectrumFormat, long offset, int pointCount, int byteCount, int uncompressedByteCount)
		{
			ISpectrumReader reader = scanData.GetSpectrumReader(spectrumFormat);
			// A zero uncompressed size means there is nothing to decode. A negative size is
			// treated as a truncated stream.
			if (reader == null || uncompressedByteCount == 0)
			{
				return;
			}
			if (uncompressedByteCount < 0)
			{
				throw new EndOfStreamException();
			}
			reader.FileOffset = offset;
			reader.CompressedByteCount = byteCount;

			// The whole block is decompressed at once. It holds an 8-byte (float) or 16-byte
			// (double) header of first m/z and step, followed by the abundances.
			var bytes = new byte[uncompressedByteCount];
			reader.Read(bytes);

			double mzOfFirstStep, mzStep;
			// This is the byte offset of the first abundance after the header. For example, 100
			// Int abundances behind a float header need 8 + 400 = 408 bytes.
			int ints = 0;

			if (DataFileValueDataType.DoubleFloat == spectrumFormat.PointValueFormats[0].DataType)
			{
				if (bytes.Length < 8)
				{
					throw new EndOfStreamException();
				}
				mzOfFirstStep = BitConverter.ToSingle(bytes, 0);
				mzStep = BitConverter.ToSingle(bytes, 4);
				ints = 8;
			}
			else
			{
				if (bytes.Length < 16)
				{
					throw new EndOfStreamException();
				}
				mzOfFirstStep = BitConverter.ToDouble(bytes, 0);
				mzStep = BitConverter.ToDouble(bytes, 8);
				ints = 16;
			}

			switch (spectrumFormat.PointValueFormats[1].DataType)
			{
				case DataFileValueDataType.Int: ReadAbundanceAsInt(bytes, ints, mzOfFirstStep, mzStep, pointCount); break;
				case DataFileValueDataType.DoubleFloat: ReadAbundanceAsFloat(bytes, ints, mzOfFirstStep, mzStep, pointCount); break;
				case DataFileValueDataType.DoubleDouble: ReadAbundanceAsDouble(bytes, ints, mzOfFirstStep, mzStep, pointCount); break;
			}
		}

		private void ReadAbundanceAsInt(ISpectrumReader reader, double mz, double stepSize, int pointCount)
		{
			int[] abundanceValues = new int[pointCount];
			reader.Read(abundanceValues);

			spectrumData = new SteppedSpectrumDataInt(mz, stepSize, abundanceValues);
		}

		private static int CheckedByteCount(int pointCount, int valueSize, int available)
		{
			// Multiplies in long so a large count cannot wrap. For example, 600,000,000 points of
			// 4 bytes is 2,400,000,000, which exceeds int.MaxValue and is rejected rather than
			// turning negative.
			long numBytes = (long)pointCount * valueSize;
			// A negative count, a negative space (bufOffset past the end of the buffer) or too few
			// bytes is reported as a truncated stream, so callers map it to the usual EOF message.
			if (pointCount < 0 || available < 0 || numBytes > available)
			{
				throw new EndOfStreamException();
			}
			return (int)numBytes;
		}

		private void ReadAbundanceAsInt(Byte[] buf, int bufOffset, double mz, double stepSize, int pointCount)
		{
			int numBytesToRead = CheckedByteCount(pointCount, 4, buf.Length - bufOffset);
			int[] abundanceValues = new int[pointCount];

			Buffer.BlockCopy(buf, bufOffset, abundanceValues, 0, numBytesToRead);

			spectrumData = new SteppedSpectrumDataInt(mz, stepSize, abundanceValues);
		}

		private void ReadAbundanceAsFloat(ISpectrumReader reader, double mz, double stepSize, int pointCount)
		{
			// int.MaxValue only guards the size against overflow. A short read from the reader is
			// caught below as end of stream.
			int numBytesToRead = CheckedByteCount(pointCount, 4, int.MaxValue);
			byte[] bytes = reader.ReadBytes(numBytesToRead);
			if (bytes == null || bytes.Length < numBytesToRead)
			{
				throw new EndOfStreamException();
			}
			float[] abundanceValues = new float[pointCount];

			Buffer.BlockCopy(bytes, 0, abundanceValues, 0, numBytesToRead);

			spectrumData = new SteppedSpectrumDataFloat(mz, stepSize, abundanceValues);
		}

		private void ReadAbundanceAsFloat(Byte[] buf, int bufOffset, double mz, double stepSize, int pointCount)
		{
			int numBytesToRead = CheckedByteCount(pointCount, 4, buf.Length - bufOffset);
			float[] abundanceValues = new float[pointCount];

			Buffer.BlockCopy(buf, bufOffset, abundanceValues, 0, numBytesToRead);

			spectrumData = new SteppedSpectrumDataFloat(mz, stepSize, abundanceValues);
		}

		private void ReadAbundanceAsDouble(ISpectrumReader reader, double mz, double stepSize, int pointCount)
		{
			int numBytesToRead = CheckedByteCount(pointCount, 8, int.MaxValue);
			byte[] bytes = reader.ReadBytes(numBytesToRead);
			if (bytes == null || bytes.Length < numBytesToRead)
			{
				throw new EndOfStreamException();
			}
			double[] abundanceValues = new double[pointCount];

			Buffer.BlockCopy(bytes, 0, abundanceValues, 0, numBytesToRead);

			spectrumData = new SteppedSpectrumDataDouble(mz, stepSize, abundanceValues);
		}

		private void ReadAbundanceAsDouble(Byte[] buf, int bufOffset, double mz, double stepSize, int pointCount)
		{
			int numBytesToRead = CheckedByteCount(pointCount, 8, buf.Length - bufOffset);
			double[] abundanceValues = new double[pointCount];

			Buffer.BlockCopy(buf, bufOffset, abundanceValues, 0, numBytesToRead);

			spectrumData = new SteppedSpectrumDataDouble(mz, stepSize, abundanceValues);
		}

		/// <summary>
		/// Removes all spectra and frees the memory associated with them.
		/// Normally spectrum data are cleared by GetXIC method with the
		/// clearSpectrumData parameter set to true. There are cases when the
		/// values have to be cleared explicitly - for instance, when loading
		/// ScanRecord outside of GetXIC methods.
		/// </summary>
		public void ClearSpectrumData()
		{
			// The spectrum headers are kept, so the spectrum can be read again through
			// ReadSpectrumUsingCachedHeader.
			spectrumData = null;
		}

		#endregion private methods

		#region internal methods

		internal void WriteScanRecordHeader(MSScanData scanData, double basePeakMZ, double basePeakValue )
		{
			BinaryWriter writer = scanData.ScanWriter;
			writer.Write(scanID);
			writer.Write(scanMethodID);
			writer.Write(timeSegmentID);
			writer.Write(scanTime);
			// msLevel width follows the version, as in ReadRequiredFields.
			if (v1)
			{
				writer.Write(msLevel);
			}
			else
			{
				writer.Write((short)msLevel);
			}

			writer.Write(scanType);
			writer.Write(tic);
			writer.Write(basePeakMZ);
			writer.Write(basePeakValue);

			// optionalFields is set only by a load from writable scan data.
			optionalFields.Write(scanData);
		}

		/// <summary>
		/// Adds a centroid spectrum header for a scan record
		/// </summary>
		/// <param name="scanData"></param>
		/// <param name="pointCount"></param>
		/// <param name="spectrumOffset"></param>
		/// <param name="mzRange"></param>
		/// <param name="yRange"></param>

		internal void CreateCentroidSpectrumHeader(MSScanData scanData, int pointCount, long spectrumOffset, DoubleRange mzRange, DoubleRange yRange )
		{
			var spectrumId = scanData.ScanHeader.CentroidSpectrumFormat.SpectrumID;
			// The recorded size is 12 bytes per point, and the same value is used as both
			// compressed and uncompressed size. For example, 100 points give 1200.
			var byteCount = pointCount * 12;
			var SpectrumHeader = new MSSpectrumHeader(spectrumId,
														spectrumOffset,
														byteCount, 
														pointCount, 
														byteCount, 
														mzRange,
														yRange, 
														0);
			//add this spectrum header in
			for (int i = 0; i < spectrumHeaders.Length; ++i)
			{
				if (spectrumHeaders[i].SpectrumID == spectrumId)
				{
					spectrumHeaders[i] = SpectrumHeader;
					break;
				}
			}
		}


		internal void WriteSpectrumHeaders(MSScanData scanData)
		{
			foreach (MSSpectrumHeader spectrumHeader in spectrumHeaders)
			{
				WriteSpectrumHeader(spectrumHeader, scanData);
			}
		}

		//do not write spectrum itself, this is done via file's own class methods similar to reads
		private void WriteSpectrumHeader(MSSpectrumHeader spectrumHeader, MSScanData scanData)
		{
			BinaryWriter writer = scanData.ScanWriter;

			// The layout must mirror what ReadSpectrum reads: id width by version, then offset,
			// byte count, point count and the schema's optional fields in schema order.
			if (v1)
			{
				writer.Write(spectrumHeader.SpectrumID);
			}
			else
			{
				writer.Write((short)spectrumHeader.SpectrumID);
			}

			writer.Write(spectrumHeader.SpectrumOffset);
			writer.Write(spectrumHeader.ByteCount);
			writer.Write(spectrumHeader.PointCount);
			
			//write optional spectrum fields based on header settings
			foreach (ScanRecordField field in scanData.ScanRecordSchema.OptionalSpectrumFields)
			{
				switch (field)
				{
					case ScanRecordField.MinX: writer.Write(spectrumHeader.MzRange.Min); break;
					case ScanRecordField.MinY: writer.Write(spectrumHeader.YRange.Min); break;
					case ScanRecordField.MaxX: writer.Write(spectrumHeader.MzRange.Max); break;
					case ScanRecordField.MaxY: writer.Write(spectrumHeader.YRange.Max); break;
					// Noise is not kept on read, so 0.0 fills the slot to keep later fields
					// aligned.
					case ScanRecordField.MeasuredNoise: writer.Write(0.0); break;
					case ScanRecordField.UncompressedByteCount: writer.Write(spectrumHeader.UncompressedByteCount); break;
					case ScanRecordField.OneDataRangeDeltaYOffset: writer.Write(spectrumHeader.OneDataRangeDeltaYOffset); break;
				}
			}
		}

		#endregion internal methods
	}
}
