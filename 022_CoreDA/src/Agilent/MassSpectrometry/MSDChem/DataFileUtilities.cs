/*
 * Runs data-file commands for a command processor. Each public Generic...Command method reads its
 * positional arguments through a GetStandard...CmdParms helper, clamps retention times to 0 to
 * 1000 minutes, and asks the chromatographic or spectral data-file interfaces for data. It copies
 * the returned arrays into new chromatogram or mass-spectrum objects as interleaved x/y pairs and
 * stores them as processor variables. With no destination name, the result goes into X after
 * SwapXYZT shifts X, Y, Z and T down one slot. Optional scalar variables override built-in
 * defaults, and _DATAPATH$ and _DATAFILE$ set by SetStandardFileCmdVars feed default output paths.
 */
using System;
using System.Windows.Forms;

using Agilent.MassSpectrometry.CommandProcessorEx;
using System.IO;
using CommandProcessorEx;

namespace Agilent.MassSpectrometry.MSDChem
{
	/// <summary>
	/// Summary description for DataFileUtilities.
	/// </summary>
	public class DataFileUtilities
	{
		/// <summary>
		/// Upper bound, in minutes, applied by BoundRetentionTime to every requested retention
		/// time; e.g. a request of 1500 becomes 1000.
		/// </summary>
		private const double	MAX_RT				=	1000.0;
		/// <summary>
		/// Default spectral mass window in units of 1/20 amu, so 4 means 0.2 amu once
		/// GenericCschroCommand divides by 20.
		/// </summary>
		private const int		DEFMASSWINDOW		=	4;

		/// <summary>
		/// Caps the traces one extracted-ion command can build; it also sizes the low/center/high
		/// arrays that XlateEicMzInput fills.
		/// </summary>
		public const int MAX_NUMBER_OF_TRACES = 10;
		/// <summary>
		/// Terminator value inside an m/z spec list; XlateEicMzInput stops reading when it meets
		/// it.
		/// </summary>
		private const int EIC_INPUT_END = -2;
		/// <summary>
		/// Marks an explicit m/z range in a spec list: the next two values are the low and high
		/// bounds of one trace.
		/// </summary>
		internal const int EIC_INPUT_MZRANGE_MARKER = -3;
		/// <summary>
		/// Number of m/z fields the extraction dialog exchanges. The spec buffer in
		/// GenericEICCommand is five times this size, 30 doubles.
		/// </summary>
		private const int EIC_NUM_MZ_PANEL_FIELDS	=	6;

		/// <summary>
		/// Copies acquisition header values into fixed processor variables: names ending in $ are
		/// strings, the rest are scalars, and the file start/end times and type go to FILE_START,
		/// FILE_END and FILE_TYPE.
		/// </summary>
		public static void SetStandardFileCmdHdrVars (
			CommandProcessor	cp, 
			string				expBarcode,
			string				dataName,
			string				actBarcode,
			string				miscInfo,
			string				instName,
			string				inlet,
			string				pOperator,
			double				dAlsBottle,
			double				dSeqIndex,
			double				dReplicate,
			string				dateAcquired,
			string				orgMethFile,
			double				dFileStartMin,
			double				dFileEndMin,
			double				dFileType)
		{
			cp.SetString("_EXPBARCODE$", expBarcode);
			cp.SetString("_DATANAME$", dataName);
			cp.SetString("_ACTBARCODE$", actBarcode);
			cp.SetString("_MISCINFO$", miscInfo);
			cp.SetString("_INSTNAME$", instName);
			cp.SetString("_INLET$", inlet);
			cp.SetString("_OPERATOR$", pOperator);
			cp.SetScalar("_ALSBOTTLE", dAlsBottle);
			cp.SetScalar("_SEQINDEX", dSeqIndex);
			cp.SetScalar("_REPLICATE", dReplicate);
			cp.SetString("_DATEACQUIRED$", dateAcquired);
			cp.SetString("_ORGMETHFILE$", orgMethFile);
			cp.SetScalar("FILE_START", dFileStartMin);
			cp.SetScalar("FILE_END", dFileEndMin);
			cp.SetScalar("FILE_TYPE", dFileType);
		}

		/// <summary>
		/// Three swaps through T rotate the slots: starting from X=a, Y=b, Z=c, T=d, the swaps
		/// leave X=d, Y=a, Z=b, T=c. The caller then overwrites X with the new result, so old X
		/// ends up in Y, old Y in Z, old Z in T, and old T is lost.
		/// </summary>
		private static void SwapXYZT(CommandProcessor cp)
		{
			SwapObjectNames(cp, "X", "T");
			SwapObjectNames(cp, "Y", "T");
			SwapObjectNames(cp, "Z", "T");
		}

		/// <summary>
		/// Publishes the data-file object as variable "_" and derives the data directory and data
		/// file name from a path to a file inside that data directory.
		/// </summary>
		public static void SetStandardFileCmdVars (CommandProcessor cp, OBJ_BASECLASS objBaseClass, string strPathName)
		{
			string  destFNameExt, destDataFile;
			const string	DATAFILENAME_SUBNAME	=	"_DATAFILE$";
			const string	DATAPATHNAME_SUBNAME	=	"_DATAPATH$";
			string			tmpStr;

			cp.SetObject("_", objBaseClass);
			// Trace for "C:\dir\run.D\file.ms": the first GetDirectoryName gives "C:\dir\run.D",
			// GetFileName gives "run.D", the second GetDirectoryName gives "C:\dir", and a
			// separator is appended.
			destFNameExt = strPathName;
			destFNameExt = Path.GetDirectoryName(destFNameExt);
			destDataFile = Path.GetFileName(destFNameExt);
			destFNameExt = Path.GetDirectoryName(destFNameExt);
			// The trailing separator matters because GetDataFileName joins _DATAPATH$ and
			// _DATAFILE$ by plain string concatenation.
			tmpStr = destFNameExt + Path.DirectorySeparatorChar;
			cp.SetString (DATAPATHNAME_SUBNAME, tmpStr);
			cp.SetString (DATAFILENAME_SUBNAME, destDataFile);
			cp.SetString ("DATAFILEFNAME", strPathName);
		}

		/// <summary>
		/// Convenience wrapper that returns null instead of a flag when the file does not exist.
		/// </summary>
		public static BinaryReader DoCreateFileReader(string strFileName)
		{
			BinaryReader br;

			DoCreateFileReader(strFileName, out br);
			return br;
		}

		/// <summary>
		/// Returns false and leaves br null when the file is absent. Otherwise the caller owns the
		/// reader and its underlying stream and must dispose them.
		/// </summary>
		public static bool DoCreateFileReader(string strFileName, out BinaryReader br)
		{
			br = null;
			if (!File.Exists(strFileName))
				return false;

			// FileShare.ReadWrite lets other processes keep the file open for writing while it is
			// read here.
			FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			br = new BinaryReader(fs);
			return true;
		}

		/// <summary>
		/// FileMode.Create truncates an existing file or creates a new one. The caller owns and
		/// must dispose the writer.
		/// </summary>
		public static void DoCreateFileWriter(string strFileName, out BinaryWriter bw)
		{
			FileStream fs = new FileStream(strFileName, FileMode.Create);
			bw = new BinaryWriter(fs);
		}

		/// <summary>
		/// Clamps a retention time to [0, MAX_RT]: -5 becomes 0 and 1500 becomes 1000. It does not
		/// order a low/high pair, so a reversed range stays reversed.
		/// </summary>
		private static void BoundRetentionTime(ref double pdRtMin)
		{
			if (pdRtMin < 0.0)
				pdRtMin = 0.0;
			if (pdRtMin > MAX_RT)
				pdRtMin = MAX_RT;
		}

