/*
 * Settings for the FFT isotope calculator. The defaults set at least 20 samples per peak width, a
 * polynomial width function built from coefficients 0 and 5e-5, and fine-structure resolution on.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace IsotopePatternCalculator
{
	public class IsotopePatternCalculatorParameters
	{
		public float MinSamplingRate;
		public IFunction PeakWidthFunction;
		public bool ResolveFineStructure = true;

		public IsotopePatternCalculatorParameters()
		{
			InitializeForTOF();
		}

		public void InitializeForTOF()
		{
			MinSamplingRate = 20;
			double[] coefTof = new[]
			{
				0,
				5.0e-5
			};
			PeakWidthFunction = new FunctionPolynomial(coefTof);
		}
	}
}
