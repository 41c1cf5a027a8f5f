// Stands in for the Genie chromatogram integrator engine: integrates each signal with the
// initial parameters (threshold, expected peak width, area reject) through the 043 integrator and
// drops peaks whose apex falls where a timed INTEGRATOR_OFF event has switched integration off.
// The other timed events are kept in the table but not applied.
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
	}
}
