#pragma warning disable 1591

namespace DORMEREX {
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Agilent.MassSpectrometry;
    using Agilent.MassSpectrometry.MSDChem;
    using global::CommandProcessorEx;
    using global::CommandProcessorEx.Properties;

    public partial class CommandProcessorEx : IDisposable {
        #region Common methods
        /// <summary>
        /// Shows an open dialog starting in the program folder (_EXEPATH$) and requires the chosen
        /// file to exist. Returns false with an empty name on cancel.
        /// </summary>
        static bool GetMacroFilename(CommandProcessor cp, string title, string filter, string defaultFileExtension, out string strSelectedMacroFileName) {
            var cd = new System.Windows.Forms.OpenFileDialog();
            strSelectedMacroFileName = string.Empty;
            // Set Filter
            if (defaultFileExtension.Length > 0) {
                cd.DefaultExt = defaultFileExtension;
            }
            cd.FileName = strSelectedMacroFileName;
            cd.Filter = filter;
            cd.Title = title;
            string strExePath;
            cp.GetString("_EXEPATH$", out strExePath);
            cd.InitialDirectory = strExePath;
            cd.ValidateNames = true;
            cd.CheckFileExists = true;
            cd.ShowReadOnly = false;
            var cdRtn = cp.DisplayCPDialog(cd);
            if (System.Windows.Forms.DialogResult.OK == cdRtn) {
                strSelectedMacroFileName = cd.FileName;
                return true;
            } else {
                return false;
            }
        }
        #endregion Common methods

