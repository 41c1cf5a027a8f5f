/*
 * Holds the criteria that decide which scan records feed a spectrum: a retention-time range, an
 * m/z range, m/z-of-interest ranges, an ion polarity and a scan-type mask. It is built either with
 * open defaults or from an IPSetExtractSpectrum, and it caches integer forms of polarity and scan
 * type to compare with the integer fields of a ScanRecord. Includes adds the time test to
 * IncludesIgnoringRT, which checks scan type and polarity before handing the filter to the
 * record's own acceptance check.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    class SpectrumFilter : MzFilterBase
    {
		DoubleSet mzOfinterestFilter;
        DoubleRange scanTimeFilter;
        DoubleRange mzRange;
        IonPolarity ionPolarity;
        int ionPolarityIntValue;
        IRange totalScanRange;
        MSScanType scanType;
        int scanTypeValue;
        
        internal SpectrumFilter()
        {
            // The default spans zero to double.MaxValue, so every non-negative scan time passes
            // the time test.
            totalScanRange = new MinMaxRange(0, double.MaxValue);
            
            scanTimeFilter = new DoubleRange(totalScanRange);
            mzOfinterestFilter = new DoubleSet();
            mzRange = new DoubleRange(0.0, double.MaxValue);
            SetIonPolarity(IonPolarity.Both);
            // The default scan type is the MRM value from MSScanTypeUtils, cast to MSScanType.
            scanType = (MSScanType)MSScanTypeUtils.MRM;
            scanTypeValue = (int)scanType;
        }

        internal SpectrumFilter(IPSetExtractSpectrum pset)
        {
            // Only the first entry of pset.ScanRange is used; a null or empty list falls back to
            // the open range from zero to double.MaxValue.
            totalScanRange = (pset.ScanRange == null || pset.ScanRange.Count <= 0) 
                                ? new MinMaxRange(0, double.MaxValue) 
                                : pset.ScanRange[0];

            scanTimeFilter = new DoubleRange(totalScanRange);
            mzOfinterestFilter = new DoubleSet(pset.MzOfInterestFilter);
            // A null or empty mass range becomes zero to double.MaxValue, so it admits everything
            // instead of excluding everything.
            mzRange = pset.MassRange != null && !pset.MassRange.IsEmpty()
                                ? new DoubleRange(pset.MassRange)
                                : new DoubleRange(0.0, double.MaxValue);
            
            SetIonPolarity(pset.IonPolarityFilter);
            scanType = pset.MSScanTypeFilter;
            scanTypeValue = (int)scanType;
        }

        internal IonPolarity IonPolarity
        {
            get { return ionPolarity; }
        }

        internal int IonPolarityIntValue
        {
            get { return ionPolarityIntValue; }
        }

        internal DoubleRange ScanRange
        {
            get { return scanTimeFilter; }
        }

        internal IRange TotalScanRange
        {
            get { return totalScanRange; }
        }

        internal DoubleSet MzOfInterestFilter
        {
            get { return mzOfinterestFilter; }
        }

        internal MSScanType ScanType
        {
            get { return scanType; }
        }

        internal int ScanTypeValue
        {
            get { return scanTypeValue; }
        }

        internal void AddMzOfinterest(DoubleRange mzOfInterestRange)
        {
            this.mzOfinterestFilter.Add(mzOfInterestRange);
        }

        /// <summary>
        /// Sets the enum and its integer copy together so the two stay consistent; both
        /// constructors set polarity through here.
        /// </summary>
        void SetIonPolarity(IonPolarity ionPolarity)
        {
            this.ionPolarity = ionPolarity;
            this.ionPolarityIntValue = (int)ionPolarity;
        }

        internal bool Includes(ScanRecord scanRecord)
        {
            // A record must lie inside the time range and also pass every check in
            // IncludesIgnoringRT.
            return scanTimeFilter.Contains(scanRecord.ScanTime) && IncludesIgnoringRT(scanRecord);
        }

        internal bool IncludesIgnoringRT(ScanRecord scanRecord)
        {
            // The scan type is tested as a bit mask, so a filter value that combines several types
            // accepts any of them; polarity must match exactly unless the filter is Ambiguous or Both.
            bool result =  (scanTypeValue & scanRecord.ScanType) != 0
                        && (IonPolarityIntValue == scanRecord.IonPolarity || this.IonPolarity == IonPolarity.Ambiguous
                            || this.IonPolarity == IonPolarity.Both);

            // The record's own acceptance check runs only after the scan type and polarity tests
            // have passed.
            if (result)
            {
                result = scanRecord.IsAcceptedBy(this);
            }

            return result;
        }

        /// <summary>
        /// Accepts any m/z value.
        /// </summary>
        internal override bool Includes(double mz)
        {
            return true;
        }
    }
} // Agilent.MassSpectrometry.DataAnalysis.Quantitative
