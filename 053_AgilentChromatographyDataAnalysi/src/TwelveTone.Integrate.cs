// Stands in for the native 12-tone integrator engine (TwelveTone.Integrate), which is not in the repository.
// Like the engine it works through the SharedIntegratorManager callbacks: it reads the signal with
// GetThisDataBlock, the timed events with CheckTimedEvent/GetTimedEvent and hands each peak to StorePeak.
// The peaks are found by 043 (BrilaTro.Integrator, the Genie-core port): the initial slope is taken as its
// threshold (a power of two), the initial width as its peak width; StopIntegrate/StartIntegrate events and
// the start/end times of the general parameters limit the peaks, and AreaReject/HeightReject/WidthReject
// remove small ones. The other 12-tone parameters have no counterpart there.
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Interfaces;

    public sealed partial class TwelveTone
    {
        private static unsafe void Integrate(RawData rawData, TwelveToneParameters parameters, out IList<IPeak> peakList)
        {
            peakList = new List<IPeak>();
            using (SharedIntegratorManager manager = new SharedIntegratorManager(rawData, parameters, peakList))
            {
                int n = rawData.Count;
                double[] time = new double[n];
                double[] signal = new double[n];
                if (n > 0)
                {
                    // The block starts at the first time of the data.
                    int count = n, last = 0;
                    double* first;
                    double* ignored;
                    rawData.GetValues(&first, &ignored, double.MinValue, 1);
                    double startTime = *first;
                    fixed (double* t = time, y = signal)
                    {
                        manager.GetThisDataBlock(startTime, t, y, &count, &last);
                    }
                    Array.Resize(ref time, count);
                    Array.Resize(ref signal, count);
                }

                // Integration windows (x units) from the start/end times and the timed events.
                double scaleToMinutes = (parameters.DetectorParameters.XAxisScale == 0.0 ? 1.0 : parameters.DetectorParameters.XAxisScale) / 60.0;
                double from = parameters.GeneralParameters.StartTime;
                double to = parameters.GeneralParameters.EndTime > from ? parameters.GeneralParameters.EndTime : double.MaxValue;
                List<double[]> windows = new List<double[]>();
                double windowStart = from;
                bool on = true;
                while (manager.CheckTimedEvent() != double.MinValue)
                {
                    TIMED_EVENT te;
                    manager.GetTimedEvent(&te);
                    if (te.event_code == (int)TimedEventType.StopIntegrate && on)
                    {
                        windows.Add(new[] { windowStart, te.time });
                        on = false;
                    }
                    else if (te.event_code == (int)TimedEventType.StartIntegrate && !on)
                    {
                        windowStart = Math.Max(from, te.time);
                        on = true;
                    }
                }
                if (on)
                {
                    windows.Add(new[] { windowStart, to });
                }

                PEAK_INFO_HDR header = new PEAK_INFO_HDR { start_time = from, end_time = to };
                manager.InitPeakTable(&header);
                if (time.Length <= 3)
                {
                    return;
                }

                double[] minutes = time.Select(x => x * scaleToMinutes).ToArray();
                int threshold = (int)Math.Round(Math.Log(Math.Max(parameters.PeakParameters.InitialSlope, 1.0 / 64), 2));
                List<BrilaTro.PeakValues> found = new BrilaTro.Integrator.Integrator().Integrate(
                    new BrilaTro.ChromatogramPoints(minutes, signal), threshold,
                    parameters.PeakParameters.InitialWidth * scaleToMinutes, 0.0,
                    double.MinValue, double.MaxValue, false, false, 0, 0, 0, 0, 0, 0);

                foreach (BrilaTro.PeakValues p in found.OrderBy(p => p.Rt))
                {
                    double rt = p.Rt / scaleToMinutes;
                    if (!windows.Any(w => rt >= w[0] && rt <= w[1]))
                    {
                        continue;
                    }
                    double area = p.Area / 10.0 / 60.0 / scaleToMinutes;
                    double width = p.Width / scaleToMinutes;
                    if (area < parameters.PeakParameters.AreaReject || p.Height < parameters.PeakParameters.HeightReject ||
                        width < parameters.PeakParameters.WidthReject)
                    {
                        continue;
                    }
                    double baseAtApex = p.BeginBl + (p.EndBl - p.BeginBl) * (p.Rt - p.BeginX) / Math.Max(p.EndX - p.BeginX, double.Epsilon);
                    PEAK_INFO info = new PEAK_INFO
                    {
                        start_time = p.BeginX / scaleToMinutes,
                        ret_time = rt,
                        end_time = p.EndX / scaleToMinutes,
                        start_height = p.BeginY,
                        ret_height = p.Height + baseAtApex,
                        end_height = p.EndY,
                        start_base = p.BeginBl,
                        ret_base = baseAtApex,
                        end_base = p.EndBl,
                        area = area,
                        width = width,
                        symmetry = 1.0,
                        start_code = 'B',
                        end_code = 'B',
                        peak_flag = 0,
                        peak_type = ' '
                    };
                    manager.StorePeak(&info);
                }
            }
        }
    }
}
