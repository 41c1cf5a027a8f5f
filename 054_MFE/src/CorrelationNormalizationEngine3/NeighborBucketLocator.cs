/*
 * Indexes buckets on a grid by time (X) and mass (Y) to find those near a feature. Grid cells are
 * 2.3 times the largest tolerance over the range, taken at Max for an ascending tolerance and at
 * Min otherwise. Queries use the tolerances at the feature's own time and mass, and buckets become
 * visible only after Add.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;
using CommonAlgorithms;
using Mathematics;

namespace CorrelationNormalizationEngine3
{
	internal class NeighborBucketLocator
	{
		private Location2DGrid m_grid;
		private IList<FunctionLinear> m_dataTolerances;
		public NeighborBucketLocator(IList<FunctionLinear> tolerances, RangeDouble xRange, RangeDouble yRange)
		{
			m_dataTolerances = tolerances;
			var tX = tolerances[0].IsStrictlyAsceding ? tolerances[0].Y(xRange.Max) : tolerances[0].Y(xRange.Min);
			var tY = tolerances[1].IsStrictlyAsceding ? tolerances[1].Y(yRange.Max) : tolerances[1].Y(yRange.Min);
			var gs = new Location2DGrid.GridSize((float)tX * 2.3f,
				(float)tY * 2.3f );

			m_grid = new Location2DGrid(null, xRange, yRange, gs);
		}

		public void Add(InternalBucket bucket)
		{
			m_grid.Add(bucket);
		}

		public IList<ILocation2D> GetNeighborBuckets(ICorrelatableObject feature)
		{
			double xPos = feature.Time;
			double yPos = feature.Mass;
			float xSpan = (float)m_dataTolerances[0].Y(xPos) ;
			float ySpan = (float)m_dataTolerances[1].Y(yPos);
			return m_grid.Neighbors(yPos, xPos, ySpan, xSpan);
		}
	}
}
