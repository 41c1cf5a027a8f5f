// Stands in for the quantitative compliance assembly's IQualAnalysisFileService contract, written from its local implementer (066 QualAnalysisFileService) and its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    /// <summary>Qualitative analysis file operations.</summary>
    public interface IQualAnalysisFileService
    {
        void PrepareSamples(string[] samplePathNames);
    }
}
