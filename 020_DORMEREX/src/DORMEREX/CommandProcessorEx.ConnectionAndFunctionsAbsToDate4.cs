using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassSpectrometry.MSDChem;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using Agilent.MassSpectrometry;
using System.Windows;
using CommandProcessorEx;
using Properties = CommandProcessorEx.Properties;

namespace DORMEREX
{
    public partial class CommandProcessorEx : IDisposable
    {
        #region COMMAND PROCESSOR EXECUTABLE ASSEMBLY ENTRY POINT

        /// <summary>
        /// Command Processor expects each executable module to expose
        /// a defined entry point that sets initial state, governs index
        /// numbers and wires up command processor operators.
        /// </summary>
        public static CCpClient CP_OP_CONNECT(CommandProcessor cp)
        {
            // The client wraps a fresh module instance, so each connection has its own state such
            // as the abort flag, caches and open-file list.
            CCpClient client = new CCpClient(cp, new CommandProcessorEx());

            CommandProcessorEx.RegisterCPOperators(client);
            CommandProcessorEx.RegisterFunctions(client);
            CommandProcessorEx.RegisterCommands(client);
            // This is a static handler, so the same delegate can be removed again in
            // CP_OP_DISCONNECT; both sides must use this exact method.
            cp.CPWasAborted += RespondToAbort;

            return client;
        }

        /// <summary>
        /// Command Processor expects each executable module to expose
        /// a defined exit point to clean up anything remaining, most
        /// typically objects that have no built-in clean-up behavior.
        /// </summary>
        public static void CP_OP_DISCONNECT(CCpClient cpClient)
        {
            CommandProcessorEx module = cpClient.DORMEREXModule as CommandProcessorEx;
            CommandProcessor cp = cpClient.CP;

            // The cache is cleared before the reference is dropped so its entries are released
            // even if another object still holds the list.
            if (module.m_FindFirstCache != null)
            {
                module.m_FindFirstCache.Clear();
                module.m_FindFirstCache = null;
            }

            module.m_ttoi = null;
            // Unsubscribe before Dispose so no abort message reaches a module that is being torn
            // down.
            cp.CPWasAborted -= RespondToAbort;

            module.Dispose();
        }

        /// <summary>
        /// Command Processor uses this function to allow individual modules
        /// to identify ability to interrupt a BASIC NAP operation.
        /// </summary>
        public static void CP_OP_ABORT(CCpClient cpClient)
        {
            //  sets the flag for the currently executing CPCOMMAND or CPCALC,
            //  enabling executing client code to query the flag, interrupt execution,
            //  reset any state necessary and execute a "return 0" 
            (cpClient.DORMEREXModule as CommandProcessorEx).SetAbortPending(true);
        }

        /// <summary>
        /// When you write your module's macros, commands, and functions to handle abort
        /// you query the AbortPending property and take would-be corrective action
        /// to return to known internal state and exit as soon as is appropriate.
        /// </summary>
        private bool SetAbortPending(bool bAbortPending)
        {
            //  wire up the DORMEREXModule reference to CP/RTW AbortPending
            bool abortFlagWasSet = AbortPending;
            // Returns the previous flag so a caller can tell whether an abort was already pending
            // before this call.
            AbortPending = bAbortPending;
            return abortFlagWasSet;
        }

        #endregion
        #region ABORT

        /// <summary>
        /// The sender is expected to be the CommandProcessor that raised CPWasAborted; the abort
        /// notice is posted to its status line.
        /// </summary>
        internal static void RespondToAbort(object sender, EventArgs e)
        {
            (sender as CommandProcessor).PutMsg(CPMessageType.eMoStat, Properties.Resources.IDS_DEFMENUSTR_ABORT);
        }

        #endregion // ABORT

        #region DESERIALIZE MACRO FROM XML FILE

        /// <summary>
        /// Fills the dictionary from an XML list of KVM items. Any earlier contents are discarded,
        /// and when keys repeat, the last entry read wins.
        /// </summary>
        public static void Deserialize(TextReader reader, System.Collections.IDictionary dictionary)
        {
            // Clear any previous contents in the dictionary.
            dictionary.Clear();

            // The name "KVM" is an abbreviation of KeyValueObject, the root element
            // for our XML representation macro.

            XmlSerializer deSer = new XmlSerializer(typeof(List<KVM>));

            // The root element must be a serialized List<KVM>; any other shape makes the
            // serializer throw.
            List<KVM> collection = (List<KVM>)deSer.Deserialize(reader);

            foreach (KVM item in collection)
            {
                // Any entries with the same Key are overwritten
                dictionary[item.Key] = item.Value;
            }
        }

        #endregion

        #region HELPFILE OPERATIONS

        /// <summary>
        /// given a help context index, find the URL
        /// of the associated document to display.
        /// "ContextID=" is removed from the string.
        /// </summary>
        /// <param name="i32HelpContextIdentifier">context (topic) being sought</param>
        /// <returns>the fully qualified URL</returns>
        public static string HelpLookup(int i32HelpContextIdentifier)
        {
            string HelpUrl;

            // The map is loaded once, on first use, and then reused for the rest of the process. A
            // missing or unreadable HelpMap.xml throws here and leaves an empty map behind, so
            // later lookups return null instead of retrying.
            if (HelpMap == null)
            {
                HelpMap = new Dictionary<int, string>();
                // The file is read as UTF-16 (Encoding.Unicode); a file saved in another encoding
                // will not deserialize.
                using (StreamReader reader = new StreamReader(
                    new FileStream(Path.Combine(GetExecutablesPath(), "HelpMap.xml"),
                        FileMode.Open, FileAccess.Read), Encoding.Unicode))
                {
                    Deserialize(reader, HelpMap);
                }
            }

            // An unknown context id leaves HelpUrl null, and null is what the caller receives.
            HelpMap.TryGetValue(i32HelpContextIdentifier, out HelpUrl);

            return HelpUrl;
        }

