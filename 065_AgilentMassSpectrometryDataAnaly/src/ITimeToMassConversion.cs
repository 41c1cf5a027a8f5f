using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Converts flight time to mass
    /// </summary>
    public interface ITimeToMassConversion
    {
        /// <summary>
        /// Convert flight time to mass
        /// </summary>
        double TimeToMass(double flightTime);

        /// <summary>
        /// Convert a array of time to mass
        /// </summary>
        void TimeToMass(double[] flightTimes);

        /// <summary>
        ///  A constant
        /// </summary>
        double A { get; }
        double T0 { get; }

        bool IsTraditional { get; }

        /// <summary>
        /// TMin and TMax bound the range of flight times that the conversion accepts as valid, so
        /// callers can check a reading against them before converting it.
        /// </summary>
        double TMin { get; }

        double TMax { get; }

    }
}
