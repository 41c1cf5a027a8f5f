/*
 * Defines an application-specific exception type that only passes a message and an optional inner
 * exception to Exception, adding no state of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    [Serializable()]
    public class UIException : Exception
    {
        public UIException () {}
        public UIException(String message) : base(message) {}
        public UIException(String message, Exception innerException) : base(message, innerException) {}
        protected UIException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
