/*
 * Records the data that LC device drivers acquire into an existing .D directory. Open checks that
 * the .D directory and its AcqData subfolder exist and creates the DevicesManager that is shared
 * by every device written through this instance. For each device, the driver calls StartDevice or
 * StartRCDevice, then the Add methods, then one of the End methods. StartDevice and StartRCDevice
 * store the device identity and clear its stored-data flags. The Add methods create a
 * SignalDirectory or SpectrumScanDirectory the first time they need one and set a bit for each
 * kind of data written. The End methods register the device with the manager, write the manager,
 * and close and release the per-device directories; Close then closes the manager.
 */
using System.Runtime.InteropServices;
using Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace;
using System.IO;
using System;
using Agilent.MassSpectrometry.Acquisition.Properties;
using Agilent.MassSpectrometry.LCMSAcquisition;


namespace Agilent.MassSpectrometry.Acquisition
{
	/// <summary>
	/// ILCDataWriter interface provides methods to write the data (chromatograms and spectra)
	/// acquired by the LC devices to the .D directory.
	/// This .D directory is used by other LC applications to visualize the acquired data
    /// The class LCDataWriter implements the ILCDataWriter interface and can be used by LC drivers to
    /// write the acquired data and can be used concurrently by multiple drivers in the same process.
    /// It is important to note that the methods of LCDataWriter COM interface should be called from
    /// lower apartment driver threads rather than UI thread.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[GuidAttribute(LCDataWriter.ClassId)]//Guid : Globally Unique Identifier
	[ComVisible(true)]
    public sealed class LCDataWriter : ILCDataWriter
	{
		#region ILCDataWriter Members

		//class Id that identifies this COM Object's class.
		internal const string ClassId = "B7FFE4E6-185D-4f86-8DB6-3A85FCDC544D";

		/// <summary>
		/// Trace module key that the constructor registers before its first Entry trace.
		/// </summary>
		private const string TRACEKEY_LCDATAWRITER = "LCDW";

		/// <summary>
		/// Number of devices started using.
		/// This is used to identify unique device file names.
		/// For the next device of the same type, the number of devices count is incremented.
		/// because of this, every device file will have a unique name.
		/// </summary>
		private int		m_NumOfDevices;

		/// <summary>
		/// Devices Manager instance
		/// </summary>
		private DevicesManager m_DevicesMgr;

		/// <summary>
		/// Device Type
		/// </summary>
		private int	 m_DeviceType;

		/// <summary>
		/// Signal Directory Instance
		/// </summary>
		private SignalDirectory m_SignalDirectory;

		/// <summary>
		/// Spectra/Scans Directory Instance
		/// </summary>
		private SpectrumScanDirectory m_SpectraScanDirectory;

		/// <summary>
		/// Path of the .D directory
		/// </summary>
		private string m_DataFileName;

		/// <summary>
		/// The AcqData directory within the .D directory
		/// </summary>
		private string m_AcqDataDir;

		/// <summary>
		/// Driver .xml file name
		/// </summary>
		private string m_DeviceXMLFile;

		/// <summary>
		/// Device Name
		/// </summary>
		private string m_DeviceName;

		/// <summary>
		/// Device Model Number
		/// </summary>
		private string m_ModelNumber;

		/// <summary>
		/// ordinal number
		/// </summary>
		private int m_OrdinalNumber;

		/// <summary>
		/// serial number
		/// </summary>
		private string m_SerialNumber;

		/// <summary>
		/// DataType e.g. Chromatogram, Signals and/or Scans, Spectra
		/// </summary>
		private int m_StoredDataTypeFlag;
        
        /// <summary>
        /// Defaults to the Agilent vendor. StartDevice and StartRCDevice do not reset it, so a
        /// value passed to SetDeviceVendor stays in effect for later devices on the same instance.
        /// </summary>
        private int m_VenderId = (int)VENDOR_ID.VENDOR_ID_AGILENT;
        /// <summary>
        /// Driver and firmware versions are empty until their setters are called. Each Start call
        /// resets them to empty, and each End call passes them to AddDevice, so they must be set
        /// between a Start call and the matching End call.
        /// </summary>
        private String m_DriverVersion = String.Empty;
        private String m_FirmwareVersion = String.Empty;
		
