/*
 * One level of identification results that is also a table definition with attribute definitions
 * and values, and carries ClassLevel, ID, LastID and a HasNextLevel flag.
 */
using System;
using Agilent.CyvaVik.Framework.Common;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIdentificationResults :  ITableDefinition, IResultAttributeDefinitions, IResultAttributes
    {
        String ClassLevel { get; }
        Int64 LastID { get; set; }
        Boolean HasNextLevel { get; set; }
        Int64 ID { get; set; }
    }
}