        internal static void DisplayHelp(String url)
        {
            {
                try
                {
                    // Process.Start opens the URL with the shell's default handler for it.
                    System.Diagnostics.Process.Start(url);
                }
                catch (System.ComponentModel.Win32Exception w32x)
                {
                    // When no handler can open the URL, it is shown in a message box titled with
                    // the Win32 error text.
                    System.Windows.MessageBox.Show(url, w32x.Message);
                }
            }
        }

        #endregion

        #region DISPOSE

        public void Dispose()
        {
        }

        #endregion

        #region UTILITY FUNCTIONS

        /// Returns culture based on CULTUREINVARIANT global
        ///	used for localized formatting
        ///	(otherwise uses default current culture)
        private static System.Globalization.CultureInfo PrintCulture(CommandProcessor cp)
        {
            double culture;
            cp.TryGetScalar("CULTUREINVARIANT", out culture);
            // Any nonzero CULTUREINVARIANT selects invariant formatting (for example "1.5"); zero
            // keeps the user's culture (for example "1,5" in a comma-decimal locale).
            return (0.0 == culture)
                ? System.Globalization.CultureInfo.CurrentCulture
                : System.Globalization.CultureInfo.InvariantCulture;
        }

        private static void CheckFileNumber(double dNum)
        {
            // The number is truncated toward zero, so 2.9 is checked as file 2.
            int iNum = (int)dNum;
            // Valid file numbers run from 1 up to and including _dlgItemTreeView.
            if ((iNum < 1) || (iNum > _dlgItemTreeView))
            {
                throw new CommandProcessorException("ERR_FILE_NUMBER", String.Format(Properties.Resources.ERR_FILE_NUMBER, iNum));
            }
        }

        private static void ReportFileDeleteError(CommandProcessor cp, string strErrorMessage, string strNameOfFileToDelete)
        {
            // DELETE_CMD_ERROR is set and the message posted before the throw, so scripts can read
            // the text after catching the error.
            cp.SetString("DELETE_CMD_ERROR", strErrorMessage);
            cp.PutMsg(CPMessageType.eMoResult, strErrorMessage);
            throw new CommandProcessorException("ERR_CP_CANNOT_REMOVE", String.Format(Properties.Resources.ERR_CP_CANNOT_REMOVE, strNameOfFileToDelete));
        }

        /// <summary>
        /// Throws unless the number is in range, the file is open, and it has a writer (writing) or
        /// a reader (reading).
        /// </summary>
        private void GetFileInfo(double dbl, out CP_OPENFILE cpOpenFile, bool writing)
        {
            CheckFileNumber(dbl);
            OpenFileList.TryGetValue((int)dbl, out cpOpenFile);
            //	//Compile has to have a file number, even though not used.
            if (cpOpenFile == null)
            {
                throw new CommandProcessorException("ERR_CP_FILE_IS_NOT_OPEN", String.Format(Properties.Resources.ERR_CP_FILE_IS_NOT_OPEN, dbl));
            }
            if (writing && cpOpenFile.Writer == null)
            {
                throw new CommandProcessorException("ERR_NOT_OPEN_FOR_WRITE", String.Format(Properties.Resources.ERR_NOT_OPEN_FOR_WRITE, dbl));
            }
            if (!writing && cpOpenFile.Reader == null)
            {
                throw new CommandProcessorException("ERR_NOT_OPEN_FOR_READ", String.Format(Properties.Resources.ERR_NOT_OPEN_FOR_READ, dbl));
            }
        }

        #endregion

        #region PRINT AND PRINT USING  FUNCTIONS

        /// <summary>
        /// Builds a free-format PRINT line. Items separated by commas are joined with a single
        /// space, and a semicolon token ends the line. Scalars use up to six significant digits in
        /// the print culture, so 3.14159265 prints as 3.14159.
        /// </summary>
        private static void GetFreeFormatLine (CommandProcessor cp, Parse parse, out string strLine)
        {
            double rslt;
            string tmp;
            OBJ_BASECLASS pResult;
            Type strType;
            StringBuilder sb = new StringBuilder();

            while (true)
            {
                parse.GetToken();
                if (parse.CurrTokenType() == 23 /* _CP_SEMICOLON */)
                {
                    break;
                }
                if (parse.CurrTokenType() == 18 /* _CP_COMMA */)
                {
                    // A comma only separates items and adds nothing to the output itself.
                    parse.Advance();
                    continue;
                }

                // The separating space goes in before the next item is evaluated, so an item that
                // renders empty still leaves a space behind.
                if (sb.Length > 0)
                {
                    sb.Append(' ');
                }

                parse.ExprAnalyze(out pResult);
                strType = pResult.GetType();
                if (typeof(OBJ_SCALAR) == strType)
                {
                    rslt = ((OBJ_SCALAR)pResult).Value;
                    tmp = String.Format(PrintCulture(cp), "{0:G6}", rslt);
                }
                else
                {
                    tmp = pResult.ToString();
                }

                if (0 < tmp.Length)
                {
                    sb.Append(tmp);
                }
            }

            strLine = sb.ToString();
        }

