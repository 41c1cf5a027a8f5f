/*
 * Carries instrument actuals as an ADO.NET DataSet with a title, an acquisition time, and the
 * unit, value type and display precision used to show them; Clone returns this type.
 */
using System;
using System.Data;
using Agilent.CyvaVik.Framework.Common;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMSActualsInfo : ICloneable
    {
        string Title { get; set; }
        double AcquisitionTime { get; set; }
        DataUnit DataUnit { get; set; }
        DataValueType DataValueType { get; set; }
        DisplayPrecisionType PrecisionType { get; set; }
        long PrecisionDigits { get; set; }
        DataSet MSActuals { get; set; }
        new IMSActualsInfo Clone();
    }
}
