/*
 * Regroups the selected peaks into correlates, then rebuilds dependent state the same way in each
 * case: every sample re-correlates its peaks, each selected peak gets a new lineup, and Liner runs
 * over the batch. ResetManualCorrelation passes every peak of the affected correlates to
 * NewCorrelate. BreakCorrelation gives each selected peak its own manual correlate.
 * ManualCorrelate moves all selected peaks into one new manual correlate created for the first
 * selected peak.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MoreLinq;

namespace BrilaTro
{
    public class CorrelateService
    {
        public static void ResetManualCorrelation(Form form, Batch batch)
        {
            var peaks = batch.PeakList.Selection.ToArray();
            // An empty selection, or a null first entry, ends the call without changes.
            if (peaks.FirstOrDefault() == null)
            {
                return;
            }

            var correlates = peaks.Select(p => p.Correlate).Distinct().ToList();
            foreach (var correlate in correlates)
            {
                // Every peak of each affected correlate goes to NewCorrelate, not only the
                // selected peaks; ToList iterates over a copy of the collection.
                correlate.Peaks.ToList().ForEach(p => correlate.Sample.NewCorrelate(p));
            }

            batch.SampleList.ForEach(s => s.CorrelatePeaks());
            // Each selected peak is passed to NewLineup, visited group by group of shared lineup.
            peaks.GroupBy(p => p.Lineup).ForEach(i => i.ForEach(p => batch.NewLineup(p)));
            Liner.Execute(form, batch);
        }

        public static void BreakCorrelation(Form form, Batch batch)
        {
            var peaks = batch.PeakList.Selection.ToArray();
            if (peaks.FirstOrDefault() == null)
            {
                return;
            }

            foreach (var peak in peaks)
            {
                peak.Chromatogram.Sample.NewCorrelate(peak).IsManual = true;
            }

            batch.SampleList.ForEach(s => s.CorrelatePeaks());
            peaks.GroupBy(p => p.Lineup).ForEach(i => i.ForEach(p => batch.NewLineup(p)));
            Liner.Execute(form, batch);
        }

        public static void ManualCorrelate(Form form, Batch batch)
        {
            var peaks = batch.PeakList.Selection.ToArray();

            var targetPeak = peaks.FirstOrDefault();
            if (targetPeak == null)
            {
                return;
            }

            // The new correlate belongs to the first selected peak's sample, but selected peaks
            // from other samples are moved into it as well.
            var correlate = targetPeak.Chromatogram.Sample.NewCorrelate(targetPeak);
            correlate.IsManual = true;

            foreach (var peak in peaks)
            {
                if (peak == targetPeak)
                {
                    continue;
                }
                // The peak leaves its old correlate before the emptiness check, and an emptied old
                // correlate is deleted. peak.Correlate is reassigned last because the check and
                // the delete still need the old reference.
                peak.Correlate.Peaks.Remove(peak);
                correlate.Peaks.Add(peak);
                if (peak.Correlate.Peaks.Count == 0)
                {
                    peak.Correlate.Delete();
                }
                peak.Correlate = correlate;
            }

            batch.SampleList.ForEach(s => s.CorrelatePeaks());
            peaks.GroupBy(p => p.Lineup).ForEach(i => i.ForEach(p => batch.NewLineup(p)));
            Liner.Execute(form, batch);
        }
    }
}
