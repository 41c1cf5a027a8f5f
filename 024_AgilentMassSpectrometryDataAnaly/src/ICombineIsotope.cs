/*
 * Declares a cloneable isotope record holding measured and calculated m/z and height values, their
 * differences and percentages, an ID, and attribute definitions at item and list level.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;

    public interface ICombineIsotope : ICloneable
    {
        double CalculatedHeight { get; set; }
        double CalculatedHeightPercent { get; set; }
        double CalculatedHeightSumPercent { get; set; }
        double CalculatedMz { get; set; }
        double Difference { get; set; }

        double Height { get; set; }
        double HeightPercent { get; set; }
        double HeightSumPercent { get; set; }
        long ID { get; set; }
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }
        IResultAttributeDefinitions ListAttributeDefinitions { get; }
        double Mz { get; set; }
        double RelativeDifference { get; set; }
    }

}