        /// <summary>
        /// Walks the user's layout string, emitting literal text and then one formatted value per
        /// '#' or '%' field, in left-to-right order.
        /// </summary>
        private void GetUserFormatLine(CommandProcessor cp, Parse pLocalParse, string BasicFmt, out string strLine)
        {
            strLine = string.Empty;
            double dblResult;
            string str, clscan, tmp;
            string strResult;
            char chrType;
            int FmtLen = BasicFmt.Length;
            int CurPosition = 0;

            //{		FMTString
            //		FMTString TextTerminator \n
            //		\\ is an escape for reverse slash 
            //		/ is special representation for end of line (linefeed)
            //		Beware of the fact that we are using C format things like double quote will have to be changed to escaped double quote
            //		#  represents scalar
            //		%  represents a b
            //}
            while (CurPosition < FmtLen)
            {
                // Each call consumes leading literal text plus at most one field, and returns the
                // position just past what it consumed.
                CurPosition = GetNextFmtToken(out str, out clscan, out chrType,
                    BasicFmt, CurPosition);
                strLine += str;
                switch (chrType)
                {
                    case '#':
                        pLocalParse.ScalarExprAnalyze(out dblResult);
                        // Magnitudes above 1e11 switch to six significant digits so an F field
                        // cannot expand into a very long number.
                        if (Math.Abs(dblResult) > 1.0E+11)
                        {
                            clscan = "{0:G6}";
                        }
                        tmp = String.Format(PrintCulture(cp), clscan, dblResult);
                        break;
                    case '%':
                        pLocalParse.StringExprAnalyze(out strResult);
                        // The string field is left-justified and blank-padded by String.Format,
                        // for example "{0,-3}" with "ab" gives "ab ".
                        tmp = String.Format(clscan, strResult);
                        break;
                    default:
                        tmp = String.Empty;
                        break;
                }
                strLine += tmp;

                // could be at end- we want to make sure that 
                // we don't end up successively missing comas
                pLocalParse.GetToken();
                // The comma between value expressions is consumed here so the next field's
                // expression starts cleanly.
                if (pLocalParse.CurrTokenType() == 18 /* _CP_COMMA */)
                {
                    pLocalParse.Advance();
                }
            }
        }

