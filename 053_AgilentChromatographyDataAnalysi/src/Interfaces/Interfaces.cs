/*
 * Declares contracts for signal data on a fixed x step, signal data at arbitrary x positions, and
 * a baseline that maps one double to another. Both signal contracts share range, count,
 * value-array and unit members, and they differ in how x positions are supplied.
 */
using System;

namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces
{
    public interface IEquidistantSignalData
    {
        double XStep { get; }
        double XMin { get; }
        double XMax { get; }
        double SignalMin { get; }
        double SignalMax { get; }
        double[] SignalValues { get; set; }
        double[] XValues { get; }
        int Count { get; }
        TimeUnitType XUnitType { get; set; }
        String XUnits { get; set; }
        String YUnits { get; set; }
        /// <summary>
        /// Both overloads define x positions only through xStart and xStep; one also supplies the
        /// samples, while the other gives only a count.
        /// </summary>
        void Initialize(Double xStart, Double xStep, Double[] signal);
        void Initialize(Double xStart, Double xStep, Int32 count);
        double GetSignalValue(double signalValue);
        Int32 GetLeftIndex(Double leftIndex);
        Double GetXValue(Int32 index);
    }
    public interface INonEquidistantSignalData
    {
        void Initialize(double[] time, double[] signal);
        void Initialize(int count);
        /// <summary>
        /// Setting x per index, together with a settable XValues, is what separates this contract
        /// from the equidistant one, whose XValues is read-only.
        /// </summary>
        void SetXValue(int index, double xValue);
        double GetSignalValue(double signalValue);
        double GetXValue(int index);
        int GetLeftIndex(Double leftIndex);
        Double XMin { get; }
        Double XMax { get; }
        Double SignalMin { get; }
        Double SignalMax { get; }
        Int32 Count { get; }
        Double[] SignalValues { get; set; }
        Double[] XValues { get; set; }
        TimeUnitType XUnitType { get; set; }
        String XUnits { get; set; }
        String YUnits { get; set; }
    }
    public interface IBaseline
    {
        Double GetYValue(Double yValue);
    }
}
