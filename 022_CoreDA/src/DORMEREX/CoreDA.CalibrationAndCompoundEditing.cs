/*
 * Fills a tabulation dialog from stored state, builds and reads back calibration curves for
 * quantitation compounds, publishes compound fields as command processor variables, and drives
 * compound editing in the quant database. calib_SetCalibData packs each compound's calibration
 * levels into quantState.calibPlotData, picks a fit and goodness-of-fit pair from the fit and
 * weight types, and writes equation and statistic text to EQN1$ and EQN2$. calib_GetCalibData
 * reads back the coefficients, rho and the packed points that calib_SetCalibData leaves in that
 * shared plot data. The editing helpers share one QUANT_EDITCPND_INFO, whose hCpnd, entryNo and
 * change flags carry the current compound between retrieval, next/prev navigation and the save
 * prompt.
 */
namespace DORMEREX
{
	using System;
	using System.Windows.Forms;
	using Agilent.MassSpectrometry.DataAnalysis;
	using Agilent.MassSpectrometry.MSDChem;
	using Agilent.MassSpectrometry.MSDChem.QDB;
	using Agilent.MassSpectrometry.MSDChem.PBMSearch;
	using Agilent.MassSpectrometry.MSDChem.Integrator;
	using Agilent.MassSpectrometry.QuantAnalysis;
	using Agilent.MassSpectrometry;
	using Agilent.MassSpectrometry.DataAnalysis.DORMEREXUtil;
	using GenieIntegrator;
	using Agilent.MassSpectrometry.DataAnalysis.View;
	using intgint = System.Int32;

	using ulongint = System.UInt64;
	using cptrint = System.UInt64;
	using QID_BBCPVT= System.UInt64;
	using QID_2PKCPVT = System.UInt64;




	using bool_cp = System.UInt32;
	using uint_cp = System.UInt32;
	using ushort_cp = System.UInt16;


	/// <summary>
	/// An Analysis Plugin offering Export, Calibration, etc.
	/// </summary>
	public partial class CoreDA
	{
		#region Delegated Functions

		/// <summary>
		/// Forwards to DisplayTabulationToScreen; what gets tabulated is decided by m_sTabOpCode
		/// and the m_*ToTabulate fields set before this call, not by the arguments passed here.
		/// </summary>
		void avotb_ScrollFile(CommandProcessor cp, string title, string fileName)
		{
			DisplayTabulationToScreen(cp, title);
		}

		/// <summary>
		/// Creates the dialog with the help path and the data file's m/z and time resolution, then
		/// copies in only the fields that match m_sTabOpCode; the using block disposes the dialog
		/// on every path, including the early return.
		/// </summary>
		private void DisplayTabulationToScreen(
		CommandProcessor cp
		,string title
		)
		{
			using (global::CoreDA.FormTabulate dlg = new global::CoreDA.FormTabulate(
				MSDChemCPUtil.GetHelpPathName(cp), 
				DataFileUtilities.GetMZResolutionInAMU(cp), 
				DataFileUtilities.GetTimeResolutionInMinutes(cp)))
			{
				// Extracted ion chromatogram: the stored range is passed as a time window in
				// minutes.
				if (TABULATE_EICCHROM == m_sTabOpCode)
				{
					dlg.iTabOpCode              = m_sTabOpCode;
					dlg.dTimeRangeHighInMinutes = m_dTabRangeHigh;
					dlg.dTimeRangeLowInMinutes  = m_dTabRangeLow;
					dlg.chromatogram        = m_ChromatogramToTabulate;
				}
				// Mass spectrum: the same stored range fields are read here as an m/z window in
				// AMU, and the decimal places come from the data file's mass resolution settings.
				if (TABULATE_MASSSPEC == m_sTabOpCode)
				{
					uint ulMzDecimalPlaces, ulMzPeakFormatWidth, ulMzPeakCharWidth;
					DataFileUtilities.RetrieveMassResolutionSettings(
						cp,
						out ulMzDecimalPlaces,
						out ulMzPeakFormatWidth,
						out ulMzPeakCharWidth
						);
					dlg.iTabOpCode				     = m_sTabOpCode;
					dlg.dMZRangeHighInAMU        = m_dTabRangeHigh;
					dlg.dMZRangeLowInAMU         = m_dTabRangeLow;
					dlg.ulMzDecimalPlaces		 = ulMzDecimalPlaces;
					dlg.massSpectrum		     = m_MassSpectrumToTabulate;
				}
				if (TABULATE_MASSSPECPEAKS == m_sTabOpCode)
				{
					dlg.iTabOpCode				 = m_sTabOpCode;
					dlg.massSpectrum		     = m_MassSpectrumToTabulate;
				}
				if (TABULATE_INTCROMPEAKS == m_sTabOpCode)
				{
					// With this opcode the inner test always holds, so the chromatogram is what
					// gets passed.
					dlg.iTabOpCode               = TABULATE_INTCROMPEAKS;
					if (TABULATE_INTCROMPEAKS == m_sTabOpCode ||
						TABULATE_EICCHROM == m_sTabOpCode)
					{
						dlg.chromatogram = m_ChromatogramToTabulate;
					}
					else
					{
						dlg.massSpectrum = m_MassSpectrumToTabulate;
					}
				}
				if (TABULATE_TIMEDEVENTS == m_sTabOpCode)
				{
					// Timed events come from the genie integrator's get/set object and its event
					// list.
					dlg.getAndSet				 = genie.m_pGenieGetAndSet;
					dlg.timedEvents				 = genie.m_TimedEventList;
					dlg.iTabOpCode               = TABULATE_TIMEDEVENTS;
				}
				if (TABULATE_TEXTRESULTS == m_sTabOpCode)
				{
					// m_oTabParam must hold a TABULATE_TEXTRESULTS_INFO for this opcode; any other
					// type makes the cast throw InvalidCastException.
					dlg.pTextResultsInfo         = (global::CoreDA.TABULATE_TEXTRESULTS_INFO)m_oTabParam;
					dlg.iTabOpCode               = TABULATE_TEXTRESULTS;
				}
				if (TABULATE_FILE == m_sTabOpCode)
				{
					// With no file to show, the method returns without displaying the dialog.
					if (null == m_FileToTabulate)
					{
						return;
					}
					dlg.iTabOpCode					 = TABULATE_FILE;
					dlg.dataFile                     = m_FileToTabulate;
				}
				cp.DisplayCPDialog(dlg, true);
			}
		}
 