        /// <summary>
        /// Moves cursor along BasicFmt, filling 
        /// literal text, scalar or string format, single
        /// or multiple characters, adjusting for significant
        /// digits, etc. The resulting format string (strFmt)
        /// looks something like ("{0,-10:F3}") where
        /// -10 indicates left justified in a field of
        /// 10 characters width and F3 means fixed point
        /// with 3 significant decimal digits.
        /// </summary>
        /// <param name="strLiteralText"></param>
        /// <param name="strFmt">string format to feed to string.Format which can either be
        /// of the form "{0,-width:F<precision>}" (-width is optional) or
        /// "{0,-width}" where "-" means justified left, width is total width of output for the variable in characters, <precision> is the number of total significant digits</param>
        /// <param name="cType">'#' scalar or '%' string</param>
        /// <param name="BasicFmt">an entire format string supplied by the user, example "#..#"</param>
        /// <param name="NextPos">position in BasicFmt from which to begin</param>
        /// <returns>cursor position for next token</returns>
        private int GetNextFmtToken(out string strLiteralTxt, out string strFmt, out char cType, string BasicFmt, int NextPos)
        {
            // cursor marks where this token started; trailing digits in the literal text are only
            // scanned back as far as here.
            int cursor = NextPos;
            StringBuilder sb = new StringBuilder();

            strLiteralTxt = string.Empty;
            cType = BasicFmt[NextPos];

            /// Sequence of steps follows: 
            /// 1. strip any leading literal text
            while (NextPos < BasicFmt.Length
                   && (BasicFmt[NextPos] != '%'
                       && BasicFmt[NextPos] != '#'))
            {
                switch (BasicFmt[NextPos])
                {
                    // A double quote is copied into the output as-is.
                    case '"':
                        strLiteralTxt += BasicFmt[NextPos++];
                        break;

                    // A backslash escapes only \, #, % or /. Any other following character, or the
                    // end of the string, leaves a literal backslash and that character is not
                    // consumed here.
                    case '\\':
                        // Skip past \ and decide if we really are escaping some character
                        NextPos++;
                        bool plainSlash;
                        if (NextPos == BasicFmt.Length)
                        {
                            plainSlash = true;
                        }
                        else if (BasicFmt[NextPos] == '\\' ||
                                  BasicFmt[NextPos] == '#' ||
                                  BasicFmt[NextPos] == '%' ||
                                  BasicFmt[NextPos] == '/')
                        {
                            plainSlash = false;
                        }
                        else
                        {
                            plainSlash = true;
                        }
                        // Collapse an escaped backward slash or
                            // pass through a non-escaped forward slash
                            if (plainSlash)
                        {
                            strLiteralTxt += "\\";
                        }
                        else
                        //In this case we are escaping some character
                        {
                            strLiteralTxt += BasicFmt[NextPos++];
                        }
                        break;

                    // An unescaped forward slash becomes a line break (Environment.NewLine).
                    case '/':
                            strLiteralTxt += Environment.NewLine;
                        NextPos++;
                        break;

                    default:
                        strLiteralTxt += BasicFmt[NextPos++];
                        break;
                }
            }

                        // If any format token remains...
                        if (NextPos < BasicFmt.Length)
            {
                // The following logic will be reconciled in this pseudo-code outline:
                // 2. Count leading # or % to get width of replacement token following the literal text
                //  - if literal text has trailing digits, pull them out and make them the significant digits for this scalar/field width (otherwise, scalar is not precise)
                // 3. Count trailing # to get precision of number or width of string
                // 4. Count characters within # following decimal point to get significant digits
                // 5. Strip these from input and put in string to be returned
                // 6. Fill in rest of token window for string (we got decimal digits in step 2 above)

                // Setup
                int nDecimals = 0;
                int strWidth = 0;
                int nBackward = NextPos - 1;

                // Digits written directly before the field, as in "3##", are removed from the
                // literal text and used as an extra width: the value read minus one. So "3##" adds
                // 2 to the field width.
                if (nBackward >= cursor && Char.IsDigit(BasicFmt[nBackward]))
                {
                    for (; nBackward >= cursor && Char.IsDigit(BasicFmt[nBackward]); nBackward--)
                    {
                        strLiteralTxt = strLiteralTxt.Substring(0, strLiteralTxt.Length - 1);
                    }
                    // nBackward stepped one place before the first digit, so it is moved forward
                    // again to start the number.
                    nBackward++;
                    nDecimals = ttoi(BasicFmt, nBackward) - 1;
                }

                cType = BasicFmt[NextPos];
                // The run of identical '#' or '%' characters gives the base width, for example
                // "###" gives 3.
                for (; NextPos < BasicFmt.Length && BasicFmt[NextPos] == cType; NextPos++)
                {
                    strWidth++;
                }

                // A string field has no precision; its width is the prefix extra plus the run
                // length, for example "%%%%" gives "{0,-4}".
                if (cType == '%')
                {
                    sb.Append("{0,-");
                    sb.Append(nDecimals + strWidth);
                    sb.Append('}');
                    // blank-pad handled by formatter
                }
                else
                {
                    int fieldSignificantDigits = 0;
                    int fieldPrecision = 0;

                    // A decimal point counts toward the width only when a '#' or a digits-then-'#'
                    // sequence follows it; otherwise the '.' stays for the next literal.
                    if (NextPos < BasicFmt.Length && BasicFmt[NextPos] == '.')
                    {
                        if ((NextPos + 1 < BasicFmt.Length && BasicFmt[NextPos + 1] == '#')
                            || DigitsPrecedePound(BasicFmt, NextPos + 1))
                        {
                            ++nDecimals;
                            ++NextPos;

                            // If precision isn't implied but rather specified (".10#")...
                            if (Char.IsDigit(BasicFmt[NextPos]))
                            {
                                fieldSignificantDigits = ttoi(BasicFmt, NextPos) - 1;
                                for (; Char.IsDigit(BasicFmt[NextPos]); NextPos++)
                                {
                                    ; // SKIP INTEGER Portion !
                                }
                            }

                            // significant digits after the decimal
                            // - note that precision and significant digits are not the same: precision is the total number of digits to be displayed.
                            while (NextPos < BasicFmt.Length)
                            {
                                if (BasicFmt[NextPos] != '#' /* _CP_POUND_SIGN */)
                                {
                                    break;
                                }

                                ++fieldPrecision;
                                ++NextPos;
                            }
                        }
                    }

                    // Next token is sig dec after the decimal point, the decimal point if a precision remains to be displayed, and the significant decimal digits
                    sb.Append("{0,");
                    // Total width is integer run + point + decimals. Example: "##.##" gives 2 + 1
                    // + 0 + 2 = 5, so the format is "{0,5:F2}", and 3.14159 renders as " 3.14".
                    sb.Append(nDecimals + strWidth + fieldSignificantDigits + fieldPrecision);
                    sb.Append(":F");
                    sb.Append((fieldSignificantDigits + fieldPrecision).ToString());
                    sb.Append('}');
                }
            }

            strFmt = sb.ToString();
            return NextPos;
        }

        /// <summary>
        /// Parses the leading integer at the given position using the m_ttoi pattern, and returns 0
        /// when there is no match.
        /// </summary>
        private int ttoi(string BasicFmt, int digits)
        {
            string tail = BasicFmt.Substring(digits);
            Match m = m_ttoi.Match(tail);
            if (m.Success)
            {
                string number = m.Groups[0].Value;
                return Int32.Parse(number);
            }
            return 0;
        }

