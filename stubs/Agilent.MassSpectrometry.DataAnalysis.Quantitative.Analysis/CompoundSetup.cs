// Stands in for the Quant analysis engine's compound setup of a method-setup session: the peaks of the method's
// compounds in the method's sample (read through 027 MSDataAccess, found by the 043 integrator), the peak the
// user chose, and the method updates from results (retention times, qualifier ratios, m/z from the sample's
// spectrum read by 065) handed on to 014's MethodDataSet.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

    public class CompoundSetup
    {
        private readonly MethodSetupSession m_session;
        private readonly Dictionary<short, CompoundData> m_compounds = new Dictionary<short, CompoundData>();
        private readonly Dictionary<string, QualifierData> m_qualifiers = new Dictionary<string, QualifierData>();

        internal CompoundSetup(MethodSetupSession session)
        {
            m_session = session;
        }

        private MethodDataSet Method { get { return m_session.MethodDataSet; } }

        internal void Clear()
        {
            m_compounds.Clear();
            m_qualifiers.Clear();
        }

        internal IMSDataAccess OpenMethodSample()
        {
            QuantitationDataSet.BatchRow sample = Method.Batch.FirstOrDefault(r => r.RowState != System.Data.DataRowState.Deleted);
            if (sample == null || sample.IsDataFileNameNull())
                return null;
            string path = sample.IsDataPathNameNull() ? sample.DataFileName : Path.Combine(sample.DataPathName, sample.DataFileName);
            return Directory.Exists(path) ? MSDataAccess.OpenSampleData(Method, sample.BatchID, sample.SampleID, path) : null;
        }

        private QuantitationDataSet.TargetCompoundRow CompoundRow(short compoundId)
        {
            QuantitationDataSet.TargetCompoundRow row = Method.GetCompoundRow(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId);
            if (row == null)
                throw new ApplicationCommandException("Compound " + compoundId + " is not in the method.");
            return row;
        }

        private QuantitationDataSet.TargetQualifierRow QualifierRow(short compoundId, short qualifierId)
        {
            QuantitationDataSet.TargetQualifierRow row = Method.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, qualifierId);
            if (row == null)
                throw new ApplicationCommandException("Qualifier " + qualifierId + " is not in compound " + compoundId + ".");
            return row;
        }

        private static List<SelectedPeak> FindPeaks(IChromatogram chromatogram)
        {
            if (chromatogram == null)
                return new List<SelectedPeak>();
            ChromPeakList found = ChromatogramIntegration.FindPeaks(chromatogram, 1, 0.0, double.MinValue, double.MaxValue);
            return Enumerable.Range(0, found.Count).Select(i => new SelectedPeak((ChromPeak)found[i])).ToList();
        }

        private static SelectedPeak Nearest(List<SelectedPeak> peaks, double rt)
        {
            return peaks.OrderBy(p => Math.Abs(p.CenterX - rt)).FirstOrDefault();
        }

        public CompoundData GetCompoundData(short compoundId)
        {
            CompoundData data;
            if (!m_compounds.TryGetValue(compoundId, out data))
            {
                QuantitationDataSet.TargetCompoundRow row = CompoundRow(compoundId);
                IMSDataAccess access = OpenMethodSample();
                data = new CompoundData(FindPeaks(access == null ? null : access.GetCompoundChromatogram(row)));
                data.SelectedPeak = Nearest(data.PeakList, row.IsRetentionTimeNull() ? 0.0 : row.RetentionTime);
                m_compounds[compoundId] = data;
            }
            return data;
        }

        public QualifierData GetQualifierData(short compoundId, short qualifierId)
        {
            QualifierData data;
            string key = compoundId + "/" + qualifierId;
            if (!m_qualifiers.TryGetValue(key, out data))
            {
                QuantitationDataSet.TargetQualifierRow row = QualifierRow(compoundId, qualifierId);
                IMSDataAccess access = OpenMethodSample();
                data = new QualifierData(FindPeaks(access == null ? null : access.GetQualifierChromatogram(row)));
                SelectedPeak primary = GetCompoundData(compoundId).SelectedPeak;
                data.SelectedPeak = primary == null ? null : Nearest(data.PeakList, primary.CenterX);
                m_qualifiers[key] = data;
            }
            return data;
        }

        private static SelectedPeak ById(List<SelectedPeak> peaks, short peakId)
        {
            if (peakId < 1 || peakId > peaks.Count)
                throw new ApplicationCommandException("There is no peak " + peakId + ".");
            return peaks[peakId - 1];
        }

        public void SelectPrimaryPeak(short compoundId, short peakId)
        {
            CompoundData data = GetCompoundData(compoundId);
            data.SelectedPeak = ById(data.PeakList, peakId);
        }

        public void SelectQualifierPeak(short compoundId, short qualifierId, short peakId)
        {
            QualifierData data = GetQualifierData(compoundId, qualifierId);
            data.SelectedPeak = ById(data.PeakList, peakId);
        }

        private SelectedPeak ManualPeak(IChromatogram chromatogram, double xStart, double yStart, double xEnd, double yEnd)
        {
            if (chromatogram == null)
                throw new ApplicationCommandException("The method has no sample data.");
            ChromPeak peak = ChromatogramIntegration.ManualPeak(chromatogram, xStart, yStart, xEnd, yEnd);
            if (peak == null)
                throw new ApplicationCommandException("No data points between " + xStart + " and " + xEnd + ".");
            return new SelectedPeak(peak);
        }

        public void ManuallyIntegratePeak(short compoundId, double xStart, double yStart, double xEnd, double yEnd)
        {
            CompoundData data = GetCompoundData(compoundId);
            IMSDataAccess access = OpenMethodSample();
            data.SelectedPeak = ManualPeak(access == null ? null : access.GetCompoundChromatogram(CompoundRow(compoundId)), xStart, yStart, xEnd, yEnd);
        }

        public void ManuallyIntegrateQualifierPeak(short compoundId, short qualifierId, double xStart, double yStart, double xEnd, double yEnd)
        {
            QualifierData data = GetQualifierData(compoundId, qualifierId);
            IMSDataAccess access = OpenMethodSample();
            data.SelectedPeak = ManualPeak(access == null ? null : access.GetQualifierChromatogram(QualifierRow(compoundId, qualifierId)), xStart, yStart, xEnd, yEnd);
        }

        /// <summary>The compound's retention time becomes that of its chosen peak.</summary>
        public void UpdateRetentionTime(short compoundId)
        {
            SelectedPeak peak = GetCompoundData(compoundId).SelectedPeak;
            if (peak != null)
                Method.UpdateRetentionTime(compoundId, peak.CenterX);
        }

        /// <summary>The qualifier's relative response becomes its chosen peak's response in percent of the compound's.</summary>
        public void UpdateQualifierRatios(short compoundId, short qualifierId)
        {
            bool byHeight = !CompoundRow(compoundId).IsQuantitateByHeightNull() && CompoundRow(compoundId).QuantitateByHeight;
            SelectedPeak primary = GetCompoundData(compoundId).SelectedPeak;
            IEnumerable<short> ids = qualifierId >= 0 ? new[] { qualifierId }
                : Method.TargetQualifier.Where(q => q.RowState != System.Data.DataRowState.Deleted && q.CompoundID == compoundId).Select(q => q.QualifierID).ToArray();
            foreach (short id in ids)
            {
                SelectedPeak qualifier = GetQualifierData(compoundId, id).SelectedPeak;
                double main = primary == null ? 0.0 : byHeight ? primary.Height : primary.Area;
                if (qualifier != null && main != 0.0)
                    Method.UpdateQualifierRatio(compoundId, id, (byHeight ? qualifier.Height : qualifier.Area) / main * 100.0);
            }
        }

        /// <summary>Retention time times scale plus shift, for one compound (all for a negative id).</summary>
        public void ShiftRetentionTime(short compoundId, double shift, double scale)
        {
            foreach (QuantitationDataSet.TargetCompoundRow row in Method.TargetCompound.Where(c => c.RowState != System.Data.DataRowState.Deleted
                && (compoundId < 0 || c.CompoundID == compoundId) && !c.IsRetentionTimeNull()).ToArray())
                Method.UpdateRetentionTime(row.CompoundID, row.RetentionTime * scale + shift);
        }

        private static IEnumerable<QuantitationDataSet.PeakRow> PrimaryPeaks(BatchDataSet ds, short batchId, short compoundId, bool useCals, bool useQCs)
        {
            foreach (QuantitationDataSet.BatchRow sample in ds.Batch.Where(r => r.RowState != System.Data.DataRowState.Deleted && r.BatchID == batchId && !r.IsSampleTypeNull()))
            {
                if (!((useCals && sample.SampleType == Enums.SampleType_Calibration) || (useQCs && sample.SampleType == Enums.SampleType_QC)))
                    continue;
                QuantitationDataSet.TargetCompoundRow c = ds.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sample.SampleID, compoundId);
                QuantitationDataSet.PeakRow peak = c == null ? null : ds.FindPrimaryPeak(c);
                if (peak != null)
                    yield return peak;
            }
        }

        /// <summary>
        /// The method's retention time becomes the mean of the compound's peaks in the calibration and/or QC samples;
        /// with weighting, weight is the share the present retention time keeps.
        /// </summary>
        public void AverageRetentionTime(BatchDataSet ds, short batchId, short compoundId, bool useCals, bool useQCs, bool useWeighting, double weight)
        {
            double[] times = PrimaryPeaks(ds, batchId, compoundId, useCals, useQCs).Select(p => p.RetentionTime).ToArray();
            if (times.Length == 0)
                return;
            double mean = times.Average();
            QuantitationDataSet.TargetCompoundRow row = CompoundRow(compoundId);
            if (useWeighting && !row.IsRetentionTimeNull())
                mean = weight * row.RetentionTime + (1.0 - weight) * mean;
            Method.UpdateRetentionTime(compoundId, mean);
        }

        /// <summary>The qualifier's relative response becomes the mean of its ratios in the calibration and/or QC samples.</summary>
        public void AverageQualifierRatios(BatchDataSet ds, short batchId, short compoundId, short qualifierId, bool useCals, bool useQCs)
        {
            double[] ratios = PrimaryPeaks(ds, batchId, compoundId, useCals, useQCs)
                .Select(p => ds.PeakQualifier.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(batchId, p.SampleID, compoundId, qualifierId, p.PeakID))
                .Where(q => q != null && !q.IsQualifierResponseRatioNull()).Select(q => q.QualifierResponseRatio).ToArray();
            if (ratios.Length > 0)
                Method.UpdateQualifierRatio(compoundId, qualifierId, ratios.Average());
        }

        /// <summary>The mass spectrum of the scan nearest the time, read by 065 through 027 (m/z and abundance).</summary>
        internal static void ReadSpectrum(IMSDataAccess access, double rt, out double[] mz, out double[] abundance)
        {
            ChromatogramIntegration.Points(access.GetSpectrum(rt, rt), out mz, out abundance);
        }

        /// <summary>The m/z of the highest point inside the ion's extraction window (027 ParamSetBuilder.GetMZRange), or null.</summary>
        private static double? Assigned(IRange window, double[] mz, double[] abundance)
        {
            int[] inside = Enumerable.Range(0, mz.Length).Where(i => mz[i] >= window.Start && mz[i] <= window.End).ToArray();
            return inside.Length == 0 ? (double?)null : mz[inside.OrderByDescending(i => abundance[i]).First()];
        }

        /// <summary>
        /// The m/z of the compound (every compound for -1) and of its qualifiers becomes that of the highest point inside
        /// the ion's extraction window in the method sample's spectrum at the apex of the compound's chosen peak.
        /// </summary>
        public void UpdateMassAssignment(short compoundId)
        {
            IMSDataAccess access = OpenMethodSample();
            if (access == null)
                throw new ApplicationCommandException("The method has no sample data.");
            foreach (QuantitationDataSet.TargetCompoundRow row in Method.TargetCompound.Where(c => c.RowState != System.Data.DataRowState.Deleted
                && (compoundId < 0 || c.CompoundID == compoundId) && !c.IsMZNull()).ToArray())
            {
                SelectedPeak peak = GetCompoundData(row.CompoundID).SelectedPeak;
                if (peak == null)
                    continue;
                double[] mz, abundance;
                ReadSpectrum(access, peak.CenterX, out mz, out abundance);
                double? assigned = Assigned(ParamSetBuilder.GetMZRange(row), mz, abundance);
                if (assigned.HasValue)
                    Method.UpdateMZ(row.CompoundID, assigned.Value);
                foreach (QuantitationDataSet.TargetQualifierRow qualifier in Method.TargetQualifier.Where(q => q.RowState != System.Data.DataRowState.Deleted
                    && q.CompoundID == row.CompoundID && !q.IsMZNull()).ToArray())
                {
                    assigned = Assigned(ParamSetBuilder.GetMZRange(qualifier), mz, abundance);
                    if (assigned.HasValue)
                        Method.UpdateQualifierMZ(row.CompoundID, qualifier.QualifierID, assigned.Value);
                }
            }
        }
    }

    /// <summary>The peaks of a method compound in the method's sample and the chosen one.</summary>
    public class CompoundData
    {
        public CompoundData(List<SelectedPeak> peaks)
        {
            PeakList = peaks;
        }

        public List<SelectedPeak> PeakList { get; private set; }

        public SelectedPeak SelectedPeak { get; set; }
    }

    /// <summary>The peaks of a method qualifier in the method's sample and the chosen one.</summary>
    public class QualifierData : CompoundData
    {
        public QualifierData(List<SelectedPeak> peaks) : base(peaks)
        {
        }
    }

    /// <summary>A peak as the method setup shows it.</summary>
    public interface IChromPeak
    {
        double CenterX { get; }
        double Area { get; }
        double Height { get; }
        Agilent.MassSpectrometry.DataAnalysis.IChromPeak Peak { get; }
    }

    public class SelectedPeak : IChromPeak
    {
        private readonly ChromPeak m_peak;

        public SelectedPeak(ChromPeak peak)
        {
            m_peak = peak;
        }

        public double CenterX { get { return m_peak.CenterX; } }

        public double Area { get { return m_peak.Area; } }

        public double Height { get { return m_peak.Height; } }

        public Agilent.MassSpectrometry.DataAnalysis.IChromPeak Peak { get { return m_peak; } }
    }

    public static class PeakUtil
    {
        /// <summary>The peaks whose apex lies between xStart and xEnd.</summary>
        public static List<IChromPeak> GetPeaksInRange(IEnumerable<SelectedPeak> peaks, double xStart, double xEnd)
        {
            double lo = Math.Min(xStart, xEnd), hi = Math.Max(xStart, xEnd);
            return peaks.Where(p => p.CenterX >= lo && p.CenterX <= hi).Cast<IChromPeak>().ToList();
        }
    }
}