        /// <summary>
		/// default constructor
		/// </summary>
		public LCDataWriter()
		{
			// Every public method uses the same wrapper: trace Entry, do the work, trace and
			// rethrow or wrap on failure, and trace Exit in finally so each Entry is paired with
			// an Exit.
			try
			{
				// Registers the module key before the Entry call below so that this instance's
				// traces carry the LCDW key.
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TR_SET_MODULE(TRACEKEY_LCDATAWRITER);
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS,"LCDataWriter::LCDataWriter");

				// No directories are open at construction; the Add methods create them on demand.
				// m_DevicesMgr stays null until Open runs, so calling a Start method first fails
				// its null check.
				m_NumOfDevices = 0;
				m_SignalDirectory = null;
				m_SpectraScanDirectory = null;
			}
			catch(Exception ex)
			{
				// A plain throw rethrows the original exception with its stack trace intact.
				TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "" ,"Exception:- " + ex.Message);				
				throw;
			}

			finally
			{
				TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS,"LCDataWriter::LCDataWriter");
			}
		}

		/// <summary>
		/// Prepares a device identified by a numeric type ID. Open must already have run. Data
		/// added afterwards, and the End call, use the identity stored here.
		/// </summary>
		void ILCDataWriter.StartDevice(string DeviceName, string ModelNumber, int OrdinalNumber, string SerialNumber, int DeviceTypeID)		
		{
			try
			{

				TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.StartDevice");

				// If Open has not run, this throws a NullReferenceException. The first catch below
				// logs it and rethrows it unchanged instead of wrapping it.
				if (null == m_DevicesMgr)
				{
					throw new System.NullReferenceException(Resources.IDS_DEVICE_MGR_NULL);
				}

				m_DeviceName = DeviceName;
				m_ModelNumber = ModelNumber;
				m_OrdinalNumber = OrdinalNumber;
				m_SerialNumber = SerialNumber;
				// Numeric IDs without a matching DeviceGUID case pass through unchanged, so this
				// step does not reject unknown IDs.
				m_DeviceType = GetDeviceType(DeviceTypeID);
				// Clears the data-type bits so the next End call reports only the data written for
				// this device, not bits left over from the previous device.
				m_StoredDataTypeFlag = (int)LCDataType.eNone;
                // Versions from an earlier device are cleared here, so the setters must be called
                // after Start.
                m_DriverVersion = string.Empty;
                m_FirmwareVersion = string.Empty;
			}
			catch(NullReferenceException ex)
			    {
				    TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "" ,"Exception:- " + ex.Message);
				    throw;
			    }
			
			catch
			    {
				    // The name and ordinal are joined with no separator: name "Pump", ordinal 1
				    // and model "M" give 'Pump1(M)'.
				    TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS ,"","Exception:- " + Resources.IDS_START_DEVICE_FAILED	+ " " + Resources.IDS_FOR_DEVICE 
					    + " '" + DeviceName + OrdinalNumber + "(" + ModelNumber + ")'");
				    // Only this message reaches the caller. The original exception's type and
				    // stack are not kept.
				    throw new System.Exception(
					    Resources.IDS_START_DEVICE_FAILED	+ " " + Resources.IDS_FOR_DEVICE + " '" + DeviceName + OrdinalNumber + "(" + ModelNumber + ")'"
					    );
			    }
			
			finally
			{TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.StartDevice");}
		}

        /// <summary>
        /// StartRCDevice
        /// </summary>
        void ILCDataWriter.StartRCDevice(string DeviceName, string ModelNumber, int OrdinalNumber, string SerialNumber)
        {
            // Same sequence as StartDevice, except that the device type comes from the device name
            // through GetRCDeviceType.
            try
            {

                TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "ILCDataWriter.StartRCDevice");

                if (null == m_DevicesMgr)
                {
                    throw new System.NullReferenceException(Resources.IDS_DEVICE_MGR_NULL);
                }

                m_DeviceName = DeviceName;
                m_ModelNumber = ModelNumber;
                m_OrdinalNumber = OrdinalNumber;
                m_SerialNumber = SerialNumber;
                // An unrecognised name throws InvalidOperationException here. The bare catch below
                // turns it into the generic start-failed exception.
                m_DeviceType = GetRCDeviceType(DeviceName);
                m_StoredDataTypeFlag = (int)LCDataType.eNone;
                m_DriverVersion = string.Empty;
                m_FirmwareVersion = string.Empty;
            }
            catch (NullReferenceException ex)
            {
                TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "", "Exception:- " + ex.Message);
                throw;
            }

            catch
            {
                TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "", "Exception:- " + Resources.IDS_START_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE
                    + " '" + DeviceName + OrdinalNumber + "(" + ModelNumber + ")'");
                throw new System.Exception(
                    Resources.IDS_START_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " '" + DeviceName + OrdinalNumber + "(" + ModelNumber + ")'"
                    );
            }

            finally
            { TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "ILCDataWriter.StartDevice"); }
        }

        /// <summary>
        /// Writes one evenly spaced trace: the X value of point i is XStart + i * XDelta, and
        /// YArray gives the Y values. AddChromatogram and AddSignal share one SignalDirectory per
        /// device and differ only in the data-type tag and the flag bit they set.
        /// </summary>
        void ILCDataWriter.AddChromatogram(string Name, string Description, double XStart, double XDelta, string YAxisLabel, double[] YArray)
		{
			try
			{

				TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.AddChromatogram");

				// Created lazily on the first AddChromatogram or AddSignal after a Start. The End
				// methods set it back to null, so the next device gets its own directory.
				if (m_SignalDirectory == null)
				{
					// Asks the manager for the ID of this name and ordinal. If Open has not run,
					// m_DevicesMgr is null and the resulting exception is wrapped by the catch
					// below.
					m_NumOfDevices = m_DevicesMgr.GetDeviceID(m_DeviceName, m_OrdinalNumber);

					// Built under the AcqData path that Open stored, so Open must succeed first.
					m_SignalDirectory = new Agilent.MassSpectrometry.Acquisition.SignalDirectory(m_AcqDataDir);
					m_SignalDirectory.SetDeviceInfo(
						m_DeviceName, 
						m_OrdinalNumber, 
						m_NumOfDevices
						);
				}
			
				// The LC_SIGNAL_CHROMATOGRAM tag is what sets this trace apart from one written by
				// AddSignal.
				m_SignalDirectory.AddSignal(
					Name, 
					Description, 
					(int)LCMSAcqConstants.LC_DATA_TYPE.LC_SIGNAL_CHROMATOGRAM, 
					XStart, 
					XDelta,
					YAxisLabel, 
					YArray);

				// OR-ing makes repeated adds harmless: the eChromatogram bit is set once and stays
				// set until the next Start.
				m_StoredDataTypeFlag |= (int)LCDataType.eChromatogram;

            }
			catch(Exception ex)
				{
					TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "" ,"Exception:- " + Resources.IDS_ADD_CHROMATOGRAM_FAILED + " '" + Name + ": " + Description + "' "
					+ Resources.IDS_FOR_DEVICE + " '" + m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber + ")'");
					// Any failure, including the lazy setup above, comes out as a generic
					// exception naming the trace ("Name: Description") and the device.
					throw new System.Exception(
						Resources.IDS_ADD_CHROMATOGRAM_FAILED + " '" + Name + ": " + Description + "' " + Resources.IDS_FOR_DEVICE + " '" + m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber + ")'"					
						);
				}			
			finally
			{TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.AddChromatogram");}
		}

        /// <summary>
        /// Same path as AddChromatogram, but the trace is tagged LC_SIGNAL_NORMAL and the eSignal
        /// bit is set.
        /// </summary>
        void ILCDataWriter.AddSignal(string Name, string Description, double XStart, double XDelta, string YAxisLabel, double[] YArray)
		{
			try
			{

				TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.AddSignal");

				// Shares the lazily created SignalDirectory with AddChromatogram, so both kinds of
				// trace from one device go to the same directory.
				if (m_SignalDirectory == null)
				{
					m_NumOfDevices = m_DevicesMgr.GetDeviceID(m_DeviceName, m_OrdinalNumber);

					m_SignalDirectory = new Agilent.MassSpectrometry.Acquisition.SignalDirectory(m_AcqDataDir);
					m_SignalDirectory.SetDeviceInfo(
						m_DeviceName, 
						m_OrdinalNumber, 
						m_NumOfDevices
						);
				}

			
				// Data written here is recorded in the device entry only because the eSignal bit
				// is set after this call succeeds.
				m_SignalDirectory.AddSignal(
					Name,
					Description,
					(int) LCMSAcqConstants.LC_DATA_TYPE.LC_SIGNAL_NORMAL, 
					XStart, 
					XDelta,
					YAxisLabel, 
					YArray);

				// If AddSignal above throws, this line is skipped and the bit is left unchanged.
				m_StoredDataTypeFlag |= (int)LCDataType.eSignal;

			}
			catch(Exception ex)
				{
					TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "" ,"Exception:- " + Resources.IDS_ADD_SIGNAL_FAILED
						+ " '" + Name + ": " + Description + "' " + Resources.IDS_FOR_DEVICE + " '" + m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber + ")'");
					throw new System.Exception(
						Resources.IDS_ADD_SIGNAL_FAILED
						+ " '" + Name + ": " + Description + "' " + Resources.IDS_FOR_DEVICE + " '" + m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber + ")'"
						);
				}			
			finally
			{TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.AddSignal");}
		}

        /// <summary>
        /// Writes one spectrum, taken at ScanTime, with its first point at XStart and evenly spaced
        /// points given by YArray. Spectra go to a separate SpectrumScanDirectory, created lazily
        /// in the same way as the signal directory.
        /// </summary>
        void ILCDataWriter.AddSpectrum(double ScanTime, double SamplingPeriod, double XStart, double[] YArray)
		{
			try
			{
				TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.AddSpectrum");

				if (m_SpectraScanDirectory == null)
				{
					// The device ID is looked up again here and overwrites m_NumOfDevices, because
					// spectra may be the first data written for a device.
					m_NumOfDevices = m_DevicesMgr.GetDeviceID(m_DeviceName, m_OrdinalNumber);

					m_SpectraScanDirectory = new Agilent.MassSpectrometry.Acquisition.SpectrumScanDirectory(m_AcqDataDir);
					m_SpectraScanDirectory.SetDeviceInfo(
						m_DeviceName, 
						m_OrdinalNumber, 
						m_NumOfDevices
						);
				}

				m_SpectraScanDirectory.AddSpectrum(
					ScanTime,
					SamplingPeriod,
					XStart,
					YArray);

                // After, for example, one chromatogram and one spectrum, both the eChromatogram
                // and eSpectrum bits are set.
                m_StoredDataTypeFlag |= (int)LCDataType.eSpectrum;
                // Traces the accumulated flag value after each spectrum.
                string msg =  string.Format("m_StoredDataTypeFlag is {0}", m_StoredDataTypeFlag);
                TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "ILCDataWriter.AddSpectrum", msg);

			}
			catch(Exception ex)
			{
				TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "" ,"Exception:- " + Resources.IDS_ADD_SPECTRUM_FAILED
					+ " " + Resources.IDS_FOR_DEVICE + " '" + m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber + ")'");
				throw new System.Exception(
					Resources.IDS_ADD_SPECTRUM_FAILED
					+ " " + Resources.IDS_FOR_DEVICE + " '" + m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber + ")'"
					);
			}			
			finally
			{TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.AddSpectrum");}
		}

        /// <summary>
        /// Finishes the current device. The device is first registered with the manager, using the
        /// flags and versions collected since Start, and the manager is written. Both per-device
        /// directories are then closed and set to null.
        /// </summary>
        void ILCDataWriter.EndDevice()
		{

			try
			{
				TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS ,"ILCDataWriter.EndDevice");

				//Add to Devices.xml.
                m_DevicesMgr.AddDevice(m_DeviceName, m_ModelNumber, m_OrdinalNumber, m_SerialNumber, m_DeviceType,
                    m_StoredDataTypeFlag, 0, m_VenderId,m_DriverVersion,m_FirmwareVersion);
				// Writing right after AddDevice stores the entry now, not only when Close runs.
				// The directories below are closed only if both calls succeed.
				m_DevicesMgr.Write();

				// Setting the field to null after Close makes the next device's first Add create a
				// new directory instead of reusing this closed one.
				if (null != m_SignalDirectory)
				{
					m_SignalDirectory.Close();
					m_SignalDirectory = null;
				}

				if (null != m_SpectraScanDirectory)
				{
					m_SpectraScanDirectory.Close();
					m_SpectraScanDirectory = null;
				}

			}
			catch(InvalidDataException ex)
			{
				// InvalidDataException passes through unchanged. Every other failure is wrapped as
				// end-device-failed.
				TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "" ,"Exception:- " + ex.Message);
				throw;
			}
			catch
			{
				TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "" , "Exception:- " + Resources.IDS_END_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE	+ " '" 
						+ m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber +
 					")'");
				
				throw new System.Exception(
					Resources.IDS_END_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " '" + m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber +
					")'"
					);
			}			
			
			finally
			{TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.EndDevice");}

		}

        /// <summary>
        /// Same as EndDevice, but only the signal directory is closed and released. An open
        /// spectrum directory keeps its reference.
        /// </summary>
        void ILCDataWriter.EndRCDevice()
        {

            try
            {
                TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "ILCDataWriter.EndRCDevice");

                //Add to Devices.xml.
                m_DevicesMgr.AddDevice(m_DeviceName, m_ModelNumber, m_OrdinalNumber, m_SerialNumber, m_DeviceType, m_StoredDataTypeFlag, 0, m_VenderId, m_DriverVersion, m_FirmwareVersion);
                m_DevicesMgr.Write();

                // Only signal data is finished here; spectra need EndRCSpectraDevice or EndDevice.
                if (null != m_SignalDirectory)
                {
                    m_SignalDirectory.Close();
                    m_SignalDirectory = null;
                }

            }
            catch (InvalidDataException ex)
            {
                TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "", "Exception:- " + ex.Message);
                throw;
            }
            catch
            {
                TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "", "Exception:- " + Resources.IDS_END_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " '"
                        + m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber +
                    ")'");

                throw new System.Exception(
                    Resources.IDS_END_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " '" + m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber +
                    ")'"
                    );
            }

            finally
            { TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "ILCDataWriter.EndRCDevice"); }

        }

        /// <summary>
        /// Counterpart of EndRCDevice for spectra: it registers and writes the device, then closes
        /// only the spectrum directory.
        /// </summary>
        void ILCDataWriter.EndRCSpectraDevice()
        {

            try
            {
                TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "ILCDataWriter.EndRCSpectraDevice");

                //Add to Devices.xml.
                m_DevicesMgr.AddDevice(m_DeviceName, m_ModelNumber, m_OrdinalNumber, m_SerialNumber, m_DeviceType, m_StoredDataTypeFlag, 0, m_VenderId, m_DriverVersion, m_FirmwareVersion);
                m_DevicesMgr.Write();

                // The signal directory, if one was created, stays referenced after this call.
                if (null != m_SpectraScanDirectory)
                {
                    m_SpectraScanDirectory.Close();
                    m_SpectraScanDirectory = null;
                }

            }
            catch (InvalidDataException ex)
            {
                TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "", "Exception:- " + ex.Message);
                throw;
            }
            catch
            {
                TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "", "Exception:- " + Resources.IDS_END_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " '"
                        + m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber +
                    ")'");

                throw new System.Exception(
                    Resources.IDS_END_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " '" + m_DeviceName + m_OrdinalNumber + "(" + m_ModelNumber +
                    ")'"
                    );
            }

            finally
            { TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "ILCDataWriter.EndRCSpectraDevice"); }

        }

        /// <summary>
        /// Must succeed before any other method does real work, because it sets the AcqData path
        /// and creates the manager that the Start, Add and End methods use.
        /// </summary>
        void ILCDataWriter.Open(string DataFileName)
		{
			try
			{

				TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.Open");

				// A missing .D directory is reported as FileNotFoundException, which the first
				// catch rethrows unchanged.
				if(false == Directory.Exists(DataFileName))
				{
					Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "" , "Data Directory does not exist: ");
					throw new FileNotFoundException(Resources.IDS_DATAFILE_NOTEXIST + " " + DataFileName);
				}

				// The result is joined directly with "AcqData" to form the child path.
				DataFileName = HelperFunctions.AppendDoubleBackSlash(DataFileName);
				m_AcqDataDir = DataFileName + "AcqData";
				// AcqData must already exist. Open only checks for it and does not create it.
				if(false == Directory.Exists(m_AcqDataDir))
				{
					Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "" , "AcqData Directory does not exist: ");
					throw new FileNotFoundException(Resources.IDS_ACQDIR_NOTEXIST + " " + m_AcqDataDir);
				}

				// Each Open call creates a new manager and replaces any manager from an earlier
				// Open.
				m_DevicesMgr = new DevicesManager();
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS ,"", 
					"BeforeInit");
				// Initialises the manager against the AcqData folder. The BeforeInit and AfterInit
				// traces around this call show whether the call returned.
				m_DevicesMgr.Init(m_AcqDataDir);
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS ,"", 
					"AfterInit");
			}
			catch(FileNotFoundException ex)
			{
				// FileNotFoundException, InvalidOperationException and InvalidDataException reach
				// the caller unchanged. Any other exception is replaced by a generic open-failed
				// exception.
				TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "" ,"Exception:- " + ex.Message);
				throw;
			}
			catch(System.InvalidOperationException ex)
			{
				TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "" ,"Exception:- " + ex.Message);
				throw;
			}
			catch(InvalidDataException ex)
			{
				TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "" ,"Exception:- " + ex.Message);
				throw;
			}
			catch(Exception)
			{
				// If the failure happened after the path was changed above, the message shows the
				// changed path.
				TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "" ,"Exception:- " + Resources.IDS_DATAFILE_OPEN_FAILED + " " + DataFileName);
				throw new System.Exception (Resources.IDS_DATAFILE_OPEN_FAILED + " " + DataFileName);
			}
			
			finally
			{TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.Open");}
		}

        /// <summary>
        /// Closes only the manager. Per-device directories are closed by the End methods, so each
        /// started device should be ended before Close.
        /// </summary>
        void ILCDataWriter.Close()
		{
			try
			{
                
				TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.Close");

				// The null check makes a repeated Close, or a Close without a successful Open, do
				// nothing. Setting the field to null afterwards makes later Start calls fail until
				// Open runs again.
				if (m_DevicesMgr != null)
				{
					m_DevicesMgr.Close();
					m_DevicesMgr = null;
				}
				
			}
			catch
			{
				// Any failure from the manager's Close is replaced by a generic close-failed
				// exception.
				TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "" , "Exception:- " + Resources.IDS_DATAFILE_CLOSE_FAILED);
				throw new System.Exception(Resources.IDS_DATAFILE_CLOSE_FAILED);
			}
			finally
			{TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , "ILCDataWriter.Close");}
		}

		#endregion

		/// <summary>
		/// Converts a driver's numeric type ID into the LCDeviceType value that is stored for the
		/// device. The initial value is replaced on every path through the switch.
		/// </summary>
		private int GetDeviceType(int TypeID)
		{
			int deviceType = (int)(LCDeviceType.DeviceType);

			try
			{
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS,"GetDeviceType");

				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS,"" , "Type ID:- " + TypeID.ToString());

				// Each case matches one DeviceGUID constant. There is no catch, so any exception
				// propagates after the Exit trace runs.
				switch(TypeID)
				{
                    case (int)DeviceGUID.GUID_ALS_S:    deviceType = (int)LCDeviceType.eAutoSampler; break;
					case (int)DeviceGUID.GUID_HIP_ALS:	deviceType = (int)LCDeviceType.eHiPALS;			break;
					case (int)DeviceGUID.GUID_MicroHip_ALS:	deviceType = (int)LCDeviceType.eMicroAS;	break;
					case (int)DeviceGUID.GUID_CCIT:		deviceType = (int)LCDeviceType.eCCIT;			break;

					case (int)DeviceGUID.GUID_IsoPump:	deviceType = (int)LCDeviceType.eIsoPump;		break;
					case (int)DeviceGUID.GUID_BinPump:	deviceType = (int)LCDeviceType.eBinPump;		break;
					case (int)DeviceGUID.GUID_QuatPump:	deviceType = (int)LCDeviceType.eQuatPump;		break;
					case (int)DeviceGUID.GUID_CapPump:	deviceType = (int)LCDeviceType.eCapPump;		break;
					case (int)DeviceGUID.GUID_PMPS:		deviceType = (int)LCDeviceType.ePMPS;			break;
					case (int)DeviceGUID.GUID_NanoPump:	deviceType = (int)LCDeviceType.eNanoPump;		break;

					case (int)DeviceGUID.GUID_ChipCube:	deviceType = (int)LCDeviceType.eChipCube;		break;

					case (int)DeviceGUID.GUID_Valve:		deviceType = (int)LCDeviceType.eValve;			break;

					case (int)DeviceGUID.GUID_TCC:		deviceType = (int)LCDeviceType.eTCC;			break;

					case (int)DeviceGUID.GUID_DAD:		deviceType = (int)LCDeviceType.eDAD;			break;

					case (int)DeviceGUID.GUID_VWD:		deviceType = (int)LCDeviceType.eVWD;			break;

					case (int)DeviceGUID.GUID_MWD:		deviceType = (int)LCDeviceType.eMWD;			break;

					case (int)DeviceGUID.GUID_RID:		deviceType = (int)LCDeviceType.eRID;			break;

                    // Unknown IDs are stored as given, so a device type not in this list is still
                    // accepted.
                    default:							deviceType = TypeID;							break;
				}
			}
			
			finally
			{Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS,"GetDeviceType");}

			return deviceType;
		}

		
		
		/// <summary>
		/// Converts a device name into an LCDeviceType. Unlike GetDeviceType, it rejects any name
		/// it does not know.
		/// </summary>
		private int GetRCDeviceType(string deviceName)
		{	
			
			Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "LCDataWriter.GetRCDeviceType");
			try
			{
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TraceInfo((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "LCDataWriter.GetRCDeviceType", "Device Name: " + deviceName);				
				
				// A switch on a string compares exactly, including case. A null name matches no
				// case and goes to default.
				switch(deviceName)
				{
					case (string)DeviceNamesInDeviceStoreXML.ALS:				
						return (int)LCDeviceType.eAutoSampler;

					case (string)DeviceNamesInDeviceStoreXML.HIP_ALS:						
						return (int)LCDeviceType.eHiPALS;

					case (string)RCDeviceName.CE:
						return (int)LCDeviceType.eCzeInstrument;

					case (string)RCDeviceName.MICRO_HIP_ALS:	
						return (int)LCDeviceType.eMicroAS;		

                    // Two different names map to the same valve type.
                    case (string)DeviceNamesInDeviceStoreXML.VALVE:
					case (string)RCDeviceName.MICRO_VALVE:
						return (int)LCDeviceType.eValve;	


					case (string)RCDeviceName.ISO_PUMP:	
						return (int)LCDeviceType.eIsoPump;		
					
					case (string)RCDeviceName.BIN_PUMP:	
						return (int)LCDeviceType.eBinPump;		
					
					case (string)RCDeviceName.QUAT_PUMP:	
						return (int)LCDeviceType.eQuatPump;		
					
					case (string)RCDeviceName.LOWFLOW_PUMP:
						return (int)LCDeviceType.eLowflowPump;	
	
					case (string)RCDeviceName.NANO_PUMP:	
						return (int)LCDeviceType.eNanoPump;		

					case (string)RCDeviceName.CHIPCUBE:	
						return (int)LCDeviceType.eChipCube;		

					case (string)RCDeviceName.TCC:		
						return (int)LCDeviceType.eTCC;			

					// Both DAD names give eDAD.
					case (string)RCDeviceName.CEDAD:
					case (string)DeviceNamesInDeviceStoreXML.DAD:		
						return (int)LCDeviceType.eDAD;			

					case (string)RCDeviceName.VWD:		
						return (int)LCDeviceType.eVWD;			

					case (string)DeviceNamesInDeviceStoreXML.MWD:		
						return (int)LCDeviceType.eMWD;			

					case (string)DeviceNamesInDeviceStoreXML.FLD:      
                        return (int)LCDeviceType.eFLD;
                    case (string)DeviceNamesInDeviceStoreXML.FLEXCUBE:
                        return (int)LCDeviceType.eFlexCube;
                    case (string)RCDeviceName.UIB:
                        return (int)LCDeviceType.eUIB;



	                // The error is traced here and traced again as an exception by the catch
	                // below, which then rethrows it unchanged.
	                default:
						string errMsg = (string.Format("Type ID not defined for the device name: {0}. " +
							"Please update GetRCDeviceType method & shared_ms_constants.cs file to support new device.", deviceName));
						Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TraceError((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "LCDataWriter.GetRCDeviceType", errMsg);
						throw new System.InvalidOperationException(errMsg);
				}
			}	
	
			catch(System.Exception ex)
			{
				// Records the exception and rethrows it with its original stack.
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TraceException((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "LCDataWriter.GetRCDeviceType", ex);
				throw;
			}

			finally
			{		
              Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS, "LCDataWriter.GetRCDeviceType");}		
			
		}

        /// <summary>
        /// SetDeviceVendor Function sets the vendor Id of the device.
        /// </summary>
        void ILCDataWriter.SetDeviceVendor(int Vendor)
        {
			// Only stores the value. AddDevice in the End methods is where it is used.
			try
			{
                
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , 
                    "ILCDataWriter.SetDeviceVendor");

                // This vendor persists across later Start calls until it is set again.
                m_VenderId = Vendor;
            }
			catch(Exception ex)
			{
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , 
                    "" ,"Exception:- " + ex.Message);				
				throw;
			}
			finally
			{
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , 
                    "ILCDataWriter.SetDeviceVendor");
			}
        }

        /// <summary>
        /// SetDriverVersion Function sets the version of the Driver.
        /// </summary>
        void ILCDataWriter.SetDriverVersion(string DriverVersion)
        {
			try
			{
                
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , 
                    "ILCDataWriter.SetDriverVersion");

                // Overwritten with empty by the next Start call, so this applies only to the
                // current device.
                m_DriverVersion = DriverVersion;
            }
			catch(Exception ex)
			{
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , 
                    "" ,"Exception:- " + ex.Message);				
				throw;
			}
			finally
			{
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , 
                    "ILCDataWriter.SetDriverVersion");
			}
        }

        /// <summary>
        /// SetFirmwareVersion() Function sets the Firmware Version of the device.
        /// </summary>
        void ILCDataWriter.SetFirmwareVersion(string FirmwareVersion)
        {
			try
			{
                
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.Entry((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , 
                    "ILCDataWriter.SetFirmwareVersion");

                // Like the driver version, this is cleared by each Start and used by the next End
                // call.
                m_FirmwareVersion = FirmwareVersion;
            }
			catch(Exception ex)
			{
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.TracePrint((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , 
                    "" ,"Exception:- " + ex.Message);				
				throw;
			}
			finally
			{
				Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace.TraceMe.Exit((int)LCMSAcqConstants.SHARED_TRACE_LEVEL.LCDW_L_FUNCTIONS , 
                    "ILCDataWriter.SetFirmwareVersion");
			}
        }
	}
}