		/// <summary>
		/// Copies three regression coefficients and rho into result and derives one response factor
		/// per level as ordinate over abscissa. Levels with an id that are in use take the next
		/// packed point in order, so the packed index iLevelCount runs behind i whenever a level is
		/// skipped. Example: level 0 in use, level 1 with an id but not in use, level 2 in use
		/// gives rf[0]=Ord[0]/Abs[0], rf[1]=-1, rf[2]=Ord[1]/Abs[1].
		/// </summary>
		internal void calib_GetCalibData(
		   QUANT_QDB_MEMMAP quantDatabase,
		   QUANT_STATE quantState,
		   QUANT_RESULTS result
		   )
		{
			QUANT_ENVIRONMENT quantEnv = quantDatabase.env;
    
			int i;
			QUANT_CALIB_PLOT_DATA calibPlotData = quantState.calibPlotData;   // get the coeff. of regr 
    
			// Indices 0, 1 and 2 hold the intercept, the linear term and the squared term, the
			// same layout GetEquString formats.
			for (i = 0; i <= 2; i++)
			{
				double coeffOfRegr;
				// An invalid curve reports all three coefficients as zero rather than whatever the
				// failed fit left behind.
				if (calibPlotData.calibCurveInvalid)
				{
					coeffOfRegr = 0.0;
				}
				else
				{
					// Reads are bounded by the plot data's own coefficient array, which the fit
					// function allocates and may leave shorter than three.
					if (i < calibPlotData.coeff.Length)
					{
						coeffOfRegr = calibPlotData.coeff[ i ];
					}
					else
					{
						coeffOfRegr = 0.0;
					}
				}
				// result.coeff may be shorter than three; extra coefficients are dropped instead
				// of overrunning it.
				if (i < result.coeff.Length)
				{
					result.coeff[i] = coeffOfRegr;
				}

			}

			int iLevelCount    = 0;            

			// set response factor, could assign later on both plot & table
			for (i=0; i < RETRV_MAX; i++)
			{
				// A level with a null or empty id gets -1 and does not advance iLevelCount, since
				// calib_SetCalibData packed no point for it.
				if (!string.IsNullOrEmpty(quantEnv.level_id[i]))
				{
					if (!calibPlotData.m_bLevelInUseForCompound[i])
					{
						result.rf[ i ] = -1.0;               
					}
					else
					{
						// An abscissa of -1.0 is the end marker calib_SetCalibData writes after
						// the last point; on reaching it the loop stops, and rf entries above i
						// keep their previous values.
						if (calibPlotData.Abscissa[ iLevelCount ] == -1.0)
						{
							result.rf[ i ] = -1.0; 
							break;                        
						}
						// A zero concentration gives a response factor of 0 instead of dividing by
						// zero; example: ordinate 500, abscissa 2 gives 250.
						result.rf[ i ] =
							(calibPlotData.Abscissa[ iLevelCount ] == 0.0)? 
							0.0 : calibPlotData.Ordinate[ iLevelCount ] /
							calibPlotData.Abscissa[ iLevelCount ];            
						iLevelCount++;
					}
				}
				else
				{
					result.rf[ i ] = -1.0; 
				}
			}
			result.Rho = calibPlotData.rho;
		}
		
