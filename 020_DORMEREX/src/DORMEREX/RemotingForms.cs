/*
 * Declares two interfaces for driving the command processor from outside. ICPDDE writes and reads
 * named variables, runs command text and registers a sink for advice on a variable. ICPAbort
 * reports whether the processor is busy and asks it to stop.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters;
using System.Windows;
using DORMEREX.Remoting;
using CommandProcessorEx.Properties;


namespace DORMEREX
{
    #region 'DORMEREX/Remoting/Program'
    namespace Remoting
    {
        public interface ICPDDE
        {
            /// <summary>
            /// The two overloads write a number or a string into the named variable.
            /// </summary>
            void DDEPoke(string cpVarName, double dValue);
            void DDEPoke(string cpVarName, string strValue);
            /// <summary>
            /// The bool return reports success, and the value comes back through the out parameter.
            /// </summary>
            bool DDERequestString(string cpVarName, out string strValue);
            bool DDERequestScalar(string cpVarName, out double dValue);
            string DDEExecute(string cpCommand);
            /// <summary>
            /// Gives the sink's identifier and channel number together with the name of the
            /// variable to watch.
            /// </summary>
            bool DDEAdvise(string strAdviseSinkIdentifier, Int32 i32AdviseSinkChannel, string strRemoteVariableName);
            // Declare the signature of the event sink...
            void PleaseBeAdvised(string strAdviseSourceIdentifier, string name, string value);
        }

    }
    #endregion

    #region 'DORMEREX/Command Processor Remoting Additions'
    public interface ICPAbort
    {
        // Determine if busy; if busy then abort.
        bool IsCommandProcessorBusy { get; }
        /// <summary>
        /// Returns a bool reporting the outcome of the abort request.
        /// </summary>
        bool AbortCommandProcessor();
    }
    #endregion
}