        #region Command Processor Commands
        public static void corecp_command_putproperty(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            var cp = cpClient.CP;
            // Verify that there are the right number of params
            for (UInt16 i = 1; i <= 3; i++) {
                if (null == OBJ_BASECLASS.CP_PARAM(args, i)) {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, i)); // Required Param Not Supplied
                }
            }
            // Get the parameters
            string strP1 = OBJ_STRING.CP_STRINGPARAM(args, 1);
            string strP2 = OBJ_STRING.CP_STRINGPARAM(args, 2);
            string strP3 = OBJ_STRING.CP_STRINGPARAM(args, 3);
            // Call the real function
            dormerexModule.corecp_command_putproperty(cp, strP1, strP2, strP3);
        }
        void corecp_command_putproperty(CommandProcessor cp, string p1, string p2, string p3) {
            OBJ_BASECLASS obj1;
            if (!cp.GetObject(p1, out obj1)) {
                throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", string.Format(Resources.ERR_CP_UNDEFINED_SYMBOL, p1));
            }

            var objPropertied = obj1 as ICPObjPropertySupport;
            if (null == objPropertied) { // Object does not support properties
                return;
            }
            OBJ_BASECLASS obj3;
            // If the third argument is not a defined object, nothing is set and no error is
            // raised; the same holds for objects without property support.
            if (cp.GetObject(p3, out obj3)) { // third parameter is an object
                // Ex: putproperty listview item_selected s3
                objPropertied.OBJOP_PUTPROPERTY(p2, obj3);
            }
        }
        public static void corecp_command_rename(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            var cp = cpClient.CP;
            // Get the parameters
            string strP1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty);
            string strP2 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, string.Empty);
            string strP3 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 3, string.Empty);
            // Call the real function
            dormerexModule.corecp_command_rename(cp, strP1, strP2, strP3);
        }
        void corecp_command_rename(CommandProcessor cp, string p1, string p2, string p3) {
            // move or rename a file
            // P1 = old filename
            // P2 = new filename
            // P3 = DONTASK, deletes the target file first if it already exists

            if (FullComplianceMode()) {
                if (!cp.IsMacroRunning()) {
                    // This command can only be used in a macro, not RE-MACRo
                    throw new CommandProcessorException("ERR_CP_MACRO_ONLY", Resources.ERR_CP_MACRO_ONLY);
                }
            }
            string oldFile = p1;
            bool bEx = false;
            // An empty old name is rejected before Path.GetFullPath, which would throw on an empty
            // string.
            if (oldFile.Length == 0) {
                bEx = true;
            } else {
                oldFile = Path.GetFullPath(oldFile);
                bEx = oldFile.Length == 0;
            }

            if (bEx) {
                throw new CommandProcessorException("ERR_CP_MUST_GIVE_FILENAME", Resources.ERR_CP_MUST_GIVE_FILENAME); // The path was not specified
            }

            string newFile = p2;
            string strOldPath;
            string strNewPath;
            try {
                strOldPath = Path.GetDirectoryName(oldFile);
            } catch (ArgumentException ex) {
                throw new CommandProcessorException("ArgumentException", string.Format("{0}: {1}", ex.Message, oldFile));
            }
            try {
                strNewPath = Path.GetDirectoryName(newFile);
            } catch (ArgumentException ex) {
                throw new CommandProcessorException("ArgumentException", string.Format("{0}: {1}", ex.Message, newFile));
            }
            // A bare new name (no directory part) is resolved against the old file's folder. When
            // the old path has a folder, the new name is always combined with it; Path.Combine
            // returns the second argument unchanged when it is rooted, so an absolute new path
            // still wins.
            if (string.IsNullOrEmpty(strNewPath) || !string.IsNullOrEmpty(strOldPath)) {
                newFile = Path.Combine(strOldPath, newFile);
            }
            bEx = false;
            if (newFile.Length == 0) {
                bEx = true;
            } else {
                // p1 and p2 should be files, not directories
                try {
                    // An unparsable new path is turned into an empty string so it is reported as a
                    // missing filename rather than raw framework exception text.
                    newFile = Path.GetFullPath(newFile);
                } catch {
                    newFile = string.Empty;
                }
                bEx = newFile.Length == 0;
            }

            if (bEx) {
                throw new CommandProcessorException("ERR_CP_MUST_GIVE_FILENAME", Resources.ERR_CP_MUST_GIVE_FILENAME); // The path was not specified
            }

            string bAskToDelParam = p3;
            bool bAskToDel = true;
            string strArg = "DONTASK";
            if (bAskToDelParam.Length > 0) {
                if (0 == string.Compare(strArg, bAskToDelParam, true)) {
                    bAskToDel = false;
                }
            }
            // The target is deleted only when DONTASK was given and both files exist. Without
            // DONTASK an existing target is left, File.Move then fails with IOException, and the
            // error below is reported.
            if (File.Exists(oldFile) && File.Exists(newFile) && !bAskToDel) {
                // if the file that already exist
                try {
                    File.Delete(newFile);
                } catch (IOException exIO) {
                    ReportFileDeleteError(cp, exIO.Message, oldFile);
                }
            }

            try {
                if (File.Exists(oldFile)) {
                    File.Move(oldFile, newFile);
                } else if (Directory.Exists(oldFile)) {
                    Directory.Move(oldFile, newFile);
                } else {
                    throw new CommandProcessorException("ERR_CP_DUP_OR_MISSING", string.Format(Resources.ERR_CP_DUP_OR_MISSING, oldFile));
                }
            } catch (IOException) {
                throw new CommandProcessorException("ERR_CP_DUP_OR_MISSING", string.Format(Resources.ERR_CP_DUP_OR_MISSING, oldFile));
            }

            string strMsg = string.Format(Resources.IDS_CP_RENAME_OK, oldFile, newFile);
            cp.PutMsg(CPMessageType.Normal, strMsg);

        }
        public static void corecp_command_rmdir(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var cp = cpClient.CP;
            // Is this executing a macro or running a RE-MACRo
            if (!cp.IsMacroRunning()) {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", Resources.ERR_CP_MACRO_ONLY);
            }
            // Get parameter
            string strPathName = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty); // Directory to remove
            bool bEx = false;
            if (strPathName.Length == 0) {
                bEx = true;
            } else {
                strPathName = Path.GetFullPath(strPathName);
                try {
                    // Directory.Delete without recursion only removes an empty folder; a non-empty
                    // or missing one raises IOException and is reported as "invalid or not empty".
                    Directory.Delete(strPathName);
                } catch (IOException) {
                    bEx = true;
                }
            }
            if (bEx) {
                throw new CommandProcessorException("ERR_CP_INVALID_OR_NOT_MT", string.Format(Resources.ERR_CP_INVALID_OR_NOT_MT, strPathName)); // The directory did not exist or was not MT
            }

            string strMsg = string.Format(Resources.IDS_CP_DIR_GONE, strPathName);
            cp.PutMsg(CPMessageType.Normal, strMsg);

        }
        public static void corecp_command_savemethpanel(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            var cp = cpClient.CP;
            // Get the parameters
            string strP1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty);
            // Call the real function
            dormerexModule.corecp_command_savemethpanel(cp, strP1);
        }
        void corecp_command_savemethpanel(CommandProcessor cp, string strP1) {
            // Sets _SAVEMETH$ and _BUTTON

            FS_FILE_SELECT fsFileSelect = new FS_FILE_SELECT();
            string strPath;
            cp.GetString("_METHPATH$", out strPath);
            string strFName;
            cp.GetString("_METHFILE$", out strFName);
            string strOldFilename = System.IO.Path.Combine(strPath, strFName);
            fsFileSelect.strPath = strP1;

            // An empty first argument means ask the user; otherwise the given path is only
            // checked, with no dialog.
            if (0 == fsFileSelect.strPath.Length) {
                strPath = Path.GetDirectoryName(strOldFilename);
                strFName = Path.GetFileName(strOldFilename);
                // If there is no path, show Save Panel asking user to give us a path/filename for the method file
                string strSaveMethDlgHelpURL = ConstructHelpPageFromBaseFileName(cp, "MD_Save_method_as.htm");
                // Loops until the user cancels or supplies a name with a blank or .M extension; in
                // full compliance mode it also loops while the name matches an existing method
                // folder.
                while (true) // forever loop until user cancels or gives us a filename that doesn't exist
                {
                    // Re-read on every pass so a compliance mode change between attempts takes
                    // effect.
                    bool fRequireFileNotExistCheck = FullComplianceMode();

                    using (var sfd = new SaveMethDlg(cp, strPath, strFName, strSaveMethDlgHelpURL)) {
                        var rtn = cp.DisplayCPDialog(sfd, true);
                        fsFileSelect.bCancel = DialogResult.Cancel == rtn;
                        if (!fsFileSelect.bCancel) {
                            // user did not cancel, get the filename the user gave us
                            fsFileSelect.strPath = sfd.MethPath;
                            // A trailing separator is added so the later file/directory checks and
                            // joins see a folder path.
                            if (!fsFileSelect.strPath.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                                fsFileSelect.strPath += Path.DirectorySeparatorChar.ToString();
                            }
                            fsFileSelect.strName = sfd.MethFile;
                            // Verify that method file has .m extension (case insensitive)
                            string strCurMethFile = Path.Combine(fsFileSelect.strPath, fsFileSelect.strName);
                            string strExt = Path.GetExtension(strCurMethFile);

                            // Compared upper-cased, so ".m" and ".M" are both accepted; an empty
                            // extension is accepted and gets ".M" added after the loop.
                            if (string.Empty != strExt && !(strExt.ToUpper().Equals(".M"))) {
                                // if they gave us a different extension, tell the user the extension needs to be .M or leave it blank
                                MessageBox.Show(string.Format(Resources.ERR_CP_BAD_PATH, strCurMethFile));
                                continue;
                            }
                        }
                    }
                    // This code is only executed in Full Compliance
                    if (fRequireFileNotExistCheck && !fsFileSelect.bCancel && Directory.Exists(Path.Combine(fsFileSelect.strPath, fsFileSelect.strName))) {
                        MessageBox.Show(Resources.ERR_CP_OVERWRITE_FORBIDDEN, Resources.IDS_SAVE_METHOD_AS, MessageBoxButtons.OK);
                    } else {
                        break;
                    }
                }

            } else { // Verify the path exists (note this only used when invoking the command from different client)
                VerifyMethod(cp, fsFileSelect);
            }
            if (!fsFileSelect.bCancel) {
                string newFile = Path.Combine(fsFileSelect.strPath, fsFileSelect.strName);
                string strExt = Path.GetExtension(newFile);
                if (string.Empty == strExt) { // No extension, supply method extension
                    // Example: "Test" becomes "Test.M".
                    newFile += ".M"; // Add it
                } else if (!(strExt.ToUpper().Equals(".M"))) {
                    throw new CommandProcessorException("ERR_CP_BAD_PATH", string.Format(Resources.ERR_CP_BAD_PATH, newFile));
                }
                if (Directory.Exists(newFile)) { // Need a path name
                    newFile = Path.GetFullPath(newFile);
                }
                // _BUTTON is 1 if the new method is the current one, 2 if it differs, 3 if its
                // folder does not exist; 0 means cancelled.
                cp.SetScalar("_BUTTON", SameAsCurMeth(cp, newFile, strOldFilename));
                cp.SetString("_SAVEMETH$", newFile);
            } else {
                cp.SetScalar("_BUTTON", 0);
            }

        }
        static double SameAsCurMeth(CommandProcessor cp, string strMethNew, string strMethInit) {
            // Determine if the current and new method paths are the same
            try {
                // Resolving through SetCurrentDirectory makes the OS canonicalize the path
                // (relative parts, casing, trailing separators). A method is a directory here, so
                // a missing one lands in the catch and yields 3. This changes the process-wide
                // current directory as a side effect.
                Directory.SetCurrentDirectory(strMethNew);
            } catch (DirectoryNotFoundException) {
                return 3; // The path given for the new method did not exist
            } catch (ArgumentException) {
                return 3; // The user used wild card characters in the user file path
            }
            strMethNew = Directory.GetCurrentDirectory();

            // The original method path is not guarded; if it no longer exists this throws to the
            // caller instead of returning a code.
            Directory.SetCurrentDirectory(strMethInit);
            strMethInit = Directory.GetCurrentDirectory();
            // Case-insensitive comparison of the two directories after the OS has normalized them,
            // so "C:\Meth\A.M" and "c:\meth\a.m\" compare equal. Returns 1 for the same method, 2
            // for a different one, 3 when the new path cannot be entered.
            if (0 == string.Compare(strMethInit, strMethNew, true)) {
                return 1; // Path to new method is same as the original
            } else {
                return 2; // Path to new method was different from original
            }
        }
        public static void corecp_command_selectfile(CCpClient cpClient, OBJ_BASECLASS[] args) {
            FS_FILE_SELECT fsFileSelect = new FS_FILE_SELECT();
            var cp = cpClient.CP;
            // This function gets a file name from the user via either a direct call to the Open common dialog
            // or the Navigation Control

            OBJ_BASECLASS param1 = OBJ_BASECLASS.CP_PARAM(args, 1);
            if (null == param1) { // Required Param Not Supplied
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 1));
            }
            // The mode is rounded to the nearest integer, so 1.4 selects mode 1 and 1.6 selects
            // mode 2; only 0 to 4 are accepted.
            short nFlag = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1)); // get P1
            switch (nFlag) {
                case 0: // OFN, don't show nav control
                    fsFileSelect.fShowNavigation = false;
                    fsFileSelect.bSelectDir = false;
                    fsFileSelect.bEnforceExistenceCheck = false;
                    break;
                case 1: // show nav control, and file must exist
                    fsFileSelect.fShowNavigation = true;
                    fsFileSelect.bSelectDir = false;
                    fsFileSelect.bEnforceExistenceCheck = true;
                    break;
                case 2: // show nav control, and path must exist
                    fsFileSelect.fShowNavigation = true;
                    fsFileSelect.bSelectDir = true;
                    fsFileSelect.bEnforceExistenceCheck = true;
                    break;
                case 3: // show nav control, filefilter 
                    fsFileSelect.fShowNavigation = true;
                    fsFileSelect.bSelectDir = false;
                    fsFileSelect.bEnforceExistenceCheck = false;
                    break;
                case 4: // show nav control, show only directories
                    fsFileSelect.fShowNavigation = true;
                    fsFileSelect.bSelectDir = true;
                    fsFileSelect.bEnforceExistenceCheck = false;
                    break;
                default:
                    throw new CommandProcessorException("ERR_CP_PARAMETER_RANGE", string.Format(Resources.ERR_CP_PARAMETER_RANGE, 1, 0, 4));
            }

            //
            // Parameter 2, strTitle
            OBJ_BASECLASS param2 = OBJ_BASECLASS.CP_PARAM(args, 2);
            if (null != param2) {
                fsFileSelect.strTitle = OBJ_STRING.CP_STRINGPARAM(args, 2);
            } else { // Use default param
                fsFileSelect.strTitle = string.Empty;
            }
            //
            // Parameter 3, strPattern
            OBJ_BASECLASS param3 = OBJ_BASECLASS.CP_PARAM(args, 3);
            if (null != param3) {
                fsFileSelect.strPattern = OBJ_STRING.CP_STRINGPARAM(args, 3);
                // The pattern must start with "*." and have at least two characters, e.g. "*.txt";
                // "txt" or ".txt" are rejected.
                if ((2 > fsFileSelect.strPattern.Length) || (0 != fsFileSelect.strPattern.IndexOf('*')) || (1 != fsFileSelect.strPattern.IndexOf('.'))) {
                    throw new CommandProcessorException("ERR_CP_MUST_BE_STARDOT", Resources.ERR_CP_MUST_BE_STARDOT);     // "Pattern argument must be *.extension"
                }
                // "*.*" turns extension enforcement off; any other valid pattern turns it on.
                fsFileSelect.bEnforceExtensionMatch = 0 != fsFileSelect.strPattern.CompareTo("*.*");
            } else { // Use default param
                fsFileSelect.strPattern = "*.*";
                fsFileSelect.bEnforceExtensionMatch = false;
            }
            // Parameter 4
            string strNamePath;
            OBJ_BASECLASS param4 = OBJ_BASECLASS.CP_PARAM(args, 4);
            if (null == param4) {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 4));
            } else {
                strNamePath = OBJ_STRING.CP_STRINGPARAM(args, 4);
            }
            // Parameter 5
            string strPathName;
            OBJ_BASECLASS param5 = OBJ_BASECLASS.CP_PARAM(args, 5);
            if (null == param5) {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 5));
            } else {
                strPathName = OBJ_STRING.CP_STRINGPARAM(args, 5);
            }
            // Parameter 6
            string strStat;
            OBJ_BASECLASS param6 = OBJ_BASECLASS.CP_PARAM(args, 6);
            if (null == param6) {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 6));
            } else {
                strStat = OBJ_STRING.CP_STRINGPARAM(args, 6);
            }
            // Parameter 7 - HelpContextID
            OBJ_BASECLASS param7 = OBJ_BASECLASS.CP_PARAM(args, 7);
            if (null != param7) {
                int nHelp = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 7));
                fsFileSelect.strHelpFilePath = ConstructHelpPageFromContextIdentifier(cp, nHelp);
            } else {
                fsFileSelect.strHelpFilePath = ConstructHelpPageFromBaseFileName(cp, "index.htm");
            }
            // Parameter 8 - optional help file name to use
            OBJ_BASECLASS param8 = OBJ_BASECLASS.CP_PARAM(args, 8);
            if (null != param8) {
                string strHelpFileMade = OBJ_STRING.CP_STRINGPARAM(args, 8);
                if (!string.IsNullOrEmpty(strHelpFileMade)) {
                    // A non-empty help file name replaces the context-based help page chosen from
                    // parameter 7.
                    fsFileSelect.strHelpFilePath = System.IO.Path.Combine(GetHelpPath(cp), strHelpFileMade);
                }
            }

            // Get the current process' default directory, to assign to the File Selection
            // in case the File Path wasn't filled in.
            string strInitialDirectory = Directory.GetCurrentDirectory();
            // Parameters 4 and 5 name macro variables; when a variable is undefined the dialog
            // starts in the process's current directory with the "*.*" name.
            GetStrVarContents(cp, strNamePath, out fsFileSelect.strPath, strInitialDirectory);
            // ditto for file name
            strInitialDirectory = "*.*";
            GetStrVarContents(cp, strPathName, out fsFileSelect.strName, strInitialDirectory);

            // Call the dialog
            SelectFile(cp, fsFileSelect);

            // Put the return values back into the CP
            PutSelectFileParams(cp, fsFileSelect, strNamePath, strPathName, strStat);
        }
        static void GetStrVarContents(CommandProcessor cp, string name, out string strContents, string strDefault) {
            try {
                cp.GetString(name, out strContents);
            } catch (CommandProcessorException) {
                strContents = strDefault;
            }
        }
        static void SelectFile(CommandProcessor cp, FS_FILE_SELECT fsFileSelect) {
            // Construct default helpfile in case user didn't pass one in
            if (string.IsNullOrEmpty(fsFileSelect.strHelpFilePath)) {
                int context;
                if (fsFileSelect.fShowNavigation) {
                    // Help contexts used only when the caller gave no help page.
                    context = 5903; // select file with navigation control
                } else {
                    context = 5904; // select file with common dialog
                }
                fsFileSelect.strHelpFilePath = ConstructHelpPageFromContextIdentifier(cp, context);
            }
            // Dialog we invoke will be modal
            fsFileSelect.windowParent = cp.ClientMainWindow;
            FileSelectDlg(cp, fsFileSelect);
        }
        static void PutSelectFileParams(CommandProcessor cp, FS_FILE_SELECT fsFileSelect, string PathVarName, string FileVarName, string StatVarName) {
            short nButton;
            // On cancel only _BUTTON is set (0); the path, name and status variables keep their
            // values.
            if (fsFileSelect.bCancel) { // "if this parameter is 0, nothing will be set, except _BUTTON"
                nButton = 0;
            } else { // Tell the user whether the path and name changed
                bool fNewPath;
                CompareAndSetStr(cp, PathVarName, fsFileSelect.strPath, out fNewPath);
                bool fNewName;
                CompareAndSetStr(cp, FileVarName, fsFileSelect.strName, out fNewName);
                string strChk = fsFileSelect.strPath;
                // A name that already holds a drive path (":\") is checked on its own instead of
                // being appended to the folder.
                if (-1 == fsFileSelect.strName.IndexOf(":\\")) {
                    strChk += fsFileSelect.strName;
                }
                nButton = 0;
                if (File.Exists(strChk)) {
                    nButton = 1; // 1 = file
                }
                // A directory result overrides a file result, so the status is 0 none, 1 file, 2
                // directory.
                if (Directory.Exists(strChk)) {
                    nButton = 2; // 2 = dir
                }
                cp.SetScalar(StatVarName, nButton);
                // _BUTTON reports a change: 2 when either variable's value differed
                // (case-insensitive), 1 when both were the same.
                if (fNewPath || fNewName) {
                    nButton = 2; // <> 0, 1; changed path or filename
                } else {
                    nButton = 1; // unchanged path and filename
                }
            }
            cp.SetScalar("_BUTTON", nButton);
        }
        static void CompareAndSetStr(CommandProcessor cp, string VarName, string NewValue, out bool IsNew) {
            // Get the current variable value if it exists
            string strCurVal;
            GetStrVarContents(cp, VarName, out strCurVal, string.Empty);
            // make both values OS-independent
            FixBackSlash(ref strCurVal);
            FixBackSlash(ref NewValue);
            // Now see if they are the same
            if (0 != string.Compare(strCurVal, NewValue, true)) {
                // the paths are different...
                IsNew = true;
            } else {
                IsNew = false;
            }

            // Now put the new value to the CommandProcessor, whether it's the same value or a new one
            cp.SetString(VarName, NewValue);
        }
        static void FixBackSlash(ref string strPath) {
            // Converts '/' to the platform separator so "C:/data" and "C:\data" compare equal.
            strPath = strPath.Replace('/', Path.DirectorySeparatorChar);
        }
        public static void corecp_command_setmsdregvalue_scalar(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            var cp = cpClient.CP;

            // Verify that there are the right number of params
            // Required params for this command:
            if (null == OBJ_BASECLASS.CP_PARAM(args, 2)) {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 2)); // Required Param Not Supplied
            }
            string p2 = OBJ_STRING.CP_STRINGPARAM(args, 2);

            if (null == OBJ_BASECLASS.CP_PARAM(args, 3)) {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 3)); // Required Param Not Supplied
            }
            double p3 = OBJ_SCALAR.CP_SCALARPARAM(args, 3);

            //
            // Get the Optional Parameters
            // Optional Param default values:
            string p1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty);
            bool bP4Null = (null == OBJ_BASECLASS.CP_PARAM(args, 4));
            double p4 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 4, 0);
            // Call the real function
            dormerexModule.corecp_command_setmsdregvalue_scalar(cp, p1, p2, p3, bP4Null, p4);

        }
        void corecp_command_setmsdregvalue_scalar(CommandProcessor cp, string strParam1, string strParam2, double dParam3, bool bP4Null, double p4) {
            int nInstrumentNum;
            if (bP4Null) {
                nInstrumentNum = 0;
            } else {
                nInstrumentNum = (int)Math.Round(p4);
            }
            // Adds path and instrument number to subkey HKEY_CURRENT_USER\Software\Agilent\MSD ChemStation
            // If path is string.Empty, writes to main ChemStation registry keys

            string strPath = "HKEY_CURRENT_USER\\Software\\Agilent\\MSD ChemStation";
            // Instrument numbers of 0 or below, or an omitted fourth argument, use the main key.
            // Example: instrument 2 with subkey "Tune" gives "...\MSD ChemStation Instrument
            // 2\Tune".
            if (0 < nInstrumentNum) {
                strPath += string.Format(" Instrument {0}", nInstrumentNum);
            }
            if (strParam1.Length > 0) {
                strPath += "\\"; // Initial tree root is already established
                strPath += strParam1;
            }
            string strKey = strPath;

            try {
                // The value is rounded and stored as a DWORD; negative or too-large values cast to
                // uint without range checking in this unchecked context.
                uint nVal = (uint)Math.Round(dParam3);
                Registry.SetValue(strKey, strParam2, nVal, RegistryValueKind.DWord);
            } catch (ArgumentException) {
                throw new CommandProcessorException("ERR_CP_SET_REGISTRY_VALUE", string.Format(Resources.ERR_CP_SET_REGISTRY_VALUE, strKey));
            } catch (UnauthorizedAccessException) {
                throw new CommandProcessorException("ERR_CP_SET_REGISTRY_VALUE", string.Format(Resources.ERR_CP_SET_REGISTRY_VALUE, strKey));
            }

        }
        public static void corecp_command_setmsdregvalue_string(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            var cp = cpClient.CP;

            // Verify that there are the right number of params
            // Required params for this command:
            if (null == OBJ_BASECLASS.CP_PARAM(args, 2)) {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 2)); // Required Param Not Supplied
            }
            string p2 = OBJ_STRING.CP_STRINGPARAM(args, 2);

            if (null == OBJ_BASECLASS.CP_PARAM(args, 3)) {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 3)); // Required Param Not Supplied
            }
            string p3 = OBJ_STRING.CP_STRINGPARAM(args, 3);
            //
            // Get the Optional Parameters
            // Optional Param default values:
            string p1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty);
            bool bP4Null = (null == OBJ_BASECLASS.CP_PARAM(args, 4));
            double p4 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 4, 0);
            // Call the real function
            dormerexModule.corecp_command_setmsdregvalue_string(cp, p1, p2, p3, bP4Null, p4);

        }
        void corecp_command_setmsdregvalue_string(CommandProcessor cp, string strParam1, string strParam2, string ptParam3, bool bP4Null, double p4) {
            int nInstrumentNum;
            if (bP4Null) {
                nInstrumentNum = 0;
            } else {
                nInstrumentNum = (int)Math.Round(p4);
            }
            // Adds path and instrument number to subkey HKEY_CURRENT_USER\Software\Agilent\MSD ChemStation
            // If path is string.Empty, writes to main ChemStation registry keys

            string strPath = "HKEY_CURRENT_USER\\Software\\Agilent\\MSD ChemStation";
            if (0 < nInstrumentNum) {
                strPath += string.Format(" Instrument {0}", nInstrumentNum);
            }
            if (strParam1.Length > 0) {
                strPath += "\\"; // Initial tree root is already established
                strPath += strParam1;
            }
            string strKey = strPath;

            try {
                Registry.SetValue(strKey, strParam2, ptParam3, RegistryValueKind.String);
            } catch (ArgumentException) {
                throw new CommandProcessorException("ERR_CP_SET_REGISTRY_VALUE", string.Format(Resources.ERR_CP_SET_REGISTRY_VALUE, strKey));
            } catch (UnauthorizedAccessException) {
                throw new CommandProcessorException("ERR_CP_SET_REGISTRY_VALUE", string.Format(Resources.ERR_CP_SET_REGISTRY_VALUE, strKey));
            }

        }
        public static void corecp_command_setregvalue_scalar(CCpClient cpClient, OBJ_BASECLASS[] args) {
            var cp = cpClient.CP;
            var dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            if (null == OBJ_BASECLASS.CP_PARAM(args, 2)) {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 2)); // Required Param Not Supplied
            }
            string p2 = OBJ_STRING.CP_STRINGPARAM(args, 2);

            if (null == OBJ_BASECLASS.CP_PARAM(args, 3)) {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(Resources.ERR_CP_NULL_PARAM, 3)); // Required Param Not Supplied
            }
            double p3 = OBJ_SCALAR.CP_SCALARPARAM(args, 3);
            //
            // Get the Optional Parameters
            // Optional Param default values:
            string p1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty);
            bool bP4Null = (null == OBJ_BASECLASS.CP_PARAM(args, 4));
            double p4 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 4, 0);
            // Optional fifth parameter, rounded to an integer, defaulting to 0.
            int p5 = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 5, 0));
            // Call the real function
            dormerexModule.corecp_command_setregvalue_scalar(cp, p1, p2, p3, bP4Null, p4, p5);
        }
        #endregion Command Processor Commands
    }
}
