using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.WinForms;

using DORMEREX;
using DORMEREX.Remoting;

namespace DORMEREX
{
    using global::CommandProcessorEx;

    public partial class CommandProcessorEx : IDisposable
    {
        /// <summary>
        /// Set by the BYE command the first time it asks the main window to close, so later BYE
        /// calls on the same instance do not repeat the close request.
        /// </summary>
        private bool m_bByeAlreadyCalled;
        private string asyncExecResult;
        internal const int DIM_MAX_ELEMENTS = 98304;
        private uint m_ulWndHandleVal;
        private const int _dlgItemBrowseControl = 0;
        private const int _dlgItemTreeView = 100;
        private const int TV_FIRST = 4352;
        private const int TVM_SELECTITEM = 4363;
        private const int TVM_GETNEXTITEM = 4362;
        private const int TVM_GETITEM = 4364;
        private const int TVM_ENSUREVISIBLE = 4372;
        private const int TVGN_CARET = 9;
        private CommandProcessorMenuStrip m_oldyMoldyMenuStrip;
        private bool m_bPrintCommandUsesUTF16Unicode;
        internal const int SEC_MAX_PASSWORD_LEN = 8;
        internal const int STRDIM_MAX_ELEMENTS = 5001;
        private const string g_MHGCMSKey = "HKEY_LOCAL_MACHINE\\Software\\Agilent\\MassHunter\\WorkStation\\GCMS";
        private Dictionary<int, FindFirstFileCache> m_FindFirstCache;
        private Regex m_ttoi;
        private const string g_SelectorFunc = "_[]";
        private const string g_AssignmentFunc = "_=";
        private static Dictionary<int, string> HelpMap;
        private Dictionary<int, CPNetRemotingServerInfo> CPNetRemotingServers;
        private const double LARGE_PRINT_USING = 1e+11;
        /// <summary>
        /// Open script files keyed by their file number; CLOSE disposes entries and removes them
        /// from this table.
        /// </summary>
        private Dictionary<int, CP_OPENFILE> OpenFileList;
        private const double MINDBL = 1e-10;
        internal const int CP_UTF8 = 65001;
        internal const int CP_ACP = 0;
        private Dictionary<uint, string> m_MacroStrings;
        private const int MAX_PATH = 260;
        private const string g_NoSuchINISection = "XYZ321_NO_SECTION";
        private Tree<MNU_MENU_NODE> m_pTempTree;
        private MNU_MENU_NODE m_LastRootNodeId;
        private MNU_MENU_NODE m_LastNodeId;
        private CommandProcessorMenuStrip m_hTempBar;
        private ToolStripMenuItem m_hLastPopupMenu;
        private OBJ_MENU m_pMenuObjInUse;
        private Tree<MNU_MENU_NODE> m_pMenuTreeInUse;
        private CommandProcessorMenuStrip m_SaveClientActiveMenu;

        /// <summary>
        /// Win32 entry points declared for use elsewhere in the class; none of them is called by
        /// the methods shown here.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnumWindows")]
        private static extern int EnumWindows(EnumWindowsProc ewp, int lParam);

