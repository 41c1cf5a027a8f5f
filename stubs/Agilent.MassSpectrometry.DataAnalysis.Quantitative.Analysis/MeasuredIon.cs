// Stands in for the Quant analysis engine's measured ions (the quantifier and the qualifiers of a compound):
// the ion's chromatogram is read through 027 MSDataAccess, its peaks are found by the 043 integrator (through
// ChromatogramIntegration of the Integrators stand-in), manual peaks are drawn under a straight baseline, and the
// chosen peak is written to the Peak / PeakQualifier rows.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public abstract class MeasuredIon
    {
        private readonly Compound m_compound;
        private readonly IonChromatogram m_chromatogram = new IonChromatogram();

        protected MeasuredIon(Compound compound)
        {
            m_compound = compound;
        }

        public Compound Compound { get { return m_compound; } }

        /// <summary>The peaks found by the last integration.</summary>
        public IonChromatogram Chromatogram { get { return m_chromatogram; } }

        /// <summary>
        /// The peaks found by the last integration, in time order (peak id = index + 1); when the ion was not
        /// integrated since the batch was opened (or the cache was dropped), the peaks of its result rows.
        /// </summary>
        private List<ChromPeak> FoundPeaks
        {
            get { return m_chromatogram.PeakList ?? (m_chromatogram.PeakList = StoredPeaks().ToList()); }
            set { m_chromatogram.PeakList = value; }
        }

        /// <summary>The peaks held in the ion's result rows.</summary>
        protected abstract IEnumerable<DataRow> StoredRows();

        private IEnumerable<ChromPeak> StoredPeaks()
        {
            return StoredRows().Select(r => new ChromPeak
            {
                CenterX = (double)r["RetentionTime"], Area = (double)r["Area"], Height = (double)r["Height"],
                StartX = (double)r["IntegrationStartTime"], EndX = (double)r["IntegrationEndTime"],
                StartBaselineY = (double)r["BaselineStart"], EndBaselineY = (double)r["BaselineEnd"], BaselineIsLinear = true
            });
        }

        /// <summary>Called after the chosen peak was changed by hand: the compound is quantitated again.</summary>
        protected virtual void OnPeakChanged()
        {
            m_compound.Quantitate();
        }

        protected abstract IChromatogram ReadChromatogram();

        /// <summary>The row of the chosen peak, or null.</summary>
        protected abstract DataRow ResultRow { get; }

        /// <summary>The time the chosen peak is expected at.</summary>
        protected abstract double ExpectedRetentionTime { get; }

        /// <summary>Writes the peaks (the chosen one at index selected, -1 for none).</summary>
        protected abstract void WritePeaks(IList<ChromPeak> peaks, int selected, bool manual);

        public bool IsManuallyIntegrated
        {
            get
            {
                DataRow row = ResultRow;
                return row != null && !row.IsNull("ManuallyIntegrated") && (bool)row["ManuallyIntegrated"];
            }
        }

        /// <summary>Height or area of the chosen peak (by the compound's QuantitateByHeight), 0 without a peak.</summary>
        public double Response
        {
            get
            {
                DataRow row = ResultRow;
                if (row == null)
                    return 0.0;
                QuantitationDataSet.TargetCompoundRow c = m_compound.CompoundRow;
                string column = (!c.IsQuantitateByHeightNull() && c.QuantitateByHeight) ? "Height" : "Area";
                return row.IsNull(column) ? 0.0 : (double)row[column];
            }
        }

        private IChromatogram ReadData()
        {
            IChromatogram chromatogram = ReadChromatogram();
            if (chromatogram == null)
                throw new ApplicationCommandException("No chromatogram for compound " + m_compound.CompoundRow.CompoundID + ".");
            return chromatogram;
        }

        /// <summary>Finds the peaks and chooses the one nearest the expected retention time.</summary>
        public void Integrate()
        {
            ChromPeakList found = ChromatogramIntegration.FindPeaks(ReadData(), 1, 0.0, double.MinValue, double.MaxValue);
            FoundPeaks = Enumerable.Range(0, found.Count).Select(i => (ChromPeak)found[i]).ToList();
            double rt = ExpectedRetentionTime;
            int selected = FoundPeaks.Count == 0 ? -1
                : Enumerable.Range(0, FoundPeaks.Count).OrderBy(i => Math.Abs(FoundPeaks[i].CenterX - rt)).First();
            WritePeaks(FoundPeaks, selected, false);
        }

        public void SelectPeak(short peakId)
        {
            int index = peakId - 1;
            if (index < 0 || index >= FoundPeaks.Count)
                throw new ApplicationCommandException("There is no peak " + peakId + ".");
            WritePeaks(FoundPeaks, index, false);
            OnPeakChanged();
        }

        /// <summary>A peak under the straight baseline from (xStart, yStart) to (xEnd, yEnd) replaces the chosen peak.</summary>
        public void ManualIntegrate(double xStart, double yStart, double xEnd, double yEnd)
        {
            ChromPeak peak = ChromatogramIntegration.ManualPeak(ReadData(), xStart, yStart, xEnd, yEnd);
            if (peak == null)
                throw new ApplicationCommandException("No data points between " + xStart + " and " + xEnd + ".");
            int index = ChosenIndex();
            if (index < 0)
            {
                FoundPeaks.Add(peak);
                index = FoundPeaks.Count - 1;
            }
            else
            {
                FoundPeaks[index] = peak;
            }
            WritePeaks(FoundPeaks, index, true);
            OnPeakChanged();
        }

        private int ChosenIndex()
        {
            DataRow row = ResultRow;
            if (row == null || FoundPeaks.Count == 0)
                return -1;
            double rt = (double)row["RetentionTime"];
            return Enumerable.Range(0, FoundPeaks.Count).OrderBy(i => Math.Abs(FoundPeaks[i].CenterX - rt)).First();
        }

        private double[] Bounds()
        {
            DataRow row = ResultRow;
            if (row == null)
                throw new ApplicationCommandException("There is no peak to change.");
            return new[] { (double)row["IntegrationStartTime"], (double)row["IntegrationEndTime"], (double)row["BaselineStart"], (double)row["BaselineEnd"] };
        }

        private double SignalAt(double time)
        {
            double[] x, y;
            ChromatogramIntegration.Points(ReadData(), out x, out y);
            int i = Enumerable.Range(0, x.Length).OrderBy(k => Math.Abs(x[k] - time)).First();
            return y[i];
        }

        /// <summary>The chosen peak keeps its times; its baseline is moved to the level y at both ends.</summary>
        public void DropBaseline(double y)
        {
            double[] b = Bounds();
            ManualIntegrate(b[0], y, b[1], y);
        }

        /// <summary>A peak from xStart to xEnd with its baseline on the signal at both ends.</summary>
        public void SnapBaseline(double xStart, double xEnd)
        {
            ManualIntegrate(xStart, SignalAt(xStart), xEnd, SignalAt(xEnd));
        }

        /// <summary>Splits the chosen peak at its apex and keeps the left or the right part.</summary>
        public void SplitPeak(bool keepLeft, bool snap)
        {
            double[] b = Bounds();
            double apex = (double)ResultRow["RetentionTime"];
            double x1 = keepLeft ? b[0] : apex, x2 = keepLeft ? apex : b[1];
            Redraw(x1, x2, snap, b);
        }

        /// <summary>Joins the chosen peak with the found peak next to it on the left or the right.</summary>
        public void MergePeak(bool withLeft, bool snap)
        {
            double[] b = Bounds();
            ChromPeak neighbour = withLeft ? FoundPeaks.Where(p => p.EndX <= b[0]).OrderBy(p => p.EndX).LastOrDefault()
                : FoundPeaks.Where(p => p.StartX >= b[1]).OrderBy(p => p.StartX).FirstOrDefault();
            if (neighbour == null)
                throw new ApplicationCommandException("There is no peak to merge with.");
            if (withLeft)
                Redraw(neighbour.StartX, b[1], snap, new[] { neighbour.StartX, b[1], neighbour.StartBaselineY, b[3] });
            else
                Redraw(b[0], neighbour.EndX, snap, new[] { b[0], neighbour.EndX, b[2], neighbour.EndBaselineY });
        }

        private void Redraw(double x1, double x2, bool snap, double[] b)
        {
            double y1 = snap ? SignalAt(x1) : b[2] + (b[3] - b[2]) * (x1 - b[0]) / Math.Max(b[1] - b[0], 1e-12);
            double y2 = snap ? SignalAt(x2) : b[2] + (b[3] - b[2]) * (x2 - b[0]) / Math.Max(b[1] - b[0], 1e-12);
            ManualIntegrate(x1, y1, x2, y2);
        }

        /// <summary>The chosen peak is kept with no response.</summary>
        public void ZeroOutPeak()
        {
            DataRow row = ResultRow;
            if (row == null)
                return;
            row["Area"] = 0.0;
            row["Height"] = 0.0;
            row["ManuallyIntegrated"] = true;
            OnPeakChanged();
        }

        /// <summary>The ion is integrated again by the integrator and its results follow (OnPeakChanged).</summary>
        public void ClearManualIntegration()
        {
            Integrate();
            OnPeakChanged();
        }

        /// <summary>Copies a found peak into a Peak or PeakQualifier row.</summary>
        protected static void Fill(DataRow row, ChromPeak peak, bool manual)
        {
            row["RetentionTime"] = peak.CenterX;
            row["Area"] = peak.Area;
            row["Height"] = peak.Height;
            row["IntegrationStartTime"] = peak.StartX;
            row["IntegrationEndTime"] = peak.EndX;
            row["BaselineStart"] = peak.StartBaselineY;
            row["BaselineEnd"] = peak.EndBaselineY;
            row["ManuallyIntegrated"] = manual;
        }
    }

    /// <summary>The peaks the integrator found in an ion's chromatogram (null: to be found again).</summary>
    public class IonChromatogram
    {
        public List<ChromPeak> PeakList { get; set; }
    }

    /// <summary>The compound's quantifier ion: one Peak row per found peak, the chosen one is the compound's primary hit.</summary>
    public class QuantifierIon : MeasuredIon
    {
        public QuantifierIon(Compound compound) : base(compound)
        {
        }

        private QuantitationDataSet DataSet { get { return Compound.Sample.Batch.DataSet; } }

        public QuantitationDataSet.PeakRow PeakRow
        {
            get { return DataSet.FindPrimaryPeak(Compound.CompoundRow); }
        }

        protected override DataRow ResultRow { get { return PeakRow; } }

        protected override IEnumerable<DataRow> StoredRows()
        {
            return Compound.CompoundRow.GetPeakRowsByFK_TargetCompound_Peak().OrderBy(p => p.PeakID);
        }

        /// <summary>
        /// The qualifiers are measured again under the newly chosen peak and the results follow the new response: a
        /// calibration sample sets the compound's level responses again and every sample is quantitated by the new
        /// curve; in another sample its compounds are quantitated again (the internal standard's targets too).
        /// </summary>
        protected override void OnPeakChanged()
        {
            foreach (QualifierIon qualifier in Compound.GetQualifiers())
                qualifier.Integrate();
            Batch batch = Compound.Sample.Batch;
            if (Compound.Sample is CalibrationSample)
            {
                batch.Calibrate(new[] { Compound.CompoundRow.CompoundID }, null, null, false);
                batch.Quantitate();
            }
            else
            {
                Compound.Sample.Quantitate();
            }
        }

        protected override double ExpectedRetentionTime
        {
            get { return Compound.CompoundRow.IsRetentionTimeNull() ? 0.0 : Compound.CompoundRow.RetentionTime; }
        }

        protected override IChromatogram ReadChromatogram()
        {
            return Compound.Sample.DataAccess.GetCompoundChromatogram(Compound.CompoundRow);
        }

        /// <summary>Removes the compound's peaks (and the qualifier peaks under them) and writes the new ones.</summary>
        protected override void WritePeaks(IList<ChromPeak> peaks, int selected, bool manual)
        {
            QuantitationDataSet.TargetCompoundRow c = Compound.CompoundRow;
            foreach (QuantitationDataSet.PeakQualifierRow q in DataSet.PeakQualifier.Where(q => q.RowState != DataRowState.Deleted
                && q.BatchID == c.BatchID && q.SampleID == c.SampleID && q.CompoundID == c.CompoundID).ToArray())
                DataSet.PeakQualifier.RemovePeakQualifierRow(q);
            foreach (QuantitationDataSet.PeakRow p in c.GetPeakRowsByFK_TargetCompound_Peak())
                DataSet.Peak.RemovePeakRow(p);
            for (int i = 0; i < peaks.Count; i++)
            {
                QuantitationDataSet.PeakRow row = DataSet.Peak.NewPeakRow();
                row.BatchID = c.BatchID;
                row.SampleID = c.SampleID;
                row.CompoundID = c.CompoundID;
                row.PeakID = (short)(i + 1);
                Fill(row, peaks[i], manual && i == selected);
                DataSet.Peak.AddPeakRow(row);
            }
            if (selected < 0)
                c.SetPrimaryHitPeakIDNull();
            else
                c.PrimaryHitPeakID = (short)(selected + 1);
        }

        /// <summary>The peak of the given id is the compound's primary hit.</summary>
        public void ZeroOutPeak(short peakId)
        {
            SelectPeak(peakId);
            ZeroOutPeak();
        }
    }

    /// <summary>A qualifier ion: one PeakQualifier row under the compound's primary peak.</summary>
    public class QualifierIon : MeasuredIon
    {
        private readonly QuantitationDataSet.TargetQualifierRow m_row;

        public QualifierIon(Compound compound, QuantitationDataSet.TargetQualifierRow row) : base(compound)
        {
            m_row = row;
        }

        public QuantitationDataSet.TargetQualifierRow TargetQualifierRow { get { return m_row; } }

        private QuantitationDataSet DataSet { get { return Compound.Sample.Batch.DataSet; } }

        public QuantitationDataSet.PeakQualifierRow PeakQualifierRow
        {
            get
            {
                QuantitationDataSet.PeakRow peak = Compound.Quantifier.PeakRow;
                return peak == null ? null : DataSet.PeakQualifier.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(
                    m_row.BatchID, m_row.SampleID, m_row.CompoundID, m_row.QualifierID, peak.PeakID);
            }
        }

        protected override DataRow ResultRow { get { return PeakQualifierRow; } }

        protected override IEnumerable<DataRow> StoredRows()
        {
            DataRow row = PeakQualifierRow;
            return row == null ? new DataRow[0] : new[] { row };
        }

        protected override double ExpectedRetentionTime
        {
            get
            {
                QuantitationDataSet.PeakRow peak = Compound.Quantifier.PeakRow;
                return peak != null ? peak.RetentionTime : Compound.CompoundRow.IsRetentionTimeNull() ? 0.0 : Compound.CompoundRow.RetentionTime;
            }
        }

        protected override IChromatogram ReadChromatogram()
        {
            return Compound.Sample.DataAccess.GetQualifierChromatogram(m_row);
        }

        protected override void WritePeaks(IList<ChromPeak> peaks, int selected, bool manual)
        {
            QuantitationDataSet.PeakRow peak = Compound.Quantifier.PeakRow;
            QuantitationDataSet.PeakQualifierRow row = PeakQualifierRow;
            if (row != null)
                DataSet.PeakQualifier.RemovePeakQualifierRow(row);
            if (peak == null || selected < 0)
                return;
            row = DataSet.PeakQualifier.NewPeakQualifierRow();
            row.BatchID = m_row.BatchID;
            row.SampleID = m_row.SampleID;
            row.CompoundID = m_row.CompoundID;
            row.QualifierID = m_row.QualifierID;
            row.PeakID = peak.PeakID;
            Fill(row, peaks[selected], manual);
            DataSet.PeakQualifier.AddPeakQualifierRow(row);
            UpdateRatio(Compound.Quantifier.Response);
        }

        /// <summary>The qualifier's response in percent of the quantifier's.</summary>
        internal void UpdateRatio(double quantifierResponse)
        {
            QuantitationDataSet.PeakQualifierRow row = PeakQualifierRow;
            if (row == null)
                return;
            if (quantifierResponse == 0.0)
                row.SetQualifierResponseRatioNull();
            else
                row.QualifierResponseRatio = Response / quantifierResponse * 100.0;
        }
    }
}
