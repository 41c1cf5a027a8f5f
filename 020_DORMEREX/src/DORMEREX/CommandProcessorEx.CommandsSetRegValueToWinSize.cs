/*
 * Implements a group of macro-language commands for the command processor: registry writes under
 * instrument keys, a timed sleep, SPRINT string formatting, string-array creation, symbol dumps,
 * macro unprotection, a variable lock, and moving or sizing the main window. Each public static
 * entry point takes the client and its parsed argument array. It checks or defaults each argument
 * through the CP_PARAM helpers, then often hands the values to a private instance method on the
 * CommandProcessorEx held in cpClient.DORMEREXModule. The variable-lock level stored in
 * cp.m_iVarLock is written by VARLOCK and read by SPRINT to guard names starting with an
 * underscore. Window changes are marshalled to the UI thread of the main form before they touch
 * it. Further static helpers read compliance switches from the instrument registry key, and the
 * constructor and RegisterCPOperators prepare shared caches and operator handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Microsoft.Win32;
using CommandProcessorEx;
using Properties = CommandProcessorEx.Properties;

namespace DORMEREX
{
    public partial class CommandProcessorEx : IDisposable
    {
        #region corecp_command_setregvalue

        /// <summary>
        /// Writes a DWORD registry value under the key of an instrument. strParam1 is the subkey
        /// tail, strParam2 the value name, dParam3 the data, p4 the instrument number, and
        /// i32Param5 selects the product family (0 or 1).
        /// </summary>
        private void corecp_command_setregvalue_scalar(
            CommandProcessor cp,
            string strParam1,
            string strParam2,
            double dParam3,
            bool bP4Null, // if true, then P4 was not specified and s/b treated as NULL
            double p4,
            int   i32Param5)
        {
            uint lValue;
            // Rounds to the nearest whole number before the cast, so 2.6 is stored as 3.
            lValue = (uint)Math.Round(dParam3);

            int instNum;
            // A missing instance number means instrument 0, which the key builders map to the
            // default instrument key with no number suffix.
            if ( bP4Null )
                instNum = 0;
            else
                instNum = (int)Math.Round(p4);

            string strFullSubkey;
            // The selector picks which key-naming scheme to use; any value other than 0 or 1 is
            // rejected before the registry is touched, and the error reports it as parameter 5.
            switch (i32Param5)
            {
                case 0:
                    // MSD ChemStation:
                    GetSubkey(strParam1, out strFullSubkey, instNum);
                    break;

                case 1:
                    // MassHunter:
                    GetMHSubkey(strParam1, out strFullSubkey, instNum);
                    break;

                default:
                    throw new CommandProcessorException("ERR_PARAMETER_VALUE",
                        string.Format(Properties.Resources.ERR_PARAMETER_VALUE, cp.NameOfCurrentCommand,
                        5, i32Param5));
            }
                        
            try
            {
                // Registry.SetValue creates the key when it does not exist yet, so writing to a
                // new subkey tail does not need a separate create step.
                Microsoft.Win32.Registry.SetValue(strFullSubkey,
                    strParam2, lValue, RegistryValueKind.DWord);
            }
            catch (ArgumentException)
            {
                // Both argument problems (such as a bad root key or an over-long name) and access
                // denial are reported as the same command error naming the full key, so callers
                // see one error kind for every failed write.
                throw new CommandProcessorException("ERR_CP_SET_REGISTRY_VALUE",
                    string.Format(Properties.Resources.ERR_CP_SET_REGISTRY_VALUE, strFullSubkey));
            }
            catch (UnauthorizedAccessException)
            {
                throw new CommandProcessorException("ERR_CP_SET_REGISTRY_VALUE",
                    string.Format(Properties.Resources.ERR_CP_SET_REGISTRY_VALUE, strFullSubkey));
            }
        }

        /// <summary>
        /// Builds the full key path for the MSD ChemStation family. For example, tail "Settings"
        /// with instNum 2 gives HKEY_LOCAL_MACHINE\Software\Agilent\MSD ChemStation Instrument
        /// 2\Settings, and instNum 0 with an empty tail gives the bare ...\MSD ChemStation key.
        /// </summary>
        static void GetSubkey(string strSubkeyTail, out string strValue, int instNum)
        {
            StringBuilder strRet = new StringBuilder();
            strRet.Append(@"HKEY_LOCAL_MACHINE\Software\Agilent\");

            // If instNum is 0, then it means the default MSD instrument, named "MSD ChemStation"
            if (0 == instNum)
            {
                strRet.Append("MSD ChemStation");
            }
            else
            {
                string strSubkey = string.Format("MSD ChemStation Instrument {0}", instNum);
                strRet.Append(strSubkey);
            }

            // The separator is added only when there is a tail, so an empty tail gives the
            // instrument key itself without a trailing backslash.
            if (strSubkeyTail.Length > 0)
            {
                strRet.Append(@"\");
                strRet.Append(strSubkeyTail);
            }
            strValue = strRet.ToString();
        }

        /// <summary>
        /// Builds the key path for the MassHunter family from g_MHGCMSKey. A nonzero instance
        /// number adds " Instrument n" directly to the end of the base key, so instNum 3 with tail
        /// "X" gives the base key followed by " Instrument 3\X".
        /// </summary>
        static void GetMHSubkey(string strSubkeyTail, out string strValue, int instNum)
        {
            StringBuilder strRet = new StringBuilder();
            strRet.Append(g_MHGCMSKey);

            // If instNum is 0, then it means the default MSD instrument, named "GCMS"
            if (0 != instNum)
            {
                string strSubkey = string.Format(" Instrument {0}", instNum);
                strRet.Append(strSubkey);
            }

            // Unlike GetSubkey, this check also accepts a null tail and treats it as empty.
            if (!string.IsNullOrEmpty(strSubkeyTail))
            {
                strRet.Append(@"\");
                strRet.Append(strSubkeyTail);
            }
            strValue = strRet.ToString();
        }

        #endregion

        #region corecp_command_setregvalue

        /// <summary>
        /// Entry point for the string form of the registry command. Arguments 2 (value name) and 3
        /// (string data) are required. Argument 1, the subkey tail, is optional and defaults to
        /// empty, which targets the instrument key itself. Argument 4 is the instrument number, and
        /// argument 5 is the product selector, which defaults to 0.
        /// </summary>
        public static void corecp_command_setregvalue_string(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessorEx cpEx = cpClient.DORMEREXModule as CommandProcessorEx;
            CommandProcessor   cp   = cpClient.CP;

            if (null == OBJ_BASECLASS.CP_PARAM(args, (ushort)2))
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM",
                    string.Format(Properties.Resources.ERR_CP_NULL_PARAM, 2));
            }

            string strParam1 = OBJ_STRING.CP_STRINGPARAM(args, (ushort)2);

            if (null == OBJ_BASECLASS.CP_PARAM(args, (ushort)3))
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM",
                    string.Format(Properties.Resources.ERR_CP_NULL_PARAM, 3));
            }

            string strParam2 = OBJ_STRING.CP_STRINGPARAM(args, (ushort)3);

            string strParam3 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)1, string.Empty);

            // The null test is taken separately because the scalar default of 0.0 alone could not
            // tell an omitted instrument number from an explicit 0.
            bool   bP4Null   = null == OBJ_BASECLASS.CP_PARAM(args, (ushort)4);
            double dbl       = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)4, 0.0);
            int    i32Param5 = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)5, 0.0));

            // The arguments are reordered here: argument 1 (the tail) becomes the first string
            // parameter, argument 2 becomes the value name, and argument 3 becomes the data.
            cpEx.corecp_command_setregvalue_string(cp, strParam3, strParam1, strParam2, bP4Null, dbl, i32Param5);
        }

        /// <summary>
        /// Same key selection and error mapping as the DWORD form, but the data is stored as a
        /// REG_SZ string.
        /// </summary>
        private void corecp_command_setregvalue_string(
            CommandProcessor cp,
            string strParam1,
            string strParam2,
            string strParam3,
            bool   bP4Null,
            double p4,
            int    i32Param5)
        {
            int instNum;
            if ( bP4Null )
                instNum = 0;
            else
                instNum = (int)Math.Round(p4);

            string strFullSubkey;
            switch (i32Param5)
            {
                case 0:
                    // MSD ChemStation:
                    GetSubkey(strParam1, out strFullSubkey, instNum);
                    break;

                case 1:
                    // MassHunter:
                    GetMHSubkey(strParam1, out strFullSubkey, instNum);
                    break;

                default:
                    throw new CommandProcessorException("ERR_PARAMETER_VALUE",
                        string.Format(Properties.Resources.ERR_PARAMETER_VALUE, cp.NameOfCurrentCommand,
                        5, i32Param5));
            }
                        
            try
            {
                Microsoft.Win32.Registry.SetValue(strFullSubkey, strParam2, strParam3, RegistryValueKind.String);
            }
            catch (ArgumentException)
            {
                throw new CommandProcessorException("ERR_CP_SET_REGISTRY_VALUE",
                    string.Format(Properties.Resources.ERR_CP_SET_REGISTRY_VALUE, strFullSubkey));
            }
            catch (UnauthorizedAccessException)
            {
                throw new CommandProcessorException("ERR_CP_SET_REGISTRY_VALUE",
                    string.Format(Properties.Resources.ERR_CP_SET_REGISTRY_VALUE, strFullSubkey));
            }
        }

        #endregion

        #region corecp_command_sleep

        /// <summary>
        /// Pauses the calling thread for a number of seconds given as argument 1, or for one second
        /// when the argument is omitted.
        /// </summary>
        public static void corecp_command_sleep(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            int millicsecs;

            // Seconds are converted to whole milliseconds by rounding, so 0.25 becomes 250 ms and
            // 0.0004 becomes 0 ms.
            if ( null == OBJ_BASECLASS.CP_PARAM(args, 1) )
                millicsecs = 1000;
            else
                millicsecs = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1) * 1000);
            // Zero is accepted and gives a sleep of 0 ms; only negative results, such as -0.1
            // seconds giving -100, are rejected.
            if (0 > millicsecs)    
                throw new CommandProcessorException("ERR_CP_MUST_BE_POSITIVE", Properties.Resources.ERR_CP_MUST_BE_POSITIVE);

            System.Threading.Thread.Sleep(millicsecs);
        }

        #endregion

        #region corecp_command_sprint

        /// <summary>
        /// Parses the whole SPRINT command line itself rather than using pre-split arguments,
        /// because the format expression and the values after it need the expression parser.
        /// </summary>
        private void corecp_command_sprint(CommandProcessor cp, Parse parse, string strCommandLine)
        {

            parse.SetInputLine(strCommandLine);
            // The first token read is the command word; Advance and GetToken then move to the
            // target variable name.
            parse.GetToken();

            // SPRINT VarName USING FormatString, [Params...]

            parse.Advance();
            parse.GetToken();
            if (parse.CurrTokenType() != TOK_TYPE.STRING)
            {
                throw new CommandProcessorException("ERR_CP_SPRINT_SYNTAX", Properties.Resources.ERR_CP_SPRINT_SYNTAX);
            }
            string VariableName = parse.CurrTokStringValue();
            // Names starting with an underscore are refused only while VARLOCK holds a positive
            // level; with the lock at 0 or below they can be assigned freely.
            if (VariableName[0] == '_')           // reserved word for this command processor...
                if (0 < cp.m_iVarLock)            // are we protecting reserved words?
                    throw new CommandProcessorException( "ERR_CP_RESERVED_VAR_NAME", 
                        string.Format(Properties.Resources.ERR_CP_RESERVED_VAR_NAME, VariableName));

            parse.Advance();
            parse.GetToken();

            // optional token for backwards compatibility

            bool    bUsing;
            string  strUsing = string.Empty;
            string  Buffer;

            // A string token after the name is taken as the USING keyword, as in SPRINT s USING
            // "%5.2f", x. Any other token must be a comma, as in SPRINT s, a, b.
            if (parse.CurrTokenType() == TOK_TYPE.STRING)
            {
                string szUsing = "USING";
                // The keyword is compared without regard to case, over at most its first five
                // characters.
                if (string.Compare(parse.CurrTokStringValue(), 0, szUsing, 0, szUsing.Length, true) != 0)
                    throw new CommandProcessorException("ERR_CP_SPRINT_SYNTAX", Properties.Resources.ERR_CP_SPRINT_SYNTAX);

                parse.Advance();
                parse.GetToken();
                // The format is a full string expression, so it may be a literal, a variable, or a
                // concatenation.
                parse.StringExprAnalyze(out strUsing);

			    // unless the line ends here, expecting a comma
                if (parse.CurrTokenType() != TOK_TYPE.EOL)
			    {
                    if ( parse.CurrTokenType() != TOK_TYPE.SEP_COMMA)
                    { 
						throw new CommandProcessorException( "ERR_CP_SPRINT_SYNTAX", Properties.Resources.ERR_CP_SPRINT_SYNTAX);
					}
				    parse.Advance();
			    }
                bUsing = true;
            }
            else
            {
                // In the free-format branch the comma is checked but not consumed, so
                // GetFreeFormatLine starts with the parser still positioned on it.
                if (parse.CurrTokenType() != TOK_TYPE.SEP_COMMA)
                {
                    throw new CommandProcessorException("ERR_CP_SPRINT_SYNTAX", Properties.Resources.ERR_CP_SPRINT_SYNTAX);
                }
                bUsing = false;
            }
		
            if ( bUsing )
            {
                GetUserFormatLine(cp, parse, strUsing, out Buffer);
            }
            else
            {
                GetFreeFormatLine(cp, parse, out Buffer);
            }

            // now we have everything, put it in the variable

            cp.SetString(VariableName, Buffer);
	    }

        /// <summary>
        /// A new Parse is created for each call, so no parser position carries over between SPRINT
        /// commands.
        /// </summary>
        public static void corecp_command_sprint(CCpClient cpClient, string strCommandLine)
        { 
            CommandProcessor cp = cpClient.CP;
            Parse parse = new Parse(cpClient);
            (cpClient.DORMEREXModule as CommandProcessorEx).corecp_command_sprint(cp, parse, strCommandLine);
        }

        #endregion

        #region corecp_command_strdim
        
        /// <summary>
        /// Creates a string array variable. Argument 1 names it and argument 2 gives the element
        /// count, and both are required.
        /// </summary>
        public static void corecp_command_strdim(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            if (null == OBJ_BASECLASS.CP_PARAM(args, (ushort)1))
            {
                throw new CommandProcessorException( "ERR_CP_EXP_VARNAME",
                    string.Format(Properties.Resources.ERR_CP_EXP_VARNAME, 1));
            }

            string StringArrayName = OBJ_STRING.CP_STRINGPARAM(args, (ushort)1);

            if (null == OBJ_BASECLASS.CP_PARAM(args, (ushort)2))
            {
                throw new CommandProcessorException( "ERR_CP_SCALAR_EXPR", 
                    string.Format(Properties.Resources.ERR_CP_SCALAR_EXPR, 2));
            }
            
            // The cast truncates toward zero, so 2.9 gives 2 elements and -0.5 gives 0.
            int iDimSize = (int)OBJ_SCALAR.CP_SCALARPARAM(args, (ushort)2);
            // The accepted range is inclusive at both ends, so a count of 0 passes and creates an
            // empty array, and STRDIM_MAX_ELEMENTS itself is allowed.
            if (iDimSize < 0 || iDimSize > STRDIM_MAX_ELEMENTS)
                throw new CommandProcessorException("ERR_CP_ZERO_LENGTH_ARRAY",
                    string.Format(Properties.Resources.ERR_CP_ZERO_LENGTH_ARRAY, STRDIM_MAX_ELEMENTS));

            OBJ_STRINGARRAY AStr;
            OBJ_STRINGARRAY.OBJOP_CREATE(iDimSize, out AStr);

            // The new array is stored under the given name, and a confirmation with the name and
            // size is then printed.
            cp.SetObject(StringArrayName, AStr);

            string MsgStr = string.Format(Properties.Resources.IDS_STRING_ARRAY_CREATED, StringArrayName, iDimSize);
            cp.PutMsg(CPMessageType.CP_MSG_NORMAL, MsgStr);
        }


        #endregion Str dimension 

        #region Symboldump

        /// <summary>
        /// Without a symbol name, the symbol dump dialog is shown and is disposed when it closes;
        /// with a name, only the matching symbols are printed to output.
        /// </summary>
        public static void corecp_command_symboldump(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            string Symbol = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, (ushort)1, string.Empty);
            if (string.IsNullOrEmpty(Symbol))
            {
                using (SymbolDumpDialog SymDlg = new SymbolDumpDialog(cp))
                {
                    cp.DisplayCPDialog(SymDlg, true);
                }
            }
            else
                SymbolDumpDialog.PrintSymbols(cp, Symbol, false);
        }
        #endregion Symboldumps

        #region Unprotect macro

        /// <summary>
        /// Unprotects a macro file. The file comes from argument 1 or a file-open dialog, and the
        /// password comes from argument 2 or a password dialog; nothing is changed unless a
        /// password is obtained.
        /// </summary>
        public static void corecp_command_unprotectmacro(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;
			string strFileName;

            if (null == OBJ_BASECLASS.CP_PARAM(args, (ushort)1))
            {
                // no filename given: bring up a file-open dialog
                GetMacroFilename(cp, Properties.Resources.IDS_CP_MACRO_UNPROTECT,
                    string.Format("{0} (*.mac)|*.mac", Properties.Resources.IDS_ENCRYPTED_MACRO_FILES), "mac",
                    out strFileName);
            }
            else
            {
                strFileName = OBJ_STRING.CP_STRINGPARAM(args, 1);
                // Only a name with no extension gets .mac added: "proc" becomes "proc.mac", while
                // "proc.txt" is kept as it is.
                if (string.IsNullOrEmpty(Path.GetExtension(strFileName)))
                {
                    strFileName = Path.ChangeExtension(strFileName, ".mac");
                }
			}

            // VerifyMacroName takes the name by reference, so strFileName may be replaced before
            // it is used.
            VerifyMacroName(cp, ref strFileName);

			string Password = null;

			if ( null == OBJ_BASECLASS.CP_PARAM(args, (ushort)2) )
			{
                bool bRet;
                string strHelpPathName = GetHelpPath(cp);
                // The password dialog is shown on the UI thread of whichever main window exists,
                // preferring the Windows Forms window over the WPF one. Both Invoke calls wait for
                // the dialog to close, so Password is set before the check below.
                if (null != cp.ClientMainWindow)
                {
                    cp.ClientMainWindow.Invoke((MethodInvoker)(() =>
                    {
                        WindowUnprotectMacro WindowUnprotectMacro = new WindowUnprotectMacro(cp.ClientMainWindow, strHelpPathName);
                        bRet = (bool)WindowUnprotectMacro.ShowDialog();
                        if (bRet != false)
                            Password = WindowUnprotectMacro.Password;
                    }));
                }
                else
                {
                    ShowOnWPFWindow(); // WPF calls sit in their own method, so this one runs where WPF is absent
                    void ShowOnWPFWindow() {
                    cp.ClientMainWPFWindow.Dispatcher.Invoke((Action)(() =>
                    {
                        WindowUnprotectMacro WindowUnprotectMacro = new WindowUnprotectMacro(cp.ClientMainWPFWindow, strHelpPathName);
                        bRet = (bool)WindowUnprotectMacro.ShowDialog();
                        if (bRet != false)
                            Password = WindowUnprotectMacro.Password;
                    }));
                    }
                }
			}
			else
			{
				Password = OBJ_STRING.CP_STRINGPARAM(args, (ushort)2);
			}

			// A cancelled dialog leaves Password null, and the command then ends quietly with no
			// message.
			if ( null != Password )
			{
				CommandProcessor.mac_UnScrambleMacro( strFileName, Password ) ;
				string str = string.Format(Properties.Resources.IDS_CP_MACRO_UNPROTECT_DONE, strFileName);
				cp.PutMsg(CPMessageType.CP_MSG_NORMAL, str);
			}
		}

        #endregion

        /// <summary>
        /// With an argument, sets the variable lock level (rounded, so 0.6 gives 1); without one it
        /// only reports the current level. Any level above 0 is reported as on.
        /// </summary>
        public static void corecp_command_varlock( CCpClient cpClient, OBJ_BASECLASS[] args )
		{
            CommandProcessor cp = cpClient.CP;

            if (null != OBJ_BASECLASS.CP_PARAM(args, (ushort)1))
            {
                cp.m_iVarLock = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, (ushort)1));
            }
            
            string MsgStr;

            if (0 < cp.m_iVarLock)
            {
                MsgStr = Properties.Resources.IDS_MESSAGESTR_ON;
            }
            else
            {
                MsgStr = Properties.Resources.IDS_MESSAGESTR_OFF;
            }

            string ReportStr = string.Format(Properties.Resources.IDS_CP_VARLOCK_IS, MsgStr);
            cp.PutMsg(CPMessageType.CP_MSG_NORMAL, ReportStr);
		}

        /// <summary>
        /// Moves the main window to a position given as fractions of the screen. Omitted
        /// coordinates are flagged so the instance method can pick defaults.
        /// </summary>
        public static void corecp_command_winmove( CCpClient cpClient, OBJ_BASECLASS[] args )
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx cpEx = cpClient.DORMEREXModule as CommandProcessorEx;

            double dX = 0.0;
            double dY = 0.0;

            bool nul_1 = (null == OBJ_BASECLASS.CP_PARAM(args, (ushort)1));
            if (!nul_1)
                dX = OBJ_SCALAR.CP_SCALARPARAM(args, (ushort)1);

            bool nul_2 = (null == OBJ_BASECLASS.CP_PARAM(args, (ushort)2));
            if (!nul_2)
                dY = OBJ_SCALAR.CP_SCALARPARAM(args, (ushort)2);

            cpEx.corecp_command_winmove(cp, nul_1, dX, nul_2, dY);
        }

        /// <summary>
        /// Positions are scaled to the screen size minus a minimum margin, so part of the window
        /// stays visible even at fraction 1.
        /// </summary>
        private void corecp_command_winmove(CommandProcessor cp, bool nul_1, double x, bool nul_2, double y)
        {

            int WndWidth    = Screen.PrimaryScreen.Bounds.Width;
            int WndHeight   = Screen.PrimaryScreen.Bounds.Height;
            // The margins come from the system icon size. With 32-pixel icons, MinWidth is 64 and
            // MinHeight is 32, so on a 1920x1080 screen MaxWidth is 1856 and MaxHeight is 1048.
            int MinWidth    = SystemInformation.IconSize.Width * 2;
            int MinHeight   = SystemInformation.IconSize.Height;
            int MaxWidth    = WndWidth - MinWidth;
            int MaxHeight   = WndHeight - MinHeight;

            // Note:    The window may be minimized or maximized.
            //          We just ignore because no meaningful way to move window minimized.
            if ( FormWindowState.Minimized == cp.ClientMainWindow.WindowState || FormWindowState.Maximized == cp.ClientMainWindow.WindowState)
                return;        

            Rectangle r;

            // The current width and height are kept; only the top-left corner changes.
            MyGetWindowRect( cp.ClientMainWindow, out r );
            int w = r.Right - r.Left;
            int h = r.Bottom - r.Top;

            int X;
            if ( !nul_1 )
                X = (int)(ClampHiLo( 1, 0, x ) * MaxWidth);
            else
                X = 0;

            int Y;
            if ( !nul_2 )
                Y = (int)(ClampHiLo( 1, 0, y ) * MaxHeight);
            else
                Y = SystemInformation.FrameBorderSize.Height + SystemInformation.CaptionHeight + SystemInformation.MenuHeight;

            this.UpdateMainWindow(cp, X, Y, w, h);
        }

        delegate void UpdateMainWindowDelegate(CommandProcessor cp, int X, int Y, int DX, int DY);

        /// <summary>
        /// When called from a thread other than the UI thread, the method re-invokes itself on the
        /// UI thread and waits for it to finish, so the bounds change always runs on the window's
        /// own thread.
        /// </summary>
        private void UpdateMainWindow(CommandProcessor cp, int X, int Y, int DX, int DY)
        {
            if (cp.ClientMainWindow.InvokeRequired)
            {
                cp.ClientMainWindow.Invoke(new UpdateMainWindowDelegate(UpdateMainWindow), new object[] { cp, X, Y, DX, DY });
                return;
            }

            cp.ClientMainWindow.Bounds = new Rectangle(X, Y, DX, DY);
            cp.ClientMainWindow.Update();
        }

        /// <summary>
        /// Sizes the main window to fractions of the screen size. An omitted size falls back to the
        /// full screen dimension in the instance method.
        /// </summary>
        public static void corecp_command_winsize( CCpClient cpClient, OBJ_BASECLASS[] args )
        {

            CommandProcessorEx cpEx = cpClient.DORMEREXModule as CommandProcessorEx;
            CommandProcessor cp = cpClient.CP;

            bool nul_1 = (null == OBJ_BASECLASS.CP_PARAM(args, (ushort)1));
            double dX = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)1, 0.0);

            bool nul_2 = (null == OBJ_BASECLASS.CP_PARAM(args, (ushort)2));
            double dY = OBJ_SCALAR.CP_SCALARPARAMDEFAULT(args, (ushort)2 , 0.0);

            cpEx.corecp_command_winsize(cp, nul_1, dX, nul_2,  dY);
        }

        private void corecp_command_winsize(CommandProcessor cp, bool nul_1, double x, bool nul_2, double y)
        {

            int WndWidth    = Screen.PrimaryScreen.Bounds.Width;
            int WndHeight   = Screen.PrimaryScreen.Bounds.Height;
            int MinWidth    = SystemInformation.IconSize.Width * 2;
            int MinHeight   = SystemInformation.IconSize.Height;

            int DX;
            // Clamped then scaled: x = 0.5 on a 1920-wide screen gives DX = 960. Values outside
            // [0, 1] act as 0 or 1.
            if ( !nul_1 )
                DX = (int)(ClampHiLo( 1, 0, x ) * WndWidth);
            else
                DX = Screen.PrimaryScreen.Bounds.Width;

            int DY;
            if ( !nul_2 )
                DY = (int)(ClampHiLo( 1, 0, y ) * WndHeight);
            else
                DY = Screen.PrimaryScreen.Bounds.Height;

            // When both sizes are omitted they equal the screen size, which AdjustWindowSize turns
            // into a maximized window.
            AdjustWindowSize(cp.ClientMainWindow, DX, DY, WndWidth, WndHeight, MinWidth, MinHeight);
        }

        private delegate void AdjustWindowSizeDelegate(Form form, int DX, int DY, int WndWidth, int WndHeight, int MinWidth, int MinHeight);

        /// <summary>
        /// Applies the requested size. A 0 by 0 request minimizes the window, and a
        /// full-screen-or-larger request maximizes it. Any other request is clamped between the
        /// icon-based minimum and the screen size, and the window keeps its current top-left
        /// corner.
        /// </summary>
        private void AdjustWindowSize(Form form, int DX, int DY, int WndWidth, int WndHeight, int MinWidth, int MinHeight)
        {
            if (form.InvokeRequired)
            {
                // BeginInvoke does not wait, so when called off the UI thread the command returns
                // before the resize happens.
                form.BeginInvoke(new AdjustWindowSizeDelegate(AdjustWindowSize), new object[] { form, DX, DY, WndWidth, WndHeight, MinWidth, MinHeight });
                return;
            }

            // Only both values at 0 minimizes; a single 0, such as a width of 0 with a height of
            // 540, is raised to MinWidth below instead.
            if (DX == 0 && DY == 0)
            {
                form.WindowState = FormWindowState.Minimized;
                form.Update();
                return;
            }

            if (DX >= WndWidth && DY >= WndHeight)
            {
                form.WindowState = FormWindowState.Maximized;
                form.Update();
                return;
            }

            if (DX < MinWidth)
                DX = MinWidth;
            if (DY < MinHeight)
                DY = MinHeight;
            if (DX > WndWidth)
                DX = WndWidth;
            if (DY > WndHeight)
                DY = WndHeight;

            // The window is restored to Normal before the bounds are set, so that the new size
            // applies to the restored window rather than to a minimized or maximized state.
            if (FormWindowState.Minimized == form.WindowState || FormWindowState.Maximized == form.WindowState)
            {
                form.WindowState = FormWindowState.Normal;
            }

            Rectangle r;
            // The position is read after the state change, so the restored window's top-left
            // corner is the one kept.
            MyGetWindowRect(form, out r);
            int X = r.Left;
            int Y = r.Top;

            form.Bounds = new Rectangle(X, Y, DX, DY);
        }

        /// <summary>
        /// Returns the form's current bounds; without a form it gives a square at the origin whose
        /// side is _dlgItemTreeView.
        /// </summary>
        private static void MyGetWindowRect(Form hWnd, out Rectangle lprc )
        {
            if (hWnd != null)
                lprc = hWnd.Bounds;
            else
                lprc = new Rectangle(0, 0, _dlgItemTreeView, _dlgItemTreeView);
        }

        /// <summary>
        /// Limits x to the range [lo, hi]; with hi 1 and lo 0, -0.3 gives 0, 0.4 stays 0.4, and 2
        /// gives 1.
        /// </summary>
        private static double ClampHiLo(int hi, int lo, double x )
        {
            if (x < lo )
                return lo;
            if( x > hi )
                return hi;
            return x;
        }

        /// <summary>
        /// Reads the EnforceRoleSecurity switch from the MassHunter instrument key. Any nonzero
        /// DWORD means on; a missing value, a missing key, or a value of another registry type
        /// reads as off.
        /// </summary>
        private static bool RoleSecurityMode()
        {
            object regValue = Microsoft.Win32.Registry.GetValue(
                CommandProcessorEx.g_MHGCMSKey, "EnforceRoleSecurity", null);
            if (null == regValue)
                return false;
            Type type = regValue.GetType();
            if ( typeof(Int32) != type)
                return false;

            Int32 i32 = (Int32)regValue;
            return ( 0 != i32 ? true : false );
        }

        /// <summary>
        /// Same pattern for SecureLocalFileSystem: only a DWORD that is not zero turns the mode on.
        /// </summary>
        public static bool SecureLocalFileSystemMode()
        {
            object regValue = Microsoft.Win32.Registry.GetValue(
                CommandProcessorEx.g_MHGCMSKey, "SecureLocalFileSystem", null);
            if (null == regValue)
                return false;
            Type type = regValue.GetType();
            if ( typeof(Int32) != type)
                return false;

            Int32 i32 = (Int32)regValue;
            return ( 0 != i32 ? true : false );
        }

        /// <summary>
        /// Unlike the switches above, this mode needs SecureRemoteFileStorage to equal exactly 1,
        /// not just any nonzero value.
        /// </summary>
        private static bool ECMIntegrationMode()
        {
            object regValue = Microsoft.Win32.Registry.GetValue(
                CommandProcessorEx.g_MHGCMSKey, "SecureRemoteFileStorage", null);
            if (null == regValue)
                return false;
            Type type = regValue.GetType();
            if (typeof(Int32) != type)
                return false;

            Int32 i32 = (Int32)regValue;
            return (1 == i32 ? true : false);
        }

        /// <summary>
        /// Reads the same SecureRemoteFileStorage value as ECMIntegrationMode but requires exactly
        /// 2, so at most one of the two modes can report true at a time.
        /// </summary>
        private static bool DataStoreIntegrationMode()
        {
            object regValue = Microsoft.Win32.Registry.GetValue(
                CommandProcessorEx.g_MHGCMSKey, "SecureRemoteFileStorage", null);
            if (null == regValue)
                return false; ;
            Type type = regValue.GetType();
            if (typeof(Int32) != type)
                return false; ;

            Int32 i32 = (Int32)regValue;
            return (2 == i32 ? true : false);
        }

        /// <summary>
        /// Requires all three modes. Evaluation stops at the first false check, so with
        /// SecureLocalFileSystem off the other two registry values are not read.
        /// </summary>
        public static bool FullComplianceMode()
        {
            bool bRet = SecureLocalFileSystemMode() && ECMIntegrationMode() && RoleSecurityMode();
            return bRet;
        }

        #region Thread variables

        public bool AbortPending
        {
            get;
            private set;
        }
        private bool bCPNOWAITThreadDone = true;

        #endregion

        #region WndTitle variables

        private string m_WinTitle = string.Empty;

        #endregion

        #region rand
        Rand rand = new Rand();

        #endregion

        #region constructor
        string m_IniFileFullPathName = string.Empty;
        /// <summary>
        /// Starts the find-first cache and the open-file table empty, and prepares a regex that
        /// matches runs of decimal digits.
        /// </summary>
        public CommandProcessorEx()
        {
            this.m_FindFirstCache = new Dictionary<int, FindFirstFileCache>();
            OpenFileList = new Dictionary<int, CP_OPENFILE>();
            string str = @"\d+";
            this.m_ttoi = new Regex(str);
        }
        #endregion
        /// <summary>
        /// Registers operator handlers keyed by operand types and token. For example, two scalars
        /// joined by the range token build a range, and range or scalar-array pairs get equality,
        /// inequality, and plus. The one unary entry for ranges is registered on the plus token
        /// with RangeNegate.
        /// </summary>
        private static void RegisterCPOperators(CCpClient cpClient)
        {
            CommandProcessor cp = cpClient.CP;
            cp.AddBinaryOperator(cpClient, typeof(OBJ_SCALAR), typeof(OBJ_SCALAR), TOK_TYPE.OP_RANGE , OBJ_RANGE.ScalarRangeConstruct);
            cp.AddBinaryOperator(cpClient, typeof(OBJ_RANGE), typeof(OBJ_RANGE), TOK_TYPE.OP_EQ , OBJ_RANGE.RangeEqual);
            cp.AddBinaryOperator(cpClient, typeof(OBJ_RANGE), typeof(OBJ_RANGE), TOK_TYPE.OP_NE , OBJ_RANGE.RangeNotEqual);
            cp.AddBinaryOperator(cpClient, typeof(OBJ_RANGE), typeof(OBJ_RANGE ), TOK_TYPE.OP_PLUS , OBJ_RANGE.RangeAdd);
            cp.AddUnaryOperator(cpClient, typeof(OBJ_RANGE), TOK_TYPE.OP_PLUS , OBJ_RANGE.RangeNegate);
            cp.AddBinaryOperator(cpClient, typeof(OBJ_SCALARARRAY), typeof(OBJ_SCALARARRAY), TOK_TYPE.OP_PLUS , OBJ_SCALARARRAY.ScalarArrayAdd);
            cp.AddBinaryOperator(cpClient, typeof(OBJ_SCALARARRAY), typeof(OBJ_SCALARARRAY), TOK_TYPE.OP_NE , OBJ_SCALARARRAY.ScalarArrayNotEqual);
            cp.AddBinaryOperator(cpClient, typeof(OBJ_SCALARARRAY), typeof(OBJ_SCALARARRAY), TOK_TYPE.OP_EQ , OBJ_SCALARARRAY.ScalarArrayEqual);
        }
    }
}
