using System;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    using System.Text;

    using Utilities;

    /// <summary>
    /// <see cref="ChromatogramExtractionParameters"/> type encapsulates parameters of <see cref="IChromatogramDataFileReader"/>\n
    /// That is, you extract chromatograms using the data file reader, giving it an instance of ChromatogramExtractionParameters to configure the
    /// extraction.
    /// </summary>
    [Serializable]
    public class ChromatogramExtractionParameters : BaseExtractionParameters
    {
        #region Private Fields
        TimeRange extractionTimeRange;
        TimeRange originalExtractionTimeRange;

        double timeShift;

        string serializedParameters;
        #endregion

        #region Constructor
        /// <summary>
        /// Default Constructor 
        /// </summary>
        public ChromatogramExtractionParameters() :
            base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="extractionType">Extraction Type</param>
        public ChromatogramExtractionParameters(ChromatogramExtractionType extractionType) :
            this()
        {
            // EIC is refused here because it needs the neutral mass and interval that only the
            // mass-based constructors take.
            if (extractionType == ChromatogramExtractionType.EIC)
                throw new ArgumentException("EIC needs different constructor", "extractionType");

            ExtractionType = extractionType;
        }

        /// <summary>
        /// Constructor
        /// </summary>        
        /// <param name="extractionType">Extraction Type</param>
        /// <param name="extractionTimeRange">Time Range</param>
        /// <param name="extractionTimeRangeUnit">Unit of the time range</param>
        public ChromatogramExtractionParameters(ChromatogramExtractionType extractionType, TimeRange extractionTimeRange,
            TimeUnit extractionTimeRangeUnit)
            : this()
        {
            if (extractionType == ChromatogramExtractionType.EIC)
                throw new ArgumentException("EIC needs different constructor", "extractionType");

            ExtractionType = extractionType;
            ExtractionTimeRange = extractionTimeRange;
            ExtractionTimeRangeUnit = extractionTimeRangeUnit;
            // This repeats what the ExtractionTimeRange setter already does.
            originalExtractionTimeRange = extractionTimeRange;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="neutralMass">Mass of the neutral</param>
        /// <param name="intervalLow">start of the interval</param>
        /// <param name="intervalHigh">end of the interval</param>
        public ChromatogramExtractionParameters(double neutralMass, double intervalLow, double intervalHigh)
            : this()
        {
            // These constructors leave the time range at its default value.
            ExtractionType = ChromatogramExtractionType.EIC;

            NeutralMass = neutralMass;
            IntervalLow = intervalLow;
            IntervalHigh = intervalHigh;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="neutralMass">Mass of the neutral</param>
        /// <param name="intervalLow">start of the interval</param>
        /// <param name="intervalHigh">end of the interval</param>
        /// <param name="extractionTimeRange">Time Range</param>
        /// <param name="extractionTimeRangeUnit">Unit of the time range</param>
        public ChromatogramExtractionParameters(double neutralMass, double intervalLow, double intervalHigh,
            TimeRange extractionTimeRange, TimeUnit extractionTimeRangeUnit)
            : this()
        {
            ExtractionType = ChromatogramExtractionType.EIC;

            NeutralMass = neutralMass;
            IntervalLow = intervalLow;
            IntervalHigh = intervalHigh;

            ExtractionTimeRange = extractionTimeRange;
            ExtractionTimeRangeUnit = extractionTimeRangeUnit;

            // This repeats what the ExtractionTimeRange setter already does.
            originalExtractionTimeRange = extractionTimeRange;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns a time range over which the extraction will occur. 
        /// The time range interval is a closed range.\n
        /// The <see cref="BeginTime"/> and <see cref="EndTime"/> of the time range are
        /// both points or actual scans sampled by the detector.
        /// </summary>
        public TimeRange ExtractionTimeRange
        {
            get
            {
                return this.extractionTimeRange;
            }
            set
            {
                // Assigning the range also resets the baseline that DoShift measures shifts
                // against, so any earlier shift is forgotten.
                this.extractionTimeRange = value;
                //Sets the original time range
                this.originalExtractionTimeRange = value;
            }
        }

        /// <summary>
        /// Get/Sets a value that specifies what units the time arguments are
        /// in. Value is one of <see cref="TimeUnit.Minute"/> or <see cref="TimeUnit.Second"/>.
        /// </summary>
        public TimeUnit ExtractionTimeRangeUnit
        {
            get; set;
        }

        /// <summary>
        /// The <see cref="ChromatogramExtractionType"/> determines the actual extraction method that is used to extract each data point in the chromatogram.
        /// So, for example: if TIC is selected each data point is determined by summing all counts for the scan.
        /// </summary>
        public ChromatogramExtractionType ExtractionType { get; set; }

        /// <summary>
        /// The higher bound of the mass interval over which an EIC will be extracted.
        /// </summary>
        public double IntervalHigh { get; set; }

        /// <summary>
        /// The lower bound of the mass interval over which an EIC will be extracted.
        /// </summary>
        public double IntervalLow { get; set; }

        /// <summary>
        /// Each BasicSignal may provide experiment/prerun derived MS parameters most usually
        /// associated with the mass spec API (ESI, APCI) such as fragmentor, IonMode, Polaritity etc. Provide
        /// explicit values here overrides these parameters.
        /// </summary>
        public MsExtractionParameters MsExtractionParameters { get; set; }

        /// <summary>
        /// Display string with the full extraction details.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override string LongDisplayString
        {
            get
            {
                if (ExtractionType != ChromatogramExtractionType.EIC)
                {
                    return this.ExtractionType.ToString();
                }

                StringBuilder displayString = new StringBuilder(this.ExtractionType.ToString());

                displayString.Append(" m/z=");
                // The mass is shown to three decimals and the interval bounds to one. For example,
                // 301.14159 with 0.5 and 0.5 shows as "EIC m/z=301.142 0.5:0.5".
                displayString.Append(System.Math.Round(this.NeutralMass, 3));
                displayString.Append(" ");
                displayString.Append(System.Math.Round(this.IntervalLow, 1));
                displayString.Append(":");
                displayString.Append(System.Math.Round(this.IntervalHigh, 1));

                return displayString.ToString();
            }
        }

        /// <summary>
        /// If extraction type is <see cref="ChromatogramExtractionType.EIC"/> then this is set 
        /// to the mass of the neutral (i.e the precursor)
        /// </summary>
        public double NeutralMass { get; set; }
        /// <summary>
        /// Display string when UI wants only a few characters.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override string ShortDisplayString
        {
            get
            {
                if (ExtractionType != ChromatogramExtractionType.EIC)
                {
                    return this.ExtractionType.ToString();
                }

                // No separator is added, so a mass of 301.14159 gives "EIC301.142".
                return this.ExtractionType + System.Math.Round(this.NeutralMass, 3).ToString();
            }
        }
        #endregion

        #region Public Methods        
        /// <summary>
        /// Serializes the chromatogram extraction parameter instance.
        /// </summary>
        /// <returns>Serialized xml string for the given chromatogram extraction parameter instance.</returns>
        public override string Serialize()
        {
            // The result is produced from the current state on every call. Property changes
            // or time shifts made afterwards appear in later calls.
            ObjectXmlSerializer<ChromatogramExtractionParameters> serializer = new ObjectXmlSerializer<ChromatogramExtractionParameters>();
            this.serializedParameters = serializer.Serialize(this);

            return this.serializedParameters;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// It shifts the actual extraction time range by the given delta value. This function uses 
        /// the previous time shift value to determine if the time range needs to be restored to 
        /// its original settings or if they need to be adjusted.
        /// </summary>
        /// <param name="delta">time shift</param>
        protected override void DoShift(double delta)
        {
            // A zero delta after a nonzero shift restores the original range. A zero delta with no
            // prior shift falls through to the else branch and adds 0.
            if (System.Math.Abs(delta) <= 0 && this.timeShift != 0)
            {
                // set extractionTimeRange to originalExtractionTimeRange
                this.extractionTimeRange = this.originalExtractionTimeRange;
                this.timeShift = delta;
            }
            else
            {
                double deltaToUse = 0;
                // Each delta is absolute from the original start, not added to the last shift.
                // With an original start of 2.0 and an earlier shift of 0.5, the current start is
                // 2.5; a new delta of 0.8 then gives deltaToUse 0.3 and a start of 2.8.
                if (System.Math.Abs(this.extractionTimeRange.BeginTime - this.originalExtractionTimeRange.BeginTime) <= 0)
                {
                    // start values are the same so use full delta.
                    deltaToUse = delta;
                }
                else
                {
                    // if this isn't the first time offset, remove the last offset from the delta.
                    double diff = this.extractionTimeRange.BeginTime - this.originalExtractionTimeRange.BeginTime;
                    deltaToUse = delta - diff;
                }

                // The original range is left untouched, so a later zero delta can restore it.
                this.extractionTimeRange = new TimeRange(this.extractionTimeRange.BeginTime + deltaToUse,
                    this.extractionTimeRange.EndTime + deltaToUse);

                this.timeShift = delta;
            }
        }

        /// <summary>
        /// Converts the delta within a specific time unit into the extraction parameter time unit.
        /// </summary>
        /// <param name="delta">delta</param>
        /// <param name="timeUnit">time unit</param>
        /// <returns>Converted Time Delta Value</returns>
        protected override double DoConvert(double delta, TimeUnit timeUnit)
        {
            // The conversion targets ExtractionTimeRangeUnit, so that unit must be set before a
            // shift is given in another unit.
            return TimeConverter.ConvertValue(delta, timeUnit, this.ExtractionTimeRangeUnit);
        }
        #endregion
    }
}
