// Part of the data-access base stand-in: conversion between the time units the data interfaces use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class UnitConversion
    {
        private static double Seconds(DataUnit unit)
        {
            switch (unit)
            {
                case DataUnit.Minutes:
                    return 60.0;
                case DataUnit.Seconds:
                    return 1.0;
                case DataUnit.Milliseconds:
                    return 0.001;
                default:
                    return double.NaN;
            }
        }

        /// <summary>Factor that takes a value in oldUnit to newUnit; 1 for equal units.</summary>
        public static double Factor(DataUnit oldUnit, DataUnit newUnit)
        {
            if (oldUnit == newUnit)
                return 1.0;
            double f = Seconds(oldUnit) / Seconds(newUnit);
            if (double.IsNaN(f))
                throw new NotSupportedException(string.Format("No conversion from {0} to {1}", oldUnit, newUnit));
            return f;
        }

        public static void Convert(DataUnit oldUnit, DataUnit newUnit, double[] values)
        {
            double f = Factor(oldUnit, newUnit);
            for (int i = 0; i < values.Length; i++)
                values[i] *= f;
        }

        public static void Convert(DataUnit oldUnit, DataUnit newUnit, IRange range)
        {
            double f = Factor(oldUnit, newUnit);
            if (range == null || range.IsEmpty())
                return;
            double start = range.Start * f, end = range.End * f;
            range.Start = start;
            range.End = end;
            range.DataUnit = newUnit;
        }

        public static void Convert(DataUnit oldUnit, DataUnit newUnit, RangeCollection ranges)
        {
            if (ranges == null)
                return;
            foreach (IRange range in ranges)
                Convert(oldUnit, newUnit, range);
        }
    }
}
