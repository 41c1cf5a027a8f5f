using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IProcessingHistory.
    /// </summary>
    public interface IXYProcessingHistory : IConsistency, IConvertibleValueContainer
    {
        /// <summary>
        /// Description of the data after this processing step.
        /// </summary>
        IDescription Description { get; }

        /// <summary>
        /// Algorithm that produced this step.
        /// </summary>
        IAlgorithmInfo AlgorithmInfo { get; }

        /// <summary>
        /// User who ran this step.
        /// </summary>
        string UserName { get; }

        /// <summary>
        /// Time at which this step was run.
        /// </summary>
        DateTime OperationTime { get; }

        /// <summary>
        /// History of the first input; the histories form a tree back to the raw data.
        /// </summary>
        IXYProcessingHistory FirstOperandProcessingHistory { get; }

        /// <summary>
        /// History of the second input for two operand steps such as subtraction.
        /// </summary>
        IXYProcessingHistory SecondOperandProcessingHistory { get; }

        /// <summary>
        ///  Write or output the XML representation of this processing history instance.
        /// </summary>
        void WriteXML(XmlWriter writer);

        /// <summary>
        /// Gets the History Summary string.
        /// </summary>
        /// <param name="shortHistSummary"> To show the report algorithm name</param>
        void GetHistorySummary(out string histSummary, out string shortHistSummary);

        /// <summary>
        /// Gets the History Summary string.
        /// </summary>
        /// <param name="shortHistSummary"> To show the report algorithm name</param>
        void GetHistorySummary(ITitleElement procTitleElement, out string histSummary, out string shortHistSummary);

        /// <summary>
        /// This flag indicate the current history object is an information node,
        /// and because it is a an information node, it should not been counted as a history action.
        /// </summary>
        bool InfoOnly { get; set; } 

        /// <summary>
        ///  Copy the information from one info node to another histroy node.
        /// </summary>
        void CopyInfoNode( IXYProcessingHistory infoNode, IXYProcessingHistory destinationNode );
    }
}
