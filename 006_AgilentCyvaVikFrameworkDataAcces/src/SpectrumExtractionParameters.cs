using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    using System.Text;

    /// <summary>
    /// <see cref="SpectrumExtractionParameters"/> type encapsulates parameters of <see cref="ISpectrumDataFileReader"/>\n
    /// That is, you extract spectra using the data file reader, giving it an instance of SpectrumExtractionParameters to configure the
    /// extraction.
    /// </summary>
    [Serializable]
    public class SpectrumExtractionParameters : BaseExtractionParameters
    {
        #region Private Variables
        List<TimeRange> backgroundTimeRanges;
        List<TimeRange> foregroundTimeRanges;

        double maxExtractionTime;
        double minExtractionTime;
        List<TimeRange> originalBackgroundTimeRanges;
        List<TimeRange> originalForegroundTimeRanges;
        double originalMaxExtractionTime;
        double originalMinExtractionTime;

        string serializedParameters;
        double timeShift;
        #endregion

        #region Constructor
        /// <summary>
        /// Default Constructor 
        /// </summary>
        public SpectrumExtractionParameters()            
        {
        }

        /// <summary>
        /// Constructor with time unit and extraction time
        /// </summary>
        /// <param name="unit">Time Unit</param>
        /// <param name="extractionTime">Extraction Time</param>
        public SpectrumExtractionParameters(TimeUnit unit, double extractionTime) :
            this()
        {
            this.TimeUnit = unit;
            // The property setters also set the original values, so the two assignments below
            // repeat what they do.
            this.MinExtractionTime = extractionTime;
            this.MaxExtractionTime = extractionTime;
            this.MassWindow = 0;
            this.BackgroundSourceType = BackgroundSourceType.None;
            this.originalMaxExtractionTime = extractionTime;
            this.originalMinExtractionTime = extractionTime;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Get/Sets a value that specifies what type of background subtraction to perform, and from where.
        /// </summary>
        public BackgroundSourceType BackgroundSourceType
        {
            get; set;
        }

        /// <summary>
        /// Get/Sets an array of <see cref="TimeRange"/> objects defining the time ranges from which to
        /// generate background spectra. Any referenced BasicSignal in extraction must also support scans in the specified time ranges. 
        /// </summary>
        public List<TimeRange> BackgroundTimeRanges
        {
            get
            {
                return this.backgroundTimeRanges;
            }
            set
            {
                this.backgroundTimeRanges = value;

                //Makes a backup for BackgroundTimeRanges
                this.originalBackgroundTimeRanges = ((value != null) ? value.ToList() : null);
            }
        }

        /// <summary>
        /// Get/Sets an array of <see cref="TimeRange"/> objects defining the time ranges from which to
        /// generate spectra. Any referenced BasicSignal in extraction must also support scans in the specified time ranges. 
        /// </summary>
        public List<TimeRange> ForegroundTimeRanges
        {
            get
            {
                return this.foregroundTimeRanges;
            }
            set
            {
                this.foregroundTimeRanges = value;

                //Makes a backup for ForegroundTimeRanges
                this.originalForegroundTimeRanges = ((value != null) ? value.ToList() : null);
            }
        }
        
        /// <summary>
        /// Display string with the full extraction time details.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override string LongDisplayString
        {
            get
            {
                return BuildLongDisplayString(this.MinExtractionTime, this.MaxExtractionTime, this.TimeUnit);
            }
        }

        /// <summary>
        /// Get/Sets the spectrum mass window in daltons - i.e. scans from window around the center.
        /// </summary>
        public double MassWindow { get; set; }

        /// <summary>
        /// Get/Sets the maximum extraction time in the defined <see cref="TimeUnit"/>
        /// </summary>
        public double MaxExtractionTime
        {
            get
            {
                return this.maxExtractionTime;
            }
            set
            {
                this.maxExtractionTime = value;

                // Setting this resets the shift baseline, so any earlier shift is forgotten.
                this.originalMaxExtractionTime = value;
            }
        }
        /// <summary>
        /// Get/Sets the minimum extraction time in the defined <see cref="TimeUnit"/>
        /// </summary>
        public double MinExtractionTime
        {
            get
            {
                return this.minExtractionTime;
            }
            set
            {
                this.minExtractionTime = value;

                //Sets originalMinExtractionTime
                this.originalMinExtractionTime = value;
            }
        }

        /// <summary>
        /// Each BasicSignal may provide experiment/prerun derived MS parameters most usually
        /// associated with the mass spec API (ESI, APCI) such as fragmentor, IonMode, Polaritity etc. Provide
        /// explicit values here overrides these parameters.
        /// </summary>
        public MsExtractionParameters MsExtractionParameters { get; set; }

        /// <summary>
        /// Display string when UI wants only a few characters.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override string ShortDisplayString
        {
            get { return BuildShortDisplayString(this.MaxExtractionTime); }
        }

        /// <summary>
        /// Get/Sets a value that specifies the exact target ion.
        /// This property is only used/required when performing SIM spectrum extraction when <see cref="BackgroundSourceType"/>
        /// is set to BackgroundSourceType.CorrespondingSim.
        /// </summary>
        public double SimIonMass { get; set; }

        /// <summary>
        /// Get/Sets a value that specifies what units the time arguments
        /// are in. Value is one of <see cref="TimeUnit.Minute"/> or <see cref="TimeUnit.Second"/>.
        /// </summary>
        public TimeUnit TimeUnit { get; set; }
        #endregion

        #region Static Methods
        /// <summary>
        /// Funtion to build the Long Display String based on Minimum Extraction Time, Maximum Extraction Time and Time Unit
        /// </summary>
        /// <param name="minExtractionTime">Minimum Extraction Time</param>
        /// <param name="maxExtractionTime">Maximum Extraction Time</param>
        /// <param name="timeUnit">Time Unit</param>
        /// <returns>Long Display String</returns>
        public static string BuildLongDisplayString(double minExtractionTime, double maxExtractionTime, TimeUnit timeUnit)
        {
            StringBuilder displayString = new StringBuilder("Scan");
            displayString.Append(" RT=");

            // When min and max are equal, a single time is shown, as in "Scan RT=1.234 Minute".
            // Otherwise both are shown, as in "Scan RT=1.2:1.5 Minute".
            if (maxExtractionTime == minExtractionTime)
            {
                displayString.Append(System.Math.Round(maxExtractionTime, 3));
            }
            else
            {
                displayString.Append(System.Math.Round(minExtractionTime, 3));
                displayString.Append(":");
                displayString.Append(System.Math.Round(maxExtractionTime, 3));
            }

            displayString.Append(" " + timeUnit);

            return displayString.ToString();
        }

        /// <summary>
        /// Funtion to build the Short Display String based on Max Extraction Time
        /// </summary>
        /// <param name="maxExtractionTime">Maximum Extraction Time</param>
        /// <returns>Short Display String</returns>
        public static string BuildShortDisplayString(double maxExtractionTime)
        {
            // No separator is added, so a max time of 1.23456 gives "Scan1.235".
            return "Scan" + System.Math.Round(maxExtractionTime, 3);
        }
        #endregion

        #region Public Methods        
        /// <summary>
        /// Serializes the spectrum extraction parameter instance.
        /// </summary>
        /// <returns>Serialized xml string for the given spectrum extraction parameter instance.</returns>
        public override string Serialize()
        {
            // The result is produced from the current state on every call, so changes made
            // later, shifts included, appear in later calls.
            ObjectXmlSerializer<SpectrumExtractionParameters> serializer = new ObjectXmlSerializer<SpectrumExtractionParameters>();
            this.serializedParameters = serializer.Serialize(this);

            return this.serializedParameters;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// It shifts the actual spectrum extraction time value and foreground/background time range by the given delta value. This function uses 
        /// the previous time shift value to determine if the time range needs to be restored to 
        /// its original settings or if they need to be adjusted.
        /// </summary>
        /// <param name="delta">time shift</param>
        protected override void DoShift(double delta)
        {
            // A zero delta after a nonzero shift restores the originals. The live lists become
            // copies of the backups, so a later shift leaves the backups as they are.
            if (System.Math.Abs(delta) <= 0 && this.timeShift != 0)
            {
                // set MaxExtractionTime to originalMaxExtractionTime
                this.maxExtractionTime = this.originalMaxExtractionTime;

                // set MinExtractionTime to originalMinExtractionTime
                this.minExtractionTime = this.originalMinExtractionTime;

                // set ForegroundTimeRanges to originalForegroundTimeRanges
                this.foregroundTimeRanges = this.originalForegroundTimeRanges?.ToList();

                // set BackgroundTimeRanges to originalBackgroundTimeRanges
                this.backgroundTimeRanges = this.originalBackgroundTimeRanges?.ToList();

                this.timeShift = delta;
            }
            else
            {
                double deltaToUse = 0;
                // The shift already applied is read from MinExtractionTime alone, and the ranges
                // are assumed to have moved by the same amount. With an original min of 3.0 now at
                // 3.2, a delta of 0.5 gives deltaToUse 0.3.
                if (System.Math.Abs(this.minExtractionTime - this.originalMinExtractionTime) <= 0)
                {
                    // start values are the same so use full delta.
                    deltaToUse = delta;
                }
                else
                {
                    // if this isn't the first time offset, remove the last offset from the delta.
                    double diff = this.minExtractionTime - this.originalMinExtractionTime;
                    deltaToUse = delta - diff;
                }

                this.maxExtractionTime += deltaToUse;
                this.minExtractionTime += deltaToUse;

                if (this.foregroundTimeRanges != null)
                {
                    for (int i = 0; i <= foregroundTimeRanges.Count - 1; i++)
                    {
                        // Each element is replaced rather than the list, so the list reference
                        // stays the same for callers who hold it.
                        this.foregroundTimeRanges[i] = new TimeRange(this.foregroundTimeRanges[i].BeginTime + deltaToUse, this.foregroundTimeRanges[i].EndTime + deltaToUse);
                    }
                }

                if (this.backgroundTimeRanges != null)
                {
                    for (int i = 0; i <= backgroundTimeRanges.Count - 1; i++)
                    {
                        this.backgroundTimeRanges[i] = new TimeRange(this.backgroundTimeRanges[i].BeginTime + deltaToUse, this.backgroundTimeRanges[i].EndTime + deltaToUse);
                    }
                }

                this.timeShift = delta;
            }
        }

        /// <summary>
        /// Converts the delta within a specific time unit into the spectrum extraction parameter time unit.
        /// </summary>
        /// <param name="delta">delta</param>
        /// <param name="timeUnit">time unit</param>
        /// <returns>Converted  Delta Time Value</returns>
        protected override double DoConvert(double delta, TimeUnit timeUnit)
        {
            // The conversion targets this.TimeUnit, so that property must be set before a shift is
            // given in another unit.
            return TimeConverter.ConvertValue(delta, timeUnit, this.TimeUnit);
        }
        #endregion
    }
}
