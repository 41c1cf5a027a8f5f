// Stands in for the unknowns-analysis exception: a method or storage error shown to the user.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
    [Serializable]
    public class UnknownsAnalysisException : Exception
    {
        public UnknownsAnalysisException() { }

        public UnknownsAnalysisException(string message) : base(message) { }

        public UnknownsAnalysisException(string message, Exception inner) : base(message, inner) { }

        protected UnknownsAnalysisException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
