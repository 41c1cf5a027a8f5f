/*
 * Implements script commands on the CoreDA module. Each static handler takes a CCpClient and an
 * argument array, checks and converts the arguments, then usually calls an instance overload on
 * the CoreDA object held in cpClient.DORMEREXModule. The handlers add manual integration peaks to
 * spectra or chromatograms, integrate chromatogram signals, record timed integrator events and
 * join objects. They also show library search hits, load a quant database and set spectrum draw
 * methods. Results go back through command-processor scalars such as g_NPeaks and through
 * information messages, and bad input raises CommandProcessorException with a resource message.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using GenieIntegrator;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.PBMSearch;
using CommandProcessorEx;
using CoreDA;
using Properties = CoreDA.Properties;
using MassSpectrum = Agilent.MassSpectrometry.MSDChem.MassSpectrum;
using Chromatogram = Agilent.MassSpectrometry.MSDChem.Chromatogram;
namespace DORMEREX

{
	public partial class CoreDA 
	{
		/// <summary>
		/// Arguments 1 to 6 are required and each one is checked before any is read. Argument 7 is
		/// optional and controls the baseline check.
		/// </summary>
		static void da_command_insertintpeak(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor cp = cpClient.CP;
			CoreDA dormerexModule = cpClient.DORMEREXModule as CoreDA;
			if (OBJ_BASECLASS.CP_PARAM(args,1) == null)			
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
			if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)			
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
			if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)			
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 3));
			if (OBJ_BASECLASS.CP_PARAM(args, 4) == null)			
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 4));
			if (OBJ_BASECLASS.CP_PARAM(args, 5) == null)			
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 5));
			if (OBJ_BASECLASS.CP_PARAM(args, 6) == null)			
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 6));

            // Argument 2 gives the object number and argument 1 the window number. Scalars arrive
            // as doubles and are rounded before narrowing, so 2.6 becomes 3.
            short     nOBJNUM		= (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));
            short     nWINNUM       = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));     
            int xleft       = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 3));
            int xright      = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 4));
            int yleft       = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 5));
            int yright      = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 6));
			// Any value that rounds to nonzero turns the check on. An absent argument defaults to
			// 1, so the check is on, while 0.4 rounds to 0 and turns it off.
			bool	CheckBaseLine	= 0 == Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 7, 1))? false:true;

            dormerexModule.da_command_insertintpeak(cp, nWINNUM, nOBJNUM, 
                 xleft, xright, yleft, yright,
                    CheckBaseLine);
		}
		/// <summary>
		/// Resolves the object shown in the window, orders the boundaries, and builds a peak with
		/// ms_AddMI or ChromatogramAddMI. The peak is appended only if obj_IsNewPeakValid finds no
		/// overlap, and then the peak count is published. If the object is neither OBJ_MS nor
		/// OBJ_CHROMATOGRAM, nothing is added and g_NPeaks is left unchanged.
		/// </summary>
		void da_command_insertintpeak(CommandProcessor cp, short winnum, short objnum, 
            int xleft, int xright, int yleft, int yright,
            bool checkBaseline)
		{
			OBJ_BASECLASS fileObject;
			vw_GetObjectFromWindow(cp,winnum,objnum, out fileObject, true);

            // Sort the X axis points
            if (xleft > xright)
            {
                // Y values are swapped together with X so each Y stays with its X. For example,
                // (xleft 50, yleft 10, xright 20, yright 30) becomes (20, 30, 50, 10).
                int t = xright;
                xright = xleft;
                xleft = t;

                t = yright;
                yright = yleft;
                yleft = t;
            }


			// add the integration event using the peakfinder
			if (fileObject is OBJ_MS)
			{
				OBJ_MS objMS = fileObject as OBJ_MS;
				// objnum selects both the object in the window and the spectrum inside it.
				MassSpectrum pMS = objMS.pMassSpectra[objnum];


                IChromPeak peak;

				ms_AddMI(objMS.pMassSpectra[objnum],
                    xleft, xright, yleft, yright, checkBaseline,
				  out peak);
				
                bool bValidPeak;
				// The peak is always built, but it is added to PeakList only when it does not
				// overlap an existing peak.
				obj_IsNewPeakValid( pMS.Data.PeakList, peak, out bValidPeak);
				if (bValidPeak)
				{

                    pMS.Data.PeakList.Add(peak);
				}

				// The reported count comes from GetNumIntegrationPeaks only after integration. For
				// a spectrum that was never integrated, 0 is reported even if a peak was just
				// appended.
				if (pMS.HasBeenIntegrated)
					cp.SetScalar(g_NPeaks, pMS.GetNumIntegrationPeaks());
				else
					cp.SetScalar(g_NPeaks, 0); 
			}
			else if (fileObject is OBJ_CHROMATOGRAM) 
			{
				OBJ_CHROMATOGRAM objChrom = fileObject as OBJ_CHROMATOGRAM;
				// objnum also indexes the chromatogram list, the same way as in the spectrum
				// branch.
				Chromatogram Chrom = objChrom.pChromatograms[objnum];

                IChromPeak peak;

                ChromatogramAddMI(objChrom.pChromatograms[objnum],
                    xleft, xright, yleft, yright, checkBaseline,
                  out peak);

                bool bValidPeak;
                // Same overlap rule as for spectra; a rejected peak is dropped without an error.
                obj_IsNewPeakValid(Chrom.Data.PeakList, peak, out bValidPeak); 

                if (bValidPeak)
                {
                    Chrom.Data.PeakList.Add(peak);
                }


                if (Chrom.HasBeenIntegrated)
                    cp.SetScalar(g_NPeaks, Chrom.GetNumIntegrationPeaks());
                else
                    cp.SetScalar(g_NPeaks, 0);

            }
        }
        /// <summary>
        /// Treats peaks as intervals [StartX, EndX). One test catches the new start falling inside
        /// an existing peak, the other an existing start falling inside the new peak. With an
        /// existing peak 10–20, a new peak 20–25 is valid because touching ends are allowed, while
        /// 15–30 is rejected. A null list counts as valid, and the loop stops at the first overlap.
        /// </summary>
        static void obj_IsNewPeakValid(IPeakList intResults, IChromPeak newPeak, 
            out bool valid)
		{
			bool goodPeak = true;
			if (intResults != null)
			{
				int nPeaks = intResults.Count;
				// New Function to add new peak to list. Checks for overlapping peaks.
				for (short loop = 0;(loop < nPeaks && goodPeak); loop++)
				{
                    IChromPeak pPeak = ((IChromPeak)intResults[loop]);
				   // Check the New peak boundaries for overlapping area.
                    if ((newPeak.StartX >= pPeak.StartX) && (newPeak.StartX < pPeak.EndX))
						goodPeak = false;
				   // Check the new peak for overlapping area
                    else if (((pPeak.StartX >= newPeak.StartX) &&
                               (pPeak.StartX < newPeak.EndX )))
						goodPeak = false;
				}
			}
			valid = goodPeak;
		}
        #region da_command_integrate_CGRAM

        /// <summary>
        /// Unlike the other handlers, a missing argument 1 makes this return quietly instead of
        /// throwing. Argument 2 is a time range that defaults to 0–0, and argument 3 is the signal
        /// selector, which defaults to 0.
        /// </summary>
        public static void da_command_integrate_CGRAM(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA dormerexModule = cpClient.DORMEREXModule as CoreDA;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
                return;
            // all wrappers for this command method assume that the arguments
            // have been type and range checked by the Command Processor

            OBJ_CHROMATOGRAM cg = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_CHROMATOGRAM;

            double time0 = OBJ_RANGE.CP_LORANGEPARAMDEFAULT(args, 2, 0.0);
            double time1 = OBJ_RANGE.CP_HIRANGEPARAMDEFAULT(args, 2, 0.0);

            int j = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 0));

            dormerexModule.da_command_integrate_CGRAM(cp, cg,
                time0, time1, j);

        }
        /// <summary>
        /// Checks the signal selector, integrates through IntegrateChromatogramSignals, stores the
        /// total in g_NPeaks and posts a completion message with the same count.
        /// </summary>
        void da_command_integrate_CGRAM(CommandProcessor cp, OBJ_CHROMATOGRAM chromatogramObject,
            double time0, double time1,
            int i32WhichSignal)
        {
            double DataRateMinutes = DataFileUtilities.GetTimeResolutionInMinutes(cp);

            // Check for valid signal
            if (i32WhichSignal > chromatogramObject.pChromatograms.Count)
            {
                throw new CommandProcessorException("IDS_APLIC_OBJ_SHOULD_BE_GT_0", Properties.Resources.IDS_APLIC_OBJ_SHOULD_BE_GT_0);
            }

            int lTotalPeaks;
            this.IntegrateChromatogramSignals(chromatogramObject,
                i32WhichSignal, time0, time1, out lTotalPeaks);

            cp.SetScalar(g_NPeaks, lTotalPeaks);

            cp.PutMsg(CPMessageType.Information,
                string.Format(Properties.Resources.IDS_GENIE_INTEG_DONE, lTotalPeaks));


        }

        //This function integrates the selected signals
        //of the chromatogram with the genie integrator
        //and stores the resulting peak lists
        void IntegrateChromatogramSignals(OBJ_CHROMATOGRAM objChromatogram,
            int lWhichSignal,
            double time0,
            double time1,
            out int lTotalPeaks)
        {
            // build list of chromatogram datasourinces
            IFXData[] chromatograms = new IFXData[objChromatogram.pChromatograms.Count];
            // Data sources are collected in list order, so index i of the array and of the results
            // matches chromatogram i.
            for (int i = 0; i < objChromatogram.pChromatograms.Count; i++)
            {
                chromatograms[i] = objChromatogram.pChromatograms[i].Data;
            }
            // Range to scan for peaks
            IRange timeRange = new MinMaxRange(time0, time1);

            IPeakList[] listIntChromPeaks;

            // Genie fills one peak list per data source. The loop below reads listIntChromPeaks by
            // the same index for every chromatogram.
            genie.da_command_integrate_CGRAM(chromatograms, out listIntChromPeaks, 
                timeRange, lWhichSignal);


            /*
            * --------- loop through signals in selection
            * -----------
            */
            lTotalPeaks = 0;
            // Each chromatogram's PeakList is replaced, so earlier peaks are discarded, and the
            // counts are summed. Signals with 4, 0 and 2 peaks give a total of 6.
            for (int thissignal = 0; thissignal < objChromatogram.pChromatograms.Count; thissignal++)
            {
                lTotalPeaks += listIntChromPeaks[thissignal].Count;
                objChromatogram.pChromatograms[thissignal].Data.PeakList =
                    listIntChromPeaks[thissignal];
            }


        }
        #endregion
        #region da_command_integrator

        /// <summary>
        /// Both arguments are required. Any nonzero argument 1 switches the integrator on, and
        /// argument 2 is the event time.
        /// </summary>
        static void da_command_integrator(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CoreDA dormerexModule = cpClient.DORMEREXModule as CoreDA;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
            if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
            bool baseLine = (OBJ_SCALAR.CP_SCALARPARAM(args, 1) == 0) ? false : true;
            double time = OBJ_SCALAR.CP_SCALARPARAM(args, 2);

            dormerexModule.da_command_integrator(cp, baseLine, time);
        }
        /// <summary>
        /// ChkEventTime may adjust time by reference before the event is recorded, so the message
        /// shows the adjusted value. A negative time adds the delete text, and the message prints
        /// the absolute value: -2.5 gives the delete text with 2.5.
        /// </summary>
        void da_command_integrator(CommandProcessor cp, bool bOnOff, double time)
        {
            string strbOnOff = string.Empty;
            TimedEventCode onOffCode = bOnOff ? TimedEventCode.Insert : TimedEventCode.Remove;
            string stOnOff = "";
            ChkEventTime(ref time, true);
            AddTimedEvent(time, onOffCode, 0.0);

            if (time < 0)	//  DELETE E
                strbOnOff = Properties.Resources.IDS_GENIE_DELETE;

            if (TimedEventCode.Insert == onOffCode)
            {
                stOnOff = Properties.Resources.IDS_DACOR_ON;
            }
            else
            {
                stOnOff = Properties.Resources.IDS_DACOR_OFF;
            }


            string sText = string.Format(Properties.Resources.IDS_GENIE_INTEGRATOR, 
               strbOnOff, stOnOff, Math.Abs(time));
            cp.PutMsg(CPMessageType.Information, sText);
        }
        #endregion
        /// <summary>
        /// All argument handling and work are delegated to
        /// DataFileUtilities.GenericInvertFileCommand.
        /// </summary>
        public static void da_command_invertfile_quicksilver(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor cp = cpClient.CP;
			DataFileUtilities.GenericInvertFileCommand(cp, args);
		}
		/// <summary>
		/// Both arguments are object names. Chromatogram and spectrum pairs are handed to their
		/// join helpers together with the second name. String combinations build a string array
		/// that replaces the first name's symbol entry, and the second name's entry is deleted. Any
		/// other pairing throws ERR_DA_JOIN_ARGUMENT.
		/// </summary>
		public static void da_command_join(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor cp  = cpClient.CP;
			CoreDA  dormerexModule = cpClient.DORMEREXModule as CoreDA;

			// check if the parameters are defined
			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
			if (OBJ_BASECLASS.CP_PARAM(args, 2) == null)
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
			string pName1 = OBJ_STRING.CP_STRINGPARAM(args, 1);
			string pName2 = OBJ_STRING.CP_STRINGPARAM(args, 2);
			string ptrName1;
			CSymbolTable pSymTab1;

			// The symbol-table location of each name is fetched up front because the string branch
			// needs it to delete and replace entries.
			cp.GetObjectSymTabInfo(pName1, out pSymTab1, out ptrName1);

			string ptrName2;
			CSymbolTable pSymTab2;

			cp.GetObjectSymTabInfo(pName2, out pSymTab2, out ptrName2);

			// get the objects
			OBJ_BASECLASS pObject1;

			// An undefined name stops the join before any symbol table changes.
			if (!cp.GetObject(pName1, out pObject1))
				throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", String.Format(Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, OBJ_STRING.CP_STRINGPARAM(args, 1)));

			OBJ_BASECLASS pObject2;

			if (!cp.GetObject(pName2, out pObject2))
				throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", String.Format(Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, OBJ_STRING.CP_STRINGPARAM(args, 2)));

			if (pObject1 is OBJ_CHROMATOGRAM && (pObject2 is OBJ_CHROMATOGRAM))
			{
				ObjChromatogramJoin(
				   cp,
				   pObject1 as OBJ_CHROMATOGRAM,
				   pName2,
				   pObject2 as OBJ_CHROMATOGRAM);
				return;
			}
			else if (pObject1 is OBJ_MS && (pObject2 is OBJ_MS))
			{
				ObjMsJoin(
				   cp,
				   pObject1 as OBJ_MS,
				   pName2,
				   pObject2 as OBJ_MS);
				return;
			}
			else
			{
				OBJ_STRINGARRAY resultStringArray;
				if ((pObject1 is OBJ_STRING) && (pObject2 is OBJ_STRING)) // sstring-sstring
					SSJoin(
						pObject1 as OBJ_STRING,
						pObject2 as OBJ_STRING,
						out resultStringArray);
				else if ((pObject1 is OBJ_STRINGARRAY) && (pObject2 is OBJ_STRING))
					ASJoin(
						pObject1 as OBJ_STRINGARRAY,
						pObject2 as OBJ_STRING,
						out resultStringArray);
				else if ((pObject1 is OBJ_STRING) && (pObject2 is OBJ_STRINGARRAY))
					SAJoin(
						pObject1 as OBJ_STRING,
						pObject2 as OBJ_STRINGARRAY,
						out resultStringArray);
				else if ((pObject1 is OBJ_STRINGARRAY) && (pObject2 is OBJ_STRINGARRAY))
					AAJoin(
						pObject1 as OBJ_STRINGARRAY,
						pObject2 as OBJ_STRINGARRAY,
						out resultStringArray);
				else
					throw new CommandProcessorException("ERR_DA_JOIN_ARGUMENT", Properties.Resources.ERR_DA_JOIN_ARGUMENT);

				// Both entries are removed before the result is stored under the first name.
				// Afterwards name 1 holds the joined array and name 2 no longer exists.
				pSymTab1.DelEntry(ptrName1);
				pSymTab2.DelEntry(ptrName2);
				OBJ_BASECLASS resultObjectBase = (OBJ_BASECLASS)resultStringArray;
				pSymTab1.AddEntry(ptrName1, resultObjectBase);
				return;
			}
		}

		/// <summary>
		/// Always produces a two-element array, first string then second.
		/// </summary>
		static void SSJoin(OBJ_STRING pValue1, OBJ_STRING pValue2, out OBJ_STRINGARRAY stringArray)
		{
            OBJ_STRINGARRAY.OBJOP_CREATE(2, out stringArray);
			stringArray[0] = pValue1.StringValue;
			stringArray[1] = pValue2.StringValue;
		}

		/// <summary>
		/// Copies every element of the array, then places the string in the last slot. ["a","b"]
		/// joined with "c" gives ["a","b","c"], and i ends at 2.
		/// </summary>
		static void ASJoin(OBJ_STRINGARRAY pValue1, OBJ_STRING pValue2, out OBJ_STRINGARRAY stringArray)
		{
            OBJ_STRINGARRAY.OBJOP_CREATE(pValue1.nElements + 1, out stringArray);
			ushort i = 0;
			for (; i < stringArray.nElements - 1; i++)
				stringArray[i] = pValue1[i];
			stringArray[i] = pValue2.StringValue;
		}

		/// <summary>
		/// Puts the string first and shifts the array elements up by one. "a" joined with ["b","c"]
		/// gives ["a","b","c"].
		/// </summary>
		static void SAJoin(OBJ_STRING pValue1, OBJ_STRINGARRAY pValue2, out OBJ_STRINGARRAY resultStringArray)
		{
			int totalStrings = pValue2.nElements+1;
            OBJ_STRINGARRAY.OBJOP_CREATE(totalStrings, out resultStringArray);
			resultStringArray[0] = pValue1.StringValue;

			for (int i = 1; i < totalStrings; i++)
				resultStringArray[i] = pValue2[i - 1];
		}

		/// <summary>
		/// Concatenates the two arrays in order. The second array's elements start at offset
		/// nStrings1, so 2 + 3 elements fill slots 0–4.
		/// </summary>
		static void AAJoin(OBJ_STRINGARRAY pValue1, OBJ_STRINGARRAY pValue2, out OBJ_STRINGARRAY resultStringArray)
		{
			int nStrings1 = pValue1.nElements;
			int nStrings2 = pValue2.nElements;
            OBJ_STRINGARRAY.OBJOP_CREATE(nStrings1 + nStrings2, out resultStringArray);
			for (int i = 0; i < nStrings1; ++i)
				resultStringArray[i] = pValue1[i];

			for (int i = 0; i < nStrings2; ++i)
				resultStringArray[nStrings1 + i] = pValue2[i];

		}
        /// <summary>
        /// This function is displaying the library search results based on one array
        /// </summary>

        public static void da_command_libresults(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			// When argument 1 is absent the spectrum object named "X" is used.
			CommandProcessor cp = cpClient.CP;
			CoreDA dormerexModule = cpClient.DORMEREXModule as CoreDA;
			string strNameOfMassSpectrumObject;
			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
				strNameOfMassSpectrumObject = "X";
			else
				strNameOfMassSpectrumObject = OBJ_STRING.CP_STRINGPARAM(args, 1);
			dormerexModule.da_command_libresults(cp,strNameOfMassSpectrumObject);
		}

        /// <summary>
        /// If m_bNeedNewLibRsltDlg is set, any open dialog is closed and a new FormLibRslt is built
        /// for this spectrum, and the flag is cleared. Otherwise the stored dialog is reused, and
        /// if none exists the method returns without doing anything.
        /// </summary>
        void da_command_libresults(CommandProcessor cp, string strNameOfMassSpectrumObject)
		{
			OBJ_BASECLASS pMassSpectrumObject;
			if (!cp.GetObject(strNameOfMassSpectrumObject, out pMassSpectrumObject))
				throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", String.Format(Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, strNameOfMassSpectrumObject));
			// class must be OBJ_MS
			if (!(pMassSpectrumObject is OBJ_MS))
				throw new CommandProcessorException("IDS_APLIC_NOT_MASS_SPEC", Properties.Resources.IDS_APLIC_NOT_MASS_SPEC);
			OBJ_MS objMS = pMassSpectrumObject as OBJ_MS;
			string pCAObjName = strNameOfMassSpectrumObject;
			FormLibRslt pDialog;
            if (m_bNeedNewLibRsltDlg)
            {
                if (m_formLibRslt != null)
                {
                    m_formLibRslt.Close();
                    m_formLibRslt = null;
                }
                pDialog = new FormLibRslt(cp, this, Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.GetHelpPathName(cp), objMS, pCAObjName);
                m_bNeedNewLibRsltDlg = false;
            }
            else
            {
                pDialog = m_formLibRslt;
            }
			if (pDialog == null)
				return;
			// Only the first spectrum's search results are consulted.
			CPbmSearchResults pbmSearchResults = objMS.pMassSpectra[0].m_PbmSearchResults;
			// An unsearched spectrum and an empty hit list both reset the selection index and
			// raise IDS_RSTAB_NO_SEARCH.
			if (!pbmSearchResults.m_usSearched)
			{
				pDialog.sSelIndex = 0;
				throw new CommandProcessorException("IDS_RSTAB_NO_SEARCH", Properties.Resources.IDS_RSTAB_NO_SEARCH);
			}
            // Count is narrowed to ushort before use.
            ushort wNumHits = (ushort)pbmSearchResults.Count;
            if (wNumHits == 0)
			{
				pDialog.sSelIndex = 0;
				throw new CommandProcessorException("IDS_RSTAB_NO_SEARCH", Properties.Resources.IDS_RSTAB_NO_SEARCH);
			}
			// Show maximum 25 hits in the dialog 
			for (ushort i = 0; i < wNumHits && i < 25; i++)
			{
                DAPBM_ONEPBMHIT pOneHitResult = pbmSearchResults[i];
				pDialog.lEntryNum[i] = pOneHitResult.genericPart.EntryNo;
			}
			// m_formLibRslt is null only when a new dialog was just built. That dialog is
			// displayed through the command processor and stored, so later calls can reuse it.
			if (m_formLibRslt == null)
			{
				cp.DisplayCPDialog(pDialog, false);
				// store pointers to form classes
				m_formLibRslt = pDialog;
                m_formLibRslt.ShowResults(pbmSearchResults);
			}
			else
			{
				pDialog.sSelIndex = 0;
				m_formLibRslt.ShowResults(pbmSearchResults);
			}
			// The selection index ends at 0 on every path that reaches here.
			pDialog.sSelIndex = 0;


		}
        public static void da_command_loadquantmeth(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CoreDA dormerexModule = cpClient.DORMEREXModule as CoreDA;
			CommandProcessor cp =cpClient.CP;

			// Both arguments are optional and default to null. GetQuantDBName resolves the final
			// database name from them.
			string strDatabaseContainer = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, null);
			string strDatabaseComponent = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, null);

			dormerexModule.da_command_loadquantmeth(cp, strDatabaseContainer, strDatabaseComponent);
		}

		void da_command_loadquantmeth(CommandProcessor cp, string strDatabaseContainer, string strDatabaseComponent)
		{
			// resolve database container and component info, if necessary
			string QuantDBName = string.Empty;
			// The name must be resolved before loading. Any load exception is rethrown as
			// SYSERR_OPENFILE_FAILED carrying the original message, so the state updates below run
			// only after a successful load.
			GetQuantDBName(cp, out QuantDBName, strDatabaseContainer, strDatabaseComponent);
			try
			{
				// open the client database
				this.m_Qdb.LoadQuantDatabase(QuantDBName, string.Empty);
			}
			catch (Exception ex)
			{
				throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", ex.Message);
			}
			quant_SetCPStateVars(cp, 15);
			recal_SetSeqLevelId();
		}
        public static void da_command_makebar(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			// A missing argument and a non-OBJ_MS argument both raise the null-parameter error.
			OBJ_MS pMS = OBJ_BASECLASS.CP_PARAM(args, 1) as	OBJ_MS;	
			if (pMS == null)	
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
			// Bounded by iNumSpectra, while makecont below uses pMassSpectra.Count.
			for(int i=0;i<pMS.iNumSpectra;i++)
			{
				pMS.pMassSpectra[i].SetDrawMethod(1);
			}
		}
        public static void da_command_makecont(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			OBJ_MS pMS = OBJ_BASECLASS.CP_PARAM(args, 1) as	OBJ_MS;
			if (pMS == null)	
				throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));
			// Every spectrum in the object gets draw method 2.
			for(int i=0;i<pMS.pMassSpectra.Count;i++)
			{
				pMS.pMassSpectra[i].SetDrawMethod(2);
			}
		}
		/// <summary>
		/// Addition manualy peak addition
		/// </summary>
        public static void da_command_mi(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // Argument 1 is the chromatogram and arguments 2–3 are times that are divided by 60000
            // to give minutes, so 90000 becomes 1.5. Arguments 4–5 are abundances that default to
            // 0, argument 6 is the baseline flag that defaults to on, and argument 7 selects the
            // signal.
            CommandProcessor cp = cpClient.CP;
            CoreDA dormerexModule = cpClient.DORMEREXModule as CoreDA;

            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(Properties.Resources.ERR_CP_NULL_PARAM, 1));

            OBJ_CHROMATOGRAM chromatogramObject = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_CHROMATOGRAM;
            double xLeftMinutes = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, 1) / 60000.0;
            double xRightMinutes = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 1) / 60000.0;

            double yLeft = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 4, 0.0);
            double yRight = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 5, 0.0);

            double fCheckTest = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 6, 1.0);
            OBJ_BASECLASS pArg = OBJ_BASECLASS.CP_PARAM(args, (ushort)6);

            bool CheckBaseLine = (0 == fCheckTest) ? false : true;

            int j = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 7, 0.0));

            // Selector 0 means all signals, and k means index k-1. With 3 signals, 0 covers 0–2, 2
            // covers only index 1, and 4 throws.
            if (j > chromatogramObject.pChromatograms.Count)
            {
                throw new CommandProcessorException("IDS_APLIC_OBJ_SHOULD_BE_GT_0", Properties.Resources.IDS_APLIC_OBJ_SHOULD_BE_GT_0);
            }
            int fromChrom;
            int toChrom;
            if (j == 0)
            {
                fromChrom = 0;
                toChrom = (int)(chromatogramObject.pChromatograms.Count - 1);
            }
            else
            {
                fromChrom = toChrom = (j - 1);
            }

            for (int thisSig = fromChrom; thisSig <= toChrom; thisSig++)
            {
                // No overlap check is made on this path, unlike da_command_insertintpeak.
                Chromatogram pChro = chromatogramObject.pChromatograms[thisSig];

                IChromPeak pChromPeak;
                dormerexModule.ChromatogramAddMI(pChro,
                    xLeftMinutes, xRightMinutes, yLeft,
                    yRight, CheckBaseLine,
                   out pChromPeak);

                // Both scalars are overwritten on each pass. After the loop g_NPeaks is 1 and
                // g_BslPeakHeight holds the height of the last signal's peak.
                cp.SetScalar(g_NPeaks, 1);
                cp.SetScalar(g_BslPeakHeight, pChromPeak.Height);

            }
        }
        /// <summary>
        /// Passes the chromatogram's Data straight to AddMI along with all the other arguments.
        /// </summary>
        void ChromatogramAddMI(Chromatogram pChro,
            double loTimeMinutes,
            double hiTimeMinutes,
            double abundance0, double abundance1,
            bool checkBaseline,
            out IChromPeak chromPeak)
        {
            AddMI(pChro.Data,
            loTimeMinutes,
            hiTimeMinutes,
            abundance0, abundance1,
            checkBaseline,
            out chromPeak);
        }
    }
}
