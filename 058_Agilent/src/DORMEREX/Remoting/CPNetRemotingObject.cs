using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using CommandProcessorEx;

namespace DORMEREX.Remoting
{
    /// <summary>
    /// This is the remote object that serves data from CP.NET to DORMEREX
    /// </summary>
    public class CPNetRemotingObject: MarshalByRefObject, ICPDDE, DORMEREX.ICPAbort
    {
        /// <summary>
        /// Static, so every instance shares the processor set by the latest SetCommandProcessor
        /// call. That call must come before any ICPDDE member is used.
        /// </summary>
        private static CommandProcessor cp;

        /// <summary>
        /// Keyed by channel only. Later requests on a channel reuse the first proxy, even when they
        /// name a different server object.
        /// </summary>
        private Dictionary<int, CPNetRemotingServerInfo> CPNetRemotingServerInfos;
        private CPVariableChangedEventHandler cpAdvisedVariableHandler;

        /// <summary>
        /// One entry is kept per DDEAdvise call, duplicates included. A variable advised twice on
        /// one channel is reported twice per change.
        /// </summary>
        internal class CPNetVariableAdviseRequest
        {
            internal string VariableName { get; private set; }
            internal int Channel { get; private set; }
            internal string RemoteServerObjectName { get; private set; }
            internal CPNetVariableAdviseRequest(string strVariableName, int i32Channel, string strServerObjectName)
            {
                this.VariableName = strVariableName;
                this.Channel = i32Channel;
                this.RemoteServerObjectName = strServerObjectName;
            }
        }
        internal List<CPNetVariableAdviseRequest> cpNetVariableAdviseRequests; 

        /// <summary>
        /// Set the CommandProcessor references, used to handle commands,
        /// local variables, etc (static)
        /// </summary>
        /// <param name="cp">CommandProcessor object</param>
        public void SetCommandProcessor( CommandProcessor cp )
        {
            CPNetRemotingObject.cp = cp;
        }

        #region ICPDDE Members

        /// <summary>
        /// Executes the given command in CP.NET 
        /// </summary>
        /// <param name="cpCommand">CP.NET command to be executed</param>
        /// <returns>the error message of the command, or a status string</returns>
        public string DDEExecute(string cpCommand)
        {
            string strOutVal = string.Empty;
            // Results: "DDEXECUTE_CP_ABORT_ISSUED" for abort, "DDEEXECUTE_ERROR_CP_BUSY" when the
            // command is refused, otherwise _ERRMSG$ after the run. The two codes are spelled
            // differently, so callers must match them exactly. _ERRMSG$ is cleared first so that
            // it only reflects this command.
            try
            {
                // check to see if the command starts with a abort
                if( cpCommand.StartsWith( @"ABORT", StringComparison.InvariantCultureIgnoreCase ) )
                {
                    // Any command starting with ABORT, in any case, lands here. Text after the
                    // first space names the thread. "ABORT" alone, or a double space, aborts
                    // without a thread name.
                    string[] cmds = cpCommand.Split( ' ' );
                    string specThread = null;
                    if( cmds.Length > 1 ) specThread = cmds[1];

                    if( string.IsNullOrEmpty( specThread ) ) cp.Abort();
                    else cp.Abort( specThread );
                    return @"DDEXECUTE_CP_ABORT_ISSUED";
                }

                // clear the _ERRMSG$ value
                cp.SetString( @"_ERRMSG$", string.Empty );

                // perform the cp command
                if( ! cp.PerformCmd( cpCommand ) )
                    return @"DDEEXECUTE_ERROR_CP_BUSY";

                // check for error
                cp.TryGetString( @"_ERRMSG$", out strOutVal );
            }
            catch( Exception ex )
            {
                // Exceptions, including one from a null command, come back as their message
                // instead of crossing the remoting boundary.
                strOutVal = ex.Message;
            }

            return strOutVal;
        }


