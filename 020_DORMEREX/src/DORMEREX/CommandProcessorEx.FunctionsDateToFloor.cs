/*
 * Implements a run of command-processor script functions, from date through floor. Most come as
 * pairs: a public static entry point takes the client and its 1-based argument array, gets the
 * client's CommandProcessorEx module, and hands off to a private instance method that does the
 * work and wraps the answer in an OBJ_STRING, OBJ_SCALAR or array object. Some functions also
 * write named processor variables, such as TIME_COMPONENTS, SIZE or a caller-named string. Some
 * read optional scalars such as PROCWAITMSEC, FILESTAT_RECURSE or _No_$. Module state kept between
 * calls includes the remoting link table keyed by port, the lazily loaded table of numbered
 * strings, and the find-handle cache that findfirstfile fills, findnextfile walks and findclose
 * empties.
 */
namespace DORMEREX {
    using System;
    using System.Collections.Generic;
    using Agilent.MassSpectrometry;
    using Agilent.MassSpectrometry.MSDChem;
    using System.Net.Sockets;
    using System.IO;
    using System.Globalization;
    using System.Security.Permissions;
    using global::CommandProcessorEx;
    using Properties = global::CommandProcessorEx.Properties;
    using Resources = global::CommandProcessorEx.Properties.Resources;
    public partial class CommandProcessorEx : IDisposable {

        #region corecp_function_date
        /// <summary>
        /// Returns the date string from GetTimeString. Through the instance overload it also stores
        /// the TIME_COMPONENTS array, so a script can read the separate pieces after calling this
        /// function.
        /// </summary>
        public static void corecp_function_dateDolr(
                CCpClient cpClient,
                OBJ_BASECLASS[] args,
                out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            string strDate;
            (cpClient.DORMEREXModule as CommandProcessorEx).corecp_function_dateDolr(cp, true, out strDate);
            OBJ_STRING cpString;
            OBJ_STRING.OBJOP_CREATE(strDate, out cpString);
            cpResult = cpString;
        }

        /// <summary>
        /// Gets the formatted string and the DateTime it came from in one call, so the returned
        /// string and the stored components describe the same instant rather than two separate
        /// clock reads.
        /// </summary>
        private void corecp_function_dateDolr(CommandProcessor cp, bool bUseMMDDYY, out string strDate)
        {
            DateTime dateTime;
            GetTimeString(cp, true, out strDate, out dateTime);
            SetDateComponentStrings(cp, dateTime);
        }

        /// <summary>
        /// Builds an eight-element string array and stores it as TIME_COMPONENTS. Numbers are not
        /// zero-padded and the weekday is the enum name. So 9:05 on a Monday in March gives month
        /// "3", weekday "Monday", hour "9" and minute "5", with hours running 0 to 23.
        /// </summary>
        private void SetDateComponentStrings(CommandProcessor cp, DateTime dateTime)
        {
            OBJ_STRINGARRAY cpTimeComponents;
            OBJ_STRINGARRAY.OBJOP_CREATE(8, out cpTimeComponents);
            cpTimeComponents[0] = dateTime.Year.ToString(); // Year
            cpTimeComponents[1] = dateTime.Month.ToString(); // Month
            cpTimeComponents[2] = dateTime.Day.ToString(); // Day
            cpTimeComponents[3] = dateTime.DayOfWeek.ToString(); // DayOfWeek
            cpTimeComponents[4] = dateTime.Hour.ToString(); // Hour
            cpTimeComponents[5] = dateTime.Minute.ToString(); // Minute
            cpTimeComponents[6] = dateTime.Second.ToString(); // Second
            cpTimeComponents[7] = dateTime.Millisecond.ToString(); // Millisecond

            cp.SetObject("TIME_COMPONENTS", cpTimeComponents);
        }
        #endregion

        #region corecp_function_ddeinitiate
        /// <summary>
        /// Script arguments are an application name ending in a port number and an optional mode
        /// word. The scalar result is the port, used as the link identifier, or 0 when the probe
        /// fails and errors for unreachable links are switched off.
        /// </summary>
        public static void
        corecp_function_ddeinitiate(
            CCpClient cpClient,
            OBJ_BASECLASS[] args,
            out OBJ_BASECLASS cpResult)
        {
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            string strParam1 = OBJ_STRING.CP_STRINGPARAM(args, 1 /* 1-Relative */);
            string strParam2 = OBJ_STRING.CP_STRINGPARAM(args, 2 /* 1-Relative */);
            double dbl;
            dormerexModule.corecp_function_ddeinitiate(strParam1, strParam2, out dbl);
            OBJ_SCALAR cpScalar;
            OBJ_SCALAR.OBJOP_CREATE(dbl, out cpScalar);
            cpResult = cpScalar;
        }

        private void corecp_function_ddeinitiate(string strParam1, string strParam2, out double dbl) {
            // Only the word CPNOWAIT, in any letter case, selects asynchronous execution; any
            // other second argument, including an empty one, gives a synchronous link.
            bool bAsync = (0 == string.Compare(strParam2, "CPNOWAIT", true /* case insensitive compare */));
            dbl = RemotingInitiateLink(strParam1, bAsync);
        }

