/*
 * Defines the exception the audit trail code throws, for example when a stored hash does not
 * validate. Its four constructors pass their arguments unchanged to System.Exception, including
 * the serialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService
{
    public class AuditTrailException : System.Exception
    {
        public AuditTrailException()
            : base()
        {

        }

        public AuditTrailException(string message)
            : base(message)
        {

        }

        public AuditTrailException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

        protected AuditTrailException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
    }
}
