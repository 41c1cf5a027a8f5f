namespace DORMEREX
{
	using System;
	using Agilent.MassSpectrometry;
	using Agilent.MassSpectrometry.PBMSearch;
	using Agilent.MassSpectrometry.MSDChem;
	using Agilent.MassSpectrometry.MSDChem.QDB;
	using Velvito.IUnmanaged.ExceptionManagement;
    using DORMEREX;
    using System.IO;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Diagnostics;
	using FormPBMDBEntry = global::CoreDA.FormPBMDBEntry;
	using FormPBMStrategy = global::CoreDA.FormPBMStrategy;
	using Properties = global::CoreDA.Properties;

	public partial class CoreDA
	{
		public static void da_command_editheader(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor cp = cpClient.CP;
			CoreDA da = (CoreDA)cpClient.DORMEREXModule;

			//  ************************************************************
			//          obtain the library name from the "QUAL_EDIT$" variable
			//  ************************************************************
			string libraryRootName;
			string QUAL_EditDollar = "QUAL_EDIT$";
			cp.TryGetString(QUAL_EditDollar, out libraryRootName);

            if (da.searcher == null)
            {
                da.searcher = new PBMSearcher();
            }

			using (FormPBMDBEntry formEntry = new FormPBMDBEntry(MSDChemCPUtil.GetHelpPathName(cp), libraryRootName, cp, da.searcher))
			{
				FormPBMDBEntry.PBM_EDITHEADER_INFO info = formEntry.info;
				// The sub-operation defaults to 1 and the entry number to 1 when those arguments
				// are absent. The value is rounded before the range check, so 0.4 becomes 0 and is
				// rejected.
				UInt16 usSub_operation = (UInt16)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, 1d));
				int nEntryNo = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 1d));
                if (usSub_operation < 1 || usSub_operation > 7)
                {
                    throw new CommandProcessorException("IDS_PARAMOUTOFRANGE", Properties.Resources.IDS_PARAMOUTOFRANGE);
                }

				info.cp = cp;
				info.usItemChanged = false;
				info.usEditEntryPanelChanged = false;
				info.objMSToAdd = null;

				bool fCancel;
				switch(usSub_operation) 
				{
					case 1:
						libraryRootName = string.Empty;
						cp.TryGetString(QUAL_EditDollar, out libraryRootName);
						cp.TryGetString("_LIBPATH$", out info.cwd);
						// The last character of the library path is dropped before it is used as
						// the working directory, so the path must end with a single separator.
						if (string.Empty != info.cwd)
						{
							info.cwd = info.cwd.Substring(0, info.cwd.Length - 1);
						}
						Directory.SetCurrentDirectory(info.cwd);
						string chosenLib = String.Empty;
						GetPBMDatabaseSelection(cp, out chosenLib, cp.ClientMainWindow, Properties.Resources.IDS_APLIC_SELECT_LIB, true, QUAL_EditDollar, out fCancel);
                        if (!fCancel)
                        {
                            cp.SetString(QUAL_EditDollar, chosenLib);
                        }

						// set "OLDFORMAT" CP scalar if the selected lib is old style.
						if (!fCancel)
						{
							SetOldFormatFlag(cp, chosenLib);
						}
						cp.SetScalar("_BUTTON", fCancel ? 0 : 1);
						break;

					case 4:   // create
						string newLib = String.Empty;
						GetPBMDatabaseSelection(cp, out newLib, cp.ClientMainWindow, Properties.Resources.IDS_LED_CREATE_LIB, false, string.Empty, out fCancel);
						// The name length is checked before Create, so a name over the limit never
						// produces a file.
						CheckDatabaseNameLengthLimit(cp, newLib);
						CPbmMsDb dbFile = new CPbmMsDb();
						dbFile.Create(newLib);
						cp.SetScalar("_BUTTON", fCancel ? 0 : 1);
						break;

					case 5:  // delete
						libraryRootName = string.Empty;
						cp.GetString(QUAL_EditDollar, out libraryRootName);
						DeletePbmDatabase(cp.ClientMainWindow, libraryRootName, out fCancel);
						cp.SetScalar("_BUTTON", fCancel ? 0 : 1);
						break;

					case 7:  // create, YET ANOTHER STEP
						info.eep_strDatabaseName = String.Empty;
						cp.GetString(QUAL_EditDollar, out info.eep_strDatabaseName);
						CPbmMsDb dbFile2 = new CPbmMsDb();
						dbFile2.Create(info.eep_strDatabaseName);
						return;
  
					case 2:
					case 3:
						info.opCode = usSub_operation;
						// Sub-operation 3 edits an existing entry by number. Sub-operation 2 adds
						// the spectrum from argument 1, and entry -1 tells OKToEdit to skip the
						// range check.
						if (usSub_operation == 3)
						{
							// nEntryNo has already been acquired.
							info.entryForEdit = nEntryNo;
						}
						else
						{
							if( OBJ_BASECLASS.CP_PARAM(args, 1) == null ) 
							{
								throw new CommandProcessorException( "ERR_CP_NULL_PARAM", string.Format( Properties.Resources.ERR_CP_NULL_PARAM, 1 ));
							}
							info.objMSToAdd = (OBJ_MS)OBJ_BASECLASS.CP_PARAM(args, 1);
							info.entryForEdit = -1;
						}
						// Access mode 1 marks editing and 0 marks adding. OKToEdit raises 0 to an
						// error when the library is flagged, and 1 to 2.
						info.accessMode = (UInt16)((usSub_operation == 3) ? 1 : 0);
						libraryRootName = string.Empty;
						cp.GetString(QUAL_EditDollar, out libraryRootName);
						OKToEdit(cp, info, libraryRootName, info.entryForEdit, ref info.accessMode);
						cp.DisplayCPDialog(formEntry, true);
						break;

					case 6:  // UI settings replace file
						FormPBMDBEntry.LEDUI_USERINPUT userHeader = new FormPBMDBEntry.LEDUI_USERINPUT();
						if( OBJ_BASECLASS.CP_PARAM(args, 1) == null ) 
						{
							throw new CommandProcessorException( "ERR_CP_NULL_PARAM", string.Format( Properties.Resources.ERR_CP_NULL_PARAM, 1 ));
						}
						info.objMSToAdd = (OBJ_MS)OBJ_BASECLASS.CP_PARAM(args, 1);
                        userHeader.Name = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 4, string.Empty);
						userHeader.userFormula = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 5, string.Empty);
						userHeader.weight = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 6, 0d);
						userHeader.validWeight = true;
						userHeader.Misc = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 7, string.Empty);
						userHeader.CASnumber = (UInt32)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 8, 0d));
						userHeader.userCompanyId = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 9, string.Empty);
						userHeader.retIndex = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 10, 0d);
						// Melting and boiling points default to NULL_TEMPERATURE, not 0, when the
						// arguments are absent.
						userHeader.meltPt = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 11, NULL_TEMPERATURE);
						userHeader.boilPt = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 12, NULL_TEMPERATURE);
						userHeader.flags = (UInt16)(Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 13, 0d)));

						AdjustUserHeaderEntry(cp, userHeader);

                        short lenWritten;
                        uint unused;
                        string pCompoundMs_;
                        FormatHeaderForDatabase(userHeader, info.writeRecord, 0, out lenWritten,
                            out pCompoundMs_);

						libraryRootName = string.Empty;
						cp.GetString(QUAL_EditDollar, out info.eep_strDatabaseName);
						unused = 0;
						// Entry -1 only opens the library and checks its modify flag. The header
						// is not read.
						OKToEdit(cp, info, info.eep_strDatabaseName, -1, ref unused);
						UpdateLibrary(info, info.eep_strDatabaseName, pCompoundMs_, lenWritten, info.writeRecord,
                            2, 0, da.searcher);
						break;

				}
			}
		}

		private static void SetOldFormatFlag(CommandProcessor cp, string path)
		{
			CPbmMsDb dbFile = new CPbmMsDb();
			dbFile.OpenLibrary(path, 0);
			int oldFormatFlag = 1;
			try
			{
				int numLibEntries = dbFile.GetLibEntryCount();
				// An empty library, or any of the first 10 headers whose size is not 292, gives
				// OLDFORMAT 0. Only a non-empty library where all checked headers are 292 gives 1.
				if (numLibEntries > 0)
				{
					int numCheck = Math.Min(10, numLibEntries);   // number of headers to read, up to 10
					for (int i=1; i <= numCheck; ++i)
					{
						if (292 != dbFile.GetEntryHeaderSize(i))
						{
							oldFormatFlag = 0;
							break;
						}
					}
				}
				else
				{
					oldFormatFlag = 0;
				}
			}
			finally
			{
				// The library is closed even if the count or the header size call throws. The flag
				// is set only after a successful check.
				dbFile.CloseLibrary();
			}
			cp.SetScalar("OLDFORMAT", oldFormatFlag);
		}

		private static void DeletePbmDatabase(Form formParent, string libName, out bool bCancelled)
		{
			//  *****  check and inform the user or prompt him to cancel operation
			string displayString = string.Format(Properties.Resources.IDS_LED_WARN1_DELETE_LIB, libName);
			string titleString = Properties.Resources.IDS_LED_LIB_EDITOR;
			// Two confirmations are needed, and Cancel is the default button on both. Pressing
			// Enter cancels the delete.
			if (DialogResult.Cancel == MessageBox.Show(formParent, displayString, titleString, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button2))
			{
				bCancelled = true;
				return;
			}

			displayString = string.Format(Properties.Resources.IDS_LED_WARN2_DELETE_LIB, libName);
			titleString = Properties.Resources.IDS_LED_LIB_EDITOR;
			if (DialogResult.Cancel == MessageBox.Show(formParent, displayString, titleString, MessageBoxButtons.OKCancel, MessageBoxIcon.Stop,
				MessageBoxDefaultButton.Button2))
			{
				bCancelled = true;
				return;
			}

			CPbmMsDb pdbFile = new CPbmMsDb();
			// The library is opened and closed before Delete.
			pdbFile.OpenLibrary(libName, 0);  // Delete (below) will automatically close a lib open with 'for write' access
			pdbFile.CloseLibrary();
			pdbFile.Delete(libName);

			// *****  show "lib deleted" info window
			displayString = string.Format(Properties.Resources.IDS_LED_LIB_DELETED, libName);
			titleString = Properties.Resources.IDS_LED_LIB_EDITOR;
			MessageBox.Show(formParent, displayString, titleString, MessageBoxButtons.OK);
			bCancelled = false;
		}

		private struct PBM_DB_SELECT_INFO
		{
			public string strPath;    // Current path string
			public string strName;    // Library name
			public string strRecent;  // Short description, Most recent session
			public string pstrDefPath;
			public string strTitle;   // Dialog title
			public string strOutputPath;   // The output result path of the dialog.
		}

		private static void GetPBMDatabaseSelection(CommandProcessor cp, out string chosenLib, Form formParent, string idTitleString,
			bool useExistingLib, string strLibNameVarName, out bool bCancelled)
		{
			// ****  Get library selection
			PBM_DB_SELECT_INFO info = new PBM_DB_SELECT_INFO();

			chosenLib = null;
			info.strTitle = idTitleString;
			cp.GetString("_LIBPATH$", out info.pstrDefPath);
			info.strPath = string.Empty;
			// _INLIB command set LibName from Dollar variable name. 
			if (strLibNameVarName != null)
			{
				cp.TryGetString(strLibNameVarName, out info.strPath);
			}

			string fullPath;
			// A rooted variable value is used as it is. A relative value is resolved against
			// _LIBPATH$, and a null value falls back to _LIBPATH$ with an empty name.
			if (Path.IsPathRooted(info.strPath))
			{
				fullPath = info.strPath;
			}
			else
			{
				fullPath = info.strPath == null ? null : Path.Combine(info.pstrDefPath, info.strPath);
			}
			
			if (fullPath != null)
			{
				info.strPath = Path.GetDirectoryName(fullPath);
				info.strName = Path.GetFileName(fullPath);
			}
			else
			{
				info.strPath = info.pstrDefPath;
				info.strName = string.Empty;
			}

			//  ************************************************************
			//          Execute a CP dialog for library database setup       
			//  ************************************************************

			DialogResult retval;
			if (useExistingLib)
			{
				// launch explorer dialog to pick a directory
				FolderBrowserDialog diag = new FolderBrowserDialog();
				diag.SelectedPath = info.strPath;
				diag.ShowNewFolderButton = false; // normally true 
				diag.Description = info.strTitle; // set the title, user can see this.

				retval = diag.ShowDialog(formParent);
				if (DialogResult.OK == retval)
				{
					info.strOutputPath = diag.SelectedPath;
				}
			}
			else
			{
				// When creating, no dialog is shown. The name comes straight from the edit
				// variable, and the result always counts as OK.
				cp.GetString(g_Qual_EditDollar, out info.strOutputPath);
				retval = DialogResult.OK;
				bCancelled = false;
			}

			if (DialogResult.OK == retval)
			{
				chosenLib = info.strOutputPath;
				bCancelled = false;
			}
			else
			{
				bCancelled = true;
			}
		}

		private static void OKToEdit(CommandProcessor cp, FormPBMDBEntry.PBM_EDITHEADER_INFO info, string libraryRootName, int entryNo,
				ref UInt32 accessMode)
		{
			//  **********  open database file
			CPbmMsDb dbFile = new CPbmMsDb();
			try
			{
				dbFile.OpenLibrary(libraryRootName, 0);

				//  *****  if modifiable with READONLY access mode
				bool fModifyFlag;
				dbFile.GetModifyFlag(out fModifyFlag);
				if (fModifyFlag)
				{
					if (0 == accessMode)
					{
						throw new CommandProcessorException("IDS_LED_READ_ONLY",	Properties.Resources.IDS_LED_READ_ONLY);
					}
					accessMode = 2;
				}

				int iEntryCount;
				// Entry -2 is always rejected. Entry -1 returns after the modify check without
				// reading a header.
				if (-2 == entryNo)
				{
					throw new CommandProcessorException("IDS_LED_NEED_VALID_ENTRYNO", Properties.Resources.IDS_LED_NEED_VALID_ENTRYNO);
				}

				iEntryCount = dbFile.GetLibEntryCount();
				if (-1 == entryNo)
				{
					return;
				}

				//  *****  entry number check, if not, show error dialog
				if (entryNo > iEntryCount || entryNo <= 0)
				{
					throw new CommandProcessorException("IDS_LED_ENTRY_OUT_OF_RANGE", Properties.Resources.IDS_LED_ENTRY_OUT_OF_RANGE);
				}

				dbFile.LibReadHeader(entryNo, ref info.editedHeader);
            }
            catch (Exception e)
            {
                // Exceptions are logged and rethrown, including the command processor errors
                // thrown above. The library is still closed in finally.
                TimberlogUtil.TraceLog("\n\nLocation of error:\n" + e.StackTrace);
                throw;
			}
			finally
			{
				dbFile.CloseLibrary();
				dbFile = null;
			}
		}

		public static void da_command_editstrategy(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor cp = cpClient.CP;
			CoreDA da = (CoreDA)cpClient.DORMEREXModule;

			// The strategy panel is shown only when all nine arguments are absent. Any one
			// argument applies the values directly, and defaults fill the rest.
			bool noPanel = true;  // display form unless all args are specified.

			//  ************************************************************
			//  param no.1 is assigned nDeltaUPlusA

			int nDeltaUPlusA;
			if( OBJ_BASECLASS.CP_PARAM(args, 1) == null ) 
			{
				nDeltaUPlusA = 2;
			}
			else
			{
				nDeltaUPlusA = (int) Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
				noPanel = false;
			}

			//  ************************************************************
			//  param no.2 is assigned nFlagThreshold

			int nFlagThreshold;
			if( OBJ_BASECLASS.CP_PARAM(args, 2) == null ) 
			{
				nFlagThreshold = 3;
			}
			else
			{
				nFlagThreshold = (int) Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));
				noPanel = false;
			}

			//  ************************************************************
			//  param no.3 is assigned quadFit

            int quadFit;
            if (OBJ_BASECLASS.CP_PARAM(args, 3) == null)
            {
                quadFit = 0;
            }
            else
            {
                quadFit = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 3));
                noPanel = false;
            }

			//  ************************************************************
			//  param no.4 is assigned usBasePeakPurity

			int usBasePeakPurity;
			if( OBJ_BASECLASS.CP_PARAM(args, 4) == null ) 
			{
				usBasePeakPurity = 50;
			}
			else
			{
				usBasePeakPurity = (int) Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 4));
				noPanel = false;
			}

			//  ************************************************************
			//  param no.5 is assigned sortScheme

			int sortScheme;
			if( OBJ_BASECLASS.CP_PARAM(args, 5) == null ) 
			{
				sortScheme = 0;
			}
			else
			{
				sortScheme = (int) Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 5));
				noPanel = false;
			}

			//  ************************************************************
			//  param no.6 is assigned removeDupCas

            int removeDupCas;
            if (OBJ_BASECLASS.CP_PARAM(args, 6) == null)
            {
                removeDupCas = 0;
            }
            else
            {
                removeDupCas = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 6));
                noPanel = false;
            }

			//  ************************************************************
			//  param no.7 is assigned minMW

			int minMW;
			if( OBJ_BASECLASS.CP_PARAM(args, 7) == null ) 
			{
				minMW = 0;
			}
			else
			{
				minMW = (int) Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 7));
				noPanel = false;
			}

			//  ************************************************************
			//  param no.8 is assigned maxMW

			int maxMW;
			if( OBJ_BASECLASS.CP_PARAM(args, 8) == null ) 
			{
				maxMW = PBM_MAX_MOLWT;
			}
			else
			{
				maxMW = (int) Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 8));
				noPanel = false;
			}

			//  ************************************************************
			//  param no.9 is assigned maxListed

            int maxListed;
            if( OBJ_BASECLASS.CP_PARAM(args, 9) == null )
            {
                maxListed = RETRV_MAX;
            }
            else
            {
                maxListed = (int) Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 9));
                noPanel = false;
            }

			int fCancel = 0;
			if (noPanel)
			{
				da.DisplayPbmStrategyPanel(cp, out fCancel);
			}
			else
			{
				// SetPBMSearchParameters ignores out-of-range values one by one and keeps the
				// previous setting, yet _BUTTON still reports 1.
				da.SetPBMSearchParameters(nDeltaUPlusA, nFlagThreshold, quadFit, usBasePeakPurity, sortScheme, minMW, maxMW, removeDupCas, maxListed);
				fCancel = 1;
			}

			cp.SetScalar("_BUTTON", fCancel != 0 ? 1 : 0);
		}

        //  *******************************************************
        //  PBManaged::SetPBMSearchParameter()
        //  *******************************************************
        private void SetPBMSearchParameters(int ua, int thresh, int quadfit, int purity,
				int sortscheme, int lomw, int himw, int dupcas, int maxlisted)
        {
			if (ua >= 1 && ua <= 9)
			{
				m_pbmDeltaUA = (UInt32)ua;
			}
			if (thresh >= 1 && thresh <= 99)
			{
				m_pbmThreshold = (UInt32)thresh;
			}

			if (quadfit == 1)   // quadratic tilting
			{
				m_pbmQuadFit = true;
			}
			else if (quadfit == 0)
			{
				m_pbmQuadFit = false;
			}

			// Purity is accepted as 0 or as 20 through 80.
			if (purity == 0 || (purity >= 20 && purity <= 80))
			{
				m_pbmBasePeakLvl = (UInt32)purity;
			}
			if (sortscheme == 0 || sortscheme == 1)
			{
				m_pbm_SortScheme = (sortscheme != 0);
			}
			// Low and high weights are checked on their own, so a low above the high is kept as
			// given.
			if (lomw >= 0 && lomw <= PBM_MAX_MOLWT)
			{
				m_pbm_LowMW = (UInt32)lomw;
			}
			if (himw >= 0 && himw <= PBM_MAX_MOLWT)
			{
				m_pbm_HighMW = (UInt32)himw;
			}
			if (dupcas == 0 || dupcas == 1)
			{
				m_pbm_DelDupCAS = (dupcas != 0);
			}

			// The hit list limit is 1 through 20, whatever RETRV_MAX gives as the default.
			const int LEDUI_MAX_RETRIEVA = 20;

			if (maxlisted >= 1 && maxlisted <= LEDUI_MAX_RETRIEVA)
			{
				m_pbm_MaxList = (UInt32)maxlisted;
			}
        }

        //  *******************************************************
        //  PBManaged::DisplayPbmStrategyPanel()
        //  *******************************************************
        private void DisplayPbmStrategyPanel(CommandProcessor cp, out int noCancel)
        {
			using (FormPBMStrategy formStrategy = new FormPBMStrategy(MSDChemCPUtil.GetHelpPathName(cp), m_pbmThreshold, m_pbmBasePeakLvl,
				m_pbmDeltaUA, m_pbm_MaxList, m_pbm_HighMW, m_pbm_LowMW, m_pbm_SortScheme, m_pbm_DelDupCAS, m_pbmQuadFit ))
			{
				DialogResult retVal= cp.DisplayCPDialog(formStrategy, true);
				// Members are updated only on OK. Cancel leaves every search setting as it was.
				if (retVal == DialogResult.OK)
				{
					noCancel = 1;
					m_pbmThreshold = formStrategy.FlagThreshold;
					m_pbmBasePeakLvl = formStrategy.BasePeakPurity;
					m_pbmDeltaUA = formStrategy.DeltaUPlusA;

					m_pbm_MaxList = formStrategy.MaxHitsListed;
					m_pbm_HighMW = formStrategy.HighMW;
					m_pbm_LowMW = formStrategy.LowMW;
					m_pbm_SortScheme = formStrategy.CrossCorrelationSort;
					m_pbm_DelDupCAS = formStrategy.RemoveDuplicateCAS;
					m_pbmQuadFit = formStrategy.QuadraticTilting;
				}
				else
				{
					noCancel = 0;
				}
			}
        }

		public static void da_command_eic_quicksilver(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CoreDA da = (CoreDA)cpClient.DORMEREXModule;
			// The cached m/z from the module is passed on to the generic extraction.
			DataFileUtilities.GenericEICCommand(cpClient.CP, args, da.m_dCachedMz);
		}

		public static void da_command_endset(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CoreDA da = (CoreDA)cpClient.DORMEREXModule;
			CommandProcessor cp = cpClient.CP;
			// Absence is recorded apart from the value, so an explicit 0 window is not mistaken
			// for "use the database default".
			bool bP1Null = (OBJ_BASECLASS.CP_PARAM(args, 1) == null);
			double p1 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 0d);
			da.da_command_endset(cp, bP1Null, p1);
		}

		private void da_command_endset(CommandProcessor cp, bool bP1Null, double p1)
		{
			//  Get the correlation window whose default value is determined by
			//  "corr_win" GC option of the QDB.
			QUANT_ENVIRONMENT quantEnvironment = m_Qdb.GetQuantDB.env;
			UInt32 ui32CorrelationWindow;
			if( !bP1Null ) 
			{
				ui32CorrelationWindow = (UInt32)Math.Round(p1);
			}
			else
			{
				// The window comes from the quant database only when the first argument is absent.
				// An explicit 0 is used as given.
				ui32CorrelationWindow = quantEnvironment.corrWin;
			}

			double qintPrint;
			cp.TryGetScalar("qint_print", out qintPrint);
			// A missing or zero qint_print scalar turns tracing off.
			EndSet(ui32CorrelationWindow, 0 != qintPrint);
		}

		//  *******************************************************
		//  PAQuantSet::EndSet()
		//  *******************************************************
		//  The functions completes the peak detection and integration
		//  part of a quantitation across the run by processing peaks in
		//  the internal peak buffer. It removes redundant peaks, that is,
		//  peaks with equal mass values but having different unique retention
		//  times. It removes such peaks by replacing their retention times with
		//  the one with the strongest counts. If more than one peak has the same
		//  number of counts, it takes the one that eluted first. After this process,
		//  it over writes the internal buffer, removing such peaks.
		//  'corrWindow' is used to determine the time window for the peaks to be
		//  included together when averaging peaks with the same mass values.

		private void EndSet(UInt32 corrWin, bool bTracingEnabled)
		{
			// With this sort method the grouping is skipped and the peak buffer is left as it is.
			if (PeakSortMethod.Compare1Sig2Rt == QUANT_INDIV_PEAK.sortMethod)
			{
				return;
			}
			m_qv_Int.m_bTracingEnabled = bTracingEnabled;
			// Each peak starts as its own group. CorrelateSignals then reduces the count as sets
			// are closed.
			m_qv_Int.nGroups = m_qv_Int.nPeaks;
			// InitPeakGroups copies the peaks in this sorted order. GetDistance and CloseSet need
			// that order, because they subtract times as unsigned values.
			m_qv_Int.listOfIndividualPeaks.Sort();
			InitPeakGroups();
			CorrelateSignals(corrWin);
		}

		//  *******************************************************
		//  PAQuantSet::InitPeakGroups()
		//  *******************************************************
		//  Copies the sorted array of peaks in individualPeak and initializes the
		//  fields of QUANT_GROUPED_PEAK corresponding to them

		private void InitPeakGroups()
		{
			QUANT_PEAKLIST_HEADER qInt = m_qv_Int;
			if (qInt.listOfGroupedPeaks != null)
			{
				qInt.listOfGroupedPeaks.Clear();
				qInt.listOfGroupedPeaks = null;                      //  ... nothing in it
			}

			// With no peaks the grouped list stays null and no buffer is allocated.
			if (qInt.nGroups == 0)
			{
				qInt.listOfGroupedPeaks = null;                      //  input: an empty list..., internal buffer
				return;
			}

			qInt.listOfGroupedPeaks = new List<QUANT_GROUPED_PEAK>(qInt.nGroups);

			List<QUANT_GROUPED_PEAK> listOfGroupedPeaks = qInt.listOfGroupedPeaks;
			for (ushort us = 0; us < qInt.nGroups; ++us) //  Convert algorithm
			{
				QUANT_INDIV_PEAK p = qInt.listOfIndividualPeaks[us];
				// Each group starts with the peak's own time and signal, and its index as the
				// component index.
				QUANT_GROUPED_PEAK p1 = new QUANT_GROUPED_PEAK(p.individual_rt, p.signal, us);
				listOfGroupedPeaks.Add(p1);
			}
		}

		//  *******************************************************
		//  PAQuantSet::CorrelateSignals()
		//  *******************************************************
		//  Heart of the peak detection part of the Peak Averaging quantitation
		//  algorithm. It starts with given set of peaks, it correlates them producing
		//  consolidated peaks in the peaksBuffer.  With proper time window being given,
		//  n peaks with the same mass value and the same retention time ( after averaging
		//  based upon the time window being given) are condensed into a single consolidated
		//  peak, which represents such n peaks. Grouping and correlation begins with
		//  the first peak. It looks at both directions (left and right) to collect all
		//  peaks which are within a window of retention time being given. It is done
		//  in such a way to avoid grouping peaks with the same mass value across
		//  the window. Before all peaks are grouped and correlated, there is no
		//  difference in distance determination between pcqWindowTime = 0 and
		//  pcqWindowTime = 1. Once first peaks are processed, if peaks to the left
		//  are closer than those to the right, the left window is expanded to include
		//  them. Because of this, as opposed to the previous version of SetITD(), now
		//  the bincount flag cannot be implemented in a place order to process times. An
		//  array of booleans "processed_chromatogram" [256] is implemented to mark the
		//  processed times. This is necessary for placing the data in the 2 dimensional
		//  results array.  After each group of peaks within a window is correlated, booleans
		//  marking peaks to the left of the most left peak in the group, and the ones
		//  to the right of the most right peak of the group (which are not already marked
		//  as processed) are marked as processed, to prevent recounting of the the same peaks.

		private void CorrelateSignals(UInt32 corr_window)
		{
			QUANT_PEAKLIST_HEADER qInt = m_qv_Int;
			// nGroups is reset first, so the empty-input return leaves a count of 0 that matches
			// the null list.
			qInt.nGroups = 0;

			// qInt.listOfIndividualPeaks contain numerous peaks (bunch of peaks within the peak set-up)
			int nPeaks = qInt.nPeaks;
			if (nPeaks == 0)
			{
				if( qInt.listOfGroupedPeaks != null )
				{
					qInt.listOfGroupedPeaks.Clear();
					qInt.listOfGroupedPeaks = null;
				}
				return;
			}

			int first = 0;                                        //  index of first expected peak in group
			qInt.nGroups = qInt.nPeaks;                           //  max groups = max peaks in input list
			//  avoid division in correlation window calculation
			bool bigWindow;
			// Above this product the average is taken in floating point in CloseSet; below it the
			// sum of offsets from the first time is done in uint arithmetic. For example 1000
			// groups with a window of 5 stays on the integer path.
			if ((long) qInt.nGroups * corr_window < 2147483647) //  do division
			{
				bigWindow = false;
			}
			else
			{
				bigWindow = true;
			}
			//  dirty trick to reduce some initial processing
			int current = first;
			bool done = false;
			while (!done)
			{
				//  get distance for possible expansions to left and right
				UInt32 distLeft;
				GetDistance(qInt, first, current, true, corr_window, out distLeft);

				UInt32 distRight;
				GetDistance(qInt, first, current, false, corr_window, out distRight);

				//  if no possible expansions
				//  if real left exists and is expandable, expand it
				//  else none found, close the set and advance
				//  else if more to the right, advance current to start of that set

				int realLeft = 0;
				bool bRealLeftExists;
				// Neither side can grow. If an open set lies directly to the left, current steps
				// back to its first member so that set is finished next. Otherwise the current set
				// is closed.
				if (distLeft == uint.MaxValue && distRight == uint.MaxValue)
				{
					//  close the set and get the next one
					bRealLeftExists = current > first;
					if (bRealLeftExists)
					{
						realLeft = current - 1;
					}
					if (bRealLeftExists && qInt.listOfGroupedPeaks[realLeft].GroupClass != 0)
					{
						// The set to the left ends at realLeft and holds NumberOfPeaks members, so
						// this index is its first member.
						current = realLeft - (qInt.listOfGroupedPeaks[realLeft].NumberOfPeaks - 1);
					}
					else
					{
						//  no close left set, close the current and advance...
						CloseSet(qInt, first, current, bigWindow);
						// current is compared with the live group count, which CloseSet has just
						// reduced. The walk stops once the last live group is closed.
						if (current - first < qInt.nGroups - 1)
						{
							current++;
						}
						else //  done
						{
							done = true;
						}
					}
				}
				else if (distLeft < distRight) //  real left is closer, expand to the left...
				{
					MergeLeftSet(qInt, ref current);
				}
				else
				{
					//  left == right, take right, or ...
					//  only right is possible, advance...
					current += qInt.listOfGroupedPeaks[current].NumberOfPeaks;
				}
			}

			//  list grouped results
			if ((qInt.m_bTracingEnabled) && (qInt.listOfGroupedPeaks != null))
			{
				current = first;
				Trace.WriteLine("unique_rt, num_peaks, component_index, group_class, signal:");

				int startIndex;
				startIndex = qInt.nGroups;
				// Tracing lists at most 100 groups.
				if (startIndex > 100)
				{
					startIndex = 100;
				}

				for (ushort i = 0; i < startIndex; i++)
				{
					Trace.WriteLine(string.Format("{0}, {1}, {2}, {3}, {4}",
						qInt.listOfGroupedPeaks[current].UniqueRetentionTime,
						qInt.listOfGroupedPeaks[current].NumberOfPeaks,
						qInt.listOfGroupedPeaks[current].ComponentIndex, qInt.listOfGroupedPeaks[current].GroupClass,
						qInt.listOfGroupedPeaks[current].Signal));
					++current;
				}
				Trace.WriteLine(string.Format("correlation window: {0}", corr_window));
			}

			//  release unused space left from duplicates, this will be the output array
			//  for the updated peak list (remove all but first peak from each group)
			try
			{
				// The list is shrunk to the surviving group count. If that fails, the results are
				// dropped and nGroups is set to 0, so the count never disagrees with the list.
				qInt.listOfGroupedPeaks.Capacity = (int) qInt.nGroups;
			}
			catch
			{
				qInt.listOfGroupedPeaks.Clear();
				qInt.listOfGroupedPeaks = null;
				qInt.nGroups = 0;
			}
		}

		//  *******************************************************
		//  PAQuantSet::MergeLeftSet()
		//  *******************************************************
		//  This function is executed when pqqlLeft exists and is closer than pqqlRight.
		//  The current set is merged with the set to its left, and all peaks to the left
		//  of the left set are globally removed from the analysis. The current pointer is
		//  then adjusted to point to the left set. Note that peak removal is implemented
		//  simply as a correction to the distance increment.

		private static void MergeLeftSet(QUANT_PEAKLIST_HEADER qInt, ref int i32Current)
		{
			// right is the last member of the current set. After stepping back, current becomes
			// the first member of the left set.
			int current = i32Current;
			int right = current + (qInt.listOfGroupedPeaks[current].NumberOfPeaks - 1);
			current--;
			current -= qInt.listOfGroupedPeaks[current].NumberOfPeaks - 1;
			qInt.listOfGroupedPeaks[current].NumberOfPeaks = (ushort) (qInt.listOfGroupedPeaks[current].NumberOfPeaks +
			                                                           qInt.listOfGroupedPeaks[right].NumberOfPeaks);
			// The merged count is written on both ends of the new span, so it can be read from
			// either the first or the last member.
			qInt.listOfGroupedPeaks[right].NumberOfPeaks = qInt.listOfGroupedPeaks[current].NumberOfPeaks;
			i32Current = current;
		}

		//  *******************************************************
		//  PAQuantSet::CloseSet()
		//  *******************************************************
		//  This function closes the current set by: Averaging it according to the correlation window,
		//  globally removing all peaks to the right of the set, if there is more than one peak in the set,
		//  and assigning its classification based upon the value of ch7CorrelationBits.

		private static void CloseSet(QUANT_PEAKLIST_HEADER qInt, int first, int current, bool bigWindow)
		{
			//  if more than one peak, average them, increment ptrs as appropriate
			if (qInt.listOfGroupedPeaks[current].NumberOfPeaks > 1)
			{
				ushort j;
				if (!bigWindow) //  small value, so no need to use division
				{
					uint tmpC = 0;                            //  temp current
					uint tmpF = qInt.listOfGroupedPeaks[current].UniqueRetentionTime; //  temp first

					int realRight = current + 1;
					for (j = 1; j < qInt.listOfGroupedPeaks[current].NumberOfPeaks; j++)
					{
						// Summing offsets from the first time, not absolute times, keeps the sum
						// within uint when the list is sorted ascending and each offset is at most
						// the window.
						tmpC += qInt.listOfGroupedPeaks[realRight].UniqueRetentionTime - tmpF;
						++realRight;
					}

					// Adding half the peak count before the integer divide rounds to nearest. For
					// example offsets 0, 3 and 4 with 3 peaks give (7 + 1) / 3 = 2, so the
					// averaged time moves 2 past the first peak.
					tmpC += ((uint) qInt.listOfGroupedPeaks[current].NumberOfPeaks >> 1);
					qInt.listOfGroupedPeaks[current].UniqueRetentionTime += tmpC/qInt.listOfGroupedPeaks[current].NumberOfPeaks;
				}
				else //  do it the hard way...
				{
					double dTmpC = qInt.listOfGroupedPeaks[current].UniqueRetentionTime; //  temp current

					int realRight = current + 1;
					for (j = 1; j < qInt.listOfGroupedPeaks[current].NumberOfPeaks; j++)
					{
						dTmpC += qInt.listOfGroupedPeaks[realRight].UniqueRetentionTime;
						++realRight;
					}
					qInt.listOfGroupedPeaks[current].UniqueRetentionTime =
						(uint) ((dTmpC + qInt.listOfGroupedPeaks[current].NumberOfPeaks/2)/qInt.listOfGroupedPeaks[current].NumberOfPeaks);
				}

				//  global merging of all right expansions
				if (current - first < qInt.nGroups - (qInt.listOfGroupedPeaks[current].NumberOfPeaks - 1))
				{
					for (int i = 1, count = qInt.listOfGroupedPeaks[current].NumberOfPeaks; i < count; i++)
					{
						// RemoveAt shifts later items down, so the next member is always at
						// current + 1. The Count check keeps the index within the list.
						if (qInt.listOfGroupedPeaks.Count > (1 + current))
						{
							qInt.listOfGroupedPeaks.RemoveAt(1 + current);
						}
					}
				}
				//  adjust the group count
				qInt.nGroups = (short) (qInt.nGroups - (qInt.listOfGroupedPeaks[current].NumberOfPeaks - 1));
			}
			// A GroupClass of 0 marks the set as closed. GetDistance then refuses to expand into
			// it from the right, and CorrelateSignals will not reopen it.
			qInt.listOfGroupedPeaks[current].GroupClass = 0;
		}

		//  *******************************************************
		//  PAQuantSet::GetDistance()
		//  *******************************************************
		//  This function finds the average peak retention times of the current peak set,
		//      the peak set to the left and to the right and finds the distance between the two
		//      (right-left) and determines whether the distance is less than the window
		//      specified, there is no overlap, and the right set does not have peaks equal to
		//      the current set. If so, it calculates the distance, otherwise, it returns -1.

		private static void GetDistance(QUANT_PEAKLIST_HEADER qInt, int first, int current, bool bLeft, UInt32 corrWindow, out UInt32 dist)
		{
			dist = UInt32.MaxValue;
			int left, right;
			int right_end;
			int real_right;
			uint diff;

			//  set up left, right, right_end

			if (bLeft)
			{
				// A left neighbour exists only after the first index. The first group can never
				// look left.
				if (current > first)
				{
					left = current - 1;
					// A closed set to the left cannot be merged, so no distance is returned and
					// the left expansion stays disabled.
					if (qInt.listOfGroupedPeaks[left].GroupClass == 0)
					{
						return;
					}
					// The item just before current is the last member of the left set. Stepping
					// back NumberOfPeaks - 1 reaches that set's first member.
					left -= qInt.listOfGroupedPeaks[left].NumberOfPeaks - 1;
				}
				else
				{
					return;
				}
				right = current;
			}
			else //  search right
			{
				// Looking right is possible only while the current set ends before the last live
				// group.
				if (current - first + qInt.listOfGroupedPeaks[current].NumberOfPeaks < qInt.nGroups)
				{
					right = current + qInt.listOfGroupedPeaks[current].NumberOfPeaks;
				}
				else
				{
					return;
				}
				left = current;
			}

			// NumberOfPeaks is stored on both the first and the last member of a set (see
			// MergeLeftSet), so right + count - 1 is the set's last member.
			right_end = right + qInt.listOfGroupedPeaks[right].NumberOfPeaks - 1;

			//  determine if a close set exists.
			if ((diff = qInt.listOfGroupedPeaks[right_end].UniqueRetentionTime - qInt.listOfGroupedPeaks[left].UniqueRetentionTime) > corrWindow)
			{
				// no close set
				return;
			}

			dist = diff;

			//  dist is within the window, but check for duplicates...
			//  for each peak in left, look for a duplicate peak in the right interval.
			//  until a duplicate is found. If there is a duplicate, distance
			//  is invalid - otherwise the expansion is OKed.
			bool ok = true;

			// The loop walks every member of the left-hand set and compares it against every
			// member of the right-hand set. One shared signal cancels the merge, so a group never
			// holds two peaks of the same signal.
			for (real_right = left; ok && real_right < left + (qInt.listOfGroupedPeaks[left].NumberOfPeaks); real_right++)
			{
				//  temp left
				ushort tmpLeft = qInt.listOfGroupedPeaks[real_right].Signal;

				//  real_right to left
				int tmpRight;

				//  temp right
				for (tmpRight = right_end; ok && tmpRight >= right; tmpRight--)
				{
					ok = ok && !(qInt.listOfGroupedPeaks[tmpRight].Signal == tmpLeft);
				}
			}
			if (!ok)
			{
				//  found a match
				dist = UInt32.MaxValue; //  disable expansion
			}
		}
	}
}
