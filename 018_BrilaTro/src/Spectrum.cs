/*
 * Defines the batch's spectrum list and the spectrum item tied to a peak, plus a cached similarity
 * score between two spectra. Every instance takes a MatchIndex from a static counter. Match packs
 * the two indices into one 64-bit key and keeps computed scores in the shared MatchCache.
 * KeepMasses and RemoveMasses change the points and take a fresh MatchIndex, so older cached
 * scores no longer match. PeakIndex, written by ReIndex and resolved by ReReference, stores the
 * link to the peak.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using EvteRio.Windows.iGridLib;
using BrilaTro.Grid;
using UnknowProcessor;

namespace BrilaTro {
    public class SpectrumList : ItemList<Spectrum> {
        public SpectrumList(Batch batch)
            : base(batch) {}

        internal Spectrum NewSpectrum() {
            return new Spectrum(this);
        }
    }

    public class Spectrum : Item {
        /// <summary>
        /// Shared counter; each constructor call and each mass edit takes the next value.
        /// </summary>
        private static long _matchIndexIncrement;

        /// <summary>
        /// Holds scores keyed by a pair of MatchIndex values; nothing in this class removes
        /// entries.
        /// </summary>
        public static ConcurrentDictionary<long, byte> MatchCache = new ConcurrentDictionary<long, byte>();

        public long MatchIndex;

        [Tsv]
        public int PeakIndex { get; set; } = -1;

        public Spectrum() {
            MatchIndex = _matchIndexIncrement++;
        }

        public Spectrum(IItemList list) : this() {
            List = (SpectrumList)list;
            list.Add(this);
        }

        /// <summary>
        /// Clears the owning peak's peak or background reference only when it points at this
        /// spectrum, then removes the spectrum from the batch list.
        /// </summary>
        protected override void OnDelete() {
            if (Peak.PeakSpectrum == this && Peak.PeakSpectrum != null)
                Peak.PeakSpectrum = null;
            if (Peak.BackgroundSpectrum == this && Peak.BackgroundSpectrum != null)
                Peak.BackgroundSpectrum = null;
            Batch?.SpectrumList.Remove(this);
        }

        public Peak Peak { get; set; }

        public SpectrumPoints SpectrumPoints { get; set; }

        [Tsv]
        public SpectrumType SpectrumType { get; set; }

        [Tsv]
        public string Title { get; set; }

        [Tsv]
        public string SpectrumBase64 { get => SpectrumPoints?.Base64; set { SpectrumPoints = SpectrumPoints.CreateSpectrumPoints(value); } }

        public string SpectrumText => SpectrumPoints?.AsText();

        public static byte Match(Spectrum spec1, Spectrum spec2) {
            // A null spectrum or one without data gets -1, and the score is then 0 and is not
            // cached.
            long spec1Index = spec1?.HasData() == true ? spec1.MatchIndex : -1;
            long spec2Index = spec2?.HasData() == true ? spec2.MatchIndex : -1;
            if (spec1Index < 0 || spec2Index < 0)
                return 0;
            // The smaller index goes in the upper 32 bits so both argument orders share one key;
            // e.g. indices 7 and 3 give (3 << 32) | 7 = 12884901895.
            long key = spec1Index < spec2Index ? (spec1Index << 32) | (uint)spec2Index : (spec2Index << 32) | (uint)spec1Index;
            // Equal indices mean the same spectrum with unchanged points, which scores 100 without
            // any calculation.
            if (spec1Index == spec2Index)
                return 100;
            byte match;
            if (!MatchCache.TryGetValue(key, out match))
                match = MatchCache[key] = CalculateMatch(spec1?.SpectrumPoints, spec2?.SpectrumPoints);
            return match;
        }

        public bool HasData() {
            return SpectrumPoints?.HasData() ?? false;
        }

        /// <summary>
        /// Scores the overlap of normalized points on a 0–100 scale: twice the sum of the smaller
        /// intensity at shared masses, divided by all intensity of both spectra. Example: {50:100,
        /// 60:50} against {50:80, 70:20} pairs mass 50, so matchCount is 80, total is 180 and
        /// residual is 50+20=70, giving 80*200/250 = 64. Identical spectra give 100.
        /// </summary>
        private static byte CalculateMatch(SpectrumPoints spectrumPoints1, SpectrumPoints spectrumPoints2) {
            if (spectrumPoints1?.HasData() != true)
                return 0;
            if (spectrumPoints2?.HasData() != true)
                return 0;
            ShortPoint[] b1 = spectrumPoints1.NormPoints;
            ShortPoint[] b2 = spectrumPoints2.NormPoints;
            List<(ShortPoint s1, ShortPoint s2)> same = b1
              .Join(b2, s1 => s1.X, s2 => s2.X, (s1, s2) => (s1: s1, s2: s2))
              .ToList();
            // Except removes the paired points from each side, so only unpaired intensity is
            // summed as residual.
            int residual = b1.Except(same.Select(i => i.s1)).Sum(i => i.Y) + b2.Except(same.Select(i => i.s2)).Sum(i => i.Y);
            int total = same.Sum(i => i.s1.Y + i.s2.Y);
            int matchCount = same.Sum(i => Math.Min(i.s1.Y, i.s2.Y));
            // A zero denominator returns 0, and integer division truncates the score.
            return Math.Abs(total + residual) < 1e-10 ? (byte)0 : (byte)(matchCount * 200 / (total + residual));
        }

        /// <summary>
        /// Both bounds are checked; a PeakIndex of -1 fails here.
        /// </summary>
        public override bool IsValid() {
            return PeakIndex >= 0 && PeakIndex < Batch.PeakList.Count;
        }

        public override void ReReference() {
            // Unlike RawSpectrum, this only sets Peak and does not register the spectrum with the
            // peak.
            Peak = Batch.PeakList[PeakIndex];
        }

        public override void SetDependentsSaveFlag() {
            SaveFlag = true;
        }

        public override void ReIndex() {
            PeakIndex = Peak.PrimaryIndex;
        }

        public static string RangeTitle(DataRange[] range) {
            // Joins the title of each range with '-'.
            return string.Join("-", range.Select(RangeTitle));
        }

        public static string RangeTitle(DataRange range) {
            // An empty range shows only its Min; otherwise both ends are shown, e.g. 1.234 to 2.5
            // gives "1.23-2.50".
            return range.IsEmpty ? TimeFormat(range.Min) : string.Join("-", TimeFormat(range.Min), TimeFormat(range.Max));
        }

        public static string TimeFormat(double time) {
            return $"{time:F2}";
        }

        public void KeepMasses(List<ushort> masses) {
            // masses.Contains is a linear scan that runs once for each point.
            ShortPoint[] normPoints = SpectrumPoints.NormPoints.Where(p => masses.Contains(p.X)).ToArray();
            // Rebuilds normalized points from the kept X/Y pairs using the configured
            // MaxSpectrumPeakCount, then copies only NormPoints back into the existing
            // SpectrumPoints.
            SpectrumPoints newSpectrumPoints = new SpectrumPoints(normPoints.Select(p => (double)p.X).ToArray(), normPoints.Select(p => (double)p.Y).ToArray(), AppSettings.Instance.CurrentMethod.SpectrumExtraction.MaxSpectrumPeakCount);
            SpectrumPoints.NormPoints = newSpectrumPoints.NormPoints;
            // A new MatchIndex keeps cached scores for the old points from being reused.
            MatchIndex = _matchIndexIncrement++;
        }

        public void RemoveMasses(List<ushort> masses) {
            // Works like KeepMasses but keeps the points whose mass is not in the list.
            ShortPoint[] normPoints = SpectrumPoints.NormPoints.Where(p => !masses.Contains(p.X)).ToArray();
            SpectrumPoints newSpectrumPoints = new SpectrumPoints(normPoints.Select(p => (double)p.X).ToArray(), normPoints.Select(p => (double)p.Y).ToArray(), AppSettings.Instance.CurrentMethod.SpectrumExtraction.MaxSpectrumPeakCount);
            SpectrumPoints.NormPoints = newSpectrumPoints.NormPoints;
            MatchIndex = _matchIndexIncrement++;
        }
    }
}
