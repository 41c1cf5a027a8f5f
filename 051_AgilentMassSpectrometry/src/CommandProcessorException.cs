/*
 * An exception that carries a command-processor error code and a description as separate read-only
 * properties, so callers should read CPErrorMessage for the text.
 */
using System;
using System.Resources;

namespace Agilent.MassSpectrometry
{
    public class CommandProcessorException : Exception
    {
        public CommandProcessorException(String strErrorCode, String strDescription)
        {
            CPErrorCode = strErrorCode;
            CPErrorMessage = strDescription;
        }

        public String CPErrorCode {get; private set;}
	    public String CPErrorMessage {get; private set;}
	
    }
}
