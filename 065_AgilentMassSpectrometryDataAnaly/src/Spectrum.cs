using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// An implementation of an MS Spectrum, that can draw itself, and take care of other functionality.
    /// 
    /// Knows about:
    /// 
    ///     Raw data format, and can translate between what it has as raw data and what's required for this
    ///         MS Spectrum implementation
    /// 
    ///     How amalgamate Spectrum from multiple ScanRecords
    ///
    /// This process understands how to amalgamte multiple spectra into one "Summed" Spectrum, of whatever 
    ///     type (profile/centroid) is required, and combine m/z and abundance values as appropriate.
    /// 
    /// The Spectrum class won't allow for modifications of the data.  
    /// 
    /// </summary>
    class Spectrum : MassSpectrum, ISpectrum
    {        
        ISpecDescription specDesc;
        INumericFormat numberFormat;
        INumericCustomFormat mzFormat;
        INumericCustomFormat rtFormat;
        String title = "MSSpectrum";
        
        internal Spectrum(INumericFormat numberFormat)
        {
            this.numberFormat = numberFormat;
            this.mzFormat = numberFormat.GetFormat("MZ");
            this.rtFormat = numberFormat.GetFormat("RetentionTime");
        }

        /// <summary>
        /// A scan range with Min equal to Max means one retention time, so the nearest single scan
        /// is used instead of summing.
        /// </summary>
        internal void GetSpectrum(MSScanData scanData, IPSetExtractSpectrum filter)
        {
            SpectrumFilter specFilter = new SpectrumFilter(filter);

            Dictionary<double, double> mzAbundance = null;
            int scanCount;
            
            if (specFilter.ScanRange.Min == specFilter.ScanRange.Max)
            {
                mzAbundance = GetSpectrumForSingleRT(scanData, specFilter, out scanCount);
            }
            else    // it's a range of Scan times.
            {
                mzAbundance = GetSpectrumImpl(scanData, specFilter, out scanCount);
            }

            // The helpers may return null when no scan matched, so an empty map keeps the later
            // steps working; sorting by m/z is needed for the range and gap filling.
            SortedList<double, double> sortedMzAbundance =
                new SortedList<double, double>(mzAbundance != null ? mzAbundance : new Dictionary<double, double>());

            InitSpectrum(scanData, specFilter, filter, sortedMzAbundance, scanCount);
            InitTitle(scanData, specFilter, filter, scanCount);
        }

        /// <summary>
        /// Sums the abundances of every scan the filter accepts into one m/z-keyed map; returns
        /// null when no scan matched.
        /// </summary>
        Dictionary<double, double> GetSpectrumImpl(MSScanData scanData,
                                                   SpectrumFilter specFilter,
                                                   out int scanCount)
        {
            Dictionary<double, double> mzAbundance = null;

            scanCount = 0;
            int prevCycleNumber = 0;
            int cycleNumber = 0;
            
            // We need to gather data that meets the filter criteria.
            foreach (ScanRecord scanRecord in scanData.ScanRecords)
            {
                if (specFilter.Includes(scanRecord))
                {
                    // The count goes up once per distinct cycle number, not per record, so several
                    // records from one cycle count as one scan and the later average divides by
                    // cycles.
                    cycleNumber = scanRecord.CycleNumber;
                    if (cycleNumber != prevCycleNumber)
                    {
                        ++scanCount;
                        prevCycleNumber = cycleNumber;
                    }

                    if (mzAbundance == null)
                    {
                        // Sized from the first matching scan's point count, or 100 when its data
                        // is not loaded yet.
                        mzAbundance = new Dictionary<double, double>(scanRecord.SpectrumData == null ? 100 : scanRecord.SpectrumData.Count);
                    }

                    if (scanRecord.SpectrumData == null)
                    {
                        // Tries profile-peak data first and falls back to profile data when the
                        // first read returns 0.
                        if (scanRecord.ReadSpectrumUsingCachedHeader(scanData, MSStorageMode.ProfilePeakData) == 0)
                        {
                            scanRecord.ReadSpectrumUsingCachedHeader(scanData, MSStorageMode.ProfileData);
                        }
                    }
                    scanRecord.SpectrumData.AccumulateSpectrum(mzAbundance, specFilter);
                }
            }

            // if no data was included in the filter criteria, then 
            // it is an error / or a way to measure cost.
            return mzAbundance;
        }

        /// <summary>
        /// Builds the spectrum from only the scan closest to the requested time; when no scan
        /// passes the filter it returns an empty map and a count of 0.
        /// </summary>
        internal Dictionary<double, double> GetSpectrumForSingleRT(MSScanData scanData, 
                                                                   SpectrumFilter specFilter,
                                                                   out int scanCount)
        {
            Dictionary<double, double> mzAbundance = null;
            ScanRecord scanRecord = FindNearestScanRecord(scanData, specFilter);
            if (scanRecord != null)
            {
                mzAbundance = new Dictionary<double,double>(scanRecord.SpectrumData == null ? 100 : scanRecord.SpectrumData.Count);
                
                if (scanRecord.SpectrumData == null)
                {
                    if (scanRecord.ReadSpectrumUsingCachedHeader(scanData, MSStorageMode.ProfilePeakData) == 0)
                    {
                        scanRecord.ReadSpectrumUsingCachedHeader(scanData, MSStorageMode.ProfileData);
                    }
                }
                scanRecord.SpectrumData.AccumulateSpectrum(mzAbundance, specFilter);
                scanCount = 1;
            }
            else
            {
                mzAbundance = new Dictionary<double,double>();
                scanCount = 0;
            }
            return mzAbundance;
        }

        /// <summary>
        /// Matches on scan type, polarity and record acceptance but not time; on equal distances
        /// the earlier record wins because only a strictly smaller difference replaces it.
        /// </summary>
        private ScanRecord FindNearestScanRecord(MSScanData scanData, SpectrumFilter specFilter)
        {
            ScanRecord nearestScanRecord = null;
            
            double targettedScanTime = specFilter.ScanRange.Min;
            double smallestDiff = double.MaxValue;
            foreach (ScanRecord scanRecord in scanData.ScanRecords)
            {
                if (specFilter.IncludesIgnoringRT(scanRecord))
                {
                    double diff = Math.Abs((targettedScanTime - scanRecord.ScanTime));
                    if (diff < smallestDiff)
                    {
                        smallestDiff = diff;
                        nearestScanRecord = scanRecord;
                    }
                }
            }
            return nearestScanRecord;
        }

        /// <summary>
        /// Initialize the Spectrum - common for both types of MS data - SIM scan and normal scan.
        /// </summary>
        /// <param name="scanData">Scan file access to get file attributes.</param>
        /// <param name="specFilter">Criteria used to filter in scans, contains filter criteria for Dictionary mzAbundance</param>
        /// <param name="filter">Criteria for querying for data. Depends on the type of scan.</param>
        /// <param name="mzAbundance">The content read from file to be used for the spectrum.</param>
        /// <param name="scanCount">The number of ScanRecords used.</param>
        void InitSpectrum(MSScanData scanData,
                          SpectrumFilter specFilter, 
                          IPSetExtractSpectrum filter, 
                          SortedList<double, double> mzAbundance, 
                          int scanCount)
        {
            AcquisitionMetaData = scanData.AcquisitionMetaData;
            bool isScan = IsScan(specFilter);
            // Gap filling applies only to full-scan-like types; MRM and SIM points stay as
            // discrete values.
            if (isScan && mzAbundance.Count > 0)
            {
                FillInTheGaps(mzAbundance);
            }
            
            // Now convert to XYStore and other things.
            IFXArrayStore xyStore = this.XYStore as IFXArrayStore;
            int count = mzAbundance.Count;
            if (xyStore != null && count > 0)
            {
                // initialize all the data.
                double[] mz = new double[count];
                float[] fa = new float[count];

                IList<double> mzKeys = mzAbundance.Keys;
                IList<double> mzValues = mzAbundance.Values;

                for (int i = 0; i < count; ++i)
                {
                    mz[i] = mzKeys[i];
                    // note that we store the abundance as a float in order to save space.
                    // conversion to a float happens here.
                    fa[i] = (float)mzValues[i] / scanCount;                        
                }
                // now we know that the values are sorted, we can define a min and max range
                // we are going to send to the IFXArrayStore instance
                MinMaxRange minMaxMZRange = new MinMaxRange(mz[0], mz[count-1]);

                xyStore.SetData(mz, fa, fa.Length, minMaxMZRange);
            }

            XYStore.XSamplingType = XSamplingType.Edge;
            // Limits always match the point count, including 0 when nothing was found.
            Limits.Capacity = count;
            Limits.Count = count;

            // Scan data is drawn as a continuous curve, while MRM and SIM data is drawn as
            // discrete points.
            DefaultDrawingMode = isScan ? DrawingMode.Continuous : DrawingMode.Discrete;

            IDataUnits datUnits = new DataUnits();
            datUnits.XUnit = DataUnit.MassToChargeRatio;
            datUnits.XValueType = DataValueType.Double;
            datUnits.YUnit = DataUnit.IonAbundance;
            datUnits.YValueType = DataValueType.Single;            
            DataUnits = datUnits;

            MassSpecDescription specDesc = new MassSpecDescription();
            specDesc.SpecType = SpecType.SingleMSMeasured;

            // Set the data source information
            specDesc.DataSource = new AcqDataSource();
            specDesc.DataSource.SourcePath = scanData.DataDirectory;
            specDesc.DataSource.DataSourceType = DataSourceType.Acquisition;

            // Set the acquire time range of this spectrum
            IMinMaxRange minMaxRange = new MinMaxRange(specFilter.ScanRange.Min, specFilter.ScanRange.Max);
            minMaxRange.DataUnit = DataUnit.Minutes;
            minMaxRange.DataValueType = DataValueType.Double;
            specDesc.OverallAcqTimeRange = minMaxRange;

            MSDetails msDetails = new MSDetails();
            msDetails.IonPolarity = filter.IonPolarityFilter;
            msDetails.MSScanType = filter.MSScanTypeFilter;
            msDetails.MZOfInterest = filter.MzOfInterestFilter;
            specDesc.MSDetails = msDetails;

            this.specDesc = specDesc;
        }

        /// <summary>
        /// The logic to build the title for the Spectrum - shows:
        /// 
        /// 1) whether it's positive/negative 
        /// 2) The ScanTimeRange 
        /// 3) The type of scan - "SIM", "Product", "Precursor"
        /// 4) The Name of the acquisition.
        /// 
        /// Designed to be similar to the titles given in the MSSpecDisplay for the quantitative portion of the software.
        /// </summary>
        /// <param name="scanData">Needed to get details about the name of the acquisition</param>
        /// <param name="specFilter">Needed to get IonParity, AcquisitionTime info.</param>
        /// <param name="filter">filter used to define the query, needed to get whether it's SIM, product or precursor, and if so - what it's talking about.</param>
        /// <param name="scanCount">Needed to work out the acquisiiton time range.</param>
        void InitTitle(MSScanData scanData, SpectrumFilter specFilter, IPSetExtractSpectrum filter, int scanCount)
        {
            // The title reads: polarity sign, scan type, time range with the scan count, any m/z
            // of interest, then the acquisition folder name.
            StringBuilder sb = new StringBuilder(256);
            String str = specFilter.IonPolarity == IonPolarity.Negative ? "-" : "+";
            sb.Append(str);
            switch (specFilter.ScanType)
            {
                // The MRM value is cast from MSScanTypeUtils because it is not a named MSScanType
                // member.
                case (MSScanType)MSScanTypeUtils.MRM:
                {
                    sb.Append(" MRM ");
                    AddScanRangeToTitle(sb, specFilter, scanCount);
                    break;
                }
                case MSScanType.NeutralGain:
                {
                    sb.Append(" Neutral Gain ");
                    AddScanRangeToTitle(sb, specFilter, scanCount);
                    sb.Append(" NG ");
                    break;
                }
                case MSScanType.NeutralLoss:
                {
                    sb.Append(" Neutral Loss ");
                    AddScanRangeToTitle(sb, specFilter, scanCount);
                    sb.Append(" NG ");
                    break;
                }
                case MSScanType.PrecursorIon:
                {
                    sb.Append(" Precursor Ion ");
                    AddScanRangeToTitle(sb, specFilter, scanCount);
                    sb.Append(" (** -> ");
                    AddMzOfInterest(sb, filter);
                    sb.Append(") ");
                    break;
                }
                case MSScanType.ProductIon:
                {
                    sb.Append(" Product Ion ");
                    AddScanRangeToTitle(sb, specFilter, scanCount);                        
                    sb.Append(" (");
                    AddMzOfInterest(sb, filter);
                    sb.Append(" -> **) ");
                    break;
                }
                case MSScanType.FullScan:
                {
                    sb.Append(" Scan ");
                    AddScanRangeToTitle(sb, specFilter, scanCount);
                    break;
                }
                case MSScanType.SingleIonMonitoring:
                {
                    sb.Append(" SIM ");
                    AddScanRangeToTitle(sb, specFilter, scanCount);
                    sb.Append(" (");
                    AddMzOfInterest(sb, filter);
                    sb.Append(") ");
                    break;
                }
            }                        
            sb.Append(System.IO.Path.GetFileName(scanData.DataDirectory));
            // Count is read after InitSpectrum, so this must run after the data has been set.
            if (this.Count == 0)
            {
                sb.Append("   ***NO DATA POINTS***");
            }
            this.title = sb.ToString();
        }

        void AddMzOfInterest(StringBuilder sb, IPSetExtractSpectrum filter)
        {
            // Uses the centre of the first m/z-of-interest range only, or "**" when none is given.
            string str = filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0
            ? NumericFormatUtils.ToString(((AsymmetricRange)filter.MzOfInterestFilter[0]).Center, this.mzFormat, System.Globalization.CultureInfo.CurrentUICulture)
            : "**";
            sb.Append(str);
        }

        void AddScanRangeToTitle(StringBuilder sb, SpectrumFilter specFilter, int scanCount)
        {
            sb.Append("(");
            sb.Append(NumericFormatUtils.ToString(specFilter.ScanRange.Min, this.rtFormat, System.Globalization.CultureInfo.CurrentUICulture));
            sb.Append("-");
            sb.Append(NumericFormatUtils.ToString(specFilter.ScanRange.Max, this.rtFormat, System.Globalization.CultureInfo.CurrentUICulture));
            sb.Append(" min, ");
            sb.Append(scanCount);
            sb.Append(" scans) ");
        }
        #region IXYData
        String IXYData.Title
        {
            get
            {
                return this.title;
            }
        }

        IDescription IFXData.Description
        {
            get
            {
                return (IDescription)specDesc;
            }
        }

        ISpecDescription ISpectrum.Description
        {
            get
            {
                return specDesc;
            }
        }
        #endregion
        /// <summary>
        /// Inserts zero-abundance points between separated peaks so a continuous drawing falls to
        /// the baseline instead of bridging the gap.
        /// </summary>
        void FillInTheGaps(SortedList<double, double> mzAbundance)
        {
            double[] mz = new double[mzAbundance.Count];
            mzAbundance.Keys.CopyTo(mz, 0);
            
            // With MinValue as the start, the first difference is huge, so it never becomes the
            // smallest spacing.
            double prevValue = double.MinValue;
            
            // find the smallest spacing
            double smallestSpacing = double.MaxValue;
            foreach (double value in mz)
            {
                double spacing = value - prevValue;
                if (spacing < smallestSpacing)
                {
                    smallestSpacing = spacing;
                }
                prevValue = value;
            }

            double roundToNearest = 0.1;
            // Rounds the spacing to the nearest 0.1 with a floor of 0.1, e.g. 0.04 rounds to 0.0
            // and becomes 0.1, giving isClose 0.101 and isFarApart 0.202.
            smallestSpacing = ((int)((smallestSpacing / roundToNearest) + 0.5)) * roundToNearest;
            smallestSpacing = Math.Max(smallestSpacing, roundToNearest);
            double isClose = smallestSpacing * 1.01;
            double isFarApart = isClose * 2;

            // Loops over the key copy because points are added to mzAbundance during the loop; the
            // first difference is 0.
            prevValue = mz[0];
            foreach (double value in mz)
            {
                double diff = value - prevValue;
                if (diff > isFarApart)
                {
                    // need to add extra m/z values to fill in the gaps, one at the end of the existing
                    // curve and one at the beginning of the following curve.
                    mzAbundance.Add(value - smallestSpacing, 0);
                    mzAbundance.Add(prevValue + smallestSpacing, 0);
                }
                else if (diff > isClose)
                {
                    // need to add a single extra m/z value splitting the 2 curves.
                    mzAbundance.Add(0.5 * (value + prevValue), 0);
                }
                prevValue = value;
            }
        }

        /// <summary>
        /// Every type except MRM and SIM counts as a scan here.
        /// </summary>
        static bool IsScan(SpectrumFilter specFilter)
        {
            return ((MSScanType)MSScanTypeUtils.MRM != specFilter.ScanType &&
                    MSScanType.SingleIonMonitoring != specFilter.ScanType);
        }
    } // class Spectrum
} // namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
