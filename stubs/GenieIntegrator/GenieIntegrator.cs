// Stands in for the Genie chromatogram integrator engine. It hands each chromatogram, with its settings and
// timed events, on to 043 (BrilaTro.Integrator.Integrator, the C# port of the Genie core) and returns the
// peaks it finds as Qual chromatogram peaks.
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace GenieIntegrator
{
	public class GenieIntegrator : BrilaTro.Integrator.Integrator
	{
		public GetAndSet m_pGenieGetAndSet = new GetAndSet();
		public List<TimedEvent> m_TimedEventList = new List<TimedEvent>();

		/// <summary>Integrates each chromatogram; peaks receives one peak list per chromatogram.</summary>
		public void da_command_integrate_CGRAM(IFXData[] chromatograms, out IPeakList[] peaks,
			IRange dataExclusionRange, int flags)
		{
			peaks = new IPeakList[chromatograms.Length];
			for (int k = 0; k < chromatograms.Length; k++)
				peaks[k] = Integrate(chromatograms[k]);
		}

		private IPeakList Integrate(IFXData chromatogram)
		{
			IFXStore store = chromatogram.XYStore;
			int n = chromatogram.Limits.Count;
			double[] xs = new double[n];
			double[] ys = new double[n];
			for (int i = 0; i < n; i++)
			{
				xs[i] = store.GetX(i);
				ys[i] = store.GetY(i);
			}

			Parameters.shoulders_enabled = m_pGenieGetAndSet.shoulders_enabled;
			TimedEventList.Clear();
			foreach (TimedEvent te in m_TimedEventList)
			{
				TimedEventList.Add(new BrilaTro.Integrator.TimedEvent
				{
					time = te.time,
					event_code = (int)te.event_code,
					value = te.value
				});
			}

			ChromPeakList peakList = new ChromPeakList();
			List<BrilaTro.PeakValues> found = Integrate(new BrilaTro.ChromatogramPoints(xs, ys),
				(int)Math.Round(m_pGenieGetAndSet.detect_threshold), m_pGenieGetAndSet.exp_pk_width,
				m_pGenieGetAndSet.area_reject, double.MinValue, double.MaxValue, false, false, 0, 0, 0, 0, 0, 0);
			found.Sort((a, b) => a.Rt.CompareTo(b.Rt));
			foreach (BrilaTro.PeakValues p in found)
			{
				peakList.Add(new ChromPeak
				{
					ID = peakList.Count + 1,
					CenterX = p.Rt,
					Area = p.Area,
					Height = p.Height,
					Width = p.Width,
					StartX = p.BeginX,
					EndX = p.EndX,
					StartY = p.BeginY,
					EndY = p.EndY,
					StartBaselineY = p.BeginBl,
					EndBaselineY = p.EndBl,
					BaselineIsLinear = true
				});
			}
			return peakList;
		}
	}
}