		/// <summary>
		/// Builds the calibration plot for one compound: packs used levels into Abscissa/Ordinate,
		/// marks which levels were used, fits the curve, computes the fit statistic and publishes
		/// text to EQN1$ and EQN2$. With an internal standard each point is a ratio to that
		/// standard; example: compound conc 10 and response 2000 against ISTD conc 5 and response
		/// 1000 give the point (2.0, 2.0). curveOK is false until the fit function reports success.
		/// </summary>
		internal static void calib_SetCalibData(
		   CommandProcessor cp, 
		   QUANT_STATE quantState,
		   QUANT_CPNDENTRY cpndEntry,
		   QUANT_CPNDENTRY relatedIstdCpnd,
		   out bool curveOK, 
		   double[] unknownPoint
		   )
		{
  
			curveOK = false;

			ushort usLevelCount;
			short sNumberLevels;
			
			bool istdPlot = (relatedIstdCpnd != null);

			qcomp_Init(quantState, false, false);
    
			QUANT_CALIB_PLOT_DATA calibPlotData = quantState.calibPlotData;    

			calibPlotData.valid = false; 
			// Without an unknown sample point, -1 is stored for both coordinates as the no-point
			// marker.
			if (unknownPoint == null)
			{
				calibPlotData.unknownAbs = -1.0;                 
				calibPlotData.unknownOrd = -1.0;
			}
			else
			{
				calibPlotData.unknownAbs = unknownPoint[0];                 
				calibPlotData.unknownOrd = unknownPoint[1];
			}
		
			// get names
			string cpndName = cpndEntry.CompoundName;
			calibPlotData.compound_name = cpndName;    
			calibPlotData.internalStdPlot = istdPlot;    

			if (istdPlot)
			{
				sNumberLevels = 0;
				// Only levels 0 to 19 are scanned; the packed arrays need room for up to 20 points
				// plus the end marker.
				for (usLevelCount = 0; usLevelCount < 20; usLevelCount++)
				{
					calibPlotData.m_bLevelInUseForCompound[usLevelCount] = false;
					if (relatedIstdCpnd.LevelInfoExists(usLevelCount) &&
						cpndEntry.LevelInfoExists(usLevelCount))
					{
						double iStdResponse   = relatedIstdCpnd.GetLevelResponse(usLevelCount);
						double iStdConc       = relatedIstdCpnd.GetLevelConcentration(usLevelCount);
						// Levels where the ISTD response or concentration is zero are left out,
						// both to avoid dividing by zero and leaving m_bLevelInUseForCompound
						// false for them.
						if (iStdResponse != 0 && iStdConc != 0)
						{
							double cpndResponse = cpndEntry.GetLevelResponse(usLevelCount);
							double cpndConc     = cpndEntry.GetLevelConcentration(usLevelCount);
							calibPlotData.Abscissa[sNumberLevels] = cpndConc /iStdConc;
							calibPlotData.Ordinate[sNumberLevels++] = cpndResponse/iStdResponse;
							calibPlotData.m_bLevelInUseForCompound[usLevelCount] = true;
						}
					}
				}
			}
			else
			{
				sNumberLevels = 0;
				for (usLevelCount = 0; usLevelCount < 20; usLevelCount++)
				{
					calibPlotData.m_bLevelInUseForCompound[usLevelCount] = false;
					if (cpndEntry.LevelInfoExists(usLevelCount))
					{
						double cpndResponse = cpndEntry.GetLevelResponse(usLevelCount);
						double cpndConc     = cpndEntry.GetLevelConcentration(usLevelCount);
						calibPlotData.Abscissa[sNumberLevels] = cpndConc;
						calibPlotData.Ordinate[sNumberLevels++] = cpndResponse;
						calibPlotData.m_bLevelInUseForCompound[usLevelCount] = true;
					}
				}
			}
			// Terminates the packed list with -1.0; calib_GetCalibData stops reading response
			// factors at this marker.
			calibPlotData.Abscissa[sNumberLevels] = -1.0;
			
			// fit type
			ushort fitType      = cpndEntry.CurveFitType;             
			ushort weightType   = cpndEntry.CurveWeightType;          
		
			
			const int THIRD_ORDER = 2;
			const int FOURTH_ORDER = -2;
			/*
			typedefs for function pointers that take the following parameters.
			This eliminates duplication of code that would otherwise call the following:

			ok = DoAvgRespFactor(coeff, calibPlotData.Abscissa, calibPlotData.Ordinate, number_levels)
			or 
			ok = HigherOrderRegression(coeff, calibPlotData.Abscissa, calibPlotData.Ordinate, number_levels, retPoly ? THIRD_ORDER : FOURTH)

			Where ok is a bool, coeff is a dobule, calibPlotData.Abscissa and calibPlotData.Ordinate are both double[], number_levels is a short and so on.
			This way we simplify the code and have less redundancy
			*/
			TCIQ_FITFN curveFn;  
			TCIQ_GOODNESSOFFITFN goodnessOfFitFn;
			string errorString;

			// retPoly stays 0 for every fit type except the two polynomial ones, and the fit
			// functions receive it as their last argument.
			short retPoly = 0;
			switch(fitType)
			{
				// Linear Eqn through origin
			case (ushort)QUANT_CALIB.QUANT_FIT_LINEAR_ORIGIN:
				{
					// Weight types other than equal and 1/x fall through to the last branch of
					// each weighting choice.
					if (weightType == (ushort)QUANT_LINEAR_WT.QUANT_LINEAR_WT_EQUAL)
					{
						curveFn = DoOriginRegr;
						goodnessOfFitFn = qstat_SqrCorrCoeff;
					}
					else if (weightType == (ushort)QUANT_LINEAR_WT.QUANT_LINEAR_WT_1X)
					{
						curveFn = DoXInvWeightedRegrOrigin;
						goodnessOfFitFn = qstat_InvWtRegCoefOfDet;
					}
					else
					{
						curveFn = DoAvgRespFactor;
						goodnessOfFitFn = qstat_InvSqWtRegCoefOfDet;
					}
				}
				break;
				// Average Response Factor, Response/Conc = A
			case (ushort)QUANT_CALIB.QUANT_FIT_RELATIVE_RESPONSE:                   
				{
					curveFn = DoAvgRespFactor;
					goodnessOfFitFn = qstat_RatioVarCoeff;
				}
				break;
				// fit with polynomials of order 2 or 3 
			case (ushort)QUANT_CALIB.QUANT_FIT_2ND_POLY_LIN:                      
			case (ushort)QUANT_CALIB.QUANT_FIT_2ND_POLY: 
				{                    
					// QUANT_FIT_2ND_POLY_LIN gives +2 and QUANT_FIT_2ND_POLY gives -2; the sign
					// later becomes the bool passed to the goodness-of-fit function.
					retPoly = (short)((fitType == (ushort)QUANT_CALIB.QUANT_FIT_2ND_POLY_LIN) ?  THIRD_ORDER : FOURTH_ORDER);
					if (weightType == (ushort)QUANT_LINEAR_WT.QUANT_LINEAR_WT_EQUAL)
					{
						curveFn = HigherOrderRegression;
						goodnessOfFitFn = qstat_QuadRegrCoeff;
					}
					else if (weightType == (ushort)QUANT_LINEAR_WT.QUANT_LINEAR_WT_1X)
					{
						curveFn = QuadInverseRegression;
						goodnessOfFitFn = qstat_QdRegInvCoeff;
					}
					else
					{
						curveFn = QuadInvSqRegression;
						goodnessOfFitFn = qstat_QdRegInvSqCoeff;
					} 
				}
				break;
				// Linear fit
			case (ushort)QUANT_CALIB.QUANT_FIT_LINEAR:
			// Any unrecognised fit type code is fitted as a linear curve.
			default :
				{
					if (weightType == (ushort)QUANT_LINEAR_WT.QUANT_LINEAR_WT_EQUAL)
					{
						curveFn = DoRegression;
						goodnessOfFitFn = qstat_SqrCorrCoeff;
					}
					else if (weightType == (ushort)QUANT_LINEAR_WT.QUANT_LINEAR_WT_1X)
					{
						curveFn = DoXInverseWeightedRegr;
						goodnessOfFitFn = qstat_InvWtRegCoefOfDet;
					}
					else  
					{
						curveFn = DoXInvSqWeightedRegr;
						goodnessOfFitFn = qstat_InvSqWtRegCoefOfDet;
					} 
				}
				break;
			} 
    
    
			calibPlotData.coeff = null;
			// Clearing the invalid flag before fitting keeps a previous compound's failure from
			// carrying over to this one.
			calibPlotData.calibCurveInvalid = false;
			 
			curveOK = curveFn(out errorString, calibPlotData.Abscissa, calibPlotData.Ordinate, sNumberLevels, out calibPlotData.coeff, retPoly);
			if (!curveOK)
			{
				calibPlotData.calibCurveInvalid = true;
			}
			// The statistic is computed even when the fit failed; GetStatString suppresses it when
			// calibCurveInvalid is set or rho is -1.
			goodnessOfFitFn(out errorString, calibPlotData.Abscissa, calibPlotData.Ordinate, sNumberLevels, out calibPlotData.rho, retPoly < 0);
			// Fit and weight type are stored on the plot data so the string builders below can
			// work from it alone.
			calibPlotData.plottype = cpndEntry.CurveFitType;
			calibPlotData.usWeightType = cpndEntry.CurveWeightType;
			cpndName = cpndEntry.CompoundName;
			calibPlotData.compound_name = cpndName; 
			calibPlotData.valid  = true; 

			string strResult;
			GetEquString(out strResult, calibPlotData);
			cp.SetString("EQN1$", strResult);

			GetStatString(out strResult, calibPlotData);
			cp.SetString("EQN2$", strResult);

		}

