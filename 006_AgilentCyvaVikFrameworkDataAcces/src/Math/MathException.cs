/*
 * Provides an ArgumentException subtype for math errors; only the single-message constructor adds
 * the "Math: " prefix, and the others pass their arguments to the base unchanged.
 */
using System;
using System.Runtime.Serialization;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Properties;
using Agilent.CyvaVik.Framework.Diagnostics;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math
{
    [Serializable]
    public class MathException : ArgumentException
    {
        public MathException() { }
        
        public MathException(string message, Exception innerException) : base(message, innerException) { }

        public MathException(string message) : base( "Math: " + message ) { }

        /// <summary>
        /// Rebuilds the exception from serialized data, which the Serializable attribute relies on.
        /// </summary>
        protected MathException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
