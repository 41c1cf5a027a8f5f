// Stand-in for the native BaseTof charge-state assignment (isotope grouper). A plain managed grouper:
// from each free peak it follows the chain of peaks spaced 1.003355/z apart (within the tolerance)
// for every z from maxZ down to minZ and keeps the longest chain (when deisotoping, the peaks after the
// first get the negated charge, marking them for removal); with the averagine model a chain
// stops where the heights rise again after falling.
using System;
using Agilent.MassSpectrometry.BaseTOFClasses;

namespace Agilent.MassSpectrometry.RandomReadWrappers
{
	public class ChargeStateAssignmentWrapper : IIsotopeGrouper
	{
		private const double IsotopeSpacing = 1.003355;
		private IsotopeModel m_model = IsotopeModel.Traditional;
		private short m_minZ = 1;
		private short m_maxZ = 1;
		private double m_spacingTolerance = 0.002;
		private double m_ppmTolerance = 5e-6;
		private bool m_deisotope;

		public void SetParameters(IsotopeModel model, short minZ, short maxZ, bool deisotope, double spacingTolerance, double ppmTolerance)
		{
			m_model = model;
			m_minZ = minZ;
			m_maxZ = maxZ;
			m_spacingTolerance = spacingTolerance;
			m_ppmTolerance = ppmTolerance;
			m_deisotope = deisotope;
		}

		public int AssignChargeStates(int[] ids, double[] mz, double[] heights, int[] changedStates, int[] clusterIds)
		{
			int n = mz.Length;
			bool[] taken = new bool[n];
			int cluster = 0;
			for (int i = 0; i < n; i++)
			{
				if (taken[i])
				{
					continue;
				}
				int[] best = null;
				int bestZ = 0;
				for (int z = m_maxZ; z >= m_minZ && z > 0; z--)
				{
					int[] chain = FollowChain(i, z, mz, heights, taken);
					if (chain.Length >= 2 && (best == null || chain.Length > best.Length))
					{
						best = chain;
						bestZ = z;
					}
				}
				if (best == null)
				{
					continue;
				}
				cluster++;
				for (int k = 0; k < best.Length; k++)
				{
					taken[best[k]] = true;
					changedStates[best[k]] = k == 0 || !m_deisotope ? bestZ : -bestZ;
					clusterIds[best[k]] = cluster;
				}
			}
			return n;
		}

		private int[] FollowChain(int start, int z, double[] mz, double[] heights, bool[] taken)
		{
			System.Collections.Generic.List<int> chain = new System.Collections.Generic.List<int>();
			chain.Add(start);
			bool falling = false;
			int last = start;
			for (int j = start + 1; j < mz.Length; j++)
			{
				if (taken[j])
				{
					continue;
				}
				double expected = mz[last] + IsotopeSpacing / z;
				double tolerance = m_spacingTolerance + m_ppmTolerance * expected;
				if (mz[j] > expected + tolerance)
				{
					break;
				}
				if (Math.Abs(mz[j] - expected) > tolerance)
				{
					continue;
				}
				if (m_model == IsotopeModel.Averagine)
				{
					if (heights[j] < heights[last])
					{
						falling = true;
					}
					else if (falling)
					{
						break;
					}
				}
				chain.Add(j);
				last = j;
			}
			return chain.ToArray();
		}
	}
}