		/// <summary>
		/// Builds the equation text from plottype and the coefficients; an invalid curve yields the
		/// "none" resource string and reads no coefficients.
		/// </summary>
		private static void GetEquString(out string strResult, QUANT_CALIB_PLOT_DATA calibPlotData)
		{
			if (calibPlotData.calibCurveInvalid)
			{
				strResult = global::CoreDA.Properties.Resources.IDS_QUANT_EQU_NONE;
				return;
			}
			ushort usCurveFitType = calibPlotData.plottype;
			string strIntercept, strFormat;
			// Fit type codes below 3 use the linear formats and code 0 alone adds an intercept
			// term, so this depends on the numeric values of QUANT_CALIB.
			if (usCurveFitType < 3)
			{
				strIntercept = string.Empty;
				if (usCurveFitType == 0)
				{
					double dIntercept = calibPlotData.coeff[0];
					string strPosNeg;
					// The sign is written out separately and the magnitude formatted; example:
					// intercept -0.5 gives "- 5.00e-001".
					if (dIntercept < 0)
					{
						dIntercept = -dIntercept;
						strPosNeg = "- {0:e2}";
					}
					else
					{
						strPosNeg = "+ {0:e2}";
					}
					strIntercept = string.Format(strPosNeg, dIntercept);
				}
				// The chosen resource string is a format with slot {0} for the slope coeff[1] and
				// slot {1} for the intercept text.
				strFormat = calibPlotData.internalStdPlot
					? global::CoreDA.Properties.Resources.IDS_QUANT_EQU_LIN_ISTD
					: global::CoreDA.Properties.Resources.IDS_QUANT_EQU_LIN_ESTD;
				strResult = string.Format(strFormat,
					calibPlotData.coeff[1],
					strIntercept);
			}
			else
			{
				// Quadratic form with explicit signs; example: coeff {1.2, -3.4, 0.05} gives "R =
				// 5.00e-002 A*A - 3.40e+000 A + 1.20e+000".
				char signMid = (calibPlotData.coeff[1] < 0 ? '-' : '+');
				char signIntercept = (calibPlotData.coeff[0] < 0 ? '-' : '+');
				strResult = string.Format("R = {0:e2} A*A {1} {2:e2} A {3} {4:e2}",
					calibPlotData.coeff[2],
					signMid,
					Math.Abs(calibPlotData.coeff[1]),
					signIntercept,
					Math.Abs(calibPlotData.coeff[0])
					);
			}
		}

		/// <summary>
		/// Picks a fit description and a statistic format from plottype and usWeightType, then
		/// formats rho into it. The coefficient-name resource is itself the format string, taking
		/// rho times the multiplier as {0} and the fit description as {1}.
		/// </summary>
		private static void GetStatString(out string strResult, QUANT_CALIB_PLOT_DATA calibPlotData)
		{
			double multiplier = 1.0;
			string strCoefficientName = string.Empty;
			ushort usWeightType= calibPlotData.usWeightType;
			string fitString;
			switch ((QUANT_CALIB)calibPlotData.plottype)
			{
				case QUANT_CALIB.QUANT_FIT_RELATIVE_RESPONSE :
				{ 
					// Average response factor reports a percentage; example: rho 0.053 is
					// formatted as 5.3.
					multiplier = 100.0;
					fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_ARF;
					strCoefficientName = global::CoreDA.Properties.Resources.IDS_QUANT_STAT_RSD;
				}
				break;            
				case QUANT_CALIB.QUANT_FIT_LINEAR_ORIGIN :
				{
					switch ((QUANT_LINEAR_WT)usWeightType)
					{
						case QUANT_LINEAR_WT.QUANT_LINEAR_WT_EQUAL:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_LR_O;
							strCoefficientName = global::CoreDA.Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
							break;
						case QUANT_LINEAR_WT.QUANT_LINEAR_WT_1X:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_WLR_INV_O;
							strCoefficientName = global::CoreDA.Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
							break;
						default:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_WLR_INV2_O;
							strCoefficientName = global::CoreDA.Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
							break;
					}
				}
				break;
				case QUANT_CALIB.QUANT_FIT_LINEAR :
				{
					switch ((QUANT_LINEAR_WT)usWeightType)
					{
						case QUANT_LINEAR_WT.QUANT_LINEAR_WT_EQUAL:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_LR;
							strCoefficientName =  global::CoreDA.Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
							break;
						case QUANT_LINEAR_WT.QUANT_LINEAR_WT_1X:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_WLR_INV;
							strCoefficientName =  global::CoreDA.Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
							break;
						default:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_WLR_INV2;
							strCoefficientName =  global::CoreDA.Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
							break; 
					}
				}  
				break;
				case QUANT_CALIB.QUANT_FIT_2ND_POLY_LIN :
				{
					//if there are 5 levels we'll have a third order polynomial
					strCoefficientName =  global::CoreDA.Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
					switch ((QUANT_LINEAR_WT)usWeightType)
					{
						case QUANT_LINEAR_WT.QUANT_LINEAR_WT_EQUAL:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_QR;
							break;
						case QUANT_LINEAR_WT.QUANT_LINEAR_WT_1X:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_WQR_INV;
							break;
						default:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_WQR_INV2;
							break;
					}
				}
				break;
				// Unrecognised plot types are labelled like QUANT_FIT_2ND_POLY.
				case QUANT_CALIB.QUANT_FIT_2ND_POLY :
				default :
				{
					//if there are 5 levels we'll have a fourth order polynomial
					strCoefficientName = global::CoreDA.Properties.Resources.IDS_QUANT_STAT_CORRCOEF;
					switch ((QUANT_LINEAR_WT)usWeightType)
					{
						case QUANT_LINEAR_WT.QUANT_LINEAR_WT_EQUAL:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_QR_O;
							break;
						case QUANT_LINEAR_WT.QUANT_LINEAR_WT_1X:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_WQR_INV_O;
							break;
						default:
							fitString = global::CoreDA.Properties.Resources.IDS_QUANT_CURVEFIT_WQR_INV2_O;
							break;
					}
				}
				break; 
			}

			const double CONST_NO_RHO = -1.0;

			// An empty string is produced when the curve is invalid or no statistic was computed
			// (rho == -1).
			if (calibPlotData.calibCurveInvalid || calibPlotData.rho == CONST_NO_RHO)
			{
				strResult = string.Empty;   
			}
			else
			{
				var fmtRho = strCoefficientName;

				strResult = string.Format(fmtRho, calibPlotData.rho * multiplier, fitString);

			}
		}

