/*
 * Maps sample indexes of a time-of-flight spectrum to m/z through a calibration, and turns an m/z
 * peak-width model into widths in samples for the same sampling.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;

namespace Mfe
{
	class CalibTimeMZMapper : ITimeMzMapper
	{
		private TOFCalib m_calib;
		private float m_tofDataTimeInterval;
		private IFunction m_peakWidthFunctionInMZ;
		private double m_x0;

		public CalibTimeMZMapper(TOFCalib calib, float tofDataTimeInterval, double x0, IFunction peakWidthFunctionInMZ)
		{
			m_calib = calib;
			m_tofDataTimeInterval = tofDataTimeInterval;
			m_x0 = x0;
			m_peakWidthFunctionInMZ = peakWidthFunctionInMZ;
		}
		#region ITimeMzMapper Members

		public double GetMZ(double dataIndex)
		{
			// The flight time of a sample is x0 plus the index times the sampling interval; the
			// calibration turns that time into m/z.
			double tof = m_x0 + dataIndex * m_tofDataTimeInterval;
			return m_calib.GetMZ(tof);
		}

		public IFunction GetScaledPeakWidthFunction(float scale)
		{
			return new ScaledPeakWidthFunction(m_calib, m_peakWidthFunctionInMZ, scale, m_tofDataTimeInterval, m_x0);
		}

		private class ScaledPeakWidthFunction : IFunction
		{
			private IFunction m_peakWidthFunctionInMZ;
			private float m_scale;
			private TOFCalib m_calib;
			private float m_tofDataTimeInterval;
			private double m_x0;
			public ScaledPeakWidthFunction(TOFCalib calib, IFunction peakWidthFunctionInMZ, float scale, float tofDataTimeInterval, double x0)
			{
				m_calib = calib;
				m_peakWidthFunctionInMZ = peakWidthFunctionInMZ;
				m_scale = scale;
				m_tofDataTimeInterval = tofDataTimeInterval;
				m_x0 = x0;
			}
			#region IFunction Members
			public double Y(double x)
			{
				double tof = m_x0 + x * m_tofDataTimeInterval;
				double mz = m_calib.GetMZ(tof);
				double w = m_peakWidthFunctionInMZ.Y(mz);
				// Dividing the m/z width by the calibration's Derivative at this time gives a
				// width in time, and dividing by the interval gives samples. Example: width 0.02,
				// Derivative 0.001, interval 0.5 and scale 2 give 0.02 / 0.001 / 0.5 * 2 = 80
				// samples.
				return m_scale * w / m_calib.Derivative(tof) / m_tofDataTimeInterval;
			}
			/// <summary>
			/// Returns false whatever the m/z model reports, since the conversion factor is
			/// recomputed from the flight time at each x.
			/// </summary>
			public bool IsConstant
			{
				get { return false; }
			}
			#endregion
		}
		#endregion
	}
}
