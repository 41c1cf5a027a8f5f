/*
 * Decides which scan records, and which m/z points, go into an extracted chromatogram. It holds a
 * scan-time range, two m/z sets, an ion polarity and a scan type, taken either from the extraction
 * parameters or set to broad defaults. It also caches the polarity and scan type as integers so
 * they can be compared with the record's integer fields.
 */
using System;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal class ChromatogramFilter : MzFilterBase
    {
        DoubleSet mzOfinterestFilter;
        DoubleRange scanTimeFilter;
        DoubleSet mzFilter;
        IonPolarity ionPolarity;
        int ionPolarityIntValue;
        MSScanType scanType;
        int scanTypeValue;

        /// <summary>
        /// Defaults are any scan time from 0 up, empty m/z sets, unassigned polarity, and
        /// multiple-reaction scans only.
        /// </summary>
        internal ChromatogramFilter()
        {
            scanTimeFilter = new DoubleRange(0, double.MaxValue);
            mzOfinterestFilter = new DoubleSet();
            mzFilter = new DoubleSet();
            SetIonPolarity(IonPolarity.Unassigned);
            scanType = MSScanType.MultipleReaction;
            scanTypeValue = (int)scanType;
        }

        internal ChromatogramFilter(IPSetExtractChrom pset)
        {
            scanTimeFilter = new DoubleRange(pset.ScanRange);
            mzOfinterestFilter = new DoubleSet(pset.MzOfInterestFilter);
            mzFilter = new DoubleSet(pset.IncludeMassRanges);
            SetIonPolarity(pset.IonPolarityFilter);
            scanType = pset.MSScanTypeFilter;
            scanTypeValue = (int)scanType;
        }

        internal DoubleSet MzOfinterestFilter { get { return mzOfinterestFilter; } }
        internal DoubleRange ScanTimeFilter { get { return scanTimeFilter; } }
        internal DoubleSet MzFilter { get { return mzFilter; } }
        internal IonPolarity IonPolarity { get { return ionPolarity; } }
        internal int IonPolarityIntValue { get { return ionPolarityIntValue; } }
        internal MSScanType ScanType { get { return scanType; } }
        internal int ScanTypeValue { get { return scanTypeValue; } }

        internal void AddMzOfinterest(DoubleRange mzOfInterestRange)
        {
            mzOfinterestFilter.Add(mzOfInterestRange);
        }

        internal void AddMzRange(DoubleRange mzRange)
        {
            mzFilter.Add(mzRange);
        }

        void SetIonPolarity(IonPolarity ionPolarity)
        {
            this.ionPolarity = ionPolarity;
            ionPolarityIntValue = (int)ionPolarity;
        }

        /// <summary>
        /// The scan type is tested as a bit mask, so a filter value with several bits set accepts a
        /// record that matches any of them. Polarity must match exactly unless the filter is Mixed.
        /// Only records that pass these checks are handed to the record's own IsAcceptedBy test
        /// with this filter.
        /// </summary>
        internal bool Includes(ScanRecord scanRecord)
        {
            bool includes = scanTimeFilter.Contains(scanRecord.ScanTime) &&
                            (scanTypeValue & scanRecord.ScanType) != 0 &&
                            (IonPolarityIntValue == scanRecord.IonPolarity || IonPolarity == IonPolarity.Mixed);
            if (includes)
            {
                includes = scanRecord.IsAcceptedBy(this);
            }
            return includes;
        }

        /// <summary>
        /// An m/z point passes when it lies in the include mass ranges. The m/z-of-interest set is
        /// not consulted here.
        /// </summary>
        internal override bool Includes(double mzPoint)
        {
            return mzFilter.Contains(mzPoint);
        }
    }
}
