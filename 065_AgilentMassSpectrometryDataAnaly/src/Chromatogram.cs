/*
 * Builds a chromatogram from a run's scan records: a ChromatogramFilter made from the extraction
 * parameters picks the scans, and a subclass supplies each scan's y value, the chromatogram type
 * and the title. GetChromatogram keeps one point per accepted scan. GetChromatogramWithCycleSum
 * groups accepted scans by cycle number and turns each group into one point through DoCycleSum.
 * Both paths end in InitChromatogram, which loads the x/y arrays into the inherited store and sets
 * units, drawing defaults and the description. The cycleSummed flag is the only state passed
 * between steps: DoCycleSum sets it and InitChromatogram copies it into the description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal abstract class Chromatogram : MSChromatogram, IFXData, IUnitsConverter
    {
        #region Private Members

        /// <summary>
        /// Returned as the IXYData title, and keeps this default until InitChromatogram replaces it
        /// with the subclass's GetTitle result.
        /// </summary>
        string title = "MSChromatogram";
        IMSChromDescription chromDesc;
        /// <summary>
        /// Set only by DoCycleSum and read when the description is built, so a result is flagged as
        /// cycle-summed only if DoCycleSum ran before InitChromatogram.
        /// </summary>
        bool cycleSummed;
        INumericFormat numberFormat;
        /// <summary>
        /// Looked up under the "MZ" key in the constructor and left for subclasses to format m/z
        /// values.
        /// </summary>
        protected INumericCustomFormat mzFormat;

        #endregion

        #region Constructor

        internal Chromatogram(INumericFormat numberFormat)
        {
            this.numberFormat = numberFormat;
            mzFormat = numberFormat.GetFormat("MZ");
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Points follow the order in which ScanRecords yields scans. A scan the filter rejects
        /// adds no point at all, not a zero.
        /// </summary>
        internal void GetChromatogram(MSScanData scanData, IPSetExtractChrom filter)
        {
            ChromatogramFilter chromFilter = new ChromatogramFilter(filter);
            List<double> rt = new List<double>();
            List<double> abundance = new List<double>();

            foreach (ScanRecord sr in scanData.ScanRecords)
            {
                if (chromFilter.Includes(sr))
                {
                    rt.Add(sr.ScanTime);
                    abundance.Add(GetYValue(scanData, sr, chromFilter));
                }
            }
            InitChromatogram(scanData, filter, rt, abundance);
        }

        internal void GetChromatogramWithCycleSum(MSScanData scanData, IPSetExtractChrom filter)
        {
            ChromatogramFilter chromFilter = new ChromatogramFilter(filter);
            Dictionary<int, List<double>> rt = new Dictionary<int, List<double>>();
            Dictionary<int, List<double>> abundance = new Dictionary<int, List<double>>();
            // scanCntr counts scans added since the last new cycle appeared, and secondMaxScanCntr
            // keeps the largest such count seen. Together they only set the starting capacity of
            // each new cycle's lists and have no effect on the values.
            int scanCntr = 1;
            int secondMaxScanCntr = 1;

            foreach (ScanRecord sr in scanData.ScanRecords)
            {
                if (chromFilter.Includes(sr))
                {
                    int cycleNum = sr.CycleNumber;
                    // The first scan of a cycle opens its pair of lists. Later scans with the same
                    // cycle number append to them, even if scans of other cycles came in between.
                    if (!rt.ContainsKey(cycleNum))
                    {
                        if (scanCntr > secondMaxScanCntr) { secondMaxScanCntr = scanCntr; }
                        List<double> rtList = new List<double>(secondMaxScanCntr);
                        List<double> abundanceList = new List<double>(secondMaxScanCntr);
                        rtList.Add(sr.ScanTime);
                        abundanceList.Add(GetYValue(scanData, sr, chromFilter));
                        rt.Add(cycleNum, rtList);
                        abundance.Add(cycleNum, abundanceList);
                        scanCntr = 1;
                    }
                    else
                    {
                        rt[cycleNum].Add(sr.ScanTime);
                        abundance[cycleNum].Add(GetYValue(scanData, sr, chromFilter));
                        scanCntr++;
                    }
                }
            }

            List<double> averageRT = new List<double>(rt.Count);
            List<double> abundanceSum = new List<double>(rt.Count);

            // Example: a cycle with scans at 1.0, 1.2 and 1.4 s and abundances 10, 20 and 30
            // becomes one point at 1.2 s with abundance 60.
            DoCycleSum(rt, abundance, averageRT, abundanceSum);

            InitChromatogram(scanData, filter, averageRT, abundanceSum);
        }

        #endregion

        #region Protected Methods

        protected abstract double GetYValue(MSScanData scanData, ScanRecord scanRecord, ChromatogramFilter chromFilter);
        protected abstract ChromType GetChromType();
        protected abstract string GetTitle(MSScanData scanData, IPSetExtractChrom filter);

        /// <summary>
        /// Writes one averaged time and one summed abundance per cycle into the caller's lists at
        /// matching indexes, in the order the rt dictionary enumerates its keys. Every cycle list
        /// was created holding one value, so the division never sees a count of zero.
        /// </summary>
        protected void DoCycleSum(Dictionary<int, List<double>> rt, Dictionary<int,
            List<double>> abundance, List<double> averageRTs, List<double> abundanceSums)
        {
            foreach (int cycleNum in rt.Keys)
            {
                List<double> rtList = rt[cycleNum];
                List<double> abundanceList = abundance[cycleNum];
                double averageRT = 0;
                double abundanceSum = 0;

                foreach (double rtVal in rtList)
                {
                    averageRT += rtVal;
                }
                averageRTs.Add(averageRT / rtList.Count);

                foreach (double abundVal in abundanceList)
                {
                    abundanceSum += abundVal;
                }
                abundanceSums.Add(abundanceSum);
            }
            cycleSummed = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Data is stored only when the store is an IFXArrayStore and there is at least one point.
        /// The remaining settings are applied even to an empty result.
        /// </summary>
        void InitChromatogram(MSScanData scanData, IPSetExtractChrom filter, List<double> rt, List<double> abundance)
        {
            AcquisitionMetaData = scanData.AcquisitionMetaData;


            IFXArrayStore fxStore = XYStore as IFXArrayStore;
            int dataPoints = rt.Count;

            if (fxStore != null && dataPoints > 0)
            {
                // Abundances are narrowed to float to match the Float y value type declared below.
                float[] floatAbundance = new float[abundance.Count];
                for (int i = 0; i < abundance.Count; i++)
                {
                    floatAbundance[i] = (float)abundance[i];
                }
                // The x range is taken from the first and last times, so it covers the full span
                // only when times are ascending.
                IMinMaxRange range = new MinMaxRange(rt[0], rt[dataPoints - 1]);

                fxStore.SetData(rt.ToArray(), floatAbundance, -1, range);
            }
            XYStore.XSamplingType = XSamplingType.FirstXFixed;

            Limits.Capacity = dataPoints;
            Limits.Count = dataPoints;
            
            DefaultDrawingMode = DrawingMode.Centroid;
            DefaultSuppressNegativeYValues = true;
            TimeSegments = scanData.TimeSegmentRangeCol;

            // X is declared as seconds in double precision and y as an unspecified type in single
            // precision, matching the arrays passed to SetData.
            IDataUnits dunits = new DataUnits();
            dunits.XUnit = DataUnit.Seconds;
            dunits.XValueType = DataValueType.Double;
            dunits.YUnit = DataUnit.UnspecifiedYType;
            dunits.YValueType = DataValueType.Float;
            this.DataUnits = dunits;

            // The description records the subclass's chromatogram type, the data directory as the
            // source path, and whether cycle summing was applied.
            chromDesc = new MSChromDescription();
            chromDesc.ChromType = GetChromType();
            chromDesc.DataSource = new AcqDataSource();
            chromDesc.DataSource.SourcePath = scanData.DataDirectory;
            chromDesc.DataSource.DataSourceType = DataSourceType.BdFile;
            chromDesc.IsCycleSummed = cycleSummed;

            title = GetTitle(scanData, filter);
        }

        #endregion

        #region IFXData Members

        string Agilent.MassSpectrometry.DataAnalysis.IXYData.Title { get { return title; } }
        IDescription IFXData.Description { get { return chromDesc; } }

        #endregion

        #region Internals

        internal INumericFormat NumberFormat
        {
            get { return numberFormat; }
        }

        #endregion
    }
}
