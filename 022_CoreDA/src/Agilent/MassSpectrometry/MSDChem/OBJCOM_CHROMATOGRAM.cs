using System;
using System.Collections.Generic;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using CoreDA;
using CoreDA.Properties;

namespace Agilent.MassSpectrometry.MSDChem
{
    /////////////////////////////////////////////////////////////////
    /// struct INTEGRATED_PEAK : Structure capturing peak information
    ///  from chromatogram integration. (Really, this is more parameter
    ///  block than structure but that's how MassHunter terms it.) Note
    ///  this is a public class.
    /////////////////////////////////////////////////////////////////
    public class INTEGRATED_PEAK
    {
        /// holds the starting time for the peak region
        public double peak_starting_time;
        /// holds the ending time for the peak region
        public double peak_ending_time;
        /// holds the retention time for the peak
        public double retent_time;
        /// holds the height for the peak
        public double height;
        /// holds the absolute height for the peak
        public double abs_height;
        /// assigns the starting index for the peak
        public int first_scan;
        /// assigns the ending index for the peak
        public int last_scan;
        /// assigns the scan at the maximum for the peak
        public int max_scan;
        /// holds the peak area
        public double area;
        /// assigns the peak width, separate of the peak region
        public double width;
        /// assigns the value of the baseline at the peak starting time
        public double peak_starting_baseline;
        /// assigns the value of the baseline at the peak ending time
        public double peak_ending_baseline;
        /// holds the peak type that was reported by the integrator
        public string peak_kind = string.Empty;

        public INTEGRATED_PEAK(IChromPeak chromPeak)
        {
            // Both height and abs_height take the integrator's Height, since no separate absolute
            // height is available.
            abs_height = chromPeak.Height;
            area = chromPeak.Area;
            first_scan = chromPeak.StartIndex;
            height = chromPeak.Height;
            last_scan = chromPeak.EndIndex;
            // The integrator reports no apex index, so the maximum scan is taken as the midpoint
            // of the peak region; for StartIndex 10 and EndIndex 15 this gives 12, as integer
            // division truncates.
            max_scan = (chromPeak.StartIndex + chromPeak.EndIndex) / 2;
            peak_ending_time = chromPeak.EndX;
            peak_starting_time = chromPeak.StartX;
            retent_time = chromPeak.CenterX;
            width = chromPeak.Width;
            // The integrator's peak type is not carried over, so every peak reports the same
            // placeholder kind.
            peak_kind = "---";
            peak_starting_baseline = chromPeak.StartBaselineY;
            peak_ending_baseline = chromPeak.EndBaselineY;
        }
    }
    /////////////////////////////////////////////////////////////////
    /// class Chromatogram : Contains a single chromatogram
    /////////////////////////////////////////////////////////////////
    public class Chromatogram
    {
        /// A single channel of chromatographic data (aka "signal")
        ///  extracted from a single channel of a data file.
        public const ushort OBJ_CHROMATOGRAM_ION = 0;
        /// A single channel of chromatographic data expressing a 
        ///  summed space between hi and low bounds, also called "TIC", 
        ///  which may or may not represent all the ion energy
        ///  on the channel.
        public const ushort OBJ_CHROMATOGRAM_ION_RANGE = 1;
        /// A single channel of chromatographic data that attempts
        ///  to approximate the summed ion energy across all mass
        ///  channels.
        public const ushort OBJ_CHROMATOGRAM_TIC = 2;

        double m_dMzLow;
        double m_dMzCenter;
        double m_dMzHigh;
        IChromatogram iChromatogram;
        List<double> temporaryTime;
        List<double> temporaryIntensity;

        /// <summary>
        /// Constructs an empty C# chromatogram for later use by other DACOM code. You
        /// must initialize it with FinPut()
        /// </summary>
        public Chromatogram()
        { }

