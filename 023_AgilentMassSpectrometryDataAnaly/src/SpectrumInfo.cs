/*
 * Turns spectrum requests into typed spectrum objects. Most ReadSpectrum overloads build or take
 * an IBDASpecFilter and read raw IBDASpecData through the data-access reference.
 * CreateSpectrumObject and FillSpectrumDescription then turn that data into Tof, mass, ICP or UV
 * spectra with units, drawing mode, uncertainty and a processing history. UV requests become one
 * read per UV device: either the device named in the request or every spectral device in the
 * file's device table, which is cached in the device lists. Background subtraction works out time
 * windows around a chromatographic peak or uses designated spectra, reads or picks a background
 * spectrum, and subtracts it with the 2D math object. The mutable fields (MS-or-UV flag, current
 * delay and whether it applies, peak-path flag and peak number) are set by the entry points and
 * read deep inside the helpers, so a helper's output depends on which call ran last on the same
 * instance; Close resets them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Diagnostics;
using Agilent.MassSpectrometry.DataAnalysis.Ifx;
using Agilent.MassSpectrometry.DataAnalysis.RawData;
using Agilent.MassSpectrometry.DataAnalysis.DA;
using Agilent.MassSpectrometry.DataAnalysis.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Utilities;

using BUF = Agilent.MassSpectrometry.DataAnalysis.DataAccess.BDADbgUtilityFunctions;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// One instance serves many reads, and the fields below carry state from each entry point into
    /// the helpers it calls, so calls on the same instance must not run at the same time.
    /// </summary>
    internal class SpectrumInfo : DisposableBase
	{
        /// <summary>
        /// Message texts read from resources when the instance is built; ERR_PSET_SPEC_NV becomes
        /// the format argument of the request validation failure and ERR_BACKGND_NV the message for
        /// missing designated backgrounds.
        /// </summary>
        readonly string ERR_SPEC_NS = Resources.This_Spectrum_Type_Is_Not_Supported;
        readonly string ERR_PSET_SPEC_NV = Resources.PSetExtractSpectrum_Object_Not_Valid;
        readonly string ERR_BACKGND_NV = Resources.Designated_Background_Spectrum_Cannot_Be_Null;
        readonly string ERR_PEAK_NULL_NV = Resources.Peak_Object_Cannot_Be_Null;
        readonly string ERR_BACKGND_ONLY_MS = Resources.Background_Spectrum_Cannot_Be_MSMS;

        /// <summary>
        /// Borrowed data access that performs every raw read and also supplies the data file name,
        /// the device table, the scan method numbers and the calibration save calls.
        /// </summary>
        IBDADataAccess m_BaseDataAccessRef;
        /// <summary>
        /// Supplies the delay for a device key and converts times into the default chromatogram
        /// units; the device key is the UV device name followed by its ordinal number, or null or
        /// empty for MS.
        /// </summary>
        UnitConverterMgr m_UnitConverterMgrRef;
        /// <summary>
        /// Set through AcquisitionMetaData and attached to every spectrum built in
        /// CreateSpectrumObject; Close sets it back to null.
        /// </summary>
        IAcqMetaData m_AcqMetaDataRef = null;
        /// <summary>
        /// Created by the constructor and used by CallSubtract, which casts it back to ObjMath2D to
        /// copy the min-point-spacing setting from the data access before subtracting.
        /// </summary>
        IObjectMath2D m_ObjMath2D;

        /// <summary>
        /// True when the current read belongs to a chromatogram peak; CreateSpectrumObject then
        /// stamps m_PeakNumber onto each spectrum as its PeakId.
        /// </summary>
        bool m_APSEPath = false;
        /// <summary>
        /// Peak index stamped onto spectra on the peak path; the plain read resets it to -1 and it
        /// is cast to int when stamped.
        /// </summary>
        long m_PeakNumber = 0;
        /// <summary>
        /// Chooses MS or UV handling for delays, device keys and subtraction; each entry point sets
        /// it before reading, and the helpers read whatever value was last set.
        /// </summary>
        bool m_bMSSpectrum = true;
        /// <summary>
        /// Delay returned by the unit converter for the current device; created spectra are shifted
        /// by it only while m_bDelayUsed is true.
        /// </summary>
        double m_CurrentDelay;
        /// <summary>
        /// Whether m_CurrentDelay applies; ConvertFromBdaSpecData with withDelayAdjustment false
        /// clears it, and it stays cleared until the next delay lookup, so no spectrum built in
        /// between is shifted.
        /// </summary>
        bool m_bDelayUsed;

        /// <summary>
        /// Lazily filled cache of UV-capable device names from the file's spectral device table,
        /// matched by index with m_OrdinalNumberList; null means the table has not been read yet.
        /// </summary>
        List<string> m_DeviceNameList;
        /// <summary>
        /// Ordinal numbers matching m_DeviceNameList entry by entry.
        /// </summary>
        List<long> m_OrdinalNumberList;

		/// <summary>
		/// Stores the two references without checking them, so a null reference only fails at its
		/// first use inside a read.
		/// </summary>
		public SpectrumInfo(IBDADataAccess baseDataAccess, UnitConverterMgr unitConverterMgrRef)
		{
            // Borrowed reference; Cleanup only drops it.
            m_BaseDataAccessRef = baseDataAccess;
            m_UnitConverterMgrRef = unitConverterMgrRef;
            // The math object is the one member this instance creates itself.
            m_ObjMath2D = new ObjMath2D();
		}

        /// <summary>
        /// Close runs first so the per-read state and the device caches are reset before the
        /// references are dropped; base.Cleanup is called last.
        /// </summary>
        protected override void Cleanup()
        {
            Close();
            m_BaseDataAccessRef = null;
            m_UnitConverterMgrRef = null;
            m_ObjMath2D = null;
            base.Cleanup();
        }

        /// <summary>
        /// Puts the per-read state back to its freshly built values without releasing the
        /// references, so reading can go on afterwards; the device lists are rebuilt from the file
        /// on the next UV read that needs them.
        /// </summary>
        public void Close()
        {
            m_AcqMetaDataRef = null;
            m_APSEPath = false;
            m_PeakNumber = 0;
            m_bMSSpectrum = true;
            m_CurrentDelay = 0;
            m_bDelayUsed = false;

            // Clearing the cached list also empties any list handed out earlier by
            // GetAllDeviceInfoForUVSpectra, because callers got the same list object.
            if (m_DeviceNameList != null)
            {
                m_DeviceNameList.Clear();
                m_DeviceNameList = null;
            }

            if (m_OrdinalNumberList != null)
            {
                m_OrdinalNumberList.Clear();
                m_OrdinalNumberList = null;
            }
        }

        #region Spectrum Reading

        /// <summary>
        /// Reads spectra for a plain extraction request. For UV it loops over devices, writing each
        /// device name and ordinal into the caller's request for one read and restoring them
        /// afterwards; for MS it does a single read. The peak path is switched on from the filter's
        /// ChromPeakIndex, so a filter prepared for a peak still gets its PeakId.
        /// </summary>
        public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum psetSpectrum)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            IBDASpecData[] specArray = null;
            ISpectrum[] specObjectArray = null;

            try
            {
                // UV clears m_bMSSpectrum before the device loop so that delays are looked up per
                // device.
                if (SpecType.UV == psetSpectrum.SpectrumType)
                {
                    m_bMSSpectrum = false;

                    List<string> deviceNameList = null;
                    List<long> ordinalNumberList = null;

                    // A named device with a positive ordinal reads only that device; an empty name
                    // or an ordinal of 0 or less reads every UV-capable device in the file.
                    if ((string.IsNullOrEmpty(psetSpectrum.UVDeviceName) == false) &&
                        (psetSpectrum.OrdinalNumber > 0))
                    {
                        deviceNameList = new List<string>(); deviceNameList.Add(psetSpectrum.UVDeviceName);
                        ordinalNumberList = new List<long>(); ordinalNumberList.Add(psetSpectrum.OrdinalNumber);
                    }
                    else
                    {
                        // Returns the cached lists themselves; the loop below only reads them.
                        GetAllDeviceInfoForUVSpectra(ref deviceNameList, ref ordinalNumberList);
                    }

                    // Saved so the finally block can put the caller's request back as it was, even
                    // when a read throws.
                    string uvDeviceName = psetSpectrum.UVDeviceName;
                    long uvOrdinalNumber = psetSpectrum.OrdinalNumber;

                    try
                    {
                        List<ISpectrum> objectList = new List<ISpectrum>();

                        ISpectrum[] localObjectArray = null;
                        // When the file has no UV-capable devices the loop does not run and an
                        // empty array is returned.
                        for (int index = 0; index < deviceNameList.Count; index++)
                        {
                            psetSpectrum.UVDeviceName = deviceNameList[index];
                            psetSpectrum.OrdinalNumber = ordinalNumberList[index];

                            // GetSpecFilter validates the modified request and returns a filter
                            // whose DeviceName and OrdinalNumber form the delay key below.
                            IBDASpecFilter bdaSpecFilter = GetSpecFilter(psetSpectrum);

                            m_bDelayUsed = false;
                            // The device key is the name followed by the ordinal as text; for
                            // example, name UV and ordinal 2 give UV2.
                            string currentDevKey = bdaSpecFilter.DeviceName + bdaSpecFilter.OrdinalNumber.ToString();
                            m_CurrentDelay = m_UnitConverterMgrRef.GetDelay(m_bMSSpectrum, currentDevKey, out m_bDelayUsed);
                            m_APSEPath = false;
                            // Reset for each device so that a peak index from the previous
                            // device's filter is not stamped on this device's spectra.
                            m_PeakNumber = -1;
                            // A filter prepared for a chromatogram peak carries a non-negative
                            // peak index, which switches on the peak path.
                            if (bdaSpecFilter.ChromPeakIndex >= 0)
                            {
                                m_APSEPath = true;
                                m_PeakNumber = bdaSpecFilter.ChromPeakIndex;
                            }

                            specArray = m_BaseDataAccessRef.ReadSpectrum(bdaSpecFilter);
                            // Each spectrum is converted with delay adjustment and gets an
                            // info-only subtraction history entry when the filter names background
                            // scan ranges; empty spectra are kept because skipEmptySpectra is
                            // false.
                            localObjectArray = ConvertFromBdaSpecDataArray(specArray, false);
                            objectList.AddRange(localObjectArray);

                            specArray = null;
                        }

                        specObjectArray = new ISpectrum[objectList.Count];
                        objectList.CopyTo(specObjectArray);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        // Restores the caller's device name and ordinal, which the loop overwrote.
                        psetSpectrum.UVDeviceName = uvDeviceName;
                        psetSpectrum.OrdinalNumber = uvOrdinalNumber;
                    }
                }
                else
                {
                    // MS path: a single read, with the delay looked up without a device key.
                    m_bMSSpectrum = true;

                    IBDASpecFilter bdaSpecFilter = GetSpecFilter(psetSpectrum);

                    m_bDelayUsed = false;
                    // A null device key asks the converter for the MS delay.
                    m_CurrentDelay = m_UnitConverterMgrRef.GetDelay(m_bMSSpectrum, null, out m_bDelayUsed);
                    m_APSEPath = false;
                    m_PeakNumber = -1;
                    if (bdaSpecFilter.ChromPeakIndex >= 0)
                    {
                        m_APSEPath = true;
                        m_PeakNumber = bdaSpecFilter.ChromPeakIndex;
                    }
                    specArray = m_BaseDataAccessRef.ReadSpectrum(bdaSpecFilter);
                    specObjectArray = ConvertFromBdaSpecDataArray(specArray, false);
                }
                return specObjectArray;
            }
            catch (Exception e)
            {
                // Logs the exception with its stack and rethrows it unchanged, as every
                // ReadSpectrum overload does.
                BUF.DumpTraceWithStack(e);
                throw;
            }
            finally
            {
                specArray = null;
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        /// <summary>
        /// Reads spectra for one peak using peak spectrum extraction parameters: the peak-path
        /// fields are set from peakIDParam, and each raw read gets both the spectrum filter and the
        /// peak filter converted from apseParameters. Unlike the plain overload, the results go
        /// straight through GetFinalSpectrumObjects, so no info-only history entry is added and
        /// null results are dropped.
        /// </summary>
        public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum psetSpectrum,
                                        IPSetPeakSpectrumExtraction apseParameters,
                                        IPSetPeakID peakIDParam)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            ISpectrum[] specObjectArray = null;

            try
            {
                // Validation runs before any field is changed, so an invalid request leaves the
                // instance state as it was.
                Validate(psetSpectrum);
                m_APSEPath = true;
                m_PeakNumber = peakIDParam.PeakID;
                IBDAPeakSpecFilter apseFilter = null;
                IBDAPeak bdaPeak = null;
                // Converts the extraction parameters into the peak filter handed to each raw read
                // below.
                BaseConverter.ConvertAPSEParamtersNoClone(apseParameters, null, out apseFilter, out bdaPeak);

                if (SpecType.UV == psetSpectrum.SpectrumType)
                {
                    m_bMSSpectrum = false;

                    List<string> deviceNameList = null;
                    List<long> ordinalNumberList = null;

                    if ((string.IsNullOrEmpty(psetSpectrum.UVDeviceName) == false) &&
                        (psetSpectrum.OrdinalNumber > 0))
                    {
                        deviceNameList = new List<string>(); deviceNameList.Add(psetSpectrum.UVDeviceName);
                        ordinalNumberList = new List<long>(); ordinalNumberList.Add(psetSpectrum.OrdinalNumber);
                    }
                    else
                    {
                        GetAllDeviceInfoForUVSpectra(ref deviceNameList, ref ordinalNumberList);
                    }

                    string uvDeviceName = psetSpectrum.UVDeviceName;
                    long uvOrdinalNumber = psetSpectrum.OrdinalNumber;

                    try
                    {
                        List<ISpectrum> objectList = new List<ISpectrum>();

                        ISpectrum[] localObjectArray = null;
                        for (int index = 0; index < deviceNameList.Count; index++)
                        {
                            psetSpectrum.UVDeviceName = deviceNameList[index];
                            psetSpectrum.OrdinalNumber = ordinalNumberList[index];

                            // Converted straight from the request for the current device, without
                            // going through GetSpecFilter, so the request is not validated again
                            // for each device.
                            IBDASpecFilter bdaSpecFilter = BaseConverter.ConvertPSetSpectrumNoClone(psetSpectrum);
                            m_bDelayUsed = false;
                            string currentDevKey = bdaSpecFilter.DeviceName + bdaSpecFilter.OrdinalNumber.ToString();
                            m_CurrentDelay = m_UnitConverterMgrRef.GetDelay(m_bMSSpectrum, currentDevKey, out m_bDelayUsed);
                            // The same peak filter is passed for every device in the loop.
                            IBDASpecData[] specArray = m_BaseDataAccessRef.ReadSpectrum(bdaSpecFilter, apseFilter);
                            // skipEmptySpectra false keeps empty spectra; the m_bDelayUsed value
                            // just looked up decides whether each spectrum is shifted.
                            localObjectArray = GetFinalSpectrumObjects(specArray, false);
                            objectList.AddRange(localObjectArray);
                        }
                        specObjectArray = new ISpectrum[objectList.Count];
                        objectList.CopyTo(specObjectArray);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        psetSpectrum.UVDeviceName = uvDeviceName;
                        psetSpectrum.OrdinalNumber = uvOrdinalNumber;
                    }
                }
                else
                {
                    m_bMSSpectrum = true;
                    m_bDelayUsed = false;
                    // MS delay lookup with no device key, as in the plain overload.
                    m_CurrentDelay = m_UnitConverterMgrRef.GetDelay(m_bMSSpectrum, null, out m_bDelayUsed);
                    IBDASpecFilter bdaSpecFilter = BaseConverter.ConvertPSetSpectrumNoClone(psetSpectrum); // no clone to improve perf
                    IBDASpecData[] specArray = m_BaseDataAccessRef.ReadSpectrum(bdaSpecFilter, apseFilter);
                    specObjectArray = GetFinalSpectrumObjects(specArray, false);
                }
                return specObjectArray;
            }
            catch (Exception e)
            {
                BUF.DumpTraceWithStack(e);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

		/// <summary>
		/// Reads one background spectrum between caller-given time ranges on the peak path. The
		/// request is cloned before conversion, the range collection may hold one range (start
		/// only) or two (start and end), and exactly one raw spectrum must come back. An empty
		/// result is dropped, so the returned array can be empty. m_CurrentDelay and m_bDelayUsed
		/// are not refreshed here, so the values left by the previous call on this instance decide
		/// whether the spectrum is shifted.
		/// </summary>
		public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum psetSpectrum, 
			                            IPSetPeakSpectrumExtraction apseParameters, 
			                            IPSetPeakID peakIDParam, 
			                            IPSetRangeCollection startEndTimeRanges)
		{
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            try
            {
                Validate(psetSpectrum);
                m_APSEPath = true;
                m_PeakNumber = peakIDParam.PeakID;

                // Don't change the msScanType on front.
                IPSetExtractSpectrum psetSpectrumClone = psetSpectrum.Clone();

                // MS unless the request asks for UV; only the flag is set here, and no device loop
                // is run.
                m_bMSSpectrum = true;
                if (psetSpectrum.SpectrumType == SpecType.UV)
                {
                    m_bMSSpectrum = false;
                }

                IBDASpecFilter bdaSpecFilter = BaseConverter.ConvertPSetSpectrumNoClone(psetSpectrumClone);
                
                // check to see if there are 1 or 2 ranges in the RangeCollection
                IRange startTimeRange = null;
                IRange endTimeRange = null;
                // With any other count, for example 0 or 3, both ranges stay null when the read is
                // made.
                if (startEndTimeRanges.Ranges.Count == 1)
                {
                    startTimeRange = startEndTimeRanges.Ranges[0];
                }
                else if (startEndTimeRanges.Ranges.Count == 2)
                {
                    startTimeRange = startEndTimeRanges.Ranges[0];
                    endTimeRange = startEndTimeRanges.Ranges[1];
                }

                IBDASpecData[] specArray = m_BaseDataAccessRef.ReadSpectrum(bdaSpecFilter, startTimeRange, endTimeRange);

                // A filter that matches several spectra, or none, is rejected instead of one being
                // picked.
                if (specArray.Length != 1)
                {
                    throw new ArgumentException(Resources.Background_Spectra_For_Spectrum_Filter);
                }

                bool skipEmptySpectra = true;
                // Empty background spectra are skipped, so an empty read yields an empty array
                // rather than an empty spectrum.
                ISpectrum[] specObjectArray = GetFinalSpectrumObjects(specArray, skipEmptySpectra);

                return specObjectArray;
            }
            catch (Exception e)
            {
                BUF.DumpTraceWithStack(e);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
		}

		/// <summary>
		/// Reads MS spectra for explicit scan IDs by building a fresh request with ExtractByCycle
		/// off; UV is rejected up front. No delay lookup is done, and ConvertFromBdaSpecDataArray
		/// leaves m_bDelayUsed as the last call set it.
		/// </summary>
		public ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray, DesiredMSStorageType desiredStorageMode)
		{
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            IBDASpecData[] specArray = null;

            try
            {
                if (SpecType.UV == specType)
                {
                    throw new NotSupportedException(Resources.UV_Spectrum);
                }

                // Built from scratch, so only storage mode, spectrum type, the cycle flag and the
                // scan IDs come from the caller; everything else keeps the new request's values.
                IPSetExtractSpectrum psetSpectrum = new PSetExtractSpectrum();
                psetSpectrum.DesiredMSStorage = desiredStorageMode;
                psetSpectrum.SpectrumType = specType;
                psetSpectrum.ExtractByCycle = false;

                List<int> scanIdList = new List<int>();
                // A null scanIDArray makes AddRange throw ArgumentNullException here.
                scanIdList.AddRange(scanIDArray);
                psetSpectrum.ScanIds = scanIdList;

                // The new request must still pass the scan type, polarity and spectrum type
                // checks.
                Validate(psetSpectrum);

                m_bMSSpectrum = true; // default
                if (specType == SpecType.UV)
                {
                    m_bMSSpectrum = false;
                }

                // Converted directly, so the request's scan range is not converted or delayed as
                // in ConvertToBdaSpecFilter.
                IBDASpecFilter bdaSpecFilter = BaseConverter.ConvertPSetSpectrumNoClone(psetSpectrum);
                specArray = m_BaseDataAccessRef.ReadSpectrum(bdaSpecFilter);
                ISpectrum[] specObjectArray = ConvertFromBdaSpecDataArray(specArray, false);
                return specObjectArray;
            }
            catch (Exception e)
            {
                BUF.DumpTraceWithStack(e);
                throw;
            }
            finally
            {
                specArray = null;
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
		}
        
		/// <summary>
		/// Reads MS spectra and, when background spectra are given, subtracts a compatible one from
		/// each result. Subtraction is set up as MS background from the given spectra and no MS/MS
		/// background. UV requests throw NotSupportedException before validation.
		/// </summary>
		public ISpectrum[] ReadSpectrum(IPSetExtractSpectrum psetSpectrum, 
			                            ISpectrum[]          backgroundSpecArrayToSubtract)
		{
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            try
			{
                // Default
                m_bMSSpectrum = true;

                if (SpecType.UV == psetSpectrum.SpectrumType)
                {
                    throw new NotSupportedException(Resources.UV_Spectrum);
                }

                Validate(psetSpectrum);
				// ConvertToBdaSpecFilter always builds a new filter, so a filter held by a
				// lightweight request is not reused here, unlike GetSpecFilter.
				IBDASpecFilter bdaSpecFilter = ConvertToBdaSpecFilter(psetSpectrum);

                // Read MS Spectrum.
				IBDASpecData[] bdaSpecDataArray = m_BaseDataAccessRef.ReadSpectrum(bdaSpecFilter);
                // The delay is looked up after the raw read but before conversion, which is where
                // it is applied.
                m_bDelayUsed = false;
                m_CurrentDelay = m_UnitConverterMgrRef.GetDelay(m_bMSSpectrum, null, out m_bDelayUsed);

                ISpectrum[] spectrumObjectArray = new ISpectrum[bdaSpecDataArray.Length];

				if (bdaSpecDataArray != null && bdaSpecDataArray.Length != 0)
				{
					for (int index = 0; index < bdaSpecDataArray.Length; index++)
					{
						// Each spectrum is converted with delay adjustment on and may get the
						// info-only subtraction history entry.
						spectrumObjectArray[index] = ConvertFromBdaSpecData(bdaSpecDataArray[index]);
					}

                    if (backgroundSpecArrayToSubtract != null && backgroundSpecArrayToSubtract.Length != 0)
                    {
                        // Fresh parameters of which only the background sources matter: designated
                        // spectrum for MS and none for MS/MS. SubtractBackground then works out no
                        // time ranges and only matches against the given spectra, so MS/MS-stage
                        // spectra come back unchanged.
                        IPSetPeakSpectrumExtraction apseParams = new PSetPeakSpectrumExtraction();
                        apseParams.MsBackgroundSource = BackgroundSourceType.DesignatedSpectrum;
                        apseParams.MsMsBackgroundSource = BackgroundSourceType.None;
                        // The peaks are null because designated-spectrum subtraction needs no
                        // peak-relative time ranges.
                        spectrumObjectArray = SubtractBackground(apseParams, null, null, null, spectrumObjectArray, backgroundSpecArrayToSubtract);
                    }
				}

                return spectrumObjectArray;
			}
            catch (Exception e)
            {
                BUF.DumpTraceWithStack(e);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
		}

		/// <summary>
		/// Reads a single spectrum by row index; only the MS flag is reset, so the delay state left
		/// by earlier calls still decides the shift applied during conversion.
		/// </summary>
		public ISpectrum ReadSpectrum(int rowIndex, bool bMassUnits, DesiredMSStorageType desiredStorageMode)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            try
            {
                m_bMSSpectrum = true;

                IBDASpecData specDataObject = m_BaseDataAccessRef.ReadSpectrum(rowIndex, bMassUnits, desiredStorageMode);
                ISpectrum specObject = ConvertFromBdaSpecData(specDataObject);
                return specObject;
            }
            catch (Exception e)
            {
                BUF.DumpTraceWithStack(e);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
		}
		#endregion

		/// <summary>
		/// Converts each raw spectrum with delay adjustment. A null array gives null, and when
		/// skipEmptySpectra is true, spectra with zero TotalDataPoints are left out; for example,
		/// raw spectra with 5, 0 and 7 points give two results.
		/// </summary>
		internal ISpectrum[] ConvertFromBdaSpecDataArray(IBDASpecData[] specDataArray, bool skipEmptySpectra)
		{
			if (specDataArray == null)
			{
				return null;
			}

			List<ISpectrum> specObjList = new List<ISpectrum> ();

			for (int index=0; index < specDataArray.Length; index++)
			{
				if (!( ( specDataArray[index].TotalDataPoints == 0) && skipEmptySpectra))
				{
					specObjList.Add (ConvertFromBdaSpecData(specDataArray[index]));
				}
			}
			return specObjList.ToArray ();
		}
    
		/// <summary>
		/// Default overload: keeps whatever delay state the caller set.
		/// </summary>
		internal ISpectrum ConvertFromBdaSpecData(IBDASpecData iSpecData)
		{
			return ConvertFromBdaSpecData(iSpecData, true);
		}

        /// <summary>
        /// Builds one spectrum from raw data. It first widens the raw data's measured mass range so
        /// that it encloses the first and last X values, then adds an info-only Subtract history
        /// entry when the filter carried background scan ranges. Passing false for
        /// withDelayAdjustment clears m_bDelayUsed, and it stays cleared for later calls until the
        /// next delay lookup.
        /// </summary>
        public ISpectrum ConvertFromBdaSpecData(IBDASpecData iSpecData, bool withDelayAdjustment)
        {
            if (iSpecData == null) { return null; }

            if (withDelayAdjustment == false)
            {
                m_bDelayUsed = false;
            }

            // Cast to the concrete class so that the filter's background ranges can be read after
            // conversion.
            IBDASpecData bdaSpecData = iSpecData as BDASpecData;

            if (iSpecData.XArray.Length > 0)
            {
                double startX = iSpecData.XArray[0];
                double endX = iSpecData.XArray[iSpecData.XArray.Length - 1];

                // Treats MeasuredMassRange as a MinMaxRange and changes it in place on the raw
                // data.
                MinMaxRange massRange = iSpecData.MeasuredMassRange as MinMaxRange;
                // For example, with X from 100 to 500 and a measured range of 120 to 480, both
                // ends are reset around 100 and 500; a range of 50 to 600 is left as it is.
                if (massRange.Min >= startX)
                {
                    massRange.Min = startX - double.Epsilon;
                }

                if (massRange.Max <= endX)
                {
                    massRange.Max = endX + double.Epsilon;
                }
            }

            // Skipping is off here, so a spectrum comes back even when it has no points.
            ISpectrum specObject = GetFinalSpectrumObject(iSpecData, false);
            // A non-empty list of background scan ranges leads to an info-only history entry that
            // records a subtraction step.
            IRange[] range = bdaSpecData.SpecFilter.BackgroundScanRanges;

            if ((range != null) && (range.Length > 0))
            {
                // The algorithm info carries an empty parameter list; it only names the
                // subtraction step in the history, which is then flagged info-only.
                IAlgorithmInfo algorithmInfo = new AlgorithmInfo("Subtract",
                                                                 "InfoOnly",
                                                                 "1.0.0.0",
                                                                 "Agilent Technologies, Inc.",
                                                                 new List<IParameterSet>());

                UpdateProcessingHistoryInfoOnly(specObject, algorithmInfo);
            }
            return specObject;
        }

		/// <summary>
		/// Copies peak spectrum extraction settings into a new peak filter and picks one background
		/// source by spectrum type and MS level: UV uses the UV source, Mass or Tof at MS level the
		/// MS source, and any other level the MS/MS source. For other spectrum types the background
		/// source keeps the new filter's default. Null parameters give null.
		/// </summary>
		internal IBDAPeakSpecFilter ConvertToBdaPeakSpecFilter(IPSetPeakSpectrumExtraction psetApse, SpecType specType, MSLevel msLevel)
		{
			IBDAPeakSpecFilter apseDataClass = null;

			if (psetApse != null)
			{
				apseDataClass = new BDAPeakSpecFilter ();

				apseDataClass.PeakHeightThreshold = psetApse.PeakHeightThreshold;
				apseDataClass.TofSaturationMzRanges = BaseConverter.ConvertRangeCollectionToArrayNoClone(psetApse.TofSaturationMzRanges);
				apseDataClass.TofSaturationThreshold = psetApse.TofSaturationThreshold;
				apseDataClass.UseApexScan = psetApse.UseApexScan;
                apseDataClass.UseTofSaturationFilter = psetApse.UseTofSaturationFilter;

                apseDataClass.AvoidReturningEmtpySpectrum = psetApse.NeverReturnEmptySpectrum;

				// Both flags follow one option value, so at most one of them is true.
				apseDataClass.UseTofSaturationMzRange = (psetApse.TofSaturationMzRangeOption == MzOperatingRange.TofSaturationMzRange) ? true : false;
				apseDataClass.GetSaturationMzRangesFromChromatogram = (psetApse.TofSaturationMzRangeOption == MzOperatingRange.TicSignalMzRange) ? true : false;

				if (specType == SpecType.UV)
				{
					apseDataClass.BackgroundSource = psetApse.UVBackgroundSource;
				}
				else if ( (specType == SpecType.Mass) || (specType == SpecType.Tof))
				{
					if (msLevel == MSLevel.MS)
					{
						apseDataClass.BackgroundSource = psetApse.MsBackgroundSource;
					}
					else
					{
						apseDataClass.BackgroundSource = psetApse.MsMsBackgroundSource;
					}
				}

                // The designated time range is copied only for the two designated-time-range
                // sources.
                if ((apseDataClass.BackgroundSource == ApseBackgroundSource.DesignatedMinMaxTimeRange) ||
                    (apseDataClass.BackgroundSource == ApseBackgroundSource.DesignatedTimeRange))
                {
                    apseDataClass.BackgroundRtRange = psetApse.DesignatedMinMaxTimeRange;
                }
			}

			return apseDataClass;
		}

		/// <summary>
		/// Builds peak spectrum parameters from raw chromatogram data and a lightweight peak list:
		/// the chosen peak and its neighbours where they exist, the peak filter, the chromatogram
		/// X/Y arrays and the spectrum filter. Throws on null inputs, an empty list, an
		/// out-of-range index, or fewer than two chromatogram points.
		/// </summary>
		internal IBDAPeakSpectrumParameters ConvertToBdaPeakSpectrumParameters(IBDAPeakSpecFilter peakSpecFilter,
			                                                                   IBDASpecFilter specFilter, 
											                                   IBDAChromData chromData,
											                                   ILwChromPeakList chromPeakList,
											                                   int peakIndex)
		{
			if ((peakSpecFilter == null) ||
				(specFilter == null)     ||
				(chromData == null)      ||
				(chromPeakList == null)
			   )
			{
				throw new ArgumentNullException("Required parameter is null");
			}

			if (chromPeakList.Count <= 0)
			{
				throw new ArgumentException("Peak list with at least one peak is required");
			}

			if (peakIndex < 0 || peakIndex >= chromPeakList.Count)
			{
				throw new ArgumentException("Invalid value for peak index");
			}

			if (chromData.YArray.Length < 2)
			{
				throw new ArgumentException("Chromatogram is not IFXArrayStore with points");
			}

			IBDAPeakSpectrumParameters peakSpectrumParameters = new BDAPeakSpectrumParameters();

			peakSpectrumParameters.ChromPeak = chromPeakList[peakIndex];
			// The last peak has no next peak and the first has none before it, so those slots stay
			// unset; for example, index 0 of a three-peak list gets only NextChromPeak.
			if (peakIndex < chromPeakList.Count-1)
			{
				peakSpectrumParameters.NextChromPeak = chromPeakList[peakIndex+1];
			}
			peakSpectrumParameters.PeakIndex = peakIndex;
			peakSpectrumParameters.PeakSpecFilter = peakSpecFilter;

			/// Set the mass ranges for TOF saturation from Tic
			if (peakSpecFilter.UseTofSaturationFilter && peakSpecFilter.GetSaturationMzRangesFromChromatogram)
			{
				// Applies only when saturation filtering is on and its ranges come from the
				// chromatogram. The filter is cloned before its ranges are replaced, so the
				// caller's peakSpecFilter keeps its own ranges; without measured ranges the
				// caller's filter is used as it is.
				IRange[] measuredMassRangeArray = chromData.MeasuredMassRange;
				if (measuredMassRangeArray != null && measuredMassRangeArray.Length > 0)
				{
					peakSpectrumParameters.PeakSpecFilter = peakSpecFilter.Clone();
					peakSpectrumParameters.PeakSpecFilter.TofSaturationMzRanges = measuredMassRangeArray;
					peakSpectrumParameters.PeakSpecFilter.UseTofSaturationMzRange = true; /// turn on the mass range filter
				}
			}

			if (peakIndex >= 1)
			{
				peakSpectrumParameters.PrevChromPeak = chromPeakList[peakIndex-1];
			}

			// The chromatogram arrays are handed over in their raw units, with no conversion.
			peakSpectrumParameters.SetChromXYData(chromData.XArray, chromData.YArray);

			peakSpectrumParameters.SpecFilter = specFilter;

			return peakSpectrumParameters;
		}

        /// <summary>
        /// Builds peak spectrum parameters from high-level objects. The peak and its neighbours
        /// come from the chromatogram's peak list, a background time range is picked from the
        /// extraction parameters, and peak times, range and chromatogram X values are converted to
        /// default chromatogram units with zero delay before being stored. It also sets
        /// m_bMSSpectrum and the current delay, which later reads on this instance use.
        /// </summary>
        internal IBDAPeakSpectrumParameters ConvertToBdaPeakSpectrumParameters(IPSetPeakSpectrumExtraction psetApse,
                                                                               IPSetExtractSpectrum psetSpectrum, 
                                                                               IChromatogram sourceChromatogram,
                                                                               ISpectrum[] backgroundSpectrum, 
                                                                               int peakIndex)
        {
            if (psetApse == null || psetSpectrum == null || sourceChromatogram == null)
            {
                throw new ArgumentNullException("Required parameter is null");
            }


            IPeakList peakList = sourceChromatogram.PeakList;
            if ((peakList == null) || (peakList.Count <= 0))
            {
                throw new ArgumentException("Peak list with at least one peak is required");
            }

            if (peakIndex < 0 || peakIndex >= peakList.Count)
            {
                throw new ArgumentException("Invalid value for peak index");
            }

            // The chromatogram must store X/Y arrays and hold at least two points.
            IFXStore store = sourceChromatogram.XYStore;
            if ((store is IFXArrayStore) == false || store.Limits.Count < 2)
            {
                throw new ArgumentException("Chromatogram is not IFXArrayStore with points");
            }

            IFXArrayStore store2 = store as IFXArrayStore;
            double[] xArray = store2.GetXArray();

            float[] yArray = store2.GetYArray();

            //Sets range which is used for background subtraction. 
            //Copy the min range. 
            // If not set the backgroung is getting relative to apex RT

            IRange range = null;
            bool isUV = false;

            // Only MS chromatograms pick a designated background range; for any other chromatogram
            // the range stays null.
            IMSChromatogram msChromatogram = sourceChromatogram as IMSChromatogram;
            if (msChromatogram != null)
            {
                if (msChromatogram.Description.MSDetails.MSStage == (int)MSStageType.MS)
                {
                    isUV = false;
                }
                else
                {
                    isUV = true;
                }

                if ((isUV == false && psetApse.MsBackgroundSource == BackgroundSourceType.DesignatedMinMaxTimeRange) ||
                     (isUV = (psetApse.MsMsBackgroundSource == BackgroundSourceType.DesignatedMinMaxTimeRange)))
                {
                    // Designated min/max time range: the range from the parameters is used
                    // directly.
                    range = psetApse.DesignatedMinMaxTimeRange;
                }
                else if ((isUV == false && psetApse.MsBackgroundSource == BackgroundSourceType.DesignatedSpectrum) ||
                          (isUV = (psetApse.MsMsBackgroundSource == BackgroundSourceType.DesignatedSpectrum)))
                {
                    // Designated spectrum: the first background spectrum's acquisition time range
                    // is cloned and also written back into the caller's parameters as the
                    // designated range, so backgroundSpectrum must hold at least one spectrum on
                    // this path.
                    range = backgroundSpectrum[0].Description.OverallAcqTimeRange.Clone();
                    psetApse.DesignatedMinMaxTimeRange = range;
                }
            }

    		// Entries that are not IChromPeak become null through the as cast and are then left
    		// off the parameters.
    		IChromPeak peak = peakList[peakIndex] as IChromPeak;
            IChromPeak previousPeak = null;
            if (peakIndex >= 1)
            {
                previousPeak = peakList[peakIndex - 1] as IChromPeak;
            }

            IChromPeak nextPeak = null;
            if (peakIndex < peakList.Count - 1)
            {
                nextPeak = peakList[peakIndex + 1] as IChromPeak;
            }

            // isMSMS is true for any Mass or Tof request; then there is no device key and the MS
            // delay applies, while UV requests are keyed by device name plus ordinal.
            bool isMSMS = (psetSpectrum.SpectrumType == SpecType.Mass) ||
                          (psetSpectrum.SpectrumType == SpecType.Tof);

            string deviceName = null;
            if ( isMSMS)
            {
                //convert xarray and background mass ranges 
                deviceName = null; // MSMS
                m_bMSSpectrum = true;
            }
            else
            {
                deviceName = psetSpectrum.UVDeviceName + psetSpectrum.OrdinalNumber.ToString();
                m_bMSSpectrum = false; //UV
            }

            m_bDelayUsed = false;
            // Sets the shared delay state for later reads on this instance; the zero-delay
            // conversions below do not take this delay as input.
            m_CurrentDelay = m_UnitConverterMgrRef.GetDelay(m_bMSSpectrum, deviceName, out m_bDelayUsed);
            
            //Get the units from source chromatogram.
            DataUnit dataunit = store.DataUnits.XUnit;
            peak = m_UnitConverterMgrRef.ConvertToDefChromUnitsZeroDelay(isMSMS, deviceName, peak);
            previousPeak = m_UnitConverterMgrRef.ConvertToDefChromUnitsZeroDelay(isMSMS, deviceName, previousPeak);
            nextPeak = m_UnitConverterMgrRef.ConvertToDefChromUnitsZeroDelay(isMSMS, deviceName, nextPeak);
            range = m_UnitConverterMgrRef.ConvertToDefChromUnitsZeroDelay(isMSMS, deviceName, range);
            xArray = m_UnitConverterMgrRef.ConvertToDefChromUnitsZeroDelay(isMSMS, deviceName, dataunit, xArray);

			IBDAPeakSpectrumParameters peakSpectrumParameters = new BDAPeakSpectrumParameters();

            // Built fresh from the parameters for this spectrum type and MS level.
            peakSpectrumParameters.PeakSpecFilter = ConvertToBdaPeakSpecFilter(psetApse, psetSpectrum.SpectrumType, psetSpectrum.MSLevelFilter);

            // With the TicSignalMzRange option, the saturation m/z ranges come from the
            // chromatogram description's signal ranges when it has any; the TofSaturationMzRange
            // option keeps the ranges copied from the parameters.
            if (psetApse.UseTofSaturationFilter)
            {
                switch (psetApse.TofSaturationMzRangeOption)
                {
                    case MzOperatingRange.TofSaturationMzRange:
                        // do nothing
                        break;
                    
                    case MzOperatingRange.TicSignalMzRange:
                        {
                            ISpectralChromDescription specChromDescription = sourceChromatogram.Description as ISpectralChromDescription;
                            if (specChromDescription != null)
                            {
                                IRange[] measuredMassRangeArray = BaseConverter.ConvertRangeCollectionToArrayNoClone(specChromDescription.SignalRanges);
                                if (measuredMassRangeArray != null && measuredMassRangeArray.Length > 0)
                                {
                                    peakSpectrumParameters.PeakSpecFilter.TofSaturationMzRanges = measuredMassRangeArray;
                                    peakSpectrumParameters.PeakSpecFilter.UseTofSaturationMzRange = true;
                                }
                            }
                            break;
                        }
                    default:
                        // do nothing
                        break;
                }
            }

            // The spectrum filter is built from the request with its scan range converted to
            // default units.
            peakSpectrumParameters.SpecFilter = ConvertToBdaSpecFilter(psetSpectrum);

            peakSpectrumParameters.SetChromXYData(xArray, yArray);
            // Only ChromPeak instances can be turned into lightweight peaks; other IChromPeak
            // types leave their slot unset.
            if (previousPeak is ChromPeak)
            {
                peakSpectrumParameters.PrevChromPeak = ((ChromPeak)previousPeak).MakeLwPeak();
            }

            if (peak is ChromPeak)
            {
                peakSpectrumParameters.ChromPeak = ((ChromPeak)peak).MakeLwPeak();
            }
            if (nextPeak is ChromPeak)
            {
                peakSpectrumParameters.NextChromPeak = ((ChromPeak)nextPeak).MakeLwPeak();
            }

            peakSpectrumParameters.PeakIndex = peakIndex;

			return peakSpectrumParameters;
		}

        /// <summary>
        /// Copies a spectrum request field by field into a new raw filter, an ICP filter when the
        /// request is an ICP request. The scan time range is converted to default chromatogram
        /// units with zero delay, and an empty range collection is treated as none. Compensation
        /// and dispersion fields are copied only when the parameter set holds them; otherwise empty
        /// ranges are used. A null request gives null.
        /// </summary>
        internal IBDASpecFilter ConvertToBdaSpecFilter(IPSetExtractSpectrum psetSpectrum)
        {
            IBDASpecFilter specFilter = null;

            if (psetSpectrum == null)
            {
                return null;
            }

            RangeCollection scanRange = psetSpectrum.ScanRange;

            // An empty collection is treated like no collection at all.
            if (scanRange != null && scanRange.IsEmpty())
            {
                scanRange = null;
            }

            bool isMSMS = (psetSpectrum.SpectrumType == SpecType.Mass) ||
                          (psetSpectrum.SpectrumType == SpecType.Tof);

            string deviceName = psetSpectrum.UVDeviceName + psetSpectrum.OrdinalNumber.ToString();
            
            scanRange = m_UnitConverterMgrRef.ConvertToDefChromUnitsZeroDelay(isMSMS, deviceName, scanRange);
            
            if (psetSpectrum is IPSetExtractSpectrumIcp)
            {
                specFilter = new BDASpecFilterIcp();
                (specFilter as IBDASpecFilterIcp).YDataValueType = (psetSpectrum as IPSetExtractSpectrumIcp).YDataValueType;
            }
            else
            {
                specFilter = new BDASpecFilter();
            }
            specFilter.FragmentorVoltage = psetSpectrum.FragmentorVoltage;
            specFilter.CollisionEnergy = psetSpectrum.CollisionEnergy;
            ParameterSet paramSet = psetSpectrum as ParameterSet;
            if (paramSet != null)
            {
                // The property is read only when the parameter set holds the key; otherwise an
                // empty MinMaxRange is used.
                if (paramSet.GetParameter(PSetExtractSpectrum.KeyCompensationField) != null)
                {
                    specFilter.CompensationField = psetSpectrum.CompensationField;
                }
                else
                {
                    specFilter.CompensationField = new MinMaxRange();
                }
                if (paramSet.GetParameter(PSetExtractSpectrum.KeyDispersionField) != null)
                {
                    specFilter.DispersionField = psetSpectrum.DispersionField;
                }
                else
                {
                    specFilter.DispersionField = new MinMaxRange();
                }
            }
            else
            {
                specFilter.CompensationField = new MinMaxRange();
                specFilter.DispersionField = new MinMaxRange();
            }
            specFilter.IonizationMode = psetSpectrum.IonizationMode;
            specFilter.IonPolarityFilter = psetSpectrum.IonPolarityFilter;
            specFilter.MassRange = psetSpectrum.MassRange;
            specFilter.MassUnits = psetSpectrum.MassUnits;
            specFilter.MSLevelFilter = psetSpectrum.MSLevelFilter;
            specFilter.MSScanTypeFilter = psetSpectrum.MSScanTypeFilter;
            specFilter.DesiredMSStorageType = psetSpectrum.DesiredMSStorage;
            if (psetSpectrum.MzOfInterestFilter != null)
            {
                // Range collections are turned into arrays without cloning the ranges.
                specFilter.MzOfInterestFilter = BaseConverter.ConvertRangeCollectionToArrayNoClone(psetSpectrum.MzOfInterestFilter);
            }
            if (scanRange != null)
            {
                specFilter.ScanRange = BaseConverter.ConvertRangeCollectionToArrayNoClone(scanRange);
            }
            specFilter.SpectrumType = psetSpectrum.SpectrumType;
            specFilter.ExtractByCycle = psetSpectrum.ExtractByCycle;
            // ScanIds must not be null, since ToArray is called on it.
            specFilter.ScanIds = psetSpectrum.ScanIds.ToArray();
            // ScanMethodNumber is set through the concrete BDASpecFilter type.
            BDASpecFilter iSpecFilter = specFilter as BDASpecFilter;
            iSpecFilter.ScanMethodNumber = (int)psetSpectrum.ScanMethodNumber;
            specFilter.AverageSpectrum = psetSpectrum.AverageSpectrum;
            specFilter.DeviceName = psetSpectrum.UVDeviceName;
            specFilter.OrdinalNumber = psetSpectrum.OrdinalNumber;
            // backgroundspectrumranges is internally set by peakdetection operations.

            IPSetExtractSpectrum2 icpExtractSpectrum = psetSpectrum as IPSetExtractSpectrum2;

            // The detector settings are copied only when both the request and the filter implement
            // the second interface versions.
            if (icpExtractSpectrum != null)
            {
                IBDASpecFilter2 specFilter2 = specFilter as IBDASpecFilter2;
                if (specFilter2 != null)
                {
                    specFilter2.QuadEMV = icpExtractSpectrum.QuadEMV;
                    specFilter2.QuadDetectorGain = icpExtractSpectrum.QuadDetectorGain;
                }
            }
    
            return specFilter;
        }

		#region Private helpers
        /// <summary>
        /// Adds a history entry for the algorithm to the spectrum and flags the spectrum's history
        /// as info-only; a null spectrum, description or algorithm info throws
        /// ArgumentNullException.
        /// </summary>
        private void UpdateProcessingHistoryInfoOnly(ISpectrum spectrum, IAlgorithmInfo algorithmInfo)
        {
            if (spectrum == null || spectrum.Description == null || algorithmInfo == null)
            {
                throw new ArgumentNullException("Input parameter null reference.");
            }
            IDescription desc = spectrum.Description;

            List<IFXData> dataObjectList = new List<IFXData>();
            dataObjectList.Add(spectrum);
            XYProcessingHistory.CreateAndFillProcessingHistory(algorithmInfo, desc, dataObjectList, spectrum);
            spectrum.XYProcessingHistory.InfoOnly = true;
        }

        /// <summary>
        /// Returns the cached UV device lists, loading them on first use from the spectral device
        /// table; only rows whose Type is a device that stores UV spectra are kept. If loading
        /// fails, both caches are reset to null so the next call reads the table again, and the
        /// exception is rethrown. The returned lists are the cache objects themselves.
        /// </summary>
        private void GetAllDeviceInfoForUVSpectra(ref List<string> deviceNameList, ref List<long> ordinalNumberList)
        {
            deviceNameList = null;
            ordinalNumberList = null;

            if (m_DeviceNameList == null)
            {
                try
                {
                    m_DeviceNameList = new List<string>();
                    m_OrdinalNumberList = new List<long>();

                    IBDAFileInformation bdaFileInformation = m_BaseDataAccessRef.FileInformation;
                    DataTable bdaDeviceTableRef = bdaFileInformation.GetDeviceTable(StoredDataType.SpectralData);
                    DataRowCollection bdaDeviceRowCollectionRef = bdaDeviceTableRef.Rows;
                    int rowCount = bdaDeviceRowCollectionRef.Count;
                    for (int index = 0; index < rowCount; index++)
                    {
                        DataRow aDataRow = bdaDeviceRowCollectionRef[index];
                        // Type, Name and OrdinalNumber are read by column name and unboxed
                        // directly.
                        DeviceType devType = (DeviceType)aDataRow["Type"];
                        if (BaseUtilities.DoesDeviceStoreUVSpectra(devType))
                        {
                            string devName = (string)aDataRow["Name"];
                            int ordNum = (int)aDataRow["OrdinalNumber"];

                            m_DeviceNameList.Add(devName);
                            m_OrdinalNumberList.Add((long)ordNum);
                        }
                    }
                }
                catch
                {
                    m_DeviceNameList = null;
                    m_OrdinalNumberList = null;
                    throw;
                }
            }
            deviceNameList = m_DeviceNameList;
            ordinalNumberList = m_OrdinalNumberList;
        }

        /// <summary>
        /// Variant that takes the request: a named device gives new one-item lists holding that
        /// device and ordinal, and an empty name gives the shared cache, loaded from the device
        /// table on first use.
        /// </summary>
        private void GetAllDeviceInfoForUVSpectra(IPSetExtractSpectrum psetSpectrum, ref List<string> deviceNameList, ref List<long> ordinalNumberList)
        {
            deviceNameList = new List<string>();
            ordinalNumberList = new List<long>();
            string deviceKey = psetSpectrum.UVDeviceName + psetSpectrum.OrdinalNumber.ToString();

            if (string.IsNullOrEmpty(psetSpectrum.UVDeviceName))
            {
                if (m_DeviceNameList == null)
                {
                    try
                    {
                        m_DeviceNameList = new List<string>();
                        m_OrdinalNumberList = new List<long>();

                        IBDAFileInformation bdaFileInformation = m_BaseDataAccessRef.FileInformation;
                        DataTable bdaDeviceTableRef = bdaFileInformation.GetDeviceTable(StoredDataType.SpectralData);
                        DataRowCollection bdaDeviceRowCollectionRef = bdaDeviceTableRef.Rows;
                        int rowCount = bdaDeviceRowCollectionRef.Count;
                        for (int index = 0; index < rowCount; index++)
                        {
                            DataRow aDataRow = bdaDeviceRowCollectionRef[index];
                            DeviceType devType = (DeviceType)aDataRow["Type"];
                            if (BaseUtilities.DoesDeviceStoreUVSpectra(devType))
                            {
                                string devName = (string)aDataRow["Name"];
                                int ordNum = (int)aDataRow["OrdinalNumber"];

                                m_DeviceNameList.Add(devName);
                                m_OrdinalNumberList.Add(psetSpectrum.OrdinalNumber);
                            }
                        }
                    }
                    catch
                    {
                        m_DeviceNameList = null;
                        m_OrdinalNumberList = null;
                        throw;
                    }
                }
                deviceNameList = m_DeviceNameList;
                ordinalNumberList = m_OrdinalNumberList;
            }
            else
            {
                deviceNameList.Add(psetSpectrum.UVDeviceName);
                ordinalNumberList.Add(psetSpectrum.OrdinalNumber);
            }
        }

        /// <summary>
        /// Converts each raw spectrum through GetFinalSpectrumObject and keeps the non-null
        /// results, so null entries and, with skipEmptySpectra true, empty spectra are left out;
        /// for example, raw spectra with 4, 0 and 9 points give two results when skipping. Failures
        /// are logged and rethrown.
        /// </summary>
        private ISpectrum[] GetFinalSpectrumObjects(IBDASpecData[] bdaSpecArray, bool skipEmptySpectra)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            List<ISpectrum> specObjList = new List<ISpectrum>();
            try
            {
                for (int index = 0; index < bdaSpecArray.Length; index++)
                {
                    ISpectrum specObject = GetFinalSpectrumObject(bdaSpecArray[index], skipEmptySpectra);
                    if (specObject != null)
                    {
                        specObjList.Add(specObject);
                    }
                }
            }
            catch (Exception e)
            {
                BUF.DumpTrace(e);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
            return specObjList.ToArray();
        }

        /// <summary>
        /// The spectrum object of one read: the data object with its description, moved to the current
        /// delay when a delay is in use. ICP data is known by its X-specific arrays. An empty spectrum
        /// gives null when skipEmptySpectra is set.
        /// </summary>
        private ISpectrum GetFinalSpectrumObject(IBDASpecData specData, bool skipEmptySpectra)
        {
            if (specData == null)
            {
                return null;
            }

            BDASpecData specDataClass = specData as BDASpecData;
            bool isICPDataFile = (specDataClass != null) && (specDataClass.XSpecificData != null);

            int totalDataPoints;
            ISpectrum specObject = CreateSpectrumObject(isICPDataFile, specData, out totalDataPoints);
            // The object is fully built before this test, so skipping only discards it afterwards.
            if ((totalDataPoints == 0) && skipEmptySpectra)
            {
                return null;
            }

            // Description and extraction history are added only to spectra that are kept.
            FillSpectrumDescription(specData, ref specObject);

            // The shift is applied only when a delay is in use and the spectrum type supports
            // delay adjustment; other spectra are returned unshifted.
            IDelayTimeContainer delayContainer = specObject as IDelayTimeContainer;
            if (m_bDelayUsed && (delayContainer != null))
            {
                delayContainer.AdjustToDelay(m_CurrentDelay);
            }
            return specObject;
        }

		/// <summary>
		/// Creates the typed spectrum for the raw data's spectrum type: Tof, plain or ICP mass, or
		/// UV, with any other type throwing NotSupportedException. It then fills the X/Y store,
		/// sets the limits to the Y point count, attaches the acquisition metadata and, on the peak
		/// path, the peak id, copies the axis units, and applies the MS and UV settings.
		/// </summary>
		private ISpectrum CreateSpectrumObject(bool isICPDataFile, IBDASpecData specData, out int totalDataPoints)
		{
			Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

			ISpectrum specObject = null;
			totalDataPoints = 0;

			try
			{
				BDASpecData specDataClass  = specData as BDASpecData;
				// specData must be a BDASpecData, since its type-specific members are read below.
				SpecType    specType       = specDataClass.SpectrumTypeInfo;

				bool isUVSpectrum = false;

				switch (specType)
				{
					case SpecType.Tof:
					{
						ITofSpectrum tofSpecObject = new TofSpectrum();
						if (specDataClass.Calibration != null)
						{
							IPSetTofCalibration tofCalib = null;
							tofCalib = new PSetTofCalibration(specDataClass.Calibration);
							// The calibration's polarity comes from the overall scan record, so
							// that record must exist whenever a calibration is present.
							tofCalib.IonPolarity = specDataClass.MSOverallScanRecordInformation.IonPolarity;
							tofSpecObject.Calibration = tofCalib;

						}
						specObject = tofSpecObject; 
						break;
					}

					case SpecType.Mass:
					{
						if (isICPDataFile == false)
						{
							specObject = new MassSpectrum();
						}
						else
						{
							// Mass data with X-specific data gives an ICP mass spectrum.
							specObject = new IcpMassSpectrum();
						}
						break;
					}

					case SpecType.UV:
					{
						specObject = new UVSpectrum();
						isUVSpectrum = true;
						break;
					}

					default:
					{
						throw new NotSupportedException();
					}
				}


                // Stays an empty MinMaxRange when the raw measured range is null or empty.
                IMinMaxRange measuredMassRangeObject = new MinMaxRange();
				IRange measuredMassRange = specDataClass.MeasuredMassRangeInfo;
				if ((measuredMassRange != null) && (!measuredMassRange.IsEmpty()))
				{
                    measuredMassRangeObject.Min = measuredMassRange.Start;
                    measuredMassRangeObject.Max = measuredMassRange.End;
				}

                IFXArrayStore store = specObject.XYStore as IFXArrayStore;

                double[] xArray = null;
                // UV spectra take XArrayNotExpanded, other types the regular X array.
                if (isUVSpectrum == false)
                {
                    xArray = specData.XArray;
                }
                else
                {
                    xArray = specDataClass.XArrayNotExpanded;
                }

                float[] yArray = specData.YArray;
                // The point count comes from the Y array and stays 0 when it is null; it sets the
                // store limits below and drives the skip test in the caller.
                if (yArray != null)
                {
                    totalDataPoints = yArray.Length;
                }

                // ICP MS Scan Fields
                XSpecificData xSpecificData = null;
                // Empty defaults, so ICP data without X-specific data still passes non-null arrays
                // on.
                float[] accumTimeArray = new float[0];
                float[] stdDevArray = new float[0];
                IonDetectorMode[] detectorModeArray = new IonDetectorMode[0];

				if (isICPDataFile)
				{
                    xSpecificData = specDataClass.XSpecificData;
                    if (xSpecificData != null)
                    {
                        // Accumulation times and detector modes are required for ICP data;
                        // standard deviations are optional and stay empty when absent.
                        accumTimeArray = xSpecificData.AccumulationTimeArrayInfo;
                        if (accumTimeArray == null)
                        {
                            throw new ArgumentNullException(Resources.Accumulation_Time_Array);
                        }

                        detectorModeArray = xSpecificData.DetectorModeArrayInfo;
                        if (detectorModeArray == null)
                        {
                            throw new ArgumentNullException(Resources.Detector_Mode_Array);
                        }
                        float[] stdDev = xSpecificData.StandardDeviationArray;
                        if (stdDev != null)
                        {
                            stdDevArray = stdDev;
                        }
                    }
                    // ICP stores also receive accumulation times, standard deviations and detector
                    // modes alongside X and Y.
                    DataObjectsUtility.FillRawDataInfo(isICPDataFile, ref store, xArray, yArray, accumTimeArray, stdDevArray, detectorModeArray);
				}
				else
				{
                    XSamplingType xSamplingType = specDataClass.FileXSamplingType;
                    // Other stores get the file's X sampling type, the measured mass range and the
                    // point count.
                    DataObjectsUtility.FillRawDataInfo(isUVSpectrum, xSamplingType, ref store, xArray, yArray, measuredMassRangeObject, totalDataPoints);
				}

				IFXLimits limits = specObject.Limits;
				// Capacity and Count are both set to the point count; for example, 1000 Y values
				// give limits of 1000 and 1000.
				limits.Capacity = totalDataPoints;
				limits.Count    = totalDataPoints;

				FXDataBase fxData = specObject as FXDataBase;
				// The cast expects every spectrum created above to derive from FXDataBase.
				fxData.AcquisitionMetaData = m_AcqMetaDataRef;

				if (m_APSEPath == true)
				{
					specObject.PeakId = (int)m_PeakNumber;
				}

				// Defaults passed by ref; GetXAxisInfo and GetYAxisInfo can replace them with the
				// raw data's units.
				DataUnit xDataUnit        = DataUnit.DaltonsPerElectronCharge;
				DataValueType xValueType  = DataValueType.PlusMinus;
				DataUnit yDataUnit        = DataUnit.LogPlusMinusCounts;
				DataValueType yValueType  = DataValueType.Abundance;
				specDataClass.GetXAxisInfo(ref xDataUnit, ref xValueType);
				specDataClass.GetYAxisInfo(ref yDataUnit, ref yValueType);

				IDataUnits dataUnits = new DataUnits();
				dataUnits.XUnit      = xDataUnit;
				dataUnits.XValueType = xValueType;
				dataUnits.YUnit      = yDataUnit;
				dataUnits.YValueType = yValueType;

				specObject.DataUnits = dataUnits;
				
				// Both fill helpers are called for every spectrum, and each returns at once when
				// the object is not of its kind.
				FillMSSpectrumObjectInfo(specDataClass, isICPDataFile, xValueType, xSpecificData, 
                                         xArray, yArray, accumTimeArray, detectorModeArray,
                                         ref specObject);
				FillUVSpectrumObjectInfo(specDataClass, ref specObject);
			}
			catch (Exception e)
			{
				BUF.DumpTrace(e);
                throw;
			}
			finally
			{
				Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
			}
			return specObject;
		}

		/// <summary>
		/// UV spectra are drawn as lines over evenly stepped X and keep their negative Y values.
		/// </summary>
		private void FillUVSpectrumObjectInfo(BDASpecData specDataClass, ref ISpectrum specObject)
		{
			if (specObject as IUVSpectrum == null)
			{
				return;
			}

			specObject.DefaultDrawingMode = DrawingMode.Line;
			specObject.XYStore.XSamplingType = XSamplingType.EvenStep;
			specObject.DefaultSuppressNegativeYValues = false;
		}

		/// <summary>
		/// Applies the MS settings to mass and Tof spectra: threshold and sampling period from the
		/// overall scan record, drawing mode and X sampling type from the storage mode, X
		/// uncertainty, selected ions, and for ICP data a peak list built from the named nominal
		/// masses. Non-mass spectra are left untouched.
		/// </summary>
		private void FillMSSpectrumObjectInfo(BDASpecData         specDataClass, 
			                                  bool                isICPDataFile,
											  DataValueType       dtUnitsXValueType,
											  XSpecificData       xSpecData,
			                                  double[]            xArray,
			                                  float[]             yArray,
				                              float[]             accumTimeArray,
				                              IonDetectorMode[]   detectorModeArray,  
				                              ref ISpectrum       specObject)
		{
			IMassSpectrum massSpecObject = specObject as IMassSpectrum;
			if (massSpecObject == null)
			{
				return;
			}

			bool bForceCentroid = false;

			SpecType specType = specDataClass.SpectrumTypeInfo;
			if (specType == SpecType.Tof)
			{
				// Tof spectra are treated as forced centroid when the sampling type and
				// uncertainty are chosen.
				bForceCentroid = true;
			}

			MSOverallScanRecordInfo overallRecordInfo = specDataClass.MSOverallScanRecordInformation;
			if (overallRecordInfo != null)
			{
				massSpecObject.Threshold = overallRecordInfo.Threshold;
				specObject.SamplingPeriod = overallRecordInfo.SamplingPeriod;
			}

			bool isNullMSSpectrumFormat = specDataClass.IsNullMSSpectrumFormat;
			MSStorageMode storageMode = MSStorageMode.Undefined;

			if (isNullMSSpectrumFormat == false)
			{
				storageMode = specDataClass.StorageMode;
				if (isICPDataFile == true)
				{
                    // for ICP data files, use Stick Drawing Mode all the time irrespective of name of spectrum type 'peak'
                    // or 'profile' pr 'centroid'
					specObject.DefaultDrawingMode = DrawingMode.Stick;
				}
				else
				{
					// Profile storage is drawn as lines and any other storage mode as sticks.
					specObject.DefaultDrawingMode = GetSpectrumDrawingMode(storageMode);
				}

				if (overallRecordInfo != null)
				{
					// The X sampling type is set only when the scan record exists.
					specObject.XYStore.XSamplingType = BaseDataObjectsUtility.GetSpectrumXSamplingType(storageMode,
																								specDataClass.MSSpectrumFormatXSamplingType,
																								dtUnitsXValueType,
																								overallRecordInfo,
																								bForceCentroid,
																								isICPDataFile);
				}
			}

			double xUncertainty = 0.0;
			UncertaintyType uncertaintyType = UncertaintyType.None;
			if (isNullMSSpectrumFormat == false)
			{
				if (overallRecordInfo != null)
				{
					// Forced-centroid data stored as profile gets no uncertainty; every other
					// combination asks the utility for one, using the calibration and the nominal
					// mass resolution.
					if (bForceCentroid && storageMode == MSStorageMode.ProfileSpectrum)
					{
						xUncertainty = 0.0;
						uncertaintyType = UncertaintyType.None;
					}
					else
					{
						// The cast requires the raw data to implement IBDASpecData2.
						int nomMassResolution = ((IBDASpecData2)specDataClass).NominalMassResolution;
						BaseDataObjectsUtility.GetSpectrumXUncertainty(storageMode, overallRecordInfo, 
																 specDataClass.Calibration,
																 dtUnitsXValueType,
																 bForceCentroid, 
																 nomMassResolution,
																 ref xUncertainty,
																 ref uncertaintyType);
					}
				}
			}
			// With a null spectrum format or no scan record, the uncertainty stays 0 with type
			// None.
			specObject.XYStore.XUncertainty = xUncertainty;
			specObject.XYStore.UncertaintyType = uncertaintyType;

			massSpecObject.SelectionIons = specDataClass.SelectedIonsInfo;

			// MS spectra suppress negative Y values by default, the opposite of UV spectra.
			specObject.DefaultSuppressNegativeYValues = true;

            if (isICPDataFile == true)
            {
                // ICP spectra always get a peak list, which stays empty when the X-specific data
                // is absent.
                IPeakList peakList = new MsPeakList<IcpMsPeak>();
                if (xSpecData != null)
                {
                    bool[] rejectionFlagArray = xSpecData.RejectionFlagArrayInfo;
                    if (rejectionFlagArray == null)
                    {
                        throw new ArgumentNullException(Resources.Rejection_Flag_Array);
                    }

                    int xArrayLen = xArray.Length;
                    int accArrayLen = accumTimeArray.Length;
                    int detModArrayLen = detectorModeArray.Length;
                    int rejFlagArrayLen = rejectionFlagArray.Length;

                    if ((xArrayLen != accArrayLen) && (xArrayLen != detModArrayLen) && (xArrayLen != rejFlagArrayLen))
                    {
                        throw new System.IO.InvalidDataException(Resources.Arrays_Are_Not_Of_Equal_Size);
                    }

                    int xArrayIndex = 0;
                    double nominalMass = 0;
                    Dictionary<double, string> nameArray = xSpecData.NameArrayInfo;
                    // One peak per named nominal mass: the mass is looked up in the X array, and
                    // the accumulation time, detector mode, height and rejection flag are read at
                    // that index. For example, a name entry for 56.0 found at index 3 takes Y[3]
                    // as both height and max Y; a mass not present in X throws
                    // InvalidDataException.
                    foreach (KeyValuePair<double, string> pair in nameArray)
                    {
                        nominalMass = pair.Key;

                        IIcpMsPeak icpMsPeak = new IcpMsPeak();

                        icpMsPeak.Label = icpMsPeak.TargetCpdIonSpecies = pair.Value;
                        icpMsPeak.CenterX = nominalMass;
                        // Array.IndexOf compares doubles exactly, so the name key must equal the
                        // stored X value bit for bit.
                        xArrayIndex = Array.IndexOf(xArray, nominalMass);
                        if (xArrayIndex < 0)
                        {
                            string msg = Resources.Nominal_Mass_Not_Found_In_xArray;
                            throw new System.IO.InvalidDataException(string.Format(CultureInfo.CurrentUICulture, msg, nominalMass));
                        }
                        icpMsPeak.AccumulationTime = accumTimeArray[xArrayIndex];
                        icpMsPeak.IonDetectorMode = detectorModeArray[xArrayIndex];
                        icpMsPeak.Height = yArray[xArrayIndex];
                        icpMsPeak.MaxY = yArray[xArrayIndex];
                        icpMsPeak.RejectionFlag = rejectionFlagArray[xArrayIndex];

                        peakList.Add(icpMsPeak);
                    }
                }
                specObject.PeakList = peakList;
            }

			return;
		}

		/// <summary>
		/// Builds a description that matches the spectrum type and fills time ranges, background
		/// ranges, data source and MS details from the raw data and its filter. It then records a
		/// ReadSpectrum history entry holding a lightweight request made from the filter; the
		/// description reaches the spectrum through CreateAndFillProcessingHistory.
		/// </summary>
		private void FillSpectrumDescription(IBDASpecData iSpecData, ref ISpectrum iSpectrum)
		{
			Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

			try
			{
				BDASpecData   specDataClass  = iSpecData as BDASpecData;
				IBDASpecFilter specFilter    = iSpecData.SpecFilter;
                MSOverallScanRecordInfo overallRecordInfo = specDataClass.MSOverallScanRecordInformation;

                IRange overallAcqTimeRange = specDataClass.OverallAcqTimeRangeInfo;

				bool isNullMSSpectrumFormat = specDataClass.IsNullMSSpectrumFormat;
				int scanCount               = specDataClass.FilteredScanCountInfo;
				MSStorageMode storageMode   = MSStorageMode.Undefined;

				if (isNullMSSpectrumFormat == false)
				{
					storageMode = specDataClass.StorageMode;
				}

				SpecType specType = specDataClass.SpectrumTypeInfo;

				ISpecDescription specDescription = null;

				// Mass and Tof share the mass description, UV gets its own, and any other type
				// gets a plain description.
				if (specType == SpecType.Tof || specType == SpecType.Mass)
				{
					specDescription = new MassSpecDescription();
				}
				else if (specType == SpecType.UV)
				{
					specDescription = new UVSpecDescription();
				}
				else
				{
					specDescription = new SpecDescription();
				}

				specDescription.DataSource = new AcqDataSource();
				specDescription.SpecType = specType;
				specDescription.SpecSubType = specFilter.SpectrumSubType;

                // Only assigned when the new description already exposes a range object; the range
                // is tagged as minutes with the converter's precision settings first.
                if ((specDescription.OverallAcqTimeRange != null) && (overallAcqTimeRange != null))
                {
                    m_UnitConverterMgrRef.SetUnitsPrecisionAndType(ref overallAcqTimeRange, DataUnit.Minutes, DataValueType.Actual);
                    specDescription.OverallAcqTimeRange = overallAcqTimeRange;
                }

                int precision = 0;
                DisplayPrecisionType displayPrecision;
                // Precision for minutes, used when copying the acquired time ranges below.
                m_UnitConverterMgrRef.GetUnitsPrecisionAndType(DataUnit.Minutes, DataValueType.Actual, out precision, out displayPrecision);

                BDARangeCollection acqTimeRangeColl = specDataClass.AcquiredTimeRangesInfo;
                if ((specDescription.AcqTimeRanges != null) && (acqTimeRangeColl != null))
                {
                    RangeCollection acqTimeRanges = BaseConverter.ConvertBaseRangeCollectionWithClone(acqTimeRangeColl, DataUnit.Minutes, DataValueType.Actual, precision, displayPrecision);
                    specDescription.AcqTimeRanges = acqTimeRanges;
                }

                IRange[] backgndTimeRangesArray = specFilter.BackgroundScanRanges;
                if ((backgndTimeRangesArray != null) && (backgndTimeRangesArray.Length > 0))
                {
                    // Background ranges are cloned and tagged as minutes, so the raw filter's
                    // ranges are not changed.
                    RangeCollection backgrndCollection = new RangeCollection();
                    backgrndCollection.DataUnit = DataUnit.Minutes;
                    backgrndCollection.DataValueType = DataValueType.Actual;
                    
                    foreach (IRange range in backgndTimeRangesArray)
                    {
                        IRange convertedRange = range.Clone();
                        convertedRange.DataUnit = DataUnit.Minutes;
                        convertedRange.DataValueType = DataValueType.Actual;
                        backgrndCollection.Add(convertedRange);
                    }
                    specDescription.BackgroundTimeRanges = backgrndCollection;
                }

				specDescription.DataSource.SourcePath = m_BaseDataAccessRef.DataFileName;
				specDescription.DataSource.DataSourceType = DataSourceType.Online;

				if (specDescription.DataSource.DataSourceType == DataSourceType.Online)
				{
					IAcqDataSource iAcqData = specDescription.DataSource as IAcqDataSource;
					// Device id, type, name and number come from the raw data.
					iAcqData.DeviceId = specDataClass.DeviceIDInfo;
					iAcqData.DeviceType = iSpecData.DeviceType;
					iAcqData.DeviceName = iSpecData.DeviceName;
					iAcqData.DeviceNumber = iSpecData.OrdinalNumber;
				}

				IMassSpecDescription massSpecDescription = specDescription as IMassSpecDescription;

				if (massSpecDescription != null)
				{
					if (specDataClass.MSOverallScanRecordInformation != null)
					{
						int methodNumber = specDataClass.MSOverallScanRecordInformation.MethodNumber;

						IBDAMSScanFileInformation bdaMSScanFileInformation = m_BaseDataAccessRef.FileInformation.MSScanFileInformation;
						if (bdaMSScanFileInformation != null)
						{
							int[] bdaSupportedMethodNumbers = bdaMSScanFileInformation.ScanMethodNumbers;
                            // With one scan method or none in the file, the method number is
                            // reported as 0.
                            if (bdaSupportedMethodNumbers.Length <= 1) // only one method so return 0
							{
								methodNumber = 0;
							}
						}
						specDescription.ScanMethodNumber = methodNumber;
					}

					IMSDetails msDetails = massSpecDescription.MSDetails;

					if (overallRecordInfo != null)
					{
                        // Apex calibration is reported only when a Tof calibration exists.
                        msDetails.CalibratedOnApex = (iSpecData.TofCalibration != null) ? iSpecData.TofCalibration.ApexCalibration() : false;

                        int nomMassResolution = ((IBDASpecData2)iSpecData).NominalMassResolution;
						DataObjectsUtility.SetSpecMSDetails(m_UnitConverterMgrRef, overallRecordInfo, storageMode, nomMassResolution, msDetails.CalibratedOnApex, ref msDetails);
					}

					msDetails.AbundanceLimit = iSpecData.AbundanceLimit;
					msDetails.NumScanForExtractSpectrum = scanCount;
					// When no scans were counted, stage, scan type, polarity and m/z of interest
					// are taken from the filter.
					if (scanCount == 0 && specFilter != null)
					{
                        bool bMassesFound = iSpecData.YArray.Length > 0;
						msDetails.MSStage = (int)specFilter.MSLevelFilter;
						msDetails.MSScanType = specFilter.MSScanTypeFilter;
						msDetails.IonPolarity = specFilter.IonPolarityFilter;
						msDetails.MZOfInterest = BaseConverter.ClonedMzRangeCollection(specFilter.MzOfInterestFilter);
					}
				}

				IUVSpecDescription uvSpecDescription = specDescription as IUVSpecDescription;

				// UV spectra descriptions don't have the IMsDetails stuff so it's not done here.

				IPSetExtractSpectrum psetSpec = new PSetExtractSpectrumLw(specFilter);
				// The history records the read as a ReadSpectrum step that carries the lightweight
				// request built from the filter.
				IAlgorithmInfo algoInfo = DataObjectsUtility.CreateAlgorithmInfo("ReadSpectrum", 
																					"SpectrumExtraction", 
																					new object[] { psetSpec });

				XYProcessingHistory.CreateAndFillProcessingHistory(algoInfo, specDescription, iSpectrum);
			}
			catch (Exception e)
			{
				BUF.DumpTrace(e);
                throw;
			}
			finally
			{
				Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
			}
		}
        
		/// <summary>
		/// Subtracts a background from each spectrum. It first works out time ranges: slot 0 holds
		/// the MS range and slot 1 the MS/MS range, with rangeArray holding the window before the
		/// peak or the designated range and rangeArray2 the window after the peak; UV uses slot 0
		/// only. Each spectrum with a background source and data then either gets a background read
		/// over those ranges or, for designated spectra, a compatible one from the list, and is
		/// replaced by the subtracted result; all other spectra stay as given.
		/// </summary>
		private ISpectrum[] SubtractBackground(IPSetPeakSpectrumExtraction apseParameters,
						IChromPeak peak, IChromPeak previousPeak, IChromPeak nextPeak,
			            ISpectrum[]                                    spectrumObjects,
                        ISpectrum[]                                    designatedBackgndObjects)
		{
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            ISpectrum[] corrSpectrumObjects = null;
            try
            {
                IRange[] rangeArray = new IRange[2];
                IRange[] rangeArray2 = new IRange[2];
                IRange rangeStart = null;
                IRange rangeEnd = null;
                IMassSpectrum[] massBackgndObjects = null;

                if (m_bMSSpectrum)
                {
                    if ((apseParameters.MsBackgroundSource == BackgroundSourceType.DesignatedSpectrum) ||
                        (apseParameters.MsMsBackgroundSource == BackgroundSourceType.DesignatedSpectrum))
                    {
                        // Entries that are not mass spectra become null in this array.
                        massBackgndObjects = new MassSpectrum[designatedBackgndObjects.Length];
                        for (int index = 0; index < designatedBackgndObjects.Length; index++)
                        {
                            massBackgndObjects[index] = designatedBackgndObjects[index] as IMassSpectrum;
                        }
                    }

                    bool doConvertToChromUnits = false;
                    m_CurrentDelay = 0;
                    m_bDelayUsed = false;
                    // MS delay with an empty device key; this replaces the shared delay state.
                    m_CurrentDelay = m_UnitConverterMgrRef.GetDelay(m_bMSSpectrum, string.Empty, out m_bDelayUsed);

                    // Get the designated back ground. 
                    // Apply the delay.
                    if (apseParameters.MsBackgroundSource == BackgroundSourceType.DesignatedMinMaxTimeRange)
                    {
                        // doConvertToChromUnits is false, so the clone is shifted by
                        // DelayCalculator.Adjust and the caller's range is not moved.
                        IRange range = apseParameters.DesignatedMinMaxTimeRange.Clone();
                        if (doConvertToChromUnits)
                        {
                            m_UnitConverterMgrRef.ConvertToDefChromUnits(m_CurrentDelay, ref range);
                        }
                        else
                        {
                            DelayCalculator.Adjust(m_CurrentDelay, 0, range);
                        }
                        rangeArray[0] = range;
                        rangeArray2[0] = null;
                    }
                    else if ((apseParameters.MsBackgroundSource == BackgroundSourceType.AroundPeak)
                          || (apseParameters.MsBackgroundSource == BackgroundSourceType.PreviousPeakDropToGeneralLocalMinimum)
                          || (apseParameters.MsBackgroundSource == BackgroundSourceType.NextPeakDropToGeneralLocalMinimum))
                    {
                        // The three peak-relative sources give a window before the peak and a
                        // window after it, built from the peak and its neighbours.
                        CalculateRangesForBackground(apseParameters.MsBackgroundSource, peak, previousPeak, nextPeak, out rangeStart, out rangeEnd);
                        rangeArray[0] = rangeStart;
                        rangeArray2[0] = rangeEnd;
                    }

                    // Designated time range for MSMS
                    if (apseParameters.MsMsBackgroundSource == BackgroundSourceType.DesignatedMinMaxTimeRange)
                    {
                        IRange range = apseParameters.DesignatedMinMaxTimeRange.Clone();
                        if (doConvertToChromUnits)
                        {
                            m_UnitConverterMgrRef.ConvertToDefChromUnits(m_CurrentDelay, ref range);
                        }
                        else
                        {
                            DelayCalculator.Adjust(m_CurrentDelay, 0, range);
                        }
                        rangeArray[1] = range;
                        rangeArray2[1] = null;

                    }
                    else if ((apseParameters.MsMsBackgroundSource == BackgroundSourceType.AroundPeak)
                          || (apseParameters.MsMsBackgroundSource == BackgroundSourceType.PreviousPeakDropToGeneralLocalMinimum)
                          || (apseParameters.MsMsBackgroundSource == BackgroundSourceType.NextPeakDropToGeneralLocalMinimum))
                    {
                        // When MS/MS uses the same peak-relative source as MS, the MS ranges are
                        // reused instead of being worked out again.
                        if (apseParameters.MsMsBackgroundSource == apseParameters.MsBackgroundSource)
                        {
                            rangeStart = rangeArray[0];
                            rangeEnd = rangeArray2[0];
                        }
                        else
                        {
                            CalculateRangesForBackground(apseParameters.MsMsBackgroundSource, peak, previousPeak, nextPeak, out rangeStart, out rangeEnd);
                        }

                        rangeArray[1] = rangeStart;
                        rangeArray2[1] = rangeEnd;
                    }
                }
                else // UV
                {
                    if ((apseParameters.UVBackgroundSource != BackgroundSourceType.None) &&
                        (apseParameters.UVBackgroundSource != BackgroundSourceType.None))
                    {
                        CalculateRangesForBackground(apseParameters.UVBackgroundSource, peak, previousPeak, nextPeak, out rangeStart, out rangeEnd);
                        rangeArray[0] = rangeStart;
                        rangeArray2[0] = rangeEnd;
                    }
                }

                IBDASpecFilter bdaSpecFilter;
                corrSpectrumObjects = new ISpectrum[spectrumObjects.Length];
                ISpectrum bkgndSpecObject = null;

                for (int index = 0; index < spectrumObjects.Length; index++)
                {
                    IMassSpecDescription msSpecDescription = null;
                    IMSDetails msDetails = null;
                    int    msStage = 0;
                    int    bkgndIndex = 0;
                    BackgroundSourceType bkgndType = BackgroundSourceType.None;
                    if (m_bMSSpectrum)
                    {

                        msSpecDescription = spectrumObjects[index].Description as IMassSpecDescription;
                        msDetails = msSpecDescription.MSDetails;
                        msStage = msDetails.MSStage;
                        bkgndIndex = msStage - 1; // 0-MS, 1-MSMS
                        bkgndType = apseParameters.MsBackgroundSource;
                        // MS/MS-stage spectra use the MS/MS source; every other stage uses the MS
                        // source.
                        if ((int)MSStageType.MSMS == msStage)
                        {
                            bkgndType = apseParameters.MsMsBackgroundSource;
                        }
                    }
                    else
                    {
                        bkgndIndex = 0;
                        bkgndType = apseParameters.UVBackgroundSource;
                    }

                    // For specific background types we need to extract spectra from the data file
                    // because we can't save YArrays or XArrays with the profile.
                    // In this code we avoid storing data in Yarray profiles.

                    corrSpectrumObjects[index] = spectrumObjects[index];
                    bkgndSpecObject = null;
                    
                    // Empty spectra and spectra whose source is None are passed through unchanged.
                    if ((bkgndType != BackgroundSourceType.None) && (spectrumObjects[index].XYStore.Limits.Count != 0))
                    {
                        if (bkgndType != BackgroundSourceType.DesignatedSpectrum)
                        {

                            // This extracts the original no background subtracted spectrum.
                            // However the scan range has been changed internally,
                            // so create an IPSetExtractSpectrum from the Spectrum Description.
                                                            
                            IPSetExtractSpectrum psetSpectrum = BaseConverter.CreateSpectrumRequest (spectrumObjects[index]);
                            // Rebuilds the request from the spectrum's description and moves its
                            // scan range into default units with the delay, once per request.
                            ConvertUnitsAndAdjustDelay(ref psetSpectrum);
                            bdaSpecFilter = BaseConverter.ConvertPSetSpectrumNoClone(psetSpectrum);
                            
							IBDASpecData[] bkgndSpecArray = m_BaseDataAccessRef.ReadSpectrum(bdaSpecFilter, rangeArray[bkgndIndex], rangeArray2[bkgndIndex]);
							
							// Exactly one background spectrum must be read for the filter and
							// ranges.
							if (bkgndSpecArray.Length != 1)
							{
								throw new ArgumentException(Resources.Background_Spectra_For_Spectrum_Filter);
							}

                            IPSetRangeCollection psetTimeRangeCollection = new PSetTimeRangeCollection();
                            if (rangeArray[bkgndIndex] != null)
                            {
                                psetTimeRangeCollection.Ranges.Add(rangeArray[bkgndIndex]);
                            }

                            if (rangeArray2[bkgndIndex] != null)
                            {
                                psetTimeRangeCollection.Ranges.Add(rangeArray2[bkgndIndex]);
                            }

                            bool skipEmptySpectra = true;
                            // An empty background is skipped, which leaves the spectrum
                            // unsubtracted.
                            ISpectrum[] bkgndSpectrumObjects = GetFinalSpectrumObjects(bkgndSpecArray, skipEmptySpectra);
                            if ((bkgndSpectrumObjects != null) && (bkgndSpectrumObjects.Length > 0))
                            {
                                bkgndSpecObject = bkgndSpectrumObjects[0];
                            }
                        }
                        else
                        {
                            if (!m_bMSSpectrum)
                            {
                                // Designated background spectra are supported only for MS.
                                throw new NotSupportedException(Resources.Designated_Background_Spectra_Subtraction_Not_Supported_For_UV);
                            }

                            IMassSpectrum massSpecObject = spectrumObjects[index] as IMassSpectrum;
                            if (massSpecObject != null)
                            {
                                // CompatibleSpectrum picks a background from the designated list;
                                // if none is found, a user message error is raised.
                                bkgndSpecObject = massSpecObject.CompatibleSpectrum(massBackgndObjects);
                                if (bkgndSpecObject == null)
                                {
                                     BUF.ThrowUserMessageError(BaseDataAccessMessages.CompatibleBackgroundSpectrumNotFound, 
                                                                new object[] { massSpecObject.Title } );
                                }
                                
                                IMassSpecDescription bkgndSpecDescription = bkgndSpecObject.Description as IMassSpecDescription;
                                // A background whose scan type is MS/MS is not subtracted.
                                if (BaseUtilities.IsScanTypeMSMS(bkgndSpecDescription.MSDetails.MSScanType))
                                {
                                    bkgndSpecObject = null;
                                }
                            }
                            else
                            {
                                throw new NotSupportedException(Resources.Non_MS_Type_Spectra_Subtraction_Not_Supported);
                            }
                        }

                        if (bkgndSpecObject != null)
                        {
                            corrSpectrumObjects[index] = CallSubtract(spectrumObjects[index], bkgndSpecObject);
                        }
                    }
                }
                return corrSpectrumObjects;
			}
			catch (Exception e)
			{
				BUF.DumpTrace(e);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
		}


		/// <summary>
		/// Returns the spectrum itself unless both spectra are non-null and hold points. In that
		/// case the 2D math object, after taking the data access's min-point-spacing setting,
		/// subtracts the background in MS or non-MS mode, and the as cast turns a result that is
		/// not a spectrum into null.
		/// </summary>
		private ISpectrum CallSubtract(ISpectrum specObject, ISpectrum backgroundObject)
		{
			Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

			ISpectrum subtractedSpecObject = null;

			try
			{
                subtractedSpecObject = specObject;

                if (specObject != null && backgroundObject != null &&
                    specObject.Limits.Count != 0 && backgroundObject.Limits.Count != 0)
                {
                    bool isMSType = true;
                    if (!m_bMSSpectrum)
                    {
    					isMSType = false;
                    }

                    ObjMath2D objMath2D = this.m_ObjMath2D as ObjMath2D;
                    if (objMath2D != null)
                    {
                        BDADataAccess bdaDataAccess = this.m_BaseDataAccessRef as BDADataAccess;
                        if (bdaDataAccess != null)
                        {
                            objMath2D.UseInstrumentDependentMinPointSpacing = bdaDataAccess.UseInstrumentDependentMinPointSpacing;
                        }
                    }

                    subtractedSpecObject = m_ObjMath2D.Subtract(specObject, backgroundObject, isMSType) as ISpectrum;
                }
			}
			finally
			{
				Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
			}

			return subtractedSpecObject;
		}

		/// <summary>
		/// Works out background time windows around a peak. The start window (AroundPeak or
		/// NextPeakDropToGeneralLocalMinimum) ends at the forced start time and begins one peak
		/// width before the comparison start, clamped at 0 and no earlier than the previous peak's
		/// baseline end or end X. The end window (AroundPeak or
		/// PreviousPeakDropToGeneralLocalMinimum) begins at the comparison end and reaches one
		/// width past the forced end, but no later than the next peak's extended start or start X.
		/// Without a width, each window uses the peak's own times.
		/// </summary>
		private void CalculateRangesForBackground(BackgroundSourceType   backgroundType, 
												  IChromPeak             peak,      
												  IChromPeak             previousPeak,
												  IChromPeak             nextPeak,
													 out IRange          startRange, 
													 out IRange          endRange)
		{
			startRange = null;
			endRange = null;

			double startTimeForced = 0;
			double endTimeForced = 0;
			double compStartTime = 0;
			double compEndTime = 0;
			double peakWidth = 0;

			double peakExtendedBeginTime = -1;
			double peakExtendedEndTime = -1;
			double peakBaselineStartTime = -1;
			double peakBaselineEndTime = -1;

			// peak must implement IResultAttributes; attributes it lacks stay at -1, and the width
			// at 0, which selects the fallbacks below.
			IResultAttributes resultAttributes = peak as IResultAttributes;

			// Get attributes from the peak.
			if (resultAttributes.HasValue(ResultAttribute.OriginalPeakWidth))
			{
				peakWidth = peak.Width;
			}
			if (resultAttributes.HasValue(ResultAttribute.PeakExtendedStartTime))
			{
				peakExtendedBeginTime = (double)resultAttributes.Value(ResultAttribute.PeakExtendedStartTime);
			}
			if (resultAttributes.HasValue(ResultAttribute.PeakExtendedEndTime))
			{
				peakExtendedEndTime = (double)resultAttributes.Value(ResultAttribute.PeakExtendedEndTime);
			}
			if (resultAttributes.HasValue(ResultAttribute.PeakBaselineStartTime))
			{
				peakBaselineStartTime = (double)resultAttributes.Value(ResultAttribute.PeakBaselineStartTime);
			}
			if (resultAttributes.HasValue(ResultAttribute.PeakBaselineEndTime))
			{
				peakBaselineEndTime = (double)resultAttributes.Value(ResultAttribute.PeakBaselineEndTime);
			}

			if (backgroundType == BackgroundSourceType.AroundPeak || backgroundType == BackgroundSourceType.NextPeakDropToGeneralLocalMinimum)
			{
				// Without both extended times, the peak's StartX serves as both comparison start
				// and forced start; otherwise the extended start and extended end fill them.
				if (peakExtendedBeginTime < 0 || peakExtendedEndTime < 0)
				{
					double rangeID = peak.StartX;
					compStartTime = rangeID;
					startTimeForced = rangeID;
				}
				else if (peakExtendedBeginTime >= 0 && peakExtendedEndTime >= 0 )
				{
                    compStartTime = peakExtendedBeginTime;
                    startTimeForced = peakExtendedEndTime;
				}
                if(peakWidth > 0)
                    {
                         // For example, compStartTime 5.0, width 0.4 and a previous peak ending at
                         // 4.8 give max(4.6, 4.8) = 4.8, so the start window runs from 4.8 to
                         // startTimeForced.
                         double rangeID = compStartTime - peakWidth;
                         if (rangeID < 0)
                        {
                              rangeID = 0;
                        }

                             double end = rangeID;
                             if (previousPeak != null)
                             {
                                   resultAttributes = previousPeak as IResultAttributes;
                                  double prevPeakBaselineEndTime = -1;
                                  if (resultAttributes.HasValue(ResultAttribute.PeakBaselineEndTime))
                                  {
                                      prevPeakBaselineEndTime = (double)resultAttributes.Value(ResultAttribute.PeakBaselineEndTime);
                                  }

                                  if (prevPeakBaselineEndTime < 0)
                                  {
                                      end = previousPeak.EndX; // peak end time
                                  }
                                  else if (prevPeakBaselineEndTime >= 0)
                                  {
                                     end = prevPeakBaselineEndTime;
                                  }
                              }

                             double generalLocalMinimumStart = Math.Max(rangeID, end);
                             startRange = new MinMaxRange(generalLocalMinimumStart, startTimeForced);
                        }
                else
                {
                    startRange = new MinMaxRange(compStartTime, startTimeForced );
                }
 			}

			if ( (backgroundType == BackgroundSourceType.AroundPeak) ||
				 (backgroundType == BackgroundSourceType.PreviousPeakDropToGeneralLocalMinimum))
			{
				// Without both baseline times, the peak's EndX serves as both comparison end and
				// forced end; otherwise the baseline start and end fill them.
				if (peakBaselineStartTime < 0 || peakBaselineEndTime < 0)
				{
                    double rangeID = peak.EndX;
                    compEndTime = rangeID;
                    endTimeForced = rangeID;
				}
				else if (peakBaselineStartTime >= 0 && peakBaselineEndTime >= 0)
				{
                    compEndTime = peakBaselineStartTime;
                    endTimeForced = peakBaselineEndTime;
				}

                if (peakWidth > 0 )
                {
                    // For example, endTimeForced 6.0, width 0.4 and a next peak starting at 6.2
                    // give min(6.4, 6.2) = 6.2, so the end window runs from compEndTime to 6.2.
                    double rangeID = endTimeForced + peakWidth;
                    double end = rangeID;
                    if (nextPeak != null) 
                    {
                        resultAttributes = nextPeak as IResultAttributes;
                        if (resultAttributes.HasValue(ResultAttribute.PeakExtendedStartTime))
                        {
                            peakExtendedBeginTime = (double)resultAttributes.Value(ResultAttribute.PeakExtendedStartTime);
                        }

                        if (peakExtendedBeginTime < 0)
                        {
                            end = nextPeak.StartX; // Set to next peak start on comparison time axis.
                        }
                        else if (peakExtendedBeginTime >= 0)
                        {
                            end = peakExtendedBeginTime;
                        }
                     }

                    double generalLocalMinimumEnd = Math.Min(rangeID, end);
                    endRange = new MinMaxRange(compEndTime, generalLocalMinimumEnd);
                }
                else
                {
                    endRange = new MinMaxRange(compEndTime, endTimeForced);
                }
            }


            // Each window that was produced is tagged as minutes with the converter's precision.
            if (startRange != null)
            {
                m_UnitConverterMgrRef.SetUnitsPrecisionAndType(ref startRange, DataUnit.Minutes, DataValueType.Actual);
            }

            if (endRange != null)
            {
                m_UnitConverterMgrRef.SetUnitsPrecisionAndType(ref endRange, DataUnit.Minutes, DataValueType.Actual);
            }
		}

		/// <summary>
		/// Validates the request, then returns a clone of the filter held by a lightweight request,
		/// or builds a new filter for any other request type.
		/// </summary>
		internal IBDASpecFilter GetSpecFilter(IPSetExtractSpectrum psetSpectrum)
		{
			try
			{
				Validate(psetSpectrum);
				PSetExtractSpectrumLw psetExtractSpecLw = psetSpectrum as PSetExtractSpectrumLw;
				IBDASpecFilter bdaSpecFilter;

				if (psetExtractSpecLw != null)
				{
					bdaSpecFilter = psetExtractSpecLw.BDASpecFilter;
					return bdaSpecFilter.Clone();
				}
				else
				{
					return ConvertToBdaSpecFilter(psetSpectrum);
				}
			}
			catch (Exception e)
			{
				BUF.DumpTraceWithStack(e);
                throw;
			}
        }

        /// <summary>
        /// Converts a request's scan range into default chromatogram units and shifts it by the
        /// current device delay, then marks a concrete PSetExtractSpectrum as converted so that a
        /// second call does nothing. Other request types carry no flag and are converted on every
        /// call. This also replaces the shared delay state.
        /// </summary>
        private void ConvertUnitsAndAdjustDelay(ref  IPSetExtractSpectrum psetSpectrumClone)
        {
            PSetExtractSpectrum psetSpectrum = psetSpectrumClone as PSetExtractSpectrum;

            if (psetSpectrum != null)
            {
                if (psetSpectrum.ConvertedToStdUnits == true)
                {
                    return; // Skip it.
                }
            }

            // UV requests key the delay by device name plus ordinal; MS uses an empty key.
            string deviceName = string.Empty;
            if (m_bMSSpectrum == false)
            {
                deviceName = psetSpectrumClone.UVDeviceName + psetSpectrumClone.OrdinalNumber.ToString();
            }

            m_CurrentDelay = 0;
            m_bDelayUsed = false;
            m_CurrentDelay = m_UnitConverterMgrRef.GetDelay(m_bMSSpectrum, deviceName, out m_bDelayUsed);
            RangeCollection range = psetSpectrumClone.ScanRange;
            m_UnitConverterMgrRef.ConvertToDefChromUnits(m_CurrentDelay, ref range);
            // The shift through DelayCalculator.Adjust happens only when the converter reports the
            // delay as in use.
            if (m_bDelayUsed)
            {
                DelayCalculator.Adjust(m_CurrentDelay, 0, DataUnit.Minutes, range);
            }
            psetSpectrumClone.ScanRange = range;
            if (psetSpectrum != null)
            {
                psetSpectrum.ConvertedToStdUnits = true;
            }
        }

        /// <summary>
        /// Returns the delay for a device without touching the shared delay fields, or 0 when the
        /// converter reports no delay in use; the device key is built only for UV, following
        /// m_bMSSpectrum as the last read left it.
        /// </summary>
        internal double GetCurrentChromXDelay(string deviceName, long ordinalNumber)
        {
            string deviceKey = string.Empty;
            if (m_bMSSpectrum == false)
            {
                deviceKey = deviceName + ordinalNumber.ToString();
            }

            double delay = 0;
            bool   isDelayUsed = false;

            delay = m_UnitConverterMgrRef.GetDelay(m_bMSSpectrum, deviceKey, out isDelayUsed);

            if (isDelayUsed == false)
            {
                delay = 0;
            }

            return delay;
        }

        /// <summary>
        /// Brings a peak into minutes and shifts it by the device delay: units other than minutes
        /// are converted with the delay passed in, and the peak is shifted when the delay is in
        /// use. Null peaks are ignored. This also replaces the shared delay state.
        /// </summary>
        internal void ConvertToInternalChromUnitsAndDelay(ref IChromPeak peak, DataUnit dataUnit, string deviceName, long ordinalNumber)
        {
            if (peak == null)
            {
                return;
            }

            string deviceKey = string.Empty;
            if (m_bMSSpectrum == false)
            {
                deviceKey = deviceName + ordinalNumber.ToString();
            }

            m_CurrentDelay = 0;
            m_bDelayUsed = false;
            m_CurrentDelay = m_UnitConverterMgrRef.GetDelay(m_bMSSpectrum, deviceKey, out m_bDelayUsed);

            if (dataUnit != DataUnit.Minutes)
            {
                m_UnitConverterMgrRef.ConvertToDefChromUnits(m_CurrentDelay, ref peak);
            }

            if (m_bDelayUsed == true)
            {
                peak.AdjustPeakDelay(m_CurrentDelay, 0);
            }
        }

		private DrawingMode GetSpectrumDrawingMode(MSStorageMode msStorageMode)
		{
			if (msStorageMode == MSStorageMode.ProfileSpectrum)
			{
				return DrawingMode.Line;
			}
			else
			{
				return DrawingMode.Stick;
			}
		}

		/// <summary>
		/// Filter checks: null throws ArgumentNullException, an unspecified scan type or unassigned
		/// polarity throws InvalidDataException, and a spectrum type other than Mass, Tof or UV
		/// throws ArgumentException.
		/// </summary>
		private void Validate(IBDASpecFilter specFilter)
		{
            if (specFilter == null)
            {
                throw new ArgumentNullException(Resources.PSetExtractSpectrum_Object);
            }

            if (specFilter.MSScanTypeFilter == MSScanType.Unspecified)
			{
				throw new System.IO.InvalidDataException(BUF.FormatMessageString("ScanType_Unspecified", null));
			}

			if ((IonPolarity.Unassigned == specFilter.IonPolarityFilter))
			{
				throw new System.IO.InvalidDataException(BUF.FormatMessageString("Ionpolarity_Unassigned", null));
			}

			if (SpecType.Mass != specFilter.SpectrumType &&
				SpecType.Tof  != specFilter.SpectrumType &&
				SpecType.UV   != specFilter.SpectrumType)
			{
				throw new ArgumentException(Resources.Spec_Type_Cannot_Be_Unspecified);
			}
		}
        
		/// <summary>
		/// Request checks: it must be non-null, pass its own parameter validation, have its scan
		/// type and polarity set, and have spectrum type Mass, Tof or UV.
		/// </summary>
		private void Validate(IPSetExtractSpectrum psetSpectrum)
		{
            if (psetSpectrum == null)
            {
                throw new ArgumentNullException(Resources.PSetExtractSpectrum_Object);
            }

			// The request must also be an IParameter, otherwise the cast throws.
			if (((IParameter)psetSpectrum).Validate() == false)
			{
				string msg = Resources.PSetExtractSpectrum;
				// The resource text is a format string that takes the invalid-object message as
				// its argument.
				throw new ArgumentException(string.Format(CultureInfo.CurrentUICulture, msg, ERR_PSET_SPEC_NV));
			}

			if (psetSpectrum.MSScanTypeFilter == MSScanType.Unspecified)
			{
				throw new System.IO.InvalidDataException(BUF.FormatMessageString("ScanType_Unspecified", null));
			}

			if ((IonPolarity.Unassigned == psetSpectrum.IonPolarityFilter))
			{
				throw new System.IO.InvalidDataException(BUF.FormatMessageString("Ionpolarity_Unassigned", null));
			}

			if (SpecType.Mass != psetSpectrum.SpectrumType &&
				SpecType.Tof  != psetSpectrum.SpectrumType &&
				SpecType.UV   != psetSpectrum.SpectrumType)
			{
				throw new ArgumentException(Resources.Spec_Type_Cannot_Be_Unspecified);
			}
		}

        /// <summary>
        /// Peak extraction checks: parameters and chromatogram must be set, and when either MS or
        /// MS/MS uses a designated spectrum, the background array and each of its entries must be
        /// non-null; an empty array passes.
        /// </summary>
        private void Validate(IPSetPeakSpectrumExtraction apseParameters, IChromatogram sourceChromatogram, ISpectrum[] backgroundSpectrumArr)
        {
            if (apseParameters == null)
            {
                throw new ArgumentNullException(Resources.APSE_Parameters);
            }
            if (sourceChromatogram == null)
            {
                throw new ArgumentNullException(Resources.Source_Chromatogram);
            }
            if ((apseParameters.MsBackgroundSource == BackgroundSourceType.DesignatedSpectrum) ||
                (apseParameters.MsMsBackgroundSource == BackgroundSourceType.DesignatedSpectrum))
            {
                if (backgroundSpectrumArr == null)
                {
                    throw new ArgumentNullException(ERR_BACKGND_NV);
                }
                for (int index = 0; index < backgroundSpectrumArr.Length; index++)
                {
                    if (backgroundSpectrumArr[index] == null)
                    {
                        throw new ArgumentNullException(ERR_BACKGND_NV);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Saves a user Tof calibration. With spectra, each spectrum is turned back into a request,
        /// its scan range converted and delayed, and a filter carrying the spectrum's scan method
        /// number is built, so the calibration is saved against those filters. Without spectra it
        /// is saved for the calibration's ion polarity. A null calibration or any null spectrum
        /// throws.
        /// </summary>
        internal void SaveUserCalibration(ISpectrum[] specArray, IPSetTofCalibration psetTofCalib)
        {
            IBDASpecFilter[] bdaSpecFilterArray = null;

			if (psetTofCalib == null)
			{
				throw new ArgumentNullException(Resources.PSetTofCalibration);
			}

            // The calibration must be the concrete PSetTofCalibration, since its inner calibration
            // is what gets saved.
            PSetTofCalibration psetTofCalibLw = psetTofCalib as PSetTofCalibration;

            WtcCalibration wtcCalibration = psetTofCalibLw.InnerCalibration;

            if (specArray != null)
            {
                int arrayLen = specArray.Length;
                IBDASpecFilter bdaSpecFilter = null;

                bdaSpecFilterArray = new IBDASpecFilter[arrayLen];
                BDASpecFilter bdaSpecFilterLw = null;

                for (int index = 0; index < arrayLen; index++)
                {
                    ISpectrum spec = specArray[index];
                    if (spec == null)
                    {
                        throw new ArgumentNullException(Resources.Spectrum_Objects_Cannot_Be_Null);
                    }
                    IPSetExtractSpectrum psetSpectrum = BaseConverter.CreateSpectrumRequest(spec);
                    ConvertUnitsAndAdjustDelay(ref psetSpectrum);
                    bdaSpecFilter = BaseConverter.ConvertPSetSpectrumNoClone(psetSpectrum);
                    bdaSpecFilterLw = bdaSpecFilter as BDASpecFilter;
                    // The scan method number from the spectrum's description is copied onto the
                    // concrete filter.
                    bdaSpecFilterLw.ScanMethodNumber = spec.Description.ScanMethodNumber;
                    bdaSpecFilterArray[index] = bdaSpecFilter;
                }
                m_BaseDataAccessRef.SaveUserCalibration(wtcCalibration, bdaSpecFilterArray);
            }
            else
            {
                m_BaseDataAccessRef.SaveUserCalibration(wtcCalibration, psetTofCalib.IonPolarity);
            }
        }

        #region Public Properties
		/// <summary>
		/// Metadata attached to every spectrum created after it is set; Close clears it.
		/// </summary>
		public IAcqMetaData AcquisitionMetaData
		{
			get
			{
				return m_AcqMetaDataRef;
			}
			set
			{
				m_AcqMetaDataRef = value;
			}
		}
        #endregion
	}
}