		/// <summary>
		/// Copies the compound's settings into named command processor scalars, strings and arrays.
		/// Times stored in milliseconds are divided by 60000 to give minutes (90000 ms gives 1.5),
		/// and m/z values stored in twentieths are multiplied by 0.05 (1369 gives 68.45). verbose
		/// additionally publishes the user-defined and matrix fields.
		/// </summary>
		private static void qcomp_SetCompoundInfo(
			CommandProcessor cp,
			QUANT_CPNDENTRY compound,
			bool verbose
			)
		{
			uint t0, t1;
			compound.GetRetentionTimeBounds(out t0, out t1);
			cp.SetScalar("T0", t0 / 60000.0);
			cp.SetScalar("T1", t1 / 60000.0);

			ushort extractWindowType = compound.ExtractWindowType;
			cp.SetScalar("RTWINMOD", extractWindowType);

			// MZ
			short targetMzIn20ths = compound.TargetMz20ths;
			// -1 marks no target m/z and is passed on unscaled as -1.0.
			if (-1 == targetMzIn20ths)
			{
				cp.SetScalar("SIG_NUM", -1.0);
			}
			else
			{
				cp.SetScalar("SIG_NUM", targetMzIn20ths * 0.05);
			}
			// GCSIG_NUM is 0 whenever a real target m/z is set; only when the target is 0 or -1
			// does it carry the GC signal number.
			if (targetMzIn20ths != 0 && targetMzIn20ths != -1)
			{
				targetMzIn20ths = 0;
			}
			else
			{
				targetMzIn20ths = (short)compound.GCSignalNumber;
			}
			cp.SetScalar("GCSIG_NUM", targetMzIn20ths);

			uint expectedRetentionTime = compound.TargetRTMsec;
			cp.SetScalar("EXP_RT", expectedRetentionTime / 60000.0);

			string integrPerEvents = compound.TargetIntegPFName;
			cp.SetString("TGTEVENTS$", integrPerEvents);

			const ushort MAX_NUM_QUALIFIERIONS= 3;
			// Publishes Q1 to Q3; relative response and uncertainty are stored as fractions and
			// published as percentages, and the summed flag as 1.0 or 0.0.
			for (ushort i = 0; i < MAX_NUM_QUALIFIERIONS; i++)
			{
				targetMzIn20ths = (short)compound.GetQualifierMz20ths(i);
				var varName = string.Format("Q{0}", i + 1);
				cp.SetScalar(varName, targetMzIn20ths * 0.05);

				integrPerEvents = compound.GetQualifierIntegPFName(i);
				varName = string.Format("Q{0}EVENTS$", i + 1);
				cp.SetString(varName, integrPerEvents);

				double relRespDpp = compound.GetQualifierRelResp(i);
				varName = string.Format("Q{0}_RR", i + 1);
				cp.SetScalar(varName, relRespDpp * 100.0);

				double pctUncertaintyDpp = compound.GetQualifierPctUncertainty(i);
				varName = string.Format("Q{0}_PU", i + 1);
				cp.SetScalar(varName, pctUncertaintyDpp * 100.0);

				varName = string.Format("Q{0}_SUM", i + 1);
				cp.SetScalar(varName, compound.GetQualifierAreaSummed(i) ? 1.0 : 0.0);
			} 
			global::CommandProcessorEx.OBJ_SCALARARRAY inOutObject;
			// Three RETRV_MAX-long arrays are filled in turn with per-level concentration,
			// response and average count, each published right after it is filled.
			global::CommandProcessorEx.OBJ_SCALARARRAY.OBJOP_CREATE(RETRV_MAX, out inOutObject);
			for (ushort i = 0; i < RETRV_MAX; i++)
			{
				double concentration = compound.GetLevelConcentration(i);
				inOutObject[i] = concentration;
			}
			cp.SetObject("CCONC", inOutObject);
			
			global::CommandProcessorEx.OBJ_SCALARARRAY.OBJOP_CREATE(RETRV_MAX, out inOutObject);
			for (ushort i = 0; i < RETRV_MAX; i++)
			{
				double response = compound.GetLevelResponse(i);
				inOutObject[i] = response;
			}
			cp.SetObject("CRESP", inOutObject);
			
			global::CommandProcessorEx.OBJ_SCALARARRAY.OBJOP_CREATE(RETRV_MAX, out inOutObject);
			for (ushort i = 0; i < RETRV_MAX; i++)
			{
				ushort averageCount = compound.GetLevelAverageCount(i);
				inOutObject[i] = averageCount;
			}
			cp.SetObject("CAVG", inOutObject);
			
			string compoundName = compound.CompoundName;
			cp.SetString("PEAK_NAME$", compoundName);

			bool isIstd = compound.IsIstd;
			QuantCPCalISTDValues compoundType;
			// ISTD takes precedence over target and semi-quant roles; a compound with none of
			// these roles is published as Bogus.
			if (isIstd)
			{
				compoundType = QuantCPCalISTDValues.QUANT_ROLE_ISTD_CPVARIABLE;
			}
			else
			if (compound.IsTargetCompound)
			{
				compoundType = QuantCPCalISTDValues.QUANT_ROLE_TARGET_COMPOUND_CPVARIABLE;
			}
			else
			if (compound.IsSemiQuantCompound)
			{
				compoundType = QuantCPCalISTDValues.QUANT_ROLE_SEMIQUANT_CPVARIABLE;
			}
			else
			{
				compoundType = QuantCPCalISTDValues.Bogus;
			}
			cp.SetScalar("CAL_ISTD", (double)compoundType);

			cp.SetScalar("CAL_TR", compound.IsTimeReference ? 1.0 : 0.0);
    
			double constDefaultEISTD = -1.0;
			double conc;
			// Only an ISTD has a sample amount; every other compound publishes -1.
			if (isIstd)
			{
				conc = compound.SampleIstdConc;
			}
			else
			{
				conc = constDefaultEISTD;
			}
			cp.SetScalar("ISTD_AMT", conc);
    
			compoundName = compound.ConcentrationUnitsName;
			cp.SetString("AMT_UNITS$", compoundName);
    
			ushort peakSelectCriterion = compound.PeakSelectCriterion;
			cp.SetScalar("USEQIONS", peakSelectCriterion);

			ushort fitType = compound.CurveFitType;
			cp.SetScalar("CAL_FIT", fitType);

			ushort weightType = compound.CurveWeightType;
			cp.SetScalar("LINEAR_WT", weightType);

			ushort qualifierUncertaintyType = compound.QualifierUncertaintyType;
			cp.SetScalar("UNC_TP", qualifierUncertaintyType);

			cp.SetScalar("HEIGHT_QUANT", compound.QuantitatedByHeight ? 1.0 : 0.0);
    
			compoundName = compound.ReferenceSpectrumName;
			cp.SetString("REF_NAME$", compoundName);
			
			targetMzIn20ths = (short)compound.AreaCorrectionMz20ths;
			cp.SetScalar("Q_XCI", targetMzIn20ths*0.05);
    
			double referenceSpectrumFactor = compound.AreaCorrectionFactor;
			cp.SetScalar("Q_XCF", referenceSpectrumFactor);
    
			ushort hitAlgorithm = compound.QualifierRatioMethod;
			cp.SetScalar("RATIO_METHOD", hitAlgorithm);
    
			ushort maxHits = compound.MaxHitsToReport;
			cp.SetScalar("QHITS_MAX", maxHits);

			compoundName = compound.CompoundType;
			cp.SetString("CPNDTYPE$", compoundName);
                                             
			if (verbose)
			{
				SetAuxCompoundInfo(cp, compound);
			}

		}