        [DllImport("user32.dll", EntryPoint = "GetWindowText")]
        private static extern int GetWindowText(int hWnd, StringBuilder title, int size);

        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "GetDlgItem")]
        private static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll", EntryPoint = "WideCharToMultiByte")]
        private static extern int WideCharToMultiByte(uint CodePage, uint dwFlags, string lpWideCharStr, int cchWideChar, out char[] lpMultiByteStr, int cbMultiByte, string lpDefaultChar, out bool lpUsedDefaultChar);

        [DllImport("kernel32.dll", EntryPoint = "WideCharToMultiByte")]
        private static extern int WideCharToMultiByte(uint CodePage, uint dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string lpWideCharStr, int cchWideChar, [MarshalAs(UnmanagedType.LPArray)] byte[] lpMultiByteStr, int cbMultiByte, IntPtr lpDefaultChar, out bool lpUsedDefaultChar);

        // The executable type (SHGFI.EXETYPE) of the shell call, read from the file's own header:
        // low word 'MZ' or 'PE', high word the subsystem version of a windowed PE program.
        internal static IntPtr SHGetFileInfo(string pszPath, FileAttributes dwFileAttributes, ref SHFILEINFO sfi, int cbFileInfo, SHGFI uFlags)
        {
            // Only the first 1024 bytes are read, so a PE header must start early enough that its
            // optional-header subsystem field lies inside this buffer; if it does not, the result
            // is the plain 'MZ' value. A missing or unreadable file raises the File.OpenRead
            // exception to the caller.
            byte[] header = new byte[1024];
            int read;
            using (FileStream stream = File.OpenRead(pszPath))
            {
                read = stream.Read(header, 0, header.Length);
            }
            // Fewer than 64 bytes cannot hold the DOS header, whose PE offset field sits at 0x3C,
            // so such files and files not starting with 'MZ' give zero.
            if (read < 64 || header[0] != 'M' || header[1] != 'Z')
            {
                return IntPtr.Zero;
            }
            // The DOS header's 32-bit field at 0x3C gives the file offset of the PE signature; for
            // example, 0x80 puts the signature at byte 128.
            int pe = BitConverter.ToInt32(header, 0x3C);
            // pe + 24 + 70 is the end of the two-byte subsystem field at optional-header offset
            // 68, so every later read stays inside the bytes actually read. A negative offset, a
            // short read or a missing "PE\0\0" signature falls back to the DOS value 'Z' << 8 |
            // 'M', which is 0x5A4D.
            if (pe < 0 || pe + 24 + 70 > read || header[pe] != 'P' || header[pe + 1] != 'E' || header[pe + 2] != 0 || header[pe + 3] != 0)
            {
                return (IntPtr)('Z' << 8 | 'M');
            }
            // The optional header follows the 4-byte signature and the 20-byte COFF file header,
            // hence the 24.
            int optionalHeader = pe + 24;
            // Subsystem value 2 marks a Windows GUI program; console and other subsystems get a
            // version of zero.
            bool windowed = BitConverter.ToUInt16(header, optionalHeader + 68) == 2;
            // Takes the low byte of the major subsystem version (offset 48) as the high byte and
            // the low byte of the minor version (offset 50) as the low byte, so version 6.1 gives
            // 0x0601.
            int version = windowed ? (header[optionalHeader + 48] << 8 | header[optionalHeader + 50]) : 0;
            // Continuing the example, 0x0601 << 16 | 'E' << 8 | 'P' gives 0x06014550; a non-GUI PE
            // file gives just 0x4550.
            return (IntPtr)(version << 16 | 'E' << 8 | 'P');
        }

        // The free space of the file system holding the directory (managed DriveInfo).
        private static bool GetDiskFreeSpaceEx(string lpDirectoryName, ref long lpFreeBytesAvailable, ref long lpTotalNumberOfBytes, ref long lpTotalNumberOfFreeBytes)
        {
            // On a false return the three ref outputs keep whatever values the caller passed in.
            try
            {
                // The directory is made absolute first, so a relative path is measured on the
                // drive of the current working directory.
                DriveInfo drive = new DriveInfo(Path.GetFullPath(lpDirectoryName));
                if (!drive.IsReady)
                {
                    return false;
                }
                lpFreeBytesAvailable = drive.AvailableFreeSpace;
                lpTotalNumberOfBytes = drive.TotalSize;
                lpTotalNumberOfFreeBytes = drive.TotalFreeSpace;
                return true;
            }
            catch (Exception e) when (e is ArgumentException || e is IOException || e is UnauthorizedAccessException)
            {
                // Bad paths, I/O failures and denied access are all reported as a plain false
                // instead of an exception.
                return false;
            }
        }

        // The INI profile calls, done by the managed reader and writer of MSDChemAcqMethod.
        private static uint GetPrivateProfileInt(string lpAppName, string lpKeyName, int lpDefault, string lpFileName) => Method.GetPrivateProfileInt(lpAppName, lpKeyName, lpDefault, lpFileName);

        private static uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, [In] [Out] char[] lpReturnedString, uint nSize, string lpFileName) => Method.GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);

        private static uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName) => Method.GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);

        private static uint WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName) => Method.WritePrivateProfileString(lpApplicationName, lpKeyName, lpString, lpFileName);

        /// <summary>
        /// ALERT command: parameters are 1 message, 2 type 1–5, 3 name of the result variable, 4
        /// timeout in seconds, 5 title, and 6 a flag choosing the dialog-based alert. The button
        /// code ends up in the scalar named by parameter 3.
        /// </summary>
        public static void corecp_command_alert(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            string rStrDefaultAlertMsg = global::CommandProcessorEx.Properties.Resources.IDS_ALERT_EMPTYSTRING;
            string rStrDefaultTitle = global::CommandProcessorEx.Properties.Resources.IDS_ALERT_TITLESTRING;

            // A message that is empty or only whitespace after trimming falls back to the default
            // alert text.
            string rStrAlertMsg = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, rStrDefaultAlertMsg);
            rStrAlertMsg = rStrAlertMsg.Trim();
            string strAlertMsg;
            if (0 < rStrAlertMsg.Length)
            {
                strAlertMsg = rStrAlertMsg;
            }
            else
            {
                strAlertMsg = rStrDefaultAlertMsg;
            }

            int iTypeNum;

            if (null == OBJ_BASECLASS.CP_PARAM(args, 2 /* param */))
            {
                iTypeNum = 1;  // Optional Param not given, default to behavior of 1 (OK-Cancel)
            }
            else
            {
                // The scalar is narrowed through short before the range check below rejects
                // anything outside 1–5.
                iTypeNum = (short)OBJ_SCALAR.CP_SCALARPARAM(args, 2 /* param */);
            }

            if (iTypeNum < 1 || iTypeNum > 5)
            {
                throw new CommandProcessorException("ERR_CP_MUST_GIVE_123", global::CommandProcessorEx.Properties.Resources.ERR_CP_MUST_GIVE_123);
            }

            // With no third parameter the button result is written to the _BUTTON variable.
            string rStrButtonControl;
            if (null == OBJ_BASECLASS.CP_PARAM(args, 3 /* param */))
            {
                rStrButtonControl = "_BUTTON";
            }
            else
            {
                rStrButtonControl = OBJ_STRING.CP_STRINGPARAM(args, 3 /* param */);
            }

            bool isTimeout = false;
            uint u32TimeoutInSeconds = 0;
            if (null != OBJ_BASECLASS.CP_PARAM(args, 4 /* param */)) // param is optional
            {
                isTimeout = true;
                u32TimeoutInSeconds = (uint)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 4 /* param */));
                // Rounded first, so 100.4 stays 100 while 250 is clamped to 100.
                if (100 < u32TimeoutInSeconds)
                {
                    u32TimeoutInSeconds = 100; // to avoid complication, set CP alert to use default of 100 timeout in seconds
                    // in case that user tries to set a larger value which is not common.
                }
            }

            string rStrTitle = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 5, rStrDefaultTitle);

            // Only 0 and 1 select a display path below; any other value, such as 2, shows nothing
            // and stores 0.
            int iUseMainWindowTitle = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 6, 0));
            // A timeout forces the dialog-based alert, because only DoDialogBoxAlert takes a
            // timeout value.
            if (isTimeout)
            {
                iUseMainWindowTitle = 1;
            }

            // An empty title on the dialog path is replaced by the main window caption; a
            // non-empty one is kept.
            if (0 == rStrTitle.Length && 1 == iUseMainWindowTitle)
            {
                rStrTitle = cp.MainWindowText;
            }

            double iAutoTest;
            // The return value is ignored; the test mode counts as on only when the value rounds
            // to nonzero.
            cp.TryGetScalar("_AUTOTEST", out iAutoTest);
            int iRetunInt = 0;
            // In test mode the result is 1, as if the first button had been pressed, and no window
            // appears.
            if ((int)Math.Round(iAutoTest) != 0)
            {
                /* Running in the Command Processor auto test mode - don't popup the dialog */
                iRetunInt = 1;
            }
            else if (0 == iUseMainWindowTitle)
            {
                iRetunInt = DoMessageBoxAlert(cp, strAlertMsg, iTypeNum, rStrTitle);
            }
            else if (1 == iUseMainWindowTitle)
            {
                iRetunInt = DoDialogBoxAlert(cp, strAlertMsg, iTypeNum, rStrTitle, u32TimeoutInSeconds);
            }

            // The processor variable is set on every path, including the no-display ones above.
            cp.SetScalar(rStrButtonControl, iRetunInt);
        }

        /// <summary>
        /// Shows the module's AlertDlg modally through the processor and maps its result to the
        /// script button code; the dialog is disposed when the using block ends.
        /// </summary>
        private static int DoDialogBoxAlert(CommandProcessor cp, string strAlertMsg, int iTypeNum,
                                     string rStrTitle, uint u32TimeoutInSeconds)
        {
            using (AlertDlg alertDlg = new AlertDlg(null, iTypeNum, strAlertMsg, rStrTitle, u32TimeoutInSeconds))
            {
                // OK maps to 1 and Cancel to 0; any other dialog result, whatever closed the
                // dialog, maps to -1.
                DialogResult result = cp.DisplayCPDialog(alertDlg, true);

                if (System.Windows.Forms.DialogResult.OK == result)
                {
                    /* OK - Button 1 */
                    return 1;
                }

                if (System.Windows.Forms.DialogResult.Cancel == result)
                {
                    /* CANCEL - Button 2 */
                    return 0;
                }

                /* Default */
                return -1;
            }
        }

        /// <summary>
        /// Returns the script button code for the chosen alert type. A WPF main window takes its
        /// own branch and always returns 0.
        /// </summary>
        private static int DoMessageBoxAlert(CommandProcessor cp, string strAlertMsg, int iTypeNum, string rStrTitle)
        {
            ////////////////
            /// For WPF
            if (cp.ClientMainWPFWindowObject != null)
            {
                ShowOnWPFWindow(); // WPF calls sit in their own method, so this one runs where WPF is absent
                void ShowOnWPFWindow() {
                (cp as CommandProcessor).DisplayCPMessageBox(strAlertMsg, "WPF", MessageBoxButton.OK, MessageBoxImage.Information);
                }

                // The WPF branch shows an OK box with an information icon and caption "WPF"
                // whatever iTypeNum is, and reports 0 regardless of what the user does.
                return (0); // return 0 for "WPF"
            }

            ////////////////
            /// For non-WPF

            MessageBoxButtons buttons;
            MessageBoxIcon icon;
            // Types 1, 4 and 5 ask a question, 2 informs and 3 warns. The default case cannot be
            // reached from the ALERT command, which has already rejected other values.
            switch (iTypeNum)
            {
                case 1:
                    buttons = MessageBoxButtons.OKCancel;
                    icon = MessageBoxIcon.Question;
                    break;
                case 2:
                    buttons = MessageBoxButtons.OK;
                    icon = MessageBoxIcon.Information;
                    break;
                case 3:
                    buttons = MessageBoxButtons.OK;
                    icon = MessageBoxIcon.Warning;
                    break;
                case 4:
                    buttons = MessageBoxButtons.YesNo;
                    icon = MessageBoxIcon.Question;
                    break;
                case 5:
                    buttons = MessageBoxButtons.YesNoCancel;
                    icon = MessageBoxIcon.Question;
                    break;
                default:
                    buttons = MessageBoxButtons.OK;
                    icon = MessageBoxIcon.None;
                    break;
            }

            // The box is shown through the processor rather than directly, so it goes through the
            // processor's dialog display.
            DialogResult result = cp.DisplayCPDialog(strAlertMsg, rStrTitle, buttons, icon);
            short returnValue;

            // For type 5, Yes gives 2, No gives 1 and Cancel gives 0. For the other types, OK or
            // Yes gives 1 and anything else gives 0.
            if (DialogResult.OK == result || DialogResult.Yes == result)
            {
                if (iTypeNum == 5)
                {
                    returnValue = 2; // type 5
                }
                else
                {
                    returnValue = 1; // type 2; type 3; and type 1 and 4 OK and YES
                }
            }
            else if (iTypeNum == 5 && DialogResult.No == result)
            {
                returnValue = 1;
            }
            else
            {
                returnValue = 0;
            }

            return (returnValue);
        }

        /// <summary>
        /// BYE command: asks the client main window to close once and stops any running macro.
        /// </summary>
        public static void corecp_command_bye(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx cpEx = cpClient.DORMEREXModule as CommandProcessorEx;

            Form ccMainForm = cp.ClientMainWindow;

            // The BYE entry is dropped from the processor's macro list and error beeps are
            // switched off before the close request.
            cp.m_MacroList.Remove("BYE");
            cp.EnableErrorBeep(false);
            // Without a client main window no close is requested, but a running macro is still
            // halted below.
            if (ccMainForm != null)
            {
                // Don't let anyone else call BYE
                if (!cpEx.m_bByeAlreadyCalled)
                {
                    cpEx.m_bByeAlreadyCalled = true;
                    cp.CPMainWindowOperation(CPMainWindowOpCodes.CPMW_CLOSE);  // for WPF
                }
            }

            // Halting after the close request stops the macro that issued BYE from carrying on
            // with later lines.
            if (cp.IsMacroRunning())
            {
                cp.Halt();
            }
        }

        /// <summary>
        /// CLOSE command, parsed from the raw line. "CLOSE" alone closes every open file, while
        /// "CLOSE #1, #3" closes files 1 and 3. A missing '#' or a separator other than a comma
        /// raises ERR_CP_CLOSE_SYNTAX.
        /// </summary>
        public static void corecp_command_close(CCpClient cpClient, string strCommandLine)
        {
            Agilent.MassSpectrometry.CommandProcessor cp = cpClient.CP;
            CommandProcessorEx cpEx = cpClient.DORMEREXModule as CommandProcessorEx;

            Parse parse = new Parse(cpClient);
            bool bCloseAll = false;
            List<int> i32FileNumbersToClose = null;

            // The first token is the command word; Advance and GetToken move onto the first
            // argument token.
            parse.SetInputLine(strCommandLine);
            parse.GetToken();

            parse.Advance();
            parse.GetToken();
            // Nothing after the command word means close all, and the number list stays null.
            if (parse.CurrTokenType() == LEX_ELEM.EOS_)
            {
                bCloseAll = true;
            }
            else
            {
                i32FileNumbersToClose = new List<int>();

                // Each pass consumes one '#' plus a number expression, then either ends at end of
                // statement or requires a comma before the next entry.
                while (true)
                {
                    if (parse.CurrTokenType() != LEX_ELEM.POUND_TOKEN_) /* '#' */
                    {
                        throw new CommandProcessorException("ERR_CP_CLOSE_SYNTAX",
                                            global::CommandProcessorEx.Properties.Resources.ERR_CP_CLOSE_SYNTAX);
                    }

                    /* Skip '#' */
                    parse.Advance();

                    double dFileNum;
                    // The file number may be any scalar expression, not only a literal.
                    parse.ScalarExprAnalyze(out dFileNum);

                    // CheckFileNumber sees the unrounded value; Math.Round then rounds halves to
                    // even, so 2.5 becomes 2.
                    CheckFileNumber(dFileNum);
                    int i32FileNum = (int)Math.Round(dFileNum);

                    i32FileNumbersToClose.Add(i32FileNum);

                    // Reads the token after the expression to decide between ending the list and
                    // expecting a comma.
                    parse.GetToken();
                    if (parse.CurrTokenType() == LEX_ELEM.EOS_)
                    {
                        break;
                    }

                    if (parse.CurrTokenType() != LEX_ELEM.COMMA_TOKEN_) /* ',' */
                    {
                        throw new CommandProcessorException("ERR_CP_CLOSE_SYNTAX",
                                            global::CommandProcessorEx.Properties.Resources.ERR_CP_CLOSE_SYNTAX);
                    }

                    /* Skip comma */
                    parse.Advance();

                    parse.GetToken();
                }
            }
            /* Process */
            cpEx.corecp_command_close(cp, bCloseAll, i32FileNumbersToClose);
        }

        /// <summary>
        /// Does the actual closing on the shared open-file table for both the close-all form and
        /// the numbered form.
        /// </summary>
        private void corecp_command_close(CommandProcessor cp, bool bCloseAllFiles,
                                          List<int> i32FileNumbersToClose)
        {
            CP_OPENFILE openFile;

            // Every open file is disposed before the table is cleared; closing with nothing open
            // does nothing.
            if (bCloseAllFiles)
            {
                foreach (CP_OPENFILE openFileItem in OpenFileList.Values)
                {
                    openFileItem.Dispose();
                }
                OpenFileList.Clear();
                return;
            }

            /* Step through closing each one */
            foreach (int i32FileNum in i32FileNumbersToClose)
            {
                // A number that is not open only produces a warning, so one bad entry does not
                // stop the rest. A number given twice warns the second time, because the first
                // pass already removed it.
                OpenFileList.TryGetValue(i32FileNum, out openFile);
                if (openFile == null)
                {
                    string aMsg = string.Format(global::CommandProcessorEx.Properties.Resources.IDS_WARNING_CP_FILE_IS_NOT_OPEN, i32FileNum);
                    cp.PutMsg(CPMessageType.MSG_NORMAL, aMsg);
                    continue;
                }

                // Removing the entry before disposing means the number is released even if Dispose
                // throws.
                OpenFileList.Remove(i32FileNum);
                openFile.Dispose();
            } // end foreach
        }

        /// <summary>
        /// COMBOBOX command: parameter 1 is the required string array of choices, 2 names the
        /// string variable that receives the chosen text, 4 and 5 are texts passed to the dialog,
        /// and 6 names the scalar holding the starting index and later the chosen index.
        /// </summary>
        public static void corecp_command_combobox(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessorEx cpEx = cpClient.DORMEREXModule as CommandProcessorEx;
            CommandProcessor cp = cpClient.CP;

            if (null == OBJ_BASECLASS.CP_PARAM(args, 1))
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_NULL_PARAM, 1));
            }

            // The parameter is cast with 'as', so an argument that is not a string array becomes
            // null here.
            OBJ_STRINGARRAY p1 = (object)OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_STRINGARRAY;
            string p2 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, "COMBOCHOICE");
            bool p3 = (0 != OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 3, 0));
            string p4 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 4, string.Empty);
            string p5 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 5, string.Empty);
            string p6 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 6, "COMBOINDEX");

            cpEx.corecp_command_combobox(cp, p1, p2, p3, p4, p5, p6);
        }

        /// <summary>
        /// Shows the choices modally and writes the outcome into processor variables once the
        /// dialog has closed.
        /// </summary>
        private void corecp_command_combobox(CommandProcessor cp, OBJ_STRINGARRAY p1, string p2, bool p3, string p4, string p5, string p6)
        {
            List<string> listOfElements = new List<string>(p1.nElements);
            for (int i = 0; i < p1.nElements; i++)
                listOfElements.Add(p1[i]);

            // "Default" as index -1 instead of 0
            int nDefaultIndex = -1;
            // When the index variable named by p6 exists, its value is truncated to an int, so 2.9
            // preselects index 2. Otherwise -1 means no preselected item.
            double dIniIndex;
            if (!string.IsNullOrEmpty(p6) && cp.TryGetScalar(p6, out dIniIndex))
                nDefaultIndex = (int)dIniIndex;

            // ShowDialog blocks, so the code below runs only after the user has confirmed or
            // dismissed the choice.
            ComboBoxDialog comboBoxDialog = new ComboBoxDialog(listOfElements, p4, p5, true, nDefaultIndex);
            comboBoxDialog.ShowDialog();

            // Apply the result after dialog is closed.
            string strIndex = comboBoxDialog.Confirmed ? comboBoxDialog.SelectedString : string.Empty;
            // _BUTTON gets 1 when the dialog was confirmed and 0 otherwise; the chosen text is
            // empty when it was not confirmed.
            int     iIndex = comboBoxDialog.Confirmed ? 1 : 0;

            // The index variable is written back with the dialog's SelectedIndex even when the
            // choice was not confirmed.
            if (!string.IsNullOrEmpty(p6))
                cp.SetScalar(p6, comboBoxDialog.SelectedIndex);

            // An empty p2 skips setting the text result, but _BUTTON is always set.
            cp.SetScalar("_BUTTON", iIndex);
            if (!string.IsNullOrEmpty(p2))
                cp.SetString(p2, strIndex);
        }

        /// <summary>
        /// COMMANDS command: shows the command list dialog modally; the using block disposes it
        /// afterwards.
        /// </summary>
        public static void corecp_command_commands(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            using (CommandsDialog dlg = new CommandsDialog(cpClient.CP))
            {
                cp.DisplayCPDialog(dlg, true);
            }
        }

        /// <summary>
        /// COPY command: parameters are source, destination and an optional overwrite option;
        /// missing ones become empty strings, which the worker rejects for source and destination.
        /// </summary>
        public static void corecp_command_copy(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessorEx cpEx = cpClient.DORMEREXModule as CommandProcessorEx;
            CommandProcessor cp = cpClient.CP;

            string p1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty);
            string p2 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, string.Empty);
            string p3 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 3, string.Empty);

            cpEx.corecp_command_copy(cp, p1, p2, p3);
        }

        /// <summary>
        /// Validates and resolves the paths, performs the copy, and reports success only when typed
        /// interactively.
        /// </summary>
        private void corecp_command_copy(CommandProcessor cp, string p1, string p2, string p3)
        {
            // In full compliance mode, COPY typed at the prompt is refused and only works from a
            // running macro.
            if (FullComplianceMode() && !cp.IsMacroRunning() == true)
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY",
                    global::CommandProcessorEx.Properties.Resources.ERR_CP_MACRO_ONLY);
            }
            // Only "DONTASK", in any letter case, turns off the overwrite prompts; any other text
            // leaves them on.
            string strOverwriteOpt = p3;
            bool bAsk = true;
            string str = "DONTASK";
            if ((strOverwriteOpt.Length != 0) && (string.Compare(str, strOverwriteOpt, true) == 0))
            {
                bAsk = false;
            }
            string strSrc = p1;
            bool bErr = false;
            string detail = string.Empty;
            if (strSrc.Length == 0)
            {
                bErr = true;
            }
            else
            {
                try
                {
                    // GetFullPath makes the source absolute against the current directory; an
                    // invalid path's exception message is appended to the error below.
                    strSrc = Path.GetFullPath(strSrc);   // KLUDGE ALERT!  Converts / to \, removes trailing \ or / when inappropriate
                    bErr = (strSrc.Length == 0);
                }
                catch (Exception e)
                {
                    bErr = true;
                    detail = e.Message;
                }
            }
            if (bErr)
            {
                throw new CommandProcessorException("ERR_CP_MUST_GIVE_FILENAME",
                                    global::CommandProcessorEx.Properties.Resources.ERR_CP_MUST_GIVE_FILENAME + " " + detail);
            }
            // A relative destination is resolved against the source's parent directory; for
            // example, source C:\data\a.d with destination b.d becomes C:\data\b.d.
            string strDst = p2;
            bErr = false;
            if (strDst.Length == 0)
            {
                bErr = true;
            }
            else
            {
                try
                {
                    // If the source is a drive root, GetDirectoryName returns null and
                    // Path.Combine throws ArgumentNullException. That exception is caught as
                    // ArgumentException, which leads to the missing-filename error.
                    if (!Path.IsPathRooted(strDst))
                    {
                        strDst = Path.Combine(Path.GetDirectoryName(strSrc), strDst);
                    }
                }
                catch (ArgumentException)
                {
                    // Bad or overlong destination paths turn into an empty string so that the
                    // shared check below reports them.
                    strDst = String.Empty;
                }
                catch (PathTooLongException)
                {
                    strDst = String.Empty;
                }
                bErr = (strDst.Length == 0);
            }
            if (bErr)
            {
                throw new CommandProcessorException("ERR_CP_MUST_GIVE_FILENAME",
                                    global::CommandProcessorEx.Properties.Resources.ERR_CP_MUST_GIVE_FILENAME);
            }

            // Copy raises CommandProcessorException on any failure, so the success message is
            // reached only when no error occurred or the user declined an overwrite.
            Copy(cp, strSrc, strDst, bAsk);

            // During macros the success line is suppressed; CopySingleFile still prints its own
            // copying line.
            if (!cp.IsMacroRunning())
            {
                cp.PutMsg(CPMessageType.MSG_NORMAL, String.Format(global::CommandProcessorEx.Properties.Resources.IDS_CP_COPY_OK, strSrc, strDst));
            }
        }

        /// <summary>
        /// Decides between a directory copy and a file copy from what exists at src. A destination
        /// of the other kind, or a source that does not exist, raises an error.
        /// </summary>
        private static void Copy(CommandProcessor cp, string src, string dst, bool Ask)
        {
            DialogResult result;
            // Directory source: an existing file at dst is an error. An existing directory may be
            // overwritten after a prompt, and a missing one is created.
            if (Directory.Exists(src))
            {
                bool bDirExists = Directory.Exists(dst);

                if ((File.Exists(dst) == true) && (bDirExists == false))
                {
                    string errMsg = string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_DST_NOT_SAME_TYPE, src, dst);
                    throw new CommandProcessorException("ERR_CP_DST_NOT_SAME_TYPE", errMsg);
                }
                else if (bDirExists == true)
                {
                    // Declining the overwrite prompt returns quietly without an error.
                    if (Ask)
                    {
                        result = Overwrite(cp, true, dst, Ask);

                        if (DialogResult.No == result)
                        {
                            return;
                        }
                        else
                        {
                            // Once the user has agreed, Ask is cleared so that CopyDirectory does
                            // not ask a second time.
                            Ask = false;
                        }
                    }
                    else
                    {
                        result = DialogResult.Yes;  // Don't ask, just overwrite existing dir
                    }
                }
                else  // destination DNE
                {
                    // A freshly created destination holds nothing to overwrite, so no prompt is
                    // needed.
                    Ask = false;
                    try
                    {
                        Directory.CreateDirectory(dst);
                    }
                    catch (IOException)
                    {
                        string errMsg = string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CREATE_DIRECTORY, dst);
                        throw new CommandProcessorException("ERR_CREATE_DIRECTORY", errMsg);
                    }
                }

                // The copy is refused when IsDestinationInSource reports the destination inside
                // the source; this check runs after the destination directory may already have
                // been created.
                if (IsDestinationInSource(src, dst))
                {
                    string errMsg = string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_CANNOT_COPY, src, dst);
                    throw new CommandProcessorException("ERR_CP_CANNOT_COPY", errMsg);
                }

                CopyDirectory(cp, src, dst, Ask);
            }
            else if (File.Exists(src))
            {
                // File source: an existing directory at dst is an error, and an existing file is
                // overwritten only after the prompt or when Ask is false.
                if (Directory.Exists(dst))
                {
                    string errMsg = string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_DST_NOT_SAME_TYPE, src, dst);
                    throw new CommandProcessorException("ERR_CP_DST_NOT_SAME_TYPE", errMsg);
                }
                else if (File.Exists(dst))
                {
                    if (Ask)
                    {
                        result = Overwrite(cp, false, dst, Ask);

                        if (DialogResult.No == result)
                        {
                            return;
                        }
                    }
                    else
                    {
                        result = DialogResult.Yes;  // Don't ask, just overwrite existing file
                    }
                }

                // Both paths go through ConvertSlashes so that the self-copy comparison that
                // follows sees the same separator style.
                ConvertSlashes(ref src);
                ConvertSlashes(ref dst);

                // Disallow copying a file to itself
                if (string.Compare(src, dst, true) == 0)
                {
                    string errMsg = string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_CANNOT_COPY, src, dst);
                    throw new CommandProcessorException("ERR_CP_CANNOT_COPY", errMsg);
                }

                // The self-copy check compares the path text case-insensitively, so two different
                // spellings of one file are not recognized as the same.
                CopySingleFile(cp, src, dst);
            }
            else
            {
                // Reached when src is neither an existing directory nor an existing file.
                string errMsg = string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_CANNOT_COPY, src, dst);
                throw new CommandProcessorException("ERR_CP_CANNOT_COPY", errMsg);
            }
        }

        /// <summary>
        /// This method does the actual copying of a Directory and its contents.
        /// </summary>
        /// <param name="Src">The full path of the directory to be copied.</param>
        /// <param name="Dst">The destination Directory name.</param>
        /// <remarks>
        /// The Src directory itself is NOT copied to dst just its contents.
        /// i.e. 
        /// src is c:\dir1\dir2 and dst is c:\dir3.
        /// After copying c:\dir1\dir2 will be untouched and all the files
        /// in Dir2 will be copied to c:\dir3
        /// </remarks>
        private static void DoCopyDirectory(string Src, string Dst)
        {
            // Dst must not be empty, because its last character is read; the separator is added so
            // that plain string concatenation forms child paths below.
            if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar)
            {
                Dst = Dst + Path.DirectorySeparatorChar;
            }

            if (!Directory.Exists(Dst))
            {
                Directory.CreateDirectory(Dst);
            }

            // Entries are full paths; for example, C:\dir1\dir2\sub\x.txt goes to
            // C:\dir3\sub\x.txt through a recursive call for sub.
            string[] fileList = Directory.GetFileSystemEntries(Src);

            foreach (string FSO in fileList)
            {
                // Is FSO a directory?
                if (Directory.Exists(FSO))
                {
                    // If so, we were passed a FULL PATH
                    // Extract the name of the directory we're meant
                    // to copy, append it to Dst and recurse.

                    DoCopyDirectory(FSO, Dst + Path.GetFileName(FSO));
                }
                else
                {
                    // We have a file
                    // Create the FULL PATH to copy the file to and copy it

                    string FileToCopy = Dst + Path.GetFileName(FSO);

                    // An existing target has its attributes reset to Normal first, so a read-only
                    // file can still be overwritten by File.Copy.
                    if (File.Exists(FileToCopy))
                    {
                        File.SetAttributes(FileToCopy, FileAttributes.Normal);
                    }
                    // Only IOException is turned into ERR_CP_CANNOT_COPY; other exceptions, such
                    // as access denied, propagate unchanged and stop the whole copy partway
                    // through.
                    try
                    {
                        File.Copy(FSO, FileToCopy, true);
                    }
                    catch (IOException)
                    {
                        string errMsg = string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_CANNOT_COPY, FSO, FileToCopy);
                        throw new CommandProcessorException("ERR_CP_CANNOT_COPY", errMsg);
                    }
                }
            }
        }

        /// <summary>
        /// This method does the actual copying of a Directory and its contents.
        /// </summary>
        /// <param name="Dst">The destination Directory name.</param>
        /// <remarks>
        /// The Src directory itself is NOT copied to dst just its contents.
        /// i.e. 
        /// src is c:\dir1\dir2 and dst is c:\dir3.
        /// After copying c:\dir1\dir2 will be untouched and all the files 
        /// in Dir2 will be copied to c:\dir3
        /// </remarks>
        private static void CopyDirectory(CommandProcessor cp, string src, string dst, bool Ask)
        {
            // Unlike the overwrite prompt in Copy, answering No here aborts with ERR_CP_CANCELLED
            // instead of returning quietly.
            if (Ask)
            {
                DialogResult Constatus = cp.DisplayCPDialog(src, global::CommandProcessorEx.Properties.Resources.IDS_CP_COPY_DIR, MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                if (DialogResult.No == Constatus)
                {
                    throw new CommandProcessorException("ERR_CP_CANCELLED",
                                        global::CommandProcessorEx.Properties.Resources.ERR_CP_CANCELLED);
                }
            }
            // No rollback is done: files copied before a failure stay at the destination.
            DoCopyDirectory(src, dst);
        }

        /// <summary>
        /// Copies one file with overwrite, translating File.Copy failures into
        /// CommandProcessorException codes, and then copies the file times.
        /// </summary>
        private static void CopySingleFile(CommandProcessor cp, string src, string dst)
        {
            cp.PutMsg(CPMessageType.MSG_NORMAL, string.Format(
                                            global::CommandProcessorEx.Properties.Resources.IDS_CP_COPYING_FROM_TO, src, dst));
            try
            {
                // Overwrite is on because Copy has already handled the prompt or was told not to
                // ask.
                File.Copy(src, dst, true);
            }
            catch (IOException)
            {
                string errMsg = string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_CANNOT_COPY, src, dst);
                throw new CommandProcessorException("ERR_CP_CANNOT_COPY", errMsg);
            }
            catch (UnauthorizedAccessException)
            {
                string errMsg = string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_FILE_ACCESS_DENIED, dst);
                throw new CommandProcessorException("ERR_CP_FILE_ACCESS_DENIED", errMsg);
            }
            catch (ArgumentException e)
            {
                throw new CommandProcessorException("ERR_CP_CANNOT_COPY", e.Message);
            }
            // A failure to copy the file times is shown as a normal message only, so the copy
            // itself still counts as successful.
            try
            {
                CopyFileTime(src, dst);
            }
            catch (CommandProcessorException e)
            {
                cp.PutMsg(CPMessageType.MSG_NORMAL, e.CPErrorMessage);
            }
        }
    }
}