        /// <summary>
        /// Keeps one remoting link per port in CPNetRemotingServers, created on first use. A port
        /// that already has an entry is returned at once without a new probe, and the
        /// bAsynchronousExecute flag of that later call is not applied to it. The return value is
        /// the port, which doubles as the link handle, or 0 when the server cannot be reached and
        /// the setting allows a silent failure.
        /// </summary>
        private double RemotingInitiateLink(string strAppName, bool bAsynchronousExecute)
        {
            // The table is created lazily on the first link request, with room for four entries
            // before it grows.
            if (this.CPNetRemotingServers == null) {
                CPNetRemotingServers = new Dictionary<int, Remoting.CPNetRemotingServerInfo>(4);
            }

            int portID;
            string strServiceObjectName;
            ExtractPortIdentifier(strAppName, out strServiceObjectName, out portID);
            Remoting.CPNetRemotingServerInfo serviceInfo;

            if (!CPNetRemotingServers.TryGetValue(portID, out serviceInfo)) {
                string url = string.Format("tcp://localhost:{0}/{1}", portID, strServiceObjectName);
                Remoting.CPNetRemotingServerInfo info = null;
                try {
                    // trying to connect to server
                    Remoting.ICPDDE dispatcher =
                            (Remoting.ICPDDE)
                            Activator.GetObject(
                                            typeof(Remoting.ICPDDE),
                                            url);
                    // Activator.GetObject only builds a proxy and does not contact the server, so
                    // getting past this point does not show that a server is listening; the probe
                    // below is what tests it.
                    info = new Remoting.CPNetRemotingServerInfo(
                                                    strServiceObjectName,
                                                    dispatcher,
                                                    bAsynchronousExecute);
                    // The server info is stored before the probe below; a link that fails the
                    // probe is removed from the cache again.
                    CPNetRemotingServers.Add(portID, info);
                }
                catch (System.Runtime.Remoting.RemotingException) {
                    // Only a RemotingException from building the proxy is converted here, and it
                    // fires before the entry is added, so the table is left unchanged.
                    throw new CommandProcessorException("ERR_CP_DDEITEM", Resources.ERR_CP_DDEITEM);
                }

                // then, try a dummy connection to validate remote server
                try {
                    double dblResult;
                    // The request for PAT serves only as a round trip to the server; the value it
                    // returns is discarded.
                    info.ServerInterface.DDERequestScalar("PAT", out dblResult); // if no server, .DDERequest will throw an exception
                }
                catch (System.Net.Sockets.SocketException soex) {
                    // Only a SocketException counts as an unreachable server; any other exception
                    // from the probe propagates and leaves the new entry in the table.
                    CPNetRemotingServers.Remove(portID);
                    // GenerateErrorForNoCPNetRemotingConnection chooses between two outcomes.
                    // Either an error is raised naming the port and the socket message, or 0 is
                    // returned so the script can test the result itself.
                    if (Properties.Settings.Default.GenerateErrorForNoCPNetRemotingConnection)
                        throw new CommandProcessorException("ERR_CP_NET_REMOTING_ACTIVITY", string.Format(Resources.ERR_CP_NET_REMOTING_ACTIVITY, portID, soex.Message));
                    else 
                        portID = 0;
                }
            }

            return portID;
        }

        /// <summary>
        /// Splits a name into a service object name and the decimal digits at its end by scanning
        /// backwards to the first non-digit. For CPSERVER5001 the scan stops on the R at index 7
        /// and steps forward to index 8, giving port 5001 and name CPSERVER. When the trailing text
        /// is not a valid int, TryParse leaves the port at 0.
        /// </summary>
        private void ExtractPortIdentifier(string strAppName, out string strServiceObjectName, out int i32PortIdentifier)
        {
            i32PortIdentifier = 0;

            // locate the start of the port number
            int startIndex;
            for (startIndex = strAppName.Length - 1; startIndex >= 0; startIndex--) {
                if (!char.IsDigit(strAppName[startIndex])) {
                    if (startIndex < strAppName.Length - 1) // no need to readjust if the last character is not a digit
                        startIndex++; // it backed up 1 extra, readjust to the beginning of the digit sequence
                    break;
                }
            }
            int.TryParse(strAppName.Substring(startIndex),out i32PortIdentifier);
            strServiceObjectName = strAppName.Substring(0, startIndex);
        }
        #endregion