		// Use this to access the MZ_RES_AMU scalar variable, if it exists.
		// Otherwise return the default (0.05 - from Hawk 1.0 documentation).
		internal static double GetMZResolutionInAMU(CommandProcessor cp)
		{
			double dMzResInAmu;
			if (false == cp.TryGetScalar("MZ_RES_AMU", out dMzResInAmu))
				dMzResInAmu = .05;
			return dMzResInAmu;
		}

		// Use this to access the TIME_RES_MIN scalar variable, if it exists.
		// Otherwise return the default.
		internal static double GetTimeResolutionInMinutes(CommandProcessor cp)
		{
			double dTimeResInMin;
			if (false == cp.TryGetScalar("TIME_RES_MIN", out dTimeResInMin))
				dTimeResInMin =  1.0/60000.0;
			return dTimeResInMin;
		}

		/***********************************************************************************/
		public static void GenericTICCommand (CommandProcessor cp, OBJ_BASECLASS[] args)
		{
			string				destName = string.Empty;
			double				dRetTimeRangeLow, dRetTimeRangeHigh;
			double[]			dpTimeArray, dpIntensityArray;
			string				dataFileName				=	string.Empty;
			string				signalDescription			=	string.Empty;
			string				title						=	string.Empty;
			IChromatographicDataFile chromatographicDataFile;

			GetStandardTICCmdParms (args, out dRetTimeRangeLow, out dRetTimeRangeHigh, 
									out destName, out chromatographicDataFile);
			BoundRetentionTime (ref dRetTimeRangeLow);
			BoundRetentionTime (ref dRetTimeRangeHigh);
			chromatographicDataFile.GetChromatogramByTime (dRetTimeRangeLow, dRetTimeRangeHigh, out dpTimeArray, out dpIntensityArray);
			OBJ_CHROMATOGRAM objChromatogram;
			// The chromatogram must be sized with SetNumPoints, opened with InitPut, fed with
			// PutData, and closed with FinPut, in that order. Each point is written as a time
			// followed by its intensity.
			OBJ_CHROMATOGRAM.OBJOP_CREATE((ushort)1, out objChromatogram);
			Chromatogram ch = objChromatogram.pChromatograms[0];
			ch.SetNumPoints ((uint)dpTimeArray.LongLength);
			ch.InitPut();
			for (uint i = 0; i < dpTimeArray.LongLength; i++)
			{
				ch.PutData (dpTimeArray[i]);
				ch.PutData (dpIntensityArray[i]);
			}
			ch.FinPut();

			chromatographicDataFile.GetHeaderString (HeaderStringCodes.kDataFileNameCode, out dataFileName);
			ch.put_DataFileName (dataFileName);
			// dataFileName is reused here to hold the sample name, which becomes argument {0} of
			// the file's signal-description format string.
			chromatographicDataFile.GetHeaderString (HeaderStringCodes.kSampleNameCode, out dataFileName);
			signalDescription = string.Format (chromatographicDataFile.GetSignalDescriptionFormatString(), dataFileName);
			ch.SetContents (signalDescription);
			chromatographicDataFile.GetHeaderString (HeaderStringCodes.kSampleIdCode, out title);
			ch.SetOrigin (title);
			SetStandardTICCmdVars (cp, objChromatogram, destName);

			DisplayDoneMsg (cp);
		}

		private static void DisplayDoneMsg(CommandProcessor cp)
		{
			cp.PutMsg(CPMessageType.kTextMessage, CoreDA.Properties.Resources.IDS_FCOMMON_CMD_DONE);
		}

		/// <summary>
		/// Argument 3 is cast directly, so an object that is not a chromatographic data file raises
		/// an InvalidCastException here, not a command error.
		/// </summary>
		private static void GetStandardTICCmdParms (OBJ_BASECLASS[] args, out double dRetTimeRangeLow, out double dRetTimeRangeHigh,
													out string strDestName, out IChromatographicDataFile chromatographicDataFile) 
		{
			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
			{
				dRetTimeRangeLow = 0.0;
				dRetTimeRangeHigh = 0.0;
			}
			else
			{
				dRetTimeRangeLow = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAM(args, 1);
				dRetTimeRangeHigh = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAM(args, 1); 
			}
			if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
				strDestName = string.Empty;
			else
				strDestName = OBJ_STRING.CP_STRINGPARAM(args, 2);

			chromatographicDataFile = (IChromatographicDataFile)OBJ_BASECLASS.CP_PARAM(args, 3);		
		}

		/// <summary>
		/// An empty name routes the result into X after the XYZT shift. A named destination leaves
		/// X, Y, Z and T untouched.
		/// </summary>
		private static void SetStandardTICCmdVars (CommandProcessor cp, OBJ_CHROMATOGRAM objChromatogram, string strDestName)
		{
			// Set the chromatogram in the destination variable.
			if (strDestName == string.Empty)
			{
				strDestName = "X";
				SwapXYZT(cp);
			}
			cp.SetObject(strDestName, objChromatogram);
		}

		/// <summary>
		/// Both variables are read before either is written, so the swap works without a temporary
		/// variable. If one side is undefined, the other name is deleted, so the missing state
		/// moves across too.
		/// </summary>
		internal static void SwapObjectNames(CommandProcessor cp, string name1, string name2)
		{
			bool name1Exists, name2Exists;
			OBJ_BASECLASS name1Contents, name2Contents;

			name1Exists = cp.GetObject(name1, out name1Contents);
			name2Exists = cp.GetObject(name2, out name2Contents);

			if(name1Exists)
				cp.SetObject(name2, name1Contents);
			else
				cp.DelVariable(name2);

			if(name2Exists)
				cp.SetObject(name1, name2Contents);
			else
				cp.DelVariable(name1);

		}

		/// <summary>
		/// Normalizes a numeric text box in place. Empty text is left alone. Unparsable text is
		/// cleared. Values above high become high, and nonzero values below low become low, while 0
		/// is accepted as is. The value is then formatted with prec decimals, and the text is
		/// rewritten only if something changed. Example with low 0, high 10, prec 2: "12.5" becomes
		/// "10.00", and "3.14159" becomes "3.14" because the re-parsed 3.14 differs from 3.14159.
		/// </summary>
		internal static void CheckDlgItemRange (Control control, double low, double high, ushort prec)
		{
			double	measuredVal;
			bool	fix = false;
			string	item = control.Text;
			if (string.Empty == item)
				return;
			if (!Double.TryParse(item, out measuredVal))
			{
				item = string.Empty;
				fix = true;
			}
			else if (measuredVal > high)
			{
				measuredVal = high;
				fix = true;
			}
			else if (measuredVal < low && measuredVal != 0.0)
			{
				measuredVal = low;
				fix = true;
			}
			// item is empty only after a parse failure. In that case the control is cleared
			// without any formatting.
			if (0 < item.Length)
			{
				string precStr = String.Format("F{0}", prec);
				item = measuredVal.ToString(precStr);

				// The TryParse takes care of removing leading zeros.
				double parsed;
				Double.TryParse(item, out parsed);

				if (measuredVal != parsed)
					fix = true;
			}

			if (fix)
				control.Text = item;
		}

		/***********************************************************************************/
		public static void GenericScanCommand (CommandProcessor cp, OBJ_BASECLASS[] args)
		{
			string destName;
			uint scanNumber;
			ISpectralDataFile specDataFile;
			IChromatographicDataFile chroDataFile;

			GetStandardScanCmdParms (args, cp, out scanNumber, out destName, out chroDataFile, out specDataFile);
			
			DoGenericScanCommand (cp, scanNumber, destName, chroDataFile, specDataFile);
		}
			
