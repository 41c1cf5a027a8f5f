/*
 * Passes sample preparation for qualitative analysis to the batch file service held by the shared
 * local compliance object; disposal holds no resources.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
    public class QualAnalysisFileService : IQualAnalysisFileService
    {
        ComplianceLocal m_compliance;
        
        public QualAnalysisFileService(ComplianceLocal compliance)
        {
            m_compliance = compliance;
        }

        ~QualAnalysisFileService()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void PrepareSamples(string[] samplePathNames)
        {
            // The second argument is always true here; what that flag means is up to the batch
            // file service.
            m_compliance.BatchFileService.PrepareSamples(samplePathNames, true);
        }
    }
}
