using System;
using System.Diagnostics;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry;
using System.Runtime.InteropServices;
using CommandProcessorEx;
using Msf_aia;
using Msf_aia.Properties;

namespace DORMEREX
{
    /// <summary>
    /// Command processor module for AIA (CDF) data files.
    /// </summary>
    public class Msf_aia
    {
        // The file type comes from the managed AIA reader (GCMSAIA) instead of the native library.
        static int ms_get_cdffile_type(string cdffile) => new Agilent.MassSpectrometry.GCMSAIA().ms_get_cdffile_type(cdffile);

		/// <summary>
		/// Both string parameters are required; a null parameter raises ERR_CP_NULL_PARAM carrying
		/// its 1-based index before any conversion is attempted.
		/// </summary>
		static public void msfaia_aiatoarcher( CCpClient cpClient , OBJ_BASECLASS[] args)
		{
			OBJ_BASECLASS arg;			
			string sDir;
			string sArchDir;

			//							[2]
			arg = OBJ_BASECLASS.CP_PARAM(args, 1);
			if (null == arg)
			{
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Resources.ERR_CP_NULL_PARAM, 1));
			}
			sDir = OBJ_STRING.CP_STRINGPARAM(args, 1);
			
			//							[3]
			arg = OBJ_BASECLASS.CP_PARAM(args, 2);
			if (null == arg)
			{
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Resources.ERR_CP_NULL_PARAM, 2));
			}
			sArchDir = OBJ_STRING.CP_STRINGPARAM(args, 2);
			
			OBJ_MSAIAFILE.msfaia_AIAToArcher(sDir, sArchDir);
		}

		static public void msfaia_File(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor cp = cpClient.CP;
            // The cast yields null if the client's module is not a Msf_aia, and the later instance
            // call would then throw.
            Msf_aia msfaiaModule = cpClient.DORMEREXModule as Msf_aia;
			string strFileName;

			OBJ_BASECLASS arg;									
			//						[2]
			arg = OBJ_BASECLASS.CP_PARAM(args, 1);
			if (null == arg)
			{
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Resources.ERR_CP_NULL_PARAM, 1));
			}
			strFileName = OBJ_STRING.CP_STRINGPARAM(args, 1);
			
			msfaiaModule.msfaia_file(cp, strFileName);
		}

		private void msfaia_file(CommandProcessor cp, string strFileName)
		{
            string szBaseNameReturned;//not used for now
            // The channel id and base name are computed but neither is used further in this
            // method.
            int channelId = GetChannelId(strFileName, out szBaseNameReturned);

            OBJ_MSAIAFILE pMsAiaFile;

			// open the file
			OBJ_MSAIAFILE.msfaia_NewDescriptor(strFileName, out pMsAiaFile);

			// Header variables are published before the standard file variables, and the new-file
			// message is posted only after both succeed.
			EchoHeaderInfoToCPvars(cp, pMsAiaFile);

			DataFileUtilities.SetStandardFileCmdVars(cp, pMsAiaFile, strFileName);

			cp.PutMsg (CPMessageType.MessageNormal, String.Format(Resources.IDS_MSFHG_NEW_FILE, strFileName));
		}

		private static int GetChannelId(string strToAnalyze, out string strBaseNameReturned)
		{
			// Scans back to the last backslash; if none is found the offset ends at -1, which the
			// Math.Max below clamps to 0.
			int iSlashOffset = strToAnalyze.Length - 1;
			for (; iSlashOffset >= 0; iSlashOffset--)
			{
				if (strToAnalyze[iSlashOffset] == '\\' || strToAnalyze[iSlashOffset] == System.IO.Path.DirectorySeparatorChar)
				{
					break;
				}
			}

			// The base name keeps its leading backslash when one exists, e.g. "C:\\data\\run2.cdf"
			// gives "\\run2.cdf".
			string strBaseName = strToAnalyze.Substring(Math.Max(iSlashOffset, 0));
			strBaseNameReturned = strBaseName;

			// The first '1' or '2' anywhere in the base name decides the channel, so "run21.cdf"
			// yields 2 and "run12.cdf" yields 1; a name with neither digit yields 0.
			for (int ii=0; ii<strBaseName.Length; ii++)
			{
				if ('1' == strBaseName[ii])
					// channel 1 and name 'm_ch1_amu' 
					return 1;

				if ('2' == strBaseName[ii])
					// channel 2 and name 'm_ch2_amu' 
					return 2;

			}
			return 0;
		}
	
		private void EchoHeaderInfoToCPvars(CommandProcessor cp, OBJ_MSAIAFILE objAIAFile)
		{	
			string bstrDataSetName;
			string bstrInjectionDateTime;
			string bstrOperatorName;
			string bstrInstrumentName;
			string bstrSubSystemIds;
			string bstrMethodName;
			string bstrSoftwareRevision;
			string bstrUserSpec1;
			string bstrUserSpec2;
			double dStartTime;
			double dEndTime;
			int iData;

			// get the header info
			((IChromatographicDataFile)objAIAFile).GetHeaderString(HeaderStringCodes.DataSetName, out bstrDataSetName);
			((IChromatographicDataFile)objAIAFile).GetHeaderString(HeaderStringCodes.InjectionDateTime, out bstrInjectionDateTime);
			((IChromatographicDataFile)objAIAFile).GetHeaderString(HeaderStringCodes.OperatorName, out bstrOperatorName);
			((IChromatographicDataFile)objAIAFile).GetHeaderString(HeaderStringCodes.InstrumentName, out bstrInstrumentName);
			((IChromatographicDataFile)objAIAFile).GetHeaderString(HeaderStringCodes.SubSystemIds, out bstrSubSystemIds);
			((IChromatographicDataFile)objAIAFile).GetHeaderString(HeaderStringCodes.MethodName, out bstrMethodName);
            ((IChromatographicDataFile)objAIAFile).GetHeaderString(HeaderStringCodes.SoftwareRevision, out bstrSoftwareRevision);
			((IChromatographicDataFile)objAIAFile).GetHeaderString(HeaderStringCodes.UserSpec1, out bstrUserSpec1);
			((IChromatographicDataFile)objAIAFile).GetHeaderString(HeaderStringCodes.UserSpec2, out bstrUserSpec2);
            ((IChromatographicDataFile)objAIAFile).GetHeaderInteger(HeaderIntegerCodes.CycleTime, out iData);
            // Integer header values are widened to double because the shared header setter takes
            // doubles; iData is reused for every integer header.
            double dDAQRate = iData;
            ((IChromatographicDataFile)objAIAFile).GetHeaderInteger(HeaderIntegerCodes.MinUsedMass, out iData);
			double iLowMass = iData;
            ((IChromatographicDataFile)objAIAFile).GetHeaderInteger(HeaderIntegerCodes.MaxUsedMass, out iData);
			double iHiMass = iData;
            ((IChromatographicDataFile)objAIAFile).GetHeaderInteger(HeaderIntegerCodes.RetentionTime, out iData);
			// The value read under the RetentionTime code is passed on as the sample rate.
			double dSampleRate = iData;
			((IChromatographicDataFile)objAIAFile).GetTimeRange(out dStartTime, out dEndTime);

			DataFileUtilities.SetStandardFileCmdHdrVars(cp, bstrDataSetName, bstrInjectionDateTime, bstrOperatorName, bstrInstrumentName,
				bstrSubSystemIds, bstrMethodName, bstrSoftwareRevision, dDAQRate, iLowMass, iHiMass, bstrUserSpec1, bstrUserSpec2, 
				dStartTime, dEndTime, dSampleRate);
		}
		
		static public void msfaia_command_cdffiletype(CCpClient cpClient,
													  OBJ_BASECLASS[] args,
													  out OBJ_BASECLASS cpResult)
		{
			string szFileName; 

			// A missing file name argument becomes the empty string rather than an error, and the
			// native type query's integer result is returned unchanged as a scalar.
			szFileName = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty);

			OBJ_SCALAR objScalarResult;
			OBJ_SCALAR.OBJOP_CREATE(ms_get_cdffile_type(szFileName), out objScalarResult);

			cpResult = objScalarResult;
		}

		static public void msfaia_xlate(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			OBJ_BASECLASS arg;			
			string strMode;				
			string strSrcFileName;

			//							[2]
			arg = OBJ_BASECLASS.CP_PARAM(args, 1);
			if (null == arg)
			{
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Resources.ERR_CP_NULL_PARAM, 1));
			}
			strMode = OBJ_STRING.CP_STRINGPARAM(args, 1);
						
			//							[3]
			arg = OBJ_BASECLASS.CP_PARAM(args, 2);
			if (null == arg)
			{
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Resources.ERR_CP_NULL_PARAM, 2));
			}
			strSrcFileName = OBJ_STRING.CP_STRINGPARAM(args, 2);
			
			OBJ_MSAIAFILE.msfaia_PerformXlate(strSrcFileName, strMode);
		}
        
        /// <summary>
		/// Implementation of the average command
		///
		/// The average command has three parameters.
		///   AVERAGE <range>, <varname>, <filehandle>
		/// </summary>
		/// <param name="cpClient">Calling client</param>
		/// <param name="args">A ptr to an array of command parameters</param>
		static public void msfaia_AVER(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
            DataFileUtilities.GenericAverageCommand(cpClient.CP, args);
		} //end msfaia_AVER

        /// <summary>
        /// Ten cached m/z values live on the module instance, so they persist between EIC commands
        /// issued through the same client.
        /// </summary>
        double[] m_dCachedMz = new double[10];

        /// <summary>
		/// Computes an extracted ion chromatogram.
		/// </summary>
		/// <param name="cpClient">Calling client.</param>
		/// <param name="args">Command arguments.</param>
		static public void msfaia_EIC(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
            Msf_aia msfaiaModule = cpClient.DORMEREXModule as Msf_aia;

            // The EIC command relies on the instance cache, so it must run on a client whose
            // module is a Msf_aia.
            DataFileUtilities.GenericEICCommand(cpClient.CP, args, msfaiaModule.m_dCachedMz);
		}  
			
		/// <summary>
		/// 
		/// SCAN command gets a single component spectrum.
		/// 
		/// It has three parameters.
		/// 	SCAN <expression to eval>, <varname>, <AIA file>
		///  
		/// </summary>
		/// <param name="cpClient">Calling client</param>
		/// <param name="args">Parameter list</param>
		static public void msfaia_SCAN(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
            DataFileUtilities.GenericScanCommand(cpClient.CP, args);

		} //end msfaia_SCAN


		/// <summary>
		/// SPECTRUM command gets an average spectrum from the datafile.
		/// 
		/// We require three parameters.
		/// 	SPECTRUM <expression to eval>, <varname>, <AIA file>
		///  
		/// </summary>
		/// <param name="cpClient">Calling client</param>
		/// <param name="args">Parameter list</param>
		static public void msfaia_SPECTRUM(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
            DataFileUtilities.GenericSpectrumCommand(cpClient.CP, args);
		} //end msfaia_SPECTRUM


		/// <summary>
		/// The TIC command has three parameters.
		///   TIC <range>, <varname>, <filehandle> 
		/// </summary>
		/// <param name="cpClient">Calling client</param>
		/// <param name="args">A ptr to an array of command parameters</param>
		static public void msfaia_TIC(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
            DataFileUtilities.GenericTICCommand(cpClient.CP, args);
		} //end msfaia_TIC

        /// <summary>
        /// Obtain an IChromatographicDataFile object for the cdf file.
        /// </summary>
        /// <param name="pathFileName">The complete Path+FileName.</param>
        /// <returns>Null or the IChromatographicDataFile object.</returns>
        static public IChromatographicDataFile GetIChromatographicDataFile(string pathFileName)
        {
            // The assert only fires in debug builds; release builds pass a null or empty path on
            // to the create call.
            System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(pathFileName));

            OBJ_MSAIAFILE IChromatographicDataFilePtr;
            try
            {
                // Any exception while opening the file is swallowed and reported to the caller as
                // a null result.
                OBJ_MSAIAFILE.OBJOP_CREATE(pathFileName, out IChromatographicDataFilePtr);
            }
            catch
            {
                return null;
            }

            return IChromatographicDataFilePtr;
        }
		
		//
		// Module registration functions
		//

		static public CCpClient CP_OP_CONNECT(CommandProcessor cp)
		{
			// Each connection gets its own module instance, so per-module state such as the m/z
			// cache is never shared between clients.
			Msf_aia dormerexModule = new Msf_aia();
			
			//Grab the client
			CCpClient client = new CCpClient(cp, dormerexModule);
				
			//Register the entry points up front - the command processor will be responsible for calling
			//	the function when the client tries to use the command
			dormerexModule.RegisterFunctionts(client);

			//Register the commands with the command processor associated with this client
			dormerexModule.RegisterCommands(client);

			return client;
		}

		// Register the generic entry points
		private void RegisterFunctionts(CCpClient cpClient)
		{
            // CDFFILETYPE takes one string argument and returns the file type reported by the
            // AIA reader.
            cpClient.CP.AddFunction("CDFFILETYPE", msfaia_command_cdffiletype,
				new Type[] { typeof(OBJ_STRING) }, cpClient);
		}

        private void RegisterCommands(CCpClient cpClient)
		{
			CommandProcessor cp = cpClient.CP;

            cp.AddCommand("AIATOARCHER", msfaia_aiatoarcher,
				CommandProcessor.PARAMS(typeof(OBJ_STRING),typeof(OBJ_STRING), null, null), cpClient, CPCommandStyle.WHEN);

            // Command-style registrations fix the exact argument count, with minimum and maximum
            // both set, and list the expected type of each argument in order.
            cp.AddCommandEx("AVERAGE", msfaia_AVER, 3, 3,
				new Type[] 
                { 
                    typeof(global::CommandProcessorEx.OBJ_RANGE), 
                    typeof(OBJ_VARNAMECLASS), 
                    typeof(OBJ_MSAIAFILE) 
                },
                "_", cpClient);

            cp.AddCommand("CDFFILE", msfaia_File,
                CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null),
				cpClient, CPCommandStyle.WHEN);

			// EIC takes five arguments: range, scalar, result variable name, scalar array and the
			// open AIA file.
			cp.AddCommandEx("EIC", msfaia_EIC, 5, 5,
				new Type[] 
                {   
                    typeof(global::CommandProcessorEx.OBJ_RANGE), 
                    typeof(OBJ_SCALAR), 
                    typeof(OBJ_VARNAMECLASS), 
                    typeof(global::CommandProcessorEx.OBJ_SCALARARRAY), 
                    typeof(OBJ_MSAIAFILE)
                },
                "_", cpClient);

			cp.AddCommand("HGXLATE", msfaia_xlate,
				CommandProcessor.PARAMS(typeof(OBJ_STRING),typeof(OBJ_STRING), null, null), cpClient, CPCommandStyle.WHEN);

			cp.AddCommandEx("SCAN", msfaia_SCAN, 3, 3,
				new Type[]
                {     
                    typeof(OBJ_SCALAR), 
                    typeof(OBJ_VARNAMECLASS), 
                    typeof(OBJ_MSAIAFILE) 
                },
                "_", cpClient);

            cp.AddCommandEx("SPECTRUM", msfaia_SPECTRUM, 3, 3,
				new Type[] 
                { 
                    typeof(OBJ_SCALAR),
                    typeof(OBJ_VARNAMECLASS),
                    typeof(OBJ_MSAIAFILE)
                },
                "_", cpClient);

			cp.AddCommandEx("TIC", msfaia_TIC, 3, 3,
                new Type[] 
                { 
                    typeof(global::CommandProcessorEx.OBJ_RANGE), 
                    typeof(OBJ_VARNAMECLASS), 
                    typeof(OBJ_MSAIAFILE)
                },
                "_", cpClient);
		}

		/// <summary>
		/// Disconnection function.
		/// </summary>
		/// <param name="cpClient">A client connection state object.</param>
		static public void CP_OP_DISCONNECT(CCpClient cpClient)
		{
        }
    } //end class
}
