using System;
using System.Linq;
using System.Text;
using System.Diagnostics; // for Process
using System.Windows.Forms; // Application.StartupPath
using System.Windows;
using System.Drawing;
using System.IO;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Microsoft.Win32;
using CommandProcessorEx;
using CommandProcessorEx.Properties;
using System.Management; 

namespace DORMEREX
{
    public partial class CommandProcessorEx : IDisposable
    {
        #region Starter Commands

        static public void corecp_command_dosrun(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessorEx localModule = cpClient.DORMEREXModule as CommandProcessorEx;
            CommandProcessor cp = cpClient.CP;

            // if in macro mode then must be a macro issueing command
            if (FullComplianceMode() && !cp.IsMacroRunning())
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", Resources.ERR_CP_MACRO_ONLY);
            }

            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                // parameter is required, throw exception
                throw new CommandProcessorException("ERR_CP_BAD_EXEC_STR", Resources.ERR_CP_BAD_EXEC_STR);
            }

            string strP1 = OBJ_STRING.CP_STRINGPARAM(args, 1);
            localModule.corecp_command_dosrun(cp, strP1);
        }

        private void corecp_command_dosrun(CommandProcessor cp, string strP1)
        {
            int lPLen = strP1.Length;

            // Look for the quote character at the start of the command line string. If argument
            // containing spaces is expected and quoted, we use quotes to delimit the command line
            // and the argument string expressions.
            string strTrimmedCommandLine = strP1;
            using (Process oProcess = new Process())
            {
                bool bQuotesStarted = false;
                int i = 0;
                // The scan stops at the first whitespace outside quotes or just past the closing
                // quote, so i ends up as the length of the program part. For "\"C:\\My
                // App\\a.exe\" -x", i lands after the second quote and the arguments become " -x"
                // with the leading space kept.
                for (; i < strTrimmedCommandLine.Length; ++i)
                {
                    if (('\"' == strTrimmedCommandLine[i]))
                    {
                        if (bQuotesStarted)
                        {
                            // Step past the closing quote so that the file name substring includes
                            // it and EliminateEnclosingQuotes can strip both quotes.
                            i++;
                            break;
                        }
                        else
                        {
                            bQuotesStarted = true;
                        }
                    }

                    // Did we read '"'? If so, then it is OK to read spaces without
                    // triggering the code that stops the string parsing.
                    if ((!bQuotesStarted) && (char.IsWhiteSpace(strTrimmedCommandLine[i])))
                    {
                        // First space between command and parameters is the indicator that the 
                        // command portion of the string is finished. All that is left is the 
                        // parameter and whitespaces only, so no need to keep scanning.
                        break;
                    }
                }

                // We want all the arguments remaining on the command line, even if they're
                // enclosed in quotes.  Assume proper coding of quotes around the
                // application-specific routine parameters.  Therefore, everything left on the
                // command line is passed as arguments properly quoted (if quotes were included
                // in the JScript literal) and without the quotes if they were missing.
                oProcess.StartInfo.Arguments = strTrimmedCommandLine.Substring(i, strTrimmedCommandLine.Length - i);

                // If there is no closing quote, the whole string becomes the file name and the
                // arguments are empty.
                oProcess.StartInfo.FileName = EliminateEnclosingQuotes(strTrimmedCommandLine.Substring(0, i));
                // GetDirectoryName returns an empty string for a bare file name like
                // "notepad.exe", which the next check detects. It would throw if the file name
                // were empty, for example when the input starts with whitespace.
                oProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(oProcess.StartInfo.FileName);
                if (string.Empty == oProcess.StartInfo.WorkingDirectory)
                {
                    // If the user gave us a base name with no path, try to search for the file
                    // in the path represented by the exepath context variable. Note: we did
                    // *not* want to call Directory.GetCurrentDirectory() because that does not
                    // specify the folder that contains the HIACPImp2.exe executable.
                    string strExePath;
                    cp.GetString("_EXEPATH$", out strExePath);
                    oProcess.StartInfo.WorkingDirectory = strExePath;
                }

                // Use normal window style because we want the user to see any console
                // applications or dialogs this user launches.
                oProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                try
                {
                    oProcess.Start();
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // _dosrun is set to -1 only when the start fails. The shown code never sets it
                    // on success.
                    cp.SetScalar("_dosrun", -1);
                    throw new CommandProcessorException("ERR_CP_EXEC_FAILED",
                        string.Format(Resources.ERR_CP_EXEC_FAILED, oProcess.StartInfo.FileName));
                }

                // If waiting is specified and PROCWAITMSEC exists, then wait for it. Otherwise, just return.
                double dwStaticScalar;
                // When PROCWAITMSEC is undefined, the command returns right after the start and
                // the process runs on its own. Disposing the Process object does not end the
                // child.
                if (cp.TryGetScalar("PROCWAITMSEC", out dwStaticScalar))
                {
                    // A value of zero or below means wait without a time limit. Positive values
                    // are milliseconds, so 1500.4 rounds to a 1500 ms wait.
                    int dwIntVal = (int)Math.Round(dwStaticScalar);
                    if (0 >= dwIntVal)
                    {
                        dwIntVal = int.MaxValue;
                    }

                    oProcess.WaitForExit(dwIntVal);
                }
            } // using(Process)
        }

        private static string EliminateEnclosingQuotes(string possiblyQuotedString)
        {
            string strQuote = new string('\"', 1);
            int lTLen = possiblyQuotedString.Length;
            string strResult;

            // Strings of length 0 or 1 come back unchanged. A single "\"" is both a start and an
            // end quote but cannot be stripped as a pair.
            if (2 > lTLen)
            {
                // Can not hold two quotes if length is less than two.
                strResult = possiblyQuotedString;
            }
            else if (possiblyQuotedString.StartsWith(strQuote) && possiblyQuotedString.EndsWith(strQuote))
            {
                // Remove enclosing character pair from the possiblyQuotedString.
                strResult = possiblyQuotedString.Substring(1, lTLen - 2);
            }
            else
            {
                strResult = possiblyQuotedString;
            }

            return strResult;
        }

        static public void corecp_command_echo(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            short sEchoParam = 0;

            CommandProcessor cp = cpClient.CP;
            if (!cp.IsMacroRunning())
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", Resources.ERR_CP_MACRO_ONLY);
            }

            bool sNullParam = true;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) != null)
            {
                sNullParam = false;
                sEchoParam = (short)(Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1)));
            }

            LocalEcho(cp, sEchoParam, sNullParam);
        }

        private static void LocalEcho(CommandProcessor cp, short sEchoParam, bool sNullParam)
        {
            bool fEchoFlagNewValue = true;
            // With no parameter, the current local flag is kept. Otherwise any nonzero rounded
            // value means on, so 0.4 rounds to 0 and turns echo off.
            fEchoFlagNewValue = sNullParam ? cp.m_MacStack.GetLocalEchoFlag() : 0 != sEchoParam;
            if (fEchoFlagNewValue != cp.m_MacStack.GetLocalEchoFlag())
            {
                cp.m_MacStack.SetLocalEchoFlag(fEchoFlagNewValue);
            }

            // Only the "on" state is reported. Turning local echo off prints nothing.
            if (fEchoFlagNewValue)
            {
                cp.PutMsg(CPMessageType.cpmtInfo,
                    string.Format(Resources.IDS_CP_ECHO, Resources.IDS_MESSAGESTR_ON));
            }
        }

        static public void corecp_command_echomode(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            short sEcho = 0;

            CommandProcessor cp = cpClient.CP;

            bool sNullParam = true;
            if (OBJ_BASECLASS.CP_PARAM(args, 1) != null)
            {
                sNullParam = false;
                sEcho = (short)(Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1)));
            }

            EchoMode(cp, sEcho, sNullParam);
        }

        private static void EchoMode(CommandProcessor cp, short sEcho, bool sNullParam)
        {
            if (!sNullParam)
            {
                // Without a parameter the global flag stays unchanged and is only reported.
                cp.m_GlobalEcho = 0 != sEcho;
            }

            string strEcho = cp.m_GlobalEcho ? Resources.IDS_MESSAGESTR_ON : Resources.IDS_MESSAGESTR_OFF;
            // Inside a macro the mode is reported only when a nonzero value was given. Outside a
            // macro it is always reported.
            if (cp.IsMacroRunning())
            {
                if (0 != sEcho)
                {
                    cp.PutMsg(CPMessageType.cpmtInfo, 
                        string.Format(Resources.IDS_CP_ECHOMODE, strEcho));
                }
            }
            else
            {
                cp.PutMsg(CPMessageType.cpmtInfo, 
                    string.Format(Resources.IDS_CP_ECHOMODE, strEcho));
            }

            if (cp.IsMacroRunning())
            {
                // Inside a macro the same value also sets the local echo flag for the running
                // macro, with no parameter meaning keep it.
                LocalEcho(cp, sEcho, sNullParam);
            }
        }

        // Brings the main window to the front, executing on the GUI thread.
        private static void ForegroundMainWindow(Form formParent)
        {
            // Invoking a method on another thread builds up a message that goes to a DORMEREX application. Then
            // I need to return and have the DORMEREX application exit. Then the message goes to the GUI thread,
            // where the host application does the requested task of showing the hidden window. 
            // NOTE: The source of the invoking thread usually is DormerexExec.exe which is blocked by its call 
            //       to the DataA.exe program. 
            if (formParent.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the calling thread is never
                // blocked waiting for the GUI thread.
                formParent.BeginInvoke(new ForegroundMainWindowDelegate(ForegroundMainWindow), formParent);
                return;
            }

            formParent.BringToFront();
        }

        static public void corecp_command_foreground(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            ForegroundMainWindow(cpClient.CP.ClientMainWindow);
        }

        /// <summary>
        /// Retrieves a specific property from a command processor object and stores it in the
        /// variable named by the third parameter.
        /// </summary>
        static public void corecp_command_getproperty(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            OBJ_BASECLASS objPObj;

            // Check all parameters.
            for (ushort sN = 1; sN <= 3; ++sN)
            {
                if (OBJ_BASECLASS.CP_PARAM(args, sN) == null)
                {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM",
                        string.Format(Resources.ERR_CP_NULL_PARAM, sN));
                }
            }

            // Parameter 1 names a symbol, not an object value. It is looked up in the command
            // processor.
            if (!cp.GetObject(OBJ_STRING.CP_STRINGPARAM(args, 1), out objPObj))
            {
                throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL",
                    string.Format(Resources.ERR_CP_UNDEFINED_SYMBOL, OBJ_STRING.CP_STRINGPARAM(args, 1)));
            }

            // If property we want to retrieve is not an object, tell us.
            if (!(objPObj is ICPObjPropertySupport))
            {
                throw new CommandProcessorException("ERR_CP_NO_PROPERTY",
                    string.Format(Resources.ERR_CP_NO_PROPERTY, OBJ_STRING.CP_STRINGPARAM(args, 1),
                        OBJ_STRING.CP_STRINGPARAM(args, 2)));
            }

            OBJ_BASECLASS objResultObj =
                ((ICPObjPropertySupport)objPObj).OBJOP_GETPROPERTY(OBJ_STRING.CP_STRINGPARAM(args, 2));
            // A null from OBJOP_GETPROPERTY is treated the same as a missing property.
            if (null == objResultObj)
            {
                throw new CommandProcessorException("ERR_CP_NO_PROPERTY",
                    string.Format(Resources.ERR_CP_NO_PROPERTY, OBJ_STRING.CP_STRINGPARAM(args, 1),
                        OBJ_STRING.CP_STRINGPARAM(args, 2)));
            }

            cp.SetObject(OBJ_STRING.CP_STRINGPARAM(args, 3), objResultObj);
        }

        static public void corecp_command_getregvalue(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessorEx localModule = cpClient.DORMEREXModule as CommandProcessorEx;
            CommandProcessor cp = cpClient.CP;

            // Check all parameters.
            for (ushort sN = 1; sN <= 4; ++sN)
            {
                if (OBJ_BASECLASS.CP_PARAM(args, sN) == null)
                {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM",
                        string.Format(Resources.ERR_CP_NULL_PARAM, sN));
                }
            }

            // Parameter 1 picks the hive: 1 is HKEY_CURRENT_USER, and 0 or any other value is
            // HKEY_LOCAL_MACHINE.
            int iMainKeyParam = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            string subKey = OBJ_STRING.CP_STRINGPARAM(args, 2);
            string valueName = OBJ_STRING.CP_STRINGPARAM(args, 3);
            string cpVarName = OBJ_STRING.CP_STRINGPARAM(args, 4);
            // Optional parameter 5 applies only when the value name is empty. 0 lists value names,
            // 1 lists subkey names, and anything else gives no result.
            double dP5 = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 5, 0);

            localModule.corecp_command_getregvalue(cp, iMainKeyParam, subKey, valueName, cpVarName, dP5);
        }

        private void corecp_command_getregvalue(CommandProcessor cp, int iMainKeyParam,
            string subKey, string valueName, string cpVarName, double dP5)
        {
            int iValueExists = 1;
            RegistryKey mainKey;
            string mainKeyName = TranslateMainKeyParameter(iMainKeyParam, out mainKey);

            RegistryKey hklmKey = null;
            RegistryKey hklm64Subkey = null;

            try
            {
                // When viewing the local machine, open the 64-bit registry view explicitly.
                // This overrides the default behaviors of GetValue and OpenSubKey. Other
                // HKEY objects use the shared parent key.
                if (mainKey == Registry.LocalMachine)
                {
                    hklmKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    hklm64Subkey = hklmKey.OpenSubKey(subKey);
                }

                int iP5 = (int)Math.Round(dP5);

                object localModuleSubkeyEntries;
                string combinedKey = mainKeyName + subKey;

                if (string.IsNullOrEmpty(valueName))
                {
                    // Get names of all values in key.
                    if (0 == iP5)
                    {
                        // Return all value names in an object array.
                        if (hklm64Subkey != null || hklmKey == null)
                        {
                            GetMultipleRegistryValueNames(hklm64Subkey, mainKey, subKey, out localModuleSubkeyEntries);
                        }
                        else
                        {
                            localModuleSubkeyEntries = null;
                        }
                    }
                    else if (1 == iP5)
                    {
                        // Return all subkey names in an object array.
                        if (hklm64Subkey != null || hklmKey == null)
                        {
                            GetMultipleRegistrySubkeyNames(hklm64Subkey, mainKey, subKey, out localModuleSubkeyEntries);
                        }
                        else
                        {
                            localModuleSubkeyEntries = null;
                        }
                    }
                    else
                    {
                        localModuleSubkeyEntries = null;
                    }
                }
                else
                {
                    // Get value of one existing key with data by value name.
                    if (hklmKey != null)
                    {
                        // A null here, whether from a missing subkey or a missing value, is
                        // reported as REGVALUEEXIST = 0.
                        localModuleSubkeyEntries = hklm64Subkey == null
                            ? null
                            : hklm64Subkey.GetValue(valueName);
                    }
                    else
                    {
                        GetSingleRegistryValue(combinedKey, valueName, out localModuleSubkeyEntries);
                    }
                }
                
                // Only string, int and string[] data are stored. Other types, such as byte[] or
                // long, leave the variable untouched but still set REGVALUEEXIST to 1.
                if (null == localModuleSubkeyEntries)
                {
                    iValueExists = 0;
                }
                else
                {
                    Type typeOfData = localModuleSubkeyEntries.GetType();
                    // string
                    if (typeof(string) == typeOfData)
                    {
                        string result = (string)localModuleSubkeyEntries;
                        cp.SetString(cpVarName, result);
                    }
                    // int
                    else if (typeof(int) == typeOfData)
                    {
                        int result = (int)localModuleSubkeyEntries;
                        cp.SetScalar(cpVarName, result);
                    }
                    // string[]
                    else if (typeof(string[]) == typeOfData)
                    {
                        string[] sA = localModuleSubkeyEntries as string[];

                        OBJ_STRINGARRAY objStringArrayObj;
                        OBJ_STRINGARRAY.OBJOP_CREATE(sA.Length, out objStringArrayObj);

                        for (int i = 0; i < sA.Length; ++i)
                        {
                            objStringArrayObj[i] = sA[i];
                        }

                        cp.SetObject(cpVarName, objStringArrayObj);
                    }
                }
            }
            finally
            {
                if (hklmKey != null)
                {
                    hklmKey.Dispose();
                    hklmKey = null;
                }

                if(hklm64Subkey != null)
                {
                    hklm64Subkey.Dispose();
                    hklm64Subkey = null;
                }
            }

            // This is written only after the read succeeds. If an exception occurs, for example on
            // a denied key, REGVALUEEXIST keeps its earlier value.
            cp.SetScalar("REGVALUEEXIST", iValueExists);
        }

        private static void GetMultipleRegistrySubkeyNames(RegistryKey hklm64Subkey,
            RegistryKey mainKey, string subKeyName, out object result)
        {
            if (hklm64Subkey != null)
            {
                result = hklm64Subkey.GetSubKeyNames();
                return;
            }

            // This is reached only for the current-user hive, using the default registry view.
            using (RegistryKey key = mainKey.OpenSubKey(subKeyName))
            {
                if (key != null)
                {
                    result = key.GetSubKeyNames();
                    return;
                }

                result = null;
            }
        }

        private static void GetMultipleRegistryValueNames(RegistryKey hklm64Subkey,
            RegistryKey mainKey, string subKeyName, out object result)
        {
            if (hklm64Subkey != null)
            {
                result = hklm64Subkey.GetValueNames();
                return;
            }

            using (RegistryKey key = mainKey.OpenSubKey(subKeyName))
            {
                if (key != null)
                {
                    result = key.GetValueNames();
                    return;
                }

                result = null;
            }
        }

        /// <summary>
        /// Registry.GetValue takes a full key path such as "HKEY_CURRENT_USER\\Software\\X". It
        /// returns null when the value is missing, and also when the key itself does not exist.
        /// </summary>
        private static void GetSingleRegistryValue(string combinedKey, string valueName, out object result)
        {
            // This returns null if value was not found.
            result = Registry.GetValue(combinedKey, valueName, null);
        }

        private static string TranslateMainKeyParameter(int lParam, out RegistryKey mainKey)
        {
            string strMainKey;
            
            switch (lParam)
            {
                case 0:
                // The trailing backslash lets the subkey be concatenated directly onto this name
                // to form the full path.
                strMainKey = @"HKEY_LOCAL_MACHINE\";
                mainKey = Registry.LocalMachine;
                break;

                case 1:
                strMainKey = @"HKEY_CURRENT_USER\";
                mainKey = Registry.CurrentUser;
                break;

                default:
                strMainKey = @"HKEY_LOCAL_MACHINE\";
                mainKey = Registry.LocalMachine;
                break;
            }

            return strMainKey;
        }

        static public void corecp_command_getwindowid(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx localModule = cpClient.DORMEREXModule as CommandProcessorEx;

            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                throw new CommandProcessorException("ERR_CP_MUST_GIVE_STRING",
                    Resources.ERR_CP_MUST_GIVE_STRING);
            }

            string strUserArgumentWindowAndProcessName = OBJ_STRING.CP_STRINGPARAM(args, 1);

            int i32ProcessID;
            localModule.DoGetWindowId(strUserArgumentWindowAndProcessName, out i32ProcessID);
            // Both outputs are always written. They are 0 when no window title or process name
            // matches.
            cp.SetScalar("_WINDOWID", localModule.m_ulWndHandleVal);
            cp.SetScalar("_WINPROCESSID", i32ProcessID);
        }

        /// <summary>
        /// This is an EnumWindows callback. Returning false stops the enumeration at the first
        /// window whose title matches case-insensitively, so later duplicates are ignored.
        /// </summary>
        private bool GetIdEnumFunc(int hWnd, int lParam)
        {
            StringBuilder wndTitle = new StringBuilder(256);

            GetWindowText(hWnd, wndTitle, 256);
            string strTitle = wndTitle.ToString();
            if (0 == string.Compare(strTitle, m_WinTitle, true))
            {
                // We found the right window
                m_ulWndHandleVal = (uint)hWnd;
                return false;
            }
            return true;
        }

        internal void DoGetWindowId(string strUserArgumentWindowOrProcessName, out int i32ProcessID)
        {
            // The title is handed to the callback through instance fields, so concurrent calls on
            // the same module would overwrite each other's state.
            m_WinTitle = strUserArgumentWindowOrProcessName;
            m_ulWndHandleVal = 0;

            EnumWindows(new EnumWindowsProc(GetIdEnumFunc), 0);
            i32ProcessID = 0;

            // Get the process id corresponding to the process name.
            ManagementClass procManClass = new ManagementClass("Win32_Process");
            ManagementObjectCollection instances = procManClass.GetInstances();
            // The same argument is compared against process image names, for example
            // "notepad.exe". When several processes match, the last one enumerated wins.
            foreach (ManagementObject proc in instances)
            {
                string procName = proc["Name"].ToString();
                if (string.Compare(procName, strUserArgumentWindowOrProcessName, true) == 0)
                {
                    int.TryParse(proc["ProcessId"].ToString(), out i32ProcessID);
                }
            }
        }

        /// <summary>
        /// Retrieves the enclosing rectangle of the MSDHIACPImp2 main window.
        /// 
        /// corecp_command_getwinloc( airlx$, airly$, airrx$, airby$ )
        /// 
        /// Each given parameter names a variable that receives a normalized value: the left and
        /// top of the main window as fractions of the largest screen position that keeps the
        /// window on screen, and its width and height as fractions of the screen size
        /// (0 when minimized, 1 when maximized).
        /// </summary>
        static public void corecp_command_getwinloc(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            // Screen size in pixels.
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            //SM_CXICON - Width of the standard icon size, in pixels. Multiplying this value by 2 gives 
            //the parameter to use for the maximum x and y values of the upper left corner.
            int keepWindowOnScreenX = SystemInformation.IconSize.Width * 2;
            //SM_CYICON - Height of the standard icon size, in pixels.
            int keepWindowOnScreenY = SystemInformation.IconSize.Height;
            //maximum x and y coordinates of the upper left corner of the window.
            int maxWdwPointX = screenWidth - keepWindowOnScreenX;
            int maxWdwPointY = screenHeight - keepWindowOnScreenY;

            // Get the bounds of the application main form.
            Rectangle mainWindowRect = cp.ClientMainWindow.Bounds;

            if (OBJ_BASECLASS.CP_PARAM(args, 1) != null)
            {
                // A window at left 928 on that screen gives 0.5. Values can go below 0 or above 1
                // if the window sits off screen.
                cp.SetScalar(OBJ_STRING.CP_STRINGPARAM(args, 1), mainWindowRect.Left / (double)maxWdwPointX);
            }

            if (OBJ_BASECLASS.CP_PARAM(args, 2) != null)
            {
                cp.SetScalar(OBJ_STRING.CP_STRINGPARAM(args, 2), mainWindowRect.Top / (double)maxWdwPointY);
            }

            if (OBJ_BASECLASS.CP_PARAM(args, 3) != null)
            {
                double normalizedWindowResult;
                if (FormWindowState.Minimized == cp.ClientMainWindow.WindowState)
                {
                    normalizedWindowResult = 0.0;
                }
                else if (FormWindowState.Maximized == cp.ClientMainWindow.WindowState)
                {
                    normalizedWindowResult = 1.0;
                }
                else
                {
                    // Width is divided by the full primary screen width, not the reduced limit, so
                    // a 960-pixel window on a 1920-pixel screen gives 0.5.
                    normalizedWindowResult = (double)(mainWindowRect.Right - mainWindowRect.Left) / screenWidth;
                }

                cp.SetScalar(OBJ_STRING.CP_STRINGPARAM(args, 3), normalizedWindowResult);
            }

            if (OBJ_BASECLASS.CP_PARAM(args, 4) != null)
            {
                double normalizedWindowResult;
                if (FormWindowState.Minimized == cp.ClientMainWindow.WindowState)
                {
                    normalizedWindowResult = 0.0;
                }
                else if (FormWindowState.Maximized == cp.ClientMainWindow.WindowState)
                {
                    normalizedWindowResult = 1.0;
                }
                else
                {
                    normalizedWindowResult = (double)(mainWindowRect.Bottom - mainWindowRect.Top) / screenHeight;
                }

                cp.SetScalar(OBJ_STRING.CP_STRINGPARAM(args, 4), normalizedWindowResult);
            }
        }

        #endregion  // Starter Commands

        #region Basic Commands

        static public void corecp_command_help(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx localModule = cpClient.DORMEREXModule as CommandProcessorEx;

            bool p1MissingCheck = OBJ_BASECLASS.CP_PARAM(args, 1) == null;
            double p1DefaultValue = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 1, 0);
            bool p2MissingCheck = OBJ_BASECLASS.CP_PARAM(args, 2) == null;
            string p2DefaultValue = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, null);

            localModule.corecp_command_help(cp, p1MissingCheck, p1DefaultValue, p2MissingCheck, p2DefaultValue);
        }

        /// <summary>
        /// Constructs file name and path that is to be used as the help page for the given
        /// context identifier, falling back to the index (Table of Contents) page.
        /// </summary>
        private static string ConstructHelpPageFromContextIdentifier(CommandProcessor cp,
            int i32ContextIdentifier)
        {
            string htmlHelpPath = GetHelpPath(cp);
            if (string.IsNullOrEmpty(htmlHelpPath))
            {
                return null;
            }

            string strBHtmlFileName = HelpLookup(i32ContextIdentifier);
            if (string.IsNullOrEmpty(strBHtmlFileName))
            {
                strBHtmlFileName = "index.htm";
            }

            return Path.Combine(htmlHelpPath, strBHtmlFileName);
        }

        private static string ConstructHelpPageFromBaseFileName(CommandProcessor cp,
            string strBasePageFileName)
        {
            if (string.IsNullOrEmpty(strBasePageFileName))
            {
                return null;
            }

            string htmlHelpPath = GetHelpPath(cp);
            if (string.IsNullOrEmpty(htmlHelpPath))
            {
                return null;
            }

            return Path.Combine(htmlHelpPath, strBasePageFileName);
        }

        private void corecp_command_help(CommandProcessor cp, bool bP1Null, double dP1,
            bool bP2Null, string strP2)
        {
            string htmlHelpPath = GetHelpPath(cp);
            if (string.IsNullOrEmpty(htmlHelpPath))
            {
                return;
            }

            string strHtmlFileName;
            // A number alone selects a page by context id. A given string always wins, even when a
            // number is also present. Index.htm is used when nothing is given or the lookup fails.
            if (!bP1Null && bP2Null)
            {
                strHtmlFileName = HelpLookup((int)Math.Round(dP1));
                if (string.IsNullOrEmpty(strHtmlFileName))
                {
                    strHtmlFileName = "index.htm";
                }
            }
            else
            {
                strHtmlFileName = bP2Null ? "index.htm" : strP2;
            }

            string strHtmlramp = Path.Combine(htmlHelpPath, strHtmlFileName);

            // launch the html help
            try
            {
                // The page path is handed to the shell, which opens it with the associated viewer.
                // A failure is shown to the user rather than thrown.
                Process.Start(strHtmlramp);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                ShowOnWPF(); // WPF calls sit in their own method, so this one runs where WPF is absent
                void ShowOnWPF() {
                System.Windows.MessageBox.Show(strHtmlramp, e.Message);
                }
            }
        }

        static public void corecp_command_input(CCpClient cpClient, string strCommandLine)
        {
            bool doFile = false;
            double p1Num = 0;
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx localModule = cpClient.DORMEREXModule as CommandProcessorEx;
            Parse ps = new Parse(cpClient);
            string inputPrompt = string.Empty;
            ps.SetInputLine(strCommandLine);
            // The first token is the command word itself, which is skipped. A following '#'
            // means the input comes from the file numbered by the scalar expression instead of a
            // prompt.
            ps.GetToken();
            ps.Advance();
            ps.GetToken();
            if (ps.CurrTokenType() == (int)EnumToken.toCP_COM)
            {
                ps.Advance();
                ps.ScalarExprAnalyze(out p1Num);
                doFile = true;
            }
            else
            {
                ps.StringExprAnalyze(out inputPrompt);
            }

            ps.GetToken();
            // The expected form is the prompt or file number, then ",", then the variable name
            // token (INPUT #1, line$).
            if (ps.CurrTokenType() != (int)EnumToken.toEQUAL_SIGN)
            {
                throw new CommandProcessorException("ERR_CP_INPUT_SYNTAX",
                    Resources.ERR_CP_INPUT_SYNTAX);
            }

            ps.Advance();
            ps.GetToken();
            if (ps.CurrTokenType() != (int)EnumToken.toSTRING)
            {
                throw new CommandProcessorException("ERR_CP_INPUT_SYNTAX",
                    Resources.ERR_CP_INPUT_SYNTAX);
            }
            string varName = ps.CurrTokStringValue();

            if (doFile)
            {
                localModule.GetStrVarFromFile(cp, p1Num, varName);
            }
            else
            {
                GetStrVarFromScreen(cp, inputPrompt, varName);
            }
        }

        private static void GetStrVarFromScreen(CommandProcessor cp, string prompt, string strVarName)
        {
            // Will be a common dialog.
            string approveString = Resources.IDS_INPUT6_OK;
            string cancelString = Resources.IDS_INPUT6_CANCEL;
            string[] sP2 = { prompt };
            string[] sButtons = { approveString, cancelString, string.Empty };
            INPUTSIXDATA inputSixSettings = new INPUTSIXDATA(1, null, sP2, sButtons);

            string strVar;
            string strCaption;

            cp.TryGetString("INPUT_CAPTION$", out strCaption);
            if (string.IsNullOrEmpty(strCaption))
            {
                strCaption = Resources.IDS_CP_INPUT_TITLE;
            }

            InputSixDialog inputSixDlg = new InputSixDialog(inputSixSettings, strCaption, string.Empty);
            
            // Use what variable given by the user to see if a prior input has been given to us to use as a starting edit point.
            if (!cp.TryGetString(strVarName, out strVar))
            {
                strVar = string.Empty;
            }

            inputSixDlg.m_Text[0] = strVar;

            // Show the dialog.
            cp.DisplayCPDialog(inputSixDlg, true);

            // Only button 1 (OK) stores the text. Cancel or any other outcome leaves the variable
            // unchanged, and _BUTTON is set to 0.
            bool buttonIsPushed = (1 == inputSixSettings.Button);
            if (buttonIsPushed)
            {
                // User clicked the first button - OK, so save the data we got the user to enter.
                cp.SetString(strVarName, inputSixDlg.m_Text[0]);
            }

            // Give the MSL user the means to examine the button the user clicked to dismiss the dialog.
            cp.SetScalar("_BUTTON", buttonIsPushed ? 1 : 0);
        }

        private void GetStrVarFromFile(CommandProcessor cp, double dNum, string varName)
        {
            CP_OPENFILE openFile;
            GetFileInfo(dNum, out openFile, false);

            // ReadLine returns null at end of file, and that null is passed straight to SetString.
            string strPromptLine = openFile.Reader.ReadLine();
            cp.SetString(varName, strPromptLine);
        }

        static public void corecp_command_input6(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx localModule = cpClient.DORMEREXModule as CommandProcessorEx;

            // Verify that the six required parameters were provided.
            for (ushort sN = 1; sN < 7; ++sN)
            {
                if (OBJ_BASECLASS.CP_PARAM(args, sN) == null)
                {
                    throw new CommandProcessorException("ERR_CP_NULL_PARAM",
                        string.Format(Resources.ERR_CP_NULL_PARAM, sN));
                }
            }

            short p1Mode = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            short p2Style = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));
            string p3Title = OBJ_STRING.CP_STRINGPARAM(args, 3);
            // Parameters 4 and 5 must already be string array objects, or the cast throws
            // InvalidCastException.
            OBJ_STRINGARRAY p4Arr = (OBJ_STRINGARRAY)OBJ_BASECLASS.CP_PARAM(args, 4);
            OBJ_STRINGARRAY p5Arr = (OBJ_STRINGARRAY)OBJ_BASECLASS.CP_PARAM(args, 5);
            string p6Vars = OBJ_STRING.CP_STRINGPARAM(args, 6);
            int p7TimeButton = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, 7, 0));
            string p8SelLabel = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 8, string.Empty);
            string p9SelIni = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 9, string.Empty);

            localModule.corecp_command_input6(cp, p1Mode, p2Style, p3Title, p4Arr, p5Arr, p6Vars, p7TimeButton, p8SelLabel, p9SelIni);
        }

        #endregion  // Basic Commands
    }
}
