// Stands in for the data-system class XYProcessingHistory (BaseDataAccess): the record of the algorithm that made a
// data object from its parent data, by whom and when.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class XYProcessingHistory : IXYProcessingHistory
    {
        public XYProcessingHistory(IAlgorithmInfo algorithmInfo, IXYProcessingHistory first, IXYProcessingHistory second, IDescription description)
        {
            AlgorithmInfo = algorithmInfo;
            FirstOperandProcessingHistory = first;
            SecondOperandProcessingHistory = second;
            Description = description;
            UserName = Environment.UserName;
            OperationTime = DateTime.Now;
        }

        /// <summary>Records on resultObject that the algorithm made it from parentData (its first two operands kept).</summary>
        public static void CreateAndFillProcessingHistory(IAlgorithmInfo algorithmInfo, List<IFXData> parentData, IFXData resultObject)
        {
            IXYProcessingHistory first = parentData != null && parentData.Count > 0 && parentData[0] != null ? parentData[0].XYProcessingHistory : null;
            IXYProcessingHistory second = parentData != null && parentData.Count > 1 && parentData[1] != null ? parentData[1].XYProcessingHistory : null;
            resultObject.XYProcessingHistory = new XYProcessingHistory(algorithmInfo, first, second, resultObject.Description);
        }

        public IDescription Description { get; private set; }
        public IAlgorithmInfo AlgorithmInfo { get; private set; }
        public string UserName { get; private set; }
        public DateTime OperationTime { get; private set; }
        public IXYProcessingHistory FirstOperandProcessingHistory { get; private set; }
        public IXYProcessingHistory SecondOperandProcessingHistory { get; private set; }
        public bool InfoOnly { get; set; }
        public bool CheckingSuspended { get; set; }
        public bool HasChanged { get; private set; }

        public void MakeConsistent()
        {
            HasChanged = false;
        }

        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter) { return false; }

        public bool UpdatePrecision() { return false; }

        public void WriteXML(XmlWriter writer)
        {
            writer.WriteStartElement("ProcessingHistory");
            if (AlgorithmInfo != null)
            {
                writer.WriteAttributeString("Algorithm", AlgorithmInfo.Name);
                writer.WriteAttributeString("Variation", AlgorithmInfo.VariationName);
                writer.WriteAttributeString("Version", AlgorithmInfo.Version);
            }
            writer.WriteAttributeString("User", UserName);
            writer.WriteAttributeString("Time", XmlConvert.ToString(OperationTime, XmlDateTimeSerializationMode.RoundtripKind));
            if (FirstOperandProcessingHistory != null)
                FirstOperandProcessingHistory.WriteXML(writer);
            if (SecondOperandProcessingHistory != null)
                SecondOperandProcessingHistory.WriteXML(writer);
            writer.WriteEndElement();
        }

        public void GetHistorySummary(out string histSummary, out string shortHistSummary)
        {
            GetHistorySummary(null, out histSummary, out shortHistSummary);
        }

        public void GetHistorySummary(ITitleElement procTitleElement, out string histSummary, out string shortHistSummary)
        {
            shortHistSummary = AlgorithmInfo != null ? AlgorithmInfo.Name : string.Empty;
            string parent = null, ignored;
            if (FirstOperandProcessingHistory != null)
                FirstOperandProcessingHistory.GetHistorySummary(procTitleElement, out parent, out ignored);
            histSummary = string.IsNullOrEmpty(parent) ? shortHistSummary : parent + ", " + shortHistSummary;
        }

        public void CopyInfoNode(IXYProcessingHistory infoNode, IXYProcessingHistory destinationNode)
        {
            XYProcessingHistory destination = destinationNode as XYProcessingHistory;
            if (destination != null && infoNode != null)
            {
                destination.AlgorithmInfo = infoNode.AlgorithmInfo;
                destination.InfoOnly = true;
            }
        }
    }
}
