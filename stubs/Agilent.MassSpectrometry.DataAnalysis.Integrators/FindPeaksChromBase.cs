// Stands in for the data-system base of the chromatogram peak finders: it holds the chromatogram in the
// application's units and in the peak finders' standard units (retention times in minutes), converts times,
// ranges and peak lists between the two, and filters and attaches the peak list found.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public abstract class FindPeaksChromBase
    {
        private IFXData m_appUnits;
        private RangeCollection m_rtRangeLimitsAppUnits;
        private readonly double m_delay;

        protected FindPeaksChromBase()
            : this(DataUnit.Time, 0.0)
        {
        }

        /// <summary>standardXUnit: the peak finder's x unit (any time unit means minutes); delay: the device delay in it.</summary>
        protected FindPeaksChromBase(DataUnit standardXUnit, double delay)
        {
            m_delay = delay;
        }

        /// <summary>The chromatogram as the application holds it.</summary>
        protected IFXData Chrom_AppUnits
        {
            get { return m_appUnits; }
            set { m_appUnits = value; }
        }

        /// <summary>The time unit of the application's chromatogram (minutes when it names none).</summary>
        protected DataUnit AppTimeUnit
        {
            get
            {
                IUnitsAndPrecision units = m_appUnits != null ? m_appUnits.XUnitsAndPrecision : null;
                return units != null && units.DataUnit != DataUnit.None ? units.DataUnit : DataUnit.Minutes;
            }
        }

        /// <summary>The chromatogram with its retention times in minutes (the same object when it is already).</summary>
        protected IFXData Chrom_StandardUnits
        {
            get
            {
                if (m_appUnits == null || AppTimeUnit == DataUnit.Minutes)
                    return m_appUnits;
                IFXData copy = m_appUnits.Clone();
                IFXArrayStore store = m_appUnits.XYStore as IFXArrayStore;
                double[] x = (double[])store.GetXArray().Clone();
                UnitConversion.Convert(AppTimeUnit, DataUnit.Minutes, x);
                FXArrayStore converted = new FXArrayStore();
                converted.SetData(x, store.GetYArray(), x.Length, null);
                copy.XYStore = converted;
                return copy;
            }
        }

        protected RangeCollection RtRangeLimits_AppUnits
        {
            get { return m_rtRangeLimitsAppUnits; }
            set { m_rtRangeLimitsAppUnits = value; }
        }

        protected RangeCollection RtRangeLimits_StdUnits
        {
            get
            {
                if (m_rtRangeLimitsAppUnits == null || AppTimeUnit == DataUnit.Minutes)
                    return m_rtRangeLimitsAppUnits;
                RangeCollection ranges = (RangeCollection)m_rtRangeLimitsAppUnits.Clone();
                UnitConversion.Convert(AppTimeUnit, DataUnit.Minutes, ranges);
                return ranges;
            }
        }

        protected double AppRtToStdRt(double rt)
        {
            return rt * UnitConversion.Factor(AppTimeUnit, DataUnit.Minutes);
        }

        /// <summary>The peaks' times from the application's unit into minutes.</summary>
        protected void AppPeakListToStdPeakList(ref IPeakList peakList)
        {
            ConvertPeakTimes(peakList, UnitConversion.Factor(AppTimeUnit, DataUnit.Minutes));
        }

        /// <summary>Hides the peaks the filter rejects, brings the times back into the application's unit and attaches the list.</summary>
        protected void FilterAndPostProcessPeakList(ref IPeakList peakList, IPSetPeakFilter filter)
        {
            IPeakHiding hiding = peakList as IPeakHiding;
            if (filter != null && hiding != null)
                hiding.FilterPeaks(filter);
            ConvertPeakTimes(peakList, UnitConversion.Factor(DataUnit.Minutes, AppTimeUnit));
            if (m_appUnits != null)
                m_appUnits.PeakList = peakList;
        }

        private static void ConvertPeakTimes(IPeakList peakList, double factor)
        {
            if (peakList == null || factor == 1.0)
                return;
            foreach (IPeak peak in peakList)
            {
                ChromPeak chromPeak = peak as ChromPeak;
                if (chromPeak == null)
                    continue;
                chromPeak.CenterX *= factor;
                chromPeak.StartX *= factor;
                chromPeak.EndX *= factor;
                chromPeak.Width *= factor;
            }
        }
    }
}
