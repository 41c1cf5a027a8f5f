// Stands in for the Genie chromatogram integrator engine: integrates each signal with the
// initial parameters (threshold, expected peak width, area reject) through the 043 integrator and
// drops peaks whose apex falls where a timed INTEGRATOR_OFF event has switched integration off.
// The other timed events are kept in the table but not applied. Events with the integrator's own codes
// (MECSP..ECSP, as the Qual Genie adapter sends them) are handed on with the signal to the 043 integrator
// itself, which applies them as it integrates.
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace GenieIntegrator
{
	public class GenieIntegrator
	{
		public GetAndSet m_pGenieGetAndSet = new GetAndSet();
		public List<TimedEvent> m_TimedEventList = new List<TimedEvent>();

		/// <summary>Integrates the signals (all, or only whichSignal when it is 1 or more) within the time range.</summary>
		public void da_command_integrate_CGRAM(IFXData[] signals, out IPeakList[] peakLists, IRange range, int whichSignal)
		{
			if (m_TimedEventList.Any(e => e.event_code >= TimedEventCode.MECSP))
			{
				peakLists = signals.Select(s => new PortIntegrator().Integrate(s, m_pGenieGetAndSet, m_TimedEventList)).ToArray();
				return;
			}
			peakLists = new IPeakList[signals.Length];
			IMinMaxRange minMax = range as IMinMaxRange;
			double t0 = minMax != null ? Math.Min(minMax.Min, minMax.Max) : double.MinValue;
			double t1 = minMax != null ? Math.Max(minMax.Min, minMax.Max) : double.MaxValue;
			if (t0 == t1)
			{
				t0 = double.MinValue;
				t1 = double.MaxValue;
			}
			for (int i = 0; i < signals.Length; i++)
			{
				ChromPeakList list = new ChromPeakList();
				if (signals[i] != null && (whichSignal < 1 || whichSignal - 1 == i))
				{
					ChromPeakList found = ChromatogramIntegration.FindPeaks(signals[i], m_pGenieGetAndSet.detect_threshold,
						m_pGenieGetAndSet.exp_pk_width, t0, t1, m_pGenieGetAndSet.area_reject);
					for (int k = 0; k < found.Count; k++)
					{
						if (IntegratorOnAt(found[k].CenterX))
						{
							ChromPeak peak = (ChromPeak)found[k];
							peak.ID = list.Count + 1;
							list.Add(peak);
						}
					}
				}
				peakLists[i] = list;
			}
		}

		private bool IntegratorOnAt(double time)
		{
			bool on = true;
			foreach (TimedEvent e in m_TimedEventList.Where(e => e.time <= time).OrderBy(e => e.time))
			{
				if (e.event_code == TimedEventCode.INTEGRATOR_ON) on = true;
				else if (e.event_code == TimedEventCode.INTEGRATOR_OFF) on = false;
			}
			return on;
		}
		/// <summary>The 043 integrator with the settings and timed events handed in.</summary>
		private class PortIntegrator : BrilaTro.Integrator.Integrator
		{
			public IPeakList Integrate(IFXData chromatogram, GetAndSet settings, List<TimedEvent> events)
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

				Parameters.shoulders_enabled = settings.shoulders_enabled;
				TimedEventList.Clear();
				foreach (TimedEvent te in events.Where(e => e.event_code >= TimedEventCode.MECSP))
				{
					TimedEventList.Add(new BrilaTro.Integrator.TimedEvent
					{
						time = te.time,
						event_code = (int)te.event_code - 100,
						value = te.value
					});
				}

				ChromPeakList peakList = new ChromPeakList();
				List<BrilaTro.PeakValues> found = Integrate(new BrilaTro.ChromatogramPoints(xs, ys),
					(int)Math.Round(settings.detect_threshold), settings.exp_pk_width,
					settings.area_reject, double.MinValue, double.MaxValue, false, false, 0, 0, 0, 0, 0, 0);
				foreach (BrilaTro.PeakValues p in found.OrderBy(p => p.Rt))
				{
					peakList.Add(new ChromPeak
					{
						ID = peakList.Count + 1,
						CenterX = p.Rt,
						// The port's areas carry its data scale factor; the other path's are plain counts * seconds.
						Area = p.Area / Parameters.data_scale_factor,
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
}
