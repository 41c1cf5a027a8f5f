/*
 * Copies every spectrum of one open source MS file into an IBaseDataWriter, with one WriteData
 * call per spectrum. TranslateScanByScan opens a storing section, then writes a scan header, the
 * file's time segments, one ion-time actual definition and a device. It then reads spectra by
 * one-based index until the reader returns null. The static converters map the reader's scan type,
 * polarity, ionization mode and fragmentation onto the writer's enums. ObtainNextSpectralRecord
 * fills the mass and abundance arrays and the per-scan details from each spectrum, and
 * SPECTRAL_FORMAT_ID ties the header's spectrum format to the data each scan carries.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.PeltetecWS;
using System.Collections.Generic;

namespace GCMSTranslator
{
    /// <summary>
    /// An instance translates a single source file; its only mutable state is the read cursor.
    /// </summary>
    class PeltetecWSToArcher
    {
        private IBaseDataWriter mWriter;
        private ICyleNo mPeltetecMSScanDataFile;
        /// <summary>
        /// The format id declared in the header by NewScanHeader and used again by every scan's
        /// SetScanData calls and SpectrumParams; these uses must agree.
        /// </summary>
        const int SPECTRAL_FORMAT_ID = 1;
        /// <summary>
        /// One-based index of the next spectrum to read. It is reset to 1 before reading starts,
        /// and every read advances it, including the final read that finds nothing.
        /// </summary>
        private int m_iScanRecordsCursor = 1;

        internal PeltetecWSToArcher(IBaseDataWriter writer, ICyleNo cyleNo)
        {
            mWriter = writer;
            mPeltetecMSScanDataFile = cyleNo;
        }

        /// <summary>
        /// Declares a single actual, id 1, stored as a four-byte float in microseconds;
        /// ProcessOneSpectralRecord reports ion time under this same id 1.
        /// </summary>
        private static MSActualDef[] CreateActualDefs()
        {
            MSActualDef[] actualDefs = new MSActualDef[1];

            MSActualDef actualDef0 = new MSActualDef();
            actualDef0.ActualId = 1;
            actualDef0.ActualType = ActualType.Ion;
            actualDef0.Category = "";
            actualDef0.DataType = DataFileValueDataType.FourByteFloatingPoint;
            actualDef0.DisplayDigits = 0;
            actualDef0.DisplayEffects = 0;
            actualDef0.DisplayFormat = 0;
            actualDef0.DisplayName = "Ion Time";
            actualDef0.Unit = "microsecond";
            actualDefs[0] = actualDef0;

            return actualDefs;
        }

        /// <summary>
        /// Exact, case-sensitive match: only "32x-MS" gives TandemQuadrupole, and every other
        /// string, including null, gives IonTrap. The scan header and the device both call this
        /// with the same input, so they always agree.
        /// </summary>
        private static Agilent.MassSpectrometry.DataAnalysis.DeviceType GetDeviceType(string instrumentType)
        {
            Agilent.MassSpectrometry.DataAnalysis.DeviceType result = Agilent.MassSpectrometry.DataAnalysis.DeviceType.IonTrap;

            if (instrumentType == "32x-MS")
            {
                result = Agilent.MassSpectrometry.DataAnalysis.DeviceType.TandemQuadrupole;
            }

            return result;
        }

        /// <summary>
        /// Read in a spectrum one by one, and write that spectrum out.
        /// </summary>
        internal void TranslateScanByScan()
        {
            // The data section is ended in the finally block even when a step throws. A failure
            // from EndWritingData is swallowed only when an earlier exception is already
            // propagating, so that it cannot hide the first exception.
            bool completed = false;
            try
            {
                Contents contents = new Contents();
                contents.AcquiredTime = mPeltetecMSScanDataFile.AcquisitionStartTimeInUTC;
                contents.InstrumentName = mPeltetecMSScanDataFile.InstrumentName;
                contents.MeasurementType = MeasurementType.Chromatographic;

                mWriter.BeginStoringData(contents);

                // The header, time segments, actual definitions and device are all written before
                // the first spectrum, starting with storage mode chosen from the source's profile
                // flag.
                ScanHeader scanHeader = NewScanHeader(GetStorageMode(), GetDeviceType(mPeltetecMSScanDataFile.InstrumentType));
                mWriter.WriteScanHeader(scanHeader);

                // GetTimeSegments throws when the file has no segments, after BeginStoringData but
                // before BeginWritingData; the finally block still calls EndWritingData, and
                // because completed is still false, any error that call raises is discarded.
                MSTimeSegments timeSegments = GetTimeSegments();
                mWriter.WriteTimeSegments(timeSegments);

                MSActualDef[] actualDefs = CreateActualDefs();
                mWriter.WriteActualDefinitions(actualDefs);

                Agilent.MassSpectrometry.DataAnalysis.Device device = new Agilent.MassSpectrometry.DataAnalysis.Device();
                device.DeviceName = mPeltetecMSScanDataFile.InstrumentType;
                device.ModelName = "";
                device.OrdinalNumber = 1;
                device.SerialNumber = "1";
                device.DeviceType = GetDeviceType(mPeltetecMSScanDataFile.InstrumentType);
                device.StoredDataType = StoredDataType.MassSpectra;

                mWriter.BeginWritingData(device);
 
                // Resetting the cursor makes a repeated call start again at the first spectrum.
                // The loop ends at the first index for which the reader returns null, so a file
                // with no spectra still gets its header but no scans.
                this.m_iScanRecordsCursor = 1;
                while (this.ProcessOneSpectralRecord())
                {
                    ; // keep going.
                }
                completed = true;
            }
            finally
            {
                try
                {
                    mWriter.EndWritingData();
                }
                catch
                {
                    if (completed) throw;
                }
            }
        }

        /// <summary>
        /// Profile data also switches the header to implicit x sampling in NewScanHeader;
        /// everything else is stored as peak-detected with explicit masses.
        /// </summary>
        private MSStorageMode GetStorageMode()
        {
            MSStorageMode storageMode = MSStorageMode.PeakDetectedSpectrum;

            if (mPeltetecMSScanDataFile.DataStorageModeIsProfile)
            {
                storageMode = MSStorageMode.ProfileSpectrum;
            }

            return storageMode;
        }

        /// <summary>
        /// Each call writes exactly one spectrum as one BinaryFileInfo and one ScanDetails,
        /// matching NumOfSpectraPerScan = 1 in the header. It returns false and writes nothing once
        /// the reader has no spectrum at the cursor.
        /// </summary>
        private bool ProcessOneSpectralRecord()
        {
            BinaryFileInfo[] binaryInfoList = new BinaryFileInfo[1];
            ScanDetails[] scanDetailList = new ScanDetails[1];
            IPeltetecSpectrum peltetecSpectrum;

            if (!this.ObtainNextSpectralRecord(ref binaryInfoList[0], ref scanDetailList[0], out peltetecSpectrum))
            {
                return false;
            }

            // Without ion time the list stays empty and the scan carries no actual values; with
            // it, one entry of id 1 is stamped with the scan's retention time.
            CoreList<MSActualInfo[]> actualArrayLists = new CoreList<MSActualInfo[]>();
            if (peltetecSpectrum.HasIonTime)
            {
                MSActualInfo[] actualInfoArray = new MSActualInfo[1];
                actualInfoArray[0] = new MSActualInfo();
                actualInfoArray[0].ActualId = 1;
                actualInfoArray[0].Time = scanDetailList[0].ScanTime;

                // BitConverter yields the value's own bytes in machine byte order; they land at
                // the start of an eight-byte buffer, and any bytes beyond the value's length stay
                // zero.
                byte[] readyToBeCopied = BitConverter.GetBytes(peltetecSpectrum.IonTimeInMicroSeconds);
                byte[] actualValue = new byte[8];
                readyToBeCopied.CopyTo(actualValue, 0);
                actualInfoArray[0].ActualValue = actualValue;

                actualArrayLists.Add(actualInfoArray);
            }

            mWriter.WriteData(binaryInfoList, scanDetailList, actualArrayLists, null);

            return true;
        }

        /// <summary>
        /// Unlisted types fall back to Scan. The result also decides MSLevel through
        /// BaseUtilities.MapScanTypeToMSLevel, so changing a mapping here also changes the stored
        /// MS level.
        /// </summary>
        internal static MSScanType ConvertScanType(PeltetecScanType aPeltetecScanType)
        {
            MSScanType msScanType = MSScanType.Scan;
            switch (aPeltetecScanType)
            {
                case PeltetecScanType.VSCAN_TYPE_FULL_SCAN_MS1: msScanType = MSScanType.Scan; break;
                case PeltetecScanType.VSCAN_TYPE_FULL_SCAN_MS1_OF_MS2: msScanType = MSScanType.Scan; break;
                case PeltetecScanType.VSCAN_TYPE_SELECTED_ION_MONITORING: msScanType = MSScanType.SelectedIon; break;
                case PeltetecScanType.VSCAN_TYPE_PRODUCT_ION_SCAN_MS2: msScanType = MSScanType.ProductIon; break;
                case PeltetecScanType.VSCAN_TYPE_MRM_OF_MS2: msScanType = MSScanType.ProductIon; break;
                case PeltetecScanType.VSCAN_TYPE_MRM_MS2: msScanType = MSScanType.MultipleReaction; break;
                case PeltetecScanType.VSCAN_TYPE_MRM_MS3: msScanType = MSScanType.ProductIon; break;
                case PeltetecScanType.VSCAN_TYPE_SELECTED_ION_MONITORING_MS2: msScanType = MSScanType.SelectedIon; break;
                case PeltetecScanType.VSCAN_TYPE_MRM_MS4: msScanType = MSScanType.ProductIon; break;
                case PeltetecScanType.VSCAN_TYPE_MRM_MS5: msScanType = MSScanType.HighResolutionScan; break;
                case PeltetecScanType.VSCAN_TYPE_PARENT_ION_SCAN_MS2: msScanType = MSScanType.PrecursorIon; break;
                case PeltetecScanType.VSCAN_TYPE_CONSTANT_NEUTRAL_LOSS_MS2: msScanType = MSScanType.NeutralLoss; break;
                default: msScanType = MSScanType.Scan; break;
            }

            return msScanType;
        }

        /// <summary>
        /// Anything other than negative or positive, including an unknown value, becomes Positive,
        /// so Unassigned is never returned.
        /// </summary>
        private static IonPolarity ConvertPolarity(PeltetecPolarity aPeltetecPolarity)
        {
            IonPolarity ionPolarity = IonPolarity.Unassigned;
            switch (aPeltetecPolarity)
            {
                case PeltetecPolarity.VPOLARITY_NEGATIVE: ionPolarity = IonPolarity.Negative; break;
                case PeltetecPolarity.VPOLARITY_POSITIVE: ionPolarity = IonPolarity.Positive; break;
                default: ionPolarity = IonPolarity.Positive; break;
            }

            return ionPolarity;
        }

        /// <summary>
        /// ESCI is recorded as Esi; unlisted modes give Unspecified.
        /// </summary>
        private static IonizationMode ConvertIonizationMode(PeltetecIonizationMode aPeltetecIonizationMode)
        {
            IonizationMode ionizationMode = IonizationMode.Unspecified;
            switch (aPeltetecIonizationMode)
            {
                case PeltetecIonizationMode.VIONIZATION_MODE_ESI: ionizationMode = IonizationMode.Esi; break;
                case PeltetecIonizationMode.VIONIZATION_MODE_EI: ionizationMode = IonizationMode.EI; break;
                case PeltetecIonizationMode.VIONIZATION_MODE_CI: ionizationMode = IonizationMode.CI; break;
                case PeltetecIonizationMode.VIONIZATION_MODE_APCI: ionizationMode = IonizationMode.Apci; break;
                case PeltetecIonizationMode.VIONIZATION_MODE_APPI: ionizationMode = IonizationMode.Appi; break;
                case PeltetecIonizationMode.VIONIZATION_MODE_MALDI: ionizationMode = IonizationMode.Maldi; break;
                case PeltetecIonizationMode.VIONIZATION_MODE_NANOESI: ionizationMode = IonizationMode.NanoEsi; break;
                case PeltetecIonizationMode.VIONIZATION_MODE_ESCI: ionizationMode = IonizationMode.Esi; break;
                default: ionizationMode = IonizationMode.Unspecified; break;
            }

            return ionizationMode;
        }

        /// <summary>
        /// Only the product-ion scan and three MRM types (MRM of MS2, MS2 and MS3) are marked CID;
        /// every other type, MRM MS4 and MS5 included, is Unspecified.
        /// </summary>
        private static FragmentationMode GetFragmentationMode(Agilent.MassSpectrometry.PeltetecWS.PeltetecScanType aScanType)
        {
            switch (aScanType)
            {
                case PeltetecScanType.VSCAN_TYPE_PRODUCT_ION_SCAN_MS2:
                case PeltetecScanType.VSCAN_TYPE_MRM_OF_MS2:
                case PeltetecScanType.VSCAN_TYPE_MRM_MS2:
                case PeltetecScanType.VSCAN_TYPE_MRM_MS3:
                    return FragmentationMode.CID; 
                default: return FragmentationMode.Unspecified; 
            }
        }

        /// <summary>
        /// Inverse of the point density: 20 points per dalton gives 0.05. Zero, negative or NaN
        /// densities fail the test and give 0.0 instead of being divided.
        /// </summary>
        private static double CalculateSamplingPeriod(IPeltetecSpectrum aSpectrum)
        {
            double aSamplingPeriod = 0.0;
            if (aSpectrum.NumberOfDataPointsPerDalton > 0.0)
            {
                aSamplingPeriod = 1.0 / aSpectrum.NumberOfDataPointsPerDalton;
            }

            return aSamplingPeriod;
        }

        private bool ObtainNextSpectralRecord(ref Agilent.MassSpectrometry.DataAnalysis.BinaryFileInfo binaryFileInfo, ref Agilent.MassSpectrometry.DataAnalysis.ScanDetails scanDetails, out IPeltetecSpectrum aSpectrum)
        {
            // The post-increment advances the cursor even when this read returns null, so the
            // cursor ends one past the first missing index. In that case the out spectrum is null
            // and the ref arguments are left untouched.
            IPeltetecSpectrum peltetecSpectrum = mPeltetecMSScanDataFile.GetSpectrumByIndex1Based(this.m_iScanRecordsCursor++);
            aSpectrum = peltetecSpectrum;
            if (peltetecSpectrum == null)
            {
                return false;
            }

            // Masses and intensities go in under the same format id, matching the header's two
            // sparse point formats.
            binaryFileInfo = new BinaryFileInfo();
            binaryFileInfo.SetScanData(SPECTRAL_FORMAT_ID, DataValueType.Mass, peltetecSpectrum.GetMasses());
            binaryFileInfo.SetScanData(SPECTRAL_FORMAT_ID, DataValueType.Abundance, peltetecSpectrum.GetIntensities());

            scanDetails = new ScanDetails();
            scanDetails.BasePeakMZ = peltetecSpectrum.BasePeakMZ;
            scanDetails.BasePeakValue = peltetecSpectrum.BasePeakIntensity;
            scanDetails.TIC = peltetecSpectrum.TIC;

            SpectrumParams spectrumParams = new SpectrumParams();
            spectrumParams.SpectrumFmtId = SPECTRAL_FORMAT_ID;
            spectrumParams.MinX = peltetecSpectrum.MinMass;
            spectrumParams.MaxX = peltetecSpectrum.MaxMass;
            spectrumParams.MinY = double.MaxValue;
            spectrumParams.MaxY = peltetecSpectrum.BasePeakIntensity;
            scanDetails.AddElement(spectrumParams);

            scanDetails.AbundanceLimit = 0.0;
            scanDetails.CollisionEnergy = 0.0;
            scanDetails.CycleNumber = peltetecSpectrum.CycleNumber;
            scanDetails.Fragmentor = 0.0;
            scanDetails.IonMode = ConvertIonizationMode(peltetecSpectrum.IonizationMode);
            scanDetails.IonPolarity = ConvertPolarity(peltetecSpectrum.Polarity);
            scanDetails.ChargeState = peltetecSpectrum.ChargeState;
            scanDetails.FragmentationMode = GetFragmentationMode(peltetecSpectrum.ScanType);
            scanDetails.Fragmentor = peltetecSpectrum.FragmentorVoltage;
            scanDetails.CollisionEnergy = peltetecSpectrum.CollisionEnergy;
            scanDetails.MethodID = 1;
            scanDetails.MSScanType = ConvertScanType(peltetecSpectrum.ScanType);
            // Derived from the converted scan type rather than read from the source.
            scanDetails.MSLevel = BaseUtilities.MapScanTypeToMSLevel(scanDetails.MSScanType);
            scanDetails.MZOfInterest = peltetecSpectrum.MassOfInterest;
            scanDetails.SamplingPeriod = CalculateSamplingPeriod(peltetecSpectrum);
            scanDetails.ScanID = peltetecSpectrum.ScanNumber;
            scanDetails.ScanTime = peltetecSpectrum.RetentionTimeInMinutes;
            scanDetails.Status = ScanStatus.Good;
            scanDetails.TimeSegmentID = peltetecSpectrum.SegmentIndexOneBased;
            scanDetails.MeasuredMassRangeMin = peltetecSpectrum.MeasuredMassRangeMin;
            scanDetails.MeasuredMassRangeMax = peltetecSpectrum.MeasuredMassRangeMax;
            scanDetails.Threshold = peltetecSpectrum.MassThreshold;

            // A spectrum without a data-dependent parent points to itself: e.g. scan 42 with
            // DDSParentScanNumber 0 gets ParentScanId 42.
            if (peltetecSpectrum.DDSParentScanNumber > 0)
            {
                scanDetails.DataDependentParams.ParentScanId = (int)peltetecSpectrum.DDSParentScanNumber;
            }
            else
            {
                scanDetails.DataDependentParams.ParentScanId = peltetecSpectrum.ScanNumber;
            }

            // ParentMzOfInterest is set only for a positive trigger peak; otherwise the value from
            // the new ScanDetails is kept.
            if (peltetecSpectrum.DDSTriggerPeak > 0)
            {
                scanDetails.DataDependentParams.ParentMzOfInterest = peltetecSpectrum.DDSTriggerPeak;
            }

            return true;
        }

        /// <summary>
        /// Builds one spectrum format with two point formats, mass and abundance, each an
        /// eight-byte float with scale 1.0, sparse storage and no compression. Profile storage
        /// marks x sampling implicit; anything else is explicit.
        /// </summary>
        private static ScanHeader NewScanHeader(MSStorageMode storageMode, Agilent.MassSpectrometry.DataAnalysis.DeviceType deviceType)
        {
            ScanHeader header = new ScanHeader();
            header.DeviceType = deviceType;
            header.ScanRecordPadding = 0;
            header.NumOfSpectraPerScan = 1;

            SpectrumFormat format = new SpectrumFormat();
            format.MSStorageMode = storageMode;
            format.CompressionScheme = CompressionScheme.NoCompression;
            format.XSamplingType = (storageMode == MSStorageMode.ProfileSpectrum ? XSamplingType.Implicit : XSamplingType.Explicit);
            format.FormatId = SPECTRAL_FORMAT_ID;

            PointValueFormat[] pointValueFormats = new PointValueFormat[2];
            PointValueFormat pointFormat0 = new PointValueFormat();
            pointFormat0.Type = DataValueType.Mass;
            pointFormat0.ScaleFactor = 1.0;
            pointFormat0.DataType = DataFileValueDataType.EightByteFloatingPoint;
            pointFormat0.StorageScheme = PointValueStorageScheme.Sparse;
            pointValueFormats.SetValue(pointFormat0, 0);

            PointValueFormat pointFormat1 = new PointValueFormat();
            pointFormat1.Type = DataValueType.Abundance;
            pointFormat1.ScaleFactor = 1.0;
            pointFormat1.DataType = DataFileValueDataType.EightByteFloatingPoint;
            pointFormat1.StorageScheme = PointValueStorageScheme.Sparse;
            pointValueFormats.SetValue(pointFormat1, 1);

            for (int i = 0; i < pointValueFormats.GetLength(0); ++i)
            {
                format.AddElement(pointValueFormats[i]);
            }

            header.AddElement(format);

            return header;
        }

        /// <summary>
        /// A file with no time segments throws ApplicationException, which aborts the translation
        /// before any scan is written. Each source segment is copied one-to-one and keeps its
        /// one-based id, which scans reference through TimeSegmentID.
        /// </summary>
        private MSTimeSegments GetTimeSegments()
        {
            IPeltetecTimeSegment[] peltetecTimeSegments = mPeltetecMSScanDataFile.GetTimeSegments();
            if (peltetecTimeSegments == null || peltetecTimeSegments.Length == 0)
            {
                throw new ApplicationException("This MS Workstation Data file has no time segment!");
            }

            MSTimeSegments msTimeSegments = new MSTimeSegments();
            Timesegment[] timeSegments = new Timesegment[peltetecTimeSegments.Length];
            for (int i = 0; i < peltetecTimeSegments.Length; i++)
            {
                timeSegments[i] = new Timesegment();
                timeSegments[i].TimeSegmentID = peltetecTimeSegments[i].SegmentIndexOneBased;
                timeSegments[i].Starttime = peltetecTimeSegments[i].StartTimeInMinutes;
                timeSegments[i].Endtime = peltetecTimeSegments[i].EndTimeInMinutes;
                timeSegments[i].NumberOfScans = peltetecTimeSegments[i].NumberOfScans;
                timeSegments[i].FixedCycleLength = peltetecTimeSegments[i].FixedCycleLength;
            }

            msTimeSegments.TimeSegments = timeSegments;
            return msTimeSegments;
        }
    }
}
