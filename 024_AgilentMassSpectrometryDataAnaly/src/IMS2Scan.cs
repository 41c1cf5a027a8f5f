/*
 * Read-only description of one MS2 scan: its integer scan id, collision energy and retention time.
 */
using System;
using Agilent.CyvaVik.Framework.Common;
using Agilent.MassSpectrometry.XmlHandling;
using Agilent.MassSpectrometry.DataAnalysis.ProcessUnify;
using Agilent.CyvaVik.Framework.Common.Util;
using Agilent.MassSpectrometry.DataAnalysis.ScientificData;
using Agilent.CyvaVik.Framework.DataAnalysis.SpectralData;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMS2Scan
    {
        /// <summary>
        /// Int32 here, while IMsMsScanInfo exposes the same three values with an Int64 ScanId.
        /// </summary>
        Int32 ScanId { get; }
        double CollisionEnergy { get; }
        double RetentionTime { get; }
    }
}