		/// <summary>
		/// Maps a compound type string to a code: null or empty and anything unmatched give 0, then
		/// TIMEREF gives 1, ISTD gives 2 and SELECT gives 3, tested in that order so the first
		/// match wins.
		/// </summary>
		private static void GetCpndType(string typeOfCpnd, out short cpndType)
		{
			if (string.IsNullOrEmpty(typeOfCpnd))
			{
				cpndType = 0;
				return;
			}
			if (IsLeftSubstring(typeOfCpnd, "TIMEREF"))
			{
				cpndType = 1;
				return;
			}    
			if (IsLeftSubstring(typeOfCpnd, "ISTD"))
			{
				cpndType = 2;
				return;
			}
    
			if (IsLeftSubstring(typeOfCpnd, "SELECT"))
			{
				cpndType = 3;
				return;
			}
			cpndType = 0;
		}

		/// <summary>
		/// Publishes the extended compound fields: strings A1$ to A3$ and scalars N4 to N9 use the
		/// same index as the entry's user-defined slot, followed by spike amounts, the two
		/// matrices, signal limits and library identifiers.
		/// </summary>
		private static void SetAuxCompoundInfo( 
			CommandProcessor cp,
			QUANT_CPNDENTRY quantCompoundEntry
			)
		{

			const ushort MIN_STRINGS = 1;
			for (ushort i = MIN_STRINGS; i <= 3; i++)
			{
				var varName = string.Format("A{0}$", i);
				string stringInfo = quantCompoundEntry.GetUserDefinedString(i);
	
				cp.SetString(varName, stringInfo);
			}
            
			const ushort MIN_DOUBLES = 4;
			for (ushort i = MIN_DOUBLES; i <= 9; i++)
			{
				var varName = string.Format("N{0}", i);
				double scalarInfo = quantCompoundEntry.GetUserDefinedScalar(i);
				cp.SetScalar(varName, scalarInfo);
			} 

			double surrogateSpikeAmount = quantCompoundEntry.SurrogateAmount;
			cp.SetScalar("SURROGATE", surrogateSpikeAmount);

			double matrixSpikeAmt = quantCompoundEntry.MatrixSpikeAmount;
			cp.SetScalar("MATSPK", matrixSpikeAmt);
            
			// Matrix 0 goes to the MATA* names and matrix 1 to the MATB* names.
			SetMatrixVars(cp, quantCompoundEntry,
				"MATALO", "MATAHI", "MATARPD", "MATAMDL", ( ushort ) 0);
            
			SetMatrixVars(cp, quantCompoundEntry,
				"MATBLO", "MATBHI", "MATBRPD", "MATBMDL", ( ushort ) 1
				); 
                    
			double minSignalLevelRatio = quantCompoundEntry.MinSignalLevel;
			cp.SetScalar("SIGMIN", minSignalLevelRatio);

			double maxSignalLevelRatio = quantCompoundEntry.MaxSignalLevel;
			cp.SetScalar("SIGMAX", maxSignalLevelRatio);
    
			string casId = quantCompoundEntry.CASid;
			cp.SetString("CASNO$", casId);

			string msDatabase = quantCompoundEntry.MSDatabaseName;
			cp.SetString("MSDBNAME$", msDatabase);

			uint msLibEntryNum = quantCompoundEntry.MSDatabaseEntryNum;
			cp.SetScalar("ENTRYNO", msLibEntryNum);

		}

