/*
 * Exception type with no message of its own, serializable through its protected SerializationInfo
 * constructor beside a parameterless one.
 */
using System;
using System.Runtime.Serialization;

namespace ModuleSupport
{
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        public OpenMPWithMultipleAppdomainsException()
        {
        }
    }
}