        /// <summary>
        /// Sets the given string variable
        /// </summary>
        /// <param name="cpVarName">Name of the variable</param>
        /// <param name="strValue">Value to set the variable</param>
        public void DDEPoke(string cpVarName, string strValue)
        {
            cp.SetString( cpVarName, strValue );
        }

        /// <summary>
        /// Sets the given scalar variable
        /// </summary>
        /// <param name="cpVarName">Name of the variable</param>
        /// <param name="dValue">Value to set for the variable</param>
        public void DDEPoke(string cpVarName, double dValue)
        {
            cp.SetScalar( cpVarName, dValue );
        }

        /// <summary>
        /// Gets the value of variable of type double in CP.NET
        /// </summary>
        /// <param name="cpVarName">Name of the variable</param>
        /// <param name="dValue">Value returned from CP.NET</param>
        /// <returns>true for success, false for failure</returns>
        public bool DDERequestScalar(string cpVarName, out double dValue)
        {
            if( cp.TryGetScalar( cpVarName, out dValue ) ) 
                return true;

            OBJ_BASECLASS vScratch;
            if( !cp.GetObject( cpVarName, out vScratch ) )
                return false;  //Variable doesn't exist either as scalar or object variable.

            // The scalar-array fallback returns the element at CPREMOTEINDEX, rounded and
            // zero-based. For a 4-element array, 2.4 gives element 2, while 4 or -1 give false.
            OBJ_SCALARARRAY vScalarArray = vScratch as OBJ_SCALARARRAY;

            if( null == vScalarArray ) 
                return false;

            // Scalar array, get the remote array index to be sent back
            double dIndex;
            cp.TryGetScalar( @"CPREMOTEINDEX", out dIndex );

            int iIndex = (int)Math.Round( dIndex );
            if( 0 > iIndex || iIndex >= vScalarArray.nElements ) 
                return false;

            dValue = vScalarArray[iIndex];

            return true;
        }

        /// <summary>
        /// Gets the value of the variable of type string in CP.NET
        /// </summary>
        /// <param name="cpVarName">Name of the variable</param>
        /// <param name="strValue">Value returned from CP.NET</param>
        /// <returns>true for success, false for failure</returns>
        public bool DDERequestString(string cpVarName, out string strValue)
        {
            if( cp.TryGetString( cpVarName, out strValue ) )
                return true;

            OBJ_BASECLASS vScratch;
            if( !cp.GetObject ( cpVarName, out vScratch ) )
                return false;  // No variable with that name.

            // Same scheme for string arrays, using CPREMOTEINDEX as the element index.
            OBJ_STRINGARRAY vStrArray = vScratch as OBJ_STRINGARRAY;

            if( null == vStrArray )
                return false;

            // String array, get the remote array index
            double dIndex;
            cp.TryGetScalar( @"CPREMOTEINDEX", out dIndex );
            int iIndex = (int)Math.Round( dIndex );

            if( 0 > iIndex || iIndex >= vStrArray.nElements )
                return false;

            strValue = vStrArray[iIndex];
            return true;
        }


        /// <summary>
        /// Gets the remoting object for a given channel number
        /// </summary>
        /// <param name="i32Channel">Channel number for which access is accuired</param>
        /// <param name="strServerObjectName">name of the server object with which remoting object is initiated</param>
        /// <returns>remoting object initiated with in the given channel</returns>
        private static ICPDDE RemotingInitiateLink( int i32Channel, string strServerObjectName )
        {
            // Connects to this machine only, with the channel as the TCP port. Activator.GetObject
            // only builds a proxy, so connection failures surface at the first call on it.
            string sURL = string.Format( 
                @"tcp://localhost:{0}/{1}", 
                i32Channel, 
                strServerObjectName );

            return (ICPDDE)Activator.GetObject( typeof( ICPDDE ), sURL );
        }