        /// <summary>
        /// c# has slightly different rules than C for parsing format strings;
        /// BasicFmt[CurPos] = '\0' case is impossible - always guarenteed terminating ' ' or ';'
        /// </summary>
        /// <param name="BasicFmt"></param>
        /// <param name="CurPos"></param>
        /// <returns></returns>
        private static bool DigitsPrecedePound(string BasicFmt, int CurPos)
        {
            // Scans forward without a bounds check, so it relies on the format string ending in a
            // non-digit.
            if (!Char.IsDigit(BasicFmt[CurPos]))
            {
                return false;
            }
            CurPos++;
            for (; Char.IsDigit(BasicFmt[CurPos]); CurPos++)
            {
                ; // Advance cursor: skip over integer part of precision designation
            }
            if ('#' == BasicFmt[CurPos])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Implements honoring of the global
        /// setting for LASTPRINT$ by setting the
        /// contents to be the most recently rendered
        /// output, whether or not rendered to any
        /// particular device.
        /// </summary>
        /// <param name="cp">connection to BASIC</param>
        /// <param name="line">line being echoed to all sinks</param>
        private static void EchoLineToStrVar(CommandProcessor cp, string line)
        {
            string LASTPRINT;
            string globalLastPrint = "LASTPRINT$";


            // LASTPRINT$ is updated only when the script has already defined that variable;
            // otherwise the line is not recorded.
            if (cp.TryGetString(globalLastPrint, out LASTPRINT))
            {
                cp.SetString(globalLastPrint, line);
            }
        }

        #endregion

        #region GENERIC FUNCTIONS

        #region ABS

        public static void corecp_function_abs(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR absResult;
            OBJ_SCALAR.OBJOP_CREATE(Math.Abs(OBJ_SCALAR.CP_SCALARPARAM(args, 1)), out absResult);
            cpResult = absResult;
        }

        #endregion

        #region ARRAYSTAT

        public static void corecp_function_arraystat(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            CommandProcessorEx module = cpClient.DORMEREXModule as CommandProcessorEx;
            // A non-array first argument becomes null here.
            OBJ_SCALARARRAY objScalarArrayOperand = OBJ_BASECLASS.CP_PARAM(args, 1) as OBJ_SCALARARRAY;
            double dElements = OBJ_SCALAR.CP_SCALARPARAM(args, 2);
            module.corecp_function_arraystat(objScalarArrayOperand, dElements, out cpResult);
        }

        /// <summary>
        /// Computes statistics over the supplied number of elements (at most
        /// the valid elements of the array): mean, standard deviation,
        /// standard error, sum, maximum and minimum.
        /// </summary>
        /// <param name="objScalarArrayOperand"></param>
        /// <param name="dElements"></param>
        private void corecp_function_arraystat(OBJ_SCALARARRAY objScalarArrayOperand, double dElements, out OBJ_BASECLASS cpResult)
        {
            // Result layout: [0] mean, [1] sample standard deviation, [2] standard error, [3] sum,
            // [4] maximum, [5] minimum.
            const int NUM_ARRAYSTAT_RESULTS = 6;

            int nIndex;

            // Need a scratch variable which is used in the mean and 
            // two forms of the standard deviation. Also need variable
            // to count number of values and to hold the sum
            // of the input values. Try to minimize round-off error by
            // accumulating the sum of the squares and dividing at the end
            double dTemp = 0.0;
            double dDenominator = 0.0;
            double dNumerator = 0.0, dDatum;
            // Compare all the original data to find the max and min             
            double dMax = 0.0;
            double dMin = 0.0;

            // The requested count is rounded (2.5 rounds to 2, banker's rounding) and capped at
            // the array's element count.
            int nElements = (int)Math.Round(dElements);
            if (nElements > objScalarArrayOperand.nElements)
            {
                nElements = objScalarArrayOperand.nElements;
            }

            // Output begins: create it
            OBJ_SCALARARRAY objArrayResult;
            OBJ_SCALARARRAY.OBJOP_CREATE(NUM_ARRAYSTAT_RESULTS, out objArrayResult);
            cpResult = objArrayResult;
            OBJ_SCALARARRAY objArrayArgs = cpResult as OBJ_SCALARARRAY;

            // Shortcircuit the j64 source: compute results as doubles and save time copying
            if (0 == nElements)
            {
                // W=0, so W must be <= elements
                for (nIndex = 0; nIndex < NUM_ARRAYSTAT_RESULTS; nIndex++)
                {
                    // Shouldn't really contain garbage
                    objArrayArgs[nIndex] = 0.0;
                }
                return;
            }

            // Set the condition so that the max and min are initialized to the
            // first number in the array. Need to study the effect of different
            // initialization options. Setting Max and Min to the Mean might be better.

            dDatum = objScalarArrayOperand[0];
            dMax = dDatum;
            dMin = dDatum;

            // This is an excellent algorithm for computing the standard deviation
            // because it optimizes the use of space in means that round off error,
            // which is usually significant in this case, will occur equally to all
            // the ratios. Also it only requires one pass through the data.

            for (nIndex = 0; nIndex < nElements; nIndex++)
            {
                dTemp += objScalarArrayOperand[nIndex] * objScalarArrayOperand[nIndex];
                dNumerator += objScalarArrayOperand[nIndex];

                // Max and min computed along the way
                if (dMax < objScalarArrayOperand[nIndex])
                {
                    dMax = objScalarArrayOperand[nIndex];
                }
                if (dMin > objScalarArrayOperand[nIndex])
                {
                    dMin = objScalarArrayOperand[nIndex];
                }
            }

            // Compute the mean: k[0] = Sum(A[])/n
            double dGlobalScratch;
            // dGlobalScratch holds Sum²/n, which gives the sum of squared deviations when
            // subtracted from the sum of squares.
            dGlobalScratch = dNumerator * dNumerator / (double)nElements;
            // Must be at least W=1 if here, so don't check
            double deviationN = dNumerator / nElements;

            objArrayArgs[0] = deviationN;

            // If there is only one number then the std. dev. would be 0
            // The standard deviation gets the mean and number of samples
            if (nElements < 2)
            {
                // Only takes on sensible value with W as input
                objArrayArgs[1] = 0.0;
            }
            else
            {
                // Compute the standard deviation.
                for (nIndex = 0; nIndex < nElements; nIndex++)
                {
                    // The standard deviation uses a second pass around the mean, divided by n-1.
                    // Example: 1,2,3 gives deviations 1,0,1, so sqrt(2/2) = 1.
                    dDenominator += (objScalarArrayOperand[nIndex] - deviationN) *
                                  (objScalarArrayOperand[nIndex] - deviationN);
                }

                // Sums at or below MINDBL report 0, so rounding noise does not yield a tiny
                // deviation.
                if (dDenominator <= MINDBL)
                {
                    objArrayArgs[1] = 0.0;
                }
                else
                {
                    // Can't take square root of a number smaller than zero
                    objArrayArgs[1] = Math.Sqrt(dDenominator / (nElements - 1));
                }
            }

            // Standard Error As k[2]=sigma/root(n)
            double varianceN = Math.Abs(dTemp - dGlobalScratch);
            if (varianceN <= MINDBL)
            {
                objArrayArgs[2] = 0.0;
            }
            else
            {
                // Can't take square root of a number smaller than zero
                objArrayArgs[2] = Math.Sqrt(varianceN) / nElements;
            }

            // The sum of samples is assigned k[3]
            objArrayArgs[3] = dNumerator;

            // The maximum value in the sample
            objArrayArgs[4] = dMax;

            // The minimum value in the sample
            objArrayArgs[5] = dMin;
        }
        #endregion // ARRAYSTAT

        #region ASC

        public static void corecp_function_asc(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            double result;
            string strChar = OBJ_STRING.CP_STRINGPARAM(args, 1);
            // An empty string yields 0 instead of failing on index 0.
            if (strChar.Length == 0)
            {
                result = 0.0;
            }
            else
            {
                // This is the UTF-16 code unit of the first character, so values above 255 are
                // possible.
                result = System.Convert.ToDouble(Convert.ToInt32(strChar[0]));
            }
            OBJ_SCALAR returnValue;
            OBJ_SCALAR.OBJOP_CREATE(result, out returnValue);
            cpResult = returnValue;
        }

        #endregion // ASC

        #region BIT_AND

        public static void corecp_function_bit_and(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            // Both operands are converted to unsigned 32-bit integers before the AND, which drops
            // any fraction. Example: 12.7 AND 10 gives 12 & 10 = 8.
            uint arg0 = (uint)OBJ_SCALAR.CP_SCALARPARAM(args, 1);
            uint arg1 = (uint)OBJ_SCALAR.CP_SCALARPARAM(args, 2);

            double result = (double)(arg0 & arg1);

            OBJ_SCALAR dblObj_Result;
            OBJ_SCALAR.OBJOP_CREATE(result, out dblObj_Result);
            cpResult = dblObj_Result;
        }
        #endregion // BIT_AND

        #region BYTELEN

        public static void corecp_function_bytelen(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            string strArgument = OBJ_STRING.CP_STRINGPARAM(args, 1);

            // The buffer allows two bytes per character plus one;
            // trailing zero bytes are not counted.
            OBJ_SCALAR result;
            bool usedDefaultChar;
            // Two bytes per character, plus one, is room for any double-byte ANSI encoding; the
            // spare bytes stay zero.
            int wideCharCount = strArgument.Length * 2 + 1;
            byte[] bytes = new byte[wideCharCount];
            // Code page 0 is the system ANSI code page, so the count depends on the machine's
            // locale.
            WideCharToMultiByte(0, 0, strArgument,
                strArgument.Length, bytes, wideCharCount, IntPtr.Zero, out usedDefaultChar);
            // Trailing zero bytes are trimmed, so the result is the encoded byte length. An empty
            // string gives 0.
            OBJ_SCALAR.OBJOP_CREATE((double)RealCharacterCount(bytes), out result);
            cpResult = result;
        }

        /// <summary>
        /// Lop off the trailing (unused) characters in a byte array and return the count.
        /// </summary>
        /// <param name="multiByteArray"></param>
        /// <returns></returns>
        private static int RealCharacterCount(byte[] multiByteArray)
        {
            for (int j = multiByteArray.Length - 1; j >= 0; j--)
            {
                if (multiByteArray[j] != 0)
                {
                    return j + 1;
                }
            }
            return 0; // all bytes were zeros
        }
        #endregion // BYTELEN

        #region CEIL

        public static void corecp_function_ceil(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR ceilResult;
            OBJ_SCALAR.OBJOP_CREATE(Math.Ceiling(OBJ_SCALAR.CP_SCALARPARAM(args, 1)), out ceilResult);
            cpResult = ceilResult;
        }

        #endregion // CEIL

        #region CHECK


        public static void corecp_function_check(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;

            string checkType = OBJ_STRING.CP_STRINGPARAM(args, 1);
            string strName = OBJ_STRING.CP_STRINGPARAM(args, 2);

            // Unrecognized type words fall through to the default case, which treats checkType as
            // a class name.
            switch (GetOptionIndex(checkType))
            {
                case CheckOptions.STDFNCHK_FIRST:
                    CheckVariable(cp, strName, out cpResult);
                    return;

                case CheckOptions.STDFNCHK_MAC:
                    CheckMacro(cp, strName, out cpResult);
                    return;

                case CheckOptions.STDFNCHK_CMD:
                    CheckCommand(cp, strName, out cpResult);
                    return;

                case CheckOptions.STDFNCHK_FUN:
                    CheckFunction(cp, strName, out cpResult);
                    return;

                case CheckOptions.STDFNCHK_SCALAR:
                    CheckVarType(cp, strName, typeof(OBJ_SCALAR), out cpResult);
                    return;

                case CheckOptions.STDFNCHK_STRING:
                    CheckVarType(cp, strName, typeof(OBJ_STRING), out cpResult);
                    return;

                case CheckOptions.STDFNCHK_RANGE:
                    CheckVarType(cp, strName, typeof(OBJ_RANGE), out cpResult);
                    return;

                case CheckOptions.STDFNCHK_ARRAY:
                    CheckVarType(cp, strName, typeof(OBJ_SCALARARRAY), out cpResult);
                    return;

                case CheckOptions.STDFNCHK_STRAR:
                    CheckVarType(cp, strName, typeof(OBJ_STRINGARRAY), out cpResult);
                    return;

                case CheckOptions.STDFNCHK_MATRIX:
                    CheckVarType(cp, strName, typeof(OBJ_SCALARMATRIX), out cpResult);
                    return;

                case CheckOptions.STDFNCHK_MENU:
                    CheckVarType(cp, strName, typeof(OBJ_MENU), out cpResult);
                    return;

                default:
                    CheckCPClass(cp, checkType, strName, out cpResult);
                    return;
            }
        }

        private static void CheckCPClass(CommandProcessor cp, string strClassName, string strObjectName, out OBJ_BASECLASS cpResult)
        {
            OBJ_BASECLASS pParam;
            double dIsMatch = 0;

            bool foundObject = cp.GetObject(strObjectName, out pParam);
            // The class name compared is the full runtime type name, including its namespace.
            string strTemp = (pParam != null) ? pParam.GetType().ToString() : String.Empty;

            /// The object is a match when it exists and its type name equals
            /// the supplied class name (case-insensitive).
            if (foundObject && (String.Compare(strTemp, strClassName, true) == 0))
            {
                dIsMatch = 1;
            }

            OBJ_SCALAR result;
            OBJ_SCALAR.OBJOP_CREATE(dIsMatch, out result);
            cpResult = result;
        }

        private static void CheckVarType(CommandProcessor cp, string name, Type type, out OBJ_BASECLASS cpResult)
        {
            OBJ_BASECLASS pObject;
            bool bTypeMatches = cp.GetObject(name, out pObject);
            // Only an exact type match counts; a derived type reports 0.
            if (bTypeMatches && pObject.GetType() != type)
            {
                bTypeMatches = false;
            }

            OBJ_SCALAR result;
            OBJ_SCALAR.OBJOP_CREATE(bTypeMatches ? 1 : 0, out result);
            cpResult = result;
        }

        private static void CheckFunction(CommandProcessor cp, string name, out OBJ_BASECLASS cpResult)
        {
            OBJ_FUNCTION function = null;
            cp.m_funcTable.TryGetValue(name, out function);

            OBJ_SCALAR result;
            OBJ_SCALAR.OBJOP_CREATE(function != null ? 1 : 0, out result);
            cpResult = result;
        }

        private static void CheckCommand(CommandProcessor cp, string name, out OBJ_BASECLASS cpResult)
        {
            CP_CMDENTRY cpEntry = null;
            // Command names are stored in uppercase, so the lookup is case-insensitive. Macro and
            // function lookups use the name as given.
            cp.m_CmdList.TryGetValue(name.ToUpper(), out cpEntry);

            OBJ_SCALAR result;
            OBJ_SCALAR.OBJOP_CREATE(cpEntry != null ? 1 : 0, out result);
            cpResult = result;
        }

        private static void CheckMacro(CommandProcessor cp, string name, out OBJ_BASECLASS cpResult)
        {
            CP_MACRO cpMacro = null;
            cp.m_MacroList.TryGetValue(name, out cpMacro);

            OBJ_SCALAR result;
            OBJ_SCALAR.OBJOP_CREATE(cpMacro != null ? 1 : 0, out result);
            cpResult = result;
        }

        private static void CheckVariable(CommandProcessor pCP, string name, out OBJ_BASECLASS ppResult)
        {
            OBJ_BASECLASS pVar;
            OBJ_SCALAR result;
            OBJ_SCALAR.OBJOP_CREATE(((pCP.GetObject(name, out pVar)) ? 1 : 0), out result);
            ppResult = result;
        }

        /// <summary>
        /// Given a text string from BASIC like "variable$" return the
        /// CPCHECK enumeration for STDFNCHK_FIRST.
        /// </summary>
        /// <param name="test"></param>
        /// <returns>an int index into an enumeration that indicates the type of variable being queried for existence.</returns>
        private static CheckOptions GetOptionIndex(string test)
        {
            CheckOptions iter;
            // Loop through the parse of the argument looking for a match
            string strArg = "BOGUS"; // must initialize this string
            for (iter = CheckOptions.STDFNCHK_FIRST; iter < CheckOptions.STDFNCHK_LAST; iter++)
            {
                // Don't care about case - so check using uppercase
                switch (iter)
                {
                    case CheckOptions.STDFNCHK_FIRST:
                        strArg = "VARIABLE";
                        break;
                    case CheckOptions.STDFNCHK_MAC:
                        strArg = "MACRO";
                        break;
                    case CheckOptions.STDFNCHK_CMD:
                        strArg = "COMMAND";
                        break;
                    case CheckOptions.STDFNCHK_FUN:
                        strArg = "FUNCTION";
                        break;
                    case CheckOptions.STDFNCHK_SCALAR:
                        strArg = "SCALAR";
                        break;
                    case CheckOptions.STDFNCHK_STRING:
                        strArg = "STRING";
                        break;
                    case CheckOptions.STDFNCHK_RANGE:
                        strArg = "RANGE";
                        break;
                    case CheckOptions.STDFNCHK_ARRAY:
                        strArg = "ARRAY";
                        break;
                    case CheckOptions.STDFNCHK_STRAR:
                        strArg = "STRAR";
                        break;
                    case CheckOptions.STDFNCHK_MATRIX:
                        strArg = "MATRIX";
                        break;
                    case CheckOptions.STDFNCHK_MENU:
                        strArg = "MENU";
                        break;
                }
                if ((String.Compare(test, 0, strArg, 0, test.Length, true) == 0))
                {
                    return iter;
                }
            }
            // STDFNCHK_LAST means no keyword matched.
            return CheckOptions.STDFNCHK_LAST;
        }

        #endregion // CHECK

        #region CHR_DLR

        public static void corecp_function_chrDolr(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            int ascii = (int)OBJ_SCALAR.CP_SCALARPARAM(args, 1);

            // Only codes 0 through 255 are accepted; anything else raises ERR_CP_BE_0_TO_255.
            if ((ascii < 0) || (ascii > 255))
            {
                //Error if out of range.
                throw new CommandProcessorException("ERR_CP_BE_0_TO_255", String.Format(Properties.Resources.ERR_CP_BE_0_TO_255, ascii));
            }

            // The code becomes a UTF-16 character directly, so 128–255 map to Latin-1 characters
            // rather than the ANSI code page.
            char achrTemp = System.Convert.ToChar(ascii);
            OBJ_STRING result;
            OBJ_STRING.OBJOP_CREATE(achrTemp.ToString(), out result);
            cpResult = result;
        }

        #endregion // CHR_DLR

        #region COLS

        public static void ScalarMatrixCols(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            OBJ_SCALAR result;
            // The matrix is taken from args[0] directly, not through the one-based parameter
            // helpers used elsewhere.
            OBJ_SCALAR.OBJOP_CREATE(((OBJ_SCALARMATRIX)args[0]).NumColumns, out result);
            cpResult = result;
        }

        #endregion // COLS

        #region CPTITLE$


        public static void corecp_function_cptitleDolr(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            CommandProcessor cp = cpClient.CP;
            Form clientMainWindow = cp.ClientMainWindow;
            string strTitle = String.Empty;
            // The WinForms main window takes precedence; the WPF window is consulted only when
            // there is none. With neither, the title is empty.
            if (clientMainWindow != null)
            {
                strTitle = RetrieveCaptionBarText(cp.ClientMainWindow);
            }
            else if(cp.ClientMainWPFWindowObject != null)
            {
                ReadWPFTitle(); // WPF calls sit in their own method, so this one runs where WPF is absent
                void ReadWPFTitle() {
                strTitle = RetrieveCaptionBarText(cp.ClientMainWPFWindow);
                }
            }

            OBJ_STRING result;
            OBJ_STRING.OBJOP_CREATE(strTitle, out result);
            cpResult = result;
        }

        /// <summary>
        /// Returns the value of the main application windows's CaptionBar Text Property
        /// </summary>
        /// <param name="formParent">the Windows Form being queried</param>
        /// <returns>the text /title when available, empty string otherwise</returns>
        private static string RetrieveCaptionBarText(Form formParent)
        {
            if (formParent.InvokeRequired)    // is on a different thread.
            {
                // BeginInvoke followed by EndInvoke blocks this thread until the UI thread has
                // read the caption, so the value is current.
                IAsyncResult res = formParent.BeginInvoke(new RetrieveCaptionBarTextDelegate(RetrieveCaptionBarText), new object[] { formParent });
                return (String)formParent.EndInvoke(res);
            }

            // we are here at the end of having switched threads OR being on the original calling thread by accident.
            return formParent.Text;
        }

        private static string RetrieveCaptionBarText(System.Windows.Window windowParent)
        {
            string strTitle = null;
            // Dispatcher.Invoke runs synchronously on the window's thread, so strTitle is set
            // before it is returned.
            windowParent.Dispatcher.Invoke(
                () => { strTitle = windowParent.Title; }
            );
            return strTitle;
        }

        #endregion // CPTITLE$

        #region DATE4$

        public static void corecp_function_date4Dolr(CCpClient cpClient, OBJ_BASECLASS[] args, out OBJ_BASECLASS cpResult)
        {
            DateTime RightNow = DateTime.Now;
            OBJ_STRING result;
            // Local time in month/day/year order with no zero padding, so single-digit months and
            // days print as one digit.
            OBJ_STRING.OBJOP_CREATE(
                String.Format("{0}/{1}/{2}", RightNow.Month, RightNow.Day, RightNow.Year),
                out result);
            
            cpResult = result;
        }

        #endregion // DATE4$

        #endregion GENERIC FUNCTIONS
    }
}
