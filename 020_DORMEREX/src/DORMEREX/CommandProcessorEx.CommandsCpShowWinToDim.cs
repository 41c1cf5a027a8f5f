/*
 * Implements a group of macro commands for the command processor: showing and placing a window,
 * changing the main title, remote channel commands (advise, execute, poke, request, terminate),
 * deleting files or folders, and DIM creation of scalar arrays and matrices, plus path and
 * file-time helpers. Each command has a static entry point that receives the client and argument
 * list, checks the arguments and throws CommandProcessorException on bad input, then forwards
 * typed values to an instance overload on the module object taken from cpClient.DORMEREXModule.
 * The remote commands share the CPNetRemotingServers table keyed by channel number, and
 * asynchronous execution shares the bCPNOWAITThreadDone flag and asyncExecResult with the worker
 * thread. SocketExceptions from remote calls are rethrown as ERR_CP_NET_REMOTING_ACTIVITY with the
 * channel and the socket message.
 */
namespace DORMEREX
{
    using System;
    using System.Collections.Generic;
    using Agilent.MassSpectrometry;
    using Agilent.MassSpectrometry.MSDChem;
    using System.Threading;
    using System.IO;
    using System.Windows;
    using System.Net.Sockets;
    using DORMEREX.Remoting;

    /// <summary>
    /// All CPNET Commands, to complement the Core Command Processor Commands, 
    /// implemented as a moduleable extension to the Core Command Processor.
    /// </summary>
    public partial class CommandProcessorEx : IDisposable
    {
        #region CPnet Commands implemented

        // Copies the creation, access and write times of one file to another.
        static void CopyFileTime(string strSource, string strDestination)
        {
            // The destination's attributes are read first so they can be restored at the end; this
            // call is outside the try blocks, so a missing destination ends the method with the
            // framework exception rather than a CommandProcessorException.
            FileAttributes dstAttr = File.GetAttributes(strDestination);
            bool dstWasReadOnly = (dstAttr & FileAttributes.ReadOnly) != 0;

            // remove the read-only attribute on the destination file if its set
            if (dstWasReadOnly)
            {
                // Only the read-only bit is cleared and every other attribute is kept, because
                // setting file times on a read-only file is refused.
                File.SetAttributes(strDestination, dstAttr & ~FileAttributes.ReadOnly);
            }

            // read the file times from src
            DateTime creationTime;
            DateTime accessTime;
            DateTime writeTime;
            try
            {
                // All three times are read before any is written, so a failure while reading
                // leaves the destination's times unchanged.
                creationTime = File.GetCreationTime(strSource);
                accessTime = File.GetLastAccessTime(strSource);
                writeTime = File.GetLastWriteTime(strSource);
            }
            catch (IOException ex)
            {
                // IOException and UnauthorizedAccessException both map to the same
                // ERR_GET_FILE_TIME code, which names the source path.
                throw new CommandProcessorException("ERR_GET_FILE_TIME", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_GET_FILE_TIME, strSource));
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new CommandProcessorException("ERR_GET_FILE_TIME", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_GET_FILE_TIME, strSource));
            }

