/*
 * Converts MSD ChemStation spectral data into the sequence of calls an IBaseDataWriter expects: a
 * scan header, time segments, a device, then each spectrum's data with its scan details, then an
 * end call. The data comes from a scan file and an optional SIM file. TranslateScanByScan fixes
 * the order of work. The acquisition method's SIM groups are read before time segments are built,
 * because segment building compares spectra against the group ions. Segment building also appends
 * the boundary times that later give each SIM spectrum its time segment ID. Spectra from the two
 * files are merged by retention time through one-record look-ahead buffers and cursors held in
 * fields.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.MSDChem;

namespace Agilent.MassSpectrometry
{
   /// <summary>
   /// Holds the writer, the two source files, and the cursors, buffers and SIM group lists that the
   /// methods below share during a translation.
   /// </summary>
   public class MSDChemToArcher
   {
      /// <summary>
      /// Either file may be null. The SIM file is null for scan-only data, and the merge and
      /// single-segment code also check the scan file for null. The method group lookup uses the
      /// SIM file when one is present.
      /// </summary>
      public MSDChemToArcher (IBaseDataWriter iWriter,
                              MSDChemDataMSFile msdchemScanDataFile,
                              MSDChemDataMSFile msdchemSIMDataFile)
      {
         this.iWriter = iWriter;
         this.msdchemDATA_MSFile = msdchemScanDataFile;
         this.msdchemDATASIM_MSFile = msdchemSIMDataFile;
      }

      /// <summary>
      /// bAllPointsInRetentionTimeOrder should come in true for any data to be written. It is only
      /// ever cleared, when a record earlier than the last accepted one appears. From then on
      /// records are still consumed but not written, so the caller can tell the output is
      /// incomplete. bSIMAcquisitionPerformed reports whether any merged record, written or not,
      /// was typed SIM.
      /// </summary>
      public void TranslateScanByScan (Agilent.MassSpectrometry.DataAnalysis.IonPolarity ionPolarity,
                                       bool bDataFileHasProfileSpectra,
                                       ref bool bAllPointsInRetentionTimeOrder,
                                       out bool bAcquisitionMethodFound,
                                       out bool bSIMAcquisitionPerformed)
      {
         // The header, the time segments and the device reach the writer in this order, all before
         // any spectrum data.
         ScanHeader scanHeader = NewScanHeader (bDataFileHasProfileSpectra);
         iWriter.WriteScanHeader (scanHeader);

         // Must run before GetTimeSegments, which chooses one or several segments from the group
         // start times filled here.
         bAcquisitionMethodFound = FindAcquisitionMethodGroups(); // Sets 4 non-null List variables, or else returns false.
         
         // Building several segments also appends boundary times into actualTimesForSIMGroups,
         // which NewScanDetails reads for every record, so this must precede the record loop.
         MSTimeSegments timeSegments = GetTimeSegments();
         iWriter.WriteTimeSegments (timeSegments);

         Device device = NewDevice();
         iWriter.BeginWritingData (device);

         // Scan IDs and both file cursors are 1-based; each cursor indexes the next record to read
         // from its file.
         m_i32ScanID          = 1;
         m_iScanRecordsCursor = 1;
         m_iSIMRecordsCursor  = 1;
         bSIMAcquisitionPerformed = false;
         MSScanType scanType;
         // Each pass consumes one merged record, and the loop ends only when both files are
         // exhausted.
         while (ProcessOneSpectralRecord (ionPolarity, ref bAllPointsInRetentionTimeOrder, out scanType))
         {
            if (MSScanType.MSScanTypeSIM == scanType)
               bSIMAcquisitionPerformed = true;
         }

         iWriter.EndWritingData();
      }

      /// <summary>
      /// Reads the method from the SIM file's folder when a SIM file exists, otherwise from the
      /// scan file's folder. On a false return before the static lookup, the group fields keep
      /// their values. With their initial values, GetTimeSegments then falls back to a single
      /// segment.
      /// </summary>
      private bool FindAcquisitionMethodGroups()
      {
         MSDChemDataMSFile chemfile = null;
         if (null != msdchemDATASIM_MSFile)
            chemfile = msdchemDATASIM_MSFile;
         else
            chemfile = msdchemDATA_MSFile;

         string strAcquisitionMethod = GetEmbeddedMethod (chemfile);
         if (string.IsNullOrEmpty (strAcquisitionMethod))
         {
            return false;
         }

         if (! FindAcquisitionMethodGroups (strAcquisitionMethod,
                                            out acqMSTimesForSIMGroups,
                                            out actualTimesForSIMGroups,
                                            out ionsForSIMGroups,
                                            out m_listOfListsOfIonLabels))
         {
            return false;
         }

         return true;
      }

      /// <summary>
      /// For each 1-based group, reads from the method path its start time and its ions with
      /// labels. The four lists are created before the group count's read result is checked, so
      /// they are non-null on a false return. actualTimesForSIMGroups is returned empty;
      /// GetMultipleTimeSegments fills it later.
      /// </summary>
      public static bool FindAcquisitionMethodGroups (string strFullPathToMethod,
                                                      out List<double> acqMSTimesForSIMGroups,
                                                      out List<double> actualTimesForSIMGroups,
                                                      out List < List <double> > ionsForSIMGroups,
                                                      out List<List<string>> labelsForIonsForSIMGroups)
      {
         int i32NumberOfGroups;
         bool bResult = Method.MSDChemGetMethodInteger (strFullPathToMethod,
                                                        "acq.ms/General/Group Ions",
                                                        out i32NumberOfGroups);

         ionsForSIMGroups = new List<List<double>>();
         labelsForIonsForSIMGroups = new List<List<string>>();
         acqMSTimesForSIMGroups = new List<double> (i32NumberOfGroups);
         actualTimesForSIMGroups = new List<double> (i32NumberOfGroups);

         if (! bResult)
         {
            return false;
         }

         // NOTE:  THE NUMBERING BEGINS WITH 1 !!!
         // Begin reading the information from the method embedded in the .CH file;
         // Obtain Acquisition Method time (Start Time),
         //    the ions for each acq/ions group,
         // and the users' labels for those ions.
         for (int i32Group = 1;  i32Group <= i32NumberOfGroups;  i32Group++)
         {
            // One start time is added per group in group order, so acqMSTimesForSIMGroups.Count
            // equals the group count.
            string strKeyPath = string.Format ("acq.ms/Ions {0}/Start Time", i32Group);
            double dStart;
            Method.MSDChemGetMethodScalar (strFullPathToMethod, strKeyPath, out dStart);
            acqMSTimesForSIMGroups.Add (dStart);

            strKeyPath = string.Format ("acq.ms/Ions {0}/Number of Ions", i32Group);
            double dNumIons;
            Method.MSDChemGetMethodScalar (strFullPathToMethod, strKeyPath, out dNumIons);

            // The count is rounded rather than truncated, so a stored 2.9999 gives 3 ions, not 2.
            int i32NumIons = (int) Math.Round (dNumIons);
            List <double> listIons = new List<double> (i32NumIons);

            // This list will be a parallel to the ionsForSIMGroups lists
            List<string>  labelsForIons = new List<string> (i32NumIons);
                                                                                                     
            for (int i32Ion = 1;  i32Ion <= i32NumIons;  i32Ion++)
            {
               strKeyPath = string.Format ("acq.ms/Ions {0}/Ion {1}", i32Group, i32Ion);
               string strKeyValue;
               Method.GetString (strFullPathToMethod,
                  strKeyPath,
                  out strKeyValue);
               double dNumKeyVal;
               // Only the text before the first comma is taken as the ion value. If that text does
               // not parse, TryParse leaves 0 and that 0 is added.
               double.TryParse (strKeyValue.Split (new char[] { ',' })[0],
                  out dNumKeyVal);
               listIons.Add (dNumKeyVal);

               strKeyPath = string.Format ("acq.ms/Ions {0}/IonL{1}", i32Group, i32Ion);
               Method.GetString (strFullPathToMethod, strKeyPath, out strKeyValue);
               // A missing label becomes an empty string, so the label list stays the same length
               // as the ion list.
               labelsForIons.Add (strKeyValue == null ? string.Empty : strKeyValue);

            }

            double[] ionsArray = listIons.ToArray();
            string[] labelsArray = labelsForIons.ToArray();
            // Sorts the ions ascending and moves each label with its ion, so the labels stay
            // parallel. CheckIons compares by position, so this order matters. Example: ions 219,
            // 69, 131 with labels a, b, c become 69, 131, 219 with b, c, a.
            Array.Sort (ionsArray, labelsArray);
            listIons = new List<double> (ionsArray);
            labelsForIons = new List<string> (labelsArray);
            ionsForSIMGroups.Add (listIons);
            labelsForIonsForSIMGroups.Add (labelsForIons);
         }

         return true;
      }



      /// <summary>
      /// Treats the data file's FilePath as a directory and takes the first subdirectory matching
      /// *.M, in the order the directory call returns them. A missing directory or no match yields
      /// an empty string, which the caller reads as no method.
      /// </summary>
      private static string GetEmbeddedMethod (MSDChemDataMSFile msdchemDATASIM_MSFile)
      {
         string strCHFilePath = msdchemDATASIM_MSFile.FilePath;
         string[] methodDir;
         try
         {
            methodDir = Directory.GetDirectories (strCHFilePath, "*.M");
         }
         catch (DirectoryNotFoundException)
         {
            return string.Empty;
         }

         if (null == methodDir || 0 == methodDir.Length)
         {
            return string.Empty;
         }

         return Path.Combine (strCHFilePath, methodDir[0]);
      }

      /// <summary>
      /// BinaryFileInfo and ScanDetails go into one-element arrays because the writer takes arrays.
      /// A record is written only while every record so far has been in retention-time order.
      /// Returns false only when no records remain.
      /// </summary>
      private bool ProcessOneSpectralRecord (
         IonPolarity    ionPolarity,
         ref bool       bAllPointsInRetentionTimeOrder,
         out MSScanType massSpectralRecordType)
      {
         BinaryFileInfo[] binaryFileInfoArray = new BinaryFileInfo[1];
         ScanDetails[] scanDetailsArray = new ScanDetails[1];
         double dSpectrumRetentionTime;
         if (! ObtainNextSpectralRecord (out dSpectrumRetentionTime,
            ref binaryFileInfoArray[0],
            ref scanDetailsArray[0],
            out massSpectralRecordType,
            ionPolarity,
            ref bAllPointsInRetentionTimeOrder))
         {
            return false;
         }

         if (bAllPointsInRetentionTimeOrder)
            iWriter.WriteData (binaryFileInfoArray, scanDetailsArray);

         return true;
      }

      /// <summary>
      /// Accepts a record only if its retention time is not below the last accepted one; equal
      /// times pass. dPreviousRetentionTimeInMinutes starts at double.MinValue, so the first record
      /// always passes. A rejected record returns true with binaryFileInfo and scanDetails
      /// unchanged, so the loop keeps draining records. The scan ID advances only for accepted
      /// records and serves as both scan and cycle number.
      /// </summary>
      private bool ObtainNextSpectralRecord (
         out double dSpectrumRetentionTime,
         ref BinaryFileInfo binaryFileInfo,
         ref ScanDetails scanDetails,
         out MSScanType scanType,
         IonPolarity ionPolarity,
         ref bool bAllPointsInRetentionTimeOrder)
      {
         double[] dMZ;
         double[] dIntensity;

         float[] fArray = GenerateNextSpectralRecordInRTOrder (out dSpectrumRetentionTime, out scanType);
         if (null == fArray)
            return false;

         if (dSpectrumRetentionTime < dPreviousRetentionTimeInMinutes)
         {
            // This one is not in retention time order, so prepare to ignore all points and rewrite the data file.
            bAllPointsInRetentionTimeOrder = false;
            return true;
         }

         dPreviousRetentionTimeInMinutes = dSpectrumRetentionTime;
         ProduceMZAndIntensityVectors (fArray, out dMZ, out dIntensity);

         binaryFileInfo = new BinaryFileInfo();
         SetBinaryFileInfo (binaryFileInfo, dMZ, dIntensity);

         double dMinX, dMaxX, dMaxY, dBasePeakMZ, dBasePeakValue, dTIC;
         GetSpectrumStatistics (dMZ, dIntensity, out dMinX, out dMaxX, out dMaxY, out dBasePeakMZ, out dBasePeakValue, out dTIC);
         // MinY is not taken from these statistics; NewSpectrumParams sets it itself.
         SpectrumParams spectrumParams = NewSpectrumParams (dMinX, dMaxX, dMaxY);

         scanDetails = NewScanDetails (m_i32ScanID, m_i32ScanID,
            dSpectrumRetentionTime,
            spectrumParams,
            dBasePeakMZ, dBasePeakValue, dTIC,
            scanType, ionPolarity, IonizationMode.Unknown, actualTimesForSIMGroups);
            
         m_i32ScanID++;

         return true;
      }

      /// <summary>
      /// Merges the two files by retention time, keeping at most one unread record from each in
      /// m_fArrayScan and m_fArraySIM. A buffer is refilled only when it is empty and its file has
      /// records left. The smaller buffered time wins, and ties go to the scan file. Example: scan
      /// times 1.0 and 3.0 with SIM time 2.0 come out as 1.0, 2.0, 3.0. Returns null once both
      /// buffers are empty.
      /// </summary>
      private float[] GenerateNextSpectralRecordInRTOrder (out double dSpectrumRetentionTime, out MSScanType msScanType)
      {
         float[] fArray = null;
         msScanType = MSScanType.MSScanTypeFullScan;

         dSpectrumRetentionTime = 0.0;

         if (null == m_fArrayScan && null != msdchemDATA_MSFile && m_iScanRecordsCursor <= msdchemDATA_MSFile.NumberOfSpectra)
            m_fArrayScan = msdchemDATA_MSFile.GetSpectrumByIndex1Based (m_iScanRecordsCursor++, out m_dScanRetentionTime, out u16DATA_MSDataType);

         if (null == m_fArraySIM && null != msdchemDATASIM_MSFile && m_iSIMRecordsCursor <= msdchemDATASIM_MSFile.NumberOfSpectra)
            m_fArraySIM = msdchemDATASIM_MSFile.GetSpectrumByIndex1Based (m_iSIMRecordsCursor++, out m_dSIMRetentionTime, out u16DATASIM_MSDataType);

         // A null file keeps its time at double.MaxValue, so the other file wins this comparison.
         // After a file runs out its time keeps the last value read, so each branch falls back to
         // the other buffer.
         if (m_dScanRetentionTime <= m_dSIMRetentionTime)
         {
            if (null != m_fArrayScan)
            {
               fArray = m_fArrayScan;
               dSpectrumRetentionTime = m_dScanRetentionTime;
               msScanType = MSDScanType (u16DATA_MSDataType);
               m_fArrayScan = null;
            }
            else if (null != m_fArraySIM)
            {
               fArray = m_fArraySIM;
               dSpectrumRetentionTime = m_dSIMRetentionTime;
               msScanType = MSDScanType (u16DATASIM_MSDataType);
               m_fArraySIM = null;
            }
         }
         else
         {
            if (null != m_fArraySIM)
            {
               fArray = m_fArraySIM;
               dSpectrumRetentionTime = m_dSIMRetentionTime;
               msScanType = MSDScanType (u16DATASIM_MSDataType);
               m_fArraySIM = null;
            }
            else if (null != m_fArrayScan)
            {
               fArray = m_fArrayScan;
               dSpectrumRetentionTime = m_dScanRetentionTime;
               msScanType = MSDScanType (u16DATA_MSDataType);
               m_fArrayScan = null;
            }
         }

         return fArray;
      }

      /// <summary>
      /// Maps the file's spectrum data type code. 1 and 257 give full scan; 0, 3, 259 and 515 give
      /// SIM; any other value gives unassigned.
      /// </summary>
      private MSScanType MSDScanType (ushort ui6DataType)
      {
         if (1 == ui6DataType)
         {
            return MSScanType.MSScanTypeFullScan;
         }
         else if (515 == ui6DataType)
         {
            return MSScanType.MSScanTypeSIM;
         }
         else if (259 == ui6DataType)
         {
            return MSScanType.MSScanTypeSIM;
         }
         else if (3 == ui6DataType)
         {
            return MSScanType.MSScanTypeSIM;
         }
         else if (257 == ui6DataType)
         {
            return MSScanType.MSScanTypeFullScan;
         }
         else if (ui6DataType == 0)
         {
            return MSScanType.MSScanTypeSIM;
         }

         return MSScanType.MSScanTypeUnAssigned;
      }

      /// <summary>
      /// Describes every spectrum as one X array and one Y array of uncompressed doubles, in that
      /// order, with regular X sampling. The storage mode is profile or peak depending on the flag.
      /// SetBinaryFileInfo must supply arrays in the same two roles.
      /// </summary>
      public static ScanHeader NewScanHeader (bool bDataFileHasProfileSpectra)
      {
         ScanHeader scanHeader = new Agilent.MassSpectrometry.DataAnalysis.ScanHeader();
         scanHeader.DeviceType = Agilent.MassSpectrometry.DataAnalysis.DeviceType.MassSpectrometer;
         scanHeader.ScanRecordPadding = 0;
         scanHeader.NumOfSpectraPerScan = 1;

         SpectrumFormat SpectrumFmt = new SpectrumFormat();
         SpectrumFmt.MSStorageMode = bDataFileHasProfileSpectra ? MSStorageMode.ProfileSpectrum : MSStorageMode.PeakSpectrum;
         SpectrumFmt.CompressionScheme = CompressionScheme.None;
         SpectrumFmt.XSamplingType = XSamplingType.XsamplingRegular;
         SpectrumFmt.FormatId = TheSpectralFormatID;

         PointValueFormat[] VectorFormat = new PointValueFormat[2];
         PointValueFormat DataFileFormat1 = new PointValueFormat();
         DataFileFormat1.Type = DataValueType.XArray;
         DataFileFormat1.ScaleFactor = 1;
         DataFileFormat1.DataType = DataFileValueDataType.DOUBLE;
         DataFileFormat1.StorageScheme = PointValueStorageScheme.ArrayStorage;
         VectorFormat.SetValue (DataFileFormat1, 0);
         PointValueFormat DataFileFormat2 = new PointValueFormat();
         DataFileFormat2.Type = DataValueType.YArray;
         DataFileFormat2.ScaleFactor = 1.0;
         DataFileFormat2.DataType = DataFileValueDataType.DOUBLE;
         DataFileFormat2.StorageScheme = PointValueStorageScheme.ArrayStorage;

         VectorFormat.SetValue (DataFileFormat2, 1);
         for (int iFormat = 0; iFormat < VectorFormat.GetLength (0); iFormat++)
         {
            SpectrumFmt.AddElement (VectorFormat[iFormat]);
         }

         scanHeader.AddElement (SpectrumFmt);
         return scanHeader;
      }

      /// <summary>
      /// Stores m/z as the X array and abundance as the Y array under the same first argument 1,
      /// matching the two formats declared in NewScanHeader.
      /// </summary>
      private void SetBinaryFileInfo (BinaryFileInfo binaryFileInfo, double[] dMZ, double[] dAbundance)
      {
         binaryFileInfo.SetScanData (1, DataValueType.XArray, dMZ);
         binaryFileInfo.SetScanData (1, DataValueType.YArray, dAbundance);
      }


      /// <summary>
      /// Uses model and serial "1" with empty firmware and driver versions.
      /// </summary>
      internal static Device NewDevice()
      {
         return NewDevice ("1", "1", string.Empty, string.Empty);
      }

      public static Device NewDevice (string strModelNumber, string strSerialNumber, string strFirmwareVersion, string strDriverVersion)
      {
         Device device = new Device();

         device.OrdinalNumber = 1;
         device.Delay = 0.0;
         device.DeviceVendor = DeviceVendor.Agilent;
         device.DeviceType = Agilent.MassSpectrometry.DataAnalysis.DeviceType.MassSpectrometer;
         device.DeviceName = "SingleQuadrupole";
         device.DriverVersion = strDriverVersion;
         device.ModelName = strModelNumber;
         device.SerialNumber = strSerialNumber;
         device.StoredDataType = Agilent.MassSpectrometry.DataAnalysis.StoredDataType.RawScanData;
         device.FirmwareVersion = strFirmwareVersion;

         return device;
      }

      
      /// <summary>
      /// The record holds interleaved pairs, m/z then intensity; integer division drops an odd
      /// trailing value. Example: 100, 5, 101, 7, 102 gives m/z 100, 101 and intensities 5, 7.
      /// </summary>
      private void ProduceMZAndIntensityVectors (float[] fArray, out double[] dMZ, out double[] dIntensity)
      {
         int i32SizeXY = (fArray.Length / 2);
         dMZ = new double[i32SizeXY];
         dIntensity = new double[i32SizeXY];

         for (int i32Index = 0; i32Index < (i32SizeXY*2); i32Index += 2)
         {
            int i32VectorIndex = i32Index / 2;
            dMZ[i32VectorIndex]        = (double)fArray [i32Index];
            dIntensity[i32VectorIndex] = (double)fArray [i32Index + 1];
         }
      }

      /// <summary>
      /// SpectrumFmtId 1 equals TheSpectralFormatID used in the scan header. MinY is set to
      /// double.MaxValue rather than to a measured minimum.
      /// </summary>
      public static SpectrumParams NewSpectrumParams (double dMinX, double dMaxX, double dMaxY)
      {
         SpectrumParams SpectraParameters = new SpectrumParams();
         SpectraParameters.SpectrumFmtId = 1;
         SpectraParameters.MinX          = dMinX;
         SpectraParameters.MaxX          = dMaxX;
         SpectraParameters.MinY          = Double.MaxValue;
         SpectraParameters.MaxY          = dMaxY;

         return SpectraParameters;
      }
             
      /// <summary>
      /// One pass finds the m/z range, the largest intensity with its m/z as the base peak, and the
      /// intensity sum as TIC. The strict comparison keeps the first of equal maxima. Example: m/z
      /// 100, 101, 102 with intensities 5, 9, 9 give a base peak at 101 of 9 and a TIC of 23. Empty
      /// arrays leave MinX at double.MaxValue, MaxX and MaxY at double.MinValue and the rest at 0.
      /// dIntensity must be at least as long as dMZ.
      /// </summary>
      private static void GetSpectrumStatistics (double[] dMZ,
         double[] dIntensity,
         out double dMinX,
         out double dMaxX,
         out double dMaxY,
         out double dBasePeakMZ,
         out double dBasePeakValue,
         out double dTIC)
      {
         dMinX           = double.MaxValue;
         dMaxX           = double.MinValue;
         dMaxY           = double.MinValue;
         dBasePeakMZ     = 0.0;
         dBasePeakValue  = 0.0;
         dTIC            = 0.0;

         int i32NumberOfPoints = dMZ.Length;

         for (int i32Index = 0; i32Index < i32NumberOfPoints; i32Index++)
         {
            if (dMZ [i32Index] > dMaxX)
               dMaxX = dMZ [i32Index];

            if (dMZ [i32Index] < dMinX)
               dMinX = dMZ [i32Index];

            if (dIntensity [i32Index] > dMaxY)
            {
               dMaxY          = dIntensity [i32Index];
               dBasePeakMZ    = dMZ [i32Index];
               dBasePeakValue = dIntensity [i32Index];
            }

            dTIC = dTIC + dIntensity [i32Index];
         }
      }

      /// <summary>
      /// MethodID is 1 for full scan and 2 for any other type, and the measured mass range is fixed
      /// at 0 to 1050. The time segment ID is derived from the retention time and the SIM group
      /// boundaries through GetTimeSegment.
      /// </summary>
      public static ScanDetails NewScanDetails (int i32ScanID, int i32CycleID,
                                    double dSpectrumRetentionTime,
                                    SpectrumParams spectrumParams,
                                    double dBasePeakMZ,
                                    double dBasePeakValue,
                                    double dTIC,
                                    MSScanType scanType,
                                    IonPolarity ionPolarity,
                                    IonizationMode ionMode,
                                    List<double> actualTimesForSIMGroups)
      {
         ScanDetails ScanDetails       = new ScanDetails();
         ScanDetails.BasePeakMZ        = dBasePeakMZ;
         ScanDetails.BasePeakValue     = dBasePeakValue;
         ScanDetails.TIC               = dTIC;

         ScanDetails.AddElement (spectrumParams);

         ScanDetails.AbundanceLimit    = 0.0;
         ScanDetails.CollisionEnergy   = 0.0;
         ScanDetails.CycleNumber       = i32CycleID;
         ScanDetails.Fragmentor        = 0.0;
         ScanDetails.IonMode           = ionMode;
         ScanDetails.IonPolarity       = ionPolarity;
         ScanDetails.MethodID          = (MSScanType.MSScanTypeFullScan == scanType ? 1 : 2);
         ScanDetails.MSLevel           = MSLevel.MS;
         ScanDetails.MSScanType        = scanType;
         ScanDetails.MZOfInterest      = 0.0;
         ScanDetails.SamplingPeriod    = 0.0;
         ScanDetails.ScanID            = i32ScanID;
         ScanDetails.ScanTime          = dSpectrumRetentionTime;
         ScanDetails.Status            = 0;
         ScanDetails.TimeSegmentID     = GetTimeSegment (scanType, dSpectrumRetentionTime, actualTimesForSIMGroups);
         ScanDetails.MeasuredMassRangeMax = 1050.0;
         ScanDetails.MeasuredMassRangeMin = 0.0;

         return ScanDetails;
      }

      
      /// <summary>
      /// Sets the same fields as the overload above, except that the time segment ID is the given
      /// identifier instead of a derived value.
      /// </summary>
      public static ScanDetails NewScanDetails (int i32ScanID, int i32CycleID,
                                    double dSpectrumRetentionTime,
                                    SpectrumParams spectrumParams,
                                    double dBasePeakMZ,
                                    double dBasePeakValue,
                                    double dTIC,
                                    MSScanType scanType,
                                    IonPolarity ionPolarity,
                                    IonizationMode ionMode,
                                    ushort u16AcquisitionGroupIdentifier)
      {
         ScanDetails ScanDetails       = new ScanDetails();
         ScanDetails.BasePeakMZ        = dBasePeakMZ;
         ScanDetails.BasePeakValue     = dBasePeakValue;
         ScanDetails.TIC               = dTIC;

         ScanDetails.AddElement (spectrumParams);

         ScanDetails.AbundanceLimit    = 0.0;
         ScanDetails.CollisionEnergy   = 0.0;
         ScanDetails.CycleNumber       = i32CycleID;
         ScanDetails.Fragmentor        = 0.0;
         ScanDetails.IonMode           = ionMode;
         ScanDetails.IonPolarity       = ionPolarity;
         ScanDetails.MethodID          = (MSScanType.MSScanTypeFullScan == scanType ? 1 : 2);
         ScanDetails.MSLevel           = MSLevel.MS;
         ScanDetails.MSScanType        = scanType;
         ScanDetails.MZOfInterest      = 0.0;
         ScanDetails.SamplingPeriod    = 0.0;
         ScanDetails.ScanID            = i32ScanID;
         ScanDetails.ScanTime          = dSpectrumRetentionTime;
         ScanDetails.Status            = 0;
         ScanDetails.TimeSegmentID     = u16AcquisitionGroupIdentifier;
         ScanDetails.MeasuredMassRangeMax = 1050.0;
         ScanDetails.MeasuredMassRangeMin = 0.0;

         return ScanDetails;
      }
      



      /// <summary>
      /// Non-SIM scans and a null boundary list both land in segment 1; SIM scans are placed by
      /// their retention time.
      /// </summary>
      private static int GetTimeSegment (MSScanType scanType,
                              double dSpectrumRetentionTime,
                              List<double> actualTimesForSIMGroups)
      {
         if (MSScanType.MSScanTypeSIM != scanType)
            return 1;

         if (null == actualTimesForSIMGroups)
            return 1;

         return SIMGroupOrdinal (dSpectrumRetentionTime, actualTimesForSIMGroups);
      }

      /// <summary>
      /// Returns one plus the number of leading boundaries at or below the retention time, scanning
      /// in list order, so boundaries are expected ascending. Example: boundaries 2.5 and 5.0 give
      /// 1 for time 1.0, 2 for 2.5 or 3.0, and 3 for 6.0. An empty list gives 1.
      /// </summary>
      private static int SIMGroupOrdinal (double dSpectrumRetentionTime,
                                           List<double> actualTimesForSIMGroups)
      {
         int i32Ordinal = 0;
         while (i32Ordinal < actualTimesForSIMGroups.Count)
         {
            if (dSpectrumRetentionTime < actualTimesForSIMGroups[i32Ordinal])
               break;
            i32Ordinal++;
         }
         return i32Ordinal + 1;
      }


      /// <summary>
      /// More than one group start time gives multiple segments. A null list, as left when no
      /// method is found, or a single group gives one segment.
      /// </summary>
      private MSTimeSegments GetTimeSegments()
      {
         if (null != acqMSTimesForSIMGroups && 1 < acqMSTimesForSIMGroups.Count)
         {
            return GetMultipleTimeSegments();
         }
         else
         {
            return GetSingleTimeSegment();
         }
      }


      /// <summary>
      /// Walks every record of the SIM file, or of the scan file when there is no SIM file, with a
      /// group cursor into ionsForSIMGroups. A record whose m/z values match the current group is
      /// counted in the open segment. On a mismatch the open segment, if it has records, is closed
      /// just before this record's time, and the cursor moves on until a group matches. Each
      /// closing end time is appended to actualTimesForSIMGroups, a list this path can rely on
      /// because it runs only after the static group lookup created it.
      /// </summary>
      private MSTimeSegments GetMultipleTimeSegments()
      {
         MSTimeSegments MsTimeSegment = new MSTimeSegments();
         List<Timesegment> TimeSegmentList = new List<Timesegment>();

         // NOTE:  THESE INDEXES ARE ZERO BASED !!!
         int i32AcqMsTimeCursor = 0;
         int i32NumSpectraInThisTimeSegment = 0;

         // Holds the retention time of the record just read, which the call below sets.
         double dTimeOfPreviousSpectralRecord = 0.0;
         double dStartTime = 0.0;

         bool bDataFileIsScanPolySIM = (null != msdchemDATASIM_MSFile);
         // Shared with NumScanRecordsInTimeRange, which advances it so each scan record is counted
         // in at most one segment.
         scanDataRecordCursorOneBased = 1;   // Begin at the first record in the scan file; it is relatively small
         MSDChemDataMSFile msdchemtargetFile;
         if (bDataFileIsScanPolySIM)
            msdchemtargetFile = msdchemDATASIM_MSFile;
         else
            msdchemtargetFile = msdchemDATA_MSFile;

         int i32NumberSpectralRecords = msdchemtargetFile.NumberOfSpectra;

         for (int i32SpectralRecordCursorOneBased = 1; i32SpectralRecordCursorOneBased <= i32NumberSpectralRecords; i32SpectralRecordCursorOneBased++)
         {
            ushort dataType;
            double[] dMZ, dAbund;
            // This overload also returns the m/z and abundance arrays; only the m/z values are
            // used, for the ion check.
            msdchemtargetFile.GetSpectrumByIndex1Based (i32SpectralRecordCursorOneBased, out dTimeOfPreviousSpectralRecord, out dataType, out dMZ, out dAbund);

            // The cursor never passes ionsForSIMGroups.Count. At that value no check is made, the
            // record counts as a match and the loop breaks, so records after the last group join
            // the open segment. Example with groups A and B: records at 1.0 and 1.5 match A and a
            // record at 3.0 matches B. At 3.0, A fails, so segment 1 closes as 0.0 to 2.99999 with
            // 2 records; then B matches.
            while (i32AcqMsTimeCursor <= ionsForSIMGroups.Count)
            {
               bool bIonsForSIMgroupsChecked = false;
               if (i32AcqMsTimeCursor < ionsForSIMGroups.Count)
                  bIonsForSIMgroupsChecked = ! CheckIons (dMZ, i32AcqMsTimeCursor);


               if (bIonsForSIMgroupsChecked)
               {
                  // The ions of this group don't match what the file provides;
                  // so close-out the previous time segment if it has any spectral records in it.
                  if (0 < i32NumSpectraInThisTimeSegment)
                  {
                     // The end sits 0.00001 minute before the record that opened the new group, so
                     // that record's own time falls in the next segment.
                     double dEndTime = dTimeOfPreviousSpectralRecord - 0.00001;  // tiny positive offset in minutes
                     int i32Temp = i32NumSpectraInThisTimeSegment;
                     if (bDataFileIsScanPolySIM)
                        i32Temp = i32Temp + NumScanRecordsInTimeRange (dStartTime, dEndTime);
                     AddToTimeSegmentList (TimeSegmentList, i32Temp, dStartTime, dEndTime);
                     i32NumSpectraInThisTimeSegment = 0;
                     // The next segment starts at the current record's time. If the open segment
                     // had no records, the start is left unchanged, so the first segment starts at
                     // 0.0.
                     dStartTime = dTimeOfPreviousSpectralRecord;
                     actualTimesForSIMGroups.Add (dEndTime);
                  }
               }
               else
               {
                  // It matches this group, so count it up, and go process next spectral record...
                  i32NumSpectraInThisTimeSegment++;
                  break;  // from the while loop
               }

               i32AcqMsTimeCursor++;
            }
         }

         if (i32NumSpectraInThisTimeSegment > 0)
         {
            int i32Temp = i32NumSpectraInThisTimeSegment;
            if (bDataFileIsScanPolySIM)
               i32Temp = i32Temp + NumScanRecordsInTimeRange (dStartTime, dTimeOfPreviousSpectralRecord);
            AddToTimeSegmentList (TimeSegmentList,
                                  i32Temp,
                                  dStartTime,
                                  dTimeOfPreviousSpectralRecord);
            // The offset keeps the last record's time below the final boundary, so SIMGroupOrdinal
            // places it in the last segment rather than past it. Example: a last record at 3.0
            // adds 3.00001, and time 3.0 then maps to segment 2 of 2.
            actualTimesForSIMGroups.Add (dTimeOfPreviousSpectralRecord + OFFSET_START_TIME_IN_MINUTES);
         }

         MsTimeSegment.TimeSegments = TimeSegmentList.ToArray();
         return MsTimeSegment;
      }

      /// <summary>
      /// Counts scan file directory records from the shared cursor while their times do not exceed
      /// dRTHigh. The cursor steps back over the first later record so the next call counts it.
      /// Example: scan times 1.0, 2.0, 4.0 with a high of 3.0 count 2 and leave the cursor on the
      /// 4.0 record.
      /// </summary>
      private int NumScanRecordsInTimeRange (double dRTLow, double dRTHigh)
      {
         int numScanRecords = 0;
            // continue to count until the scan file RT is greater than or equal to the SIM file time
         while (scanDataRecordCursorOneBased <= msdchemDATA_MSFile.NumberOfSpectra)
         {
            double dSpectrumRetentionTime;
            int iScanNumber, iSpectrumResultBytes;
            msdchemDATA_MSFile.GetDirectoryRecord1Based (scanDataRecordCursorOneBased, out iScanNumber, out dSpectrumRetentionTime, out iSpectrumResultBytes);
            scanDataRecordCursorOneBased++;

            if (dRTHigh < dSpectrumRetentionTime)
            {
               if (scanDataRecordCursorOneBased <= 1)
                  break;
               scanDataRecordCursorOneBased--;
               break;
            }
            numScanRecords++;
         }
         return numScanRecords;
      }


      /// <summary>
      /// A record matches a group only if it has exactly as many m/z values and each equals the
      /// group's sorted ion at the same position. Values are compared exactly, with no tolerance.
      /// </summary>
      private bool CheckIons (double[] dMZs, int i32IndexForIonsForSIMGroups)
      {
         List<double> ionsForThisSIMgroup = ionsForSIMGroups[i32IndexForIonsForSIMGroups];
         if (dMZs.Length != ionsForThisSIMgroup.Count)
            return false;

         for (int ion1Based = 0; ion1Based < ionsForThisSIMgroup.Count; ion1Based++)
         {
            if (dMZs[ion1Based] != ionsForThisSIMgroup[ion1Based])
               return false;
         }

         return true;
      }




      /// <summary>
      /// IDs follow list order, so the first segment added gets 1 and the n-th gets n.
      /// </summary>
      private void AddToTimeSegmentList(
         List<Timesegment> timeSegmentList,
         int i32NumSpectraInThisTimeSegment,
         double dStartTime,
         double dEndTime)
      {
         // NOTE:  TIME SEGMENT ID IS 1-BASED !!!!!!
         Timesegment newTimeSegmentEntry = MakeNewTimesegment (i32NumSpectraInThisTimeSegment,
                                                               timeSegmentList.Count + 1,
                                                               dStartTime,
                                                               dEndTime);
         timeSegmentList.Add (newTimeSegmentEntry);
      }

      private Timesegment MakeNewTimesegment (
         int i32NumSpectraInThisTimeSegment,
         int i32TimeSegmentIndex,
         double dStartTime,
         double dEndTime)
      {
         Timesegment newTimeSegmentEntry = new Timesegment();
         newTimeSegmentEntry.Starttime = dStartTime;
         newTimeSegmentEntry.Endtime = dEndTime;
         newTimeSegmentEntry.TimeSegmentID = i32TimeSegmentIndex;
         newTimeSegmentEntry.NumberOfScans = i32NumSpectraInThisTimeSegment;
         newTimeSegmentEntry.FixedCycleLength = false;
         return newTimeSegmentEntry;
      }


      /// <summary>
      /// Builds one segment covering both files. Its scan count is the sum of their spectrum
      /// counts, and it throws when that sum is 0. Its span runs from the earliest first-record
      /// time to the latest last-record time of either file. Example: scan 1.0 to 10.0 and SIM 0.5
      /// to 9.0 give 0.5 to 10.0. acqMSTimesForSIMGroups is set to null here.
      /// </summary>
      private MSTimeSegments GetSingleTimeSegment()
      {
         MSTimeSegments timeSegments = new MSTimeSegments();
         Timesegment[] timeSegment = new Timesegment[1];
         timeSegment[0] = new Timesegment();
         acqMSTimesForSIMGroups = null;

         int i32NumberOfScans = (null != msdchemDATA_MSFile) ? msdchemDATA_MSFile.NumberOfSpectra : 0;
         timeSegment[0].NumberOfScans = i32NumberOfScans;
         if (null != msdchemDATASIM_MSFile)
            timeSegment[0].NumberOfScans += msdchemDATASIM_MSFile.NumberOfSpectra;

         if ( 0 == timeSegment[0].NumberOfScans)
            throw new ApplicationException ("This MSD ChemStation Data file has no spectral records!");

         double dStartTime = double.MaxValue;
         double dEndTime = double.MinValue;
         // Without scan file records the start stays double.MaxValue and the end double.MinValue,
         // so the SIM file's times below replace both.
         if (0 < i32NumberOfScans)
         {
            msdchemDATA_MSFile.GetSpectrumByIndex1Based (1,                      out dStartTime);
            msdchemDATA_MSFile.GetSpectrumByIndex1Based (i32NumberOfScans, out dEndTime);
         }
         timeSegment[0].Starttime = dStartTime;
         timeSegment[0].Endtime = dEndTime;

         if (null != msdchemDATASIM_MSFile && 0 < msdchemDATASIM_MSFile.NumberOfSpectra)
         {
            msdchemDATASIM_MSFile.GetSpectrumByIndex1Based (1, out dStartTime);
            if (dStartTime < timeSegment[0].Starttime)
               timeSegment[0].Starttime = dStartTime;

            msdchemDATASIM_MSFile.GetSpectrumByIndex1Based (msdchemDATASIM_MSFile.NumberOfSpectra, out dEndTime);
            if (timeSegment[0].Endtime < dEndTime)
               timeSegment[0].Endtime = dEndTime;
         }

         // NOTE:  TIME SEGMENT ID IS 1-BASED !!!!!!
         timeSegment[0].TimeSegmentID = 1;                    
         timeSegment[0].FixedCycleLength = false;

         timeSegments.TimeSegments = timeSegment;
         return timeSegments;
      }


      /// <summary>
      /// Profile and profile-with-calculated-peak records give unassigned, and peak,
      /// peak-with-calculated-profile and merged peak records give full scan. Merged profile and
      /// both merged SIM types give SIM, non-spectral data gives non-spectral, and any other value
      /// gives unassigned.
      /// </summary>
      public static MSScanType TranslateSpectralRecordTypeToMSScanType (SpectralRecordType spectralRecordType)
      {
         MSScanType eMSScanType;
         switch (spectralRecordType)
         {
            case SpectralRecordType.ProfileSpectrum:
               eMSScanType = MSScanType.MSScanTypeUnAssigned;
               break;
            case SpectralRecordType.PeakSpectrum:
               eMSScanType = MSScanType.MSScanTypeFullScan;
               break;
            case SpectralRecordType.ProfileSpectrum_PeakCalculated:
               eMSScanType = MSScanType.MSScanTypeUnAssigned;
               break;
            case SpectralRecordType.PeakSpectrum_ProfileCalculated:
               eMSScanType = MSScanType.MSScanTypeFullScan;
               break;
            case SpectralRecordType.MergedPeakSpectrum:
               eMSScanType = MSScanType.MSScanTypeFullScan;
               break;
            case SpectralRecordType.MergedProfileSpectrum:
               eMSScanType = MSScanType.MSScanTypeSIM;
               break;
            case SpectralRecordType.MergedPeakSpectrumForPositiveSIM:
               eMSScanType = MSScanType.MSScanTypeSIM;
               break;
            case SpectralRecordType.MergedPeakSpectrumForNegativeSIM:
               eMSScanType = MSScanType.MSScanTypeSIM;
               break;
            case SpectralRecordType.NonSpectralData:
               eMSScanType = MSScanType.MSScanTypeNonSpectral;
               break;
            default:
               eMSScanType = MSScanType.MSScanTypeUnAssigned;
               break;
         }
         return eMSScanType;
      }



      
      private IBaseDataWriter iWriter;

      private MSDChemDataMSFile msdchemDATA_MSFile = null;
      private MSDChemDataMSFile msdchemDATASIM_MSFile = null;
      private int m_i32ScanID = 0;
      /// <summary>
      /// Data type codes of the last record read from each file; the defaults map to full scan and
      /// SIM in MSDScanType.
      /// </summary>
      private ushort u16DATA_MSDataType = 1;
      private ushort u16DATASIM_MSDataType = 515;

      private const int TheSpectralFormatID = 1;

      /// <summary>
      /// One start time per SIM group from the method; its count chooses one or several time
      /// segments.
      /// </summary>
      private List<double> acqMSTimesForSIMGroups = null;
      /// <summary>
      /// Segment end times appended by GetMultipleTimeSegments in ascending order; SIMGroupOrdinal
      /// maps a SIM record's time to a segment through them.
      /// </summary>
      private List<double> actualTimesForSIMGroups = null;
      /// <summary>
      /// Starts empty rather than null and is replaced by the method's sorted ion lists, one per
      /// group.
      /// </summary>
      private List <List <double>> ionsForSIMGroups = new List <List<double>>();
      private List<List<string>> m_listOfListsOfIonLabels = null;

      // For use in generating time segments.
      private double dPreviousRetentionTimeInMinutes = double.MinValue;

      /// <summary>
      /// 1-based index of the next record to read from the scan file and from the SIM file during
      /// the merge.
      /// </summary>
      int m_iScanRecordsCursor = 1;
      int m_iSIMRecordsCursor = 1;
      /// <summary>
      /// Retention time of the record last read from each file. It is double.MaxValue until a
      /// record is read, which keeps an absent file from winning the merge.
      /// </summary>
      double m_dScanRetentionTime = double.MaxValue;
      double m_dSIMRetentionTime = double.MaxValue;


      /// <summary>
      /// One-record look-ahead buffers; null means nothing is waiting from that file.
      /// </summary>
      float[] m_fArrayScan = null;
      float[] m_fArraySIM = null;
      
      /// <summary>
      /// Added to the last record's time to close the final SIM segment.
      /// </summary>
      const double OFFSET_START_TIME_IN_MINUTES = 0.00001; // a tiny positive number of minutes
      /// <summary>
      /// 1-based cursor into the scan file, shared across NumScanRecordsInTimeRange calls and set
      /// to 1 before each multi-segment build.
      /// </summary>
      int scanDataRecordCursorOneBased = 0;
   }
}
