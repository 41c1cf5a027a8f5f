/*
 * Read-only scan id, collision energy and retention time of an MS/MS scan, with a 64-bit id unlike
 * IMS2Scan.
 */
using System;
using System.Xml.Serialization;
using Agilent.CyvaVik.Framework.Common.Base;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMsMsScanInfo
    {
        Int64 ScanId { get;}
        double CollisionEnergy { get; }
        double RetentionTime { get; }
    }
}