        internal void CPAdviseVariableHandler(object sender, CPVariableChangedEventArgs e)
        {
            if( null == CPNetRemotingServerInfos )
                CPNetRemotingServerInfos = new Dictionary<int, CPNetRemotingServerInfo>();

            string strValue = e.NewValue;
            string strName = e.Name.ToUpper();

            // Never null here, because the handler is attached only in DDEAdvise after the list is
            // created. Names match without regard to case.
            foreach( var v in cpNetVariableAdviseRequests )
            {
                // if this adviseRequest matches the variable name
                if( string.Compare(v.VariableName, e.Name, true) == 0 )
                {
                    // get the server info for this channel
                    CPNetRemotingServerInfo svr;
                    // The proxy stays cached after a failure, so the next change retries the same
                    // one.
                    if (!CPNetRemotingServerInfos.TryGetValue(v.Channel, out svr))
                    {
                        // if we didn't create the remote object, then create
                        // a new remote object for communicating
                        ICPDDE ddeServer = RemotingInitiateLink(v.Channel, v.RemoteServerObjectName);
                        // add it to the dictionary
                        svr = new CPNetRemotingServerInfo(v.RemoteServerObjectName, ddeServer, false);
                        CPNetRemotingServerInfos.Add(v.Channel, svr);
                    }

                    // try letting dormerex know the value
                    try 
                    {
                        // get the source name
                        string strAdviseSourceIdentifier;
                        cp.TryGetString(@"_DDENAME$", out strAdviseSourceIdentifier);

                        // tell DORMEREX
                        ICPDDE intrfServer = svr.ServerInterface;
                        if ( null != intrfServer)
                        {
                            // The receiver gets the upper-cased name, the new value as text and
                            // this side's _DDENAME$.
                            intrfServer.PleaseBeAdvised(strAdviseSourceIdentifier, strName, strValue );        
                        }
                    }
                    catch (System.Net.Sockets.SocketException )
                    {
                        // maybe dormerex closed
                    }
                }
            }
        }

        public bool DDEAdvise(string strServerObjectName, int i32Channel, string strCPVariableName)
        {
            CPNetVariableAdviseRequest advise = new CPNetVariableAdviseRequest(strCPVariableName, i32Channel, strServerObjectName);
            if (null == cpNetVariableAdviseRequests)
                cpNetVariableAdviseRequests = new List<CPNetVariableAdviseRequest>();

            if (null == cpAdvisedVariableHandler)
                cpAdvisedVariableHandler = new CPVariableChangedEventHandler(CPAdviseVariableHandler);

            // One delegate instance is shared by every monitor that this object adds.
            cp.AddVarMonitor(strCPVariableName, cpAdvisedVariableHandler);
            cpNetVariableAdviseRequests.Add(advise);
            return true;
        }

        #endregion

        #region ICPDDE Members

        /// <summary>
        /// Sets the value of the CP.NET variable
        /// </summary>
        /// <param name="strAdviseSourceIdentifier">Name of the source where advise communicaiton started</param>
        /// <param name="cpVariableName">CP.NET variable name</param>
        /// <param name="cpVariableValue">Value for the variable</param>
        public void PleaseBeAdvised(string strAdviseSourceIdentifier,  string cpVariableName, string cpVariableValue)
        {
            // check for type
            bool bString = true;
            double dIntValue = 0;
            // Names ending in $ always become strings. Other names become scalars when the text
            // parses as a double in the current culture. For example, "_X" with "3.5" gives scalar
            // 3.5, while "_X$" with "3.5" stays a string.
            if (false == cpVariableName.EndsWith(@"$") && double.TryParse(cpVariableValue, out dIntValue))
                bString = false;

            if( bString )
                cp.SetString( cpVariableName, cpVariableValue );
            else cp.SetScalar( cpVariableName, dIntValue );
        }

        #endregion

        #region ICPAbort Members

        public bool AbortCommandProcessor()
        {
            // Returns false without aborting when no macro is running.
            if( !IsCommandProcessorBusy ) return false;

            cp.Abort();

            return true;
        }

        public bool IsCommandProcessorBusy
        {
            get { return cp.IsMacroRunning(); }
        }
        
        #endregion
    }
}
