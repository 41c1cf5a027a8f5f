/*
 * Picks a mass margin as the larger of twice the peak width and 15% of the mass range, capped at
 * 1.
 */
using BasicTypes;

namespace IsotopePatternCalculator
{
	public abstract class CalculatorBase
	{
		protected static double GetMargin(double massRange, double peakWidth)
		{
			var margin = 2 * peakWidth;
			var a = massRange * 0.15f;
			margin = margin > a ? margin : a;
			const double MaxMargin = 1;
			margin = margin < MaxMargin ? margin : MaxMargin;
			return margin;
		}
	}
}
