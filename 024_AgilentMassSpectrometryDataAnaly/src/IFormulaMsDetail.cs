/*
 * Describes one m/z line of a formula's MS result: settable observed and calculated m/z and
 * height, read-only percent and difference values that the implementation supplies, and attribute
 * definitions plus units and precision per value type for display.
 */
using Agilent.CyvaVik.Framework.Common;
using System;



namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IFormulaMsDetail :
        IConsistency,
        IChangeNotify,
        IConvertibleValueContainer,
        ICloneable
    {
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }
        IResultAttributeDefinitions ListAttributeDefinitions { get; }
        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
        double CalculatedHeight { get; set; }
        double CalculatedHeightPercent { get; }
        double CalculatedHeightSumPercent { get; }
        double CalculatedMz { get; set; }
        double Difference { get; }
        double Height { get; set; }
        double HeightPercent { get; }
        double HeightSumPercent { get; }
        long ID { get; set; }
        double Mz { get; set; }
        double RelativeDifference { get; }
        /// <summary>
        /// Typed clone beside ICloneable.Clone, so callers get an IFormulaMsDetail without a cast.
        /// </summary>
        IFormulaMsDetail Clone();
    }
}
