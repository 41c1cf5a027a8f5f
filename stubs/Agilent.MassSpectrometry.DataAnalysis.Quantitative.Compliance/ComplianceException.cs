// Stands in for the quantitative compliance assembly's error of a compliance operation.
using System;
using System.Runtime.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    [Serializable]
    public class ComplianceException : Exception
    {
        public ComplianceException() { }
        public ComplianceException(string message) : base(message) { }
        public ComplianceException(string message, Exception innerException) : base(message, innerException) { }
        protected ComplianceException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
