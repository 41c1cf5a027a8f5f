// Stands in for the data-system polynomial TOF calibration step (shared BaseCommon assembly).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class WtcCalStepPolynomial : ITofCalStepPoly
    {
        public double TMin { get; set; }
        public double TMax { get; set; }
        public double[] Coefficients { get; set; }
        public long PowerFlags { get; set; }
        public TofCalWtEnum Weighting { get; set; }

        /// <summary>Adds the polynomial correction, coefficients taken in the order of the set PowerFlags bits.</summary>
        public double Apply(double flightTime, double mass)
        {
            if (Coefficients == null || flightTime < TMin || flightTime > TMax)
                return mass;
            double correction = 0;
            int next = 0;
            for (int power = 0; power < 64 && next < Coefficients.Length; power++)
            {
                if ((PowerFlags & (1L << power)) != 0)
                    correction += Coefficients[next++] * Math.Pow(flightTime, power);
            }
            return mass + correction;
        }
    }
}
