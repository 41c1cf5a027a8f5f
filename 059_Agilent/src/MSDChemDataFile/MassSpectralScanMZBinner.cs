/*
 * Snaps an m/z value onto a grid of 0.1, 0.2 or 0.25 steps whose offset is taken from the scan's
 * starting m/z. DoRound chooses the routine by step size. Each routine scales the value so that
 * one step is one unit, subtracts the offset, rounds with Math.Round and scales back. Math.Round
 * sends exact halves to the even neighbour.
 */
using System;

namespace MSDChemDataFile
{
    class MassSpectralScanMZBinner
    {
        internal static double DoRound(double dMZValueForRounding, double dStartMZ, double dStepSize)
        {
            // Step sizes are compared by exact double equality, so a computed step such as
            // 0.30000000000000004 matches nothing and throws.
            if (.1 == dStepSize)
                return DoRoundPoint10(dMZValueForRounding, dStartMZ);
            else if (.2 == dStepSize)
                return DoRoundPoint20(dMZValueForRounding, dStartMZ);
            else if (.25 == dStepSize)
                return DoRoundPoint25(dMZValueForRounding, dStartMZ);
                throw new System.ApplicationException(String.Format("invalid step size value of {0}", dStepSize));
        }

        private static bool MzLeastSignificantDigitIs5(double dMZ)
        {
            int precisionOf100 = (int)System.Math.Round(dMZ * 100);
            int leastSignificantDigit = precisionOf100 % 10;
            return (5 == leastSignificantDigit);
        }

        private static double DoRoundPoint25(double dMZValueForRounding, double dStartMZ)
        {
            int modPointTwentyFive = (ModPointTwentyFive(dStartMZ));
            double modPointTwo = modPointTwentyFive * 0.2;
            // For start 100.05, 2001 % 5 = 1 gives offset 0.2. Then x = 100.2 gives 400.8 - 0.2 =
            // 400.6, which rounds to 401, and (401 + 0.2) / 4 = 100.3.
            return ((System.Math.Round( 4 * dMZValueForRounding - modPointTwo) + modPointTwo) / 4);
        }

        private static double DoRoundPoint20(double dMZValueForRounding, double dStartMZ)
        {
            int modPointTwenty = (ModPointTwenty(dStartMZ));
            double modPointTwentyFive = modPointTwenty * 0.25;
            // For start 100.05, 10005 % 4 = 1 gives offset 0.25. Then x = 100.12 gives 500.6 -
            // 0.25 = 500.35, which rounds to 500, and (500 + 0.25) / 5 = 100.05.
            return ((System.Math.Round(5 * dMZValueForRounding - modPointTwentyFive) + modPointTwentyFive) / 5);
        }

        private static int ModPointTwenty(double dStartMZ)
        {
            int precisionOf100 = (int)System.Math.Round(dStartMZ * 100);
            return (precisionOf100 % 4);
        }

        private static int ModPointTwentyFive(double dStartMZ)
        {
            int precisionOf20 = (int)System.Math.Round(dStartMZ * 20);
            return (precisionOf20 % 5);
        }

        private static double DoRoundPoint10(double dMZValueForRounding, double dStartMZ)
        {
            double roundedMass;

            // For start 100.05 the grid sits at .05, .15 and so on, so 100.12 becomes
            // (Round(1000.7) + 0.5) / 10 = 100.15. Otherwise 100.12 rounds to 100.1.
            if (MzLeastSignificantDigitIs5(dStartMZ))
                roundedMass = ((System.Math.Round( 10 * dMZValueForRounding - 0.5) + 0.5) / 10);
            else
                roundedMass = (System.Math.Round(10 * dMZValueForRounding) / 10);
            
            return roundedMass;
        }
    }
}