        /// <summary>
        /// Constructs a new chromatogram that is a copy of the one passed into 
        /// this constructor.
        /// </summary>
        /// <param name="other"></param>
        public Chromatogram(Chromatogram other)
        {
            // The wrapped data is cloned, but only linked objects that implement ICloneable are
            // copied; others are left out of the copy.
            iChromatogram = other.iChromatogram.Clone();

            if (other.CPSubObjects != null)
            {
                for (int i = 0; i < other.CPSubObjects.Count; i++)
                {
                    OBJ_BASECLASS native = other.CPSubObjects[i];
                    if (native is ICloneable)
                    {
                        OBJ_BASECLASS nativeClone = (OBJ_BASECLASS)(((ICloneable)native).Clone());
                        Link(nativeClone);
                    }
                }
            }
        }

        #region Design pattern material
        internal IFXData Data
        {
            get { return iChromatogram; }
        }
        /// <summary>
        /// holds any associated data of the chromatogram, not just the data points
        /// </summary>
        public List<OBJ_BASECLASS> CPSubObjects { get; private set; }
        #endregion

        bool bPuttingTime = true;
        public void InitPut()
        {
            bPuttingTime = true;
        }
        /// <summary>
        /// SetNumPoints must have been called before the PutData calls, or the temporary lists are
        /// null; after this call they are dropped, so further PutData calls fail until SetNumPoints
        /// runs again.
        /// </summary>
        public void FinPut()
        {
            iChromatogram = FxDataImport.MakeChromatogram(temporaryTime.ToArray(), temporaryIntensity.ToArray(),
                "TIC ", m_strDataFileName);
            temporaryIntensity = null;
            temporaryTime = null;
        }

        public void InitGet()
        {
            // Not implemented in .Net Data Access
        }
        public void FinGet()
        {
            // Not implemented in .Net Data Access
        }

        /// <summary>
        /// Values alternate time, intensity, time, intensity; InitPut must run first so the first
        /// value lands in the time list, and an odd count leaves one more time than intensity.
        /// </summary>
        public void PutData(double dValue)
        {
            if (bPuttingTime)
                temporaryTime.Add(dValue);
            else
                temporaryIntensity.Add(dValue);
            bPuttingTime = !bPuttingTime;
        }
        
        public void GetXData(int i32Index, out double dTime)
        {
            dTime = 0.0;
            if (null != iChromatogram)
            {
                dTime = iChromatogram.XYStore.GetX(i32Index);
            }
        }
        public void GetYData(int i32Index, out double dIntensity)
        {
            dIntensity = 0.0;
            if (null != iChromatogram)
            {
                dIntensity = iChromatogram.XYStore.GetY(i32Index);
            }
        }
        /// <summary>
        /// Resizes data arrays so that they can hold this many (x,y) pairs
        /// </summary>
        public void SetNumPoints(UInt32 iNumPoints)
        {
            // The argument only sets list capacity, not length; points are still added one at a
            // time through PutData.
            temporaryTime = new List<double>((int)iNumPoints);
            temporaryIntensity = new List<double>((int)iNumPoints);

            return;
        }

        public const ushort MODIFY_ADDED = 1;
        public const ushort MODIFY_SUBTRACTED = 2;
        public const ushort MODIFY_SCALED = 4;

        ushort m_DataModifications;
        /// <summary>
        /// Records that this chromatogram is a result of a modifying operation.
        /// Data modifications are defined in the "MODIFY_" masks and are
        /// some a accumulation of those operations. This allows the user to
        /// see from the UI that a chromatogram has been altered in some way.
        /// </summary>
        public void SetDataModifications(ushort i16Modifications)
        {
            m_DataModifications = i16Modifications;
        }
        // Related function: flips appropriate bits on in the data modification
        // indicator.
        public ushort DataModificationsUnion(ushort i16Modifications)
        {
            // Bits are only ever added here; SetDataModifications is the only way to clear them.
            return m_DataModifications |= i16Modifications;
        }
        // Also: given a modification flag mask like MODIFY_ADDED,
        // marks the chromatogram with that modification.
        public ushort DataModificationsFlag(ushort i16Flag)
        {
            return m_DataModifications |= i16Flag;
        }
        /// Related accessor function
        public ushort DataModifications
        {
            get { return m_DataModifications; }
        }

        public UInt32 GetSize()
        {
            return (uint)iChromatogram.Count;
        }

