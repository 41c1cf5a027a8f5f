/*
 * Holds chromatographic data as one spectrum per scan, either as centroided peak lists or as
 * compressed raw profiles. In the line form, CreateFramework must run first to give each scan an
 * empty PeakList at its optionally shifted retention time. FillSpectra then drops each Signal3D
 * into the list at its scan index, and an EICCollection built from a template's collection plus
 * the gathered signals supplies the resolution bins that every PeakList receives through SetBins.
 * The profile form stores one MSProfileCompressed per scan and expands it to BinCount points on
 * request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Biochemistry;
using Mathematics;

namespace BasicTypes
{
    public class XYCollectionLine : XYCollection
    {
        /// <summary>
        /// Supplies the resolution bins and per-bin signals. It stays null after the metadata-only,
        /// peak and compound constructors, so GetSpectrum, BinCount and the other bin-based members
        /// need it set through TheEICCollection first.
        /// </summary>
        private EICCollection _eicCollection;
        /// <summary>
        /// This is the only constructor that makes _spectra a growable List&lt;PeakList&gt;, which
        /// Add and TrimToSize rely on; the others give it a fixed-size array from CreateFramework.
        /// </summary>
        public XYCollectionLine(ChromMetadata metaData)
            : base(metaData) { _spectra = new List<PeakList>(); }

        public XYCollectionLine(ChromMetadata metaData, Peak3D[] peaks, float[] scanTimes, Regression shiftModel, float factor)
            : base(metaData)
        {
            this.CreateFramework(scanTimes, shiftModel, factor);
            // Finds the m/z span of the peaks and pads it by 10 on each side, so peaks from 300.2
            // to 1500.7 give 290.2 to 1510.7. With no peaks the range starts near double.MaxValue
            // and ends at 10.
            double min = double.MaxValue, max = 0;
            foreach(var peak in peaks)
            {
                double mz = peak.MZ;
                min = min <= mz ? min : mz;
                max = max >= mz ? max : mz;
            }
            _metadata.CurrentSpectralXRange = new RangeDouble(min - 10, max + 10);
            this.FillSpectra(peaks);
        }

        public XYCollectionLine(ChromMetadata metaData, IList<Agilent.MassSpectrometry.DataAnalysis.MassHunter.ICompound> compounds)
            : base(metaData)
        {
            this.CreateFramework(metaData.ScanTimes, null, float.NaN);
            List<Peak3D> peaks = new List<Peak3D>();
            // Each compound must be an MfeCompound, or the foreach cast throws.
            foreach(MfeCompound comp in compounds)
                foreach(Peak3D peak in comp.AllPeaks)
                    peaks.Add(peak);

            this.FillSpectra1(peaks);
        }

        public XYCollectionLine(XYCollectionLine template, IList<Peak3D> peaks)
            : base(template._metadata)
        {
            this.CreateFramework(template.TIC.ScanTimes, null, 0);
            this.FillSpectra1(peaks);
            // Signals from every peak are pooled into the new EICCollection, skipping peaks
            // without signals. The spectra are then binned with the template's
            // ResolutionBinStarts, so bin indices match the template's.
            List<Signal3D> signals = new List<Signal3D>(65536);
            foreach(Peak3D peak in peaks)
                if(peak.Signals != null) signals.AddRange(peak.Signals);
            _eicCollection = new EICCollection(template._eicCollection, signals);
            foreach(PeakList spec in _spectra)
                spec.SetBins(template._eicCollection.ResolutionBinStarts);
        }

        public XYCollectionLine(XYCollectionLine template, List<List<Peak>> peakLists)
            : base(template._metadata)
        {
            this.CreateFramework(template.TIC.ScanTimes, null, 0);
            // Every inner list fills the same scan grid, so peaks from several lists that share a
            // scan end up in one PeakList.
            foreach(List<Peak> peaks in peakLists)
                this.FillSpectra(peaks);
            List<Signal3D> signals = new List<Signal3D>(65536);
            foreach(List<Peak> list in peakLists)
                foreach(Peak3D peak in list)
                    if(peak.Signals != null) signals.AddRange(peak.Signals);
            _eicCollection = new EICCollection(template._eicCollection, signals);
            foreach(PeakList spec in _spectra)
                spec.SetBins(template._eicCollection.ResolutionBinStarts);
        }

        public XYCollectionLine(XYCollectionLine template, CoelutionGroup[] groups, Regression shiftModel, float factor)
            : base(template._metadata)
        {
            // The shift model moves each scan time as in CreateFramework, while each signal still
            // lands by its own scan index.
            this.CreateFramework(template.TIC.ScanTimes, shiftModel, factor);
            foreach(CoelutionGroup grp in groups)
                this.FillSpectra(grp.AllPeaks);
            List<Signal3D> signals = new List<Signal3D>(65536);
            foreach(CoelutionGroup grp in groups)
                foreach(Peak3D peak in grp.AllPeaks)
                    if(peak.Signals != null) signals.AddRange(peak.Signals);
            _eicCollection = new EICCollection(template._eicCollection, signals);
            foreach(PeakList spec in _spectra)
                spec.SetBins(template._eicCollection.ResolutionBinStarts);
        }

        public void Add(PeakList peaks, RangeDouble massRange)
        {
            // The first list sets the spectral range, and later ones are combined into it with
            // RangeDouble's |= operator.
            if(_spectra.Count == 0)
                _metadata.CurrentSpectralXRange = massRange;
            else
                _metadata.CurrentSpectralXRange |= massRange;
            _spectra.Add(peaks);
        }
        public void Add(PeakList peaks)
        { _spectra.Add(peaks); }
        public void TrimToSize()
        {
            if(_spectra is List<PeakList>)
                ((List<PeakList>)_spectra).TrimExcess();
        }
        public IList<PeakList> PeakLists
        {
            get
            {
                // Builds a new array on every read by casting each GetSpectrum(n) result, so each
                // call costs a pass over all scans.
                int size = this.ScanCount;
                var peakLists = new PeakList[size];
                for(int n = 0; n < size; n++)
                    peakLists[n] = (PeakList)GetSpectrum(n);
                return peakLists;
            }
        }

        private void CreateFramework(float[] retentionTimes, 
                                     Mathematics.Regression shiftModel, float factor)
        {
            int size = retentionTimes.Length;
            _spectra = new PeakList[size];
            for(int n = 0; n < size; n++)
            {
                float rt = retentionTimes[n];
                // Each time is corrected by the regression's prediction scaled by factor: rt 10.0
                // with a predicted 0.5 and factor 2 places the scan at 9.0. A null model keeps the
                // raw times.
                if(shiftModel != null)
                    rt -= (float)shiftModel[(double)rt] * factor;
                _spectra[n] = new PeakList(16, rt);
            }
        }

        public override double GetSpectralLoc(int bin)
        { return _eicCollection.GetBinCenter(bin); }
        public int FindResolutionBin(double mz)
        { return this._eicCollection.FindResolutionBin(mz); }
        public EICCollection TheEICCollection
        {
            get { return this._eicCollection; }
            // Setting a collection re-bins every scan with its bin starts, so the value must not
            // be null.
            set {
                _eicCollection = value;
                foreach(PeakList spec in this._spectra)
                    spec.SetBins(this._eicCollection.ResolutionBinStarts);
            }
        }
        public bool IsBinned
        { get { return _eicCollection != null && _eicCollection.IsBinned; } }
        public float[][] GetScanImages(RangeInt scanRange, RangeInt binRange)
        {
            // Row 0 holds scan scanRange.Min, and each row is that scan's image over binRange.
            float[][] scans = new float[scanRange.Span][];
            for(int n = scanRange.Min; n <= scanRange.Max; n++)
                scans[n-scanRange.Min] = ((PeakList)_spectra[n]).GetImage(binRange);
            return scans;
        }
        public RangeInt FindResolutionBinRange(RangeDouble spectralXRange)
        { return _eicCollection.FindResolutionBinRange(spectralXRange); }

        public List<Signal3D> GetAllSignal3D()
        {
            // The initial capacity allows for 32 signals per scan, and the list grows if there are
            // more.
            List<Signal3D> sig3ds = new List<Signal3D>(_spectra.Count * 32);
            Signal3D sig3d;
            PeakList line;
            int scanCount = _spectra.Count;
            for(int n = 0; n < scanCount; n++)
            {
                line = (PeakList)_spectra[n];
                float scanIndex = line.RT;
                foreach(Peak peak in line)
                {
                    // The third argument takes the scan's RT and the fourth its position n in the
                    // collection.
                    sig3d = new Signal3D(peak.Height, peak.Location, scanIndex, n, peak.QualityCode);
                    sig3ds.Add(sig3d);
                }
            }
            return sig3ds;
        }

        public override int BinCount
        {
            get { return _eicCollection.BinCount; }
        }
        /// <summary>
        /// Line data keeps no raw intensity arrays, so there is nothing to return per scan.
        /// </summary>
        protected override uint[] GetData(int scanIndex)
        { return null; }

        public override Chromatogram GetEIC(RangeDouble mzRange, EICBinChoice binChoice)
        {
            return CalculateEIC(_eicCollection.RoundupRange(mzRange, binChoice));
        }

        public override Chromatogram GetEIC(float mz)
        { return CalculateEIC(_eicCollection.GetBinRange(mz)); }

        public override ISpectrum GetSpectrum(RangeInt scanRange, SpectrumType type)
        { //must be resolution binned.  The "setting" action takes care of that.
            if(_eicCollection == null)
                throw new Exception();
            // Summed spectra keep raw totals and Averaged ones divide by scanRange.Span; any other
            // type is treated as summed.
            float divValue = 1;
            switch(type)
            { case SpectrumType.Summed: divValue = 1;      break;
              case SpectrumType.Averaged: divValue = scanRange.Span; break;
            }
            PeakList peakList = new PeakList();
            // Each non-empty bin yields at most one peak: heights of signals inside the scan range
            // are summed and their m/z is averaged by height. For example, 100 at 500.00 and 300
            // at 500.02 give m/z 500.015 with height 400, or 100 when averaged over a span of 4.
            foreach(EICCollection.SignalBin signalbin in _eicCollection.SignalBins)
            {
                if(signalbin.NonZeroSignals.Count == 0) continue;
                double sum = 0, mom = 0;
                foreach(Signal3D sig in signalbin.NonZeroSignals)
                    if( scanRange.Includes((int)sig.ScanIndex) )
                    {
                        sum += sig.Height;
                        mom += sig.Height * sig.MZ;
                    }
                // A bin with no in-range signal is skipped, which also avoids dividing by zero.
                if(sum != 0)
                {
                    double mz = mom / sum;
                    var newPeak = new Peak2D(mz, mz, (float)sum / divValue, 0);
                    peakList.Add(newPeak);
                }
            }
            return peakList;
        }
        protected override ISpectrum CalculateAveSpectrum()
        { return GetSpectrum(new RangeInt(0,this.ScanCount - 1), SpectrumType.Averaged); }
        /// <summary>
        /// Each element of this non-generic list is cast to Peak3D and must have non-null Signals,
        /// and every signal's ScanIndex must address an existing scan.
        /// </summary>
        private void FillSpectra(IList peaks)
        {
            double mz; Peak2D pk;

            foreach(Peak3D peak in peaks)
            {
                foreach(Signal3D sig in peak.Signals)
                {
                    mz = sig.MZ;
                    pk = new Peak2D(mz, mz, sig.Height, sig.QualityCode);
                    ((PeakList)_spectra[(int)sig.ScanIndex]).Add(pk);
                }
            }
        }
        /// <summary>
        /// Distributes signals the same way as FillSpectra, but for a typed Peak3D list.
        /// </summary>
        private void FillSpectra1(IList<Peak3D> peaks)
        {
            double mz; Peak2D pk;

            foreach(Peak3D peak in peaks)
            {
                foreach(Signal3D sig in peak.Signals)
                {
                    mz = sig.MZ;
                    pk = new Peak2D(mz, mz, sig.Height, sig.QualityCode);
                    ((PeakList)_spectra[(int)sig.ScanIndex]).Add(pk);
                }
            }
        }
    }


    public class XYCollectionProfile : XYCollection
    {
        /// <summary>
        /// Grows in SetData to the longest raw array seen, and sets how many points GetData expands
        /// each scan to.
        /// </summary>
        private int _binCount;
        private float _mzBinWidth;

        public XYCollectionProfile(ChromMetadata metadata, int scanCount, float mzBinWidth) : base(metadata)
        { this._spectra = new MSProfileCompressed[scanCount];
          this._mzBinWidth = mzBinWidth;
        }
        public XYCollectionProfile(ChromMetadata metadata, int scanCount, int binCount, float mzBinWidth)
            : base(metadata)
        {
            this._spectra = new MSProfileCompressed[scanCount];
            _binCount = binCount;
            _mzBinWidth = mzBinWidth;
        }
        public XYCollectionProfile(ChromMetadata metaData) : base(metaData)
        {
        }

        public XYCollectionProfile(ChromMetadata metadata, float mzBinWidth) : base(metadata)
        {
            this._mzBinWidth = mzBinWidth;
        }


        public override ISpectrum GetSpectrum(RangeInt scanRange, SpectrumType type)
        { return null; }
        public override Chromatogram GetEIC(RangeDouble mzRange, EICBinChoice binChoice)
        { return null; }
        public float MZBinWidth
        {
            get { return this._mzBinWidth; }
            set { this._mzBinWidth = value; }
        }
        public override Chromatogram GetEIC(float mz)
        { return null; }


        /// <summary>
        /// Bin positions come from scan 0's calibration, so scan 0 must be set before this is
        /// called.
        /// </summary>
        public override double GetSpectralLoc(int bin)
        { return ((MSProfileCompressed)_spectra[0]).GetX(bin); }
        public int SetData(int scan, float rt, uint[] rawData, double x0, TOFCalib calib)
        {
            MSProfileCompressed spec = new MSProfileCompressed();
            spec.RT = rt;
            spec.X0 = x0;
            int sigCount = spec.SetData(rawData);

            int count = rawData.Length;
            // Keeps the largest length so far: with 4000 recorded, a 4096-point scan raises it to
            // 4096 and a shorter one leaves it.
            _binCount = _binCount >= count ? _binCount : count;
            spec.Calib = calib;
            _spectra[scan] = spec;
            return sigCount;
        }
        /// <summary>
        /// Stores pre-split signal arrays directly without changing _binCount, so the bin count
        /// must come from the constructor or the other SetData overload.
        /// </summary>
        public void SetData(int scan, float rt, TOFCalib calib, double x0,
                               byte[] lowSignals, ushort[] mediumSignals, uint[] highSignals)
        {
            MSProfileCompressed spec = new MSProfileCompressed();
            spec.RT = rt;
            spec.X0 = x0;
            spec.Calib = calib;
            spec.LowSignals = lowSignals;
            spec.MediumSignals = mediumSignals;
            spec.HighSignals = highSignals;
            _spectra[scan] = spec;
        }

        public override int BinCount
        {
            get { return _binCount; }
        }
        protected override uint[] GetData(int scan)
        { return ((MSProfileCompressed)_spectra[scan]).GetData(_binCount); }
        public uint[][]GetScans(RangeInt scanRange)
        {
            uint[][] scans = new uint[scanRange.Span][];
            // Row 0 holds scan scanRange.Min, and each row is expanded to the same _binCount.
            for(int n = scanRange.Min; n <= scanRange.Max; n++)
                scans[n-scanRange.Min] = GetData(n);
            return scans;
        }
        protected override ISpectrum CalculateAveSpectrum()
        { return null; }
    }
}
