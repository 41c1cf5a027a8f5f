using Agilent.CyvaVik.RawData;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// A 2D signal (aka a "trace" in ChemStation DAC parlance).
    /// </summary>
    public class RawData2DSignal : IRawData2DSignal
    {
        private string m_traceId;
        private string m_traceDescription;
        /// <summary>
        /// Times here are doubles in minutes, unlike the float times in StandardFileHeader2D, so
        /// values taken from that header widen exactly.
        /// </summary>
        private double m_startTime;
        private double m_endTime;
        private double m_expectedEndTime;
        private double m_stepSize;
        private string m_yUnit;
        private double m_slope;
        /// <summary>
        /// The getter returns the stored array itself, not a copy, so a caller changing elements
        /// changes this signal. The array is null until assigned.
        /// </summary>
        private double[] m_yValues;
        private XUnitType m_xUnit;
        /// <summary>
        /// Defaults to false, so a new signal is not integrable until a reader sets this.
        /// </summary>
        private bool m_isIntegrable;

        /// <summary>
        /// Gets or sets the trace ID.
        /// </summary>
        public string TraceId
        {
            get { return m_traceId; }
            set { m_traceId = value; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description
        {
            get { return m_traceDescription; }
            set { m_traceDescription = value; }
        }

        /// <summary>
        /// Gets or sets the start time in minutes.
        /// </summary>
        public double StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }

        /// <summary>
        /// Gets or sets the end time in minutes.
        /// </summary>
        public double EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        /// <summary>
        /// Gets or sets the expected end time in minutes.
        /// </summary>
        public double ExpectedEndTime
        {
            get { return m_expectedEndTime; }
            set { m_expectedEndTime = value; }
        }

        /// <summary>
        /// Gets or sets the time interval between data points in minutes.
        /// </summary>
        public double Step
        {
            // By the summary, point i lies at StartTime + i × Step. With StartTime 1.0, Step 0.005
            // and 201 values, the last point falls at 2.0 minutes.
            get { return m_stepSize; }
            set { m_stepSize = value; }
        }

        /// <summary>
        /// Gets or sets the Y units type
        /// </summary>
        /// <remarks>
        /// This is recorded, but currently unused.
        /// </remarks>
        public string YUnits
        {
            get { return m_yUnit; }
            set { m_yUnit = value; }
        }

        /// <summary>
        /// Gets or sets the slope for converting Y values to integral units.
        /// </summary>
        /// <remarks>
        /// <para>
        /// When computing integrals for a trace, these integral results for the
        /// trace should be multiplied by the Slope in order
        /// to get the integration results in correct units.
        /// </para>
        /// <para>
        /// Remember to multiply the integral results by Slope; don't apply as a
        /// multiplier on Y values because you can then get rounding errors.
        /// </para>
        /// </remarks>
        public double Slope
        {
            // Defaults to 0, and left unset it turns every integral result multiplied by it into
            // 0.
            get { return m_slope; }
            set { m_slope = value; }
        }

        /// <summary>
        /// Gets or sets the Y values.
        /// </summary>
        public double[] YValues
        {
            get { return m_yValues; }
            set { m_yValues = value; }
        }

        /// <summary>
        /// Gets or sets the X unit type (one of XUnitType).
        /// </summary>
        public XUnitType XUnits
        {
            get { return m_xUnit; }
            set { m_xUnit = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether integration can be performed on
        /// the signal.
        /// </summary>
        /// <remarks>
        /// If this is true, the signal can be integrated; otherwise integration is not
        /// permitted.
        /// </remarks>
        public bool IsIntegrable
        {
            get { return m_isIntegrable; }
            set { m_isIntegrable = value; }
        }

    }
}