		/// <summary>
		/// Publishes the low, high, relative percent deviation and minimum detection limit values
		/// of one matrix under the four caller-supplied names.
		/// </summary>
		private static void SetMatrixVars(
			CommandProcessor cp,
			Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY quantCompoundEntry,
			string varNameMatrixLow,
			string varNameMatrixHigh,
			string varNameMatrixRelPctDev,
			string varNameMatrixMinDetLimit,
			ushort usMatrixID
			)
		{
			double matrixLowMinus3Sigma = quantCompoundEntry.GetMatrixLowConc(usMatrixID);
			cp.SetScalar(varNameMatrixLow, matrixLowMinus3Sigma);
    
			double matrixHighPlus3Sigma = quantCompoundEntry.GetMatrixHighConc(usMatrixID);
			cp.SetScalar(varNameMatrixHigh, matrixHighPlus3Sigma);
    
			double matrixDL;   

			double matrixRelPctDev = quantCompoundEntry.GetMatrixRelPctDev(usMatrixID);
			cp.SetScalar(varNameMatrixRelPctDev, matrixRelPctDev);
    
			matrixDL        = quantCompoundEntry.GetMatrixMinDetLimit(usMatrixID);
			cp.SetScalar(varNameMatrixMinDetLimit, matrixDL);
		}

		/// <summary>
		/// Method to call the select compound dialog.
		/// </summary>
		private void DisplaySelectCpndPanel(
		 CommandProcessor cp, 
		 out bool done
		 )
		{
			bool hitCancel;

			string helpFileLocation = MSDChemCPUtil.GetHelpPathName(cp);
			// Loads QUANT_EDITCPND_INFO
			using (global::CoreDA.FormCompoundList dialog = new global::CoreDA.FormCompoundList(
				m_qv_EditCpndInfo, 
				helpFileLocation
				))
			{

				// Only OK marks the method dirty, but the edited info is read back from the dialog
				// on every outcome, including Cancel.
				DialogResult answer = dialog.ShowDialog();
				hitCancel = (DialogResult.Cancel == answer);
				if (DialogResult.OK == answer)
				{
					SetMethodDirtyFlag(cp);
				}
				//retrieve result
				m_qv_EditCpndInfo = dialog.GetInfo();
			}
			// done is true only when the dialog was cancelled; any other result leaves it false.
			done = hitCancel;
		}

		// If u16CpndNum0Based != USHRT_MAX, the non-invariants of QUANT_CPNDENTRY is changed,
		// and the invariants are still the same, continue with the existing entry.
		// If a no-invariant-compound, then set-up new compound entry.
		internal static void qdbms_EditCompound(QUANT_EDITCPND_INFO compoundInfo, ushort u16CpndNum0Based, out QUANT_CPNDENTRY compoundResult)
		{
			// Ensures hCpnd exists, then, for a real index, loads that database record and, if it
			// is an ISTD analyte, its related ISTD into hRelatedIstdCpnd. With ushort.MaxValue
			// nothing is loaded and compoundResult is the existing or new hCpnd.
			// compoundInfo.hCpnd itself is not replaced here; edcpd_HandleNextOrPrev passes hCpnd
			// as the out argument so the loaded record lands there.
			QUANT_ENVIRONMENT environment = compoundInfo.quantDatabase.env;
    
			//First time through/ New compound Creation.
			if (compoundInfo.hCpnd == null)
			{
				QUANT_CPNDENTRY.NewCompound(out compoundInfo.hCpnd, environment);
			}

			compoundResult = compoundInfo.hCpnd;
			// 'Else': If hCpnd is not NULL, then the user cancels the compoundEntry dialog twice, that's always true.

			if (u16CpndNum0Based != ushort.MaxValue)
			{
				ushort size = (ushort)compoundInfo.quantDatabase.GetSizeInEntries();
    
				// Indices at or past the entry count throw; example: with 5 entries, index 5
				// throws and indices 0 to 4 are loaded.
				if (u16CpndNum0Based >= size)
				{
					throw new CommandProcessorException("IDS_QUANT_NO_INDEX_ENTRY", global::CoreDA.Properties.Resources.IDS_QUANT_NO_INDEX_ENTRY);
				}
    
				// Retrieve a compound from database
				RetrieveRecNum(compoundInfo, out compoundResult, u16CpndNum0Based);
    
				// The related ISTD lookup below runs only when this test is true for the loaded
				// record.
				compoundInfo.istdCpndValid =
					compoundInfo.quantDatabase.IsIstdAnalyte(compoundResult);
        
				if (compoundInfo.istdCpndValid)
				{
					if (compoundInfo.hRelatedIstdCpnd == null)
					{ 
						QUANT_CPNDENTRY.NewCompound(out compoundInfo.hRelatedIstdCpnd,environment);
					}

					ushort relIstdCpndNum;  // 65535 is invalid
					// The lookup uses the sequentialRecordNumber that RetrieveRecNum just stamped
					// on the record; a failed lookup throws instead of leaving a stale related
					// ISTD.
					if (!compoundInfo.quantDatabase.GetRelatedIstdCpndNum(compoundResult.sequentialRecordNumber, out relIstdCpndNum))
					{
						throw new CommandProcessorException("IDS_QUANT_NONEXISTENT_ISTD", global::CoreDA.Properties.Resources.IDS_QUANT_NONEXISTENT_ISTD);
					}
					RetrieveRecNum(compoundInfo, out compoundInfo.hRelatedIstdCpnd, relIstdCpndNum);
				}
			}

		} // endof qdbms_EditCompound

		// qdbms_retrieve_rec_num
		internal static void RetrieveRecNum(QUANT_EDITCPND_INFO compooundInfo, out QUANT_CPNDENTRY retrievedCompound, ushort u16RecNum0Based)
		{
			// Indexes dbRec with no range check of its own, so callers must validate the index;
			// the slot number is then stored on the returned entry.
			retrievedCompound = compooundInfo.quantDatabase.dbRec[u16RecNum0Based];
			retrievedCompound.sequentialRecordNumber = u16RecNum0Based;
		}


