/*
 * Holds the acquisition settings of one chromatogram and derives the m/z error and m/z peak width
 * models from them. The settings are scan times, acquired m/z and time ranges, ionization,
 * instrument identity, saturation level and resolution mode. The accessor constructor fills these
 * from spectrum set metadata and scales each scan time by 60. Scan-time lookups go through a
 * private RTScanMapper that is built lazily from the scan-time array and discarded whenever that
 * array is replaced or truncated. The m/z error and peak width models are also cached on first use
 * and cleared when the instrument info is replaced, so the next access recomputes them from the
 * new instrument type, version and sampling interval.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;
using OrderedSequence;

namespace BasicTypes
{
    /// <summary>
    /// Chromatogram metadata defines RT(scan) range, spectral m/z range,
    /// magnitude of mass error and peak width of this chromatogram.
    /// </summary>
    public class ChromMetadata
    {
        private byte _msLevel = 1;
        /// <summary>
        /// Stays NaN unless the accessor constructor sets it. NaN falls into no sampling band in
        /// AssignIsotopePeakWidthTof, so TOF peak widths then use the default coefficient pair.
        /// </summary>
        private float m_spectraSamplingIntervalInNs = float.NaN;

        private const float LowResolutionFactor = 6;

        /// <summary>
        /// Built on demand from _rtOfScans by RTScanMapping and set back to null whenever that
        /// array is replaced, so later lookups follow the new array.
        /// </summary>
        private RTScanMapper _rtScanMapper;

        /// <summary>
        /// Evaluates two polynomials in m/z, one per signal-to-noise case. Coefficient i multiplies
        /// mz to the power i, and every result is multiplied by the caller's scaling factor. Both
        /// coefficient arrays are copied on construction, so later changes to the caller's arrays
        /// do not affect this object.
        /// </summary>
        public class MZError
        {
            double[] _coeffHighSNRCase;
            double[] _coeffLowSNRCase;

            public MZError(double[] coeffHighSNRCase, double[] coeffLowSNRCase)
            {
                _coeffHighSNRCase = (double[])coeffHighSNRCase.Clone();
                _coeffLowSNRCase = (double[])coeffLowSNRCase.Clone();
            }

            /// <summary>
            /// Sums the coefficients against successive powers of mz, so at least one coefficient
            /// is needed because index 0 is read unconditionally. Example with the TOF
            /// high-resolution pair {0.0025, 7.0E-06}, mz 500 and scaling 2: 0.0025 + 0.0035 =
            /// 0.006, returned as 0.012.
            /// </summary>
            public double HighSNRCase(double mz, float scalingFactor)
            {
                int count = _coeffHighSNRCase.Length;
                double error = _coeffHighSNRCase[0];
                double mzPower = mz;
                for (int i = 1; i < count; i++)
                {
                    error += _coeffHighSNRCase[i] * mzPower;
                    mzPower *= mz;
                }
                return scalingFactor * error;
            }

            /// <summary>
            /// Same evaluation as HighSNRCase but over the low signal-to-noise coefficients. With
            /// the TOF high-resolution pair {0.015, 3.0E-05} at mz 500, the unscaled error is 0.015
            /// + 0.015 = 0.03.
            /// </summary>
            public double LowSNRCase(double mz, float scalingFactor)
            {
                int count = _coeffLowSNRCase.Length;
                double error = _coeffLowSNRCase[0];
                double mzPower = mz;
                for (int i = 1; i < count; i++)
                {
                    error += _coeffLowSNRCase[i] * mzPower;
                    mzPower *= mz;
                }
                return scalingFactor * error;
            }

            /// <summary>
            /// Returns a new array of scaled coefficients and leaves the stored ones unchanged, so
            /// scaling is applied per call and never accumulates.
            /// </summary>
            public double[] HighSNRCoeff(float scalingFactor)
            {
                int count = _coeffHighSNRCase.Length;
                double[] returnArray = new double[count];
                for (int i = 0; i < count; i++)
                {
                    returnArray[i] = scalingFactor * _coeffHighSNRCase[i];
                }
                return returnArray;
            }

            public double[] LowSNRCoeff(float scalingFactor)
            {
                int count = _coeffLowSNRCase.Length;
                double[] returnArray = new double[count];
                for (int i = 0; i < count; i++)
                {
                    returnArray[i] = scalingFactor * _coeffLowSNRCase[i];
                }
                return returnArray;
            }

            /// <summary>
            /// Both arrays are copied here and the constructor copies them again, so the clone
            /// shares no array with this instance.
            /// </summary>
            public MZError Clone()
            {
                double[] highClone = (double[])_coeffHighSNRCase.Clone();
                double[] lowClone = (double[])_coeffLowSNRCase.Clone();
                return new MZError(highClone, lowClone);
            }
        }

        /// <summary>
        /// Mutable holder of instrument type and version. Changing its fields directly does not
        /// clear the cached models in ChromMetadata; only replacing the whole object through
        /// TheInstrumentInfo does.
        /// </summary>
        public class InstrumentInfo
        {
            private SpectrumSetMetadata.MSInstrumentType _instrumentType;
            private string _version;

            public InstrumentInfo(SpectrumSetMetadata.MSInstrumentType type)
            {
                _instrumentType = type;
            }

            public SpectrumSetMetadata.MSInstrumentType Type
            {
                get { return _instrumentType; }
                set { _instrumentType = value; }
            }

            public string Version
            {
                get { return _version; }
                set { _version = value; }
            }
        }
        private float m_fullSaturationLevel = float.MaxValue;
        public ChromMetadata()
        {
        }

        public ChromMetadata(Ionization ionization, InstrumentInfo instrumentInfo)
        {
            _ionization = ionization;
            _instrumentInfo = instrumentInfo;
        }
        private bool m_highResolution = true;
        private RangeDouble _calibratedTOFRangeInNS = new RangeDouble(0, double.MaxValue);

        public float FullSaturationLevel
        {
            get { return m_fullSaturationLevel; }
            set
            {
                m_fullSaturationLevel = value;
                // Zero or negative input is replaced with float.MaxValue, the same value a new
                // instance starts with.
                if (m_fullSaturationLevel <= 0)
                {
                    m_fullSaturationLevel = float.MaxValue;
                }
            }
        }

        /// <summary>
        /// Reads instrument type and version, sampling interval, calibrated time range, ionization,
        /// acquired m/z range and scan times from the accessor's metadata. The accessor must report
        /// at least one scan, since the first and last scan times are read to form AcqRTRange.
        /// Those times are expected in ascending order, both for that range and for later
        /// nearest-scan lookups.
        /// </summary>
        public ChromMetadata(Agilent.MassSpectrometry.DataAnalysis.MassHunter.IRawSpectrumAccessor accessor,
            bool highResolutino)
        {
            m_highResolution = highResolutino;
            SpectrumSetMetadata metadata = accessor.Metadata;
            _instrumentInfo = new InstrumentInfo(metadata.InstrumentType);
            _instrumentInfo.Version = metadata.InstrumentVersion;
            m_spectraSamplingIntervalInNs = metadata.MZBinWidthInNS;
            CalibratedTimeRangeInNS = TOFCalib.GetCalibreatedRange(metadata);


            Ionization = new Ionization(metadata.SourceType, metadata.Polarity);
            AcqSpectralXRange = new RangeDouble(metadata.MinAcqMZ, metadata.MaxAcqMZ);
            int scanCount = accessor.ScanRetentionTimes.Length;
            float[] retentionTimes = accessor.ScanRetentionTimes;
            _rtOfScans = new float[scanCount];
            // Each accessor time is multiplied by 60, so every scan time stored here, and every
            // range and width derived from them, is on that scaled axis.
            for (int i = 0; i < scanCount; ++i)
            {
                _rtOfScans[i] = 60f * retentionTimes[i];
            }
            AcqRTRange = new RangeDouble(_rtOfScans[0], _rtOfScans[scanCount - 1]);
            // UpdateScan is called on scan 0 before FullSaturationLevel is read from the accessor.
            // The value is written to the field directly, bypassing the setter, so a zero or
            // negative level from the accessor would be kept as is.
            accessor.UpdateScan(0, 100.0, 1000.0);
            m_fullSaturationLevel = accessor.FullSaturationLevel;
        }

        public bool IsotopesUnresovled
        {
            get { return !m_highResolution; }
            set { m_highResolution = !value; }
        }

        public RangeDouble CalibratedTimeRangeInNS
        {
            get { return _calibratedTOFRangeInNS; }
            set { _calibratedTOFRangeInNS = value; }
        }

        /// <summary>
        /// Creates an instance with the parameterless constructor and copies every field across.
        /// The scan-time and m/z error coefficient arrays are copied, while the RTScanMapper is
        /// left null, so the clone rebuilds its own mapper from its copied times on first lookup.
        /// </summary>
        public ChromMetadata Clone()
        {
            ChromMetadata clone = new ChromMetadata();
            if (_mzErrorFunction != null)
            {
                clone._mzErrorFunction = _mzErrorFunction.Clone();
            }
            clone._rtPeakWidth = _rtPeakWidth;
            clone._acqSpectralXRange = _acqSpectralXRange;
            clone._acqRTRange = _acqRTRange;
            clone._currentSpectralXRange = _currentSpectralXRange;
            clone._mzPeakWidthModel = _mzPeakWidthModel;
            // InstrumentInfo is a class, so the clone shares this same object and a change to its
            // Type or Version through either instance is seen by both. Assign a new one through
            // TheInstrumentInfo to separate them.
            clone._instrumentInfo = _instrumentInfo;
            clone._ionization = _ionization;
            clone._msLevel = _msLevel;
            clone._profileSpectraAvailable = _profileSpectraAvailable;
            if (_rtOfScans != null)
            {
                clone._rtOfScans = (float[])_rtOfScans.Clone();
            }
            clone._rtPeakWidth = _rtPeakWidth;
            clone._calibratedTOFRangeInNS = _calibratedTOFRangeInNS;
            clone.m_fullSaturationLevel = m_fullSaturationLevel;
            clone.m_highResolution = m_highResolution;
            clone.m_spectraSamplingIntervalInNs = m_spectraSamplingIntervalInNs;
            return clone;
        }


        private RangeDouble _acqSpectralXRange;
        private RangeDouble _currentSpectralXRange;
        private RangeDouble _acqRTRange;
        private bool _profileSpectraAvailable;

        public bool ProfileSpectraAvailable
        {
            get { return _profileSpectraAvailable; }
            set { _profileSpectraAvailable = value; }
        }

        /// <summary>
        /// Maps a time range to the scan indices that enclose it. Each end starts from the nearest
        /// scan and steps one scan outward when that scan lies inside the range, stopping at the
        /// first and last scan. Example with scan times 10, 11, 12, 13 and range 10.6 to 11.4: if
        /// both ends map to index 1 (time 11), then 11 &gt; 10.6 moves min to 0 and 11 &lt; 11.4
        /// moves max to 2, giving 0 to 2.
        /// </summary>
        public RangeInt GetScanRange(RangeDouble rtRange)
        {
            int min = GetNearestScanIndex((float)rtRange.Min);
            if (_rtOfScans[min] > rtRange.Min && min > 0)
            {
                min--;
            }
            int max = GetNearestScanIndex((float)rtRange.Max);
            if (_rtOfScans[max] < rtRange.Max && max < (_rtOfScans.Length - 1))
            {
                max++;
            }
            return new RangeInt(min, max);
        }

        /// <summary>
        /// Widths are computed once per mapper, so they reflect the scan times held when the mapper
        /// was created.
        /// </summary>
        public float[] ScanWidths
        {
            get { return RTScanMapping.ScanWidths; }
        }

        /// <summary>
        /// Creates the mapper from the current _rtOfScans on first use and reuses it until
        /// ScanTimes or TruncateScanRange clears it.
        /// </summary>
        private RTScanMapper RTScanMapping
        {
            get
            {
                if (_rtScanMapper == null)
                {
                    _rtScanMapper = new RTScanMapper(_rtOfScans);
                }
                return _rtScanMapper;
            }
        }

        /// <summary>
        /// Scans per unit time over the whole current range. Example: 600 scans spanning 300 gives
        /// a rate of 2.
        /// </summary>
        public float ScanRate
        {
            get
            {
                // it gives more accurate scan rate than using scan widths near the
                // chromatogram begin.
                return (float)(_rtOfScans.Length / CurrentRTRange.Span);
            }
        }

        public byte MSLevel
        {
            get { return _msLevel; }
            set { _msLevel = value; }
        }

        public float[] ScanTimes
        {
            get { return _rtOfScans; }
            set
            {
                _rtOfScans = value;
                // Dropping the mapper makes the next lookup or ScanWidths read rebuild it from the
                // new array.
                _rtScanMapper = null;
            }
        }

        Ionization _ionization;
        InstrumentInfo _instrumentInfo;

        public Ionization Ionization
        {
            get { return _ionization; }
            set { _ionization = value; }
        }

        /// <summary>
        /// Delegates to the lazily built mapper, whose X values are the scan times, so the index
        /// refers to the current, possibly truncated, scan array.
        /// </summary>
        public int GetNearestScanIndex(float rt)
        {
            return RTScanMapping.GetNearestIndex(rt);
        }

        public RangeDouble AcqSpectralXRange
        {
            get { return _acqSpectralXRange; }
            set { _acqSpectralXRange = value; }
        }

        public RangeDouble AcqRTRange
        {
            get { return _acqRTRange; }
            set { _acqRTRange = value; }
        }

        public RangeDouble CurrentSpectralXRange
        {
            get { return _currentSpectralXRange; }
            set { _currentSpectralXRange = value; }
        }

        /// <summary>
        /// Derived from the first and last current scan times, so it follows TruncateScanRange and
        /// ScanTimes. AcqRTRange, by contrast, keeps the range set at construction.
        /// </summary>
        public RangeDouble CurrentRTRange
        {
            get { return new RangeDouble(_rtOfScans[0], _rtOfScans[_rtOfScans.Length - 1]); }
        }

        /// <summary>
        /// Keeps scanRange.Span consecutive scan times starting at index scanRange.Min, so later
        /// scan indices count from that start. Only the times are replaced; AcqRTRange and the
        /// acquired m/z range are left as they were.
        /// </summary>
        public void TruncateScanRange(RangeInt scanRange)
        {
            int min = scanRange.Min;
            int max = scanRange.Max;
            float[] subIntensities = new float[scanRange.Span];
            for (int i = 0; i < scanRange.Span; ++i)
            {
                subIntensities[i] = _rtOfScans[i + min];
            }
            _rtOfScans = subIntensities;
            _rtScanMapper = null;
        }

        private float[] _rtOfScans;

        public int CurrentScanCount
        {
            get { return _rtOfScans.Length; }
        }

        /// <summary>
        /// The following making mz error function in each ChromMetadata
        /// class consistent.
        /// </summary>
        ChromMetadata.MZError _mzErrorFunction;
        /// <summary>
        /// Built on first access from the instrument type and the resolution flag in effect at that
        /// moment, then kept until TheInstrumentInfo is replaced.
        /// </summary>
        public MZError MZErrorFunction
        {
            get
            {
                if (_mzErrorFunction == null)
                {
                    _mzErrorFunction = AssignMZErrorFunction(m_highResolution);
                }
                return _mzErrorFunction;
            }
        }

        private IFunction _mzPeakWidthModel;

        /// <summary>
        /// Cached like MZErrorFunction. For TOF it also depends on the instrument version and
        /// sampling interval read when it is first built.
        /// </summary>
        public IFunction MZPeakWidthFunction
        {
            get
            {
                if (_mzPeakWidthModel == null)
                {
                    _mzPeakWidthModel = AssignMZPeakWidthFunction(m_highResolution);
                }
                return _mzPeakWidthModel;
            }
        }

        public InstrumentInfo TheInstrumentInfo
        {
            get { return _instrumentInfo; }
            set
            {
                _instrumentInfo = value;
                // Both cached models depend on the instrument, so clearing them makes the next
                // access rebuild them for the new value.
                _mzErrorFunction = null;
                _mzPeakWidthModel = null;
            }
        }

        private float _rtPeakWidth;

        public float RTPeakWidth
        {
            get { return _rtPeakWidth; }
            set { _rtPeakWidth = value; }
        }


        /// <summary>
        /// Chooses the high and low signal-to-noise coefficient pairs by resolution mode and
        /// instrument type. IonTrap, QUAD and QQQ get the same pairs in either mode, so only TOF
        /// changes. In low-resolution mode the two TOF signal-to-noise cases share one pair.
        /// </summary>
        private MZError AssignMZErrorFunction(bool highResolution)
        {
            double[] coeffHighSNRCase = null;
            double[] coeffLowSNRCase = null;
            if (highResolution)
            {
                switch (_instrumentInfo.Type)
                {
                    case SpectrumSetMetadata.MSInstrumentType.TOF:
                        coeffHighSNRCase = new double[] { 0.0025, 7.0E-06 };
                        coeffLowSNRCase = new double[] { 0.015, 3.0E-05 };
                        break;
                    case SpectrumSetMetadata.MSInstrumentType.IonTrap:
                        coeffHighSNRCase = new double[] { 0.05, 0.0002 };
                        coeffLowSNRCase = new double[] { 0.1, 0.0004 };
                        break;
                    case SpectrumSetMetadata.MSInstrumentType.QUAD:
                    case SpectrumSetMetadata.MSInstrumentType.QQQ:
                        coeffHighSNRCase = new double[] { 0.05, 0.0002 };
                        coeffLowSNRCase = new double[] { 0.1, 0.0004 };
                        break;
                }
            }
            else
            {
                switch (_instrumentInfo.Type)
                {
                    case SpectrumSetMetadata.MSInstrumentType.TOF:
                        coeffHighSNRCase = new double[] { 0.015, 4.2E-05 };
                        coeffLowSNRCase = new double[] { 0.015, 4.2E-05 };
                        break;
                    case SpectrumSetMetadata.MSInstrumentType.IonTrap:
                        coeffHighSNRCase = new double[] { 0.05, 0.0002 };
                        coeffLowSNRCase = new double[] { 0.1, 0.0004 };
                        break;
                    case SpectrumSetMetadata.MSInstrumentType.QUAD:
                    case SpectrumSetMetadata.MSInstrumentType.QQQ:
                        coeffHighSNRCase = new double[] { 0.05, 0.0002 };
                        coeffLowSNRCase = new double[] { 0.1, 0.0004 };
                        break;
                }
            }
            return new MZError(coeffHighSNRCase, coeffLowSNRCase);
        }

        private enum SamplingFrequency
        {
            Unknown,
            OneGHz,
            TwoGHz,
            FourGHz
        }

        /// <summary>
        /// Picks coefficients for a FunctionPolynomial from the instrument type. For TOF, the
        /// version and sampling interval choose a pair first; in low-resolution mode that choice is
        /// replaced by the fixed pair {0.2, 2.5e-4}. QUAD and QQQ use 0.7 with a zero second
        /// coefficient.
        /// </summary>
        private IFunction AssignMZPeakWidthFunction(bool highResolution)
        {
            double[] mzPeakWidthCoeff = null;
            switch (_instrumentInfo.Type)
            {
                case SpectrumSetMetadata.MSInstrumentType.TOF:
                    mzPeakWidthCoeff = AssignIsotopePeakWidthTof(_instrumentInfo.Version, m_spectraSamplingIntervalInNs);
                    if (!highResolution)
                    {
                        mzPeakWidthCoeff = new double[] { 2e-1, 2.5e-4 };
                    }
                    break;
                case SpectrumSetMetadata.MSInstrumentType.QUAD:
                case SpectrumSetMetadata.MSInstrumentType.QQQ:
                    mzPeakWidthCoeff = new double[] { 7e-1, 0 };
                    break;
            }
            return new FunctionPolynomial(mzPeakWidthCoeff);
        }

        // parametrize TOF LC/MS large database analysis
        static double[] AssignIsotopePeakWidthTof(string instrumentVersion, float samplingInterval)
        {
            // Selects a TOF peak width coefficient pair from two inputs: whether the version
            // prefix falls in the high dynamic range group, and which sampling band the interval
            // falls in. An Unknown band keeps the default pair, which equals the OneGHz pair in
            // both groups.
            bool highDynamicRange = false;
            if (instrumentVersion != null)
            {
                // The version is trimmed and cut to its first five characters before matching, so
                // only that prefix matters. Only the first two listed prefixes set
                // highDynamicRange; every other value, including an empty string or a null
                // version, leaves it false.
                instrumentVersion = instrumentVersion.Trim();
                if (instrumentVersion.Length > 5)
                {
                    instrumentVersion = instrumentVersion.Substring(0, 5);
                }
                switch (instrumentVersion)
                {
                    case "G6540":
                    case "G6538":
                        highDynamicRange = true;
                        break;
                    case "G6530":
                    case "G6520":
                    case "G6510":
                    case "":
                    case "G6210":
                    case "G6224":
                    case "G19XX":
                    case "G6220":
                        highDynamicRange = false;
                        break;
                    default:
                        highDynamicRange = false;
                        break;
                }
            }
            // Intervals within 0.01 of 1, 0.5 or 0.25 map to OneGHz, TwoGHz or FourGHz. Anything
            // else stays Unknown, including NaN, since all its comparisons fail. Example: an
            // interval of 0.5 with a high dynamic range prefix yields {7e-3, 2.4e-5}, and without
            // one yields {2.5e-2, 5e-5}.
            var samplingFrequency = SamplingFrequency.Unknown;
            if (samplingInterval > 0.99f && samplingInterval < 1.01f)
                samplingFrequency = SamplingFrequency.OneGHz;
            else if (samplingInterval > 0.49f && samplingInterval < 0.51f)
                samplingFrequency = SamplingFrequency.TwoGHz;
            else if (samplingInterval > 0.24f && samplingInterval < 0.26f)
                samplingFrequency = SamplingFrequency.FourGHz;
            else
                samplingFrequency = SamplingFrequency.Unknown;
            var answer = new double[] { 3.5e-2, 8.56e-5 };
            if (highDynamicRange)
            {
                switch (samplingFrequency)
                {
                    case SamplingFrequency.OneGHz:
                        answer = new double[] { 3.5e-2, 8.56e-5 };
                        break;
                    case SamplingFrequency.TwoGHz:
                        answer = new double[] { 7e-3, 2.4e-5 };
                        break;
                    case SamplingFrequency.FourGHz:
                        answer = new double[] { 4e-3, 2.0e-5 };
                        break;
                    case SamplingFrequency.Unknown:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (samplingFrequency)
                {
                    case SamplingFrequency.OneGHz:
                        answer = new double[] { 3.5e-2, 8.56e-5 };
                        break;
                    case SamplingFrequency.TwoGHz:
                        answer = new double[] { 2.5e-2, 5e-5 };
                        break;
                    case SamplingFrequency.FourGHz:
                        answer = new double[] { 8e-3, 4.2e-5 };
                        break;
                    case SamplingFrequency.Unknown:
                        break;
                    default:
                        break;
                }
            }
            return answer;
        }

        /// <summary>
        /// Adapts the scan-time array to OrderedXY so that GetNearestIndex, inherited from
        /// OrderedXY, can search scan times as X values. Y is always zero because only times are
        /// used. The mapper keeps a reference to the array it is given, not a copy.
        /// </summary>
        class RTScanMapper : OrderedXY
        {
            private float[] _rt;
            private float[] _scanWidths;

            public RTScanMapper(float[] rt)
            {
                _rt = rt;
            }

            public float[] ScanWidths
            {
                get
                {
                    if (_scanWidths == null)
                    {
                        _scanWidths = CalculateScanWidths();
                    }
                    return _scanWidths;
                }
            }

            public override double GetX(int index)
            {
                return _rt[index];
            }

            public override float GetY(int index)
            {
                return 0;
            }

            public override int Length
            {
                get { return _rt.Length; }
            }

            public float[] RetentionTimes
            {
                get { return _rt; }
            }

            /// <summary>
            /// Interior scans get half the distance between their neighbours, and the two end scans
            /// get the one-sided gap, so at least two scans are needed. Example with times 0, 1, 3,
            /// 6: the widths are 1, 1.5, 2.5 and 3.
            /// </summary>
            private float[] CalculateScanWidths()
            {
                int count = _rt.Length;
                float[] widths = new float[count];
                for (int i = 1; i < count - 1; ++i)
                {
                    widths[i] = 0.5f * (_rt[i + 1] - _rt[i - 1]);
                }
                widths[0] = _rt[1] - _rt[0];
                widths[count - 1] = _rt[count - 1] - _rt[count - 2];
                return widths;
            }
        }
    }
}
