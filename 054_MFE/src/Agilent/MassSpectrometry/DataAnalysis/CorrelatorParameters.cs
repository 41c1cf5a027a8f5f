/*
 * Bundles the time and mass tolerances and the spectral-correlation thresholds that a correlation
 * run needs, copied from user parameters.
 */
using System.Collections.Generic;
using static Agilent.MassSpectrometry.DataAnalysis.CnEngine;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class CorrelatorParameters
	{
		/// <summary>
		/// Index 0 holds the time tolerance and index 1 the mass tolerance; scoring and neighbor
		/// lookup read them by these positions.
		/// </summary>
		public IList<FunctionLinear> CoordinateTolerances = new FunctionLinear[2];
		public float MinSpectralCorrelationCoefficient;
		public float SpectralCorrelationMzTolerance;

        internal CorrelatorParameters(UserParameters parameters, FunctionLinear timeTolerance)
		{
			CoordinateTolerances[0] = timeTolerance;
			CoordinateTolerances[1] = parameters.MassToleranceFunction;
			MinSpectralCorrelationCoefficient = parameters.MinSpectralCorrelationCoefficient;
			SpectralCorrelationMzTolerance = parameters.SpectralCorrelationMzTolerance;
		}

	}
}
