using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This interface is for checking the last operation, such as a find operation or a specific algorithm.
    /// </summary>
    public interface ILastOperation
    {
        /// <summary>
        /// Error state of the most recent operation.
        /// </summary>
        int LastError {get;}
        string LastErrorMessage {get;}
        List<string> MessageList{get;}
    }
}