        #region corecp_function__
        /// <summary>
        /// Argument 1 is the string identifier, rounded and cast to uint; argument 2 is the
        /// fallback text. Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public static void corecp_function__Dolr(
            CCpClient cpClient,
            OBJ_BASECLASS[] args,
            out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            /* 1-Relative */
            uint ulStringIdentifier = (uint)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));
            /* 2-Relative */
            string strDefault = OBJ_STRING.CP_STRINGPARAM(args, 2);
            dormerexModule.corecp_function__Dolr(cp,ulStringIdentifier, strDefault, out cpResult);
        }

        /// <summary>
        /// Returns the fallback when the _No_$ scalar reads above zero or when the identifier is
        /// not in the table; otherwise it returns the loaded text. The table is loaded on the first
        /// call that finds it null, even when _No_$ is set, so a missing or malformed string file
        /// raises an error in either case.
        /// </summary>
        private void corecp_function__Dolr(CommandProcessor cp, uint ulStringIdentifier, string strDefault, out OBJ_BASECLASS cpResult)
        {
            string strResult = strDefault;
            double dbl;
            cp.TryGetScalar("_No_$", out dbl);
            bool bNoMacroStrings = (0d < dbl); // <- The macro TIMES=_NO_$ is set. Therefore, do not return the string identifier
            if (m_MacroStrings == null)
                LoadGlobalizedStringFile();
            // TryGetValue sets strResult to null on a miss, which is why the fallback is assigned
            // again here instead of relying on the earlier initialisation.
            if (bNoMacroStrings || !m_MacroStrings.TryGetValue(ulStringIdentifier, out strResult))
                strResult = strDefault;
            OBJ_STRING cpString;
            OBJ_STRING.OBJOP_CREATE(strResult, out cpString);
            cpResult = cpString;
        }

        /// <summary>
        /// Reads globalizedIC.txt, located through GetLocalizedFile under the executables folder,
        /// into m_MacroStrings. Each line with a comma gives an unsigned identifier before the
        /// first comma and the text between the first and last double quote. So 42,"Hello, world"
        /// maps 42 to Hello, world. Lines without a comma are skipped, and for a repeated
        /// identifier the first line wins.
        /// </summary>
        internal void LoadGlobalizedStringFile ()
        {
            // The dictionary is assigned before the file is read. If opening or parsing then
            // throws, later lookups find it non-null and do not retry the load, so they see only
            // the entries read so far.
            m_MacroStrings = new Dictionary<uint, string>();

            // Decodes with the ANSI code page of the current UI culture, so any non-ASCII text in
            // the file must be saved in that code page.
            System.Text.Encoding textEncoding = System.Text.Encoding.GetEncoding(System.Threading.Thread.CurrentThread.CurrentUICulture.TextInfo.ANSICodePage);

            string strFile = GetLocalizedFile(GetExecutablesPath(), "globalizedIC.txt");

            StreamReader sr;
            try {
                sr = new System.IO.StreamReader(strFile, textEncoding);
            }
            catch {
                // Any failure to open, not only a missing file, is reported as
                // ERR_CP_MACRO_STRING_OPEN with the resolved path.
                throw new CommandProcessorException("ERR_CP_MACRO_STRING_OPEN", string.Format(Resources.ERR_CP_MACRO_STRING_OPEN, strFile));
            }
            while (true) {
                string strLine = sr.ReadLine();
                if (strLine == null)
                    break;
                int commaIndex = strLine.IndexOf(',');
                if (-1 != commaIndex) {
                    try {
                        // uint.Parse rejects negative or non-numeric text before the comma. A line
                        // with fewer than two quotes makes Substring get a negative length. All of
                        // these abort the whole load with the parse error.
                        uint ui32 = uint.Parse(strLine.Substring(0, commaIndex));
                        int firstQuoteIndex = strLine.IndexOf('"');
                        int lastQuoteIndex = strLine.LastIndexOf('"');
                        string strText = strLine.Substring(firstQuoteIndex + 1, lastQuoteIndex - firstQuoteIndex - 1);

                        if (!m_MacroStrings.ContainsKey(ui32)) {
                            m_MacroStrings.Add(ui32, strText);
                        }
                    }
                    catch {
                        throw new CommandProcessorException("ERR_CP_MACRO_STRING_PARSE", string.Format(Resources.ERR_CP_MACRO_STRING_PARSE, strFile));
                    }
                }
            }
        }
        #endregion

        #region corecp_function_eof
        /// <summary>
        /// Returns 1 when the reader of the open file named by the handle argument has reached the
        /// end of its stream, otherwise 0; GetFileInfo resolves the handle.
        /// </summary>
        public static void corecp_function_eof(
            CCpClient cpClient,
            OBJ_BASECLASS[] args,
            out OBJ_BASECLASS cpResult)
        {
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            // 1-Relative
            double hFile = OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            CP_OPENFILE fileInfo;
            dormerexModule.GetFileInfo(hFile, out fileInfo, false);
            OBJ_SCALAR cpScalar;
            OBJ_SCALAR.OBJOP_CREATE(fileInfo.Reader.EndOfStream ? 1 : 0, out cpScalar);
            cpResult = cpScalar;
        }
        #endregion

        #region corecp_function_eqstr
        /// <summary>
        /// Compares the two string arguments ignoring case under the current culture's rules. It
        /// returns 1 when they are equal and 0 otherwise, so ABC and abc give 1.
        /// </summary>
        public static void corecp_function_eqstr(
            CCpClient cpClient,
            OBJ_BASECLASS[] args,
            out OBJ_BASECLASS cpResult)
        {
            string strIdent = OBJ_STRING.CP_STRINGPARAM(args, 1 /* 1-Relative */);
            string strVal = OBJ_STRING.CP_STRINGPARAM(args, 2 /* 2-Relative */);
            OBJ_SCALAR cpScalar;
            OBJ_SCALAR.OBJOP_CREATE(0 == string.Compare(strIdent, strVal, true /* case insensitive compare */) ? 1 : 0, out cpScalar);
            cpResult = cpScalar;
        }
        #endregion

        #region corecp_function_exec
        /// <summary>
        /// Starts an external program from one command string and a window-style code, optionally
        /// waits for it, and returns 1 if Process.Start reported a new process, otherwise 0. In
        /// full compliance mode it may only run from inside a macro.
        /// </summary>
        public static void corecp_function_exec(
            CCpClient cpClient,
            OBJ_BASECLASS[] args,
            out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            if (FullComplianceMode() && !cp.IsMacroRunning())
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", Resources.ERR_CP_MACRO_ONLY);

            string strContents = OBJ_STRING.CP_STRINGPARAM(args, 1 /* 1-Relative */);
            int iCount = strContents.Length;
            double dblResult = OBJ_SCALAR.CP_SCALARPARAM(args, 2 /* 2-Relative */);


            // The style code is truncated toward zero, so 2.9 selects Minimized and -0.5 selects
            // Hidden. Anything outside 0 to 3 after truncation is rejected as an unexpected EXEC
            // argument.
            short i16Result = (short) dblResult;
            System.Diagnostics.ProcessWindowStyle CPProcStyle;
                switch (i16Result) {
                    case 0: CPProcStyle = System.Diagnostics.ProcessWindowStyle.Hidden; break;
                    case 1: CPProcStyle = System.Diagnostics.ProcessWindowStyle.Normal; break;
                    case 2: CPProcStyle = System.Diagnostics.ProcessWindowStyle.Minimized; break;
                    case 3: CPProcStyle = System.Diagnostics.ProcessWindowStyle.Maximized; break;
                    default: throw new CommandProcessorException("ERR_CP_UNEXPECTED_FUNC_ARG", string.Format(Resources.ERR_CP_UNEXPECTED_FUNC_ARG, "EXEC"));
                }
            // Disposing the Process object at the end of the using block releases its handle but
            // does not stop the program that was started.
            using (System.Diagnostics.Process theProc = new System.Diagnostics.Process()) {
                // Parse the command processor statement
                    bool bInsideQuotes = false;
                    int i = 0;
                // Finds where the executable name ends: at the first whitespace outside quotes, or
                // just past the second quote seen. For "C:\Tools\a b.exe" -x the closing quote is
                // at index 17, so i becomes 18. For notepad.exe x.txt the scan stops on the space
                // at index 11.
                for (; i < iCount; i++) {
                        char c = strContents[i];

                        if (c == '"') { // quote character
                            if (bInsideQuotes) /* We're through with the file name when we close quotes around it */{
                                i++;
                                break;
                            }
                            else /* "C:\P"rogram Files\Internet Explorer\iexplore.exe"   Here, the quotes end inside the path name so we should continue with bInsideQuotes == TRUE */
                                bInsideQuotes = true;
                        }

                        if ((!bInsideQuotes) && Char.IsWhiteSpace(c)) /* c is " " */
                            break;
                    }
                    /* At this point, the first i chars should be the executable name, and the rest should be the
                     * command line. Note the situation where the executable is specified literally in the first set of quotes is valid,
                     * all the rest of the chars are the command line, even if expressed within pairs of quotes */
                theProc.StartInfo.Arguments = strContents.Substring(i, iCount - i);
                // The argument text set just above keeps its leading whitespace, so the quoted
                // example passes " -x". The name part is passed through EliminateEnclosingQuotes
                // before it becomes FileName.
                theProc.StartInfo.FileName = EliminateEnclosingQuotes(strContents.Substring(0, i));
                theProc.StartInfo.WindowStyle = CPProcStyle;
                bool bRet = false; // return value

                // The name must be an existing file path as given, absolute or relative to the
                // current folder. A bare program name found only on the search path fails here
                // with SYSERR_OPENFILE_FAILED and nothing is started.
                if (File.Exists(theProc.StartInfo.FileName)) {
                    try {
                        // Only a Win32Exception from Start is converted to ERR_CP_EXEC_FAILED;
                        // other exceptions propagate.
                        bRet = theProc.Start();
                    }
                    catch (System.ComponentModel.Win32Exception w32ex) {
                        throw new CommandProcessorException ("ERR_CP_EXEC_FAILED", string.Format(Resources.ERR_CP_EXEC_FAILED, theProc.StartInfo.FileName));
                    }
                }
                else {
                    throw new CommandProcessorException("SYSERR_OPENFILE_FAILED", string.Format(Resources.SYSERR_OPENFILE_FAILED, theProc.StartInfo.FileName));
                }
                    double dblProcWait; // milliseconds
                    // Waiting happens only when PROCWAITMSEC is defined, and the value is rounded
                    // to whole milliseconds, so 1500.4 waits up to 1500 ms. The wait's outcome is
                    // ignored, so a timeout still leaves the result at 1 when Start succeeded.
                    bool bGot = cp.TryGetScalar("PROCWAITMSEC", out dblProcWait); // optional, 0d = infinite
                    if (bGot) {
                        int i32ProcWait = (int)Math.Round(dblProcWait);
                        if (0 >= i32ProcWait)
                            i32ProcWait = int.MaxValue; // indefinite
                        theProc.WaitForExit(i32ProcWait);
                    }
                // dblResult, which held the style code, is reused for the return value.
                dblResult = (bRet ? 1 : 0);
            }
            OBJ_SCALAR cpScalar;
            OBJ_SCALAR.OBJOP_CREATE(dblResult,out cpScalar);
            cpResult = cpScalar;
        }
        #endregion

        #region corecp_function_exp
        /// <summary>
        /// Returns e raised to the first argument. As with Math.Exp, a large positive argument
        /// gives positive infinity and a large negative one gives 0.
        /// </summary>
        public static void corecp_function_exp(
            CCpClient cpClient,
            OBJ_BASECLASS[] args,
            out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR cpScalar;
            OBJ_SCALAR.OBJOP_CREATE(Math.Exp(OBJ_SCALAR.CP_SCALARPARAM(args, 1)), out cpScalar);
            cpResult = cpScalar;
        }
        #endregion

        #region corecp_function_fileattributes
        /// <summary>
        /// Argument 1 is a path passed straight to File.SetAttributes and File.GetAttributes.
        /// Argument 2 is a string of attribute letters, uppercased here so lower case works too.
        /// </summary>
        public static void corecp_function_fileattributesDolr(
            CCpClient cpClient,
            OBJ_BASECLASS[] args,
            out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            string aFileMask = OBJ_STRING.CP_STRINGPARAM(args, 1 /* 1-Relative */);
            string aFileAttributes = OBJ_STRING.CP_STRINGPARAM(args, 2 /* 2-Relative */);
            aFileAttributes = aFileAttributes.ToUpper();
            dormerexModule.corecp_function_fileattributesDolr(cp,aFileMask,aFileAttributes,out cpResult);
        }

        /// <summary>
        /// Sets, then reports, the attributes of one file. Letters N, R, H, Y, T and A are combined
        /// into a FileAttributes value, and any other letter adds nothing. When the letter string
        /// is not empty, that value is written with SetAttributes, which replaces the whole set.
        /// The attributes are then read back and encoded in the same letters in that order, so RH
        /// on a plain file returns RH. With an empty path the letter string is returned unchanged.
        /// </summary>
        private void corecp_function_fileattributesDolr(CommandProcessor cp, string FileMask, string strAttributes, out OBJ_BASECLASS result)
        {
            System.IO.FileAttributes aFileAttributes;

            if ((int)FileMask.Length > 0) {
                aFileAttributes = 0;
                /* N - Normal
                 * A - Archived
                 * R - Read-only
                 * H - Hidden
                 * Y - System
                 * T - Temporary file
                 */
                if (strAttributes.Contains("N"))
                    aFileAttributes |= System.IO.FileAttributes.Normal;
                if (strAttributes.Contains("R"))
                    aFileAttributes |= System.IO.FileAttributes.ReadOnly;
                if (strAttributes.Contains("H"))
                    aFileAttributes |= System.IO.FileAttributes.Hidden;
                if (strAttributes.Contains("Y"))
                    aFileAttributes |= System.IO.FileAttributes.System;
                if (strAttributes.Contains("T"))
                    aFileAttributes |= System.IO.FileAttributes.Temporary;
                if (strAttributes.Contains("A"))
                    aFileAttributes |= System.IO.FileAttributes.Archive;

                if (strAttributes.Length > 0) {
                    try {
                        System.IO.File.SetAttributes(FileMask, aFileAttributes);
                    }
                    catch (System.IO.IOException ioex) {
                        // IOException and its subclasses, such as FileNotFoundException, become
                        // ERR_FILE_ATTRIBUTES; UnauthorizedAccessException propagates unchanged.
                        throw new CommandProcessorException("ERR_FILE_ATTRIBUTES",string.Format(Resources.ERR_FILE_ATTRIBUTES, FileMask));
                    }
                }

                aFileAttributes = 0;
                strAttributes = string.Empty;
                /* Return the attributes */
                aFileAttributes = System.IO.File.GetAttributes(FileMask);
                // N is reported only when the value is exactly Normal, while the other letters
                // each test a single bit, so ReadOnly plus Archive gives RA.
                if (aFileAttributes == System.IO.FileAttributes.Normal)
                    strAttributes += "N";

                if ((aFileAttributes & System.IO.FileAttributes.ReadOnly) != 0)
                    strAttributes += "R";

                if ((aFileAttributes & System.IO.FileAttributes.Hidden) != 0)
                    strAttributes += "H";

                if ((aFileAttributes & System.IO.FileAttributes.System) != 0)
                    strAttributes += "Y";

                if ((aFileAttributes & System.IO.FileAttributes.Temporary) != 0)
                    strAttributes += "T";

                if ((aFileAttributes & System.IO.FileAttributes.Archive) != 0)
                    strAttributes += "A";
            }

            OBJ_STRING cpString;
            OBJ_STRING.OBJOP_CREATE(strAttributes, out cpString);
            result = cpString;
        }
        #endregion

        #region corecp_command_filesize
        /// <summary>
        /// Stores the byte length of the named file in the SIZE scalar. It stores -1 when the name
        /// is empty, names a folder or does not exist, because File.Exists is false for all of
        /// these.
        /// </summary>
        public static void corecp_command_filesize(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            const int FileNameIndex = 1; // 1-Relative
            string strFileName = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, FileNameIndex, string.Empty);

            double size;
            if (File.Exists(strFileName)) {
                System.IO.FileInfo inf = new System.IO.FileInfo(strFileName);
                size = inf.Length;
            }
            else
                size = -1d;

            cpClient.CP.SetScalar("SIZE", size);
        }
        #endregion
        #region corecp_function_filestat

        /// <summary>
        /// Classifies a file from the value SHGetFileInfo returns with SHGFI.EXETYPE. The low 16
        /// bits are compared with two-letter signatures built with the first letter in the low
        /// byte, so ('Z' &lt;&lt; 8 | 'M') is 0x5A4D. When the high word is zero, MZ gives DOS and
        /// PE gives Win32Console; otherwise NE, PE or LE gives Windows. A missing file, a zero
        /// result or any other pair gives Unknown.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        private static ExecutableType IsExecutable(string fileName) {
            if (fileName == null)
                throw new ArgumentNullException("fileName");

            // Create the Default Return Value
            ExecutableType returnValue = ExecutableType.Unknown;

            // Create the Shell File Info Structure
            SHFILEINFO shellFileInfo = new SHFILEINFO();

            // Check that the file exists!
            if (System.IO.File.Exists(fileName)) {

                // Get the File Info
                IntPtr result = SHGetFileInfo(fileName,
                                               FileAttributes.Normal,
                                               ref shellFileInfo,
                                               System.Runtime.InteropServices.Marshal.SizeOf(shellFileInfo),
                                               SHGFI.EXETYPE);

                // Get the Windows Word and the Dos Word
                int intResult = result.ToInt32();
                int intWindowsWord = intResult & 0x0000FFFF;
                int intDosWord = intResult >> 16;

                // Do a sanity check and if no result return unknown
                if (intResult == 0)
                    returnValue = ExecutableType.Unknown;
                // Check the Conditions
                else if (intDosWord == 0) {
                    if (intWindowsWord == ((int)'Z' << 8 | 'M'))
                        returnValue = ExecutableType.DOS;
                    else if (intWindowsWord == ((int)'E' << 8 | 'P'))
                        returnValue = ExecutableType.Win32Console;
                }
                else if (intWindowsWord == ((int)'E' << 8 | 'N') ||
                         intWindowsWord == ((int)'E' << 8 | 'P'))
                    returnValue = ExecutableType.Windows;
                else if (intWindowsWord == ((int)'E' << 8 | 'L'))
                    returnValue = ExecutableType.Windows;
            }

            // Return the Result
            return returnValue;
        }

        /// <summary>
        /// Adds up the lengths of the files directly in a folder and, when bRecursive is set, of
        /// every folder below it by calling itself. Access denial or an over-long path anywhere in
        /// the walk aborts the total with ERR_FILESTAT_ARGUMENT, naming the folder where it
        /// happened plus the system message. Other exceptions, such as a folder removed during the
        /// walk, propagate.
        /// </summary>
        private static double GetSizeOfTotalFolderContents(string strFolderContents, bool bRecursive)
        {
            double dblTotalSize = 0;
            try {
                DirectoryInfo dir = new DirectoryInfo(strFolderContents);

                foreach (System.IO.FileInfo file in dir.GetFiles()) {
                    dblTotalSize += file.Length;
                }

                if (bRecursive) {
                    foreach (DirectoryInfo subdir in dir.GetDirectories()) {
                        dblTotalSize += GetSizeOfTotalFolderContents(subdir.FullName, bRecursive);
                    }
                }
            }
            catch (UnauthorizedAccessException ex) {
                throw new CommandProcessorException("ERR_FILESTAT_ARGUMENT", string.Format(Resources.ERR_FILESTAT_ARGUMENT, strFolderContents) + " " + ex.Message);
            }
            catch (PathTooLongException ex) {
                throw new CommandProcessorException("ERR_FILESTAT_ARGUMENT", string.Format(Resources.ERR_FILESTAT_ARGUMENT, strFolderContents) + " " + ex.Message);
            }
            return dblTotalSize;
        }

        /// <summary>
        /// Argument 1 is a file or folder path; the result is an 11-element scalar array.
        /// </summary>
        public static void corecp_function_filestat(
            CCpClient cpClient,
            OBJ_BASECLASS[] args,
            out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            /* 1-Relative */
            string strFilesystemElementName = OBJ_STRING.CP_STRINGPARAM(args, 1);
            dormerexModule.corecp_function_filestat(cp,strFilesystemElementName,out cpResult);
        }

        /// <summary>
        /// Fills 11 scalars indexed by CP_FILESTAT_FIELDS. All stay zero when the path is neither
        /// an existing file nor folder, or its attributes cannot be read. For an existing item it
        /// records the last-write month, day, hour and minute, and the year both as an offset from
        /// 1900 and as four digits, so a 2023 write stores 123 and 2023. It also records the size
        /// and flags given as CP_FILESTAT_VALUE codes.
        /// </summary>
        private void corecp_function_filestat(CommandProcessor cp, string strFilesystemElementName, out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALARARRAY pDblArray;
            short FILESTAT_ARRAY_SIZE = 11;
            /* Initialize the scalar array */
            OBJ_SCALARARRAY.OBJOP_CREATE(FILESTAT_ARRAY_SIZE, out pDblArray);
            // The result is assigned before any early return, so the caller gets the zero-filled
            // array on every path that does not throw.
            cpResult = pDblArray;
            for (int i = 0; i < FILESTAT_ARRAY_SIZE; i++)
                pDblArray[i] = 0d;

            // Testing both Directory.Exists and File.Exists lets folders through as well as files.
            if (!System.IO.Directory.Exists(strFilesystemElementName) && !System.IO.File.Exists(strFilesystemElementName))
                return;

            System.IO.FileAttributes fileAttributes;
            try {
                 fileAttributes = System.IO.File.GetAttributes(strFilesystemElementName);
            }
            catch {
                // assume somehow we can get here if the file doesn't exist
                return;
            }
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(strFilesystemElementName);
            DateTime dt = fileInfo.LastWriteTime;

            pDblArray[(short)CP_FILESTAT_FIELDS.eMonth] = dt.Month;
            pDblArray[(short)CP_FILESTAT_FIELDS.eDay] = dt.Day;
            pDblArray[(short)CP_FILESTAT_FIELDS.eYear] = dt.Year - 1900;
            pDblArray[(short)CP_FILESTAT_FIELDS.eHour] = dt.Hour;
            pDblArray[(short)CP_FILESTAT_FIELDS.eMinute] = dt.Minute;

            double dbl;
            // When FILESTAT_RECURSE reads as nonzero, a folder's size includes all nested folders;
            // otherwise only files directly inside it count.
            cp.TryGetScalar("FILESTAT_RECURSE", out dbl);
            bool bFileStatRecurse = !(0 == dbl);
            if ((fileAttributes & System.IO.FileAttributes.Directory) != 0) {
                pDblArray[(short)CP_FILESTAT_FIELDS.eByteLength] = GetSizeOfTotalFolderContents(strFilesystemElementName, bFileStatRecurse);
            }
            else {
                /* file length */
                pDblArray[(short)CP_FILESTAT_FIELDS.eByteLength] = fileInfo.Length; /* Values will be cast into doubles */
            }

            // In the exists field, folders get eV_DIRECTORY and files eV_TRUE.
            if ((fileAttributes & System.IO.FileAttributes.Directory) != 0)
                pDblArray[(short)CP_FILESTAT_FIELDS.eExists] = (double)CP_FILESTAT_VALUE.eV_DIRECTORY;
            else if (fileInfo.Exists)
                pDblArray[(short)CP_FILESTAT_FIELDS.eExists] = (double)CP_FILESTAT_VALUE.eV_TRUE;

            pDblArray[(short)CP_FILESTAT_FIELDS.eUpdatable] = (double)CP_FILESTAT_VALUE.eV_TRUE; /* All files who exist are updatable */
            if (!fileInfo.IsReadOnly)
                pDblArray[(short)CP_FILESTAT_FIELDS.eNotReadOnly] = (double)CP_FILESTAT_VALUE.eV_TRUE;

            // Compares the classification's integer value with zero. For a folder, File.Exists is
            // false inside IsExecutable, so it returns ExecutableType.Unknown.
            if (((int)IsExecutable(strFilesystemElementName) != 0))
                pDblArray[(short)CP_FILESTAT_FIELDS.eExecutable] = (double)CP_FILESTAT_VALUE.eV_TRUE;

            pDblArray[(short)CP_FILESTAT_FIELDS.eWriteYear4Digit] = dt.Year;
        }
        #endregion

        #region corecp_function_findclose

        /// <summary>
        /// Argument 1 is the handle returned by findfirstfile, truncated to int.
        /// </summary>
        public static void corecp_function_findclose(
            CCpClient cpClient,
            OBJ_BASECLASS[] args,
            out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            /* 1-Relative */
            int iFind = (int) OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            dormerexModule.corecp_function_findclose(cp,iFind,out cpResult);
        }

        /// <summary>
        /// Removes the cached match list for the handle, so later findnextfile or findclose calls
        /// with it fail. A handle not in the cache, including one already closed, raises
        /// ERR_NULL_FINDNEXTFILE_HANDLE. Success returns 0.
        /// </summary>
        private void corecp_function_findclose(CommandProcessor cp, int hFind, out OBJ_BASECLASS cpResult)
        {
            FindFirstFileCache matchingFiles;
            m_FindFirstCache.TryGetValue(hFind, out matchingFiles);
            if (matchingFiles == null)
            {
                throw new CommandProcessorException("ERR_NULL_FINDNEXTFILE_HANDLE", Resources.ERR_NULL_FINDNEXTFILE_HANDLE);
            }
            m_FindFirstCache.Remove(hFind);
            OBJ_SCALAR cpScalar;
            OBJ_SCALAR.OBJOP_CREATE(0 /* success */, out cpScalar);
            cpResult = cpScalar;
        }
        #endregion

        #region corecp_function_findfirstfile

        /// <summary>
        /// Arguments are the search mask, the name of the string variable that receives the first
        /// match, and attribute filter letters, uppercased here so lower case works.
        /// </summary>
        public static void corecp_function_findfirstfile(
                CCpClient cpClient,
                OBJ_BASECLASS[] args,
                out OBJ_BASECLASS cpResult)
        {
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            CommandProcessor cp = cpClient.CP;
            /* 2-Relative */
            string strVarName = OBJ_STRING.CP_STRINGPARAM(args, 2);
            /* 1-Relative */
            string strWildSpec = OBJ_STRING.CP_STRINGPARAM(args, 1);
            /* 3-Relative */
            string strAttributes = OBJ_STRING.CP_STRINGPARAM(args, 3);
            strAttributes = strAttributes.ToUpper();
            dormerexModule.corecp_function_findfirstfile(cp, strWildSpec, strVarName, strAttributes, out cpResult);
        }

    /// <summary>
    /// Lists entries in the mask's folder that match its file-name pattern and filters them by
    /// attribute letters, files first in GetFiles order, then folders. The first survivor goes into
    /// the named variable, and the whole list is cached for findnextfile under the cache object's
    /// hash code, which is also the returned handle. When nothing matches, the handle is 0, nothing
    /// is cached and the variable is left as it was.
    /// </summary>
    private void corecp_function_findfirstfile(CommandProcessor cp, string strFileMask, string varName, string strAttributes, out OBJ_BASECLASS cpResult)
        {
            FileInfo[] files = null;
            DirectoryInfo[] dirs = null;
            // wildcard search complicated by absense of SearchOption.IncludeFiles
            string path = Path.GetDirectoryName(strFileMask);
            string spec = Path.GetFileName(strFileMask);
            // A mask without a folder part searches the current folder, as FindFirstFile does.
            if (path == String.Empty)
                path = ".";
            // if no specs are files, Net's option is to return no results
            try {
                DirectoryInfo dir = new DirectoryInfo(path);
                files = dir.GetFiles(spec);
                dirs = dir.GetDirectories(spec);
            }
            catch (IOException ex) {
                files = new FileInfo[0];
                dirs = new DirectoryInfo[0];
            }
            FindFirstFileCache cache = new FindFirstFileCache();

            System.IO.FileAttributes attribs;
            List<string> retrievedFileNames = new List<string>();
            // Each file is added at most once, on the first test that passes, tried in the order
            // N, R, H, Y, A. Because IsNormal ignores ReadOnly and Archive, letters N alone
            // include a read-only or archived file that is neither hidden nor system. T is not
            // tested here.
            for (int i = 0;  i < files.Length;  i++) {
                attribs = files[i].Attributes;
                string aFileName = files[i].Name;
                if (IsNormal(attribs) && strAttributes.Contains("N")) {
                    retrievedFileNames.Add(aFileName);
                }
                else if (((attribs & System.IO.FileAttributes.ReadOnly) != 0) && strAttributes.Contains("R")) {
                    retrievedFileNames.Add(aFileName);
                }
                else if (((attribs & System.IO.FileAttributes.Hidden) != 0) && strAttributes.Contains("H")) {
                    retrievedFileNames.Add(aFileName);
                }
                else if (((attribs & System.IO.FileAttributes.System) != 0) && strAttributes.Contains("Y")) {
                    retrievedFileNames.Add(aFileName);
                }
                else if (((attribs & System.IO.FileAttributes.Archive) != 0) && strAttributes.Contains("A")) {
                    retrievedFileNames.Add(aFileName);
                }
            }

            for (int i = 0; i < dirs.Length; i++) {
                attribs = dirs[i].Attributes;
                // GetDirectories returns only folders, so the Directory bit is set on each and the
                // letter S alone decides whether folders are included.
                if ((attribs & System.IO.FileAttributes.Directory) != 0 && strAttributes.Contains("S")) {
                    retrievedFileNames.Add(dirs[i].Name);
                }
            }

            int hFind;
            if (retrievedFileNames.Count > 0) {
                cp.SetString(varName, retrievedFileNames[0]);
                cache.m_listOfContainedFilesAndFolders = retrievedFileNames;
                hFind = cache.GetHashCode();
                m_FindFirstCache[hFind] = cache;
            }
            else {
                hFind = 0; // No files found
            }
            OBJ_SCALAR cpScalar;
            OBJ_SCALAR.OBJOP_CREATE(hFind, out cpScalar);
            cpResult = cpScalar;
        }

        /// <summary>
        /// True when the entry is not a folder, hidden or system item. Other bits such as ReadOnly,
        /// Archive or Temporary do not matter, so ReadOnly plus Archive counts as normal.
        /// </summary>
        private static bool IsNormal(FileAttributes attributes) {
            return (((attributes & System.IO.FileAttributes.Directory) == 0) && 
                    ((attributes & System.IO.FileAttributes.Hidden) == 0) && 
                    ((attributes & System.IO.FileAttributes.System) == 0));
        }
        #endregion

        #region corecp_function_findnextfile
        /// <summary>
        /// Arguments are the handle from findfirstfile, truncated to int, and the name of the
        /// string variable to update.
        /// </summary>
        public static void corecp_function_findnextfile(
            CCpClient cpClient,
            OBJ_BASECLASS[] args,
            out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            CommandProcessorEx dormerexModule = cpClient.DORMEREXModule as CommandProcessorEx;
            /* 1-Relative */
            int iFind = (int) OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            /* 2-Relative */
            string strVarName = OBJ_STRING.CP_STRINGPARAM(args, 2);
            dormerexModule.corecp_function_findnextfile(cp, iFind, strVarName, out cpResult);
        }

        /// <summary>
        /// Moves the cached cursor forward one entry, writes that name into the variable and
        /// returns 0. When the cursor is already on the last entry, it writes an empty string and
        /// returns 18 without moving, until findclose removes the handle. With three cached names
        /// and the cursor at index 0, two calls give the second and third names and the third call
        /// returns 18.
        /// </summary>
        private void corecp_function_findnextfile(CommandProcessor cp, int hFind, string varName, out OBJ_BASECLASS cpResult)
        {
            FindFirstFileCache matchingFiles;
            m_FindFirstCache.TryGetValue(hFind, out matchingFiles);
            if (matchingFiles == null)
            {
                throw new CommandProcessorException("ERR_NULL_FINDNEXTFILE_HANDLE", Resources.ERR_NULL_FINDNEXTFILE_HANDLE);
            }

            string currValue = string.Empty; // key off a non-null value for hand-off
            string tmp;
            uint res;
            cp.GetString(varName, out tmp);
            if (matchingFiles.m_currentIndex + 1 < matchingFiles.m_listOfContainedFilesAndFolders.Count) {
                matchingFiles.m_currentIndex++;
                currValue = matchingFiles.m_listOfContainedFilesAndFolders[matchingFiles.m_currentIndex];

                res = 0; // Success
            }
            else
            {
                res = 18; // No more files found
            }

            cp.SetString(varName, currValue);
            OBJ_SCALAR cpScalar;
            OBJ_SCALAR.OBJOP_CREATE(res, out cpScalar);
            cpResult = cpScalar;
        }
        #endregion

        #region corecp_function_floor
        /// <summary>
        /// Returns the largest whole number not above the argument, kept as a double, so 2.7 gives
        /// 2 and -2.3 gives -3.
        /// </summary>
        public static void corecp_function_floor (
            CCpClient cpClient,
            OBJ_BASECLASS[] args,
            out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR cpScalar;
            OBJ_SCALAR.OBJOP_CREATE(Math.Floor(OBJ_SCALAR.CP_SCALARPARAM(args, 1)), out cpScalar);
            cpResult = cpScalar;
        }
        #endregion
    }
}
