/*
 * Captures one peak's quantitation results as a read-only record for display, built from a target
 * compound row, that compound's peak row and a chromatogram trace. The constructor turns every
 * null DataSet column into a null nullable value or a null string, so readers never call the row's
 * Is...Null checks themselves. When the peak has a usable retention time, it also reads the
 * trace's Y there. For spectral-summer compounds, it also scans the integration window for the
 * highest Y. Once built, nothing changes, so properties give the same values for the object's
 * lifetime.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    public class PeakInfo
    {
        private string m_compoundName;
        private string m_compoundGroup;
        private double? m_calcConc;
        private double? m_finalConc;
        private double? m_rt;
        private double? m_y;
        private double? m_height;
        private double? m_area;
        private string m_concUnits;
        private double? m_signalToNoise;
        private double? m_expectedRetentionTime;
        private bool m_manuallyIntegrated;
        private double? m_targetResponse;
        private int? m_qValueComputed;
        private bool m_spectralSummer;
        private double? m_maxY;
        /// <summary>
        /// Integration window bounds, copied from the peak whatever its integrator; the
        /// spectral-summer scan below reads the row columns directly rather than these fields.
        /// </summary>
        private double? m_start, m_end;

        /// <summary>
        /// Requires non-null compound and peak rows, because their columns are read before any null
        /// check. The trace is touched only when the retention time has a non-NaN value.
        /// </summary>
        public PeakInfo(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.PeakRow peak,
                IFXData tic)
        {
            m_compoundName = compound.IsCompoundNameNull() ?
                            null :
                            compound.CompoundName;
            m_compoundGroup = compound.IsCompoundGroupNull() ?
                             null :
                             compound.CompoundGroup;
            m_calcConc = peak.IsCalculatedConcentrationNull() ?
                        (double?)null :
                         peak.CalculatedConcentration;
            m_finalConc = peak.IsFinalConcentrationNull() ?
                          (double?)null :
                          peak.FinalConcentration;
            m_rt = peak.IsRetentionTimeNull() ?
                  (double?)null :
                  peak.RetentionTime;
            m_start = peak.IsIntegrationStartTimeNull() ?
                      (double?)null :
                      peak.IntegrationStartTime;
            m_end = peak.IsIntegrationEndTimeNull() ?
                    (double?)null :
                    peak.IntegrationEndTime;

            // Without a retention time, or with NaN, Y, MaxY and the spectral-summer flag are all
            // left at their defaults (null, null, false), even for a spectral-summer compound.
            if (m_rt.HasValue && !double.IsNaN(m_rt.Value))
            {
                var xyStore = tic.XYStore;
                // A negative index from IndexAtX means no point matched, and Y then stays null
                // rather than failing in GetY.
                var index = xyStore.IndexAtX(m_rt.Value, ClosestType.NE);
                if(0 <= index)
                    m_y = tic.XYStore.GetY(index);
                // The integrator is stored as text and matched with a case-sensitive string
                // comparison against the enum member's name. A differently cased or renamed value
                // is therefore not treated as spectral summer.
                if (null != compound && !compound.IsIntegratorNull() && IntegratorType.SpectralSummer.ToString() == compound.Integrator)
                {
                    m_spectralSummer = true;
                    // Both window ends must exist to scan. If either is missing, the flag is still
                    // true but MaxY stays null.
                    if (!peak.IsIntegrationStartTimeNull() && !peak.IsIntegrationEndTimeNull())
                    {
                        // GE on the start and LE on the end keep the scan inside the window. With
                        // points at 1.0, 1.1, 1.2 and 1.3 and a window of 1.05 to 1.25, the
                        // indices land on 1.1 and 1.2.
                        var startIndex = xyStore.IndexAtX(peak.IntegrationStartTime, ClosestType.GE);
                        var endIndex = xyStore.IndexAtX(peak.IntegrationEndTime, ClosestType.LE);
                        // Starts as null so the first sampled Y is taken whatever its sign. If
                        // startIndex exceeds endIndex, the loop never runs and MaxY remains null.
                        double? maxY = null;
                        for (int i = startIndex; i <= endIndex; i++)
                        {
                            var y = xyStore.GetY(i);
                            // Strict less-than keeps the first of several equal maxima, though
                            // only the value is kept, not its position.
                            if (!maxY.HasValue || maxY.Value < y)
                                maxY = y;
                        }
                        if (maxY.HasValue)
                            m_maxY = maxY.Value;
                    }                   
                }
            }
            
            m_height = peak.IsHeightNull() ?
                       (double?)null :
                       peak.Height;
            m_area = peak.IsAreaNull() ?
                     (double?)null :
                      peak.Area;
            m_concUnits = compound.IsConcentrationUnitsNull() ?
                          null :
                          compound.ConcentrationUnits;

            m_signalToNoise = peak.IsSignalToNoiseRatioNull() ?
                              (double?)null :
                              peak.SignalToNoiseRatio;
            // ExpectedRetentionTime is filled from the target compound's RetentionTime column, not
            // the peak's measured one.
            m_expectedRetentionTime = compound.IsRetentionTimeNull() ?
                                      (double?)null :
                                      compound.RetentionTime;
            // A null ManuallyIntegrated column counts as not manually integrated, so this flag is
            // a plain bool rather than nullable.
            m_manuallyIntegrated = !peak.IsManuallyIntegratedNull() &&
                                    peak.ManuallyIntegrated;
            m_targetResponse = peak.IsTargetResponseNull() ?
                               (double?)null :
                               peak.TargetResponse;
            m_qValueComputed = peak.IsQValueComputedNull() ?
                              (int?)null :
                               peak.QValueComputed;
            // Free-text annotation and the ten user-defined columns come from the compound row,
            // not the peak, and are null when unset.
            UserAnnotation = compound.IsUserAnnotationNull() ?
                             null :
                             compound.UserAnnotation;
            UserDefined = compound.IsUserDefinedNull() ? null : compound.UserDefined;
            UserDefined1 = compound.IsUserDefined1Null() ? null : compound.UserDefined1;
            UserDefined2 = compound.IsUserDefined2Null() ? null : compound.UserDefined2;
            UserDefined3 = compound.IsUserDefined3Null() ? null : compound.UserDefined3;
            UserDefined4 = compound.IsUserDefined4Null() ? null : compound.UserDefined4;
            UserDefined5 = compound.IsUserDefined5Null() ? null : compound.UserDefined5;
            UserDefined6 = compound.IsUserDefined6Null() ? null : compound.UserDefined6;
            UserDefined7 = compound.IsUserDefined7Null() ? null : compound.UserDefined7;
            UserDefined8 = compound.IsUserDefined8Null() ? null : compound.UserDefined8;
            UserDefined9 = compound.IsUserDefined9Null() ? null : compound.UserDefined9;
        }
        /// <summary>
        /// All accessors return values fixed by the constructor. Nullable results distinguish a
        /// missing column from a real zero.
        /// </summary>
        public string CompoundName { get { return m_compoundName; } }
        public string CompoundGroup { get { return m_compoundGroup; } }
        public double? CalculatedConcentration { get { return m_calcConc; } }
        public double? FinalConcentration { get { return m_finalConc; } }
        public double? RetentionTime { get { return m_rt; } }
        /// <summary>
        /// Trace intensity at the point IndexAtX picked for the retention time. This can differ
        /// from Height, which is the peak row's stored value.
        /// </summary>
        public double? Y { get { return m_y; } }
        public double? Height { get { return m_height; } }
        public double? Area { get { return m_area; } }
        public string ConcentrationUnits { get { return m_concUnits; } }
        public double? SignalToNoise { get { return m_signalToNoise; } }
        public double? ExpectedRetentionTime { get { return m_expectedRetentionTime; } }
        public bool ManuallyIntegrated { get { return m_manuallyIntegrated; } }
        public double? TargetResponse { get { return m_targetResponse; } }
        public int? QValueComputed { get { return m_qValueComputed; } }
        public bool IsSpectralSummer { get { return m_spectralSummer; } }
        /// <summary>
        /// Set only for spectral-summer compounds with a retention time and both window ends;
        /// otherwise null.
        /// </summary>
        public double? MaxY { get { return m_maxY; } }
        public double? Start { get { return m_start; } }
        public double? End { get { return m_end; } }
        /// <summary>
        /// Private setters restrict assignment to this class. The constructor is the only place
        /// that sets them.
        /// </summary>
        public string UserAnnotation { get; private set; }
        public string UserDefined { get; private set; }
        public string UserDefined1 { get; private set; }
        public string UserDefined2 { get; private set; }
        public string UserDefined3 { get; private set; }
        public string UserDefined4 { get; private set; }
        public string UserDefined5 { get; private set; }
        public string UserDefined6 { get; private set; }
        public string UserDefined7 { get; private set; }
        public string UserDefined8 { get; private set; }
        public string UserDefined9 { get; private set; }
    }
}