        string m_strContents = string.Empty;
        /// <summary>
        /// The user can reserve a string to give each chromatogram a 
        /// note on its contents
        /// </summary>
        public void SetContents(string strContents)
        {
            m_strContents = strContents;
            return;
        }
        public void GetContents(out string strContents)
        {
            strContents = m_strContents;
            return;
        }
        /// Related Accessor
        public string GetContents()
        {
            return m_strContents;
        }
        string m_strOrigin = string.Empty;
        public void SetOrigin(string strOrigin)
        {
            m_strOrigin = strOrigin;
            return;
        }
        public void GetOrigin(out string strOrigin)
        {
            strOrigin = m_strOrigin;
            return;
        }
        /// Related Accessor
        public string GetOrigin()
        {
            return m_strOrigin;
        }
        private string m_strDataFileName = string.Empty;

        public void put_DataFileName(string strDataFileName)
        {
            m_strDataFileName = strDataFileName;
        }

        // Given a chromatogram, returns the limiting range of retention times for the x data, i.e. the array of time in minutes
        public void GetTimeRange(out double lowTimeInMinutes, out double highTimeInMinutes)
        {
            lowTimeInMinutes = iChromatogram.XYStore.Limits.XMin;
            highTimeInMinutes = iChromatogram.XYStore.Limits.XMax;
        }

        // Given a chromatogram object, composes the string value associated
        //  with the IDS_TAB_MODIFIED resource key according to the data
        //  modification identifiers.
        internal void GetChromatogramModifiers(out string modString)
        {
            // No modification bits means no text at all, not even the modified tag.
            if (m_DataModifications == 0)
            {
                modString = string.Empty;
                return;
            }

            // Each set bit appends its label in the fixed order added, subtracted, scaled.
            modString = Resources.IDS_TAB_MODIFIED;
            TestAppendModifierString(ref modString, MODIFY_ADDED,      Resources.IDS_DACOM_ADDED);
            TestAppendModifierString(ref modString, MODIFY_SUBTRACTED, Resources.IDS_DACOM_SUBTRACTED);
            TestAppendModifierString(ref modString, MODIFY_SCALED,     Resources.IDS_DACOM_SCALED);
        }

        private void TestAppendModifierString(ref string modString, ushort u16Mod, string oneModifier)
        {
            if ((m_DataModifications & u16Mod) != 0)
                modString += oneModifier;
        }

        /// <summary>
        /// Data must have been loaded with FinPut first, or this throws on the null wrapped
        /// chromatogram.
        /// </summary>
        public bool HasBeenIntegrated
        {
            get
            {
                return (null != this.iChromatogram.PeakList);
            }
        }

        public int GetNumIntegrationPeaks()
        {
            if (null == iChromatogram.PeakList)
                return 0;
            return iChromatogram.PeakList.Count;
        }

        public void GetIntegrationPeak(out INTEGRATED_PEAK peak, int index1Based)
        {
            peak = null;

            if (null == this.iChromatogram.PeakList)
                return;

            // The index is 1-based; out-of-range or unintegrated cases leave peak null.
            if (index1Based < 1 || this.iChromatogram.PeakList.Count < index1Based)
                return;

            IChromPeak aPeak = this.iChromatogram.PeakList[index1Based - 1] as IChromPeak;
            peak =  new INTEGRATED_PEAK(aPeak);
            return;
        }

        internal void StoreXML(XmlWriter theXMLWriter)
        {
            iChromatogram.WriteXML(theXMLWriter);
        }

        double m_dInverseM = 1.0;
        double m_dInverseB;
        internal void GetInverseXfmCoeffs(out double dSlope, out double dIntercept)
        {
            dSlope = m_dInverseM;
            dIntercept = m_dInverseB;
            return;
        }

        // SetInverseXfmCoeffs: 
        // Inserts or updates the slope and intercept assoc. w/ this
        // object, which converts a range from retention time units to raw chromatogram
        // abscissa units.
        internal void SetInverseXfmCoeffs(double dSlope, double dIntercept)
        {
            m_dInverseM = dSlope;
            m_dInverseB = dIntercept;
        }

        internal void GetAbscissaRange(out double dAbscissaLow, out double dAbscissaHigh)
        {
            dAbscissaLow = iChromatogram.Limits.XMin;
            dAbscissaHigh = iChromatogram.Limits.XMax;
        }