		// If the info is dirty, prompt the user for desired action.
		// Handle and clear the CMD_CQN_UPDATE notification.
		// 'sequentialRecordNumber' is the slot num     // 6/23/97 9:43AM
		internal static void edcpd_HandleUpdateFromPanel(Form form, QUANT_EDITCPND_INFO quantEditCompoundInfo, out bool abort)
		{
			// Prompts only when one of the three page change flags is set. Yes writes hCpnd at
			// entryNo, inserting when operation is 1 and updating otherwise, then marks the method
			// dirty; No discards the edits with abort false; Cancel sets abort true so the caller
			// can stay on the entry.
			DialogResult userAnswer;

			abort = false;

			if (
			(quantEditCompoundInfo.page1Change ||
			 quantEditCompoundInfo.page2Change ||
			 quantEditCompoundInfo.page3Change)
			)
			{
				string formatMessage = global::CoreDA.Properties.Resources.IDS_QUANT_CONFIRM_CPNDENTRY;
				string messageBoxCaption = form.Text;
				userAnswer = MessageBox.Show(form,
				formatMessage,
				messageBoxCaption,
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Information);

				if (DialogResult.Yes == userAnswer)
				{
					if (quantEditCompoundInfo.operation == 1)
					{
						quantEditCompoundInfo.quantDatabase.InsertEntry(
						quantEditCompoundInfo.hCpnd,
						(short)quantEditCompoundInfo.entryNo
						);
					}
					else
					{
						quantEditCompoundInfo.quantDatabase.UpdateEntry(
						quantEditCompoundInfo.hCpnd,
						(short)quantEditCompoundInfo.entryNo
						);
					}
					SetMethodDirtyFlag(quantEditCompoundInfo.cp);
				}
				else if (DialogResult.Cancel == userAnswer)
				{
					abort = true;
				}
			}
		}//endof edcpd_HandleUpdateFromPanel
		   
		// OnNextOrPrev() moves to the next/prev compound.        11/6/97 12:01PM
		internal static void edcpd_HandleNextOrPrev(
			Button buttonPrevious, 
			Button buttonNext,
			Button buttonOK,
			Button buttonCurrent,
			QUANT_EDITCPND_INFO quantEditCompoundInfo
		)
		{
			// Steps entryNo one slot back or forward, loads that entry into hCpnd, enables
			// Previous and Next from the new position, and moves focus only when an end of the
			// list is reached.
			ushort compoundSlot;
			Button buttonForFocus = buttonOK;

			if (buttonCurrent == buttonPrevious)
			{
				compoundSlot = (ushort)(quantEditCompoundInfo.entryNo - 1);
			}
			else
			{
				compoundSlot = (ushort)(quantEditCompoundInfo.entryNo + 1);
			}
			quantEditCompoundInfo.entryNo = compoundSlot;
  
			// Load in new entry
			qdbms_EditCompound(quantEditCompoundInfo, compoundSlot, out quantEditCompoundInfo.hCpnd);
   
			ushort dbSize = (ushort)quantEditCompoundInfo.quantDatabase.GetSizeInEntries();
			bool firstCompound, lastCompound; 

			firstCompound = compoundSlot <= 0;
            // dbSize - 1 is int arithmetic, so an empty database gives -1 and every slot counts as
            // last.
            lastCompound = compoundSlot >= dbSize - 1;
			buttonPrevious.Enabled = compoundSlot > 0;
			buttonNext.Enabled = compoundSlot < dbSize - 1;

			// Focus choice: the only entry focuses OK, the first entry focuses Next, the last
			// focuses Previous; example: 3 entries at slot 0 disables Previous and focuses Next.
			if (firstCompound & lastCompound)
			{
				buttonForFocus = buttonOK;
			}
			else if(firstCompound)
			{
				buttonForFocus = buttonNext;
			}
			else if(lastCompound)
			{
				buttonForFocus = buttonPrevious;
			}

			if (firstCompound | lastCompound)
			{
				buttonForFocus.Focus();
			}
		}

		/// <summary>
		/// Orders peaks by retention time, breaking ties by signal; equal on both gives 0, so it
		/// can serve as a sort comparison.
		/// </summary>
		private static int Compare1Rt2Sig(QUANT_INDIV_PEAK k, QUANT_INDIV_PEAK t)
		{
			if (k.individual_rt < t.individual_rt)
			{
				return -1;
			}
			if (k.individual_rt > t.individual_rt)
			{
				return +1;
			}
			if (k.signal < t.signal)
			{
				return -1;
			}
			if (k.signal > t.signal)
			{
				return +1;
			}
			return 0;
		}

		/// <summary>
		/// Same as Compare1Rt2Sig with the keys swapped: signal first, then retention time.
		/// </summary>
		private static int Compare1Sig2Rt(QUANT_INDIV_PEAK k, QUANT_INDIV_PEAK t)
		{
			if (k.signal < t.signal)
			{
				return -1;
			}
			if (k.signal > t.signal)
			{
				return +1;
			}
			if (k.individual_rt < t.individual_rt)
			{
				return -1;
			}
			if (k.individual_rt > t.individual_rt)
			{
				return +1;
			}
			return 0;
		}

		/// <summary>
		/// Does nothing unless resetState is true; preserveCounter then keeps iterationNumber
		/// across the reset while every other field returns to its start value, with istd_rt_ratio
		/// reset to 1.0 and istd_response to 0.0.
		/// </summary>
		internal static void qcomp_Init(QUANT_STATE quantState, bool resetState, bool preserveCounter)
		{
			if (resetState)
			{
				quantState.noIstdsYet = true;
				quantState.istd_response = 0.0;
				quantState.istd_rt_ratio = 1.0;
				quantState.currCpndNumber = 0;
	
				if (!preserveCounter)
				{
					quantState.iterationNumber = 1;
				}
				quantState.validCpnd = false;
				quantState.nCpndsInDb = 0;
			}
		}

		// recalib_set_seq_level_id
		// Based on the 'level_id' string, find the corresponding 'level_to_modify' number
		private void recal_SetSeqLevelId()
		{
			// Turns m_RecalibParms.level_id into the level index stored in level_to_modify,
			// leaving -1 when the id is empty or ChkLevelExistence does not find it.
			QUANT_QDB_MEMMAP quantDatabase = m_Qdb.GetQuantDB;
			
			// If the 'level-id' is an empty string, set the 'level-to-modify' to invalid,
			// the error out of this function.
			
			if (string.Empty == m_RecalibParms.level_id)
			{
				m_RecalibParms.level_to_modify = -1;
				return;
			}

			bool indexLevelIDfound;

			ChkLevelExistence(quantDatabase, m_RecalibParms.level_id, out m_RecalibParms.level_to_modify, out indexLevelIDfound);

			if (!indexLevelIDfound)
			{
				m_RecalibParms.level_to_modify = -1;
			}

		}  

		#endregion
	}  //endof CoreDA class
}  //endof namespace