		private static void GetStandardScanCmdParms (OBJ_BASECLASS[] args, CommandProcessor cp, out uint u32ScanNumber,
													 out string strDestName, out IChromatographicDataFile chroDataFile,
													 out ISpectralDataFile specDataFile) 
		{
			// Get scan numbers.
			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
				throw new CommandProcessorException("IDS_ERR_FCOMMON_NULL_SCAN_NUM", 
					CoreDA.Properties.Resources.IDS_ERR_FCOMMON_NULL_SCAN_NUM);
			
			u32ScanNumber = (uint)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1)); 
			
			if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
				strDestName = string.Empty;
			else
				strDestName = OBJ_STRING.CP_STRINGPARAM(args, 2);
			
			OBJ_BASECLASS dataObject = OBJ_BASECLASS.CP_PARAM(args, 3);
			specDataFile = null;
			chroDataFile = null;

			// Each interface is taken only if the object implements it. Otherwise that output
			// stays null, and later calls through it would fail.
			if (dataObject is ISpectralDataFile)
				specDataFile = (ISpectralDataFile)dataObject;
			if (dataObject is IChromatographicDataFile)
				chroDataFile = (IChromatographicDataFile)dataObject;
		}
			
		/// <summary>
		/// Shared tail of the scan and spectrum commands: it builds the spectrum, labels it with
		/// the sample id, publishes it and the scan scalars, and then prints the done message.
		/// </summary>
		private static void DoGenericScanCommand (CommandProcessor cp, uint ulScanRequested, string destName, IChromatographicDataFile chroDataFile, ISpectralDataFile specDataFile)
		{
			string				title;
			OBJ_MS				objMS;
			double				dActualRetTimeMin;
			uint				ulScanStatus;
			double				dBasePeakMZ;
			double				dBasePeakAbund;

			CreateScanObjectFromDataFile (ulScanRequested, chroDataFile, specDataFile,
										  out objMS, out dActualRetTimeMin, out ulScanStatus,
										  out dBasePeakMZ, out dBasePeakAbund);
			chroDataFile.GetHeaderString (HeaderStringCodes.kSampleIdCode, out title);
			objMS.pMassSpectra[0].SetOrigin (title);

			SetStandardScanCmdVars (cp, objMS, dActualRetTimeMin, ulScanRequested, destName, ulScanStatus,
									dBasePeakMZ, dBasePeakAbund);

			DisplayDoneMsg (cp);
		}

		/// <summary>
		/// The scalar variables are written whether or not a destination name was given, so every
		/// scan or spectrum command refreshes RET_TIME, SCAN_NUM, SCAN_STATUS, SCAN_BASE_MZ and
		/// SCAN_BASE_ABUND.
		/// </summary>
		private static void SetStandardScanCmdVars (CommandProcessor cp, OBJ_MS objMS, double dActualRetTimeMin,
													uint ulActualScan, string pDestName, uint ulScanStatus, double dBasePeakMZ,
													double dBasePeakAbund)
		{
			// set the mass spectrum in the destination variable.
			if (pDestName.Length == 0)
			{
				pDestName = "X";
				SwapXYZT(cp);
			}
			cp.SetObject(pDestName, objMS);
			cp.SetScalar("RET_TIME", dActualRetTimeMin); // for the CHROM_PLOTTER
			cp.SetScalar("SCAN_NUM", (double)ulActualScan); 
			cp.SetScalar("SCAN_STATUS", (double)ulScanStatus);
			cp.SetScalar("SCAN_BASE_MZ", dBasePeakMZ);
			cp.SetScalar("SCAN_BASE_ABUND", dBasePeakAbund);
		}

		/// <summary>
		/// Copies one scan into a new single-spectrum object as mass/abundance pairs and finds its
		/// base peak along the way. The scan's retention time and status come straight from
		/// GetScanByIndex.
		/// </summary>
		internal static void CreateScanObjectFromDataFile(uint u32ScanRequested, IChromatographicDataFile chroDataFile, ISpectralDataFile specDataFile,
														     out OBJ_MS				outObjMS, 
															 out double				dRetTimeMin,
															 out uint				u32ScanStatusCode,
															 out double				outdBasePeakMZ,
															 out double				outdBasePeakAbund)
		{
			double[]			dpMassArray, dpAbundanceArray;
			uint				u32NumPoints;
			MassSpectrum		scan;
			double				tmpMZ;
			double				tmpAbund;
			double				dTmpBasePeakMZ;
			double				dTmpBasePeakAbund;
			string				strDataFileName;

			dTmpBasePeakMZ = 0;
			dTmpBasePeakAbund = 0;

			specDataFile.GetScanByIndex(u32ScanRequested, out dpMassArray, out dpAbundanceArray, out dRetTimeMin, out u32ScanStatusCode);

			u32NumPoints = (uint)dpMassArray.LongLength;

			OBJ_MS.OBJOP_CREATE((ushort)1, out outObjMS);
			scan = outObjMS.pMassSpectra[0];
			scan.SetNumPoints(u32NumPoints);
			scan.InitPut();

			for (uint i = 0; i < u32NumPoints; ++i)
			{
				tmpMZ = dpMassArray[i];
				tmpAbund = dpAbundanceArray[i];
				scan.PutData(tmpMZ);
				scan.PutData(tmpAbund);
				// The strict comparison keeps the first of equal maxima. With mz [50, 60, 70] and
				// abundances [5, 9, 9], the base peak is mz 60 with abundance 9. An empty scan, or
				// one with no positive abundance, reports 0 and 0.
				if (tmpAbund > dTmpBasePeakAbund)
				{
					dTmpBasePeakAbund = tmpAbund;
					dTmpBasePeakMZ = tmpMZ;
				}
			}

			scan.FinPut();

			chroDataFile.GetHeaderString(HeaderStringCodes.kDataFileNameCode, out strDataFileName);
			scan.DataFileName = strDataFileName;
			scan.ScanNumber = u32ScanRequested;
			scan.RetTimeMin = dRetTimeMin;

			outdBasePeakAbund = dTmpBasePeakAbund;
			outdBasePeakMZ = dTmpBasePeakMZ;

			dpMassArray = null;
			dpAbundanceArray = null;
		}

		/***********************************************************************************/
		public static void GenericSpectrumCommand (CommandProcessor cp, OBJ_BASECLASS[] args)
		{
			string						destName;
			double						scanTime;
			IChromatographicDataFile	chroDataFile;
			ISpectralDataFile			specDataFile;
			uint						scanNumber;

			GetStandardSpecCmdParms (args, cp, out scanTime, out destName,
									 out chroDataFile, out specDataFile);
			
			// If they passed double.maxValue, we must shrink it or ScanRetentionTimeToIndex
			// thinks it is NaN.
			if (scanTime > 1.0E+300)
				scanTime = 1.0E+300;

			specDataFile.ScanRetentionTimeToIndex(scanTime, out scanNumber);

			DoGenericScanCommand (cp, scanNumber, destName, chroDataFile, specDataFile);
		}

		private static void GetStandardSpecCmdParms (OBJ_BASECLASS[] args, CommandProcessor cp,
													 out double dScanTime, out string strDestName, 
													 out IChromatographicDataFile chroDataFile,
													 out ISpectralDataFile specDataFile) 
		{	
			// A missing time argument is an error, not a default.
			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
				throw new CommandProcessorException ("IDS_ERR_FCOMMON_NULL_SCAN_RT", 
					CoreDA.Properties.Resources.IDS_ERR_FCOMMON_NULL_SCAN_RT);

			dScanTime = OBJ_SCALAR.CP_SCALARPARAM(args, 1); 
			if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
				strDestName = string.Empty;
			else
				strDestName = OBJ_STRING.CP_STRINGPARAM(args, 2);
			OBJ_BASECLASS dataObject = OBJ_BASECLASS.CP_PARAM(args, 3);
			chroDataFile = null;
			specDataFile = null;
			if (dataObject is IChromatographicDataFile)
				chroDataFile = (IChromatographicDataFile)dataObject;
			if (dataObject is ISpectralDataFile)
				specDataFile = (ISpectralDataFile)dataObject;
		}

		// There are several scalar variables which are optional - these control the 
		// mass/time resolution for the FACE aggregate panel, spectrum plotter settings, etc
		public static void RetrieveMassResolutionSettings(CommandProcessor cp, out uint u32MzDecimalPlaces, out uint u32MzIntegDecimalPlaces, out uint u32MzGap)
		{
			double dUserValue;

			if (cp.TryGetScalar("MZ_DECIMAL_PREC", out dUserValue))
				u32MzDecimalPlaces = (uint)Math.Round(dUserValue);
			else
				u32MzDecimalPlaces = 2;

			if (cp.TryGetScalar("MZ_INTEG_PREC", out dUserValue))
				u32MzIntegDecimalPlaces = (uint)Math.Round(dUserValue);
			else
				u32MzIntegDecimalPlaces = 1;

			if (cp.TryGetScalar("MZ_GAP", out dUserValue))
				u32MzGap = (uint)Math.Round(dUserValue);
			else
				u32MzGap = 0;
		}

		/// <summary>
		/// Upper m/z limit for extracted-ion input. The default of 2000 applies only when
		/// MZ_AMU_MAX is not set.
		/// </summary>
		internal static void GetHighestSupportedMZ(CommandProcessor cp, out double dHighestSupportedMZ)
		{
			// This value was used by the EICs, until Hawk 3.1 allowed scans above MZ 2000.
			if (false == cp.TryGetScalar("MZ_AMU_MAX", out dHighestSupportedMZ))
				dHighestSupportedMZ = 2000.0;
		}

		/***********************************************************************************/
		private static void GetStandardAverageCmdParms (OBJ_BASECLASS[] args, out double dRetTimeRangeLow, out double dRetTimeRangeHigh, 
														out string strDestName, out ISpectralDataFile specFile, out IChromatographicDataFile chromFile) 
		{
			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
			{
				dRetTimeRangeLow = 0.0;
				dRetTimeRangeHigh = 0.0;
			}
			else
			{
				dRetTimeRangeLow = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAM(args, 1);
				dRetTimeRangeHigh = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAM(args, 1);
			}
			if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
				strDestName = string.Empty;
			else
				strDestName = OBJ_STRING.CP_STRINGPARAM(args, 2);

			specFile = (ISpectralDataFile)OBJ_BASECLASS.CP_PARAM(args, 3);
			chromFile = (IChromatographicDataFile)OBJ_BASECLASS.CP_PARAM(args, 3);
		}

		/// <summary>
		/// Averages the spectra over a time range into one spectrum, using the mass window from
		/// SPECTRAL_WINDOW, and stores it under the destination or in X with the XYZT shift.
		/// </summary>
		public static void GenericAverageCommand (CommandProcessor cp, OBJ_BASECLASS[] args)
		{
			double						dRetTimeRangeLow, dRetTimeRangeHigh;
			string						destName, title;
			ISpectralDataFile			specFile;
			IChromatographicDataFile	chromFile;
			ushort						massWindow			=	DEFMASSWINDOW;
			double[]					dpMassArray;
			double[]					dpAbundanceArray;

			GetStandardAverageCmdParms (args, out dRetTimeRangeLow, out dRetTimeRangeHigh, 
										out destName, out specFile, out chromFile);
			BoundRetentionTime (ref dRetTimeRangeLow);
			BoundRetentionTime (ref dRetTimeRangeHigh);
			massWindow = GetMassWindow (cp);
			// The range is passed by ref, so the times recorded later as AvgStartTimeMin and
			// AvgEndTimeMin are the values GetAverageSpectrum leaves in them, which may differ
			// from the request.
			specFile.GetAverageSpectrum (
				ref dRetTimeRangeLow, ref dRetTimeRangeHigh,
				(uint)massWindow, out dpMassArray, out dpAbundanceArray, out uint status);

			OBJ_MS ms;
			uint u32NumPoints;
			OBJ_MS.OBJOP_CREATE((ushort)1, out ms);
			MassSpectrum scan;
			scan = ms.pMassSpectra[0];
			u32NumPoints = (uint)dpMassArray.LongLength;
			scan.SetNumPoints(u32NumPoints);
			scan.InitPut();

			for (uint i = 0; i < u32NumPoints; ++i)
			{
				double tmpMZ = dpMassArray[i];
				double tmpAbund = dpAbundanceArray[i];
				scan.PutData(tmpMZ);
				scan.PutData(tmpAbund);
			}
			scan.FinPut();
			chromFile.GetHeaderString (HeaderStringCodes.kSampleIdCode, out title);
			scan.SetOrigin (title);
			string dataFileName;
			chromFile.GetHeaderString (HeaderStringCodes.kDataFileNameCode, out dataFileName);
			scan.AvgStartTimeMin = dRetTimeRangeLow;
			scan.AvgEndTimeMin = dRetTimeRangeHigh;
			scan.DataFileName = dataFileName;
			// A nonzero status from the averaging call is kept on the spectrum as its Corrupt
			// value. Zero leaves Corrupt unchanged.
			if (status != 0)
				scan.Corrupt = status;

			SetStandardAvgCmdVars (cp, ms, destName);

			dpMassArray = null;
			dpAbundanceArray = null;
		}
	
		/// <summary>
		/// Converts SPECTRAL_WINDOW from amu into 1/20 amu steps, truncating: 0.25 gives 5, and
		/// 0.26 gives 5.2, which truncates to 5. Without the variable the result is DEFMASSWINDOW,
		/// 4.
		/// </summary>
		private static ushort GetMassWindow (CommandProcessor cp)
		{
			double dMassWindow;
			ushort massWindow;

			if (cp.TryGetScalar("SPECTRAL_WINDOW", out dMassWindow))
				massWindow = (ushort)(20.0 * dMassWindow);
			else
				massWindow = DEFMASSWINDOW;

			return massWindow;
		}

		private static void SetStandardAvgCmdVars (CommandProcessor cp, OBJ_MS ms, string destName)
		{
			// Set the spectrum in the destination variable.
			if (string.IsNullOrEmpty(destName))
			{
				destName = "X";
				SwapXYZT(cp);
			}
			cp.SetObject(destName, ms);
		}

		/***********************************************************************************/
		public static void GenericEICCommand (CommandProcessor cp, OBJ_BASECLASS[] args, double[] dCachedMz)
		{
			ISpectralDataFile			specFile;
			IChromatographicDataFile	chromFile;
			string						pDestName, dataFileName, sampleName, title;
			double[]					dMzSpecs			=	new double[EIC_NUM_MZ_PANEL_FIELDS * 5];
			ushort						u16SpecLength;
			double						dRetTimeRangeMin0, dRetTimeRangeMin1;
			double[]					dMzLowAmu			=	new double[MAX_NUMBER_OF_TRACES];
			double[]					dMzCenterAmu		=	new double[MAX_NUMBER_OF_TRACES];
			double[]					dMzHighAmu			=	new double[MAX_NUMBER_OF_TRACES];
			ushort						u16NumberOfTraces;
			double						dHighestSupportedMZ;
			double[]					dpTimeArray			=	null;
			double[]					dpIntensityArray	=	null;

			GetHighestSupportedMZ(cp, out dHighestSupportedMZ);

			GetStandardEICCmdParms (args, cp, out dRetTimeRangeMin0, out dRetTimeRangeMin1, dMzSpecs, out u16SpecLength,
									out pDestName, out specFile, out chromFile);

			BoundRetentionTime (ref dRetTimeRangeMin0);
			BoundRetentionTime (ref dRetTimeRangeMin1);

			// A spec length of zero means neither a single m/z nor an m/z array was passed, so the
			// user is asked for them.
			if (u16SpecLength == 0)
			{
				GetEICSpecsFromPanel (cp, chromFile, specFile, ref dRetTimeRangeMin0, ref dRetTimeRangeMin1,
					out dMzSpecs, out u16SpecLength, out DialogResult panelRetVal, dCachedMz, dHighestSupportedMZ);

				if (panelRetVal != DialogResult.OK)
				{
					// Empty MSDC_ARITH.
					// There are no XYZT variables with this command.
					SetStandardEICCmdVars (cp, 0, null, null);
					return;
				}
			}

			XlateEicMzInput(cp, dMzSpecs, u16SpecLength, out u16NumberOfTraces, dMzLowAmu, dMzCenterAmu, dMzHighAmu, dHighestSupportedMZ);

			// Checking we have specified at least something to draw
			if (u16NumberOfTraces == 0)
				return;

			specFile.GetExtractedIonsByTime(
				dRetTimeRangeMin0,
				dRetTimeRangeMin1,
				u16NumberOfTraces,
				dMzLowAmu,
				dMzCenterAmu,
				dMzHighAmu,
				out dpTimeArray,
				out dpIntensityArray);

			// The extraction returns all traces back to back, each with the same number of points.
			// For example, 300 values for 3 traces give 100 points per trace, and trace 2 starts
			// at index 200.
			int numPointsPerChromatogram = dpTimeArray.Length / u16NumberOfTraces;

			chromFile.GetHeaderString(HeaderStringCodes.kDataFileNameCode, out dataFileName);

			// Constructing OBJ_CHROMATOGRAM OCX...
			OBJ_CHROMATOGRAM objChromatogram;
			OBJ_CHROMATOGRAM.OBJOP_CREATE(u16NumberOfTraces, out objChromatogram);

			for (ushort trace = 0; trace < u16NumberOfTraces; trace++)
			{
				objChromatogram.pChromatograms[trace].SetNumPoints((uint)numPointsPerChromatogram);
				objChromatogram.pChromatograms[trace].InitPut();
				
				uint startOfIdx = (uint)(trace * numPointsPerChromatogram);
				for (uint j = 0; j < numPointsPerChromatogram; j++)
				{
					double tmp;
	                tmp = dpTimeArray[startOfIdx + j];
					objChromatogram.pChromatograms[trace].PutData(tmp);

					tmp = dpIntensityArray[startOfIdx + j];
					objChromatogram.pChromatograms[trace].PutData(tmp);
				}
				objChromatogram.pChromatograms[trace].FinPut();
			}

			// Assigning titles to OCX
			chromFile.GetHeaderString(HeaderStringCodes.kSampleIdCode, out title);
			chromFile.GetHeaderString(HeaderStringCodes.kSampleNameCode, out sampleName);

			for (ushort trace = 0; trace < u16NumberOfTraces; trace++)
			{
				double low, high, center;

				Chromatogram chr = objChromatogram.pChromatograms[trace];
				chr.SetOrigin(title);
				// A center of 0 is how XlateEicMzInput marks an explicit low-high range, recorded
				// as source 1. A single m/z with a center and offsets becomes source 0.
				chr.SetSignalSource(dMzCenterAmu[trace] == 0 ? (ushort)1 : (ushort)0);

				low = dMzLowAmu[trace];
				high = dMzHighAmu[trace];
				center = dMzCenterAmu[trace];

				String contentString;

				if (chr.GetSignalSource() == 1)	// Scan
				{
					contentString = String.Format("{0,6:F2}", low);
					String highStr = String.Format("{0,6:F2}", high);
					
					contentString = string.Format(CoreDA.Properties.Resources.IDS_MS_EIRC_TITLE, contentString, highStr, sampleName);

					chr.SetContents(contentString);

					// Range traces store a center of 0 so that only the low and high bounds
					// describe them.
					center = 0;
					chr.SetMzCenter(center);
				}
				else // SIR
				{
					contentString = String.Format("{0,6:F2}", center);
					String lowStr = String.Format("{0:F2}", low);
					String highStr = String.Format("{0:F2}", high);

					contentString = string.Format(CoreDA.Properties.Resources.IDS_MS_EIC_TITLE, contentString, lowStr, highStr, sampleName);

					chr.SetContents(contentString);
					chr.SetMzCenter(center);
				}

				chr.SetMzLow(low);
				chr.SetMzHigh(high);
			}

			// Only the first chromatogram carries the data file name.
			objChromatogram.pChromatograms[0].put_DataFileName(dataFileName);

			SetStandardEICCmdVars (cp, u16NumberOfTraces, pDestName, objChromatogram);

			DisplayDoneMsg (cp);

			dpTimeArray = null;
			dpIntensityArray = null;
		}

		/// <summary>
		/// Argument 1 is an optional time range. Argument 2 is an optional single m/z, stored as
		/// [mz, EIC_INPUT_END]. Argument 3 is an optional destination name. Argument 4 is an
		/// optional m/z array, which overwrites the spec buffer from the start and sets its length,
		/// so it wins over argument 2. Argument 5 is the data file.
		/// </summary>
		private static void GetStandardEICCmdParms (OBJ_BASECLASS[] args, CommandProcessor cp,
													out double dRetTimeRangeMin0, out double dRetTimeRangeMin1,
													double[] dMzSpecs, out ushort u16SpecLength, out string strDestName,
													out ISpectralDataFile specFile, out IChromatographicDataFile chromFile) 
		{
			u16SpecLength = 0;
			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
			{
				dRetTimeRangeMin0 = 0.0;
				dRetTimeRangeMin1 = 0.0;
			}
			else
			{
				dRetTimeRangeMin0 = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAM(args, 1);
				dRetTimeRangeMin1 = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAM(args, 1);
			}
			// Read mz range or mz list if present.
			if (OBJ_BASECLASS.CP_PARAM(args, 2) != null)
			{
				// Begin converting mass range
				dMzSpecs[0] = OBJ_SCALAR.CP_SCALARPARAM(args, 2);
				dMzSpecs[1] = EIC_INPUT_END;
				u16SpecLength = 2;
			}
			if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)
				strDestName = string.Empty;
			else
				strDestName = OBJ_STRING.CP_STRINGPARAM(args, 3);
			global::CommandProcessorEx.OBJ_SCALARARRAY mzArray = (global::CommandProcessorEx.OBJ_SCALARARRAY)OBJ_BASECLASS.CP_PARAM(args, 4);
			if (mzArray != null)
			{
				// Begin converting mass array
				u16SpecLength = (ushort)mzArray.nElements;
				for (ushort i = 0; i < u16SpecLength; i++)
					dMzSpecs[i] = mzArray[i];
			}
			specFile = (ISpectralDataFile)OBJ_BASECLASS.CP_PARAM(args, 5);
			chromFile = (IChromatographicDataFile)OBJ_BASECLASS.CP_PARAM(args, 5);
		}

		/// <summary>
		/// NIONS is always written, 0 included, so a cancelled dialog still leaves a defined trace
		/// count. The chromatogram variable is set only when at least one trace exists.
		/// </summary>
		private static void SetStandardEICCmdVars (CommandProcessor cp, ushort usNumberOfTraces,
												   string pDestName, OBJ_CHROMATOGRAM pResultObject)
		{
			cp.SetScalar("NIONS", (Double)usNumberOfTraces);
			if (usNumberOfTraces > 0)
			{
				// set the Chromatogram object in the destination variable.
				if (string.IsNullOrEmpty (pDestName))
				{
					pDestName = "X";
					SwapXYZT(cp);
				}
				cp.SetObject (pDestName, pResultObject);
			}
		}
		
		/// <summary>
		/// Prepares and shows the extraction dialog. On OK it returns six m/z fields, the dialog's
		/// time range, and a spec length of six. On any other result the outputs stay null and
		/// zero, and the time refs are untouched.
		/// </summary>
		private static void GetEICSpecsFromPanel (CommandProcessor cp, IChromatographicDataFile chromFile, 
												  ISpectralDataFile specFile, ref double dRetTimeRangeMin0, ref double dRetTimeRangeMin1, 
												  out double[] dRetrievedMzAmu, out ushort u16SpecLength, out DialogResult panelRetVal,
												  double[] dCachedMz, double dHighestSupportedMZ) 
		{
			dRetrievedMzAmu = null;
			u16SpecLength = 0;
			double loTime, hiTime;

			chromFile.GetTimeRange(out loTime, out hiTime);
			double preferredLoTime, preferredHiTime;

			// A 0..0 request means "whole file", so the file's own time range is offered.
			// Otherwise each end is clamped into the file's range: with a file spanning 0.5 to 20
			// minutes, a request of 0 to 30 becomes 0.5 to 20.
			if (dRetTimeRangeMin0 == 0.0 && dRetTimeRangeMin1 == 0.0)
			{
				preferredLoTime = loTime;
				preferredHiTime = hiTime;
			}
			else
			{
				preferredLoTime = dRetTimeRangeMin0;
				if (preferredLoTime < loTime)
					preferredLoTime = loTime;
				if (preferredLoTime > hiTime)
					preferredLoTime = hiTime;

				preferredHiTime = dRetTimeRangeMin1;
				if (preferredHiTime < loTime)
					preferredHiTime = loTime;
				if (preferredHiTime > hiTime)
					preferredHiTime = hiTime;
			}

			// Retrieve unit data for current file.
			specFile.GetMzValues(out double[] mzhiArray, EIC_NUM_MZ_PANEL_FIELDS);
			bool allZero = true;
			int i;
			for (i = 0; i < (int)EIC_NUM_MZ_PANEL_FIELDS; i++)
			{
				if (mzhiArray[i] != 0)
				{
					allZero = false;
					break;
				}
			}

			// If the file reports no m/z values at all, the dialog is prefilled with the values
			// cached from the last accepted dialog.
			if (allZero)
			{
				for (i = 0; i < (int)EIC_NUM_MZ_PANEL_FIELDS; i++)
					mzhiArray[i] = dCachedMz[i];
			}

			if (cp.TryGetScalar("MZ_EIC_PREC", out double precision))
				Math.Round(precision);

			// Call the new Extract Chromatogram interface.
			using (CoreDA.FormEIC dlg = new CoreDA.FormEIC(
				MSDChemCPUtil.GetHelpPathName(cp), 
				mzhiArray,  // Scan or SIR values (alternate between Hi and Lo)
				0,			// Not used, this is supposed to be MzStep.
				0,			// Not used here, mass window for individual data points.
				preferredLoTime, preferredHiTime)) // typically the time range for the spectral data.
			{
				panelRetVal = cp.DisplayCPDialog(dlg, true);

				if (DialogResult.OK == panelRetVal)
				{
					dRetrievedMzAmu = new double[EIC_NUM_MZ_PANEL_FIELDS];
					for (i = 0; i < (int)EIC_NUM_MZ_PANEL_FIELDS; i++)
					{
						// Updating the cache here makes the next dialog, on a file without m/z
						// values, start from these entries.
						dCachedMz[i] = dlg.RetrievedMZInAmu(i);
						dRetrievedMzAmu[i] = dlg.RetrievedMZInAmu(i);
					}

					u16SpecLength = EIC_NUM_MZ_PANEL_FIELDS;

					dRetTimeRangeMin0 = dlg.RetTimeLoRangeMinutes;
					dRetTimeRangeMin1 = dlg.RetTimeHiRangeMinutes;
				}
			}
		}

		/// <summary>
		/// Turns a spec list into at most MAX_NUMBER_OF_TRACES low/center/high triples.
		/// EIC_INPUT_MZRANGE_MARKER followed by two values gives a range trace with center 0.
		/// EIC_INPUT_END stops the scan, 0 entries are skipped, and any other value v gives a trace
		/// from v+loOffset to v+hiOffset centered on v. Values above the highest supported m/z
		/// throw.
		/// </summary>
		private static void XlateEicMzInput(CommandProcessor cp, double[]dValues, ushort usNSpec,
			out ushort u16NumberOfTraces, double[]dMzLowAmu, double[]dMzCenterAmu, double[]dMzHighAmu, double dHighestSupportedMZ)
		{
			ushort i;
			double loOffset;
			double hiOffset;

			int intMaxSupportedMZ = (int)Math.Round(dHighestSupportedMZ);

			OBJ_BASECLASS posOCX;		// Scalar or Range
			cp.GetObject("MZRANGE", out posOCX);
			// Offsets come from the bounds of an MZRANGE range variable. If it is absent or not a
			// range, they default to -0.3 and +0.7, so m/z 55 spans 54.7 to 55.7.
			if (posOCX == null || !(posOCX is global::CommandProcessorEx.OBJ_RANGE))
			{
				loOffset = -0.3;
				hiOffset = 0.7;
			}
			else
			{
				OBJ_RANGE mzrOCX = (OBJ_RANGE)posOCX;
				loOffset = mzrOCX.LeftBound;
				hiOffset = mzrOCX.RightBound;
			}

			u16NumberOfTraces = 0;	// Output
			i = 0;
			// Example: [-3, 100, 110, 55, 0, -2] gives trace 0 from 100 to 110 with center 0 and
			// trace 1 from 54.7 to 55.7 with center 55. The 0 is skipped, and -2 ends the scan
			// with two traces.
			while (i < usNSpec)		// Input
			{
				if (dValues[i] == EIC_INPUT_MZRANGE_MARKER)
				{
					// A marker needs two following values. If fewer than two remain, the list is
					// treated as ended.
					if (i >= usNSpec - 2)
						break;
					if (dValues[(i + 1)] > dHighestSupportedMZ || dValues[(i + 2)] > dHighestSupportedMZ)
						throw new CommandProcessorException("IDS_ERR_FCOMMON_MZ_TOO_HIGH", string.Format(CoreDA.Properties.Resources.IDS_ERR_FCOMMON_MZ_TOO_HIGH, intMaxSupportedMZ));
					dMzLowAmu [u16NumberOfTraces] = dValues [i + 1];
					dMzCenterAmu [u16NumberOfTraces] = 0;
					dMzHighAmu [u16NumberOfTraces] = dValues [i + 2];
					u16NumberOfTraces++;
					// The limit of MAX_NUMBER_OF_TRACES is checked after each trace is added.
					if (u16NumberOfTraces >= MAX_NUMBER_OF_TRACES)
						break;
					i += 3;
				}
				else if (dValues [i] == EIC_INPUT_END)
				{
					break;
				}
				else if (dValues [i] == 0.0)
				{
					i++;
				}
				else
				{
					if (dValues[i] > dHighestSupportedMZ)
						throw new CommandProcessorException("IDS_ERR_FCOMMON_MZ_TOO_HIGH", string.Format(CoreDA.Properties.Resources.IDS_ERR_FCOMMON_MZ_TOO_HIGH, intMaxSupportedMZ));
					dMzLowAmu [u16NumberOfTraces] = dValues [i] + loOffset;
					dMzCenterAmu [u16NumberOfTraces] = dValues [i];
					dMzHighAmu [u16NumberOfTraces] = dValues [i] + hiOffset;
					u16NumberOfTraces++;
					if (u16NumberOfTraces >= MAX_NUMBER_OF_TRACES)
						break;
					i++;
				}
			}
		}

		/***********************************************************************************/
		public static void GenericBSbCommand (CommandProcessor cp, OBJ_BASECLASS[] args)
		{
			string				strBackgroundName;
			ISpectralDataFile	specFile;
			IChromatographicDataFile chromFile;
			string				outFileName;
			bool				bQueryOverwrite;
			double[]			dRetTimeRangeMin			=	new double[2];
			double[]			spectrumBkgrd;
			double[]			timeBkgrd;
			double				mw;
			uint				u32ScanIdx;
			
			GetStandardBSbCmdParms (args, cp, dRetTimeRangeMin, out strBackgroundName,
									out outFileName, out bQueryOverwrite, out chromFile, out specFile);
			BoundRetentionTime (ref dRetTimeRangeMin[0]);
			BoundRetentionTime (ref dRetTimeRangeMin[1]);
            GetDataFileName(cp, ref outFileName);
			mw = GetMassWindow (cp);
			// The background variable must exist and hold a mass spectrum. Either failure is
			// reported as a command error.
			if (false == cp.GetObject(strBackgroundName, out OBJ_BASECLASS obj))
				throw new CommandProcessorException ("ERR_CP_UNDEFINED_SYMBOL", string.Format(CoreDA.Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, strBackgroundName));
			if (!(obj is OBJ_MS))
				throw new CommandProcessorException ("IDS_ERR_FCOMMON_NEED_MS",
					CoreDA.Properties.Resources.IDS_ERR_FCOMMON_NEED_MS);
			
			// We need scans in reverse order
			MassSpectrum ms = ((OBJ_MS)obj).pMassSpectra[0];
			int scansInBkgrd = ms.GetSize();
			spectrumBkgrd = new double[scansInBkgrd];
			timeBkgrd = new double[scansInBkgrd];
			u32ScanIdx = 0;
			// Points are read from last to first, so index 0 of both arrays holds the X and Y
			// values of the background's final point.
			for (int k = scansInBkgrd - 1; k >= 0; k--)
			{
				ms.GetXData(k, out double dtmp);	// scan number, time, or mz
				spectrumBkgrd[u32ScanIdx] = dtmp;
				ms.GetYData(k, out dtmp);
				timeBkgrd[u32ScanIdx++] = dtmp;
			}
			specFile.BackgroundSubtractByTime (dRetTimeRangeMin[0], dRetTimeRangeMin[1], mw, spectrumBkgrd,
										timeBkgrd, outFileName, bQueryOverwrite);
		}

		/// <summary>
		/// An empty name resolves to _DATAPATH$ followed by _DATAFILE$. This is a plain
		/// concatenation that relies on the trailing separator SetStandardFileCmdVars stores in the
		/// path.
		/// </summary>
		private static void GetDataFileName(CommandProcessor cp, ref string strFileName)
		{
			const string	DATAFILENAME_SUBNAME	=	"_DATAFILE$";
			const string	DATAPATHNAME_SUBNAME	=	"_DATAPATH$";
			string			path;

			if (strFileName == string.Empty)
			{
				cp.GetString (DATAPATHNAME_SUBNAME, out strFileName);
				cp.GetString (DATAFILENAME_SUBNAME, out path);
				strFileName = strFileName + path;
			}
			else
			{
				AdjustDataFileName(cp, ref strFileName);
			}
		}

		/// <summary>
		/// A relative name is placed under _DATAPATH$, and a name without an extension gets ".D".
		/// For example, "bkg" becomes the data path joined with "bkg.D".
		/// </summary>
		private static void AdjustDataFileName(CommandProcessor cp, ref string strFileName)
		{
			string tmpStr, ext;

			if(false == System.IO.Path.IsPathRooted(strFileName))
			{
				tmpStr = strFileName;
				cp.GetString("_DATAPATH$", out string tmp);
				strFileName = System.IO.Path.Combine(tmp, tmpStr);
			}
			ext = System.IO.Path.GetExtension(strFileName);
			if(0 == ext.Length)
				strFileName = System.IO.Path.ChangeExtension(strFileName, ".D");
		}

		private static void GetStandardBSbCmdParms (OBJ_BASECLASS[] args, CommandProcessor cp, double[] dRetTimeRangeMin,
													out string strBackgroundName, out string strOutFileName,
													out bool bQueryOverwrite, out IChromatographicDataFile chromatographicDataFile,
													out ISpectralDataFile spectralDataFile) 
		{
			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
			{
				dRetTimeRangeMin[0] = 0.0;
				dRetTimeRangeMin[1] = 0.0;
			}
			else
			{
				dRetTimeRangeMin[0] = global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAM(args, 1);
				dRetTimeRangeMin[1] = global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAM(args, 1);
			}
			if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
				strBackgroundName = "X";
			else
				strBackgroundName = OBJ_STRING.CP_STRINGPARAM(args, 2);
			if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)
				strOutFileName = string.Empty;
			else
				strOutFileName = OBJ_STRING.CP_STRINGPARAM(args, 3);
			string doAskOrDontAsk = (OBJ_BASECLASS.CP_PARAM(args, 4) == null) ? null : OBJ_STRING.CP_STRINGPARAM(args, 4);
			// Prompting stays on unless argument 4 is exactly "DONTAsk" ignoring case. An absent
			// argument or any other text asks before overwriting.
			bQueryOverwrite = ((doAskOrDontAsk == null) || (String.Compare(doAskOrDontAsk, "DONTAsk", true) != 0));
			// This parameter is SPECFILE instead of CDFile or DAFile, because it must be a rebin command.
			OBJ_BASECLASS dataObject = OBJ_BASECLASS.CP_PARAM(args, 6);
			chromatographicDataFile = (IChromatographicDataFile)dataObject;
			spectralDataFile = (ISpectralDataFile)dataObject;
		}

		/***********************************************************************************/
		public static void GenericCschroCommand (CommandProcessor cp, OBJ_BASECLASS[] args)
		{
			OBJ_BASECLASS					obj;
			OBJ_CHROMATOGRAM				objChromatogram;
			uint							u32StartScan, u32EndScan;

			ISpectralDataFile specFile = OBJ_BASECLASS.CP_PARAM(args, 1) as ISpectralDataFile;
			IChromatographicDataFile chroFile = OBJ_BASECLASS.CP_PARAM(args, 1) as IChromatographicDataFile;

			if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
			{
				u32StartScan = 0;
				u32EndScan = 0;
			}
			else
			{
				u32StartScan = (uint)Math.Round (global::CommandProcessorEx.OBJ_RANGE.CP_LORANGEPARAM(args, 2));
				u32EndScan = (uint)Math.Round (global::CommandProcessorEx.OBJ_RANGE.CP_HIRANGEPARAM(args, 2));
			}
			if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)
			{
				// Nothing to do
				return;
			}
			string tmpname = OBJ_STRING.CP_STRINGPARAM(args, 3);
			if (!cp.GetObject(tmpname, out obj))
				throw new CommandProcessorException ("ERR_CP_UNDEFINED_SYMBOL",
					string.Format(CoreDA.Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, OBJ_STRING.CP_STRINGPARAM(args, 3)));
			if (OBJ_BASECLASS.CP_PARAM(args, 4) == null)
			{
				// Nothing to do.
				return;
			}
			tmpname = OBJ_STRING.CP_STRINGPARAM(args, 4);

			// Mass window defaults to 4. See GetMassWindow function
			double dMassWindow = (double)GetMassWindow (cp) / 20.0;

			OBJ_CHROMATOGRAM.OBJOP_CREATE((ushort)1, out objChromatogram);

			// The spectrum variable is cast here, so a variable of another type throws an
			// InvalidCastException.
			DoMSFilteredChro (cp, u32StartScan, u32EndScan, dMassWindow, specFile, chroFile, (OBJ_MS)obj, objChromatogram);
			cp.SetObject(tmpname, objChromatogram);
		}

		private static void DoMSFilteredChro (CommandProcessor cp, uint u32StartScan, uint u32EndScan, double dMassWindow,
											 ISpectralDataFile specFile, IChromatographicDataFile chroFile, OBJ_MS objMassSpectrum,
											 OBJ_CHROMATOGRAM objChromatogram)
		{
			string		dataFileName, msFilteredSum;
			uint		u32NumPoints, u32FilterPoints;
			uint		u32FirstScan = 1;

			double dInReciprocalMinutes = 1.0 / GetTimeResolutionInMinutes(cp);

			// A start of 0 or above the end (the default 0..0 included) uses every scan the file
			// reports. Otherwise the first scan is raised to at least 1, and the count is end -
			// first + 1. For example, 0..50 reads scans 1 to 50, and 10..20 reads 11 scans.
			if (u32StartScan >= u32EndScan)	// use whole run
			{
				chroFile.GetNumPoints(out u32NumPoints);
			}
			else
			{
				u32FirstScan = Math.Max(u32StartScan, 1u);
				u32NumPoints = u32EndScan - u32FirstScan + 1;
			}

			MassSpectrum ms = objMassSpectrum.pMassSpectra[0];
			u32FilterPoints = (uint)ms.GetSize();
			// Filter points are stored as mass/abundance pairs, so masses sit at even indices.
			// GetMSFilteredSum steps through them two at a time.
			double[] dpFilter = new double[u32FilterPoints * 2];
			double[] tmp = dpFilter;
			int tmpIndex = 0;
			for (int i = 0; i < u32FilterPoints; i++)
			{
				double tmpd;
				ms.GetXData(i, out tmpd);
				tmp[tmpIndex++] = (tmpd / 20);	// Each mass is read with a LSD of 0.05 and we need to save 0.001 here,
				ms.GetYData(i, out tmpd);	// so divide by 20
				tmp[tmpIndex++] = tmpd;
			}

			objChromatogram.pChromatograms[0].SetNumPoints(u32NumPoints);
			objChromatogram.pChromatograms[0].InitPut();
		
			// Scan indexes start at 1; the whole run reads indexes 1 through u32NumPoints, a range
			// its start through end scans.
			for (int i = (int)u32FirstScan; i < u32FirstScan + u32NumPoints; i++)
			{
				double retTimeMin;
				specFile.ScanIndexToRetentionTime(out retTimeMin, (uint)i);	// Decimal minutes as OLE automation double
				// Each X value is the retention time divided by the time resolution. With the
				// default resolution, 2.5 minutes becomes 150000.
				objChromatogram.pChromatograms[0].PutData(retTimeMin * dInReciprocalMinutes);

				GetMSFilteredSum(cp, specFile, dpFilter, u32FilterPoints, (uint)i, out retTimeMin, dMassWindow);		// Reuse retTimeMin variable here
				objChromatogram.pChromatograms[0].PutData(retTimeMin);
			}
			objChromatogram.pChromatograms[0].FinPut();

			chroFile.GetHeaderString(HeaderStringCodes.kDataFileNameCode, out dataFileName);
			chroFile.GetHeaderString(HeaderStringCodes.kSampleNameCode, out msFilteredSum);

			// Only the sample name is used in the label. The data file name read above is not
			// stored.
			objChromatogram.pChromatograms[0].SetContents("CSC: " + msFilteredSum);

			dpFilter = null;
		}

		private static void GetMSFilteredSum (CommandProcessor cp, ISpectralDataFile specFile, double[] dFilterPoints, uint u32FilterPoints,
											  uint u32ScanNumber, out double dResponseSum, double dMassWindow)
		{
			/* this is not the ChemStation code, but it should be more straightforward and readable
			 * It also has the advantage of assuming nothing about the particular implementation it is
			 * being executed on. It only depends on two rules:
			 * (1) data is sorted by ascending mass
			 * (2) all data < 20 - 4*dMassWindow has been removed already.
			 */
			double[]	dpMassArray, dpAbundanceArray;
			uint		u32ScanStatusCode, u32NumberOfScanPoints;
			double		dRetTimeMin;
			specFile.GetScanByIndex(u32ScanNumber, out dpMassArray, out dpAbundanceArray, out dRetTimeMin, out u32ScanStatusCode);
			u32NumberOfScanPoints = (uint)dpMassArray.LongLength;
			dResponseSum = 0;

			uint dFilterArraySize = 2*u32FilterPoints;
			int i = 0;
			int fp = 0;

			// A merge walk over two mass-sorted lists. A scan point within the window of the
			// current filter mass is counted once and skipped. A filter mass below the scan mass
			// moves to the next filter mass, and otherwise the next scan point is taken. Example
			// with filter masses 50 and 60, window 0.2, scan masses 49.9, 55, 60.1 and abundances
			// 10, 20, 30: 49.9 adds 10, 55 matches neither mass and is passed, and 60.1 adds 30,
			// so the sum is 40.
			while (u32NumberOfScanPoints > 0 && dFilterArraySize > 0)
			{
				if (IsInRange(dpMassArray[i], dFilterPoints[fp], dMassWindow))
				{
					dResponseSum += dpAbundanceArray[i++];
					if (i == (int)u32NumberOfScanPoints)
						break;
				}
				else if (dFilterPoints[fp] < dpMassArray[i])
				{
					fp += 2;
					if (fp == dFilterArraySize)
						break;
				}
				else
				{
					if (++i == u32NumberOfScanPoints)
						break;
				}
			}

			dpMassArray = null;
			dpAbundanceArray = null;
		}

		/// <summary>
		/// The window is inclusive at both ends: with test 50 and window 0.2, both 49.8 and 50.2
		/// are in range.
		/// </summary>
		private static bool IsInRange(double dCandidate, double dTest, double dWindow)
		{
			return (dCandidate >= (dTest - dWindow) && dCandidate <= (dTest + dWindow));
		}

		/***********************************************************************************/
		public static void GenericInvertFileCommand (CommandProcessor cp, OBJ_BASECLASS[] args)
		{
			IChromatographicDataFile	chroFile;
			ISpectralDataFile			specFile;
			uint						u32StartScan, u32EndScan;

			GetStandardInvertCmdParms (cp, args, out chroFile, out specFile, out u32StartScan, out u32EndScan);
			throw new CommandProcessorException ("ERR_DA_INVERTFILE_NOT_IMPL",
				CoreDA.Properties.Resources.ERR_DA_INVERTFILE_NOT_IMPL);
		}

		/// <summary>
		/// Argument 1 is cast with "as", so an object lacking an interface yields null for that
		/// output. Missing scan arguments give 0, and present ones are rounded to the nearest
		/// integer.
		/// </summary>
		private static void GetStandardInvertCmdParms (CommandProcessor cp, OBJ_BASECLASS[] args, out IChromatographicDataFile chroFile,
													   out ISpectralDataFile specFile, out uint u32StartScan, out uint u32EndScan) 
		{
			chroFile = OBJ_BASECLASS.CP_PARAM(args, 1) as IChromatographicDataFile;
			specFile = OBJ_BASECLASS.CP_PARAM(args, 1) as ISpectralDataFile;
			if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
				u32StartScan = 0;
			else
				u32StartScan = (uint)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));
			if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)
				u32EndScan = 0;
			else
				u32EndScan = (uint)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 3));
		}
	}
}
