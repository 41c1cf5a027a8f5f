using System;
using System.Threading;
using System.Windows.Forms;
using CommandProcessorEx;
using Properties = CommandProcessorEx.Properties;

namespace DORMEREX
{
    public partial class CommandProcessorEx : IDisposable
    {
        #region Functions Being Ported to C#.NET from corecp.cpp

        /// <summary>
        /// Runs one of three dialogs picked by nType: 1 is text input, 2 is checkboxes and 3 is
        /// radio buttons. An out-of-range nType falls back to 1, and an out-of-range nCount falls
        /// back to 6. It always sets _BUTTON, and it writes strVarname back only when _BUTTON is
        /// nonzero.
        /// </summary>
        private void corecp_command_input6(Agilent.MassSpectrometry.CommandProcessor cp, short nType,
            int nCount, string strTitle, // optional
            OBJ_STRINGARRAY pStrButtons, OBJ_STRINGARRAY pStrDefault, // optional
            string strVarname, int i32OldStyleHelpContextIdentifier,
            string strHelpFileName, //optional
            string strInstructionText) //optional
        {
            // just in case we get bad parameters, use valid defaults	

            if (nType < 1 || nType > 3)
            {
                nType = 1; // default is input dialog.
            }

            // nCount is clamped to 1..6 because every dialog holds at most six controls. Later
            // loops index the caller's arrays up to nCount on that assumption.
            if (nCount < 1 || nCount > 6)
            {
                nCount = 6; // default is 6 buttons.
            }


            // If optional array parameters are missing, label the places used with defaults.
            int iIndexI;
            // Button labels past the end of pStrButtons get a default label, so strBn always has
            // exactly nCount entries. For example, with nCount 4 and two labels given, slots 2 and
            // 3 are filled with the default.
            OBJ_STRINGARRAY pSa = pStrButtons;
            string[] strBn = new string[nCount];
            for (iIndexI = 0 ; iIndexI < nCount ; iIndexI++)
            { // these are the strings that are the button faces.		
              // if the user didn't specify enough parameters for buttons, fill with default labels.
                strBn[iIndexI] = (iIndexI < pSa.nElements) ? pSa[iIndexI] : (Properties.Resources.IDS_EMPTY_LABEL);
            }

            // nothing is optional in this argument.
            pSa = pStrDefault;
            // The default array keeps whatever size the caller passed. It is not trimmed or padded
            // to nCount.
            int sDefInSize = pSa.nElements;
            string[] sDefIn = new string[sDefInSize];
            for (iIndexI = 0 ; iIndexI < sDefInSize ; iIndexI++)
            {
                sDefIn[iIndexI] = pSa[iIndexI];
            }

            // Check that user is sending at least one input label.
            bool bLabelsEmpty = true;
            // Fails only when every entry is empty. An empty pStrDefault also leaves bLabelsEmpty
            // true and throws.
            for (iIndexI = 0 ; iIndexI < sDefInSize ; iIndexI++)
            {
                if (sDefIn[iIndexI].Length > 0)
                {
                    bLabelsEmpty = false;
                }
            }
            if (bLabelsEmpty)
            {
                throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_CP_INPUT6_BUTTONS", Properties.Resources.ERR_CP_INPUT6_BUTTONS);
            }

            // if 6 argument exists, create a file name based on it.
            // if the current help contest changes we have different help than would otherwise be in the same file, so we
            // need to get the help translated into the correct file name.
            string strHelpPage;
            // A nonzero context identifier takes priority over strHelpFileName. With neither one
            // given, the dialog gets a null help page.
            if (0 != i32OldStyleHelpContextIdentifier)
            {
                strHelpPage = ConstructHelpPageFromContextIdentifier(cp, i32OldStyleHelpContextIdentifier);
            }
            else if (!string.IsNullOrEmpty(strHelpFileName))
            {
                strHelpPage = ConstructHelpPageFromBaseFileName(cp, strHelpFileName);
            }
            else
            {
                strHelpPage = null;
            }

            // now create structures necessary no matter what type of input which was chosen.
            INPUTSIXDATA stDataStruct = new INPUTSIXDATA(nCount, strHelpPage, strBn, sDefIn);

            if (nType == 1)
            { // standard input dialog

                Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS pObj;
                string sQryTitle = strTitle;
                using (InputSixDialog dlgQry = new InputSixDialog(stDataStruct, sQryTitle, strInstructionText))
                {
                    // check preconditions
                    if (!cp.GetObject(strVarname, out pObj))
                    {
                        throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_INPUT6_VARNAME",
                            string.Format(Properties.Resources.ERR_INPUT6_VARNAME, strVarname));
                    }

                    // The check is for the exact type, so an instance of a derived class is
                    // rejected too.
                    if (pObj.GetType() != typeof(OBJ_STRINGARRAY))
                    {
                        throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_CP_SPARAM_MISMATCH",
                            string.Format(Properties.Resources.ERR_CP_SPARAM_MISMATCH, 6));
                    }

                    // set up the values of the edit controls using the data passed in the variable
                    pSa = (OBJ_STRINGARRAY)pObj;
                    // This reads nCount entries from the caller's variable, so that array needs at
                    // least nCount elements.
                    for (iIndexI = 0 ; iIndexI < nCount ; iIndexI++)
                    {
                        dlgQry.m_Text[iIndexI] = pSa[iIndexI];
                    }

                    // action

                    cp.DisplayCPDialog(dlgQry, true);

                    // _BUTTON is set before the variable is written back. A macro can therefore
                    // tell cancel (0) apart from an accepted answer even though strVarname is left
                    // unchanged.
                    cp.SetScalar("_BUTTON", stDataStruct.Button);

                    if (0 != stDataStruct.Button)
                    { // now write back any strings which have been edited
                        short iIndex;
                        OBJ_STRINGARRAY pStr = new OBJ_STRINGARRAY(); // returned array containing results of input string(dataform)

                        // The result is a fresh array of exactly nCount strings. It replaces the
                        // variable, so any elements past nCount in the original are lost.
                        OBJ_STRINGARRAY.OBJOP_CREATE(nCount, out pStr);

                        for (iIndex = 0 ; iIndex < nCount ; iIndex++)
                        {
                            pStr[iIndex] = dlgQry.m_Text[iIndex];
                        }

                        cp.SetObject(strVarname, (Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS)pStr);
                    }
                }
            }
            else if (nType == 2)
            {  // checklist input dlg

                Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS pObj;

                // check preconditions
                if (!cp.GetObject(strVarname, out pObj))
                {
                    throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_INPUT6_VARNAME",
                        string.Format(Properties.Resources.ERR_INPUT6_VARNAME, strVarname));
                }
                // in the old days checkarray was defined in terms of OBJ_SCALARARRAY not OBJ_STRINGVARARRAY,
                // this restriction must be preserved.
                if (pObj.GetType() != typeof(OBJ_SCALARARRAY))
                {
                    throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_CP_SPARAM_MISMATCH",
                        string.Format(Properties.Resources.ERR_CP_SPARAM_MISMATCH, 6));
                }

                // set up the values of the edit controls using the data passed in the variable
                OBJ_SCALARARRAY pSa2 = pObj as OBJ_SCALARARRAY;
                // nElements is not bounded here. Entries of a scalar array past the sixth are
                // ignored by the loop below.
                int nElements = pSa2.nElements;

                // initial data for the checkboxes
                bool[] initcheck = new bool[6];
                for (iIndexI = 0 ; iIndexI < initcheck.Length ; iIndexI++)
                {
                    initcheck[iIndexI] = false;
                }

                for (iIndexI = 0 ; iIndexI < nElements && iIndexI < initcheck.Length ; iIndexI++)
                {
                    // Any nonzero value, including a negative one, counts as checked.
                    initcheck[iIndexI] = (0.0 != pSa2[iIndexI]) ? true : false;
                }

                // action: show the dialog
                using (CheckSixDialog dlgQry = new CheckSixDialog(stDataStruct, initcheck, strTitle, strInstructionText))
                {
                    cp.DisplayCPDialog(dlgQry, true);

                    cp.SetScalar("_BUTTON", stDataStruct.Button);

                    if (0 != stDataStruct.Button)
                    { // now write back any changed parameters
                        Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS pReturnObj;
                        OBJ_SCALARARRAY pReturnSa;
                        // Checkbox results are written as 1.0 or 0.0 into a fresh array of nCount
                        // elements. This replaces whatever array was there before.
                        OBJ_SCALARARRAY.OBJOP_CREATE(nCount, out pReturnSa);
                        for (iIndexI = 0 ; iIndexI < nCount ; iIndexI++)
                        {
                            pReturnSa[iIndexI] = (dlgQry.GetResult(iIndexI)) ? 1.0 : 0.0;
                        }
                        pReturnObj = pReturnSa;
                        cp.SetObject(strVarname, pReturnObj);
                    }
                }
            }
            else if (nType == 3)
            { // radio six dlg

                string sQryTitle = strTitle;

                double varValue;
                // The return value is ignored. If the variable is missing, varValue stays at its
                // out default of 0, so the radio preselection becomes 0.
                cp.TryGetScalar(strVarname, out varValue);
                // The value is rounded before use, so 2.6 selects item 3 and 2.4 selects item 2.
                int initDataLong = (int)Math.Round(varValue);

                using (RadioSixDialog dlgQry = new RadioSixDialog(stDataStruct, initDataLong, sQryTitle, strInstructionText))
                {
                    // action
                    System.Windows.Forms.DialogResult dlgResult = cp.DisplayCPDialog(dlgQry, true);
                    if (System.Windows.Forms.DialogResult.Cancel == dlgResult)
                    {
                        // Cancel is reported as button 2, not 0. The nonzero check below therefore
                        // also stores the radio result when the user cancels.
                        stDataStruct.Button = 2; // match old behavior:
                    }

                    cp.SetScalar("_BUTTON", stDataStruct.Button);

                    if (0 != stDataStruct.Button)
                    { // the old radio button dialog never suposedly did an edit and cancel, actually it did, 
                      // so this is inconsistant with the old code.  Actually, this is intentional, 
                      // there are plans to possibly change the code such that this method can not display the 
                      // dialog if the user is not in interactive mode.  If the code were changed this way,
                      // then the setting such that it is always set would not be appropriate.  Therefore, we need
                      // to keep it this way in order to stay consistent with the old and the new.
                        cp.SetScalar(strVarname, dlgQry.Result);
                    }
                }
            }

            // all done.
            return;
        }

        /// <summary>
        /// Command entry point. It reads the optional parameters with defaults and forwards them to
        /// the instance handler. Parameter 2 is tracked separately so that an omitted value can be
        /// told apart from an explicit 0.
        /// </summary>
        public static void corecp_command_loadmethpanel(Agilent.MassSpectrometry.MSDChem.CCpClient cpClient, Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args)
        {
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;
            CommandProcessorEx cpModule = cpClient.DORMEREXModule as CommandProcessorEx;

            // Read parameters
            string parameter1 = Agilent.MassSpectrometry.MSDChem.OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, String.Empty);

            bool isParameter2Null = Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, 2) == null;
            double parameter2 = Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 2, 0.0);

            string parameter3 = Agilent.MassSpectrometry.MSDChem.OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 3, String.Empty);

            // Execute command
            cpModule.corecp_command_loadmethpanel(cp, parameter1, isParameter2Null, parameter2, parameter3);
        }

        /// <summary>
        /// An empty p1 prompts the operator to pick a method. A non-empty p1 is only resolved and
        /// checked, and no dialog is shown for it. On success this sets _METHPATH$, _METHFILE$ and
        /// _BUTTON=1, and changes the current directory. On cancel it sets only _BUTTON=0.
        /// </summary>
        private void corecp_command_loadmethpanel(Agilent.MassSpectrometry.CommandProcessor cp, string p1, bool bP2Null, double p2, string p3)
        {
            FS_FILE_SELECT fileSelect = new FS_FILE_SELECT();
            bool needToEraseMethComment;

            fileSelect.bEnforceExistenceCheck = true;

            fileSelect.bShowNewFolderButton = false;

            // The comment variables are erased only when parameter 2 was given and rounds to a
            // nonzero value. For example, 0.4 rounds to 0 and leaves them alone.
            needToEraseMethComment = !bP2Null && !(0.0 == Math.Round(p2));
            fileSelect.strPath = p1;  // If passed, p1 contains the path to select method.

            if (0 == fileSelect.strPath.Length)
            {
                // operator scenario - prompt for the method.

                string sloadMethodTitle = String.IsNullOrEmpty(p3) ? Properties.Resources.IDS_CP_LOAD_METHOD : p3;
                fileSelect.strTitle = sloadMethodTitle;

                fileSelect.fShowNavigation = true;

                fileSelect.strHelpFilePath = ConstructHelpPageFromContextIdentifier(cp, 5903);

                // show the methods file open dialog
                SelectMethod(cp, fileSelect);
            }
            else
            {
                // caller filled out file path. Just check/verify it. Do not pop up file select panel if error.
                VerifyMethod(cp, fileSelect);
            }

            /* check the outputs:  set cancel or store the file name.
             * set variables.
             */
            if (!fileSelect.bCancel)
            {
                // The path and name are stored before the folder check below. If that check
                // throws, the variables have already been updated.
                cp.SetString("_METHPATH$", fileSelect.strPath);
                cp.SetString("_METHFILE$", fileSelect.strName);

                cp.SetScalar("_BUTTON", 1.0);

                // A method is a folder, so path plus name is the directory that must exist here.
                fileSelect.strPath = System.IO.Path.Combine(fileSelect.strPath, fileSelect.strName);

                // set the default directory to be the directory indicated
                if (System.IO.Directory.Exists(fileSelect.strPath))
                {
                    // This changes the process-wide current directory and affects any later
                    // relative paths.
                    System.IO.Directory.SetCurrentDirectory(fileSelect.strPath);
                }
                else
                {
                    throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_FOLDER_DOES_NOT_EXIST",
                        string.Format(Properties.Resources.ERR_FOLDER_DOES_NOT_EXIST, fileSelect.strPath));
                }

                if (needToEraseMethComment)
                {
                    string sMethCommentVarname;

                    // erase the method comment variables.
                    sMethCommentVarname = "METHCOMMENT";
                    // Deletes METHCOMMENT0$ through METHCOMMENT998$. The starting index passed
                    // here is 0.
                    EraseCPVariables(cp, 0, sMethCommentVarname);
                }

                // print a message, stating that the selected method was successfully loaded.
                cp.PutMsg(Agilent.MassSpectrometry.MSDChem.CPMessageType.Normal,
                    string.Format(Properties.Resources.IDS_CP_CURR_METH_IS, fileSelect.strName));
            }
            else
            {
                cp.SetScalar("_BUTTON", 0.0);
            }
        }

        /// <summary>
        /// Erase cp variables that pre-exist or will be set by this command
        /// NOTE: keeping internal name used in HIACP
        /// </summary>
        /// <param name="cp">command processor instance</param>
        private static void EraseCPVariables(Agilent.MassSpectrometry.CommandProcessor cp, ushort StartIndex, string basename)
        {
            string sEndStr = "$";

            // The upper bound is fixed at 999, so names from StartIndex up to 998 are deleted. A
            // StartIndex of 999 or more deletes nothing.
            for (ushort i = StartIndex; i < 999; i++)
            {
                string valname = basename + i.ToString() + sEndStr;
                cp.DelVariable(valname);
            }
        }

        /// <summary>
        /// Resolves the method path in fileSelect.strPath into folder and name, handling relative paths.
        /// Assumes 'caller' may have filled out part of the file select structure.
        /// </summary>
        private static void VerifyMethod(Agilent.MassSpectrometry.CommandProcessor cp, FS_FILE_SELECT p)
        {
            // Its result is used only as the base for an empty or relative path. The variable is
            // not restored here.
            string strStartIn;

            // remember where we started so we can put it back.
            cp.GetString("_METHPATH$", out strStartIn);

            #region--- set up file selection structure

            p.strPattern = "*.M";
            p.bEnforceExtensionMatch = true;
            p.bSelectDir = true;

            // we don't want people creating arbitrary new folders!
            p.bShowNewFolderButton = false;

            // An empty or blank path falls back to the current _METHPATH$. A relative path is
            // combined with it. A rooted path is expanded against the process's current directory.
            p.strPath = p.strPath.Trim();
            if (String.IsNullOrEmpty(p.strPath))
            {
                p.strPath = strStartIn;
            }
            else if (!System.IO.Path.IsPathRooted(p.strPath))
            { // if specified as relative path, use full input string.
                p.strPath = System.IO.Path.Combine(strStartIn, p.strPath);
            }
            else
            {
                // If it is not "relative" but is a fully qualified partial path, e.g.  "D:trial.m", we want to
                // make it relative to the current drive (as would be consistent with old pp libraries in the
                // absence of Rotdll.dll, which we previously distributed).
                p.strPath = System.IO.Path.GetFullPath(p.strPath);
            }

            if (String.IsNullOrEmpty(p.strPath))
            {
                throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_CP_BAD_PATH", string.Format(Properties.Resources.ERR_CP_BAD_PATH, p.strPath));
            }

            // Splits the result into a name and a directory with a trailing separator. For
            // example, C:\meth\A.M becomes the name A.M and the path C:\meth\.
            p.strName = System.IO.Path.GetFileName(p.strPath); ;    // get filename portion of path and at the same time get rid of any subfolder info.

            p.strPath = System.IO.Path.GetDirectoryName(p.strPath);

            p.strPath += System.IO.Path.DirectorySeparatorChar;

            #endregion--- set up file selection structure

            // Verification never cancels. Bad input throws instead, or gets caught later by the
            // folder existence check in the caller.
            p.bCancel = false; // match old behavior:  This function had no cancel concept.
        }

        private static void SelectMethod(Agilent.MassSpectrometry.CommandProcessor cp, FS_FILE_SELECT fileSelect)
        {
            fileSelect.strPattern = "*.M";

            // The dialog starts at the last method path and file stored in the command processor.
            cp.GetString("_METHPATH$", out fileSelect.strPath);
            cp.GetString("_METHFILE$", out fileSelect.strName);

            fileSelect.bSelectDir = true;

            fileSelect.bEnforceExtensionMatch = true;

            fileSelect.windowParent = cp.ClientMainWindow;

            fileSelect.strHelpFilePath = GetHelpPath(cp);

            FileSelectDlg(cp, fileSelect);
        }

        /// <summary>
        /// Copies the request into the internal parameter block and runs the selection. It then
        /// puts back the process's current directory, which the dialogs may change. On OK it writes
        /// the chosen path, with a trailing separator, and the name back to fsFileSelect.
        /// </summary>
        internal static void FileSelectDlg(Agilent.MassSpectrometry.CommandProcessor cp, FS_FILE_SELECT fsFileSelect)
        {
            CORECP_SELECTFILE_PARAMS fileSelectParameters = new CORECP_SELECTFILE_PARAMS();

            double doubleVar;
            // A missing SELECTFILESAVE leaves doubleVar at 0, which means an open dialog.
            cp.TryGetScalar("SELECTFILESAVE", out doubleVar);
            if (0.0 != doubleVar)
            {
                fileSelectParameters.bSaveFileDialog = true;
            }

            fileSelectParameters.cp = cp; // pass this in since we don't have a hold of a current CPCore object when we create this object.

            fileSelectParameters.fShowNavigation = fsFileSelect.fShowNavigation;
            fileSelectParameters.fSelectDir = fsFileSelect.bSelectDir;
            fileSelectParameters.strTitle = fsFileSelect.strTitle;
            fileSelectParameters.strExtension = fsFileSelect.strPattern;

            fileSelectParameters.bEnforceExistenceCheck = fsFileSelect.bEnforceExistenceCheck;
            fileSelectParameters.bEnforceExtensionMatch = fsFileSelect.bEnforceExtensionMatch;

            fileSelectParameters.bShowNewFolderButton = fsFileSelect.bShowNewFolderButton;

            if (fileSelectParameters.strExtension.Length != 0)
            {
                // Drops the leading "*" of the pattern. For example, "*.M" becomes ".M", which is
                // the form the extension comparisons expect.
                fileSelectParameters.strExtension = fileSelectParameters.strExtension.Substring(1);
            }

            fileSelectParameters.strExtension = fileSelectParameters.strExtension.ToUpper();  // match old code - copy to upper

            fileSelectParameters.strInitPathVarValue = fsFileSelect.strPath;
            fileSelectParameters.strInitFileVarValue = fsFileSelect.strName;

            fileSelectParameters.formParent = fsFileSelect.windowParent;

            fileSelectParameters.strHelpPathName = fsFileSelect.strHelpFilePath;

            // Saved before the dialog runs so the directory can be restored after it, whatever the
            // dialog changed.
            string strPathPreserve = System.IO.Directory.GetCurrentDirectory();

            fileSelectParameters.bNeedPostProcessing = true;

            DoSelectFile(cp, fileSelectParameters);

            // put current directory back where we started.
            System.IO.Directory.SetCurrentDirectory(strPathPreserve);

            fsFileSelect.bCancel = !(fileSelectParameters.usOK);

            if (fileSelectParameters.usOK)
            { // set output path outputs.
                // Only the plain file dialog clears bNeedPostProcessing, because it fills in
                // strFinalPath and strFinalFile itself. The other paths supply only
                // strPathSelected, which is split here.
                if (fileSelectParameters.bNeedPostProcessing)
                {
                    GetOutputPathAndName(fileSelectParameters.strPathSelected, out fileSelectParameters.strFinalPath, out fileSelectParameters.strFinalFile);
                }
                fsFileSelect.strPath = fileSelectParameters.strFinalPath;
                fsFileSelect.strName = fileSelectParameters.strFinalFile;
            }
        }

        /// <summary>
        /// Without navigation, a name-entry dialog is used and fSelectDir is ignored. With
        /// navigation, the choice between a folder and a file decides which browser is shown.
        /// </summary>
        private static void DoSelectFile(Agilent.MassSpectrometry.CommandProcessor cp, CORECP_SELECTFILE_PARAMS corecpSelectFileParams)
        {
            if (!corecpSelectFileParams.fShowNavigation)
            {
                SelectFileWithoutList(cp, corecpSelectFileParams);  // when not fNavigation, ignore fSelectionDir
                return;
            }

            if (corecpSelectFileParams.fSelectDir)
            {
                SelectFolderForOpen(cp, corecpSelectFileParams);
                return;
            }

            SelectSimpleFileForOpen(corecpSelectFileParams);
            return;
        }

        private static void SelectFolderForOpen(Agilent.MassSpectrometry.CommandProcessor cp, CORECP_SELECTFILE_PARAMS corecpSelectFileParams)
        {
            string strUserExt = corecpSelectFileParams.strExtension;
            bool bDone = false;
            string strInitDir;

            GetInitDlgDir(corecpSelectFileParams, out strInitDir);
            string strOpenFile = corecpSelectFileParams.strInitFileVarValue;

            // Keeps prompting until the user cancels or picks a folder that passes the existence
            // check.
            while (!bDone)
            {
                string strOutputPath; // path name selected by user

                if (corecpSelectFileParams.bEnforceExistenceCheck)
                {
                    corecpSelectFileParams.usOK = ShellDirMain(corecpSelectFileParams, out strOutputPath, false);
                }
                else
                {
                    NameFolderDlg dlg = new NameFolderDlg(corecpSelectFileParams);
                    corecpSelectFileParams.usOK = DialogResult.OK == cp.DisplayCPDialog(dlg, true);
                    strOutputPath = corecpSelectFileParams.strNamedFile; // newly selected folder name / validation is assumbed to have taken place in the dialog.
                }

                if (corecpSelectFileParams.usOK)
                {
                    // test folder selected exists
                    // if it does not stay in the loop
                    // if it does exit the loop
                    bDone = true;

                    corecpSelectFileParams.strPathSelected = strOutputPath;

                    if (bDone && corecpSelectFileParams.bEnforceExistenceCheck)
                    {
                        bDone = System.IO.Directory.Exists(corecpSelectFileParams.strPathSelected);
                        if (!bDone)
                        {
                            // strOutputPath is reused here to hold the error text that the message
                            // box below shows.
                            strOutputPath = string.Format(Properties.Resources.ERR_NO_FILE, corecpSelectFileParams.strPathSelected);
                        }
                    }

                    if (!bDone)
                    {
                        System.Windows.Forms.MessageBox.Show(corecpSelectFileParams.formParent, strOutputPath, corecpSelectFileParams.strTitle,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    bDone = true;
                }
            }
        }

        /// <summary>
        /// The folder browser cannot filter by extension, so the extension of the chosen folder
        /// name is checked after selection. A wrong extension reopens the browser. Returns false on
        /// cancel, in which case strOutputPath stays null.
        /// </summary>
        private static bool ShellDirMain(CORECP_SELECTFILE_PARAMS corecpSelectFileParams, out string strOutputPath, bool bAnyExtensionIsOk)
        {
            /*	Here we have to check the extension of the returned folder name
                because we can't give the folder browser a custom filter.	*/

            bool bSuccess = false;
            strOutputPath = null;


            string selectedPath;
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();

            folderBrowser.ShowNewFolderButton = corecpSelectFileParams.bShowNewFolderButton;

            if (!corecpSelectFileParams.cp.TryGetString("browseroot", out selectedPath))
            {
                selectedPath = null;
            }

            // When browseroot is set, only the root changes to MyComputer. Its value is not used
            // as the starting folder.
            if (!String.IsNullOrEmpty(selectedPath))
            {
                folderBrowser.RootFolder = Environment.SpecialFolder.MyComputer;
            }
            else
            {
                folderBrowser.RootFolder = Environment.SpecialFolder.Desktop;
            }

            folderBrowser.Description = corecpSelectFileParams.strTitle;
            folderBrowser.SelectedPath = System.IO.Path.Combine(corecpSelectFileParams.strInitPathVarValue, corecpSelectFileParams.strInitFileVarValue);

            while (true)
            {
                System.Windows.Forms.DialogResult result = ShowScrolledFolderBrowser(corecpSelectFileParams.cp, folderBrowser);

                if (result != System.Windows.Forms.DialogResult.OK)
                {
                    break;
                }

                string newExt = System.IO.Path.GetExtension(folderBrowser.SelectedPath);
                // An extension of ".*" accepts any folder. The comparisons ignore case, so ".m"
                // matches ".M".
                bool isAll = String.Compare(corecpSelectFileParams.strExtension, ".*", true) == 0;

                if ((bAnyExtensionIsOk || isAll) || String.Compare(newExt, corecpSelectFileParams.strExtension, true) == 0)
                {
                    strOutputPath = folderBrowser.SelectedPath;
                    bSuccess = true;
                    break;
                }
                else
                {
                    if (String.IsNullOrEmpty(corecpSelectFileParams.strExtension))
                    {
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.IDS_SELECT_FOLDER_WITHOUT_EXTENSION);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.IDS_SELECT_FOLDER_WITH_EXTENSION, corecpSelectFileParams.strExtension));
                    }
                }
            }

            return bSuccess;
        }

        public static DialogResult ShowScrolledFolderBrowser(
            Agilent.MassSpectrometry.CommandProcessor commandProcessor,
            FolderBrowserDialog dlg,
            System.Windows.Forms.IWin32Window parent = null)
        {
            // A timer starts 200 ms after the dialog opens and ticks every 100 ms, scrolling the
            // preselected folder into view while the modal dialog is up. Disposing the timer stops
            // the ticks once the dialog closes.
            DialogResult dlgResult = DialogResult.Cancel;

            FolderBrowserTimerState state = new FolderBrowserTimerState();
            using (System.Threading.Timer folderBrowserTimer = new System.Threading.Timer(FolderBrowserTimerTick,
                state, 200, 100))
            {
                dlgResult = commandProcessor.DisplayCPDialog((CommonDialog) dlg);
            }

            return dlgResult;
        }

        private static void SelectSimpleFileForOpen(CORECP_SELECTFILE_PARAMS corecpSelectFileParams)
        {
            string strFilterString;
            string strInitDir = string.Empty;
            string strTitle = string.Empty;
            string strOpenFile = string.Empty;

            while (true)
            { // Set flags for the standard select file dialog. Only standard(named) parameter
              // "fileSelect.fSelectDir" has value (pattern) affect, since it's false.
                System.Windows.Forms.FileDialog dlgFS;

                if (corecpSelectFileParams.bSaveFileDialog)
                {
                    dlgFS = new System.Windows.Forms.SaveFileDialog();
                }
                else
                {
                    dlgFS = new System.Windows.Forms.OpenFileDialog();
                }

                string strUserExt = corecpSelectFileParams.strExtension;

                ConstructFilterString(corecpSelectFileParams.bEnforceExtensionMatch, strUserExt, out strFilterString);
                dlgFS.Filter = strFilterString;
                dlgFS.FilterIndex = 1;

                string strCorecpInitValue = corecpSelectFileParams.strInitFileVarValue;

                // When the initial name is the wildcard and a filter exists, the filename box is
                // left empty instead of showing "*.*".
                if (0 == String.Compare(strCorecpInitValue, "*.*") && (dlgFS.Filter != null && dlgFS.Filter != string.Empty))
                {
                    dlgFS.FileName = strTitle;
                }
                else
                {
                    dlgFS.FileName = strCorecpInitValue;
                }

                dlgFS.Title = strOpenFile;

                GetInitDlgDir(corecpSelectFileParams, out strInitDir);
                dlgFS.InitialDirectory = strInitDir;
                // This overwrites the title set a few lines above, so only strTitle takes effect.
                dlgFS.Title = corecpSelectFileParams.strTitle;

                dlgFS.CheckPathExists = true;

                if (corecpSelectFileParams.bEnforceExistenceCheck)
                {
                    dlgFS.CheckFileExists = true;
                }
                else
                {
                    dlgFS.CheckFileExists = false;
                }

                if (corecpSelectFileParams.bEnforceExtensionMatch)
                {
                    if (null != corecpSelectFileParams.strExtension)
                    {
                        // Drops the leading '.', because DefaultExt is given without the dot.
                        dlgFS.DefaultExt = corecpSelectFileParams.strExtension.Substring(1);
                    }
                }
                else
                {
                    dlgFS.DefaultExt = null;
                }

                dlgFS.Tag = 0;

                // now show the dialog and see what the user says.
                System.Windows.Forms.DialogResult dlgResult = corecpSelectFileParams.cp.DisplayCPDialog(dlgFS);
                corecpSelectFileParams.usOK = (System.Windows.Forms.DialogResult.OK == dlgResult); // equal to OK?

                if (!corecpSelectFileParams.usOK) // dialog is not OK, no possiblity of success, return 
                {
                    break; // abort
                }

                // The dialog has produced the final path and name, so FileSelectDlg must not split
                // them again.
                corecpSelectFileParams.bNeedPostProcessing = false;

                // full path
                string fullPath = System.IO.Path.GetFullPath(dlgFS.FileName);
                corecpSelectFileParams.strFinalPath = System.IO.Path.GetDirectoryName(fullPath) + System.IO.Path.DirectorySeparatorChar;
                corecpSelectFileParams.strFinalFile = System.IO.Path.GetFileName(dlgFS.FileName);

                // if dialog is OK and doesn't end with required extension then put up an ERR dlg and cycle
                // back into the dialog while loop.

                if (!(corecpSelectFileParams.bEnforceExtensionMatch
                      && !corecpSelectFileParams.strFinalFile.EndsWith(corecpSelectFileParams.strExtension, StringComparison.CurrentCultureIgnoreCase)))
                {
                    break; // success
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(
                        string.Format(Properties.Resources.ERR_CP_FILE_EXTENSION_MUST_BE, corecpSelectFileParams.strExtension),
                        corecpSelectFileParams.strFinalFile);
                }
            }

            return;
        }

        /// <summary>
        /// Returns the initial path with one trailing separator removed. When that would leave a
        /// bare drive such as "C:", the original value is kept, so "C:\" stays "C:\".
        /// </summary>
        private static void GetInitDlgDir(CORECP_SELECTFILE_PARAMS refSfParms, out string strInitDir)
        {
            strInitDir = string.Empty;

            if (0 != refSfParms.strInitPathVarValue.Length)
            {
                strInitDir = refSfParms.strInitPathVarValue;

                int i = strInitDir.Length;
                if (i > 0)
                {
                    // don't allow trailing backslash!  will be taken as a filename probably.
                    if (strInitDir[i - 1] == System.IO.Path.DirectorySeparatorChar)
                    {
                        strInitDir = strInitDir.Substring(0, i - 1);
                        --i;
                    }

                    if (strInitDir.Length != 0)  // test length since real length might be only 1.
                    {
                        // don't allow trailing colon!  will be taken as a directory error.
                        if (':' == strInitDir[i - 1])
                        {
                            strInitDir = refSfParms.strInitPathVarValue;
                        }
                    }
                }
            }
        }

        private static void ConstructFilterString(bool usEnforceExtensionMatch, string strUserExt, out string strFilterStringOutput)
        {
            // An empty extension or ".*" gives only the all-files filter. Otherwise the custom
            // type comes first, and the all-files entry is added only when the match is not
            // enforced.
            if (0 == strUserExt.Length || 0 == String.Compare(strUserExt, ".*"))
            {
                strFilterStringOutput = String.Format("{0} (*.*)|*.*", Properties.Resources.IDS_ALL_FILES);
                return;
            }

            if (!usEnforceExtensionMatch)
            {
                strFilterStringOutput = String.Format("{0} (*{1})|*{1}|{2} (*.*)|*.*", Properties.Resources.IDS_CUSTOM_FILETYPE, strUserExt, Properties.Resources.IDS_ALL_FILES);
                return;
            }

            strFilterStringOutput = String.Format("{0} (*{1})|*{1}", Properties.Resources.IDS_CUSTOM_FILETYPE, strUserExt);
            return;
        }

        /// <summary>
        /// note that this method is indirectly called from both CoreCP_Command_LoadMethod
        /// and CoreCP_Command_SaveMethod
        /// </summary>
        private static void SelectFileWithoutList(
                Agilent.MassSpectrometry.CommandProcessor cp,
                CORECP_SELECTFILE_PARAMS corecpSelectFileParams)
        {
            NameFileDlg dlg = new NameFileDlg(corecpSelectFileParams.cp, corecpSelectFileParams.strHelpPathName);

            GetInitDlgDir(corecpSelectFileParams, out corecpSelectFileParams.strCurrDir);

            dlg.m_strFileName = corecpSelectFileParams.strInitFileVarValue;
            dlg.m_strFolderName = corecpSelectFileParams.strInitPathVarValue;
            dlg.HelpPathName = corecpSelectFileParams.strHelpPathName;
            dlg.m_strTitle = corecpSelectFileParams.strTitle;

            corecpSelectFileParams.usOK = (DialogResult.OK == cp.DisplayCPDialog(dlg, true));

            if (corecpSelectFileParams.usOK)
            {
                corecpSelectFileParams.strNamedFile = dlg.m_strFileName;

                // A name holding a separator or a colon is taken as a full path. Otherwise it is
                // combined with the initial directory.
                if (HasPathChars(corecpSelectFileParams.strNamedFile))
                {
                    corecpSelectFileParams.strPathSelected = corecpSelectFileParams.strNamedFile;
                }
                else
                {
                    corecpSelectFileParams.strPathSelected = System.IO.Path.Combine(corecpSelectFileParams.strCurrDir, corecpSelectFileParams.strNamedFile);
                }

                FixExtension(corecpSelectFileParams);
            }

            // finished
        }

        /// <summary>
        /// returns true if there are backslashes or colons in strPathToCheck, otherwise false
        /// we don't really expect any colons without backslashes, but we check both just for safety.
        /// </summary>
        private static bool HasPathChars(string strPathToCheck)
        {
            if (-1 == strPathToCheck.IndexOf(":") && -1 == strPathToCheck.IndexOf(System.IO.Path.DirectorySeparatorChar))
            {
                return false;
            }

            return true;
        }

        private static void FixExtension(CORECP_SELECTFILE_PARAMS corecpSelectFileParams)
        {
            if (!corecpSelectFileParams.bEnforceExtensionMatch)
            {
                return; // match old behavior in all cases: if flag is false, we don't look for an added file extension. 
            }

            int iExtensionLength = corecpSelectFileParams.strExtension.Length;

            // An extension of length 0 or 1 (such as ".") is never appended.
            if (2 > iExtensionLength)
            {
                return; // if flag is true, but the extension is '.', no need to try to append the extension.
            }

            string strUserExtension = corecpSelectFileParams.strExtension;
            int iNamedFileLength = corecpSelectFileParams.strNamedFile.Length;

            // A name shorter than the extension is compared whole, so it never matches and gets
            // the extension appended. For example, "A" with ".M" becomes "A.M".
            string strTail = (iNamedFileLength >= iExtensionLength)
                ? corecpSelectFileParams.strNamedFile.Substring(iNamedFileLength - iExtensionLength)
                : corecpSelectFileParams.strNamedFile;
            if (0 != String.Compare(strUserExtension, strTail, true))
            { // if the extension is not there, add it.
                corecpSelectFileParams.strPathSelected += strUserExtension;
            }
        }

        /// <summary>
        /// Timer callback used while the folder browser is shown: the folder browser does not scroll
        /// its selected folder into view by itself.  This finds the browse dialog's tree view, gets the
        /// selected item and makes it visible.  It retries on each tick until it succeeds or runs out of retries.
        /// </summary>
        /// <param name="state"></param>
        private static void FolderBrowserTimerTick(object state)
        {
            FolderBrowserTimerState folderBrowserState = state as FolderBrowserTimerState;

            // Each tick uses up one retry. A successful scroll sets the count to 0, so later ticks
            // do nothing.
            if (folderBrowserState.retries > 0)
            {
                --folderBrowserState.retries;
                IntPtr hwnd_BrowseForFolder = FindWindow(null, Properties.Resources.IDS_CPEX_BROWSE_FOR_FOLDER);
                if (hwnd_BrowseForFolder != IntPtr.Zero)
                {
                    IntPtr temp = GetDlgItem(hwnd_BrowseForFolder, 0);
                    if (temp != IntPtr.Zero)
                    {
                        IntPtr tempItem = GetDlgItem(temp, _dlgItemTreeView);
                        if (tempItem != IntPtr.Zero)
                        {
                            // TVM_GETNEXTITEM with TVGN_CARET: the selected item
                            IntPtr rootItem = SendMessage(tempItem, 0x110A, new IntPtr(9), IntPtr.Zero);
                            if (rootItem != IntPtr.Zero)
                            {
                                // TVM_ENSUREVISIBLE
                                SendMessage(tempItem, 0x1114, IntPtr.Zero, rootItem);
                                folderBrowserState.retries = 0;  // exit after first successful window find.
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits a selected path into a directory with a trailing separator and a name. For a root
        /// such as "C:\", GetDirectoryName returns null, so the root itself becomes the path and
        /// the name is empty.
        /// </summary>
        private static void GetOutputPathAndName(string strPath, out string strFinalPath, out string strFinalFile)
        {
            strFinalPath = System.IO.Path.GetDirectoryName(strPath);
            if (String.IsNullOrEmpty(strFinalPath))
            {
                strFinalPath = System.IO.Path.GetPathRoot(strPath);
            }
            else
            {
                if (!strFinalPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    strFinalPath += System.IO.Path.DirectorySeparatorChar;
                }
            }

            strFinalFile = System.IO.Path.GetFileName(strPath);

            // Clears the name if it equals the path or contains it. This keeps a combined path out
            // of the file field.
            if ((0 == String.Compare(strFinalFile, strFinalPath, true)) ||
                (-1 != (strFinalFile).IndexOf(strFinalPath)))	// ensure we do not have PATH\FILE in this field
            {
                strFinalFile = string.Empty;
            }
        }

        public static void corecp_command_mdiarrange(Agilent.MassSpectrometry.MSDChem.CCpClient cpClient, Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args)
        {
            cpClient.CP.ClientMainWindow.LayoutMdi(System.Windows.Forms.MdiLayout.ArrangeIcons);
        }

        public static void corecp_command_mdicascade(Agilent.MassSpectrometry.MSDChem.CCpClient cpClient, Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args)
        {
            cpClient.CP.ClientMainWindow.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
        }

        public static void corecp_command_mditile(Agilent.MassSpectrometry.MSDChem.CCpClient cpClient, Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args)
        {
            CommandProcessorEx cpModule = cpClient.DORMEREXModule as CommandProcessorEx;
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;
            // An omitted parameter means 0 (horizontal). The value is rounded, so 0.6 gives 1.
            short type = (short)Math.Round(Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS.CP_PARAM(args, 1) != null ? Agilent.MassSpectrometry.MSDChem.OBJ_SCALAR.CP_SCALARPARAM(args, 1) : 0.0);
            cpModule.corecp_command_mditile(cp, type);
        }

        private void corecp_command_mditile(Agilent.MassSpectrometry.CommandProcessor cp, short type)
        {
            System.Windows.Forms.Form form = cp.ClientMainWindow;
            MDITile(form, type);
        }

        /// <summary>
        /// Helper function might need to invoke form if running in another thread 
        /// otherwise invalid Cross Thread exception is thrown
        /// </summary>
        /// <param name="form"></param>
        /// <param name="type"></param>
        private void MDITile(System.Windows.Forms.Form form, short type)
        {
            // LayoutMdi must run on the UI thread. From any other thread the call is re-posted
            // asynchronously and returns before the layout happens.
            if (form.InvokeRequired)
            {
                form.BeginInvoke(new MDITileDelegate(MDITile), form, type);
                return;
            }

            // Any type other than 0 or 1 does nothing.
            if (type == 0) // tile horizontally
            {
                form.LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
            }
            else if (type == 1)
            {  // tile vertically
                form.LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
            }
        }

        public static void corecp_command_menubeg(Agilent.MassSpectrometry.MSDChem.CCpClient cpClient, Agilent.MassSpectrometry.MSDChem.OBJ_BASECLASS[] args)
        {
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;
            CommandProcessorEx cpModule = cpClient.DORMEREXModule as CommandProcessorEx;
            cpModule.corecp_command_menubeg(cp);
        }

        private void corecp_command_menubeg(Agilent.MassSpectrometry.CommandProcessor cp)
        {
            // Only allowed while a macro is running, because it starts a menu definition that
            // later macro commands build on.
            if (!cp.IsMacroRunning())
            {
                throw new Agilent.MassSpectrometry.CommandProcessorException("ERR_CP_MACRO_ONLY",
                    Properties.Resources.ERR_CP_MACRO_ONLY);
            }

            // Starting a new definition discards any unfinished one, so its tree is disposed and
            // not leaked.
            if (null != m_pTempTree)
            {
                mnu_FreeMenu(m_pTempTree);
                m_pTempTree = null;
            }

            m_pTempTree = mnu_CreateMenu();
            m_LastRootNodeId = null; // NULL is better than some number which could actually have been 
                                     // a handle in the past and may be valid in the future.
            m_LastNodeId = null;

            // finished
        }

        static Tree<MNU_MENU_NODE> mnu_CreateMenu()
        {
            return new Tree<MNU_MENU_NODE>();
        }

        static void mnu_FreeMenu(Tree<MNU_MENU_NODE> menuTree)
        {
            menuTree.Dispose();
            // Setting the parameter to null has no effect on the caller. Callers must clear their
            // own reference, as corecp_command_menubeg does.
            menuTree = null;
        }

        #endregion  Functions Being Ported to C#.NET from corecp.cpp
    }
}