            // write those times to dst
            try
            {
                // A failure partway through can leave some times copied and others not; the error
                // code ERR_SET_FILE_TIME names the destination path.
                File.SetCreationTime(strDestination, creationTime);
                File.SetLastAccessTime(strDestination, accessTime);
                File.SetLastWriteTime(strDestination, writeTime);
            }
            catch (IOException ex)
            {
                throw new CommandProcessorException("ERR_SET_FILE_TIME", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_SET_FILE_TIME, strDestination));
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new CommandProcessorException("ERR_SET_FILE_TIME", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_SET_FILE_TIME, strDestination));
            }

            // put attributes back how it was if needed
            if (dstWasReadOnly)
            {
                // The full original attribute set is written back, which restores the read-only
                // bit cleared above.
                File.SetAttributes(strDestination, dstAttr);
            }
        }

        // Returns true if dst is "inside" src, i.e. src is a proper prefix of dst.
        // Performs a case-insensitive comparison correct enough for this application.
        static bool IsDestinationInSource(string src, string dst)
        {
            // Lengths are taken before slash conversion; Replace keeps the length, so srcLen still
            // indexes the converted strings correctly.
            int srcLen = src.Length;
            int dstLen = dst.Length;

            // obvious
            if (srcLen > dstLen)
            {
                // A longer source cannot be a prefix of a shorter destination.
                return false;
            }

            // quick check
            if (srcLen == dstLen && string.Compare(src, dst, true) == 0)
            {
                // Equal-length paths that match ignoring case count as inside, so a folder is
                // treated as being inside itself.
                return true;
            }

            // convert '\' to '/'
            ConvertSlashes(ref src);
            ConvertSlashes(ref dst);

            // compare the front of dst with src
            if (string.Compare(src, 0, dst, 0, src.Length, true) != 0)
            {
                // Only the first src.Length characters of dst are compared, case-insensitively,
                // after both use '/' as separator.
                return false;
            }

            // Now determine that the string either ends w/ '/' or dst continues with '/'.
            // This clears the confusion between c:\foo\bar and c:\foo\barbarella
            if (src[srcLen - 1] == '/')
            {
                // A source ending in a separator, such as "c:\" (now "c:/"), already marks a
                // folder boundary, so any dst with that prefix is inside it.
                return true;
            }
            // The character in dst right after the prefix must be a separator: for src "c:\foo"
            // and dst "C:\Foo\x", dst[6] is '/' and the result is true; for dst "c:\foox" dst[6]
            // is 'x' and the result is false.
            if (dst[srcLen] == '/')
            {
                return true;
            }

            return false;
        }

        // converts back slashes to forward slashes
        static void ConvertSlashes(ref string src)
        {
            // The new string is handed back through ref, since strings cannot be changed in place.
            src = src.Replace('\\', '/');
        }

        // Overwrite warning whenever asked to overwrite one file or folder by another.
        static System.Windows.Forms.DialogResult Overwrite(Agilent.MassSpectrometry.CommandProcessor cp, bool IsDir, string dst, bool Ask)
        {
            string msg;
            // Defaulting to Yes means that with Ask false no dialog appears and the overwrite goes
            // ahead.
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.Yes;
            if (Ask)
            {
                msg = IsDir ? global::CommandProcessorEx.Properties.Resources.IDS_CP_OVERWRITE_DIR : global::CommandProcessorEx.Properties.Resources.IDS_CP_OVERWRITE_FILE;
                // The dialog shows the destination path with a folder or file message chosen by
                // IsDir.
                result = cp.DisplayCPDialog(dst, msg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Hand);
                // Answering No aborts the whole command through ERR_CP_CANCELLED instead of
                // returning No to the caller.
                if (System.Windows.Forms.DialogResult.No == result)
                    throw new CommandProcessorException("ERR_CP_CANCELLED", global::CommandProcessorEx.Properties.Resources.ERR_CP_CANCELLED);
            }

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // Resetting attributes to Normal clears read-only so the later overwrite of dst
                // can succeed.
                System.IO.File.SetAttributes(dst, FileAttributes.Normal);
            }

            return result;
        }

        /// <summary>
        /// CPSHOWWIN shows and brings to front the window with the given handle, optionally moving or sizing it to the main window.
        /// </summary>
        /// <param name="cpClient">CP client communication for status and warnings.</param>
        /// <param name="args">Command arguments</param>
        public static void corecp_command_cpshowwin(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // The static entry only checks and converts arguments; the window work runs in the
            // instance overload on the module object.
            var cp = cpClient.CP;
            var accObject = cpClient.DORMEREXModule as CommandProcessorEx;

            // A handle is required; without parameter 1 the command fails with
            // ERR_CP_MUST_GIVE_SCALAR.
            bool bParameter1IsNull = OBJ_BASECLASS.CP_PARAM(args, 1) == null;
            if (bParameter1IsNull)
            {
                throw new CommandProcessorException("ERR_CP_MUST_GIVE_SCALAR", global::CommandProcessorEx.Properties.Resources.ERR_CP_MUST_GIVE_SCALAR);
            }

            // The scalar handle is rounded to the nearest integer, so 1234.6 becomes 1235.
            int iNextAppWnd = (int)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1));

            var bParameter2IsNull = OBJ_BASECLASS.CP_PARAM(args, 2) == null;

            short shOption;
            if (bParameter2IsNull)
            {
                // With no second parameter the option is 0, which neither moves nor resizes the
                // window.
                shOption = 0;
            }
            else
            {
                // The option is rounded too, so 1.6 selects option 2.
                shOption = (short)Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 2));
            }

            accObject.corecp_command_cpshowwin(cp, iNextAppWnd, shOption);
        }

        void corecp_command_cpshowwin(CommandProcessor cp, int iNextAppWnd, short option)
        {
            // FromHandle returns a control only for a handle that belongs to a control in this
            // process; anything else gives null.
            System.Windows.Forms.Control ctl = System.Windows.Forms.Control.FromHandle((IntPtr)iNextAppWnd);
            if (ctl == null)
            {
                // The error names the command, argument position 1 and the handle value that was
                // not found.
                throw new CommandProcessorException("ERR_PARAMETER_VALUE", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_PARAMETER_VALUE,
                    "CPSHOWWIN", 1, iNextAppWnd));
            }

            // Make sure target is run by our same UI thread (even though it is likely it is the same thread)
            if (ctl.InvokeRequired)
            {
                // The call repeats itself on the control's own thread with the same arguments and
                // returns, so the code below always runs on the UI thread that owns ctl.
                ctl.Invoke(new ShowWindowDelegate(corecp_command_cpshowwin), new object[] { cp, iNextAppWnd, option });
                return;
            }

            // Positions and sizes are read from the command processor's main window, which serves
            // as the reference for options 1 and 2.
            int left = cp.ClientMainWindow.Left;
            int right = cp.ClientMainWindow.Right;
            int top = cp.ClientMainWindow.Top;
            int bottom = cp.ClientMainWindow.Bottom;
            int width = cp.ClientMainWindow.Width;
            int height = cp.ClientMainWindow.Height;

            switch (option)
            {
                // Option 1 moves the target so its top-left corner matches the main window's,
                // leaving its size as is.
                case 1:
                    ctl.Left = left;
                    ctl.Top = top;
                    break;
                // Option 2 also sets the target's width and height to the main window's, so it
                // covers the same rectangle.
                case 2:
                    ctl.Left = left;
                    ctl.Top = top;
                    ctl.Width = width;
                    ctl.Height = height;
                    break;
                case 0:
                // Any option other than 1 or 2, including negative values, behaves like 0.
                default:
                    break;
            }

            // It is the main window, not the target, that is restored to Normal when it was
            // minimized or maximized.
            if (System.Windows.Forms.FormWindowState.Minimized == cp.ClientMainWindow.WindowState || System.Windows.Forms.FormWindowState.Maximized == cp.ClientMainWindow.WindowState)
            {
                cp.ClientMainWindow.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }

            // The target is raised, shown and repainted at once so it appears without waiting for
            // the message loop.
            ctl.BringToFront();
            ctl.Show();
            ctl.Update();
        }

        private static void UpdateTitleText(System.Windows.Forms.Form formParent, string strNewTitle)
        {
            // WinForms properties must be set on the owning thread, so a call from elsewhere is
            // re-posted to the form's thread.
            if (formParent.InvokeRequired)
            {
                // BeginInvoke queues the update and returns at once, so the title may change after
                // the command has finished.
                formParent.BeginInvoke(new ChangeTitleTextDelegate(UpdateTitleText), new object[] { formParent, strNewTitle });
                return;
            }

            formParent.Text = strNewTitle;
        }
        
        private static void UpdateTitleText(Window windowParent, string strNewTitle)
        {
            // Unlike the WinForms overload, Dispatcher.Invoke waits until the title has been set
            // on the window's thread.
            windowParent.Dispatcher.Invoke(new Action(() => windowParent.Title = strNewTitle));
        }

        /// <summary>
        /// CPTITLE allows the macro to change the title bar text of the command processor's main form.
        /// </summary>
        /// <param name="cpClient">CP client communication for status and warnings.</param>
        /// <param name="args">Command arguments</param>
        public static void corecp_command_cptitle(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            var cp = cpClient.CP;

            var bParameter1IsNull = OBJ_BASECLASS.CP_PARAM(args, 1) == null;
            if (bParameter1IsNull)
            {
                // Without a title argument the command does nothing and raises no error.
                return;
            }

            var strTitle = OBJ_STRING.CP_STRINGPARAM(args, 1);

            // The WinForms main window takes precedence; the WPF window is used only when no
            // WinForms window exists, and with neither the command does nothing.
            if (cp.ClientMainWindow != null)
            {
                UpdateTitleText(cp.ClientMainWindow, strTitle);
            }
            else if (cp.ClientMainWPFWindowObject != null)
            {
                UpdateWPFTitle(); // WPF calls sit in their own method, so this one runs where WPF is absent
                void UpdateWPFTitle() {
                UpdateTitleText(cp.ClientMainWPFWindow, strTitle);
                }
            }
        }

        /// <summary>
        /// CPDDEADVISE 
        /// </summary>
        /// <param name="cpClient">CP client communication for status and warnings.</param>
        /// <param name="args">Command arguments</param>
        public static void corecp_command_ddeadvise(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // The advise command needs three arguments: channel, item and a variable name, each
            // missing one raising its own error code.
            var accObject = cpClient.DORMEREXModule as CommandProcessorEx;
            var cp = cpClient.CP;

            var bParameter1IsNull = OBJ_BASECLASS.CP_PARAM(args, 1) == null;
            if (bParameter1IsNull)
            {
                throw new CommandProcessorException("ERR_CP_DDECHANNEL", global::CommandProcessorEx.Properties.Resources.ERR_CP_DDECHANNEL);
            }

            // The channel is truncated, not rounded as in CPSHOWWIN and CPDDEEXECUTE, so 2.9
            // selects channel 2.
            int i32Channel = (int)OBJ_SCALAR.CP_SCALARPARAM(args, 1);

            var bParameter2IsNull = OBJ_BASECLASS.CP_PARAM(args, 2) == null;
            if (bParameter2IsNull)
            {
                throw new CommandProcessorException("ERR_CP_DDEITEM", global::CommandProcessorEx.Properties.Resources.ERR_CP_DDEITEM);
            }

            string strItem = OBJ_STRING.CP_STRINGPARAM(args, 2);

            var bParameter3IsNull = OBJ_BASECLASS.CP_PARAM(args, 3) == null;
            if (bParameter3IsNull)
            {
                throw new CommandProcessorException("ERR_CP_MUST_GIVE_NAME", global::CommandProcessorEx.Properties.Resources.ERR_CP_MUST_GIVE_NAME);
            }
            string strVarName = OBJ_STRING.CP_STRINGPARAM(args, 3);

            // CPNET
            accObject.corecp_command_ddeadvise(cp, i32Channel, strItem, strVarName);
        }

        // CPNET DDEADVISE
        void corecp_command_ddeadvise(CommandProcessor cp, int i32Channel, string strItem, string strVarName)
        {
            // With no channel table, or an unknown channel, advise returns quietly without any
            // error.
            if (CPNetRemotingServers == null)
            {
                return;
            }

            CPNetRemotingServerInfo cpNetRemotingServerInfo;
            if (CPNetRemotingServers.TryGetValue(i32Channel, out cpNetRemotingServerInfo) == false)
            {
                return;
            }

            // The variable name is sent in lower case, so "ABC$" and "abc$" are the same on the
            // remote side.
            strVarName = strVarName.ToLower();
            string strVariableName;
            // The local address and port come from the command processor's "_DDENAME$" string
            // variable; if it is missing or empty the advise is skipped without error.
            if (false == cp.TryGetString("_DDENAME$", out strVariableName))
            {
                return;
            }

            if (string.IsNullOrEmpty(strVariableName))
            {
                return;
            }

            string strIPAddress;
            int TCPPort;
            // ExtractPortIdentifier fills the address and port outputs from that variable's text.
            ExtractPortIdentifier(strVariableName, out strIPAddress, out TCPPort);

            try
            {
                // Only SocketException is translated; other exceptions from the remote call pass
                // through unchanged.
                cpNetRemotingServerInfo.ServerInterface.DDEAdvise(strIPAddress, TCPPort, strVarName);
            }
            catch (SocketException ex)
            {
                throw new CommandProcessorException("ERR_CP_NET_REMOTING_ACTIVITY", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_NET_REMOTING_ACTIVITY, i32Channel, ex.Message));
            }
        }

        /// <summary>
        /// CPDDEEXECUTE
        /// </summary>
        /// <param name="cpClient">CP client communication for status and warnings.</param>
        /// <param name="args">Command arguments</param>
        public static void corecp_command_ddeexecute(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            var cp = cpClient.CP;

            var accObject = cpClient.DORMEREXModule as CommandProcessorEx;


            // The channel argument is required; the text to execute comes from the second
            // argument.
            var bFirstArgumentDoesNotExist = OBJ_BASECLASS.CP_PARAM(args, 1) == null;
            if (bFirstArgumentDoesNotExist)
            {
                throw new CommandProcessorException("ERR_CP_DDECHANNEL", global::CommandProcessorEx.Properties.Resources.ERR_CP_DDECHANNEL);
            }

            // The channel is rounded, so 3.5 becomes 4 under Math.Round's default rounding to
            // even.
            int Channel = (int)(Math.Round(OBJ_SCALAR.CP_SCALARPARAM(args, 1)));
            // Passing null as the default lets a missing argument and an empty string both fail
            // with ERR_CP_DDEITEM below.
            string strText = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, null);

            if (string.IsNullOrEmpty(strText))
            {
                throw new CommandProcessorException("ERR_CP_DDEITEM", global::CommandProcessorEx.Properties.Resources.ERR_CP_DDEITEM);
            }

            accObject.corecp_command_ddeexecute(Channel, strText);
        }

        // CPNET DDEEXECUTE
        void corecp_command_ddeexecute(int Channel, string strText)
        {
            RemotingExecExternalCmd(Channel, strText);
        }

        void RemotingExecExternalCmd(int i32Channel, string strText)
        {
            CPNetRemotingServerInfo cpNetRemotingServerInfo = null;
            // While an asynchronous execute is still running, any further execute is refused with
            // ERR_CP_NET_REMOTING_BUSY naming the new command text.
            if (bCPNOWAITThreadDone == false)
            {
                throw new CommandProcessorException("ERR_CP_NET_REMOTING_BUSY", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_NET_REMOTING_BUSY, strText));
            }

            // No table or an unknown channel makes the execute a silent no-op.
            if (CPNetRemotingServers == null)
            {
                return;
            }

            if (CPNetRemotingServers.TryGetValue(i32Channel, out cpNetRemotingServerInfo) == false)
            {
                return;
            }

            // The channel's AsynchronousExecute setting picks a background worker or a blocking
            // call.
            if (cpNetRemotingServerInfo.AsynchronousExecute)
            {
                // The worker is a background thread, so it does not keep the process alive at
                // exit; its outcome goes to asyncExecResult rather than back to this caller.
                new Thread(() => DoIt(cpNetRemotingServerInfo.ServerInterface, strText)) { IsBackground = true }.Start();
            }
            else
            {
                try
                {
                    // In blocking mode the remote side returns an empty string on success and
                    // message text otherwise.
                    string strReturnString = cpNetRemotingServerInfo.ServerInterface.DDEExecute(strText);

                    if (0 < strReturnString.Length)
                    {
                        // Any non-empty reply becomes a REMOTE_ERROR exception whose message is
                        // the remote text.
                        throw new CommandProcessorException("REMOTE_ERROR", strReturnString);
                    }
                }
                catch (SocketException ex)
                {
                    throw new CommandProcessorException("ERR_CP_NET_REMOTING_ACTIVITY", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_NET_REMOTING_ACTIVITY, i32Channel, ex.Message));
                }
            }
        }
        
        void DoIt(ICPDDE icpdde,string strCommandText)
        {
            // The busy flag is set on the worker thread and cleared once DDEExecute returns or fails.
            bCPNOWAITThreadDone = false;

            try
            {
                // The remote reply, empty or not, is kept in asyncExecResult for later reading
                // rather than thrown.
                asyncExecResult = icpdde.DDEExecute(strCommandText);
            }
            catch (Exception ex)
            {
                // Every exception, not only socket errors, is caught here and its message stored
                // in asyncExecResult, so a failure on the worker never leaves the thread.
                asyncExecResult = ex.Message;
            }
            finally
            {
                // Clearing the busy flag in finally lets the next execute run even after a
                // failure.
                bCPNOWAITThreadDone = true;
            }
        }

        /// <summary>
        /// CPDDEPOKE 
        /// </summary>
        /// <param name="cpClient">CP client communication for status and warnings.</param>
        /// <param name="args">Command arguments</param>
        public static void corecp_command_ddepoke(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            var accObject = cpClient.DORMEREXModule as CommandProcessorEx;

            var bFirstArgumentDoesNotExist = OBJ_BASECLASS.CP_PARAM(args, 1) == null;
            if (bFirstArgumentDoesNotExist)
            {
                throw new CommandProcessorException("ERR_CP_DDECHANNEL", global::CommandProcessorEx.Properties.Resources.ERR_CP_DDECHANNEL);
            }

            // The channel is truncated like CPDDEADVISE; the item name is required, and the value
            // defaults to empty when absent.
            int Channel = (int)OBJ_SCALAR.CP_SCALARPARAM(args, 1);

            string strName = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, string.Empty);
            if (string.IsNullOrEmpty(strName))
            {
                throw new CommandProcessorException("ERR_CP_DDEITEM", global::CommandProcessorEx.Properties.Resources.ERR_CP_DDEITEM);
            }
            string strValue = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 3, string.Empty);

            accObject.corecp_command_ddepoke(Channel, strName, strValue);
        }

        // CPNET DDEPOKE
        void corecp_command_ddepoke(int Channel, string strName, string strValue)
        {
            // Check if value can be parsed as Double.
            double dValue;
            // The value is parsed with invariant culture and NumberStyles.Number: "1,234.5"
            // becomes the scalar 1234.5, while "1e3" and "12abc" are not accepted and go as text.
            if (double.TryParse(strValue, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out dValue))
            {
                // Numeric text is sent through the double overload of DDEPoke, so the remote side
                // receives a scalar.
                RemotingSetScalar(Channel, strName, dValue);
            }
            else
            {
                // An empty value fails to parse and is sent as an empty string.
                RemotingSetString(Channel, strName, strValue);
            }
        }

        /// <summary>
        /// As with the other remote helpers, no table or an unknown channel returns without error.
        /// </summary>
        void RemotingSetString(int i32Channel, string strName, string strValue)
        {
            if (CPNetRemotingServers == null)
            {
                return;
            }

            CPNetRemotingServerInfo cpNetRemotingServerInfo;
            if (CPNetRemotingServers.TryGetValue(i32Channel, out cpNetRemotingServerInfo) == false)
            {
                return;
            }

            try
            {
                cpNetRemotingServerInfo.ServerInterface.DDEPoke(strName, strValue);
            }
            catch (SocketException ex)
            {
                throw new CommandProcessorException("ERR_CP_NET_REMOTING_ACTIVITY", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_NET_REMOTING_ACTIVITY, i32Channel, ex.Message));
            }
        }

        /// <summary>
        /// Same lookup and error handling as RemotingSetString, differing only in the DDEPoke
        /// overload called.
        /// </summary>
        void RemotingSetScalar(int i32Channel, string strName, double dValue)
        {
            if (CPNetRemotingServers == null)
            {
                return;
            }

            CPNetRemotingServerInfo cpNetRemotingServerInfo;
            if (CPNetRemotingServers.TryGetValue(i32Channel, out cpNetRemotingServerInfo) == false)
            {
                return;
            }

            try
            {
                cpNetRemotingServerInfo.ServerInterface.DDEPoke(strName, dValue);
            }
            catch (SocketException ex)
            {
                throw new CommandProcessorException("ERR_CP_NET_REMOTING_ACTIVITY", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_NET_REMOTING_ACTIVITY, i32Channel, ex.Message));
            }
        }

        /// <summary>
        /// CPDDEREQUEST 
        /// </summary>
        /// <param name="cpClient">CP client communication for status and warnings.</param>
        /// <param name="args">Command arguments</param>
        public static void corecp_command_dderequest(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            var cp = cpClient.CP;

            var accObject = cpClient.DORMEREXModule as CommandProcessorEx;

            var bFirstArgumentDoesNotExist = OBJ_BASECLASS.CP_PARAM(args, 1) == null;
            if (bFirstArgumentDoesNotExist)
            {
                throw new CommandProcessorException("ERR_CP_DDECHANNEL", global::CommandProcessorEx.Properties.Resources.ERR_CP_DDECHANNEL);
            }

            // The request command needs a channel, a remote item name and the local variable name
            // that receives the value.
            int Channel = (int)OBJ_SCALAR.CP_SCALARPARAM(args, 1);

            string strParam2 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, string.Empty);
            if (string.IsNullOrEmpty(strParam2))
            {
                throw new CommandProcessorException("ERR_CP_DDEITEM", global::CommandProcessorEx.Properties.Resources.ERR_CP_DDEITEM);
            }

            string strParam3 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 3, string.Empty);

            if (string.IsNullOrEmpty(strParam3))
            {
                throw new CommandProcessorException("ERR_CP_MUST_GIVE_NAME", global::CommandProcessorEx.Properties.Resources.ERR_CP_MUST_GIVE_NAME);
            }

            // Validation is finished here, so the instance overload assumes both names are
            // non-empty.
            accObject.corecp_command_dderequest(cp, Channel, strParam2, strParam3);
        }

        void corecp_command_dderequest(CommandProcessor cp, int i32Channel, string strParam2, string strParam3)
        {
            // process if it's a variable name
            if (strParam2.EndsWith("$"))
            {
                // A name ending in '$' is treated as a string variable and requested only as a
                // string.
                string strSymbolValue;
                if (true == RemotingGetString(i32Channel, strParam2, out strSymbolValue))
                {
                    // The remote string is stored in the local variable named by the third
                    // argument.
                    cp.SetString(strParam3, strSymbolValue);
                }
                else
                {
                    // A failed lookup, which includes an unknown channel, raises ERR_CP_NO_DDEDATA
                    // with the remote item name.
                    throw new CommandProcessorException("ERR_CP_NO_DDEDATA", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_REMOTE_CP_SYMBOL_LOOKUP_FAILED, strParam2));
                }
            }
            else   // not a variable
            {
                double dSymbolValue;
                // Any other name is requested as a scalar first, and a successful scalar is stored
                // with SetScalar.
                if (true == RemotingGetScalar(i32Channel, strParam2, out dSymbolValue))
                {
                    cp.SetScalar(strParam3, dSymbolValue);
                }
                else
                {
                    string strSymbolValue;
                    // If the scalar request fails, a string request is tried as a fallback before
                    // giving up.
                    if (true == RemotingGetString(i32Channel, strParam2, out strSymbolValue))
                    {
                        cp.SetString(strParam3, strSymbolValue);
                    }
                    else
                    {
                        throw new CommandProcessorException("ERR_CP_NO_DDEDATA", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_REMOTE_CP_SYMBOL_LOOKUP_FAILED, strParam2));
                    }
                }
            }
        }

        // gets dvalue from channel
        bool RemotingGetScalar(int i32Channel, string strName, out double dValue)
        {
            // dValue is set first because out parameters must be assigned before the early false
            // returns.
            dValue = 0.0;
            if (CPNetRemotingServers == null)
            {
                return false;
            }

            CPNetRemotingServerInfo cpNetRemotingServerInfo;
            if (CPNetRemotingServers.TryGetValue(i32Channel, out cpNetRemotingServerInfo) == false)
            {
                return false;
            }

            try
            {
                // The remote call's own success flag becomes the result, so a missing symbol
                // returns false instead of throwing.
                return cpNetRemotingServerInfo.ServerInterface.DDERequestScalar(strName, out dValue);
            }
            catch (SocketException ex)
            {
                throw new CommandProcessorException("ERR_CP_NET_REMOTING_ACTIVITY", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_NET_REMOTING_ACTIVITY, i32Channel, ex.Message));
            }
        }

        bool RemotingGetString(int Channel, string strName, out string strValue)
        {
            // An empty string is the output whenever the lookup fails before reaching the remote
            // side.
            strValue = string.Empty;
            if (CPNetRemotingServers == null)
            {
                return false;
            }

            CPNetRemotingServerInfo cpNetRemotingServerInfo;
            if (CPNetRemotingServers.TryGetValue(Channel, out cpNetRemotingServerInfo) == false)
            {
                return false;
            }

            try
            {
                // Same pattern as RemotingGetScalar, using the string request.
                return cpNetRemotingServerInfo.ServerInterface.DDERequestString(strName, out strValue);
            }
            catch (SocketException ex)
            {
                throw new CommandProcessorException("ERR_CP_NET_REMOTING_ACTIVITY", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_NET_REMOTING_ACTIVITY, Channel, ex.Message));
            }
        }
       
        /// <summary>
        /// CPDDETERMINATE 
        /// </summary>
        /// <param name="cpClient">CP client communication for status and warnings.</param>
        /// <param name="args">Command arguments</param>
        public static void corecp_command_ddeterminate(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            var accObject = cpClient.DORMEREXModule as CommandProcessorEx;

            var cp = cpClient.CP;

            var bFirstArgumentDoesNotExist = OBJ_BASECLASS.CP_PARAM(args, 1) == null;
            if (bFirstArgumentDoesNotExist)
            {
                throw new CommandProcessorException("ERR_CP_DDECHANNEL", global::CommandProcessorEx.Properties.Resources.ERR_CP_DDECHANNEL);
            }

            // The channel is truncated; only this one argument is read.
            int i32Channel = (int)OBJ_SCALAR.CP_SCALARPARAM(args, 1);

            accObject.corecp_command_ddeterminate(i32Channel);
        }

        // CPNET DDETERMINATE
        void corecp_command_ddeterminate(int i32Channel)
        {
            // Terminating a channel that does not exist is not an error.
            if (CPNetRemotingServers == null)
            {
                return;
            }

            CPNetRemotingServerInfo cpNetRemotingServerInfo;
            if (CPNetRemotingServers.TryGetValue(i32Channel, out cpNetRemotingServerInfo) == false)
            {
                return;
            }

            // Removing the entry makes later commands on this channel behave as for an unknown
            // channel: advise, execute and poke return quietly, and a request raises
            // ERR_CP_NO_DDEDATA.
            CPNetRemotingServers.Remove(i32Channel);
            cpNetRemotingServerInfo = null;
        }

        /// <summary>
        /// CPDELETE 
        /// Deletes an existing file or recursively deletes everything under an existing folder.
        /// Unless DONTASK is given, the user is asked to confirm; read-only attributes are cleared before deleting.
        /// The recycle bin is not a factor.
        /// </summary>
        /// <param name="cpClient">CP client communication for status and warnings.</param>
        /// <param name="args">Command arguments</param>
        public static void corecp_command_delete(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            var cp = cpClient.CP;
            var accObject = cpClient.DORMEREXModule as CommandProcessorEx;

            // In full compliance mode deletion is allowed only from within a running macro.
            if (FullComplianceMode() && !cp.IsMacroRunning())
            {
                throw new CommandProcessorException("ERR_CP_MACRO_ONLY", global::CommandProcessorEx.Properties.Resources.ERR_CP_MACRO_ONLY);
            }

            // Both arguments default to empty, so a missing path is caught by the instance
            // overload.
            string strPath1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, string.Empty);
            string strDontAsk = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, string.Empty);

            accObject.corecp_command_delete(cp, strPath1, strDontAsk);
        }

        void corecp_command_delete(CommandProcessor cp, string strP1, string strP2)
        {
            bool ask = true;
            string strDONTASK = "DONTASK";

            // Only the word DONTASK, in any case, turns off confirmation; any other second
            // argument keeps it on.
            if (strP2.Length != 0)
            {
                if (0 == (string.Compare(strDONTASK, strP2, true)))
                    ask = false;
            }

            // A relative path is resolved against the process's current directory by GetFullPath.
            string src = strP1;
            bool parameterMissing = false;

            if (src.Length == 0)
            {
                parameterMissing = true;
            }
            else
            {
                try
                {
                    // Characters not allowed in a path raise ArgumentException, which is reported
                    // as a missing file name.
                    src = Path.GetFullPath(src);
                }
                catch (ArgumentException)
                {
                    throw new CommandProcessorException("ERR_CP_MUST_GIVE_FILENAME", global::CommandProcessorEx.Properties.Resources.ERR_CP_MUST_GIVE_FILENAME);
                }
                parameterMissing = src.Length == 0;
            }

            if (parameterMissing)
                throw new CommandProcessorException("ERR_CP_MUST_GIVE_FILENAME", global::CommandProcessorEx.Properties.Resources.ERR_CP_MUST_GIVE_FILENAME);

            // we are removing something
            Remove(cp, src, ask);

            // if not in macro, put out a msg about the operation's success
            if (false == cp.IsMacroRunning())
            {
                // The success message is shown only when the command is typed outside a macro.
                cp.PutMsg(CPMessageType.Progress, string.Format(global::CommandProcessorEx.Properties.Resources.IDS_CP_REMOVE_OK, src));
            }
        }
        static void Remove(CommandProcessor cp, string src, bool Ask)
        {
            System.Windows.Forms.DialogResult result;
            // A folder is tested before a file; a path that is neither raises ERR_NO_FILE.
            if (Directory.Exists(src))
            {
                result = AreYouSure(cp, true, src, Ask);
                if (System.Windows.Forms.DialogResult.Yes == result)
                {
                    try
                    {
                        NukeDirectory(cp, src);
                    }
                    catch (Exception ex)
                    {
                        // Failures while removing a folder tree are passed to
                        // ReportFileDeleteError instead of being thrown from here.
                        ReportFileDeleteError(cp, ex.Message, src);
                    }
                }
            }
            else if (File.Exists(src))
            {
                result = AreYouSure(cp, false, src, Ask);
                if (System.Windows.Forms.DialogResult.Yes == result)
                {
                    try
                    {
                        // Attributes are reset to Normal first so a read-only file can be deleted.
                        File.SetAttributes(src, FileAttributes.Normal);
                        File.Delete(src);
                    }
                    catch (Exception ex)
                    {
                        ReportFileDeleteError(cp, ex.Message, src);
                    }
                }
            }
            else
            {
                throw new CommandProcessorException("ERR_NO_FILE", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_NO_FILE, src));
            }
        }

        static void NukeDirectory(CommandProcessor cp, string directory)
        {
            // Files go first, then subfolders recursively, then the folder itself, because
            // Directory.Delete without the recursive flag only removes an empty folder.
            string[] files = Directory.GetFiles(directory);
            foreach (string fileName in files)
            {
                // This SetAttributes call sits outside the try, so an exception from it ends the
                // whole walk and reaches the catch in Remove.
                File.SetAttributes(fileName, FileAttributes.Normal);
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception ex)
                {
                    // A file that cannot be deleted is reported and the loop continues with the
                    // next one.
                    ReportFileDeleteError(cp, ex.Message, fileName);
                }
            }

            string[] dirs = Directory.GetDirectories(directory);
            foreach (string dir in dirs)
            {
                NukeDirectory(cp, dir);
            }

            // If anything was left inside, this throws and the exception propagates up through the
            // recursion.
            Directory.Delete(directory);
        }

        static System.Windows.Forms.DialogResult AreYouSure(CommandProcessor cp, bool bElementIsFolder, string src, bool Ask)
        {
            // Yes is the default so that deletion without confirmation proceeds straight away.
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.Yes;
            if (Ask)
            {
                string msg;
                msg = bElementIsFolder ? global::CommandProcessorEx.Properties.Resources.IDS_CP_DELETE_DIR : global::CommandProcessorEx.Properties.Resources.IDS_CP_DELETE_FILE;
                // Answering No aborts with ERR_CP_CANCELLED, so the caller only ever sees Yes
                // returned.
                result = cp.DisplayCPDialog(src, msg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Hand);
                if (System.Windows.Forms.DialogResult.No == result)
                    throw new CommandProcessorException("ERR_CP_CANCELLED", global::CommandProcessorEx.Properties.Resources.ERR_CP_CANCELLED);
            }
            return result;
        }

        /// <summary>
        /// CPDIM 
        /// Creates a scalar array of the given length or, when a third parameter is given,
        /// a scalar matrix with the given number of rows and columns.
        /// </summary>
        /// <param name="cpClient">CP client communication for status and warnings.</param>
        /// <param name="args">Command arguments</param>
        public static void corecp_command_dim(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            var cp = cpClient.CP;

            var bZeroArgumentsExist = OBJ_BASECLASS.CP_PARAM(args, 1) == null;

            if (bZeroArgumentsExist)
            {
                throw new CommandProcessorException("ERR_CP_EXP_VARNAME", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_EXP_VARNAME, 1));
            }

            // Parameter 1 is the name of the variable to create; parameter 2 is the element count
            // or row count.
            string strVarName = OBJ_STRING.CP_STRINGPARAM(args, 1);

            var bMissingSizeParameter = OBJ_BASECLASS.CP_PARAM(args, 2) == null;

            if(bMissingSizeParameter)
            {
                throw new CommandProcessorException("ERR_CP_SCALAR_EXPR", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_CP_SCALAR_EXPR, 2));
            }

            // The size is truncated, so 2.9 gives 2 and 0.5 gives 0, which is rejected below.
            int iLength = (int)OBJ_SCALAR.CP_SCALARPARAM(args, 2);

            // The length must lie between 1 and DIM_MAX_ELEMENTS inclusive.
            if(iLength <= 0 || iLength > DIM_MAX_ELEMENTS)
            {
                throw new CommandProcessorException("ERR_SCALAR_ARRAY_CREATE_PARAMETERS", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_SCALAR_ARRAY_CREATE_PARAMETERS, DIM_MAX_ELEMENTS));
            }

            // create down here so that any errors above will cause no changes to the existing variable.
            if(OBJ_BASECLASS.CP_PARAM(args, 3) == null)
            {
                // Without a third parameter a one-dimensional scalar array replaces whatever the
                // variable held.
                global::CommandProcessorEx.OBJ_SCALARARRAY.OBJOP_CREATE(iLength, out global::CommandProcessorEx.OBJ_SCALARARRAY outarray);
                cp.SetObject(strVarName, outarray);

                // The progress message reads the variable name again from parameter 1.
                string strMsgString = string.Format(global::CommandProcessorEx.Properties.Resources.IDS_ARRAY_CREATED, OBJ_STRING.CP_STRINGPARAM(args, 1), iLength);

                cp.PutMsg(CPMessageType.Progress, strMsgString);
            }
            else
            {
                // The third parameter is the column count and is truncated like the row count.
                int iWidth = (int)OBJ_SCALAR.CP_SCALARPARAM(args, 3);

                if(iWidth <= 0)
                {
                    throw new CommandProcessorException("ERR_MATRIX_CREATE_PARAMETERS", string.Format(global::CommandProcessorEx.Properties.Resources.ERR_MATRIX_CREATE_PARAMETERS, DIM_MAX_ELEMENTS));
                }

                // Both the column count and the total cell count must stay within
                // DIM_MAX_ELEMENTS; 3 rows by 4 columns, for example, counts as 12 elements.
                if (iWidth > DIM_MAX_ELEMENTS || iLength * iWidth > DIM_MAX_ELEMENTS)
                {
                    throw new CommandProcessorException("ERR_CP_MATRIX_TOO_LARGE", global::CommandProcessorEx.Properties.Resources.ERR_CP_MATRIX_TOO_LARGE);
                }

                // The matrix is built only after all checks pass, so an invalid size leaves the
                // existing variable unchanged.
                global::CommandProcessorEx.OBJ_SCALARMATRIX.OBJOP_CREATE(iLength, iWidth, out global::CommandProcessorEx.OBJ_SCALARMATRIX outmatrix);
                cp.SetObject(strVarName, outmatrix);

                string strMsgString = string.Format(global::CommandProcessorEx.Properties.Resources.IDS_MATRIX_CREATED, strVarName, iLength, iWidth);

                cp.PutMsg(CPMessageType.Progress, strMsgString);
            }
        }
        #endregion
    }

}
