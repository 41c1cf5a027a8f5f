// Stands in for the quantitative compliance assembly's error of a refused command (no permission, missing validation or reason).
using System;
using System.Runtime.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    [Serializable]
    public class CommandPermissionException : ComplianceException
    {
        public CommandPermissionException() { }
        public CommandPermissionException(string message) : base(message) { }
        public CommandPermissionException(string message, Exception innerException) : base(message, innerException) { }
        protected CommandPermissionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
