/*
 * Maps sample indexes to m/z on a linear grid, m/z = x0 + index * deltaX, and expresses an m/z
 * peak-width model in samples of that grid.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;

namespace Mfe
{
	class ConstantMzIntervalMapper : ITimeMzMapper
	{
		private double m_x0;
		private double m_deltaX;
		private IFunction m_peakWidthFunctionInMZ;

		public ConstantMzIntervalMapper(double deltaX, double x0, IFunction peakWidthFunctionInMZ)
		{
			m_x0 = x0;
			m_deltaX = deltaX;
			m_peakWidthFunctionInMZ = peakWidthFunctionInMZ;
		}
		#region ITimeMzMapper Members
		public double GetMZ(double dataIndex)
		{
			return m_x0 + dataIndex * m_deltaX;
		}
		public IFunction GetScaledPeakWidthFunction(float scale)
		{
			return new ScaledPeakWidthFunction(m_peakWidthFunctionInMZ, scale, m_deltaX, m_x0);
		}
		#endregion
		private class ScaledPeakWidthFunction : IFunction
		{
			private IFunction m_peakWidthFunctionInMZ;
			private float m_scale;
			private double m_xInterval;
			private double m_x0;
			public ScaledPeakWidthFunction(IFunction peakWidthFunctionInMZ, float scale, double xInterval, double x0)
			{
				m_peakWidthFunctionInMZ = peakWidthFunctionInMZ;
				m_scale = scale;
				m_xInterval = xInterval;
				m_x0 = x0;
			}
			#region IFunction Members
			/// <summary>
			/// The m/z width at the sample, in samples (divided by the constant m/z step).
			/// </summary>
			public double Y(double x)
			{
				double mz = m_x0 + x * m_xInterval;
				// Example: model width 0.1 at this m/z, step 0.01 and scale 0.5 give 0.5 * 0.1 /
				// 0.01 = 5 samples.
				return m_scale * m_peakWidthFunctionInMZ.Y(mz) / m_xInterval;
			}
			public bool IsConstant
			{
				// A linear grid keeps a constant m/z width constant in samples, so this follows
				// the m/z model.
				get { return m_peakWidthFunctionInMZ.IsConstant; }
			}
			#endregion
		}
	}

}
