/*
 * Picks a margin as the larger of twice the peak width and 15% of the mass range, then caps it at
 * 1.0.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace IsotopePatternCalculator
{
    public abstract class CalculatorBase
    {

        protected static double GetMargin(double massRange, double peakWidth)
        {
            double margin = 2.0 * peakWidth;
            double margin1 = 0.15f * massRange;
            margin = (margin > margin1) ? margin : margin1;
            margin = (margin < 1.0) ? margin : 1.0;
            return margin;
        }
    }
}