        internal void GetOrdinateRange(out double dOrdinateLow, out double dOrdinateHigh)
        {
            // An empty chromatogram reports zero for both ordinate limits instead of reading the
            // data limits.
            if (0 == GetSize())
            {
                dOrdinateLow = dOrdinateHigh = 0d;
                return;
            }

            dOrdinateLow = iChromatogram.Limits.YMin;
            dOrdinateHigh = iChromatogram.Limits.YMax;
            return;
        }

        internal void ChromatogramGetExtrema(MSDA_EXTREMA_RECORD gs, double loSearchBound, double hiSearchBound, bool getAllValsInRange)
        {
            bool bFoundMax = false;
            // The running maximum starts at -1e+300 and the minimum at 1e+300, so the first point
            // in range replaces both.
            double maxX = 0.0, searchBoundXHigh = -1e+300, ordinateMax = searchBoundXHigh;
            double searchBoundXLow = 1e+300, ordinateMin = searchBoundXLow;

            uint dataSize = GetSize();
            for (int i = 0; i < dataSize; i++)
            {
                double tempX;
                GetXData(i, out tempX);
                if (tempX < loSearchBound || tempX > hiSearchBound)
                    continue;

                double tempY;
                GetYData(i, out tempY);

                // Because the comparison is strict, the first of several equal maxima keeps its
                // time.
                if (tempY > ordinateMax)
                {
                    bFoundMax = true;
                    maxX = tempX;
                    ordinateMax = tempY;
                }

                if (getAllValsInRange)
                {
                    if (tempY < ordinateMin)
                        ordinateMin = tempY;
                    if (tempX > searchBoundXHigh)
                        searchBoundXHigh = tempX;
                    if (tempX < searchBoundXLow)
                        searchBoundXLow = tempX;
                }
            }

            // If no point falls inside the bounds, every reported value is zero rather than the
            // sentinel extremes.
            if (!bFoundMax)
            {
                double zero = 0.0;
                searchBoundXLow = searchBoundXHigh = zero;
                ordinateMin = ordinateMax = zero;
                maxX = zero;
            }

            gs.xmax = maxX;
            gs.y = ordinateMax;
            // The low/high fields of the record are written only when requested; otherwise they
            // keep whatever they held before.
            if (getAllValsInRange)
            {
                gs.xlow = searchBoundXLow;
                gs.xhigh = searchBoundXHigh;
                gs.ylow = ordinateMin;
                gs.yhigh = ordinateMax;
            }
        }

        ushort m_ucSignalSource = OBJ_CHROMATOGRAM_TIC;

        public void SetSignalSource(ushort usSigSource)
        {
            // Values above the TIC code are clamped to TIC.
            if (usSigSource > OBJ_CHROMATOGRAM_TIC)
                usSigSource = OBJ_CHROMATOGRAM_TIC;

            m_ucSignalSource = usSigSource;
            return;
        }

        public ushort GetSignalSource()
        {
            return m_ucSignalSource;
        }

        public void GetMzLow(out double dMzLow)
        {
            dMzLow = m_dMzLow;
            return;
        }

        public void SetMzLow(double dMzLow)
        {
            m_dMzLow = dMzLow;
            return;
        }

        public void GetMzCenter(out double dMzCenter)
        {
            dMzCenter = m_dMzCenter;
            return;
        }

        public void SetMzCenter(double dMzCenter)
        {
            m_dMzCenter = dMzCenter;
            return;
        }

        public void GetMzHigh(out double dMzHigh)
        {
            dMzHigh = m_dMzHigh;
            return;
        }

        public void SetMzHigh(double dMzHigh)
        {
            m_dMzHigh = dMzHigh;
            return;
        }
        internal void GetEicCenterMz(out double dMzCenter)
        {
            dMzCenter = m_dMzCenter;
            return;
        }

        internal void Link(OBJ_BASECLASS obj)
        {
            if (CPSubObjects == null)
            {
                CPSubObjects = new List<OBJ_BASECLASS>();
            }

            CPSubObjects.Add(obj);
        }
    } // End class Chromatogram
}
