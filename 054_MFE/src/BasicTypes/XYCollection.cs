namespace BasicTypes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
    using Mathematics;

    /// <summary>
    /// The abstract base class.
    /// </summary>
    public abstract class XYCollection
    {
        /// <summary>
        /// The number of bins.
        /// </summary>
        public abstract int BinCount { get; }

        ///<summary>
        /// Get spectrum for a range of time
        /// </summary>
        /// <param name="scanRange"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public abstract ISpectrum GetSpectrum(RangeInt scanRange, SpectrumType type);

        /// <summary>
        /// Return a copy of the spectrum as an array.
        /// </summary>
        /// <param name="scanIndex"></param>
        /// <returns></returns>
        protected abstract uint[] GetData(int scanIndex);

        /// <summary>
        /// Calculate the average spectrum.
        /// </summary>
        /// <returns></returns>
        protected abstract ISpectrum CalculateAveSpectrum();

        /// <summary>
        /// Extract the extracted ion chromatogram for the given m/z value.
        /// </summary>
        /// <param name="mzRange"></param>
        /// <param name="binChoice">The method how bins are to be selected during integration.</param>
        /// <returns></returns>
        public abstract Chromatogram GetEIC(RangeDouble mzRange, EICBinChoice binChoice);

        /// <summary>
        /// Extract the extracted ion chromatogram for the given m/z value.
        /// </summary>
        /// <param name="mz"></param>
        /// <returns></returns>
        public abstract Chromatogram GetEIC(float mz);

        #region IXYSeriese Members

        /// <summary>
        /// Get the spectral location for a given bin index.
        /// </summary>
        /// <param name="bin"></param>
        /// <returns></returns>
        public abstract double GetSpectralLoc(int bin);

        public ChromMetadata Metadata
        {
            get { return _metadata; }
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="metaData"></param>
        public XYCollection(ChromMetadata metaData)
        {
            // The metadata is cloned so that later changes by the caller do not affect this
            // collection.
            _metadata = (ChromMetadata)(metaData.Clone());
        }

        /// <summary>
        /// Return the calibrations as an array.
        /// </summary>
        public TOFCalib[] TOFCalibrations
        {
            get
            {
                // The count comes from the metadata, not from the spectra list, so the two must
                // agree or indexing throws.
                int n = _metadata.CurrentScanCount;
                TOFCalib[] calibs = new TOFCalib[n];

                for (int i = 0; i < n; i++)
                {
                    calibs[i] = ((ISpectrum)_spectra[i]).Calib;
                }

                return calibs;
            }
        }

        /// <summary>
        /// The range of the spec
        /// </summary>
        public RangeDouble SpectralXRange
        {
            get { return _metadata.CurrentSpectralXRange; }
        }

        /// <summary>
        /// Get the spectrum for the given scan.
        /// </summary>
        /// <param name="scan"></param>
        /// <returns></returns>
        public virtual ISpectrum GetSpectrum(int scan)
        {
            return (ISpectrum)_spectra[scan];
        }

        /// <summary>
        /// Get the time range.
        /// </summary>
        public RangeDouble RTRange
        {
            get
            {
                // The first read builds and caches the TIC. The second read reuses the cached
                // value.
                var tmp = this.TIC;

                return TIC.RTRange;
            }
        }

        public void ApplyTimeShiftCorrection(Mathematics.Regression shiftModel, float factor)
        {
            // A TIC not built yet is skipped, because it will later be computed from the shifted
            // spectrum times.
            if (_tic != null)
            { 
                _tic.ApplyTimeShiftCorrection(shiftModel, factor);
            }

            foreach (ISpectrum sp in _spectra)
            {
                // The shift is looked up at each spectrum's old RT and scaled by factor, so a
                // factor of 0 leaves the times unchanged and 1 applies the full model.
                sp.RT = sp.RT - factor * (float)shiftModel[sp.RT];
            }
        }

        /// <summary>
        /// The scan count of the whole set.
        /// </summary>
        public virtual int ScanCount
        {
            get { return _spectra.Count; }
        }

        #region query by scan/time

        /// <summary>
        /// It is assumed that each spectrum has the same scan times as the TIC.
        /// </summary>
        protected System.Collections.IList _spectra;

        protected ISpectrum _aveSpectrum;

        private Chromatogram _tic;

        /// <summary>
        /// The total ion chromatogram
        /// </summary>
        public Chromatogram TIC
        {
            get
            {
                if (_tic == null)
                {
                    // The TIC is built lazily once and cached, so changes to the spectra after
                    // this are not reflected except through ApplyTimeShiftCorrection.
                    _tic = CalculateTIC();
                }
                return _tic;
            }
        }

        /// <summary>
        /// The average spectrum for the whole set.
        /// </summary>
        public ISpectrum AverageSpectrum
        {
            get
            {
                if (_aveSpectrum == null)
                {
                    // The average is cached after the first call and is never invalidated here,
                    // even after a time shift.
                    _aveSpectrum = CalculateAveSpectrum();
                }

                return _aveSpectrum;
            }
        }

        /// <summary>
        /// The scan times in minutes.
        /// </summary>
        public float[] ScanTimes
        {
            get { return this.TIC.ScanTimes; }
        }

        protected ChromMetadata _metadata;

        /// <summary>
        /// Get a spectrum for the given time in minute.
        /// </summary>
        /// <param name="rt"></param>
        /// <returns></returns>
        public ISpectrum GetSpectrum(float rt)
        {
            return this.GetSpectrum(this.GetNearestScan(rt));
        }

        /// <summary>
        /// Get the summed spectrum that are averaged from the spectra that are scanned between (time-0.5*rtPeakWidth) and (time+0.5*rtPeakWidth) minutes, boundaries included.
        /// </summary>
        /// <param name="rt"></param>
        /// <param name="rtPeakWidth"></param>
        /// <returns></returns>
        public ISpectrum GetSummedSpectrum(float rt, float rtPeakWidth)
        {
            // Both ends snap to their nearest scans, so the window may include slightly more or
            // less than the requested width.
            int t1 = this.GetNearestScan(rt - 0.5f * rtPeakWidth);
            int t2 = this.GetNearestScan(rt + 0.5f * rtPeakWidth);

            return this.GetSpectrum(new RangeInt(t1, t2), SpectrumType.Summed);
        }

        /// <summary>
        /// Get the calibration parameters for the given scan time.
        /// </summary>
        /// <param name="rt"></param>
        /// <returns></returns>
        public TOFCalib GetTOFCalib(float rt)
        {
            return this.GetSpectrum(rt).Calib;
        }

        /// <summary>
        /// Get the averaged spectrum for the given retention time. The boundary is included.
        /// </summary>
        /// <param name="rtRange"></param>
        /// <returns></returns>
        public ISpectrum GetAverageSpectrum(RangeDouble rtRange)
        {
            // Times outside the data snap to whatever scans the TIC reports as nearest.
            RangeInt scanRange = new RangeInt(this.GetNearestScan((float)(rtRange.Min)), this.GetNearestScan((float)(rtRange.Max)));

            return GetSpectrum(scanRange, SpectrumType.Averaged);
        }

        /// <summary>
        /// Get the summed spectrum for the given retention time. The boundary is included.
        /// </summary>
        /// <param name="rtRange"></param>
        /// <returns></returns>
        public ISpectrum GetSummedSpectrum(RangeDouble rtRange)
        {
            RangeInt scanRange = new RangeInt(this.GetNearestScan((float)(rtRange.Min)), this.GetNearestScan((float)(rtRange.Max)));

            return GetSpectrum(scanRange, SpectrumType.Summed);
        }

        /// <summary>
        /// Get the nearest scan for the given time.
        /// </summary>
        /// <param name="rt"></param>
        /// <returns></returns>
        public int GetNearestScan(float rt)
        {
            // This repeats the TIC getter's lazy initialisation.
            if (_tic == null)
            {
                _tic = CalculateTIC();
            }
            return _tic.GetNearestScan(rt);
        }


        /// <summary>
        /// Calculate the total ion chromatogram.
        /// </summary>
        protected virtual Chromatogram CalculateTIC()
        {
            int n = _spectra.Count;
            float[] times = new float[n];

            int i;
            for (i = 0; i < n; i++)
            {
                // The scan order follows the spectra list, and GetNearestScan depends on that
                // order.
                times[i] = ((ISpectrum)_spectra[i]).RT;
            }

            Chromatogram retv = new Chromatogram(times);
            for (i = 0; i < n; i++)
            {
                retv[i] = ((ISpectrum)_spectra[i]).SummedHeight;
            }

            return retv;
        }

        /// <summary>
        /// Calculate the eic
        /// </summary>
        /// <param name="mzRange"></param>
        /// <returns></returns>
        protected Chromatogram CalculateEIC(RangeDouble mzRange)
        {
            int n = _spectra.Count;
            // The times are shared from the TIC, so the EIC has one point per spectrum at the same
            // times.
            Chromatogram c = new Chromatogram(this.TIC.ScanTimes);

            // A range of exactly 0 to 0 means no m/z range and yields an all-zero chromatogram
            // without touching the spectra.
            if (mzRange.Max == 0 && mzRange.Min == 0)
            {
                for (int i = 0; i < n; ++i)
                {
                    c[i] = 0;
                }
            }
            else
            {
                // The search position j carries from one spectrum to the next, so each lookup can
                // start near the previous bin; this assumes the spectra share a similar bin
                // layout.
                int j=0;
                for (int i = 0; i < n; ++i)
                {
                    c[i] = ((ISpectrum)_spectra[i]).CalculateSummmedHeight(mzRange, ref j);
                }
            }

            return c;
        }

        #endregion
        
        /// <summary>
        /// The method to use when extracting an Extracted Ion Chramotogram (EIC) 
        /// from a 3D MS SpectrumSet.  
        /// The selection could impact the accuracy and precision of mass measurement results.
        /// </summary>
        public enum EICBinChoice
        {
            /// <summary>
            /// Directly fetches the bin containing the m/z, 
            /// without considering the modulus of the bin (AHA value).  
            /// One bin of data will be returned for each spectrum.  
            /// </summary>
            NoBinning, 

            /// <summary>
            /// Data will be returned for bins containing m/z and 
            /// any succeeding bins that do not satisfy a fill limit.  
            /// A fill limit is satisfied when the current bin's mass modulus (AHA) 
            /// is greater than or equal to the bin's mass modulus (AHA) 
            /// in the preceding bin.  If the current bin in the spectrum's data 
            /// satisfies the fill limit, the summation will stop.  
            /// (Version 2.0) 
            /// </summary>
            FillBins, 

            /// <summary>
            /// Bins whose AHAs are greater than the AHA of the starting centroid bin
            /// are included in the summation - just as the 'fill bins' selection.  
            /// In addition, all succeeding bins including the tail bins comprising the 
            /// Gaussian are included regardless of whether the fill limit has been satisfied.  
            /// (Version 4.0) 
            /// </summary>
            FillWhenCentroidCovered,

            NoFilter = NoBinning
        }

        /// <summary>
        /// Sum type: averaged vs. summed
        /// </summary>
        public enum SpectrumType { Averaged, Summed, Average = Averaged }
    }
}
